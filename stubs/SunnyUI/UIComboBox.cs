// Stands in for Sunny.UI's combo box: a WinForms ComboBox that draws its own box in FillColor, with a watermark.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIComboBox : ComboBox
    {
        Color fill = Color.White;
        string watermark;
        ContentAlignment align = ContentAlignment.MiddleLeft;

        public UIComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public new UIDropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? UIDropDownStyle.DropDownList : UIDropDownStyle.DropDown;
            set => base.DropDownStyle = value == UIDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        public Color FillColor { get => fill; set { fill = value; Invalidate(); } }
        public string Watermark { get => watermark; set { watermark = value; Invalidate(); } }
        public ContentAlignment TextAlignment { get => align; set { align = value; Invalidate(); } }
        public UIStyle Style { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool box = (e.State & DrawItemState.ComboBoxEdit) != 0 || !DroppedDown;
            bool sel = !box && (e.State & DrawItemState.Selected) != 0;
            using (var b = new SolidBrush(sel ? SystemColors.Highlight : box ? fill : SystemColors.Window))
                e.Graphics.FillRectangle(b, e.Bounds);
            string text = e.Index >= 0 && e.Index < Items.Count ? GetItemText(Items[e.Index]) : null;
            Color fore = sel ? SystemColors.HighlightText : ForeColor;
            if (text == null && box && !string.IsNullOrEmpty(watermark)) { text = watermark; fore = Color.Gray; }
            if (text != null)
                TextRenderer.DrawText(e.Graphics, text, Font, e.Bounds, fore, StyleColors.Flags(box ? align : ContentAlignment.MiddleLeft));
        }
    }
}
