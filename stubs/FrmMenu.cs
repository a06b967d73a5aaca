// Stand-in for the suite's menu, which opens the tool window and hands it itself. The tool calls
// the menu late-bound under a hidden member name, so this stand-in accepts any call and does nothing.
using System.Dynamic;

namespace Obsalin
{
    public class FrmMenu : DynamicObject
    {
        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            result = null;
            return true;
        }
    }
}
