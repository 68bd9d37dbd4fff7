/*
 * Checks the editable tag layouts. It covers reading placement values and block counts, the
 * bit-exact round trip from meta to layout and back, rebasing of pointers when a layout is saved
 * at zero and recompiled, moving later blocks when a chunk is added, and raw vertex data round
 * trips.
 */
namespace core.Tests {
    using core.H2;
    using core.TagInterface;
    using System.Linq;
    using Xunit;

    public class TagInterfaceTests : Samples {
        [Fact]
        public void MetaGridShowsTheLayoutAndBitmHasNone() {
            scnr header = (scnr)this.Load(this.H2, "scnr").Interface.Header.GetChunk(0);
            scnr.Placement_Layout placement = (scnr.Placement_Layout)header.Scenery.GetChunk(0);
            Assert.Equal(new[] { 1.5f, 2.5f, 3.5f }, new[] { placement.X, placement.Y, placement.Z });
            // Chunk_List gives each block's chunk count as the property grid shows it.
            Assert.Equal(new[] { 2, 0, 1, 0, 1, 1 }, new[] { header.Scenery, header.Bipeds, header.Vehicles, header.Equipment, header.Weapons, header.Structure_BSPs }.Select(block => block.Chunk_List.Length));
            // The bitmap type has no layout class, so no interface is built for it.
            Assert.Null(this.Load(this.H2, "bitm").Interface);
        }

        [Fact]
        public void CompilingAMetaGivesItsBytesBack() {
            foreach (Map map in new[] { this.H2, this.H1 }) {
                // Intersect skips tag types that one of the maps does not contain.
                foreach (string tagType in new[] { "scnr", "sbsp", "mode", "coll" }.Intersect(map.TagTypes)) {
                    Meta meta = this.Load(map, tagType);
                    // Compiling with the meta's own offset and magic has to reproduce every byte,
                    // pointers included.
                    Assert.Equal(meta.MS.ToArray(), TagCompiler.CompileMetaFromTagInterface(meta.Interface, meta.Offset, meta.Magic).MS.ToArray());
                }
            }
        }

        [Fact]
        public void TagFileReadBackCompilesToTheMeta() {
            Meta meta = this.Load(this.H2, "scnr");
            TagCompiler.CompileMetaFromTagInterface(meta.Interface, 0, 0).SaveMetaToFile(this.Folder + "/x.scnr");
            DecompiledTagInterface tag = new DecompiledTagInterface(this.Folder + "/x.scnr", Map.HaloVersionEnum.HaloTwo, false);
            Assert.Equal(20f, ((scnr.Placement_Layout)((scnr)tag.Header.GetChunk(0)).Vehicles.GetChunk(0)).Y);
            // The file was saved at offset 0, so recompiling with the original offset and magic
            // has to rebase every pointer back to the map bytes.
            Assert.Equal(meta.MS.ToArray(), TagCompiler.CompileMetaFromTagInterface(tag, meta.Offset, meta.Magic).MS.ToArray());
        }

        [Fact]
        public void AddedChunkMovesTheBlocksAfterIt() {
            Meta meta = this.Load(this.H2, "scnr");
            scnr header = (scnr)meta.Interface.Header.GetChunk(0);
            header.Scenery.Chunks.Add(new scnr.Placement_Layout { X = 9f });
            TagCompiler.CompileMetaFromTagInterface(meta.Interface, 0, 0).SaveMetaToFile(this.Folder + "/x.scnr");
            header = (scnr)new DecompiledTagInterface(this.Folder + "/x.scnr", Map.HaloVersionEnum.HaloTwo, false).Header.GetChunk(0);
            // Scenery now holds three placements, ending with 9, and the vehicle at 10 and the
            // weapon at 7 are written after it and still read back in order.
            Assert.Equal(new[] { 1.5f, -4f, 9f, 10f, 7f }, new[] { header.Scenery, header.Vehicles, header.Weapons }.SelectMany(block => block.Chunks).Select(chunk => ((scnr.Placement_Layout)chunk).X));
        }

        [Fact]
        public void RawDataReadsPointsAndIndicesAndWritesThemBack() {
            mode header = (mode)this.Load(this.H2, "mode").Interface.Header.GetChunk(0);
            RawData raw = ((mode.Part_Layout)header.Part.GetChunk(1)).Visual_Raw;
            byte[] original = raw.MS.ToArray();
            raw.DecompileRawData();
            // Four points of three floats each, then six int16 indices.
            Assert.Equal(new float[] { 0, 0, 1, 1, 1, 1, 2, 2, 2, 3, 3, 3 }, raw.Points);
            Assert.Equal(new short[] { 0, 1, 2, 1, 2, 3 }, raw.Indices);
            raw.CompileRawData();
            // Recompiling unchanged arrays has to give the original bytes.
            Assert.Equal(original, raw.MS.ToArray());
        }
    }
}
