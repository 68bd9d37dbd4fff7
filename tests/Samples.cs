/*
 * Gives each test its own temporary copies of both sample maps and its own tags folder, plus
 * shared helpers. Tests run one at a time because the tag folder, the overwrite flag and
 * Tag_Layouts.Layouts are static and every test resets them.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace core.Tests {
    using System;
    using System.IO;

    public class Samples : IDisposable {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh random folder.
        /// </summary>
        protected string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected Map H2;
        protected Map H1;

        public Samples() {
            Directory.CreateDirectory(this.Folder);
            File.Copy("data/sample.map", this.Folder + "/sample.map");
            File.Copy("data/sample1.map", this.Folder + "/sample1.map");
            // Layouts must exist before the maps open, because tag layouts are looked up by type
            // when a meta is read.
            Tag_Layouts.Layouts = new Tag_Layouts();
            ProgramSettings.TagsFolder = this.Folder + "/tags";
            ProgramSettings.OverwriteExistingTags = false;
            this.H2 = new Map(this.Folder + "/sample.map");
            this.H1 = new Map(this.Folder + "/sample1.map");
        }

        protected Meta Load(Map map, string tagType) {
            return new Meta(Array.IndexOf(map.TagTypes, tagType), ref map);
        }

        protected string Tag(string name) {
            // A forward slash works as a separator on both Windows and Unix.
            return Path.Combine(ProgramSettings.TagsFolder, name.Replace('\\', '/'));
        }

        protected static int Signature(byte[] bytes) {
            int signature = 0;
            // The signature is the XOR of all 4-byte words from offset 2048 onward. A tail shorter
            // than 4 bytes is left out.
            for (int x = 2048; x + 4 <= bytes.Length; x += 4) {
                signature ^= BitConverter.ToInt32(bytes, x);
            }
            return signature;
        }

        public void Dispose() {
            Directory.Delete(this.Folder, true);
        }
    }
}
