/*
 * HaloOne structure BSP layout that exposes only its collision BSP block, whose eight sub-blocks
 * follow the same order as the HaloTwo collision BSP layouts. That is also the order of the width
 * table in BSPConvert, which pairs the blocks by position.
 */
namespace core.H1.tagconverter {
    using core.TagInterface;

    [Layout(648)]
    public class sbsp : Chunk {
        [Field(BaseObjectType.TagBlock, 176, typeof(Collision_BSP_Layout))]
        public TagBlock Collision_BSP { get; set; }

        /// <summary>
        /// A HaloOne block field is 12 bytes: count, pointer, zero.
        /// </summary>
        [Layout(96)]
        public class Collision_BSP_Layout : Chunk {
            /// <summary>
            /// The third number is the byte size of each element. Each size here equals the sum of
            /// its HaloOne widths in BSPConvert's table: 4 + 4 + 4 = 12 for 3D nodes, and 4 + 4 + 1
            /// + 1 + 2 = 12 for surfaces.
            /// </summary>
            [Field(BaseObjectType.TagBlock, 0, 12)]
            public TagBlock BSP_3D_Nodes { get; set; }

            [Field(BaseObjectType.TagBlock, 12, 16)]
            public TagBlock Planes { get; set; }

            [Field(BaseObjectType.TagBlock, 24, 8)]
            public TagBlock Leaves { get; set; }

            [Field(BaseObjectType.TagBlock, 36, 8)]
            public TagBlock BSP_2D_References { get; set; }

            [Field(BaseObjectType.TagBlock, 48, 20)]
            public TagBlock BSP_2D_Nodes { get; set; }

            [Field(BaseObjectType.TagBlock, 60, 12)]
            public TagBlock Surfaces { get; set; }

            [Field(BaseObjectType.TagBlock, 72, 24)]
            public TagBlock Edges { get; set; }

            [Field(BaseObjectType.TagBlock, 84, 16)]
            public TagBlock Vertices { get; set; }
        }
    }
}
