using System;
using System.Windows.Forms;
using Obdalin.Controls;
using Obdalin.Forms;
namespace Host
{
    // The main window's part: it opens TP01 as an MDI child, or with the argument "dock" in its dock panel.
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Form frmMain = new Form { Text = "TP01", Width = 900, Height = 700 };
            if (args.Length > 0 && args[0] == "dock")
            {
                DockPanel dockPanel = new DockPanel { Dock = DockStyle.Fill };
                frmMain.Controls.Add(dockPanel);
                frmMain.Load += new EventHandler(delegate { new TP01CallForm().InstanceForm(dockPanel, "TP01"); });
            }
            else
            {
                frmMain.IsMdiContainer = true;
                frmMain.Load += new EventHandler(delegate { new TP01CallForm().InstanceForm(frmMain, "TP01"); });
            }
            Application.Run(frmMain);
        }
    }
}
