/*
 * The main editor window for a map file. File > Open loads a Map, titles the window and fills the
 * tag tree, and only then enables the Map menu. A click on a tree node turns the node into a tag
 * number, loads that tag as a Meta into selectedMeta, shows its header in the grid, and chooses
 * the tree's context menu by tag type. The Meta menu and the context-menu handlers act on
 * selectedMeta, and the Map menu handlers act on map. So a map must be open, and a node chosen,
 * before their items do anything.
 */
namespace core {
    using core.Collision_Converter;
    using core.H1.tagconverter;
    using core.H2.tagconverter;
    using core.IO;
    using core.Rebuilder;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using TD.SandBar;
    using TD.SandDock;

    /// <summary>
    /// Most handlers pass the form's map or selectedMeta straight to outside tools, then show a
    /// modal dialog or a "Done" box.
    /// </summary>
    public class HaloForm : Form {
        private IContainer components;
        private FormFunctions ff = new FormFunctions();
        /// <summary>
        /// The click handler and AddMetasToTreeview both branch on this value.
        /// </summary>
        private FormFunctions.MetaView metatreedisplaytype = FormFunctions.MetaView.TagType;
        /// <summary>
        /// Null until File &gt; Open succeeds. Handlers read it directly, so a map must be opened
        /// before any of them run.
        /// </summary>
        private Map map;
        private MenuBar menuBar1;
        private MenuBarItem menuBarItem1;
        private MenuBarItem menuBarItem2;
        private MenuBarItem menuBarItem3;
        private MenuBarItem menuBarItem4;
        private MenuButtonItem menuButtonItem1;
        private MenuButtonItem menuButtonItem10;
        private MenuButtonItem menuButtonItem11;
        private MenuButtonItem menuButtonItem12;
        private MenuButtonItem menuButtonItem13;
        private MenuButtonItem menuButtonItem14;
        private MenuButtonItem menuButtonItem15;
        private MenuButtonItem menuButtonItem2;
        private MenuButtonItem menuButtonItem3;
        private MenuButtonItem menuButtonItem4;
        private MenuButtonItem menuButtonItem5;
        private MenuButtonItem menuButtonItem6;
        private MenuButtonItem menuButtonItem7;
        private MenuButtonItem menuButtonItem8;
        private MenuButtonItem menuButtonItem9;
        /// <summary>
        /// Shows the header of whatever interface was loaded last, from either a selected meta or a
        /// chosen file.
        /// </summary>
        private PropertyGrid MetaGrid;
        /// <summary>
        /// What its nodes carry depends on the view mode, and the click handler reads them in the
        /// same mode.
        /// </summary>
        private TreeView MetaTree;
        private ToolStripMenuItem convertSBSPCollisionToolStripMenuItem;
        /// <summary>
        /// The click handler assigns this menu to the tree only while a coll tag is selected.
        /// </summary>
        private ContextMenuStrip collConvertContext;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem decompileAsToolStripMenuItem;
        private ContextMenuStrip metaTreeContext;
        private ToolStripMenuItem openMetaInSeperateTabToolStripMenuItem;
        private MenuButtonItem objectrelocator;
        /// <summary>
        /// Shared by File &gt; Open and the SBSP conversion, and filtered to .map files.
        /// </summary>
        private OpenFileDialog OpenHaloMapDialog;
        /// <summary>
        /// The click handler assigns this menu to the tree only while an sbsp tag is selected.
        /// </summary>
        private ContextMenuStrip sbspConvertContext;
        private DockContainer bottomSandDock;
        private DockControl dockControl1;
        private DockControl dockControl2;
        private DockControl dockControl3;
        private DockControl dockControl4;
        private DockControl dockControl6;
        private DocumentContainer documentContainer1;
        private DockContainer leftSandDock;
        private DockContainer rightSandDock;
        private RichTextBox richTextBox1;
        private SandDockManager sandDockManager1;
        private StatusStrip statusStrip1;
        private DockContainer topSandDock;
        /// <summary>
        /// -1 means the clicked node did not resolve to a tag.
        /// </summary>
        private int tagnumber;
        /// <summary>
        /// Set by the node click handler and reset to null when a click gives -1. The Meta menu and
        /// context-menu handlers read it.
        /// </summary>
        private Meta selectedMeta;
        private ProgramSettings ps = new ProgramSettings();

