// Stand-in for TD.SandDock, a commercial docking library that no registry serves: only what
// HaloForm.InitializeComponent uses, built on Windows Forms panels.
namespace TD.SandDock {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class SandDockManager : Component {
        public Form OwnerForm { get; set; }
    }

    public class DockContainer : Panel {
        public Guid Guid { get; set; }
        /// <summary>
        /// The layout system is only stored here, and nothing arranges child controls by it,
        /// whereas SandDock lays out docked windows from it.
        /// </summary>
        public LayoutSystemBase LayoutSystem { get; set; }
        public SandDockManager Manager { get; set; }
    }

    public class DocumentContainer : DockContainer {
    }

    public class DockControl : Panel {
        public bool Closable { get; set; }
        public Guid Guid { get; set; }
        public new Rendering.BorderStyle BorderStyle { get; set; }
        public event CancelEventHandler Closing;
    }

    public class LayoutSystemBase {
        public System.Drawing.Size Size;
    }

    public class SplitLayoutSystem : LayoutSystemBase {
        public Orientation SplitMode;
        public LayoutSystemBase[] LayoutSystems;

        public SplitLayoutSystem(int width, int height, Orientation splitMode = Orientation.Horizontal, LayoutSystemBase[] layoutSystems = null) {
            this.Size = new System.Drawing.Size(width, height);
            this.SplitMode = splitMode;
            this.LayoutSystems = layoutSystems;
        }
    }

    public class ControlLayoutSystem : LayoutSystemBase {
        public DockControl[] Controls;
        public DockControl SelectedControl;

        public ControlLayoutSystem(int width, int height, DockControl[] controls, DockControl selectedControl) {
            this.Size = new System.Drawing.Size(width, height);
            this.Controls = controls;
            this.SelectedControl = selectedControl;
        }
    }

    public class DocumentLayoutSystem : ControlLayoutSystem {
        public DocumentLayoutSystem(int width, int height, DockControl[] controls, DockControl selectedControl) : base(width, height, controls, selectedControl) {
        }
    }
}

namespace TD.SandDock.Rendering {
    public enum BorderStyle {
        None,
        Custom1
    }
}
