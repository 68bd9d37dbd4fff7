/*
 * HaloTwo structure BSP layout with one collision BSP block, whose eight sub-blocks mirror coll's
 * BSPs_Layout. They start at offset 0, so each chunk is 64 bytes rather than 68.
 * BSPConvert.Convert narrows the first HaloOne collision BSP into the first chunk here.
 */
namespace core.H2 {
    using core.TagInterface;

    [Layout(572)]
    public class sbsp : Chunk {
        [Field(BaseObjectType.TagBlock, 36, typeof(Collision_BSP_Layout))]
        public TagBlock Collision_BSP { get; set; }

        [Layout(64)]
        public class Collision_BSP_Layout : Chunk {
            /// <summary>
            /// Offsets step by 8 because each block field is a count followed by a pointer.
            /// </summary>
            [Field(BaseObjectType.TagBlock, 0, 8)]
            public TagBlock BSP_3D_Nodes { get; set; }

            [Field(BaseObjectType.TagBlock, 8, 16)]
            public TagBlock Planes { get; set; }

            [Field(BaseObjectType.TagBlock, 16, 4)]
            public TagBlock Leaves { get; set; }

            [Field(BaseObjectType.TagBlock, 24, 4)]
            public TagBlock BSP_2D_References { get; set; }

            [Field(BaseObjectType.TagBlock, 32, 16)]
            public TagBlock BSP_2D_Nodes { get; set; }

            [Field(BaseObjectType.TagBlock, 40, 8)]
            public TagBlock Surfaces { get; set; }

            [Field(BaseObjectType.TagBlock, 48, 12)]
            public TagBlock Edges { get; set; }

            [Field(BaseObjectType.TagBlock, 56, 16)]
            public TagBlock Vertices { get; set; }
        }
    }
}
