namespace core.H2 {
    using core.TagInterface;

    [Layout(184)]
    public class mode : Chunk {
        [Field(BaseObjectType.TagBlock, 36, typeof(Part_Layout))]
        public TagBlock Part { get; set; }

        [Layout(92)]
        public class Part_Layout : Chunk {
            /// <summary>
            /// The map offset is at 56 and the byte length at 60. It is read only when the tag
            /// comes from a map.
            /// </summary>
            [Field(BaseObjectType.RawDataOffset, 56)]
            public RawData Visual_Raw { get; set; }
        }
    }
}
