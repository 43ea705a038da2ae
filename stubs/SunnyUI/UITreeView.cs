// Stands in for Sunny.UI's tree view: a TreeView whose check boxes ignore double-clicks, so Checked matches the screen.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UITreeView : TreeView
    {
        public Color FillColor { get => BackColor; set => BackColor = value; }
        public int Radius { get; set; }
        public UIStyle Style { get; set; }
        public ContentAlignment TextAlignment { get; set; }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x203 && CheckBoxes) // WM_LBUTTONDBLCLK
            {
                long lp = m.LParam.ToInt64();
                if (HitTest((short)(lp & 0xFFFF), (short)((lp >> 16) & 0xFFFF)).Location == TreeViewHitTestLocations.StateImage) return;
            }
            base.WndProc(ref m);
        }
    }
}
