/*
 * Opens the main form in a temporary working folder and checks that its single tab control lists
 * the seven pages in step order.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sense.Algorithm.Chip.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowShowsAPagePerPanelInStepOrder()
        {
            using (new TestWorkDir())
            using (FormMain form = new FormMain())
            {
                form.Show();
                // Pending messages are processed so the shown form's tabs are in place.
                Application.DoEvents();
                TabControl tabs = form.Controls.OfType<TabControl>().Single();
                Assert.Equal(new[] { "定位", "基础组件", "模板", "区域", "参数", "角度", "激光" },
                    tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
            }
        }
    }
}
