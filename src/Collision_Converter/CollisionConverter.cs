namespace core.Collision_Converter {
    using core.H2.tagconverter;
    using core.TagInterface;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class CollisionConverter : Form {
        private Map map;
        /// <summary>
        /// Index, in map, of the HaloTwo coll tag that receives the converted BSPs.
        /// </summary>
        private int tagNumber;
        private Map h1map;
        /// <summary>
        /// HaloOne tag indices kept parallel to CollList, so list item x is tag h1colls[x] of
        /// h1map.
        /// </summary>
        private List<int> h1colls = new List<int>();
        public ListBox CollList = new ListBox();
        private Button openButton = new Button();
        private Button convertButton = new Button();

        public CollisionConverter(int tagNumber, Map map) {
            this.tagNumber = tagNumber;
            this.map = map;
            this.Text = "Collision BSP Converter";
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.CollList.SetBounds(10, 10, 380, 250);
            this.openButton.Text = "Open H1 Map";
            this.openButton.SetBounds(10, 268, 100, 23);
            this.openButton.Click += new EventHandler(this.openButton_Click);
            this.convertButton.Text = "Convert";
            this.convertButton.SetBounds(315, 268, 75, 23);
            this.convertButton.Click += new EventHandler(this.convertButton_Click);
            this.Controls.AddRange(new Control[] { this.CollList, this.openButton, this.convertButton });
        }

        private void openButton_Click(object sender, EventArgs e) {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Map (*.map) | *.map";
            if (dialog.ShowDialog() == DialogResult.OK) {
                this.OpenMap(dialog.FileName);
            }
        }

        private void convertButton_Click(object sender, EventArgs e) {
            this.Convert();
            MessageBox.Show("Done");
        }

        public void OpenMap(string path) {
            this.h1map = new Map(path);
            // Both lists are cleared together so they stay parallel when another map is opened.
            this.h1colls.Clear();
            this.CollList.Items.Clear();
            for (int x = 0; x < this.h1map.TagTypes.Length; x++) {
                if (this.h1map.TagTypes[x] == "coll") {
                    this.h1colls.Add(x);
                    this.CollList.Items.Add(this.h1map.TagNames[x]);
                }
            }
        }

        public void Convert() {
            Meta coll = new Meta(this.tagNumber, ref this.map);
            // Needs a selected item; with none, SelectedIndex is -1 and the List indexer throws.
            Meta h1coll = new Meta(this.h1colls[this.CollList.SelectedIndex], ref this.h1map);
            List<Chunk> to = new List<Chunk>();
            List<Chunk> from = new List<Chunk>();
            // HaloTwo BSPs are flattened region by region, then permutation by permutation; this
            // order alone decides which HaloOne BSP each one receives.
            foreach (core.H2.coll.Regions_Layout region in ((core.H2.coll)coll.Interface.Header.GetChunk(0)).Regions.Chunks) {
                foreach (core.H2.coll.Permutations_Layout permutation in region.Permutations.Chunks) {
                    to.AddRange(permutation.BSPs.Chunks);
                }
            }
            foreach (core.H1.tagconverter.coll.Nodes_Layout node in ((core.H1.tagconverter.coll)h1coll.Interface.Header.GetChunk(0)).Nodes.Chunks) {
                from.AddRange(node.BSPs.Chunks);
            }
            // Pairs are made by position and stop at the shorter list: with 3 HaloTwo BSPs and 5
            // HaloOne ones, only the first 3 HaloOne BSPs are used.
            for (int x = 0; x < Math.Min(to.Count, from.Count); x++) {
                BSPConvert.Narrow(from[x], to[x]);
            }
            TagDecompiler.Decompile(coll, true);
        }
    }
}
