/*
 * HaloTwo scenario layout that exposes the object placement blocks and the structure BSP
 * references. ObjectRelocator lists the chunks of every field whose chunk type is
 * Placement_Layout, so a new field declared with that type shows up there as well. Each placement
 * reads only its X, Y and Z position floats.
 */
namespace core.H2 {
    using core.TagInterface;

    [Layout(1476)]
    public class scnr : Chunk {
        [Field(BaseObjectType.TagBlock, 80, typeof(Placement_Layout), 92)]
        public TagBlock Scenery { get; set; }

        [Field(BaseObjectType.TagBlock, 96, typeof(Placement_Layout))]
        public TagBlock Bipeds { get; set; }

        [Field(BaseObjectType.TagBlock, 112, typeof(Placement_Layout))]
        public TagBlock Vehicles { get; set; }

        [Field(BaseObjectType.TagBlock, 128, typeof(Placement_Layout), 56)]
        public TagBlock Equipment { get; set; }

        [Field(BaseObjectType.TagBlock, 144, typeof(Placement_Layout))]
        public TagBlock Weapons { get; set; }

        [Field(BaseObjectType.TagBlock, 528, typeof(Structure_BSP_Layout))]
        public TagBlock Structure_BSPs { get; set; }

        [Layout(84)]
        public class Placement_Layout : Chunk {
            /// <summary>
            /// Floats are read with BitConverter in the machine's byte order, from bytes 8 to 19 of
            /// each placement.
            /// </summary>
            [Field(BaseObjectType.RealFloat, 8)]
            public float X { get; set; }

            [Field(BaseObjectType.RealFloat, 12)]
            public float Y { get; set; }

            [Field(BaseObjectType.RealFloat, 16)]
            public float Z { get; set; }
        }

        [Layout(68)]
        public class Structure_BSP_Layout : Chunk {
            /// <summary>
            /// A TagIdent field is returned by ReadField's default case, as the raw four-byte int.
            /// </summary>
            [Field(BaseObjectType.TagIdent, 20)]
            public int Structure_BSP { get; set; }
        }
    }
}
