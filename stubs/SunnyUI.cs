// Stand-in for SunnyUI, the control library the tool window is built on (not served by the
// package registry): only the members the tool calls.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        public void ShowWarningDialog(string message, bool showMask)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    public class BaseConfig<TConfig> where TConfig : BaseConfig<TConfig>, new()
    {
        public static TConfig Current { get; } = new TConfig();
    }

    /// <summary>A tree of check boxes whose Text is the texts of its checked nodes.</summary>
    public class UIComboTreeView : TreeView
    {
        public UIComboTreeView()
        {
            CheckBoxes = true;
        }

        public override string Text
        {
            get => string.Join("; ", Checked(Nodes).Select(n => n.Text));
            set { }
        }

        static IEnumerable<TreeNode> Checked(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => (n.Checked ? new[] { n } : new TreeNode[0]).Concat(Checked(n.Nodes)));
    }
}
