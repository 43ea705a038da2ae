// Stands in for Sunny.UI: the style enums and colour constants the program uses.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIStyle { Custom, Orange, Red }

    public enum UIMenuStyle { Custom }

    public enum UIDropDownStyle { DropDown, DropDownList }

    public static class UIColor
    {
        public static readonly Color Blue = Color.FromArgb(80, 160, 255);
        public static readonly Color Orange = Color.FromArgb(220, 155, 40);
    }

    internal static class StyleColors
    {
        // i: 0 fill, 1 hover, 2 press. Custom looks blue.
        public static Color Get(UIStyle s, int i)
        {
            if (s == UIStyle.Orange) return i == 0 ? UIColor.Orange : i == 1 ? Color.FromArgb(223, 174, 86) : Color.FromArgb(192, 137, 43);
            if (s == UIStyle.Red) return i == 0 ? Color.FromArgb(230, 80, 80) : i == 1 ? Color.FromArgb(232, 127, 128) : Color.FromArgb(202, 87, 89);
            return i == 0 ? UIColor.Blue : i == 1 ? Color.FromArgb(115, 179, 255) : Color.FromArgb(64, 128, 204);
        }

        const ContentAlignment Centre = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
        const ContentAlignment Right = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;

        public static HorizontalAlignment H(ContentAlignment a) =>
            (a & Centre) != 0 ? HorizontalAlignment.Center : (a & Right) != 0 ? HorizontalAlignment.Right : HorizontalAlignment.Left;

        public static TextFormatFlags Flags(ContentAlignment a) =>
            TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis |
            ((a & Centre) != 0 ? TextFormatFlags.HorizontalCenter : (a & Right) != 0 ? TextFormatFlags.Right : TextFormatFlags.Left);
    }
}
