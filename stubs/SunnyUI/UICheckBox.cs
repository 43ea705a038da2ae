// Stands in for Sunny.UI's check and radio boxes: WinForms ones that paint a glyph and their text in their own bounds.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UICheckBox : CheckBox
    {
        // The designers reserve 22 px for the glyph in Padding; it is kept off the base control.
        public new Padding Padding { get; set; }

        protected override void OnPaint(PaintEventArgs e) => Glyph.Paint(this, e.Graphics, false, Checked);
    }

    public class UIRadioButton : RadioButton
    {
        public new Padding Padding { get; set; }

        protected override void OnPaint(PaintEventArgs e) => Glyph.Paint(this, e.Graphics, true, Checked);
    }

    internal static class Glyph
    {
        const int S = 14;

        public static void Paint(Control c, Graphics g, bool round, bool on)
        {
            Color col = c.Enabled ? UIColor.Blue : Color.Silver;
            var r = new Rectangle(1, (c.Height - S) / 2, S, S);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var p = new Pen(col, 1.5f))
            using (var b = new SolidBrush(col))
            {
                if (round)
                {
                    g.DrawEllipse(p, r);
                    if (on) g.FillEllipse(b, Rectangle.Inflate(r, -3, -3));
                }
                else if (on)
                {
                    g.FillRectangle(b, r);
                    using (var w = new Pen(Color.White, 2f))
                        g.DrawLines(w, new[] { new Point(r.X + 3, r.Y + 7), new Point(r.X + 6, r.Y + 10), new Point(r.X + 11, r.Y + 4) });
                }
                else g.DrawRectangle(p, r);
            }
            g.SmoothingMode = SmoothingMode.Default;
            TextRenderer.DrawText(g, c.Text, c.Font, new Rectangle(S + 4, 0, c.Width - S - 4, c.Height), c.Enabled ? c.ForeColor : SystemColors.GrayText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoClipping);
            if (c.Focused) ControlPaint.DrawFocusRectangle(g, new Rectangle(S + 2, 1, c.Width - S - 3, c.Height - 2));
        }
    }
}
