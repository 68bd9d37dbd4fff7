// Stand-in for TD.SandBar, a commercial menu bar library that no registry serves: only what
// HaloForm.InitializeComponent uses, built on Windows Forms.
namespace TD.SandBar {
    using System;
    using System.Windows.Forms;

    public class ToolbarItemBase : ToolStripMenuItem {
        public ToolStripItemCollection Items {
            get { return this.DropDownItems; }
        }
    }

    public class MenuBarItem : ToolbarItemBase {
    }

    public class MenuButtonItem : ToolbarItemBase {
        public event EventHandler Activate;

        protected override void OnClick(EventArgs e) {
            base.OnClick(e);
            if (this.Activate != null) {
                this.Activate(this, e);
            }
        }
    }

    public class MenuBar : MenuStrip {
        public Guid Guid { get; set; }
        public Form OwnerForm { get; set; }
    }
}
