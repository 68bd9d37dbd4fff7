/*
 * HaloOne collision tag layout that reads only its node block; each node holds a block of
 * collision BSPs in the HaloOne BSP layout. Layout numbers are byte sizes, and Field numbers are
 * byte offsets.
 */
namespace core.H1.tagconverter {
    using core.TagInterface;

    [Layout(664)]
    public class coll : Chunk {
        [Field(BaseObjectType.TagBlock, 652, typeof(Nodes_Layout))]
        public TagBlock Nodes { get; set; }

        [Layout(64)]
        public class Nodes_Layout : Chunk {
            [Field(BaseObjectType.TagBlock, 52, typeof(sbsp.Collision_BSP_Layout))]
            public TagBlock BSPs { get; set; }
        }
    }
}
