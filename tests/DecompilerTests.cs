/*
 * Covers saving settings and the ways of writing tags to the tags folder. It tests skipping versus
 * overwriting an existing file, raw output for a tag with no layout, following idents from a
 * scenario, and writing a whole map.
 */
namespace core.Tests {
    using System.IO;
    using System.Linq;
    using Xunit;

    public class DecompilerTests : Samples {
        [Fact]
        public void SettingsOkSetsBothValues() {
            ProgramSettings settings = new ProgramSettings();
            settings.OverwriteBox.Checked = true;
            settings.TagsFolderBox.Text = this.Folder + "/other";
            settings.OK();
            Assert.True(ProgramSettings.OverwriteExistingTags);
            Assert.Equal(this.Folder + "/other", ProgramSettings.TagsFolder);
        }

        [Fact]
        public void DecompileKeepsOrOverwritesAnExistingFile() {
            Meta meta = this.Load(this.H2, "sbsp");
            string path = this.Tag("scenarios\\multi\\sample\\sample.sbsp");
            TagDecompiler.Decompile(meta, false, this.H2);
            // The written file is the layout compiled with offset 0 and magic 0, not the bytes
            // from the map.
            Assert.Equal(TagCompiler.CompileMetaFromTagInterface(meta.Interface, 0, 0).MS.ToArray(), File.ReadAllBytes(path));
            File.WriteAllText(path, "old");
            TagDecompiler.Decompile(meta, false, this.H2);
            Assert.Equal("old", File.ReadAllText(path));
            TagDecompiler.Decompile(meta, true, this.H2);
            // For this sample, the recompiled tag has the same length as the meta in the map.
            Assert.Equal(meta.Size, new FileInfo(path).Length);
        }

        [Fact]
        public void TagWithNoLayoutIsWrittenAsItsBytes() {
            Meta meta = this.Load(this.H2, "bitm");
            TagDecompiler.Decompile(meta, false);
            Assert.Equal(meta.MS.ToArray(), File.ReadAllBytes(this.Tag("objects\\box\\box.bitm")));
        }

        [Fact]
        public void RecursiveWritesTheScenarioAndItsBsp() {
            TagDecompiler.DecompileRecursive(this.Load(this.H2, "scnr"), this.H2, false);
            Assert.Equal(new[] { "sample.sbsp", "sample.scnr" }, Directory.GetFiles(this.Tag("scenarios\\multi\\sample")).Select(Path.GetFileName).OrderBy(name => name));
            // The scenario refers only to its bsp, so no tag under objects is reached and that
            // folder is never created.
            Assert.False(Directory.Exists(this.Tag("objects")));
        }

        [Fact]
        public void MapDecompileWritesEveryTag() {
            TagDecompiler.DecompileMap(this.H2, false);
            // The sample map holds five tags, and each becomes one file.
            Assert.Equal(5, Directory.GetFiles(ProgramSettings.TagsFolder, "*", SearchOption.AllDirectories).Length);
        }
    }
}
