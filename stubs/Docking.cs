// Stand-in for the main window's docking library (DockPanelSuite): under Mono its DockContent.Show
// throws until a theme is set, and no theme package is served. A document fills the panel.
using System.Windows.Forms;
namespace Obdalin.Controls
{
    public enum DockState { Document }

    public class DockPanel : Panel
    {
    }

    public class DockContent : Form
    {
        public void Show(DockPanel dockPanel, DockState dockState)
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            dockPanel.Controls.Add(this);
            Show();
            BringToFront();
        }
    }
}
