// Stand-in for HALCON's HRegion: a tuple of run-length regions with generation, set, feature, morphology and file operators.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HalconDotNet
{
    public partial class HRegion : HObject
    {
        public HRegion() { }
        internal static HRegion FromData(params RegionData[] r) => FromData((IEnumerable<RegionData>)r);
        internal static HRegion FromData(IEnumerable<RegionData> r) => Make<HRegion>(r);
        internal IEnumerable<RegionData> Rs => It.Cast<RegionData>();
        internal RegionData All => Rg.Union(Rs);
        HRegion Each(Func<RegionData, RegionData> f) => FromData(Rs.Select(f).ToList());
        void Set(RegionData r) { Items = new List<object> { Rg.ClipPos(r) }; }

        public new HRegion SelectObj(int index) => Pick<HRegion>(index);
        public HRegion ConcatObj(HRegion other) => FromData(Rs.Concat(other.Rs));
        public new HRegion Clone() => FromData(Rs);

        public void GenEmptyRegion() => Set(RegionData.Empty);

        public void GenRectangle1(double row1, double column1, double row2, double column2)
        {
            int a = Rg.Rd(row1), b = Rg.Rd(column1), c = Rg.Rd(row2), d = Rg.Rd(column2);
            Set(Rg.Rect(Math.Min(a, c), Math.Min(b, d), Math.Max(a, c), Math.Max(b, d)));
        }

        // Pixels whose centres lie in the box: |u| <= length1 along phi (counter-clockwise from the column axis), |v| <= length2 across.
        public void GenRectangle2(double row, double column, double phi, double length1, double length2)
        {
            double s = Math.Sin(phi), c = Math.Cos(phi), ext = Math.Abs(length1 * s) + Math.Abs(length2 * c);
            var k = new List<long>();
            for (int y = (int)Math.Ceiling(row - ext - 1e-9); y <= Math.Floor(row + ext + 1e-9); y++)
            {
                double dy = y - row, lo = double.MinValue, hi = double.MaxValue;
                if (!Band(-dy * s, c, length1, ref lo, ref hi) || !Band(dy * c, s, length2, ref lo, ref hi)) continue;
                int a = (int)Math.Ceiling(column + lo - 1e-9), b = (int)Math.Floor(column + hi + 1e-9);
                if (a <= b) k.Add(RegionData.Key(y, a, b));
            }
            Set(RegionData.FromKeys(k));
        }

        // Restricts [lo, hi] to the dx with |a + b*dx| <= l.
        static bool Band(double a, double b, double l, ref double lo, ref double hi)
        {
            if (Math.Abs(b) < 1e-12) return Math.Abs(a) <= l + 1e-9;
            double x1 = (-l - a) / b, x2 = (l - a) / b;
            lo = Math.Max(lo, Math.Min(x1, x2)); hi = Math.Min(hi, Math.Max(x1, x2));
            return lo <= hi + 1e-9;
        }

        public void GenCircle(double row, double column, double radius)
        {
            var k = new List<long>();
            for (int y = (int)Math.Ceiling(row - radius - 1e-9); y <= Math.Floor(row + radius + 1e-9); y++)
            {
                double w = Math.Sqrt(Math.Max(0, radius * radius - (y - row) * (y - row)));
                int a = (int)Math.Ceiling(column - w - 1e-9), b = (int)Math.Floor(column + w + 1e-9);
                if (a <= b) k.Add(RegionData.Key(y, a, b));
            }
            Set(RegionData.FromKeys(k));
        }

        public void GenRegionLine(double row1, double column1, double row2, double column2) => Set(Rg.Line(row1, column1, row2, column2));

        public HRegion Union1() => FromData(All);
        public HRegion Union2(HRegion region2) { var o = region2.All; return Each(r => Rg.Union(new[] { r, o })); }
        public HRegion Difference(HRegion sub) { var o = sub.All; return Each(r => Rg.Diff(r, o)); }
        public HRegion Connection() => FromData(Rs.SelectMany(r => Rg.Connect(r, true)).ToList());

        public HRegion SelectShape(string features, string operation, double min, double max)
        {
            // Only the "area" feature is accepted and the operation argument is never read,
            // whereas HALCON's select_shape accepts many shape features and combines several of
            // them with "and" or "or".
            if (features != "area") throw new NotSupportedException("SelectShape: feature " + features);
            return FromData(Rs.Where(r => r.Area >= min && r.Area <= max).ToList());
        }

        public HRegion SelectShapeStd(string shape, double percent)
        {
            // Only "max_area" is accepted and percent is never read, whereas HALCON's
            // select_shape_std also offers "rectangle1" and "rectangle2".
            if (shape != "max_area") throw new NotSupportedException("SelectShapeStd: " + shape);
            var l = Rs.ToList();
            return FromData(l.Count == 0 ? l : new List<RegionData> { l.OrderByDescending(r => r.Area).First() });
        }

        public int AreaCenter(out double row, out double column)
        {
            var r = Rs.FirstOrDefault() ?? RegionData.Empty;
            Rg.AreaCenter(r, out long a, out row, out column);
            return (int)a;
        }

        public HTuple AreaCenter(out HTuple row, out HTuple column)
        {
            var a = new List<long>(); var rr = new List<double>(); var cc = new List<double>();
            foreach (var r in Rs) { Rg.AreaCenter(r, out long n, out double y, out double x); a.Add(n); rr.Add(y); cc.Add(x); }
            row = HTuple.Of(rr); column = HTuple.Of(cc);
            return HTuple.Of(a);
        }

        public HTuple Area => HTuple.Of(Rs.Select(r => r.Area));

        public void SmallestRectangle1(out int row1, out int column1, out int row2, out int column2) =>
            (Rs.FirstOrDefault() ?? RegionData.Empty).Bounds(out row1, out column1, out row2, out column2);

        // 'first_point': the leftmost pixel of the top row; rowOrCol 'row' sorts by (row, column), 'column' by (column, row).
        public HRegion SortRegion(string sortMode, string order, string rowOrCol)
        {
            // Only "first_point" is accepted, whereas HALCON's sort_region also offers other modes
            // such as "upper_left" and "character".
            if (sortMode != "first_point") throw new NotSupportedException("SortRegion: " + sortMode);
            Func<RegionData, long> key = r => r.Count == 0 ? long.MaxValue : rowOrCol == "column" ? RegionData.Key(r.C0[0], r.Rows[0], 0) : RegionData.Key(r.Rows[0], r.C0[0], 0);
            var l = Rs.ToList();
            return FromData(order == "false" ? l.OrderByDescending(key) : l.OrderBy(key));
        }

        public HRegion DilationCircle(double radius) { var se = Rg.Disc(radius); return Each(r => Rg.Dilate(r, se)); }
        public HRegion ErosionCircle(double radius) { var se = Rg.Disc(radius); return Each(r => Rg.Erode(r, se)); }
        public HRegion ClosingCircle(double radius) { var se = Rg.Disc(radius); return Each(r => Rg.Erode(Rg.Dilate(r, se), se)); }
        public HRegion OpeningCircle(double radius) { var se = Rg.Disc(radius); return Each(r => Rg.Dilate(Rg.Erode(r, se), se)); }
        public HRegion DilationRectangle1(int width, int height)
        {
            var se = Rg.Rect(-(height - 1) / 2, -(width - 1) / 2, height / 2, width / 2);
            return Each(r => Rg.Dilate(r, se));
        }
        public HRegion FillUp() => Each(r => Rg.FillHoles(r, 0, double.MaxValue));
        /// <summary>
        /// Only the "area" feature is accepted, whereas HALCON's fill_up_shape also fills holes
        /// selected by other features such as "compactness" or "anisometry".
        /// </summary>
        public HRegion FillUpShape(string feature, double min, double max) =>
            feature == "area" ? Each(r => Rg.FillHoles(r, min, max)) : throw new NotSupportedException("FillUpShape: " + feature);
        /// <summary>
        /// Only "convex" is accepted, whereas HALCON's shape_trans also offers other shapes such as
        /// "rectangle1" and "outer_circle".
        /// </summary>
        public HRegion ShapeTrans(string type) => type == "convex" ? Each(Rg.Convex) : throw new NotSupportedException("ShapeTrans: " + type);

        // Scales about (0,0); output pixel (r,c) is set when source pixel (floor(r/sy), floor(c/sx)) is (enlarging),
        // or is the image of a source pixel (shrinking).
        public HRegion ZoomRegion(double scaleWidth, double scaleHeight)
        {
            Func<int, double, int> lo = (v, s) => s >= 1 ? (int)Math.Ceiling(v * s) : (int)Math.Floor(v * s);
            Func<int, double, int> hi = (v, s) => Math.Max(lo(v, s), (int)Math.Ceiling((v + 1) * s) - 1);
            return Each(r =>
            {
                var k = new List<long>();
                for (int i = 0; i < r.Count; i++)
                    for (int y = lo(r.Rows[i], scaleHeight); y <= hi(r.Rows[i], scaleHeight); y++)
                        k.Add(RegionData.Key(y, lo(r.C0[i], scaleWidth), hi(r.C1[i], scaleWidth)));
                return RegionData.FromKeys(k);
            });
        }

        // Nearest neighbour: an output pixel is set when its inverse-mapped centre rounds to a region pixel.
        public HRegion AffineTransRegion(HHomMat2D homMat2D, string interpolate)
        {
            // The interpolate argument is never read, so the result is always nearest neighbour,
            // whereas HALCON also accepts "constant".
            var inv = homMat2D.Inverse();
            return Each(r =>
            {
                if (r.Count == 0) return r;
                r.Bounds(out int r1, out int c1, out int r2, out int c2);
                int W = c2 - c1 + 1, H = r2 - r1 + 1; var m = r.ToMask(r1, c1, W, H);
                double y0 = double.MaxValue, y1 = double.MinValue, x0 = double.MaxValue, x1 = double.MinValue;
                foreach (var p in new[] { r1 - 0.5, r2 + 0.5 }) foreach (var q in new[] { c1 - 0.5, c2 + 0.5 })
                    {
                        homMat2D.Apply(p, q, out double y, out double x);
                        y0 = Math.Min(y0, y); y1 = Math.Max(y1, y); x0 = Math.Min(x0, x); x1 = Math.Max(x1, x);
                    }
                var k = new List<long>();
                for (int y = (int)Math.Floor(y0); y <= y1; y++)
                    for (int x = (int)Math.Floor(x0), s = int.MinValue; x <= x1 + 1; x++)
                    {
                        inv.Apply(y, x, out double sy, out double sx);
                        int iy = Rg.Rd(sy) - r1, ix = Rg.Rd(sx) - c1;
                        bool on = x <= x1 && iy >= 0 && iy < H && ix >= 0 && ix < W && m[iy * W + ix];
                        if (on && s == int.MinValue) s = x;
                        else if (!on && s != int.MinValue) { k.Add(RegionData.Key(y, s, x - 1)); s = int.MinValue; }
                    }
                return Rg.ClipPos(RegionData.FromKeys(k));
            });
        }

        // 'border': one closed contour per 8-connected component along the outer pixel edges (holes not included).
        public HXLDCont GenContourRegionXld(string mode) =>
            HXLDCont.FromData(Rs.SelectMany(r => Rg.Connect(r, true)).Select(Rg.Border).ToList());

        // .tif/.tiff: a bilevel TIFF, one page per region; anything else: this library's object format.
        public void ReadRegion(string fileName)
        {
            var ext = Path.GetExtension(fileName).ToLowerInvariant();
            if (ext == ".tif" || ext == ".tiff") { Items = Tiff.Read(fileName).Cast<object>().ToList(); return; }
            // Any extension other than .tif or .tiff is read in this stub's own object format, so
            // region files written by HALCON are rejected.
            var o = new HObject(); o.ReadObject(fileName);
            if (!o.Items.All(x => x is RegionData)) throw new InvalidDataException("file holds no regions: " + fileName);
            Items = o.Items;
        }

        public void WriteRegion(string fileName)
        {
            var ext = Path.GetExtension(fileName).ToLowerInvariant();
            if (ext == ".tif" || ext == ".tiff") Tiff.Write(fileName, Rs.Select(Tiff.Page));
            else WriteObject(fileName);
        }
    }

    // Minimal TIFF (little endian, PackBits, one strip per page): bilevel region pages (white = region) and 8-bit gray images.
    internal sealed class TiffPage { public int W, H, Bits; public Func<int, byte[], bool> Row; }   // Row: fills one row, false when all zero

    internal static class Tiff
    {
        public static TiffPage Page(RegionData reg)
        {
            var r = Rg.ClipPos(reg); r.Bounds(out _, out _, out int r2, out int c2);
            return new TiffPage { W = c2 + 1, H = r2 + 1, Bits = 1, Row = (y, row) =>
            {
                int i = Array.BinarySearch(r.Rows, y); if (i < 0) return false;
                while (i > 0 && r.Rows[i - 1] == y) i--;
                for (; i < r.Count && r.Rows[i] == y; i++) for (int x = r.C0[i]; x <= r.C1[i]; x++) row[x >> 3] |= (byte)(0x80 >> (x & 7));
                return true;
            } };
        }

        public static void Write(string file, IEnumerable<TiffPage> pages)
        {
            var ms = new MemoryStream(); var w = new BinaryWriter(ms);
            w.Write((byte)'I'); w.Write((byte)'I'); w.Write((short)42); long link = ms.Position; w.Write(0);
            foreach (var pg in pages)
            {
                int bpr = pg.Bits == 1 ? (pg.W + 7) / 8 : pg.W; var data = new List<byte>(); var row = new byte[bpr]; var zero = new List<byte>();
                Pack(row, zero);
                for (int y = 0; y < pg.H; y++) { Array.Clear(row, 0, bpr); if (pg.Row(y, row)) Pack(row, data); else data.AddRange(zero); }
                long off = ms.Position; w.Write(data.ToArray()); if ((ms.Position & 1) == 1) w.Write((byte)0);
                long ifd = ms.Position; ms.Position = link; w.Write((int)ifd); ms.Position = ifd;
                var e = new[] { new[] { 256, 4, pg.W }, new[] { 257, 4, pg.H }, new[] { 258, 3, pg.Bits }, new[] { 259, 3, 32773 }, new[] { 262, 3, 1 },
                    new[] { 273, 4, (int)off }, new[] { 277, 3, 1 }, new[] { 278, 4, pg.H }, new[] { 279, 4, data.Count } };
                w.Write((short)e.Length);
                foreach (var t in e) { w.Write((short)t[0]); w.Write((short)t[1]); w.Write(1); if (t[1] == 3) { w.Write((ushort)t[2]); w.Write((short)0); } else w.Write(t[2]); }
                link = ms.Position; w.Write(0);
            }
            using (var fs = new FileStream(file, FileMode.Create, FileAccess.Write)) ms.WriteTo(fs);
        }

        static void Pack(byte[] s, List<byte> o)
        {
            int n = s.Length, i = 0;
            while (i < n)
            {
                int run = 1;
                while (i + run < n && run < 128 && s[i + run] == s[i]) run++;
                if (run >= 2) { o.Add((byte)(257 - run)); o.Add(s[i]); i += run; continue; }
                int st = i++;
                while (i < n && i - st < 128 && !(i + 1 < n && s[i + 1] == s[i])) i++;
                o.Add((byte)(i - st - 1));
                for (int k = st; k < i; k++) o.Add(s[k]);
            }
        }

        // Tag values of each page of a little-endian TIFF (empty list for anything else).
        public static List<Dictionary<int, int[]>> Ifds(byte[] b)
        {
            var res = new List<Dictionary<int, int[]>>();
            if (b.Length < 8 || b[0] != 'I' || b[1] != 'I' || b[2] != 42) return res;
            Func<int, int> u16 = p => b[p] | b[p + 1] << 8;
            Func<int, int> u32 = p => u16(p) | u16(p + 2) << 16;
            for (int ifd = u32(4); ifd != 0; ifd = u32(ifd + 2 + 12 * u16(ifd)))
            {
                var tags = new Dictionary<int, int[]>();
                for (int i = 0, p = ifd + 2; i < u16(ifd); i++, p += 12)
                {
                    int type = u16(p + 2), cnt = u32(p + 4), sz = type == 3 ? 2 : 4, at = cnt * sz <= 4 ? p + 8 : u32(p + 8);
                    tags[u16(p)] = Enumerable.Range(0, cnt).Select(k => sz == 2 ? u16(at + 2 * k) : u32(at + 4 * k)).ToArray();
                }
                res.Add(tags);
            }
            return res;
        }

        internal static int Tag(Dictionary<int, int[]> t, int tag, int def) => t.TryGetValue(tag, out var v) ? v[0] : def;

        public static List<RegionData> Read(string file)
        {
            byte[] b;
            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read)) { b = new byte[fs.Length]; fs.Read(b, 0, b.Length); }
            var pages = Ifds(b);
            if (pages.Count == 0) throw new InvalidDataException("not a little-endian TIFF: " + file);
            var res = new List<RegionData>();
            foreach (var tags in pages)
            {
                int W = Tag(tags, 256, 0), H = Tag(tags, 257, 0), bits = Tag(tags, 258, 1), comp = Tag(tags, 259, 1), photo = Tag(tags, 262, 0);
                if ((bits != 1 && bits != 8) || (comp != 1 && comp != 32773) || Tag(tags, 277, 1) != 1) throw new NotSupportedException("TIFF region page format");
                int bpr = bits == 1 ? (W + 7) / 8 : W, o = 0; var raw = new byte[bpr * H];
                for (int st = 0; st < tags[273].Length; st++)
                {
                    int p = tags[273][st], end = p + tags[279][st];
                    if (comp == 1) { int n = Math.Min(end - p, raw.Length - o); Array.Copy(b, p, raw, o, n); o += n; continue; }
                    while (p < end && o < raw.Length)
                    {
                        int n = (sbyte)b[p++];
                        if (n >= 0) { n = Math.Min(n + 1, raw.Length - o); Array.Copy(b, p, raw, o, n); p += n; o += n; }
                        else if (n != -128) { for (int k = 0; k < 1 - n && o < raw.Length; k++) raw[o++] = b[p]; p++; }
                    }
                }
                byte bg = (byte)(photo == 0 ? 255 : 0); var keys = new List<long>();
                for (int y = 0; y < H; y++)
                    for (int x = 0, s = -1; x <= W; x++)
                    {
                        if (bits == 1 && (x & 7) == 0 && x + 8 <= W && raw[y * bpr + (x >> 3)] == bg && s < 0) { x += 7; continue; }
                        bool on = x < W && (bits == 1 ? (raw[y * bpr + (x >> 3)] & (0x80 >> (x & 7))) != 0 : raw[y * bpr + x] > 127) != (photo == 0);
                        if (on && s < 0) s = x; else if (!on && s >= 0) { keys.Add(RegionData.Key(y, s, x - 1)); s = -1; }
                    }
                res.Add(RegionData.FromKeys(keys));
            }
            return res;
        }
    }
}
