/*
 * Maps a tag type to its layout class by scanning the assembly for Chunk subclasses once, in the
 * constructor.
 */
namespace core {
    using core.TagInterface;
    using System;
    using System.Collections.Generic;

    public class Tag_Layouts {
        /// <summary>
        /// This must be assigned before any layout lookup is made; the tests set it before opening
        /// maps.
        /// </summary>
        public static Tag_Layouts Layouts;
        private Dictionary<string, Type> layouts = new Dictionary<string, Type>();

        public Tag_Layouts() {
            foreach (Type type in typeof(Tag_Layouts).Assembly.GetTypes()) {
                if (type.IsSubclassOf(typeof(Chunk))) {
                    this.layouts[type.FullName] = type;
                }
            }
        }

        public Type GetLayout(Map.HaloVersionEnum version, string tagType) {
            Type layout;
            // Example: HaloTwo with "scnr" looks up "core.H2.scnr". A type with no class gives
            // null, which leaves the tag without a layout.
            this.layouts.TryGetValue((version == Map.HaloVersionEnum.HaloTwo ? "core.H2." : "core.H1.tagconverter.") + tagType, out layout);
            return layout;
        }
    }
}
