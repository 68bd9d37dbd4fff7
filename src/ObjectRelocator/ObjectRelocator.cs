/*
 * Moves scenario objects. It lists every placement chunk of the map's first scnr tag, shows the
 * selected one in a property grid for editing, and Save compiles the tag again and writes it back
 * at its own offset. The grid edits the chunk objects held inside scnr.Interface, so Save picks up
 * the edits without copying them.
 */
namespace core.ObjectRelocator {
    using core.IO;
    using core.TagInterface;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class ObjectRelocator : Form {
        private Map map;
        private Meta scnr;
        /// <summary>
        /// Kept parallel to PlacementList, so list item x is placements[x].
        /// </summary>
        private List<Chunk> placements = new List<Chunk>();
        public ListBox PlacementList = new ListBox();
        public PropertyGrid PlacementGrid = new PropertyGrid();
        private Button saveButton = new Button();

        public ObjectRelocator(Map map) {
            this.map = map;
            // Uses the first scnr tag; a map without one gives -1, and the Meta constructor
            // throws.
            this.scnr = new Meta(Array.IndexOf(map.TagTypes, "scnr"), ref this.map);
            Chunk header = this.scnr.Interface.Header.GetChunk(0);
            foreach (FieldAttribute field in header.Fields()) {
                // Matches every block field typed as placements (scenery, bipeds, vehicles,
                // equipment, weapons), with entries such as "Bipeds 3".
                if (field.ChunkType == typeof(core.H2.scnr.Placement_Layout)) {
                    foreach (Chunk chunk in ((TagBlock)field.Property.GetValue(header)).Chunks) {
                        this.PlacementList.Items.Add(field.Property.Name + " " + chunk.Chunk_Number);
                        this.placements.Add(chunk);
                    }
                }
            }
            this.Text = "Object Relocator";
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.PlacementList.SetBounds(10, 10, 130, 250);
            this.PlacementList.SelectedIndexChanged += new EventHandler(this.PlacementList_SelectedIndexChanged);
            this.PlacementGrid.SetBounds(150, 10, 240, 250);
            this.saveButton.Text = "Save";
            this.saveButton.SetBounds(315, 268, 75, 23);
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            this.Controls.AddRange(new Control[] { this.PlacementList, this.PlacementGrid, this.saveButton });
        }

        private void PlacementList_SelectedIndexChanged(object sender, EventArgs e) {
            this.PlacementGrid.SelectedObject = this.placements[this.PlacementList.SelectedIndex];
        }

        private void saveButton_Click(object sender, EventArgs e) {
            this.Save();
            MessageBox.Show("Done");
        }

        public void Save() {
            // Compiling against the tag's own offset and magic lays it out for the place it
            // already occupies, which is where it is then written.
            Meta meta = TagCompiler.CompileMetaFromTagInterface(this.scnr.Interface, this.scnr.Offset, this.scnr.Magic);
            EndianIO io = new EndianIO(this.map.FilePath, EndianType.LittleEndian);
            io.Open();
            io.Out.SeekTo(meta.Offset);
            io.Out.Write(meta.MS.ToArray());
            io.Close();
        }
    }
}
