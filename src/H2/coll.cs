/*
 * HaloTwo collision tag layout, nested as regions, then permutations, then BSPs;
 * CollisionConverter walks this nesting to collect every BSP. The BSP layout lists the same eight
 * blocks as the HaloOne one, but HaloTwo block fields sit 8 bytes apart (count, pointer) rather
 * than 12.
 */
namespace core.H2 {
    using core.TagInterface;

    [Layout(52)]
    public class coll : Chunk {
        [Field(BaseObjectType.TagBlock, 40, typeof(Regions_Layout))]
        public TagBlock Regions { get; set; }

        [Layout(12)]
        public class Regions_Layout : Chunk {
            [Field(BaseObjectType.TagBlock, 4, typeof(Permutations_Layout))]
            public TagBlock Permutations { get; set; }
        }

        [Layout(20)]
        public class Permutations_Layout : Chunk {
            [Field(BaseObjectType.TagBlock, 4, typeof(BSPs_Layout))]
            public TagBlock BSPs { get; set; }
        }

        [Layout(68)]
        public class BSPs_Layout : Chunk {
            /// <summary>
            /// The blocks start at offset 4, so the first four bytes of each BSP are kept in Data
            /// but are read into no property. The element sizes match the HaloTwo width sums in
            /// BSPConvert, for example 2 + 3 + 3 = 8.
            /// </summary>
            [Field(BaseObjectType.TagBlock, 4, 8)]
            public TagBlock BSP_3D_Nodes { get; set; }

            [Field(BaseObjectType.TagBlock, 12, 16)]
            public TagBlock Planes { get; set; }

            [Field(BaseObjectType.TagBlock, 20, 4)]
            public TagBlock Leaves { get; set; }

            [Field(BaseObjectType.TagBlock, 28, 4)]
            public TagBlock BSP_2D_References { get; set; }

            [Field(BaseObjectType.TagBlock, 36, 16)]
            public TagBlock BSP_2D_Nodes { get; set; }

            [Field(BaseObjectType.TagBlock, 44, 8)]
            public TagBlock Surfaces { get; set; }

            [Field(BaseObjectType.TagBlock, 52, 12)]
            public TagBlock Edges { get; set; }

            [Field(BaseObjectType.TagBlock, 60, 16)]
            public TagBlock Vertices { get; set; }
        }
    }
}
