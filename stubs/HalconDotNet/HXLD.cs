// Stand-in for HALCON's HXLD and HXLDCont: tuples of contours (sub-pixel polylines, closed when first point == last).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace HalconDotNet
{
    public partial class HXLD : HObject
    {
        public HXLD() { }
        internal IEnumerable<XldData> Xs => It.Cast<XldData>();
        internal static double Len(XldData x)
        {
            double l = 0;
            for (int i = 1; i < x.Rows.Length; i++) l += Math.Sqrt(Sq(x.Rows[i] - x.Rows[i - 1]) + Sq(x.Cols[i] - x.Cols[i - 1]));
            return l;
        }
        internal static double Sq(double v) => v * v;
        public HTuple LengthXld() => HTuple.Of(Xs.Select(Len));
    }

    public partial class HXLDCont : HXLD
    {
        public HXLDCont() { }
        internal static HXLDCont FromData(IEnumerable<XldData> c) => Make<HXLDCont>(c);
        static XldData X(IList<double> rows, IList<double> cols) => new XldData { Rows = rows.ToArray(), Cols = cols.ToArray() };

        public new HXLDCont SelectObj(int index) => Pick<HXLDCont>(index);
        public HXLDCont ConcatObj(HXLDCont other) => FromData(Xs.Concat(other.Xs));
        public new HXLDCont Clone() => FromData(Xs);

        public HXLDCont SelectContoursXld(string feature, double min1, double max1, double min2, double max2)
        {
            // Only contour_length is handled, and min2 and max2 are ignored. HALCON's
            // select_contours_xld also accepts other features, such as maximum_extent, direction,
            // curvature, closed and open, and uses the second range for some of them.
            if (feature != "contour_length") throw new NotSupportedException("SelectContoursXld feature " + feature);
            return FromData(Xs.Where(x => Len(x) >= min1 && Len(x) <= max1).ToList());
        }

        // Shoelace over the (implicitly closed) polygon of the first contour; 'positive' = counter-clockwise as displayed.
        public double AreaCenterXld(out double row, out double column, out string pointOrder)
        {
            // This stub measures only the first contour and throws on an empty object. HALCON's
            // area_center_xld returns an area, a centre and a point order for every contour.
            var x = Xs.First(); int n = x.Rows.Length; double a = 0, sr = 0, sc = 0;
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n; double cr = x.Cols[j] * x.Rows[i] - x.Cols[i] * x.Rows[j];
                a += cr; sr += (x.Rows[i] + x.Rows[j]) * cr; sc += (x.Cols[i] + x.Cols[j]) * cr;
            }
            a /= 2; pointOrder = a >= 0 ? "positive" : "negative";
            if (Math.Abs(a) < 1e-12) { row = n > 0 ? x.Rows.Average() : 0; column = n > 0 ? x.Cols.Average() : 0; }
            else { row = sr / (6 * a); column = sc / (6 * a); }
            return Math.Abs(a);
        }

        public void SmallestRectangle1Xld(out HTuple row1, out HTuple column1, out HTuple row2, out HTuple column2)
        {
            var l = Xs.Where(x => x.Rows.Length > 0).ToList();
            row1 = HTuple.Of(l.Select(x => x.Rows.Min())); column1 = HTuple.Of(l.Select(x => x.Cols.Min()));
            row2 = HTuple.Of(l.Select(x => x.Rows.Max())); column2 = HTuple.Of(l.Select(x => x.Cols.Max()));
        }

        public HXLDCont AffineTransContourXld(HHomMat2D homMat2D) => FromData(Xs.Select(x =>
        {
            var o = new XldData { Rows = new double[x.Rows.Length], Cols = new double[x.Rows.Length] };
            for (int i = 0; i < x.Rows.Length; i++) homMat2D.Apply(x.Rows[i], x.Cols[i], out o.Rows[i], out o.Cols[i]);
            return o;
        }).ToList());

        // Liang-Barsky per segment; a contour that leaves and re-enters the rectangle becomes several contours.
        public HXLDCont ClipContoursXld(int row1, int column1, int row2, int column2)
        {
            var res = new List<XldData>();
            foreach (var x in Xs)
            {
                List<double> pr = null, pc = null; int first = res.Count, n = x.Rows.Length; bool startIn = false, endIn = false;
                bool closed = n > 2 && x.Rows[0] == x.Rows[n - 1] && x.Cols[0] == x.Cols[n - 1];
                Action flush = () => { if (pr != null && pr.Count >= 2) res.Add(X(pr, pc)); pr = null; };
                for (int i = 0; i + 1 < x.Rows.Length; i++)
                {
                    double y0 = x.Rows[i], x0 = x.Cols[i], dy = x.Rows[i + 1] - y0, dx = x.Cols[i + 1] - x0, t0 = 0, t1 = 1;
                    double[] p = { -dy, dy, -dx, dx }, q = { y0 - row1, row2 - y0, x0 - column1, column2 - x0 };
                    bool ok = true;
                    for (int k = 0; k < 4 && ok; k++)
                    {
                        if (p[k] == 0) { ok = q[k] >= 0; continue; }
                        double t = q[k] / p[k];
                        if (p[k] < 0) t0 = Math.Max(t0, t); else t1 = Math.Min(t1, t);
                        ok = t0 <= t1;
                    }
                    if (!ok) { flush(); continue; }
                    if (pr == null || t0 > 0) { flush(); pr = new List<double> { y0 + t0 * dy }; pc = new List<double> { x0 + t0 * dx }; if (i == 0 && t0 == 0) startIn = true; }
                    pr.Add(y0 + t1 * dy); pc.Add(x0 + t1 * dx);
                    if (i == n - 2 && t1 == 1) endIn = true;
                    if (t1 < 1) flush();
                }
                flush();
                if (closed && startIn && endIn && res.Count - first >= 2)
                {
                    XldData a = res[res.Count - 1], b = res[first];
                    res[first] = X(a.Rows.Concat(b.Rows.Skip(1)).ToList(), a.Cols.Concat(b.Cols.Skip(1)).ToList()); res.RemoveAt(res.Count - 1);
                }
            }
            return FromData(res);
        }

        // Two bars of total length size through (row, column), rotated by angle, drawn as one polyline.
        public void GenCrossContourXld(double row, double column, double size, double angle)
        {
            double h = size / 2, s = Math.Sin(angle), c = Math.Cos(angle);
            Items = new List<object> { X(new[] { row + h * s, row - h * s, row, row - h * c, row + h * c }, new[] { column - h * c, column + h * c, column, column - h * s, column + h * s }) };
        }

        // Joins open contours end to end, closest gaps first, while gap <= maxDistAbs and gap / longer length <= maxDistRel.
        public HXLDCont UnionAdjacentContoursXld(double maxDistAbs, double maxDistRel, string mode)
        {
            var all = Xs.ToList();
            var open = all.Where(x => x.Rows.Length > 1 && !(x.Rows[0] == x.Rows[x.Rows.Length - 1] && x.Cols[0] == x.Cols[x.Cols.Length - 1])).ToList();
            var res = all.Where(x => !open.Contains(x)).ToList();
            int n = open.Count; var par = Enumerable.Range(0, n).ToArray(); var len = open.Select(Len).ToArray();
            Func<int, int> find = null; find = i => par[i] == i ? i : (par[i] = find(par[i]));
            Func<int, double[]> pt = e => { var x = open[e / 2]; int k = e % 2 == 0 ? 0 : x.Rows.Length - 1; return new[] { x.Rows[k], x.Cols[k] }; };
            var pairs = new List<Tuple<double, int, int>>();
            for (int e = 0; e < 2 * n; e++)
                for (int f = e + 1; f < 2 * n; f++)
                {
                    if (e / 2 == f / 2) continue;
                    double[] a = pt(e), b = pt(f); double g = Math.Sqrt(Sq(a[0] - b[0]) + Sq(a[1] - b[1]));
                    if (g <= maxDistAbs) pairs.Add(Tuple.Create(g, e, f));
                }
            var link = Enumerable.Repeat(-1, 2 * n).ToArray();
            foreach (var p in pairs.OrderBy(p => p.Item1))
            {
                int e = p.Item2, f = p.Item3, a = find(e / 2), b = find(f / 2);
                if (link[e] >= 0 || link[f] >= 0 || a == b || p.Item1 > maxDistRel * Math.Max(len[a], len[b])) continue;
                link[e] = f; link[f] = e; par[b] = a; len[a] += len[b] + p.Item1;
            }
            var done = new bool[n];
            for (int i = 0; i < n; i++)
            {
                if (done[i]) continue;
                int e = 2 * i;
                while (link[e] >= 0) e = link[e] ^ 1;
                var rr = new List<double>(); var cc = new List<double>();
                while (true)
                {
                    var x = open[e / 2]; done[e / 2] = true; bool fw = e % 2 == 0;
                    for (int k = 0; k < x.Rows.Length; k++) { int j = fw ? k : x.Rows.Length - 1 - k; rr.Add(x.Rows[j]); cc.Add(x.Cols[j]); }
                    if (link[e ^ 1] < 0) break;
                    e = link[e ^ 1];
                }
                res.Add(X(rr, cc));
            }
            return FromData(res);
        }

        // 'filled': pixels whose centres lie inside each (closed) contour, plus the pixels its outline passes through.
        public HRegion GenRegionContourXld(string mode) =>
            HRegion.FromData(Xs.Select(x => Rg.Union(new[] { Rg.FillPolygon(x.Rows, x.Cols), Rg.Outline(x.Rows, x.Cols, true) })).ToList());

        // ASCII DXF: LINE, LWPOLYLINE and POLYLINE (with bulges), CIRCLE, ARC; x -> column, y -> row; arcs with chord error <= 0.25.
        public HTuple ReadContourXldDxf(string fileName, HTuple genParamNames, HTuple genParamValues)
        {
            // genParamNames and genParamValues are ignored, so HALCON's reading options such as
            // max_approx_error have no effect here. Arcs are always split with the fixed chord
            // error in Arc.
            string[] lines;
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (var sr = new StreamReader(fs)) lines = sr.ReadToEnd().Replace("\r", "").Split('\n');
            if (lines[0].StartsWith("AutoCAD Binary DXF")) throw new NotSupportedException("binary DXF");
            var g = new List<KeyValuePair<int, string>>();
            for (int i = 0; i + 1 < lines.Length; i += 2) g.Add(new KeyValuePair<int, string>(int.Parse(lines[i].Trim()), lines[i + 1].Trim()));
            int s = g.FindIndex(p => p.Key == 2 && p.Value == "ENTITIES");
            var res = new List<XldData>(); var skipped = new Dictionary<string, int>();
            if (s < 0) { Items = new List<object>(); return new HTuple("no ENTITIES section"); }
            var ents = new List<List<KeyValuePair<int, string>>>();
            for (int i = s + 1; i < g.Count && !(g[i].Key == 0 && g[i].Value == "ENDSEC"); i++)
                if (g[i].Key == 0) ents.Add(new List<KeyValuePair<int, string>> { g[i] }); else if (ents.Count > 0) ents[ents.Count - 1].Add(g[i]);
            Func<List<KeyValuePair<int, string>>, int, double> val = (e, c) => { var p = e.FirstOrDefault(q => q.Key == c); return p.Value == null ? 0 : double.Parse(p.Value, CultureInfo.InvariantCulture); };
            for (int i = 0; i < ents.Count; i++)
            {
                var e = ents[i]; string t = e[0].Value;
                if (t == "LINE") res.Add(X(new[] { val(e, 20), val(e, 21) }, new[] { val(e, 10), val(e, 11) }));
                else if (t == "CIRCLE" || t == "ARC")
                {
                    double a0 = t == "ARC" ? val(e, 50) : 0, a1 = t == "ARC" ? val(e, 51) : 360;
                    if (a1 <= a0) a1 += 360;
                    res.Add(Arc(val(e, 10), val(e, 20), val(e, 40), a0 * Math.PI / 180, (a1 - a0) * Math.PI / 180, null, null));
                }
                else if (t == "LWPOLYLINE" || t == "POLYLINE")
                {
                    var v = new List<double[]>(); bool closed = ((int)val(e, 70) & 1) != 0;
                    var src = t == "LWPOLYLINE" ? e : ents.Skip(i + 1).TakeWhile(q => q[0].Value == "VERTEX").SelectMany(q => q.Skip(1).Prepend(new KeyValuePair<int, string>(10, null))).ToList();
                    foreach (var p in src)
                    {
                        if (p.Key == 10 && (p.Value == null || t == "LWPOLYLINE")) v.Add(new double[3]);
                        if (v.Count == 0 || p.Value == null) continue;
                        double d = double.Parse(p.Value, CultureInfo.InvariantCulture);
                        if (p.Key == 10) v[v.Count - 1][0] = d; else if (p.Key == 20) v[v.Count - 1][1] = d; else if (p.Key == 42) v[v.Count - 1][2] = d;
                    }
                    if (t == "POLYLINE") i += src.Count(p => p.Value == null);
                    if (v.Count > 0) res.Add(Poly(v, closed));
                }
                else if (t != "SEQEND" && t != "VERTEX") skipped[t] = skipped.TryGetValue(t, out int c) ? c + 1 : 1;
            }
            Items = res.Cast<object>().ToList();
            return new HTuple(new[] { "contours: " + res.Count }.Concat(skipped.Select(k => "unsupported: " + k.Key + " x" + k.Value)).Cast<object>());
        }

        // Arc about (cx, cy) in DXF coordinates from angle a0 sweeping by sw (radians, counter-clockwise when positive).
        static XldData Arc(double cx, double cy, double r, double a0, double sw, List<double> rows, List<double> cols)
        {
            bool own = rows == null; rows = rows ?? new List<double>(); cols = cols ?? new List<double>();
            double step = r > 0.25 ? 2 * Math.Acos(1 - 0.25 / r) : Math.PI / 2;
            int n = Math.Max(2, (int)Math.Ceiling(Math.Abs(sw) / step));
            for (int k = own ? 0 : 1; k <= n; k++) { double a = a0 + sw * k / n; rows.Add(cy + r * Math.Sin(a)); cols.Add(cx + r * Math.Cos(a)); }
            return own ? X(rows, cols) : null;
        }

        static XldData Poly(List<double[]> v, bool closed)
        {
            var rows = new List<double> { v[0][1] }; var cols = new List<double> { v[0][0] };
            for (int i = 0; i < (closed ? v.Count : v.Count - 1); i++)
            {
                double[] p = v[i], q = v[(i + 1) % v.Count]; double b = p[2];
                double dx = q[0] - p[0], dy = q[1] - p[1], d = Math.Sqrt(dx * dx + dy * dy);
                if (b == 0 || d == 0) { rows.Add(q[1]); cols.Add(q[0]); continue; }
                double th = 4 * Math.Atan(b), h = d / 2 / Math.Tan(th / 2), cx = (p[0] + q[0]) / 2 - dy / d * h, cy = (p[1] + q[1]) / 2 + dx / d * h;
                Arc(cx, cy, d / (2 * Math.Abs(Math.Sin(th / 2))), Math.Atan2(p[1] - cy, p[0] - cx), th, rows, cols);
            }
            return X(rows, cols);
        }
    }
}
