/*
 * Exercises map loading and the code built on it. It covers tag trees by type and by folder, index
 * values of both game versions, name lookup, raw meta export and map signing. It also checks the
 * initial menu state of the main form and big-endian stream IO. The numbers asserted come from the
 * two sample maps copied in by Samples.
 */
namespace core.Tests {
    using core.IO;
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    public class MapTests : Samples {
        [Fact]
        public void OpenListsTagsByType() {
            TreeView tree = new TreeView();
            // Tags are grouped under one node per tag type.
            new FormFunctions().AddMetaByTagTypeToTreeView(ref this.H2, ref tree, false);
            Assert.Equal(new[] { "scnr", "sbsp", "mode", "coll", "bitm" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
            Assert.Equal("objects\\box\\box", tree.Nodes[2].Nodes[0].Text);
            // FindByNameAndTagType takes the type first and then the name, and gives the tag
            // number.
            Assert.Equal(2, this.H2.FindByNameAndTagType("mode", "objects\\box\\box"));
        }

        [Fact]
        public void FolderViewHoldsTagNumbers() {
            TreeView tree = new TreeView();
            new FormFunctions().AddMetaByFolderToTreeView(ref this.H1, ref tree, false);
            TreeNode folder = tree.Nodes[1].Nodes[0];
            // Folder nodes carry -1 as Tag, and tag nodes carry the tag number, so code reading
            // Tag has to tell the two apart.
            Assert.Equal(new object[] { "vehicles", -1, "h1box", -1 }, new[] { tree.Nodes[1].Text, tree.Nodes[1].Tag, folder.Text, folder.Tag });
            Assert.Equal(new object[] { "h1box.coll", 1, "h1box.bitm", 2 }, new[] { folder.Nodes[0].Text, folder.Nodes[0].Tag, folder.Nodes[1].Text, folder.Nodes[1].Tag });
        }

        [Fact]
        public void ReadsHeaderAndIndexOfBothVersions() {
            Assert.Equal(Map.HaloVersionEnum.HaloTwo, this.H2.HaloVersion);
            Assert.Equal(unchecked((int)0x7FFFF65C), this.H2.Magic);
            // The tags are contiguous: each offset plus its size gives the next offset, for
            // example 2468 + 1896 = 4364 and 5452 + 252 = 5704.
            Assert.Equal(new[] { 2468, 4364, 5084, 5452, 5704 }, this.H2.Offsets);
            Assert.Equal(new[] { 1896, 720, 368, 252, 64 }, this.H2.Sizes);
            Assert.Equal(unchecked((int)0xE1750001), this.H2.Idents[1]);
            Assert.Equal("scenarios\\multi\\sample\\sample", this.H2.TagNames[1]);
            Assert.Equal(Map.HaloVersionEnum.HaloOne, this.H1.HaloVersion);
            Assert.Equal("h1sample", this.H1.Map_Header.MapName);
            Assert.Equal(0x4043F800, this.H1.Magic);
            Assert.Equal(new[] { "sbsp", "coll", "bitm" }, this.H1.TagTypes);
            // The same rule holds here: 2256 + 988 = 3244 and 3244 + 1068 = 4312.
            Assert.Equal(new[] { 2256, 3244, 4312 }, this.H1.Offsets);
            Assert.Equal(new[] { 988, 1068, 32 }, this.H1.Sizes);
            Assert.Equal("vehicles\\h1box\\h1box", this.H1.TagNames[2]);
        }

        [Fact]
        public void FindGivesMinusOneForMissingNameOrType() {
            // Names must match exactly, so a prefix of a tag name finds nothing.
            Assert.Equal(-1, this.H2.FindByNameAndTagType("mode", "objects\\box"));
            Assert.Equal(-1, this.H2.FindByNameAndTagType("weap", "objects\\box\\box"));
        }

        [Fact]
        public void SaveMetaWritesTheMetaBytes() {
            Meta meta = new Meta(3, ref this.H2);
            meta.SaveMetaToFile(this.Folder + "/meta.data");
            // Tag 3 sits at offset 5452 with size 252, so the saved file must be exactly those
            // bytes of the map.
            Assert.Equal(File.ReadAllBytes(this.H2.FilePath).Skip(5452).Take(252), File.ReadAllBytes(this.Folder + "/meta.data"));
        }

        [Fact]
        public void SignWritesTheXorOfTheWords() {
            byte[] bytes = File.ReadAllBytes(this.H2.FilePath);
            // The flipped byte lies past 2048, so it changes the signature that Sign must write.
            bytes[3000] ^= 0x5A;
            File.WriteAllBytes(this.H2.FilePath, bytes);
            this.H2.Sign();
            bytes = File.ReadAllBytes(this.H2.FilePath);
            int signature = Signature(bytes);
            Assert.Equal(signature, BitConverter.ToInt32(bytes, 720));
            // Comparing against the untouched sample shows the signature was recomputed, not left
            // as it was.
            Assert.NotEqual(BitConverter.ToInt32(File.ReadAllBytes("data/sample.map"), 720), signature);
        }

        [Fact]
        public void MapAndMetaMenusWaitForAMapAndATag() {
            HaloForm form = new HaloForm();
            foreach (string menu in new[] { "menuBarItem3", "menuBarItem4" }) {
                // The menus are private fields read by reflection, so renaming menuBarItem3 or
                // menuBarItem4 breaks this test.
                Assert.False(((ToolStripItem)typeof(HaloForm).GetField(menu, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Enabled);
            }
        }

        [Fact]
        public void BigEndianSwapsBytes() {
            EndianIO io = new EndianIO(this.Folder + "/endian", EndianType.BigEndian);
            io.Open();
            io.Out.Write(0x01020304);
            io.Out.Write((short)0x0506);
            io.Out.Write(1f);
            io.In.SeekTo(0);
            Assert.Equal(new object[] { 0x01020304, (short)0x0506, 1f }, new object[] { io.In.ReadInt32(), io.In.ReadInt16(), io.In.ReadSingle() });
            // The file is read only after Close, once all written bytes are in it.
            io.Close();
            // Big-endian order puts the most significant byte first, and 1f is 0x3F800000 as an
            // IEEE single.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 0x3F, 0x80, 0, 0 }, File.ReadAllBytes(this.Folder + "/endian"));
        }
    }
}
