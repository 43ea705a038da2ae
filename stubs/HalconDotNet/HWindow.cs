// Stand-in for HALCON's HWindow: a retained display list drawn with GDI+ into its HWindowControl.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace HalconDotNet
{
    public class HWindow : IDisposable
    {
        static readonly Color[] Palette = { Color.Red, Color.Lime, Color.Blue, Color.Cyan, Color.Magenta, Color.Yellow,
            Color.Orange, Color.SpringGreen, Color.MediumPurple, Color.Coral, Color.DeepSkyBlue, Color.Gold };

        readonly HWindowControl ctl;
        readonly List<Action<Graphics>> list = new List<Action<Graphics>>();
        readonly List<KeyValuePair<ImageData, int[]>> cache = new List<KeyValuePair<ImageData, int[]>>();
        double pr1, pc1, pr2 = 479, pc2 = 639, sx = 1, sy = 1;
        Color color = Color.White;
        int colored;
        float lineWidth = 1;
        bool fill = true;

        internal HWindow(HWindowControl control) { ctl = control; }

        public void Dispose() { list.Clear(); cache.Clear(); drawState = 2; }

        #region Part and coordinates
        public void SetPart(double row1, double column1, double row2, double column2)
        {
            if (row2 < row1 || column2 < column1) throw new ArgumentException("SetPart: row2 < row1 or column2 < column1");
            pr1 = row1; pc1 = column1; pr2 = row2; pc2 = column2; ctl.Invalidate();
        }

        public void GetPart(out double row1, out double column1, out double row2, out double column2)
        { row1 = pr1; column1 = pc1; row2 = pr2; column2 = pc2; }

        void Scale() { var s = ctl.ClientSize; sx = Math.Max(1, s.Width) / (pc2 - pc1 + 1); sy = Math.Max(1, s.Height) / (pr2 - pr1 + 1); }
        float X(double col) => (float)((col - pc1 + 0.5) * sx);
        float Y(double row) => (float)((row - pr1 + 0.5) * sy);

        // Window pixel (row, column) to image (row, column); pixel centres are at integers.
        public void ConvertCoordinatesWindowToImage(double rowWindow, double columnWindow, out double rowImage, out double columnImage)
        {
            Scale();
            rowImage = (rowWindow + 0.5) / sy + pr1 - 0.5;
            columnImage = (columnWindow + 0.5) / sx + pc1 - 0.5;
        }
        #endregion

        #region Display state
        public void ClearWindow() { list.Clear(); ctl.Invalidate(); }

        // Named colours ("red", "medium slate blue") or "#rrggbb[aa]"; leaves multi-colour mode.
        public void SetColor(string name) { color = ParseColor(name); colored = 0; }

        // Each object of a multi-object display takes the next of n fixed colours (3, 6 or 12).
        public void SetColored(int n) { colored = Math.Max(1, Math.Min(n, Palette.Length)); }

        public void SetLineWidth(double width) { lineWidth = (float)Math.Max(1, width); }

        public void SetDraw(string mode)
        {
            if (mode != "fill" && mode != "margin") throw new ArgumentException("SetDraw: fill or margin");
            fill = mode == "fill";
        }

        internal static Color ParseColor(string s)
        {
            s = (s ?? "").Trim();
            if (s.StartsWith("#") && (s.Length == 7 || s.Length == 9))
            {
                int v(int i) => Convert.ToInt32(s.Substring(i, 2), 16);
                return Color.FromArgb(s.Length == 9 ? v(7) : 255, v(1), v(3), v(5));
            }
            var c = Color.FromName(s.Replace(" ", ""));
            if (c.ToArgb() == 0 && !c.IsKnownColor) throw new ArgumentException("unknown colour: " + s);
            return s.Equals("green", StringComparison.OrdinalIgnoreCase) ? Color.Lime : c; // pure green
        }

        /// <summary>
        /// Palette[i % colored] cycles through the first colored palette entries. SetColored clamps
        /// any n into 1..12 in this stub, while HALCON accepts only 3, 6 or 12 for set_colored and
        /// rejects other counts.
        /// </summary>
        Color ObjColor(int i) => colored > 0 ? Palette[i % colored] : color;
        #endregion

        #region Display objects
        // Adds the object on top of what is shown (immediate mode); images show their domain only.
        public void DispObj(HObject obj)
        {
            if (obj?.Items == null) return;
            float w = lineWidth; bool f = fill;
            for (int i = 0; i < obj.Items.Count; i++)
            {
                var col = ObjColor(i);
                switch (obj.Items[i])
                {
                    case ImageData d: var px = Pixels(d); list.Add(g => DrawImage(g, d, px)); break;
                    case RegionData r when f: list.Add(g => FillRegion(g, r, col)); break;
                    case RegionData r: var seg = Outline(r); list.Add(g => DrawSegments(g, seg, col, w)); break;
                    case XldData x: list.Add(g => DrawXld(g, x, col, w)); break;
                }
            }
            ctl.Invalidate();
        }

        // coordSystem "image" or "window"; color null or "" = current colour.
        public void DispText(string text, string coordSystem, double row, double column, string color)
        {
            var col = string.IsNullOrEmpty(color) ? this.color : ParseColor(color);
            bool img = coordSystem != "window";
            // The text is drawn with no background box and is pushed inside the client area.
            // HALCON's DispText draws a box by default.
            list.Add(g => DrawText(g, text, img ? X(column - 0.5) : (float)column, img ? Y(row - 0.5) : (float)row, col));
            ctl.Invalidate();
        }

        // A cross of size (image units) turned by angle (radians).
        public void DispCross(double row, double column, double size, double angle)
        {
            double h = size / 2, ca = Math.Cos(angle) * h, sa = Math.Sin(angle) * h; var col = ObjColor(0); float w = lineWidth;
            var x = new XldData { Rows = new[] { row + sa, row - sa, double.NaN, row - ca, row + ca }, Cols = new[] { column - ca, column + ca, double.NaN, column - sa, column + sa } };
            list.Add(g => DrawXld(g, x, col, w));
            ctl.Invalidate();
        }
        #endregion

        #region Rendering
        internal void Render(Graphics g)
        {
            g.Clear(Color.Black);
            Scale();
            foreach (var a in list.ToArray()) a(g);
            if (drawMode != 0) DrawRubberBand(g);
        }

        // Images with a partial domain become ARGB pixels, transparent outside it (cached for the last few images).
        int[] Pixels(ImageData d)
        {
            int w = d.Width, h = d.Height;
            if (d.Domain == null || d.Domain.Area == (long)w * h) return null;
            foreach (var kv in cache) if (kv.Key == d) return kv.Value;
            var px = new int[w * h]; var dom = d.Domain;
            for (int k = 0; k < dom.Count; k++)
            {
                int y = dom.Rows[k]; if (y < 0 || y >= h) continue;
                for (int x = Math.Max(0, dom.C0[k]), e = Math.Min(w - 1, dom.C1[k]), i = y * w + x; x <= e; x++, i++) px[i] = Argb(d, i);
            }
            if (cache.Count > 3) cache.RemoveAt(0);
            cache.Add(new KeyValuePair<ImageData, int[]>(d, px));
            return px;
        }

        static int Argb(ImageData d, int i)
        {
            var p = d.Planes; int g = p[0][i];
            return p.Length >= 3 ? 255 << 24 | g << 16 | p[1][i] << 8 | p[2][i] : 255 << 24 | g << 16 | g << 8 | g;
        }

        // Nearest-neighbour scaling done here: each window pixel takes the image pixel under its centre.
        unsafe void DrawImage(Graphics g, ImageData d, int[] px)
        {
            var cs = ctl.ClientSize; if (cs.Width <= 0 || cs.Height <= 0) return;
            int w = d.Width, h = d.Height; var xs = new int[cs.Width];
            for (int x = 0; x < xs.Length; x++) { int c = (int)Math.Floor((x + 0.5) / sx + pc1); xs[x] = c >= 0 && c < w ? c : -1; }
            using (var bmp = new Bitmap(cs.Width, cs.Height, PixelFormat.Format32bppArgb))
            {
                var bd = bmp.LockBits(new Rectangle(Point.Empty, cs), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < cs.Height; y++)
                {
                    int r = (int)Math.Floor((y + 0.5) / sy + pr1), b = r * w;
                    int* p = (int*)((byte*)bd.Scan0 + (long)y * bd.Stride);
                    for (int x = 0; x < xs.Length; x++) p[x] = r < 0 || r >= h || xs[x] < 0 ? 0 : px != null ? px[b + xs[x]] : Argb(d, b + xs[x]);
                }
                bmp.UnlockBits(bd);
                g.DrawImageUnscaled(bmp, 0, 0);
            }
        }

        void FillRegion(Graphics g, RegionData r, Color col)
        {
            var rects = new List<RectangleF>();
            double top = pr1 - 1, bot = pr2 + 1;
            for (int i = 0; i < r.Count; i++)
            {
                int y = r.Rows[i]; if (y < top || y > bot) continue;
                float x0 = Math.Max(-9, X(r.C0[i] - 0.5)), x1 = Math.Min((float)(sx * (pc2 - pc1 + 1)) + 9, X(r.C1[i] + 0.5)), y0 = Y(y - 0.5);
                if (x1 > x0) rects.Add(new RectangleF(x0, y0, Math.Max(1f, x1 - x0), Math.Max(1f, Y(y + 0.5) - y0)));
            }
            if (rects.Count > 0) using (var b = new SolidBrush(col)) g.FillRectangles(b, rects.ToArray());
        }

        // The crack boundary of a region as segments {col0,row0,col1,row1} on pixel edges.
        static List<float[]> Outline(RegionData r)
        {
            var seg = new List<float[]>();
            var rows = new Dictionary<int, List<int[]>>();
            for (int i = 0; i < r.Count; i++)
            {
                if (!rows.TryGetValue(r.Rows[i], out var l)) rows[r.Rows[i]] = l = new List<int[]>();
                l.Add(new[] { r.C0[i], r.C1[i] + 1 });
                seg.Add(new[] { r.C0[i] - .5f, r.Rows[i] - .5f, r.C0[i] - .5f, r.Rows[i] + .5f });
                seg.Add(new[] { r.C1[i] + .5f, r.Rows[i] - .5f, r.C1[i] + .5f, r.Rows[i] + .5f });
            }
            var none = new List<int[]>();
            var ys = new HashSet<int>();
            foreach (var y in rows.Keys) { ys.Add(y); ys.Add(y + 1); }
            foreach (var y in ys)
            {
                var a = rows.TryGetValue(y - 1, out var la) ? la : none; var b = rows.TryGetValue(y, out var lb) ? lb : none;
                var ev = new List<int>();
                foreach (var iv in a) { ev.Add(iv[0]); ev.Add(iv[1]); }
                foreach (var iv in b) { ev.Add(iv[0]); ev.Add(iv[1]); }
                ev.Sort();
                for (int k = 0; k + 1 < ev.Count; k++)
                {
                    int x = ev[k]; if (ev[k + 1] == x || In(a, x) == In(b, x)) continue;
                    int n = seg.Count - 1;
                    if (n >= 0 && seg[n][1] == y - .5f && seg[n][3] == y - .5f && seg[n][2] == x - .5f) seg[n][2] = ev[k + 1] - .5f;
                    else seg.Add(new[] { x - .5f, y - .5f, ev[k + 1] - .5f, y - .5f });
                }
            }
            return seg;
        }

        static bool In(List<int[]> l, int x) { foreach (var iv in l) if (x >= iv[0] && x < iv[1]) return true; return false; }

        void DrawSegments(Graphics g, List<float[]> seg, Color col, float w)
        {
            using (var p = new Pen(col, w))
                foreach (var s in seg) g.DrawLine(p, X(s[0]), Y(s[1]), X(s[2]), Y(s[3]));
        }

        // Polyline through the points; a NaN point breaks the line.
        void DrawXld(Graphics g, XldData x, Color col, float w)
        {
            var pts = new List<PointF>();
            using (var p = new Pen(col, w))
                for (int i = 0; i <= x.Rows.Length; i++)
                {
                    if (i < x.Rows.Length && !double.IsNaN(x.Rows[i])) { pts.Add(new PointF(X(x.Cols[i]), Y(x.Rows[i]))); continue; }
                    if (pts.Count > 1) g.DrawLines(p, pts.ToArray());
                    else if (pts.Count == 1) g.FillRectangle(p.Brush, pts[0].X - w / 2, pts[0].Y - w / 2, w, w);
                    pts.Clear();
                }
        }

        void DrawText(Graphics g, string text, float x, float y, Color col)
        {
            var sz = g.MeasureString(text, ctl.Font); var c = ctl.ClientSize;
            x = Math.Max(0, Math.Min(x, c.Width - sz.Width)); y = Math.Max(0, Math.Min(y, c.Height - sz.Height));
            using (var b = new SolidBrush(col)) g.DrawString(text, ctl.Font, b, x, y);
        }
        #endregion

        #region Interactive drawing
        // Blocking: a left drag draws the figure in the current colour; release, a right click or
        // Enter confirms; Esc cancels. A cancelled or empty draw gives zeros (null for DrawRegion).
        int drawMode, drawState;   // mode 1 rect1, 2 rect2, 3 circle, 4 line, 5 region; state 0 running, 1 ok, 2 cancel
        bool pressed, have;
        int strokePts;
        double ar, ac, br, bc, phi;
        List<double[]> poly = new List<double[]>();

        bool RunDraw(int mode)
        {
            if (drawMode != 0) throw new InvalidOperationException("a draw operation is already running");
            drawMode = mode; drawState = 0; pressed = have = false; phi = 0; poly = new List<double[]>();
            try
            {
                if (ctl.CanFocus) ctl.Focus();
                ctl.Invalidate();
                while (drawState == 0 && !ctl.IsDisposed && ctl.IsHandleCreated && ctl.Visible)
                { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            }
            finally { drawMode = 0; if (!ctl.IsDisposed) ctl.Invalidate(); }
            return drawState == 1 && (have || poly.Count > 2);
        }

        internal bool DrawMouse(int kind, MouseEventArgs e)
        {
            if (drawMode == 0) return false;
            ConvertCoordinatesWindowToImage(e.Y, e.X, out var r, out var c);
            if (kind == 0 && e.Button == MouseButtons.Right) drawState = drawMode == 5 && poly.Count < 3 ? 2 : 1;
            else if (kind == 0 && e.Button == MouseButtons.Left)
            {
                pressed = true; strokePts = 0;
                if (drawMode == 5) poly.Add(new[] { r, c }); else { ar = br = r; ac = bc = c; have = true; }
            }
            else if (kind == 1 && pressed)
            {
                if (drawMode != 5) { br = r; bc = c; }
                else
                {
                    var l = poly[poly.Count - 1];
                    if (Math.Abs(X(l[1]) - X(c)) + Math.Abs(Y(l[0]) - Y(r)) >= 3) { poly.Add(new[] { r, c }); strokePts++; }
                }
            }
            else if (kind == 2 && pressed && e.Button == MouseButtons.Left)
            {
                pressed = false;
                if (drawMode != 5) { br = r; bc = c; drawState = 1; }
                else if (strokePts >= 2 && poly.Count > 2) drawState = 1;
            }
            else if (kind == 3 && drawMode == 2) phi += Math.Sign(e.Delta) * Math.PI / 36;
            ctl.Invalidate();
            return true;
        }

        internal bool Drawing => drawMode != 0;

        internal bool DrawKey(Keys k)
        {
            if (drawMode == 0) return false;
            if (k == Keys.Escape) drawState = 2;
            else if (k == Keys.Enter) drawState = 1;
            else return false;
            return true;
        }

        // Rectangle2 from the dragged corners in the frame turned by phi (the wheel turns it in 5° steps).
        void Rect2(out double row, out double col, out double len1, out double len2)
        {
            double dr = br - ar, dc = bc - ac, s = Math.Sin(phi), c = Math.Cos(phi);
            row = ar + dr / 2; col = ac + dc / 2;
            len1 = Math.Abs(-dr * s + dc * c) / 2; len2 = Math.Abs(dr * c + dc * s) / 2;
        }

        void DrawRubberBand(Graphics g)
        {
            using (var p = new Pen(color, lineWidth))
            {
                if (drawMode == 5)
                {
                    var pts = poly.ConvertAll(q => new PointF(X(q[1]), Y(q[0]))).ToArray();
                    if (pts.Length > 2) g.DrawPolygon(p, pts); else if (pts.Length == 2) g.DrawLines(p, pts);
                    return;
                }
                if (!have) return;
                if (drawMode == 1) g.DrawRectangle(p, Math.Min(X(ac), X(bc)), Math.Min(Y(ar), Y(br)), Math.Abs(X(bc) - X(ac)), Math.Abs(Y(br) - Y(ar)));
                else if (drawMode == 3)
                {
                    double rad = Math.Sqrt((br - ar) * (br - ar) + (bc - ac) * (bc - ac));
                    g.DrawEllipse(p, X(ac - rad), Y(ar - rad), (float)(2 * rad * sx), (float)(2 * rad * sy));
                }
                else if (drawMode == 4) g.DrawLine(p, X(ac), Y(ar), X(bc), Y(br));
                else
                {
                    Rect2(out var r, out var c, out var l1, out var l2);
                    double s = Math.Sin(phi), co = Math.Cos(phi);
                    var pts = new PointF[4];
                    for (int i = 0; i < 4; i++)
                    {
                        double u = (i == 0 || i == 3 ? 1 : -1) * l1, v = (i < 2 ? 1 : -1) * l2;
                        pts[i] = new PointF(X(c + u * co + v * s), Y(r - u * s + v * co));
                    }
                    g.DrawPolygon(p, pts);
                }
            }
        }

        public void DrawRectangle1(out double row1, out double column1, out double row2, out double column2)
        {
            row1 = column1 = row2 = column2 = 0;
            if (!RunDraw(1) || ar == br || ac == bc) return;
            row1 = Math.Min(ar, br); column1 = Math.Min(ac, bc); row2 = Math.Max(ar, br); column2 = Math.Max(ac, bc);
        }

        public void DrawRectangle2(out double row, out double column, out double phi, out double length1, out double length2)
        {
            row = column = phi = length1 = length2 = 0;
            if (!RunDraw(2) || ar == br || ac == bc) return;
            Rect2(out row, out column, out length1, out length2);
            phi = Math.IEEERemainder(this.phi, 2 * Math.PI);
        }

        public void DrawCircle(out double row, out double column, out double radius)
        {
            row = column = radius = 0;
            if (!RunDraw(3) || (ar == br && ac == bc)) return;
            row = ar; column = ac; radius = Math.Sqrt((br - ar) * (br - ar) + (bc - ac) * (bc - ac));
        }

        public void DrawLine(out double row1, out double column1, out double row2, out double column2)
        {
            row1 = column1 = row2 = column2 = 0;
            if (!RunDraw(4) || (ar == br && ac == bc)) return;
            row1 = ar; column1 = ac; row2 = br; column2 = bc;
        }

        // Clicks add polygon corners, a left drag draws free-hand; the filled polygon (pixel centres inside).
        public HRegion DrawRegion()
        {
            if (!RunDraw(5)) return null;
            var runs = new List<int[]>();
            double lo = double.MaxValue, hi = double.MinValue;
            foreach (var q in poly) { lo = Math.Min(lo, q[0]); hi = Math.Max(hi, q[0]); }
            for (int y = Math.Max(0, (int)Math.Ceiling(lo)); y <= hi; y++)
            {
                var xs = new List<double>();
                for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
                {
                    double[] a = poly[i], b = poly[j];
                    if ((a[0] <= y) != (b[0] <= y)) xs.Add(a[1] + (y - a[0]) * (b[1] - a[1]) / (b[0] - a[0]));
                }
                xs.Sort();
                for (int k = 0; k + 1 < xs.Count; k += 2)
                    runs.Add(new[] { y, Math.Max(0, (int)Math.Ceiling(xs[k])), (int)Math.Floor(xs[k + 1]) });
            }
            return HRegion.FromData(RegionData.FromRuns(runs));
        }
        #endregion
    }
}
