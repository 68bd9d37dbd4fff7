namespace core.TagInterface {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Base of every layout class. Its bytes keep what no field names, so that it survives a compile.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Chunk {
        public int Chunk_Number { get; set; }

        [Browsable(false)]
        public byte[] Data { get; set; }

        public List<FieldAttribute> Fields() {
            List<FieldAttribute> fields = new List<FieldAttribute>();
            foreach (PropertyInfo property in this.GetType().GetProperties()) {
                FieldAttribute field = (FieldAttribute)Attribute.GetCustomAttribute(property, typeof(FieldAttribute));
                if (field != null) {
                    field.Property = property;
                    fields.Add(field);
                }
            }
            return fields.OrderBy(field => field.Offset).ToList();
        }
    }
}
