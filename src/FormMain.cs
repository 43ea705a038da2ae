/*
 * Shows the settings window: a tab control filling the client area, with one page per setup panel,
 * from locating through to laser. The base-component and laser panels get InitProduct only after
 * they are docked and placed on their pages.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 主窗口：按设置步骤每个参数面板一页
    /// </summary>
    public class FormMain : Form
    {
        private readonly TabControl tabMain = new TabControl { Dock = DockStyle.Fill };

        public FormMain()
        {
            Text = "视觉参数设置";
            ClientSize = new Size(1800, 1000);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(tabMain);
            AddPage("定位", new PanelMarkSet());
            PanelChipSet chip = new PanelChipSet();
            AddPage("基础组件", chip);
            chip.InitProduct();
            AddPage("模板", new PanelModelSet());
            AddPage("区域", new PanelRegionSet());
            AddPage("参数", new PanelParamSet());
            AddPage("角度", new PanelRotateSet());
            PanelLaserSet laser = new PanelLaserSet();
            AddPage("激光", laser);
            laser.InitProduct();
        }

        #region 页面
        private void AddPage(string title, Control panel)
        {
            // Each panel fills its page, so resizing the window resizes the panel.
            panel.Dock = DockStyle.Fill;
            TabPage page = new TabPage(title);
            page.Controls.Add(panel);
            tabMain.TabPages.Add(page);
        }
        #endregion
    }
}
