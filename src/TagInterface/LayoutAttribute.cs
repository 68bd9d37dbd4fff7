/*
 * Gives a layout class its chunk size in bytes, which SizeOf reads back by type.
 */
namespace core.TagInterface {
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public class LayoutAttribute : Attribute {
        public int Size;

        public LayoutAttribute(int size) {
            this.Size = size;
        }

        /// <summary>
        /// For a type without the attribute, the lookup gives null and the Size access throws.
        /// </summary>
        public static int SizeOf(Type type) {
            return ((LayoutAttribute)GetCustomAttribute(type, typeof(LayoutAttribute))).Size;
        }
    }
}
