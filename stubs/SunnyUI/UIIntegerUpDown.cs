// Stands in for Sunny.UI's integer up-down: a NumericUpDown with int Value and its own ValueChanged(sender, int).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIIntegerUpDown : NumericUpDown
    {
        public new delegate void OnValueChanged(object sender, int value);

        public new event OnValueChanged ValueChanged;

        public UIIntegerUpDown()
        {
            // Wide limits first, so that Value, Minimum and Maximum can be set in any order.
            base.Maximum = int.MaxValue;
            base.Minimum = int.MinValue;
            TextAlign = HorizontalAlignment.Center;
            base.ValueChanged += (s, e) => ValueChanged?.Invoke(this, Value);
        }

        public new int Value { get => (int)base.Value; set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        public new int Maximum { get => (int)base.Maximum; set => base.Maximum = value; }
        public new int Minimum { get => (int)base.Minimum; set => base.Minimum = value; }
        public ContentAlignment TextAlignment { get => TextAlign == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter : TextAlign == HorizontalAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; set => TextAlign = StyleColors.H(value); }

        // The designers assign their control name as Text; only numbers reach the edit box.
        public override string Text
        {
            get => base.Text;
            set { if (string.IsNullOrEmpty(value) || int.TryParse(value, out _)) base.Text = value; }
        }
    }
}
