/*
 * Holds the ordered chunks of one block, which TagCompiler writes as one contiguous run.
 */
namespace core.TagInterface {
    using System.Collections.Generic;
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TagBlock {
        public TagBlock() {
            this.Chunks = new List<Chunk>();
        }

        [Browsable(false)]
        public List<Chunk> Chunks { get; set; }

        /// <summary>
        /// Each read returns a new array, so changes to it do not reach Chunks. Chunks itself is
        /// hidden from the property grid.
        /// </summary>
        public Chunk[] Chunk_List {
            get { return this.Chunks.ToArray(); }
        }

        public Chunk GetChunk(int number) {
            // A number outside the list throws ArgumentOutOfRangeException.
            return this.Chunks[number];
        }
    }
}
