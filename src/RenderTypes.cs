using HalconDotNet;

namespace Sense.Algorithm.Chip
{
    public enum ShowImageType { OriginSizeRate }

    public enum ShowRegionType { Match, DefectRegion, TransRegion }

    public delegate void SubMouseDown(int row, int col);

    public delegate void ImageLoadCompleteHandler();

    /// <summary>A labelled graphic kept by the render window across images (a copy of the object is held).</summary>
    public class ObjectItem
    {
        public ObjectItem(HObject obj, string color, string drawMode)
        {
            Obj = obj is HRegion r && r.IsInitialized() ? r.Clone() : obj is HXLDCont x && x.IsInitialized() ? x.Clone() : null;
            Color = color;
            DrawMode = drawMode;
        }
        public HObject Obj { get; }
        public string Color { get; set; }
        public string DrawMode { get; set; }
        public string Description { get; set; }
        public string Message { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }
    }

    /// <summary>Text at image coordinates; a column left of the image is clamped into view.</summary>
    public class TextItem
    {
        public TextItem(double row, double col, string text, string color) { Row = row; Col = col; Text = text; Color = color; }
        public double Row { get; set; }
        public double Col { get; set; }
        public string Text { get; set; }
        public string Color { get; set; }
    }
}
