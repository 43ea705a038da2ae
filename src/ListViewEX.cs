/*
 * Custom-paints a ListView. Headers get a light fill, a silver border and aligned text. In Details
 * view every cell is painted with its own back colour, fore colour and font, and selected rows
 * switch to the system highlight colours.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Sense.Algorithm.Chip
{
    /// <summary>Owner-drawn details list: headers, and every cell in its own colours and font.</summary>
    public class ListViewEX : ListView
    {
        public ListViewEX() { DoubleBuffered = true; }

        /// <summary>
        /// Column alignment picks the horizontal placement; text stays on one vertically centred
        /// line and is cut with an ellipsis.
        /// </summary>
        private static TextFormatFlags Flags(HorizontalAlignment a) =>
            TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine |
            (a == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : a == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left);

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            var g = e.Graphics;
            using (var b = new SolidBrush(Color.FromArgb(220, 230, 245))) g.FillRectangle(b, e.Bounds);
            // Width and height minus one keep the border inside the cell.
            g.DrawRectangle(Pens.Silver, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
            TextRenderer.DrawText(g, e.Header.Text, Font, e.Bounds, Color.Black, Flags(e.Header.TextAlign));
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // In Details view the row is left undrawn here because each cell is painted in
            // OnDrawSubItem.
            if (View != View.Details) e.DrawDefault = true;
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            var s = e.SubItem;
            bool sel = e.Item.Selected;
            var r = e.Bounds;
            using (var b = new SolidBrush(sel ? SystemColors.Highlight : s.BackColor)) e.Graphics.FillRectangle(b, r);
            TextRenderer.DrawText(e.Graphics, s.Text, s.Font ?? Font, r, sel ? SystemColors.HighlightText : s.ForeColor,
                Flags(e.Header != null ? e.Header.TextAlign : HorizontalAlignment.Left));
            if (GridLines) e.Graphics.DrawRectangle(Pens.Silver, r.X, r.Y, r.Width - 1, r.Height - 1);
        }
    }
}
