namespace core.TagInterface {
    using System;
    using System.Reflection;

    [AttributeUsage(AttributeTargets.Property)]
    public class FieldAttribute : Attribute {
        public BaseObjectType Kind;
        public int Offset;
        public Type ChunkType;
        public int Size;
        public PropertyInfo Property;

        /// <param name="block">For a block: the chunk type, or a chunk size for plain Chunks.</param>
        /// <param name="size">A chunk size other than the chunk type's layout.</param>
        public FieldAttribute(BaseObjectType kind, int offset, object block = null, int size = 0) {
            this.Kind = kind;
            this.Offset = offset;
            this.ChunkType = block as Type;
            this.Size = size != 0 ? size : this.ChunkType != null ? LayoutAttribute.SizeOf(this.ChunkType) : block is int ? (int)block : 0;
        }
    }
}
