namespace core {
    using core.TagInterface;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    public static class TagDecompiler {
        public static string TagPath(string name, string tagType) {
            // Backslashes in tag names become the platform separator. Example: "objects\\box\\box"
            // with type "mode" gives TagsFolder/objects/box/box.mode where the separator is '/'.
            return Path.Combine(ProgramSettings.TagsFolder, name.Replace('\\', Path.DirectorySeparatorChar) + "." + tagType);
        }

        /// <summary>
        /// The map is passed for an sbsp; the file is the same.
        /// </summary>
        public static void Decompile(Meta meta, bool overwrite, Map map = null) {
            string path = TagPath(meta.Name, meta.TagType);
            // An existing file is left alone unless overwrite is set.
            if (overwrite || !File.Exists(path)) {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                Write(meta, path);
            }
        }

        public static void DecompileAs(Meta meta) {
            SaveFileDialog dialog = new SaveFileDialog();
            // The chosen path is written as is, with no overwrite check and no folder creation.
            if (dialog.ShowDialog() == DialogResult.OK) {
                Write(meta, dialog.FileName);
            }
        }

        public static void DecompileRecursive(Meta meta, Map map, bool overwrite) {
            // Tag numbers already queued are listed here, so a tag is written once even when
            // several tags, or a cycle of tags, refer to it.
            List<int> done = new List<int>();
            Queue<Meta> metas = new Queue<Meta>();
            metas.Enqueue(meta);
            done.Add(meta.Tag_Number);
            while (metas.Count > 0) {
                meta = metas.Dequeue();
                Decompile(meta, overwrite);
                if (meta.Interface != null) {
                    foreach (int ident in Idents(meta.Interface.Header)) {
                        // An ident that is not in the map's index gives -1 and is skipped.
                        int number = Array.IndexOf(map.Idents, ident);
                        if (number != -1 && !done.Contains(number)) {
                            done.Add(number);
                            metas.Enqueue(new Meta(number, ref map));
                        }
                    }
                }
            }
        }

        public static void DecompileMap(Map map, bool overwrite) {
            // Each index of the tag type table is one tag number, so every tag in the map is
            // written.
            for (int x = 0; x < map.TagTypes.Length; x++) {
                Decompile(new Meta(x, ref map), overwrite);
            }
        }

        private static void Write(Meta meta, string path) {
            // With offset 0 and magic 0, the pointers in the written file are plain positions
            // within the file.
            Meta compiled = meta.Interface == null ? meta : TagCompiler.CompileMetaFromTagInterface(meta.Interface, 0, 0);
            compiled.SaveMetaToFile(path);
        }

        /// <summary>
        /// Gathers every TagIdent field value of the block and its nested blocks, depth first, with
        /// duplicates kept. Those field values must be boxed ints, or the cast throws.
        /// </summary>
        private static List<int> Idents(TagBlock block) {
            List<int> idents = new List<int>();
            foreach (Chunk chunk in block.Chunks) {
                foreach (FieldAttribute field in chunk.Fields()) {
                    object value = field.Property.GetValue(chunk);
                    if (field.Kind == BaseObjectType.TagIdent) {
                        idents.Add((int)value);
                    } else if (value is TagBlock) {
                        idents.AddRange(Idents((TagBlock)value));
                    }
                }
            }
            return idents;
        }
    }
}
