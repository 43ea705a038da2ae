// Stands in for Sunny.UI's label and separator line.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UILabel : Label
    {
        public UIStyle Style { get; set; }
    }

    public class UILine : Control
    {
        public enum LineDirection { Horizontal, Vertical }

        LineDirection direction;

        public UILine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public LineDirection Direction { get => direction; set { direction = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (var p = new Pen(UIColor.Blue))
                if (direction == LineDirection.Vertical) e.Graphics.DrawLine(p, Width / 2, 0, Width / 2, Height);
                else e.Graphics.DrawLine(p, 0, Height / 2, Width, Height / 2);
        }
    }
}
