/*
 * Tests the two map rebuilders on a copy of the sample map. One takes an edited tag file back into
 * the map; the other appends a tag the map lacks. Each rebuilt map is reopened and checked for its
 * signature, file length, index placement, magic and meta extent in the header.
 */
namespace core.Tests {
    using core.H2;
    using System;
    using System.IO;
    using System.Linq;
    using Xunit;

    public class RebuildTests : Samples {
        [Fact]
        public void RebuildTakesTheChangedDecompiledTag() {
            Meta meta = this.Load(this.H2, "scnr");
            ((scnr)meta.Interface.Header.GetChunk(0)).Weapons.Chunks.Add(new scnr.Placement_Layout { Z = 5f });
            Directory.CreateDirectory(this.Tag("scenarios\\multi\\sample"));
            // The file is compiled with offset 0 and magic 0, the form the rebuilder reads from
            // the tags folder.
            TagCompiler.CompileMetaFromTagInterface(meta.Interface, 0, 0).SaveMetaToFile(this.Tag("scenarios\\multi\\sample\\sample.scnr"));
            core.Rebuilder.Rebuilder rebuilder = new core.Rebuilder.Rebuilder(this.H2);
            Assert.Equal(new object[] { "scenarios\\multi\\sample\\sample.scnr" }, rebuilder.TagList.Items.Cast<object>());
            rebuilder.Rebuild(this.Folder + "/new.map");
            Map map = new Map(this.Folder + "/new.map");
            Assert.Equal(2, ((scnr)this.Load(map, "scnr").Interface.Header.GetChunk(0)).Weapons.Chunks.Count);
            // The other tags are compared in their compiled-at-zero form, because their offsets in
            // the new map differ but their contents must not.
            for (int x = 1; x < 5; x++) {
                Assert.Equal(Decompiled(new Meta(x, ref this.H2)), Decompiled(new Meta(x, ref map)));
            }
            this.AssertWhole(map);
        }

        [Fact]
        public void BuilderAddsTagsTheMapLacks() {
            TagDecompiler.DecompileMap(this.H2, false);
            File.Copy(this.Tag("objects\\box\\box.mode"), this.Tag("objects\\box\\crate.mode"));
            core.Builder.Builder builder = new core.Builder.Builder(this.H2);
            Assert.Equal(new object[] { "objects\\box\\crate.mode" }, builder.TagList.Items.Cast<object>());
            builder.Rebuild(this.Folder + "/new.map");
            Map map = new Map(this.Folder + "/new.map");
            int number = map.FindByNameAndTagType("mode", "objects\\box\\crate");
            Assert.Equal(5, number);
            // Ident n has 0xE174 + n in its high half and n in its low half. For tag 5 that is
            // 0xE1790005, the same rule that gives 0xE1750001 for tag 1.
            Assert.Equal(((0xE174 + 5) << 16) | 5, map.Idents[5]);
            mode header = (mode)new Meta(number, ref map).Interface.Header.GetChunk(0);
            // The raw data must come across whole: 4 points and 6 indices take 68 bytes.
            Assert.Equal(68, ((mode.Part_Layout)header.Part.GetChunk(1)).Visual_Raw.MS.Length);
            this.AssertWhole(map);
        }

        private static byte[] Decompiled(Meta meta) {
            return meta.Interface == null ? meta.MS.ToArray() : TagCompiler.CompileMetaFromTagInterface(meta.Interface, 0, 0).MS.ToArray();
        }

        private void AssertWhole(Map map) {
            byte[] bytes = File.ReadAllBytes(map.FilePath);
            Assert.Equal(Signature(bytes), BitConverter.ToInt32(bytes, 720));
            Assert.Equal(bytes.Length, BitConverter.ToInt32(bytes, 8));
            Assert.Equal(map.Offsets[0], map.Map_Header.Index_Offset + map.Map_Header.Index_Size);
            Assert.Equal(this.H2.Magic, map.Magic);
            int last = map.Offsets.Length - 1;
            // The int at 24 must hold the span from the first tag's start to the last tag's end,
            // and the int at 708 must hold that end.
            Assert.Equal(map.Offsets[last] + map.Sizes[last] - map.Offsets[0], BitConverter.ToInt32(bytes, 24));
            Assert.Equal(map.Offsets[last] + map.Sizes[last], BitConverter.ToInt32(bytes, 708));
        }
    }
}
