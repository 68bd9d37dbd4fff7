/*
 * Fills a Windows Forms TreeView with a map's tags, grouped either under one node per tag type or
 * under nested folders split from backslashed names. Each fill clears the tree first, and Branch
 * reuses an existing node so repeated types or folders merge.
 */
namespace core {
    using System.Windows.Forms;

    public class FormFunctions {
        public enum MetaView {
            Folder,
            TagType
        }

        public void AddMetaByTagTypeToTreeView(ref Map map, ref TreeView tree, bool unused) {
            tree.Nodes.Clear();
            for (int x = 0; x < map.TagTypes.Length; x++) {
                // TagTypes and TagNames are read as parallel arrays indexed by x.
                this.Branch(tree.Nodes, map.TagTypes[x]).Nodes.Add(map.TagNames[x]);
            }
        }

        /// <summary>
        /// A folder node, Tag -1, for each part of a name before its last backslash; the leaf is
        /// "last part.type" with the tag number in Tag.
        /// </summary>
        public void AddMetaByFolderToTreeView(ref Map map, ref TreeView tree, bool unused) {
            tree.Nodes.Clear();
            for (int x = 0; x < map.TagTypes.Length; x++) {
                string[] parts = map.TagNames[x].Split('\\');
                TreeNodeCollection nodes = tree.Nodes;
                for (int y = 0; y < parts.Length - 1; y++) {
                    TreeNode folder = this.Branch(nodes, parts[y]);
                    folder.Tag = -1;
                    nodes = folder.Nodes;
                }
                // For example, "a\b\c" with type "bitm" gives folders a and b and the leaf
                // "c.bitm".
                nodes.Add(parts[parts.Length - 1] + "." + map.TagTypes[x]).Tag = x;
            }
        }

        private TreeNode Branch(TreeNodeCollection nodes, string text) {
            // Find matches node keys, so Add(text, text) sets the key that lets later calls find
            // the node.
            TreeNode[] found = nodes.Find(text, false);
            return found.Length > 0 ? found[0] : nodes.Add(text, text);
        }
    }
}
