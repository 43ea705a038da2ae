// Stands in for Sunny.UI's text box: a TextBox that edits and reads back numbers (Type, DoubleValue, IntValue, limits).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UITextBox : TextBox
    {
        public enum UIEditType { String, Integer, Double }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        int decLength = 2;
        ContentAlignment align = ContentAlignment.MiddleLeft;

        public UIEditType Type { get; set; }
        public int DecLength { get => decLength; set => decLength = Math.Max(0, value); }
        public double Maximum { get; set; } = int.MaxValue;
        public double Minimum { get; set; } = int.MinValue;
        public int ButtonSymbol { get; set; }
        public Color FillColor { get => BackColor; set => BackColor = value; }
        public ContentAlignment TextAlignment { get => align; set { align = value; TextAlign = StyleColors.H(value); } }
        /// <summary>
        /// This Padding hides the base property and is only stored, so it moves nothing in this
        /// stub; in Sunny.UI, Padding insets the edit area inside the box.
        /// </summary>
        public new Padding Padding { get; set; }

        // Reading parses the text whatever the Type (0 when empty or invalid); writing clamps and formats.
        public double DoubleValue
        {
            get => double.TryParse(Text.Trim(), NumberStyles.Float, Inv, out double v) ? v : 0;
            set => Text = Format(value, false);
        }

        public int IntValue
        {
            get => (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, DoubleValue));
            set => Text = Format(value, true);
        }

        string Format(double v, bool isInt)
        {
            v = Math.Max(Minimum, Math.Min(Maximum, v));
            return Type == UIEditType.Integer || (Type == UIEditType.String && isInt) ? Math.Round(v).ToString(Inv) : v.ToString("F" + decLength, Inv);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (Type != UIEditType.String && !char.IsControl(c) && !char.IsDigit(c) && c != '-' && !(c == '.' && Type == UIEditType.Double))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) Commit();
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Commit();
            base.OnLeave(e);
        }

        void Commit()
        {
            if (Type == UIEditType.String) return;
            string s = Format(DoubleValue, false);
            if (s != Text) Text = s;
        }
    }
}
