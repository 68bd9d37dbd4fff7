/*
 * Lists the tag files under the tags folder whose name and type the open map lacks, and queues
 * them in NewTags so the inherited Rebuild appends them to the new map. The base constructor fills
 * TagList first, so it is cleared here to show only new tags.
 */
namespace core.Builder {
    using System.IO;

    public class Builder : Rebuilder.Rebuilder {
        public Builder(Map map) : base(map) {
            this.Text = "Builder";
            this.RebuildButton.Text = "Build";
            this.TagList.Items.Clear();
            if (!Directory.Exists(ProgramSettings.TagsFolder)) {
                return;
            }
            foreach (string file in Directory.GetFiles(ProgramSettings.TagsFolder, "*", SearchOption.AllDirectories)) {
                string tag = file.Substring(ProgramSettings.TagsFolder.Length + 1).Replace(Path.DirectorySeparatorChar, '\\');
                // A path such as "a\b.coll" is split at its last dot into type "coll" and name
                // "a\b", the argument order FindByNameAndTagType expects.
                if (map.FindByNameAndTagType(tag.Substring(tag.LastIndexOf('.') + 1), tag.Remove(tag.LastIndexOf('.'))) == -1) {
                    this.TagList.Items.Add(tag);
                    this.NewTags.Add(tag);
                }
            }
        }
    }
}
