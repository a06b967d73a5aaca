using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public static class TreeviewHelper
    {
        /// <summary>All nodes of the collection, at any depth.</summary>
        public static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Descendants(n.Nodes)));

        /// <summary>Checks and selects the node whose Name is the id.</summary>
        public static void SelectNodeById(this TreeView tree, string id)
        {
            TreeNode node = Descendants(tree.Nodes).FirstOrDefault(n => n.Name == id);
            if (node != null)
            {
                node.Checked = true;
                tree.SelectedNode = node;
            }
        }
    }
}
