// Stands in for Sunny.UI's tool tip: a ToolTip that draws a coloured marker, a bold title and the text.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIToolTip : ToolTip
    {
        const int Pad = 8, Mark = 12;
        readonly Dictionary<Control, Tuple<string, Color>> titles = new Dictionary<Control, Tuple<string, Color>>();

        public UIToolTip(IContainer container) : base(container)
        {
            OwnerDraw = true;
            ShowAlways = true;  // also over a window that is not the active one
            BackColor = Color.FromArgb(54, 54, 54);
            ForeColor = Color.FromArgb(239, 239, 239);
            Popup += OnPopup;
            Draw += OnDraw;
        }

        // symbol and symbolSize name an icon-font glyph; a round marker in symbolColor stands for it.
        public void SetToolTip(Control control, string caption, string title, int symbol, int symbolSize, Color symbolColor)
        {
            titles[control] = Tuple.Create(title, symbolColor);
            SetToolTip(control, caption);
        }

        Font TextFont(Control c) => new Font(c?.Font.FontFamily ?? FontFamily.GenericSansSerif, 10F);

        Tuple<string, Color> Title(Control c) => c != null && titles.TryGetValue(c, out var t) && !string.IsNullOrEmpty(t.Item1) ? t : null;

        void OnPopup(object sender, PopupEventArgs e)
        {
            string text = GetToolTip(e.AssociatedControl);
            var t = Title(e.AssociatedControl);
            using (var f = TextFont(e.AssociatedControl))
            using (var bf = new Font(f, FontStyle.Bold))
            {
                Size s = TextRenderer.MeasureText(text, f);
                if (t != null)
                {
                    Size ts = TextRenderer.MeasureText(t.Item1, bf);
                    s = new Size(Math.Max(s.Width, ts.Width + Mark + 4), s.Height + ts.Height + 4);
                }
                e.ToolTipSize = new Size(s.Width + 2 * Pad, s.Height + 2 * Pad);
            }
        }

        void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            var g = e.Graphics;
            using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, e.Bounds);
            using (var p = new Pen(Color.FromArgb(100, 100, 100))) g.DrawRectangle(p, 0, 0, e.Bounds.Width - 1, e.Bounds.Height - 1);
            var t = Title(e.AssociatedControl);
            int y = Pad;
            using (var f = TextFont(e.AssociatedControl))
            using (var bf = new Font(f, FontStyle.Bold))
            {
                if (t != null)
                {
                    Size ts = TextRenderer.MeasureText(t.Item1, bf);
                    // The marker is always Mark pixels across, whatever symbolSize was passed;
                    // Sunny.UI draws the symbol at symbolSize.
                    using (var b = new SolidBrush(t.Item2)) g.FillEllipse(b, Pad, y + (ts.Height - Mark) / 2, Mark, Mark);
                    TextRenderer.DrawText(g, t.Item1, bf, new Point(Pad + Mark + 4, y), ForeColor);
                    y += ts.Height + 4;
                }
                TextRenderer.DrawText(g, e.ToolTipText, f, new Point(Pad, y), ForeColor);
            }
        }
    }
}
