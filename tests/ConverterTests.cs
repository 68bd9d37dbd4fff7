/*
 * Checks that collision data converted from the first game sample lands in the second game's sbsp
 * and coll tags. It checks block chunk counts and chunk sizes, and that values narrowed to smaller
 * fields keep their low bytes while floats stay intact. Results are read back from the tag files
 * the converters write into the tags folder.
 */
namespace core.Tests {
    using core.H2;
    using core.H2.tagconverter;
    using core.TagInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Xunit;

    public class ConverterTests : Samples {
        /// <summary>
        /// These are the expected chunk counts of each collision block, in the field offset order
        /// that Blocks returns.
        /// </summary>
        private static readonly int[] H1Counts = { 2, 2, 1, 2, 1, 2, 3, 3 };

        private static List<TagBlock> Blocks(Chunk bsp) {
            // Every field of the bsp chunk is cast to TagBlock, so this works only for a layout
            // whose fields are all blocks.
            return bsp.Fields().Select(field => (TagBlock)field.Property.GetValue(bsp)).ToList();
        }

        private List<TagBlock> ConvertedSbsp() {
            BSPConvert.Convert(this.H2, this.H1);
            // The converter writes a tag file, so the test reads that file rather than the map.
            DecompiledTagInterface tag = new DecompiledTagInterface(this.Tag("scenarios\\multi\\sample\\sample.sbsp"), Map.HaloVersionEnum.HaloTwo, false);
            return Blocks(((sbsp)tag.Header.GetChunk(0)).Collision_BSP.GetChunk(0));
        }

        [Fact]
        public void SbspTakesTheHaloOneCollision() {
            List<TagBlock> blocks = this.ConvertedSbsp();
            Assert.Equal(H1Counts, blocks.Select(block => block.Chunks.Count));
            // These are the chunk sizes of the target layout, one for each block, which differ
            // from the source sizes.
            Assert.Equal(new[] { 8, 16, 4, 4, 16, 8, 12, 16 }, blocks.Select(block => block.GetChunk(0).Data.Length));
        }

        [Fact]
        public void CollTakesTheHaloOneBsp() {
            core.Collision_Converter.CollisionConverter converter = new core.Collision_Converter.CollisionConverter(3, this.H2);
            converter.OpenMap(this.H1.FilePath);
            converter.CollList.SelectedIndex = 0;
            converter.Convert();
            coll header = (coll)new DecompiledTagInterface(this.Tag("objects\\box\\box.coll"), Map.HaloVersionEnum.HaloTwo, false).Header.GetChunk(0);
            Chunk bsp = ((coll.Permutations_Layout)((coll.Regions_Layout)header.Regions.GetChunk(0)).Permutations.GetChunk(0)).BSPs.GetChunk(0);
            Assert.Equal(H1Counts, Blocks(bsp).Select(block => block.Chunks.Count));
        }

        [Fact]
        public void NarrowingKeepsLowBytesAndFloats() {
            List<TagBlock> blocks = this.ConvertedSbsp();
            // Narrowed values are compared byte for byte in little-endian order, so changing a
            // field's width or position in the converter shows up here.
            Assert.Equal(new byte[] { 1, 0, 0xFF, 0xFF, 0xFF, 0x56, 0x34, 0x12 }, blocks[0].GetChunk(1).Data);
            byte[] node = blocks[4].GetChunk(0).Data;
            Assert.Equal(new[] { 0.5f, 0.5f, 1f }, new[] { 0, 4, 8 }.Select(x => BitConverter.ToSingle(node, x)));
            // The last four bytes are two 16-bit values: 0xFFFF, then 0x012C, which is 300.
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0x2C, 0x01 }, node.Skip(12));
            Assert.Equal(new byte[] { 1, 0, 0, 0 }, blocks[7].GetChunk(1).Data.Skip(12));
            Assert.Equal(4f, BitConverter.ToSingle(blocks[7].GetChunk(1).Data, 0));
        }
    }
}
