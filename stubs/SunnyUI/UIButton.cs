// Stands in for Sunny.UI's buttons: buttons that paint themselves in their style or own fill, hover and press colours.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIButton : Button
    {
        UIStyle style;
        Color fill, fillHover, fillPress, rect, rectHover, rectPress;  // Empty = the style's colour
        bool hover, press;

        public UIButton()
        {
            ForeColor = Color.White;
            Cursor = Cursors.Hand;
        }

        public UIStyle Style { get => style; set { style = value; Invalidate(); } }
        public Color FillColor { get => Pick(fill, 0); set { fill = value; Invalidate(); } }
        public Color FillHoverColor { get => Pick(fillHover, 1); set { fillHover = value; Invalidate(); } }
        public Color FillPressColor { get => Pick(fillPress, 2); set { fillPress = value; Invalidate(); } }
        public Color RectColor { get => Pick(rect, 0); set { rect = value; Invalidate(); } }
        public Color RectHoverColor { get => Pick(rectHover, 1); set { rectHover = value; Invalidate(); } }
        public Color RectPressColor { get => Pick(rectPress, 2); set { rectPress = value; Invalidate(); } }
        public Color FillSelectedColor { get; set; }
        public Color RectSelectedColor { get; set; }
        public Color ForeSelectedColor { get; set; }
        public bool ShowFocusLine { get; set; }
        public bool StyleCustomMode { get; set; }

        Color Pick(Color c, int i) => c.IsEmpty ? StyleColors.Get(style, i) : c;

        protected override void OnMouseEnter(EventArgs e) { hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hover = press = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { press = e.Button == MouseButtons.Left; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { press = false; Invalidate(); base.OnMouseUp(e); }
        protected override void OnEnabledChanged(EventArgs e) { hover = press = false; Invalidate(); base.OnEnabledChanged(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            Color f = press ? FillPressColor : hover ? FillHoverColor : FillColor, r = press ? RectPressColor : hover ? RectHoverColor : RectColor;
            if (!Enabled) f = r = Color.FromArgb((f.R + 255) / 2, (f.G + 255) / 2, (f.B + 255) / 2);  // pale, in its own colour
            using (var b = new SolidBrush(f)) g.FillRectangle(b, ClientRectangle);
            using (var p = new Pen(r)) g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(g, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoClipping);
            if (ShowFocusLine && Focused) ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(ClientRectangle, -3, -3), ForeColor, f);
        }
    }

    public class UISymbolButton : UIButton { }
}
