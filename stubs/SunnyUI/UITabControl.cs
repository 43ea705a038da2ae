// Stands in for Sunny.UI's tab control: a TabControl drawing its own dark headers, whose header strip can be hidden.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UITabControl : TabControl
    {
        static readonly Color Strip = Color.FromArgb(56, 56, 56);
        bool tabVisible = true;
        Color unselectedFore = Color.FromArgb(240, 240, 240);

        public UITabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
            SizeMode = TabSizeMode.Fixed;
        }

        public string MainPage { get; set; } = "";
        /// <summary>
        /// MenuStyle is only stored in this stub and leaves the colours as they are, unlike
        /// Sunny.UI, where setting it changes the control's theme colours.
        /// </summary>
        public UIMenuStyle MenuStyle { get; set; }
        public Color TabUnSelectedForeColor { get => unselectedFore; set { unselectedFore = value; Invalidate(); } }

        // Hidden headers: the pages take the whole control.
        public bool TabVisible
        {
            get => tabVisible;
            set { tabVisible = value; OnResize(EventArgs.Empty); Invalidate(); }
        }

        public override Rectangle DisplayRectangle => tabVisible ? base.DisplayRectangle : ClientRectangle;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (!tabVisible || e.Index < 0 || e.Index >= TabCount) return;
            bool sel = e.Index == SelectedIndex;
            var r = GetTabRect(e.Index);
            using (var b = new SolidBrush(sel ? UIColor.Blue : Strip)) e.Graphics.FillRectangle(b, r);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, r, sel ? Color.White : unselectedFore,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
