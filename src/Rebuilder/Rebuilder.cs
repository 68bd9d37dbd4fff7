/*
 * Writes a new HaloTwo map. It copies the old header and type table, appends the types of new
 * tags, then writes each tag's meta while filling its tag-table entry, followed by a name table
 * and name index. It then patches header and index counts and offsets and signs the file. A tag
 * that has a file under the tags folder is taken from that file; any other tag is taken from the
 * old map. Builder reuses this by filling NewTags.
 */
namespace core.Rebuilder {
    using core.IO;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    public class Rebuilder : Form {
        protected Map map;
        public ListBox TagList = new ListBox();
        protected Button RebuildButton = new Button();
        /// <summary>
        /// Tags, as "name.type", that the rebuild adds from the tags folder.
        /// </summary>
        protected List<string> NewTags = new List<string>();

        public Rebuilder(Map map) {
            this.map = map;
            this.Text = "Rebuilder";
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.TagList.SetBounds(10, 10, 380, 250);
            this.RebuildButton.Text = "Rebuild";
            this.RebuildButton.SetBounds(315, 268, 75, 23);
            this.RebuildButton.Click += new EventHandler(this.RebuildButton_Click);
            this.Controls.AddRange(new Control[] { this.TagList, this.RebuildButton });
            for (int x = 0; x < map.TagTypes.Length; x++) {
                // Lists only the map's tags that have a matching file on disk, which are the ones
                // Rebuild takes from files.
                if (File.Exists(TagDecompiler.TagPath(map.TagNames[x], map.TagTypes[x]))) {
                    this.TagList.Items.Add(map.TagNames[x] + "." + map.TagTypes[x]);
                }
            }
        }

        private void RebuildButton_Click(object sender, EventArgs e) {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Map (*.map) | *.map";
            if (dialog.ShowDialog() == DialogResult.OK) {
                this.Rebuild(dialog.FileName);
                MessageBox.Show("Done");
            }
        }

        public void Rebuild(string path) {
            // Old tags come first in their old order and new tags follow, so any x below the old
            // count is old tag x, both for Meta(x) and for its ident.
            List<string> names = new List<string>(this.map.TagNames);
            List<string> tagTypes = new List<string>(this.map.TagTypes);
            foreach (string tag in this.NewTags) {
                names.Add(tag.Remove(tag.LastIndexOf('.')));
                tagTypes.Add(tag.Substring(tag.LastIndexOf('.') + 1));
            }
            byte[] old = File.ReadAllBytes(this.map.FilePath);
            int indexOffset = this.map.Map_Header.Index_Offset;
            int typeCount = BitConverter.ToInt32(old, indexOffset + 4);
            EndianIO io = new EndianIO(path, EndianType.LittleEndian);
            io.Open();
            EndianWriter writer = io.Out;
            // OpenOrCreate keeps an existing file's bytes, so the file is emptied first.
            writer.BaseStream.SetLength(0L);
            // Copies everything up to the end of the old type table, which is index + 32 + 12 *
            // typeCount bytes.
            writer.Write(old, 0, indexOffset + 32 + (12 * typeCount));
            for (int x = this.map.TagTypes.Length; x < tagTypes.Count; x++) {
                // A type is written only at its first occurrence in the whole list, so types
                // already in the old map are skipped. For example, [coll, sbsp, coll, bitm, bitm]
                // with 2 old tags writes only bitm. Each new entry is 12 bytes, like the old ones.
                if (tagTypes.IndexOf(tagTypes[x]) == x) {
                    writer.WriteTagType(tagTypes[x]);
                    writer.Write(-1);
                    writer.Write(-1);
                    typeCount++;
                }
            }
            // The tag table starts right after the type table and holds 16 bytes per tag; the meta
            // starts after it.
            int tagTable = (int)writer.BaseStream.Position;
            int metaStart = tagTable + (16 * names.Count);
            writer.SeekTo(metaStart);
            for (int x = 0; x < names.Count; x++) {
                int offset = (int)writer.BaseStream.Position;
                string file = TagDecompiler.TagPath(names[x], tagTypes[x]);
                DecompiledTagInterface tagInterface;
                byte[] bytes;
                if (File.Exists(file)) {
                    // Files are parsed as HaloTwo; if no layout matches, the file's bytes are
                    // written as they are.
                    tagInterface = new DecompiledTagInterface(file, Map.HaloVersionEnum.HaloTwo, false);
                    bytes = File.ReadAllBytes(file);
                } else {
                    Meta meta = new Meta(x, ref this.map);
                    tagInterface = meta.Interface;
                    bytes = meta.MS.ToArray();
                }
                if (tagInterface != null && tagInterface.Header != null) {
                    // Compiling against the new offset lays the tag out for its new place; a tag
                    // without a layout is copied unchanged.
                    bytes = TagCompiler.CompileMetaFromTagInterface(tagInterface, offset, this.map.Magic).MS.ToArray();
                }
                writer.Write(bytes);
                writer.SeekTo(tagTable + (16 * x));
                writer.WriteTagType(tagTypes[x]);
                // Old tags keep their idents. A new tag's ident has x in its low 16 bits and
                // (0xE174 + x) in the bits above, so x = 5 gives 5 in the low half.
                writer.Write(x < this.map.Idents.Length ? this.map.Idents[x] : ((0xE174 + x) << 16) | x);
                // Stored as an address, file offset plus the old Magic, the reverse of the
                // subtraction in Map.
                writer.Write(offset + this.map.Magic);
                writer.Write(bytes.Length);
                // Moves back to the end of this meta so the next tag follows it.
                writer.SeekTo(offset + bytes.Length);
            }
            int nameTable = (int)writer.BaseStream.Position;
            List<int> nameOffsets = new List<int>();
            foreach (string name in names) {
                // Offsets are relative to the name table, and each name is written as ASCII plus a
                // zero byte, so "a" and "bc" get 0 and 2.
                nameOffsets.Add((int)writer.BaseStream.Position - nameTable);
                writer.Write(System.Text.Encoding.ASCII.GetBytes(name + "\0"));
            }
            int nameIndex = (int)writer.BaseStream.Position;
            foreach (int nameOffset in nameOffsets) {
                writer.Write(nameOffset);
            }
            // Pairs of file position and value. At 708 and 716 go the name table and name index
            // positions that Map reads, at index + 4 the type count, and at index + 24 the tag
            // count.
            int[] patches = {
                8, (int)writer.BaseStream.Length, 20, metaStart - indexOffset, 24, nameTable - metaStart,
                704, names.Count, 708, nameTable, 712, nameIndex - nameTable, 716, nameIndex,
                indexOffset + 4, typeCount, indexOffset + 8, BitConverter.ToInt32(old, indexOffset) + (12 * typeCount),
                indexOffset + 24, names.Count };
            for (int x = 0; x < patches.Length; x += 2) {
                writer.SeekTo(patches[x]);
                writer.Write(patches[x + 1]);
            }
            io.Close();
            // The output is reopened only after io is closed, so the signature covers the bytes as
            // they were written.
            new Map(path).Sign();
        }
    }
}
