using Obsalin.Model;

namespace Obsalin
{
    /// <summary>A tool window opened by the suite's menu, which hands it itself and the account.</summary>
    public class FrmWithCallBack : Sunny.UI.UIForm
    {
        public dynamic FrmMenu { get; set; }
        public Account Account { get; set; }
    }
}