        public HaloForm() {
            this.InitializeComponent();
            // Layouts is static, so every new HaloForm replaces the shared instance.
            Tag_Layouts.Layouts = new Tag_Layouts();
        }

        /// <summary>
        /// Fills MetaTree from the open map in the current view; any mode other than Folder or
        /// TagType adds nothing.
        /// </summary>
        public void AddMetasToTreeview() {
            // The map and tree go by ref, so the helper may replace either field's reference, not
            // just change its contents.
            switch (this.metatreedisplaytype) {
                case FormFunctions.MetaView.Folder:
                    this.ff.AddMetaByFolderToTreeView(ref this.map, ref this.MetaTree, false);
                    break;

                case FormFunctions.MetaView.TagType:
                    this.ff.AddMetaByTagTypeToTreeView(ref this.map, ref this.MetaTree, false);
                    break;
            }
        }

        /// <summary>
        /// This asks for a second map and converts between the open map and that one. The second
        /// map must report HaloOne or it is rejected.
        /// </summary>
        private void convertSBSPCollisionToolStripMenuItem_Click(object sender, EventArgs e) {
            // The same prompt appears before the dialog and again if the chosen map fails the
            // version check.
            MessageBox.Show("Choose an H2 Map");
            if (this.OpenHaloMapDialog.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            // A new Map is built from the chosen file on each run and is not kept on the form.
            Map inputMap = new Map(this.OpenHaloMapDialog.FileName);
            if (inputMap.HaloVersion != Map.HaloVersionEnum.HaloOne) {
                MessageBox.Show("Choose an H2 Map");
                return;
            }
            // The open map is passed first and the chosen map second.
            BSPConvert.Convert(this.map, inputMap);
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e) {
            // Opens a modal converter for the selected tag's number in the open map.
            new CollisionConverter(this.selectedMeta.Tag_Number, this.map).ShowDialog();
        }

        private void menuButtonItem1_Activate(object sender, EventArgs e) {
            if (this.OpenHaloMapDialog.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            // Replaces the previous map. selectedMeta is not reset here, so it keeps the last meta
            // until another node is clicked.
            this.map = new Map(this.OpenHaloMapDialog.FileName);
            this.Text = this.map.Map_Header.MapName + " - " + this.map.FilePath;
            // The tag list is rebuilt in whichever view metatreedisplaytype holds.
            this.AddMetasToTreeview();
            // The Map menu starts disabled, and this is the only place that enables it.
            this.menuBarItem4.Enabled = true;
        }

        private void menuButtonItem2_Activate(object sender, EventArgs e) {
            this.ps.ShowDialog();
        }

        /// <summary>
        /// The designer hides this item, so it runs only if the item is made visible.
        /// </summary>
        private void menuButtonItem3_Activate(object sender, EventArgs e) {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            // The file is read with the open map's version, so a map must be open first. Only its
            // header is shown.
            this.MetaGrid.SelectedObject = new DecompiledTagInterface(dialog.FileName, this.map.HaloVersion, false).Header;
        }

        /// <summary>
        /// The designer hides this item as well.
        /// </summary>
        private void menuButtonItem4_Activate(object sender, EventArgs e) {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            // This uses the selected meta's offset and magic, so a tag must be selected as well as
            // a map opened.
            Meta meta = TagCompiler.CompileMetaFromTagInterface(new DecompiledTagInterface(dialog.FileName, this.map.HaloVersion, false), this.selectedMeta.Offset, this.selectedMeta.Magic);
            // Output always goes to the same fixed path, so a later run replaces it.
            meta.SaveMetaToFile(@"C:\newcompiled.data");
        }

        private void menuButtonItem5_Activate(object sender, EventArgs e) {
            // "Done" appears only after Sign returns.
            this.map.Sign();
            MessageBox.Show("Done");
        }

        /// <summary>
        /// This runs on every single click of a node. In folder view the node's Tag holds the tag
        /// number. In tag-type view the node text is the tag name and the parent's text is the tag
        /// type, so a top-level type node has no parent and gives -1.
        /// </summary>
        private void MetaTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            // A view other than these two cases leaves tagnumber at its previous value, which is 0
            // before any click.
            switch (this.metatreedisplaytype) {
                case FormFunctions.MetaView.Folder:
                    // The cast unboxes, so a folder node must carry an int in Tag, or the cast
                    // throws.
                    this.tagnumber = (int)e.Node.Tag;
                    break;
                case FormFunctions.MetaView.TagType:
                    if ((e.Node != null) && (e.Node.Parent != null)) {
                        this.tagnumber = this.map.FindByNameAndTagType(e.Node.Parent.Text, e.Node.Text);
                        break;
                    }
                    this.tagnumber = -1;
                    break;
            }
            // A -1 clears the selection, so the Meta menu stays disabled until another node is
            // picked.
            this.menuBarItem3.Enabled = this.tagnumber != -1;
            if (this.tagnumber == -1) {
                this.selectedMeta = null;
                this.MetaTree.ContextMenuStrip = this.metaTreeContext;
                return;
            }
            // The form stays disabled while the meta is read, which blocks further clicks from
            // starting a second load.
            this.Enabled = false;
            this.selectedMeta = new Meta(this.tagnumber, ref this.map);
            // If the meta loads without an interface, the grid keeps showing the previous header.
            if (this.selectedMeta.Interface != null) {
                this.MetaGrid.SelectedObject = this.selectedMeta.Interface.Header;
            }
            // sbsp tags get the SBSP collision menu, coll tags get the converter menu, and every
            // other type gets the default menu. The comparisons are exact, case-sensitive string
            // matches.
            this.MetaTree.ContextMenuStrip = this.selectedMeta.TagType == "sbsp" ? this.sbspConvertContext : this.selectedMeta.TagType == "coll" ? this.collConvertContext : this.metaTreeContext;
            this.Enabled = true;
        }

        private void menuButtonItem6_Activate(object sender, EventArgs e) {
            // Saves to a fixed path, so each save replaces the previous file.
            this.selectedMeta.SaveMetaToFile(@"C:\newmeta.data");
        }

        private void menuButtonItem8_Activate(object sender, EventArgs e) {
            if (this.selectedMeta.TagType == "sbsp") {
                TagDecompiler.Decompile(this.selectedMeta, ProgramSettings.OverwriteExistingTags, this.map);
            } else {
                TagDecompiler.Decompile(this.selectedMeta, ProgramSettings.OverwriteExistingTags);
            }
            MessageBox.Show("Done");
        }

        private void menuButtonItem9_Activate(object sender, EventArgs e) {
            TagDecompiler.DecompileAs(this.selectedMeta);
        }

        private void menuButtonItem10_Activate(object sender, EventArgs e) {
            TagDecompiler.DecompileRecursive(this.selectedMeta, this.map, ProgramSettings.OverwriteExistingTags);
            MessageBox.Show("Done");
        }

        private void menuButtonItem12_Activate(object sender, EventArgs e) {
            // The start time is taken before the call, so the result is wall-clock time for the
            // whole map.
            DateTime start = DateTime.Now;
            // The elapsed time is shown as a TimeSpan string; for about 83.5 seconds this is
            // 00:01:23.5000000.
            TagDecompiler.DecompileMap(this.map, ProgramSettings.OverwriteExistingTags);
            MessageBox.Show((DateTime.Now - start).ToString());
        }

        private void menuButtonItem11_Activate(object sender, EventArgs e) {
            // This compiles the selected meta's own interface at its original offset and magic. It
            // writes to the same fixed path as Compile Tag To File, so each run overwrites the
            // last output.
            Meta meta = TagCompiler.CompileMetaFromTagInterface(this.selectedMeta.Interface, this.selectedMeta.Offset, this.selectedMeta.Magic);
            meta.SaveMetaToFile(@"C:\newcompiled.data");
        }

        private void menuButtonItem13_Activate(object sender, EventArgs e) {
            // The rebuilder runs as a modal dialog on the open map.
            new core.Rebuilder.Rebuilder(this.map).ShowDialog();
        }

        private void menuButtonItem14_Activate(object sender, EventArgs e) {
            // Only a selected tag of type mode gets past this check.
            if ((this.selectedMeta == null) || (this.selectedMeta.TagType != "mode")) {
                MessageBox.Show("Pick a model");
            } else {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                if (dialog.ShowDialog() == DialogResult.Cancel) {
                    return;
                }
                // Chunk 0 of the header is cast to the H2 mode type, and the cast throws if it
                // holds another type.
                core.H2.mode selectedJMS = (core.H2.mode)this.selectedMeta.Interface.Header.GetChunk(0);
                foreach (core.H2.mode.Part_Layout chunk in selectedJMS.Part.Chunks) {
                    // File names come from the chunk number: chunk 3 gives Original[3].data in the
                    // chosen folder, and its later pair is New[3].data.
                    EndianIO io = new EndianIO(dialog.SelectedPath + @"\Original[" + chunk.Chunk_Number + "].data", EndianType.LittleEndian);
                    io.Open();
                    // Truncating first stops a shorter output from keeping trailing bytes of an
                    // older file with the same name.
                    io.Out.BaseStream.SetLength(0L);
                    io.Out.SeekTo(0);
                    io.Out.Write(chunk.Visual_Raw.MS.ToArray());
                    io.Close();
                    chunk.Visual_Raw.DecompileRawData();
                    chunk.Visual_Raw.CompileRawData();
                    io = new EndianIO(dialog.SelectedPath + @"\New[" + chunk.Chunk_Number + "].data", EndianType.LittleEndian);
                    io.Open();
                    io.Out.BaseStream.SetLength(0L);
                    io.Out.SeekTo(0);
                    io.Out.Write(chunk.Visual_Raw.MS.ToArray());
                    io.Close();
                }
            }
        }

        private void menuButtonItem15_Activate(object sender, EventArgs e) {
            // The builder runs as a modal dialog on the open map.
            new Builder.Builder(this.map).ShowDialog();
        }

        private void objectrelocator_Activate(object sender, EventArgs e) {
            // The relocator runs as a modal dialog on the open map.
            new ObjectRelocator.ObjectRelocator(this.map).ShowDialog();
        }

        /// <summary>
        /// e.Cancel is left untouched, so closing the Output pane goes ahead.
        /// </summary>
        private void dockControl2_Closing(object sender, CancelEventArgs e) {
        }

        protected override void Dispose(bool disposing) {
            // components holds the three context menus, since they are created with it as their
            // container.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the window: the tag list docked left, the Output pane at the bottom, and a
        /// document area with Meta Grid, Renderer and Bitmap Viewer tabs. It starts the Meta and
        /// Map menus disabled, hides three menu items, fixes the window border and wires every
        /// event handler in this class.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.OpenHaloMapDialog = new System.Windows.Forms.OpenFileDialog();
            this.MetaTree = new System.Windows.Forms.TreeView();
            this.metaTreeContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openMetaInSeperateTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MetaGrid = new System.Windows.Forms.PropertyGrid();
            this.sbspConvertContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.convertSBSPCollisionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collConvertContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sandDockManager1 = new TD.SandDock.SandDockManager();
            this.leftSandDock = new TD.SandDock.DockContainer();
            this.dockControl1 = new TD.SandDock.DockControl();
            this.rightSandDock = new TD.SandDock.DockContainer();
            this.bottomSandDock = new TD.SandDock.DockContainer();
            this.dockControl2 = new TD.SandDock.DockControl();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.topSandDock = new TD.SandDock.DockContainer();
            this.menuBar1 = new TD.SandBar.MenuBar();
            this.menuBarItem1 = new TD.SandBar.MenuBarItem();
            this.menuButtonItem1 = new TD.SandBar.MenuButtonItem();
            this.menuBarItem2 = new TD.SandBar.MenuBarItem();
            this.menuButtonItem2 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem3 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem4 = new TD.SandBar.MenuButtonItem();
            this.menuBarItem3 = new TD.SandBar.MenuBarItem();
            this.menuButtonItem6 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem7 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem8 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem9 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem10 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem11 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem14 = new TD.SandBar.MenuButtonItem();
            this.menuBarItem4 = new TD.SandBar.MenuBarItem();
            this.menuButtonItem12 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem13 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem5 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem15 = new TD.SandBar.MenuButtonItem();
            this.objectrelocator = new TD.SandBar.MenuButtonItem();
            this.documentContainer1 = new TD.SandDock.DocumentContainer();
            this.dockControl3 = new TD.SandDock.DockControl();
            this.dockControl6 = new TD.SandDock.DockControl();
            this.dockControl4 = new TD.SandDock.DockControl();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.metaTreeContext.SuspendLayout();
            this.sbspConvertContext.SuspendLayout();
            this.collConvertContext.SuspendLayout();
            this.leftSandDock.SuspendLayout();
            this.dockControl1.SuspendLayout();
            this.bottomSandDock.SuspendLayout();
            this.dockControl2.SuspendLayout();
            this.documentContainer1.SuspendLayout();
            this.dockControl3.SuspendLayout();
            this.dockControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // OpenHaloMapDialog
            // 
            this.OpenHaloMapDialog.Filter = "Map (*.map) | *.map";
            // 
            // MetaTree
            // 
            this.MetaTree.ContextMenuStrip = this.metaTreeContext;
            this.MetaTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MetaTree.Location = new System.Drawing.Point(0, 0);
            this.MetaTree.Name = "MetaTree";
            this.MetaTree.Size = new System.Drawing.Size(482, 416);
            this.MetaTree.TabIndex = 5;
            this.MetaTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.MetaTree_NodeMouseClick);
            // 
            // metaTreeContext
            // 
            this.metaTreeContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMetaInSeperateTabToolStripMenuItem});
            this.metaTreeContext.Name = "metaTreeContext";
            this.metaTreeContext.Size = new System.Drawing.Size(79, 26);
            this.metaTreeContext.Text = "123";
            // 
            // openMetaInSeperateTabToolStripMenuItem
            // 
            this.openMetaInSeperateTabToolStripMenuItem.Name = "openMetaInSeperateTabToolStripMenuItem";
            this.openMetaInSeperateTabToolStripMenuItem.Size = new System.Drawing.Size(78, 22);
            this.openMetaInSeperateTabToolStripMenuItem.Text = "123";
            // 
            // MetaGrid
            // 
            this.MetaGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MetaGrid.HelpVisible = false;
            this.MetaGrid.Location = new System.Drawing.Point(0, 0);
            this.MetaGrid.Name = "MetaGrid";
            this.MetaGrid.Size = new System.Drawing.Size(326, 315);
            this.MetaGrid.TabIndex = 3;
            // 
            // sbspConvertContext
            // 
            this.sbspConvertContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.convertSBSPCollisionToolStripMenuItem});
            this.sbspConvertContext.Name = "sbspConvertContext";
            this.sbspConvertContext.Size = new System.Drawing.Size(193, 26);
            this.sbspConvertContext.Text = "123";
            // 
            // convertSBSPCollisionToolStripMenuItem
            // 
            this.convertSBSPCollisionToolStripMenuItem.Name = "convertSBSPCollisionToolStripMenuItem";
            this.convertSBSPCollisionToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.convertSBSPCollisionToolStripMenuItem.Text = "Convert SBSP Collision";
            this.convertSBSPCollisionToolStripMenuItem.Click += new System.EventHandler(this.convertSBSPCollisionToolStripMenuItem_Click);
            // 
            // collConvertContext
            // 
            this.collConvertContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.collConvertContext.Name = "sbspConvertContext";
            this.collConvertContext.Size = new System.Drawing.Size(197, 26);
            this.collConvertContext.Text = "123";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuItem1.Text = "Collision BSP Converter";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // sandDockManager1
            // 
            this.sandDockManager1.OwnerForm = this;
            // 
            // leftSandDock
            // 
            this.leftSandDock.Controls.Add(this.dockControl1);
            this.leftSandDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftSandDock.Guid = new System.Guid("6742e0cc-d014-418b-8144-1efdd7ecbbce");
            this.leftSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(482, 457, new TD.SandDock.DockControl[] {
            this.dockControl1}, this.dockControl1)});
            this.leftSandDock.Location = new System.Drawing.Point(0, 22);
            this.leftSandDock.Manager = this.sandDockManager1;
            this.leftSandDock.Name = "leftSandDock";
            this.leftSandDock.Size = new System.Drawing.Size(486, 457);
            this.leftSandDock.TabIndex = 9;
            // 
            // dockControl1
            // 
            this.dockControl1.Closable = false;
            this.dockControl1.Controls.Add(this.MetaTree);
            this.dockControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockControl1.Guid = new System.Guid("18629e07-0e0b-4454-82cf-47fbc58d8ed8");
            this.dockControl1.Location = new System.Drawing.Point(0, 18);
            this.dockControl1.Name = "dockControl1";
            this.dockControl1.Size = new System.Drawing.Size(482, 416);
            this.dockControl1.TabIndex = 0;
            this.dockControl1.Text = "Tag List";
            // 
            // rightSandDock
            // 
            this.rightSandDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightSandDock.Guid = new System.Guid("a866c1c0-e45f-49de-9fcc-31fae92aec8a");
            this.rightSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
            this.rightSandDock.Location = new System.Drawing.Point(822, 22);
            this.rightSandDock.Manager = this.sandDockManager1;
            this.rightSandDock.Name = "rightSandDock";
            this.rightSandDock.Size = new System.Drawing.Size(0, 457);
            this.rightSandDock.TabIndex = 10;
            // 
            // bottomSandDock
            // 
            this.bottomSandDock.Controls.Add(this.dockControl2);
            this.bottomSandDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomSandDock.Guid = new System.Guid("da203205-5dee-4619-ad22-83bce50804d8");
            this.bottomSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(336, 112, new TD.SandDock.DockControl[] {
            this.dockControl2}, this.dockControl2)});
            this.bottomSandDock.Location = new System.Drawing.Point(486, 363);
            this.bottomSandDock.Manager = this.sandDockManager1;
            this.bottomSandDock.Name = "bottomSandDock";
            this.bottomSandDock.Size = new System.Drawing.Size(336, 116);
            this.bottomSandDock.TabIndex = 11;
            // 
            // dockControl2
            // 
            this.dockControl2.Controls.Add(this.richTextBox1);
            this.dockControl2.Guid = new System.Guid("3f2c154f-10ce-407a-8898-604f58eba16c");
            this.dockControl2.Location = new System.Drawing.Point(0, 22);
            this.dockControl2.Name = "dockControl2";
            this.dockControl2.Size = new System.Drawing.Size(336, 71);
            this.dockControl2.TabIndex = 0;
            this.dockControl2.Text = "Output";
            this.dockControl2.Closing += new System.ComponentModel.CancelEventHandler(this.dockControl2_Closing);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(336, 71);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // topSandDock
            // 
            this.topSandDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topSandDock.Guid = new System.Guid("882aea9d-03cb-4288-9e01-9fafe4cbb99a");
            this.topSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
            this.topSandDock.Location = new System.Drawing.Point(0, 22);
            this.topSandDock.Manager = this.sandDockManager1;
            this.topSandDock.Name = "topSandDock";
            this.topSandDock.Size = new System.Drawing.Size(822, 0);
            this.topSandDock.TabIndex = 12;
            // 
            // menuBar1
            // 
            this.menuBar1.Guid = new System.Guid("0c02ea9d-5adf-4d76-8c5b-26135e75bbf0");
            this.menuBar1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuBarItem1,
            this.menuBarItem2,
            this.menuBarItem3,
            this.menuBarItem4});
            this.menuBar1.Location = new System.Drawing.Point(0, 0);
            this.menuBar1.Name = "menuBar1";
            this.menuBar1.OwnerForm = this;
            this.menuBar1.Size = new System.Drawing.Size(822, 22);
            this.menuBar1.TabIndex = 13;
            this.menuBar1.Text = "menuBar1";
            // 
            // menuBarItem1
            // 
            this.menuBarItem1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItem1});
            this.menuBarItem1.Text = "&File";
            // 
            // menuButtonItem1
            // 
            this.menuButtonItem1.Text = "Open";
            this.menuButtonItem1.Activate += new System.EventHandler(this.menuButtonItem1_Activate);
            // 
            // menuBarItem2
            // 
            this.menuBarItem2.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItem2,
            this.menuButtonItem3,
            this.menuButtonItem4});
            this.menuBarItem2.Text = "&Edit";
            // 
            // menuButtonItem2
            // 
            this.menuButtonItem2.Text = "Settings";
            this.menuButtonItem2.Activate += new System.EventHandler(this.menuButtonItem2_Activate);
            // 
            // menuButtonItem3
            // 
            this.menuButtonItem3.Text = "Load File In MetaGrid";
            this.menuButtonItem3.Visible = false;
            this.menuButtonItem3.Activate += new System.EventHandler(this.menuButtonItem3_Activate);
            // 
            // menuButtonItem4
            // 
            this.menuButtonItem4.Text = "Compile Tag To File";
            this.menuButtonItem4.Visible = false;
            this.menuButtonItem4.Activate += new System.EventHandler(this.menuButtonItem4_Activate);
            // 
            // menuBarItem3
            // 
            this.menuBarItem3.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItem6,
            this.menuButtonItem7});
            this.menuBarItem3.Enabled = false;
            this.menuBarItem3.Text = "Meta";
            // 
            // menuButtonItem6
            // 
            this.menuButtonItem6.Text = "Save Meta";
            this.menuButtonItem6.Activate += new System.EventHandler(this.menuButtonItem6_Activate);
            // 
            // menuButtonItem7
            // 
            this.menuButtonItem7.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItem8,
            this.menuButtonItem9,
            this.menuButtonItem10,
            this.menuButtonItem11,
            this.menuButtonItem14});
            this.menuButtonItem7.Text = "Decompile";
            // 
            // menuButtonItem8
            // 
            this.menuButtonItem8.Text = "Decompile";
            this.menuButtonItem8.Activate += new System.EventHandler(this.menuButtonItem8_Activate);
            // 
            // menuButtonItem9
            // 
            this.menuButtonItem9.Text = "Decompile &As";
            this.menuButtonItem9.Activate += new System.EventHandler(this.menuButtonItem9_Activate);
            // 
            // menuButtonItem10
            // 
            this.menuButtonItem10.Text = "Decompile Recursively";
            this.menuButtonItem10.Activate += new System.EventHandler(this.menuButtonItem10_Activate);
            // 
            // menuButtonItem11
            // 
            this.menuButtonItem11.Text = "Decompile And Compile Tag To File";
            this.menuButtonItem11.Activate += new System.EventHandler(this.menuButtonItem11_Activate);
            // 
            // menuButtonItem14
            // 
            this.menuButtonItem14.Text = "Decompile Raw";
            this.menuButtonItem14.Visible = false;
            this.menuButtonItem14.Activate += new System.EventHandler(this.menuButtonItem14_Activate);
            // 
            // menuBarItem4
            // 
            this.menuBarItem4.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItem12,
            this.menuButtonItem13,
            this.menuButtonItem5,
            this.menuButtonItem15,
            this.objectrelocator});
            this.menuBarItem4.Enabled = false;
            this.menuBarItem4.Text = "Map";
            // 
            // menuButtonItem12
            // 
            this.menuButtonItem12.Text = "Decompile";
            this.menuButtonItem12.Activate += new System.EventHandler(this.menuButtonItem12_Activate);
            // 
            // menuButtonItem13
            // 
            this.menuButtonItem13.Text = "Rebuild";
            this.menuButtonItem13.Activate += new System.EventHandler(this.menuButtonItem13_Activate);
            // 
            // menuButtonItem5
            // 
            this.menuButtonItem5.Text = "Sign";
            this.menuButtonItem5.Activate += new System.EventHandler(this.menuButtonItem5_Activate);
            // 
            // menuButtonItem15
            // 
            this.menuButtonItem15.Text = "Builder";
            this.menuButtonItem15.Activate += new System.EventHandler(this.menuButtonItem15_Activate);
            // 
            // objectrelocator
            // 
            this.objectrelocator.Text = "Object Relocator";
            this.objectrelocator.Activate += new System.EventHandler(this.objectrelocator_Activate);
            // 
            // documentContainer1
            // 
            this.documentContainer1.Controls.Add(this.dockControl3);
            this.documentContainer1.Controls.Add(this.dockControl6);
            this.documentContainer1.Controls.Add(this.dockControl4);
            this.documentContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.documentContainer1.Dock = System.Windows.Forms.DockStyle.None;
            this.documentContainer1.Guid = new System.Guid("71657012-486e-4e46-b472-8964af142a4e");
            this.documentContainer1.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.DocumentLayoutSystem(330, 339, new TD.SandDock.DockControl[] {
            this.dockControl3,
            this.dockControl6,
            this.dockControl4}, this.dockControl3)});
            this.documentContainer1.Location = new System.Drawing.Point(489, 22);
            this.documentContainer1.Manager = null;
            this.documentContainer1.Name = "documentContainer1";
            this.documentContainer1.Size = new System.Drawing.Size(332, 341);
            this.documentContainer1.TabIndex = 14;
            // 
            // dockControl3
            // 
            this.dockControl3.Closable = false;
            this.dockControl3.Controls.Add(this.MetaGrid);
            this.dockControl3.Guid = new System.Guid("1d1a39af-c032-476e-b6cd-4fdad7cf867e");
            this.dockControl3.Location = new System.Drawing.Point(3, 23);
            this.dockControl3.Name = "dockControl3";
            this.dockControl3.Size = new System.Drawing.Size(326, 315);
            this.dockControl3.TabIndex = 0;
            this.dockControl3.Text = "Meta Grid";
            // 
            // dockControl6
            // 
            this.dockControl6.BorderStyle = TD.SandDock.Rendering.BorderStyle.Custom1;
            this.dockControl6.Closable = false;
            this.dockControl6.Guid = new System.Guid("6b7e624e-e3c8-44cf-a3ab-dcdc97fdaafd");
            this.dockControl6.Location = new System.Drawing.Point(3, 23);
            this.dockControl6.Name = "dockControl6";
            this.dockControl6.Size = new System.Drawing.Size(561, 315);
            this.dockControl6.TabIndex = 3;
            this.dockControl6.Text = "Renderer";
            // 
            // dockControl4
            // 
            this.dockControl4.BorderStyle = TD.SandDock.Rendering.BorderStyle.None;
            this.dockControl4.Closable = false;
            this.dockControl4.Guid = new System.Guid("72ad99ab-92d3-4c75-a550-ef25528c97cd");
            this.dockControl4.Location = new System.Drawing.Point(3, 23);
            this.dockControl4.Name = "dockControl4";
            this.dockControl4.Size = new System.Drawing.Size(561, 315);
            this.dockControl4.TabIndex = 1;
            this.dockControl4.Text = "Bitmap Viewer";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 479);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(822, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // HaloForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(822, 501);
            this.Controls.Add(this.documentContainer1);
            this.Controls.Add(this.bottomSandDock);
            this.Controls.Add(this.leftSandDock);
            this.Controls.Add(this.rightSandDock);
            this.Controls.Add(this.topSandDock);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "HaloForm";
            this.Text = "H2Core";
            this.metaTreeContext.ResumeLayout(false);
            this.sbspConvertContext.ResumeLayout(false);
            this.collConvertContext.ResumeLayout(false);
            this.leftSandDock.ResumeLayout(false);
            this.dockControl1.ResumeLayout(false);
            this.bottomSandDock.ResumeLayout(false);
            this.dockControl2.ResumeLayout(false);
            this.documentContainer1.ResumeLayout(false);
            this.dockControl3.ResumeLayout(false);
            this.dockControl4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
