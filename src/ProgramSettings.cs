/*
 * Settings form whose values live in static fields, so every tool reads them without an instance.
 * The constructor copies the statics into the controls, and OK writes them back and closes;
 * closing any other way discards the edits.
 */
namespace core {
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class ProgramSettings : Form {
        public static bool OverwriteExistingTags;
        /// <summary>
        /// Defaults to a "tags" folder beside the executable.
        /// </summary>
        public static string TagsFolder = Path.Combine(Application.StartupPath, "tags");
        public CheckBox OverwriteBox = new CheckBox();
        public TextBox TagsFolderBox = new TextBox();
        private Button okButton = new Button();

        public ProgramSettings() {
            this.Text = "Settings";
            this.ClientSize = new System.Drawing.Size(400, 90);
            this.OverwriteBox.Text = "Overwrite Existing Tags";
            this.OverwriteBox.SetBounds(10, 10, 380, 20);
            this.OverwriteBox.Checked = OverwriteExistingTags;
            this.TagsFolderBox.SetBounds(10, 35, 380, 20);
            this.TagsFolderBox.Text = TagsFolder;
            this.okButton.Text = "OK";
            this.okButton.SetBounds(315, 60, 75, 23);
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.Controls.AddRange(new Control[] { this.OverwriteBox, this.TagsFolderBox, this.okButton });
        }

        private void okButton_Click(object sender, EventArgs e) {
            this.OK();
        }

        public void OK() {
            OverwriteExistingTags = this.OverwriteBox.Checked;
            // Stored as typed. Builder cuts TagsFolder.Length + 1 characters from each file path,
            // so a trailing separator here would drop the first character of every tag path.
            TagsFolder = this.TagsFolderBox.Text;
            this.Close();
        }
    }
}
