/*
 * Turns RS-274X Gerber text into filled millimetre polygons and paints them white on black. Parse
 * splits the text into extended commands for Extended and word commands for Word. Both update the
 * shared format, unit, position, polarity and aperture fields, and every outline reaches shapes
 * through Add. Shapes from all files share one list, so GerberToRegion scales and centres their
 * common bounding box and paints them in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// CAD（RS-274X Gerber）转区域图：铜箔为白、底为黑，按比例缩放并居中
    /// </summary>
    public class GerberTool
    {
        const double PixelsPerMm = 100;   // 比例为 1 时每毫米的像素数
        const int Margin = 10, MaxSide = 20000;

        /// <summary>
        /// One outline in millimetres; Clear records the polarity in force when it was added.
        /// </summary>
        class Shape { public PointF[] Pts; public bool Clear; }

        readonly List<Shape> shapes = new List<Shape>();
        /// <summary>
        /// Outlines per D code, in millimetres and centred on the origin so Place can move them to
        /// any point.
        /// </summary>
        readonly Dictionary<int, PointF[]> apertures = new Dictionary<int, PointF[]>();
        int intDigits = 2, decDigits = 4;
        /// <summary>
        /// region is true between G36 and G37, where moves build contours instead of stroking the
        /// aperture; clear follows the LP command.
        /// </summary>
        bool trailingZeros, incremental, clear, region;
        double unit = 25.4;            // 文件单位对应的毫米数（默认英寸）
        double x, y;
        /// <summary>
        /// Last D01/D02/D03, kept for words that carry only coordinates.
        /// </summary>
        int op = 1;
        PointF[] aperture;
        List<PointF> contour = new List<PointF>();

        /// <summary>
        /// 读取Gerber文件（多个文件叠加），生成32位区域图，写入 outputPath.bmp 并返回
        /// </summary>
        public Bitmap GerberToRegion(string[] files, double scaleX, double scaleY, string outputPath)
        {
            try
            {
                foreach (string f in files)
                {
                    using (var sr = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read)))
                        Parse(sr.ReadToEnd());
                }
                // The bounding box of all points from all files sets the image size and centre.
                var all = shapes.SelectMany(s => s.Pts).ToList();
                if (all.Count == 0) throw new InvalidDataException("Gerber文件中没有图形");
                double kx = PixelsPerMm * scaleX, ky = PixelsPerMm * scaleY;
                float minX = all.Min(p => p.X), maxX = all.Max(p => p.X), minY = all.Min(p => p.Y), maxY = all.Max(p => p.Y);
                // E.g. a 12.5 mm span at scale 1 gives ceil(12.5 × 100) + 2 × 10 = 1270 pixels;
                // Math.Abs keeps a negative scale, which mirrors, from giving a negative size.
                int w = (int)Math.Ceiling((maxX - minX) * Math.Abs(kx)) + 2 * Margin, h = (int)Math.Ceiling((maxY - minY) * Math.Abs(ky)) + 2 * Margin;
                if (w > MaxSide || h > MaxSide) throw new InvalidDataException($"区域图过大（{w}x{h}），请减小比例");
                double cx = (minX + maxX) / 2, cy = (minY + maxY) / 2;
                var bmp = new Bitmap(w, h, PixelFormat.Format32bppRgb);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Black);
                    foreach (Shape s in shapes)
                    {
                        // Gerber 的 Y 向上，图像的行向下
                        PointF[] p = s.Pts.Select(q => new PointF((float)(w / 2.0 + (q.X - cx) * kx), (float)(h / 2.0 - (q.Y - cy) * ky))).ToArray();
                        // Shapes paint in order, so a clear shape blacks out earlier ones but
                        // later dark shapes can cover it again.
                        g.FillPolygon(s.Clear ? Brushes.Black : Brushes.White, p);
                    }
                }
                // The file name gets .bmp appended, and the Bitmap returned is the one saved.
                using (var fs = new FileStream(outputPath + ".bmp", FileMode.Create))
                    bmp.Save(fs, ImageFormat.Bmp);
                return bmp;
            }
            catch (Exception ex)
            {
                AppLog.Error("Gerber转区域失败：" + ex);
                throw;
            }
        }

        #region 解析
        void Parse(string text)
        {
            // Line breaks carry no meaning here, so they are removed before splitting on '%' and
            // '*'.
            text = text.Replace("\r", "").Replace("\n", "");
            for (int i = 0; i < text.Length;)
            {
                if (text[i] == '%')
                {
                    int end = text.IndexOf('%', i + 1);
                    if (end < 0) end = text.Length;
                    foreach (string c in text.Substring(i + 1, end - i - 1).Split('*'))
                        if (c.Length > 0) Extended(c);
                    i = end + 1;
                }
                else
                {
                    int end = text.IndexOf('*', i);
                    if (end < 0) end = text.Length;
                    Word(text.Substring(i, end - i).Trim());
                    i = end + 1;
                }
            }
            EndContour();
        }

        void Extended(string c)
        {
            if (c.StartsWith("FS"))
            {
                trailingZeros = c.Length > 2 && c[2] == 'T';
                incremental = c.Length > 3 && c[3] == 'I';
                Match m = Regex.Match(c, @"X(\d)(\d)");
                if (m.Success) { intDigits = m.Groups[1].Value[0] - '0'; decDigits = m.Groups[2].Value[0] - '0'; }
            }
            else if (c.StartsWith("MO")) unit = c.StartsWith("MOMM") ? 1 : 25.4;
            else if (c.StartsWith("LP")) clear = c.StartsWith("LPC");
            else if (c.StartsWith("AD"))
            {
                // E.g. ADD11R,0.5X0.2 gives D code 11, type R and values [0.5, 0.2]; types that
                // Aperture does not know get no entry.
                Match m = Regex.Match(c, @"^ADD(\d+)([A-Za-z_][^,]*),?(.*)$");
                if (!m.Success) return;
                double[] v = m.Groups[3].Value.Split(new[] { 'X', 'x' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                // Sizes convert with the unit in force now, so a later MO, G70 or G71 leaves
                // already defined apertures alone.
                PointF[] shape = Aperture(m.Groups[2].Value, v, unit);
                if (shape != null) apertures[int.Parse(m.Groups[1].Value)] = shape;
            }
        }

        // 光圈轮廓（毫米，中心为原点）：C 圆、R 矩形、O 长圆、P 正多边形（外径、边数、旋转角）
        static PointF[] Aperture(string type, double[] v, double unit)
        {
            // a and b are half-sizes in millimetres; e.g. R 0.5X0.2 in inches gives a = 6.35 and b
            // = 2.54, and a single value makes b equal a.
            if (v.Length == 0) return null;
            double a = v[0] * unit / 2, b = v.Length > 1 ? v[1] * unit / 2 : a;
            switch (type)
            {
                case "C": return Circle(0, 0, a, 32, 0);
                case "R": return new[] { new PointF((float)-a, (float)-b), new PointF((float)a, (float)-b), new PointF((float)a, (float)b), new PointF((float)-a, (float)b) };
                case "O":
                    // Hull of two end circles of the smaller radius; e.g. 0.2X0.1 mm gives r =
                    // 0.05 and centres at (±0.05, 0).
                    double r = Math.Min(a, b), dx = a - r, dy = b - r;
                    return Hull(Circle(-dx, -dy, r, 32, 0).Concat(Circle(dx, dy, r, 32, 0)));
                // Values are outer diameter, vertex count and optional rotation in degrees;
                // without a vertex count there is no aperture.
                case "P": return v.Length > 1 ? Circle(0, 0, a, (int)v[1], v.Length > 2 ? v[2] * Math.PI / 180 : 0) : null;
                default: return null;
            }
        }

        void Word(string c)
        {
            if (c.Length == 0 || c.StartsWith("G04") || c.StartsWith("M0")) return;
            double nx = x, ny = y;
            bool hasXY = false;
            foreach (Match m in Regex.Matches(c, @"([GDXYIJ])([+-]?[\d.]+)"))
            {
                string s = m.Groups[2].Value;
                switch (m.Groups[1].Value[0])
                {
                    case 'G':
                        int gc = int.Parse(s);
                        if (gc == 36) { region = true; contour.Clear(); }
                        else if (gc == 37) { EndContour(); region = false; }
                        else if (gc == 70) unit = 25.4;
                        else if (gc == 71) unit = 1;
                        else if (gc == 90) incremental = false;
                        else if (gc == 91) incremental = true;
                        break;
                    case 'D':
                        int d = int.Parse(s);
                        // Codes 10 and up select an aperture, which is null when undefined so
                        // nothing is drawn; lower codes set the operation.
                        if (d >= 10) apertures.TryGetValue(d, out aperture);
                        else op = d;
                        break;
                    // Missing coordinates keep the current value; in incremental mode the value
                    // given is added to it.
                    case 'X': nx = Coord(s, incremental ? x : 0); hasXY = true; break;
                    case 'Y': ny = Coord(s, incremental ? y : 0); hasXY = true; break;
                }
            }
            // Words with no coordinates and no ending D01–D03, such as G36 or D10 alone, stop
            // here; a bare D03 flashes at the current point.
            if (!hasXY && !Regex.IsMatch(c, @"D0?[123]$")) return;
            var from = new PointF((float)x, (float)y);
            var to = new PointF((float)nx, (float)ny);
            if (region)
            {
                // D02 closes the current contour and starts a new one at the target; D01 adds an
                // edge, first adding the start point to an empty contour.
                if (op == 2) { EndContour(); contour.Add(to); }
                else if (op == 1) { if (contour.Count == 0) contour.Add(from); contour.Add(to); }
            }
            else if (aperture != null)
            {
                // A stroke is the hull of the aperture placed at both ends, covering a convex
                // aperture swept along the segment; D03 places one copy at the target.
                if (op == 1) Add(Hull(Place(aperture, from).Concat(Place(aperture, to))));
                else if (op == 3) Add(Place(aperture, to));
            }
            x = nx; y = ny;
        }

        // 坐标：按格式补零后换算为毫米
        double Coord(string s, double origin)
        {
            double v;
            if (s.Contains('.')) v = double.Parse(s, CultureInfo.InvariantCulture);
            else
            {
                bool neg = s.StartsWith("-");
                string digits = s.TrimStart('+', '-');
                // The digits form an integer divided by 10^decDigits; e.g. format 2.4 turns 12345
                // into 1.2345, and with trailing-zero padding 123 becomes 123000, i.e. 12.3.
                if (trailingZeros) digits = digits.PadRight(intDigits + decDigits, '0');
                v = long.Parse(digits) / Math.Pow(10, decDigits) * (neg ? -1 : 1);
            }
            // E.g. 1.2345 inch becomes 31.3563 mm before the origin is added.
            return origin + v * unit;
        }

        void EndContour()
        {
            if (contour.Count >= 3) Add(contour.ToArray());
            contour.Clear();
        }

        void Add(PointF[] pts) => shapes.Add(new Shape { Pts = pts, Clear = clear });
        #endregion

        #region 几何
        static PointF[] Place(PointF[] shape, PointF at) => shape.Select(p => new PointF(p.X + at.X, p.Y + at.Y)).ToArray();

        static PointF[] Circle(double cx, double cy, double r, int n, double phase) =>
            Enumerable.Range(0, n).Select(i => new PointF((float)(cx + r * Math.Cos(phase + 2 * Math.PI * i / n)), (float)(cy + r * Math.Sin(phase + 2 * Math.PI * i / n)))).ToArray();

        // 凸包（单调链），用于光圈沿线段扫过的形状
        static PointF[] Hull(IEnumerable<PointF> points)
        {
            var p = points.Distinct().OrderBy(q => q.X).ThenBy(q => q.Y).ToList();
            if (p.Count < 3) return p.ToArray();
            var h = new List<PointF>();
            // Pass 0 builds the lower hull over ascending points and pass 1 the upper hull over
            // the reversed list; start keeps pass 1 from popping pass 0's points.
            for (int pass = 0; pass < 2; pass++)
            {
                int start = h.Count;
                foreach (PointF q in p)
                {
                    while (h.Count >= start + 2 && Cross(h[h.Count - 2], h[h.Count - 1], q) <= 0) h.RemoveAt(h.Count - 1);
                    h.Add(q);
                }
                // The last point of a pass starts the next pass, so it is removed here to avoid a
                // duplicate.
                h.RemoveAt(h.Count - 1);
                p.Reverse();
            }
            return h.ToArray();
        }

        /// <summary>
        /// Positive for a left turn o→a→b and zero when collinear, so the hull also pops collinear
        /// points.
        /// </summary>
        static double Cross(PointF o, PointF a, PointF b) => (double)(a.X - o.X) * (b.Y - o.Y) - (double)(a.Y - o.Y) * (b.X - o.X);
        #endregion
    }
}
