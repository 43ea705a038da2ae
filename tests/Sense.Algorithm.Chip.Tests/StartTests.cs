using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sense.Algorithm.Chip.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithItsTabs()
        {
            using (FormMain form = new FormMain())
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.Visible);
                Assert.Single(form.Controls.OfType<TabControl>());
            }
        }
    }
}
