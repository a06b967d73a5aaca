using System;
using System.Windows.Forms;
using Obsalin.Model;

namespace Obsalin
{
    static class Program
    {
        /// <summary>Does the suite menu's part: opens the tool window with the menu and the account.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmSupercarrosCom { FrmMenu = new FrmMenu(), Account = new Account() });
        }
    }
}
