// Stand-in for HALCON's region algorithms: set operations, morphology, labelling, filling, tracing on run-length regions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace HalconDotNet
{
    internal static class Rg
    {
        public static RegionData Rect(int r1, int c1, int r2, int c2)
        {
            if (r2 < r1 || c2 < c1) return RegionData.Empty;
            int n = r2 - r1 + 1; var rs = new int[n]; var a = new int[n]; var b = new int[n];
            for (int i = 0; i < n; i++) { rs[i] = r1 + i; a[i] = c1; b[i] = c2; }
            return new RegionData(rs, a, b);
        }

        public static RegionData Union(IEnumerable<RegionData> rs)
        {
            var k = new List<long>();
            foreach (var r in rs) for (int i = 0; i < r.Count; i++) k.Add(RegionData.Key(r.Rows[i], r.C0[i], r.C1[i]));
            return RegionData.FromKeys(k);
        }

        static RegionData Make(List<int> l)
        {
            int n = l.Count / 3; var rs = new int[n]; var a = new int[n]; var b = new int[n];
            for (int i = 0; i < n; i++) { rs[i] = l[3 * i]; a[i] = l[3 * i + 1]; b[i] = l[3 * i + 2]; }
            return new RegionData(rs, a, b);
        }

        public static RegionData Intersect(RegionData a, RegionData b)
        {
            var l = new List<int>(); int i = 0, j = 0;
            while (i < a.Count && j < b.Count)
            {
                if (a.Rows[i] < b.Rows[j]) i++;
                else if (a.Rows[i] > b.Rows[j]) j++;
                else
                {
                    int lo = Math.Max(a.C0[i], b.C0[j]), hi = Math.Min(a.C1[i], b.C1[j]);
                    if (lo <= hi) { l.Add(a.Rows[i]); l.Add(lo); l.Add(hi); }
                    if (a.C1[i] < b.C1[j]) i++; else j++;
                }
            }
            return Make(l);
        }

        public static RegionData Diff(RegionData a, RegionData b)
        {
            var l = new List<int>(); int j = 0;
            for (int i = 0; i < a.Count; i++)
            {
                int r = a.Rows[i];
                while (j < b.Count && (b.Rows[j] < r || (b.Rows[j] == r && b.C1[j] < a.C0[i]))) j++;
                int cur = a.C0[i];
                for (int k = j; k < b.Count && b.Rows[k] == r && b.C0[k] <= a.C1[i]; k++)
                {
                    if (b.C0[k] > cur) { l.Add(r); l.Add(cur); l.Add(b.C0[k] - 1); }
                    cur = Math.Max(cur, b.C1[k] + 1);
                }
                if (cur <= a.C1[i]) { l.Add(r); l.Add(cur); l.Add(a.C1[i]); }
            }
            return Make(l);
        }

        public static RegionData ClipPos(RegionData a)
        {
            if (a.Count == 0 || (a.Rows[0] >= 0 && a.C0.Min() >= 0)) return a;
            var l = new List<int>();
            for (int i = 0; i < a.Count; i++) if (a.Rows[i] >= 0 && a.C1[i] >= 0) { l.Add(a.Rows[i]); l.Add(Math.Max(0, a.C0[i])); l.Add(a.C1[i]); }
            return Make(l);
        }

        public static RegionData Dilate(RegionData a, RegionData se)
        {
            var k = new List<long>(a.Count * se.Count);
            for (int j = 0; j < se.Count; j++)
                for (int i = 0; i < a.Count; i++) k.Add(RegionData.Key(a.Rows[i] + se.Rows[j], a.C0[i] + se.C0[j], a.C1[i] + se.C1[j]));
            return RegionData.FromKeys(k);
        }

        public static RegionData Erode(RegionData a, RegionData se)
        {
            if (a.Count == 0 || se.Count == 0) return a;
            a.Bounds(out int r1, out int c1, out int r2, out int c2);
            se.Bounds(out int s1, out int t1, out int s2, out int t2);
            int m = Math.Max(Math.Max(Math.Abs(s1), Math.Abs(s2)), Math.Max(Math.Abs(t1), Math.Abs(t2))) + 1;
            var comp = Diff(Rect(r1 - m, c1 - m, r2 + m, c2 + m), a);
            var refl = RegionData.FromRuns(Enumerable.Range(0, se.Count).Select(i => new[] { -se.Rows[i], -se.C1[i], -se.C0[i] }));
            return Diff(a, Dilate(comp, refl));
        }

        public static RegionData Disc(double r)
        {
            var l = new List<int>(); int n = (int)Math.Floor(r);
            for (int dr = -n; dr <= n; dr++) { int w = (int)Math.Floor(Math.Sqrt(r * r - dr * dr) + 1e-9); l.Add(dr); l.Add(-w); l.Add(w); }
            return Make(l);
        }

        public static List<RegionData> Connect(RegionData a, bool eight)
        {
            int n = a.Count, e = eight ? 1 : 0; var p = new int[n];
            for (int i = 0; i < n; i++) p[i] = i;
            Func<int, int> find = null; find = x => { while (p[x] != x) x = p[x] = p[p[x]]; return x; };
            int ps = -1, pe = -1;
            for (int i = 0; i < n;)
            {
                int r = a.Rows[i], s = i;
                while (i < n && a.Rows[i] == r) i++;
                if (ps >= 0 && a.Rows[ps] == r - 1)
                {
                    int k = ps;
                    for (int q = s; q < i; q++)
                    {
                        int lo = a.C0[q] - e, hi = a.C1[q] + e;
                        while (k < pe && a.C1[k] < lo) k++;
                        for (int m = k; m < pe && a.C0[m] <= hi; m++) { int x = find(q), y = find(m); if (x != y) p[Math.Max(x, y)] = Math.Min(x, y); }
                    }
                }
                ps = s; pe = i;
            }
            var idx = new Dictionary<int, int>(); var lists = new List<List<int>>();
            for (int i = 0; i < n; i++)
            {
                int root = find(i);
                if (!idx.TryGetValue(root, out int c)) { idx[root] = c = lists.Count; lists.Add(new List<int>()); }
                lists[c].Add(i);
            }
            return lists.Select(l => new RegionData(l.Select(i => a.Rows[i]).ToArray(), l.Select(i => a.C0[i]).ToArray(), l.Select(i => a.C1[i]).ToArray())).ToList();
        }

        public static RegionData FillHoles(RegionData a, double min, double max)
        {
            if (a.Count == 0) return a;
            a.Bounds(out int r1, out int c1, out int r2, out int c2);
            var holes = Connect(Diff(Rect(r1 - 1, c1 - 1, r2 + 1, c2 + 1), a), false).Skip(1).Where(h => h.Area >= min && h.Area <= max);
            return Union(new[] { a }.Concat(holes));
        }

        public static void AreaCenter(RegionData a, out long area, out double row, out double col)
        {
            double sr = 0, sc = 0; area = 0;
            for (int i = 0; i < a.Count; i++) { long n = a.C1[i] - a.C0[i] + 1; area += n; sr += (double)a.Rows[i] * n; sc += (a.C0[i] + a.C1[i]) * 0.5 * n; }
            row = area > 0 ? sr / area : 0; col = area > 0 ? sc / area : 0;
        }

        // Pixels whose centres lie inside the polygon (even-odd, closed implicitly).
        public static RegionData FillPolygon(double[] rows, double[] cols)
        {
            int n = rows.Length; var k = new List<long>();
            if (n < 3) return RegionData.Empty;
            int y0 = (int)Math.Ceiling(rows.Min()), y1 = (int)Math.Floor(rows.Max()); var xs = new List<double>();
            for (int y = y0; y <= y1; y++)
            {
                xs.Clear();
                for (int i = 0; i < n; i++)
                {
                    int j = (i + 1) % n; double ya = rows[i], yb = rows[j];
                    if ((ya <= y && y < yb) || (yb <= y && y < ya)) xs.Add(cols[i] + (y - ya) * (cols[j] - cols[i]) / (yb - ya));
                }
                xs.Sort();
                for (int i = 0; i + 1 < xs.Count; i += 2)
                {
                    int a = (int)Math.Ceiling(xs[i] - 1e-9), b = (int)Math.Floor(xs[i + 1] + 1e-9);
                    if (a <= b) k.Add(RegionData.Key(y, a, b));
                }
            }
            return RegionData.FromKeys(k);
        }

        public static RegionData Line(double r1, double c1, double r2, double c2)
        {
            int y = Rd(r1), x = Rd(c1), y2 = Rd(r2), x2 = Rd(c2);
            int dx = Math.Abs(x2 - x), dy = -Math.Abs(y2 - y), sx = x < x2 ? 1 : -1, sy = y < y2 ? 1 : -1, err = dx + dy;
            var k = new List<long>();
            while (true)
            {
                k.Add(RegionData.Key(y, x, x));
                if (x == x2 && y == y2) break;
                int e2 = 2 * err;
                if (e2 >= dy) { err += dy; x += sx; }
                if (e2 <= dx) { err += dx; y += sy; }
            }
            return RegionData.FromKeys(k);
        }

        public static int Rd(double v) => (int)Math.Floor(v + 0.5);

        // Pixels whose open square the polyline passes through (sampled every 0.25 px).
        public static RegionData Outline(double[] rows, double[] cols, bool closed)
        {
            var k = new List<long>(); int n = rows.Length;
            for (int i = 0; i < (closed ? n : n - 1); i++)
            {
                int j = (i + 1) % n; double dy = rows[j] - rows[i], dx = cols[j] - cols[i];
                int m = Math.Max(1, (int)Math.Ceiling(4 * Math.Max(Math.Abs(dy), Math.Abs(dx))));
                for (int s = 0; s <= m; s++)
                {
                    double y = rows[i] + dy * s / m, x = cols[i] + dx * s / m; int ry = Rd(y), rx = Rd(x);
                    if (Math.Abs(y - ry) < 0.5 - 1e-9 && Math.Abs(x - rx) < 0.5 - 1e-9) k.Add(RegionData.Key(ry, rx, rx));
                }
            }
            if (n == 1) { int ry = Rd(rows[0]), rx = Rd(cols[0]); k.Add(RegionData.Key(ry, rx, rx)); }
            return RegionData.FromKeys(k);
        }

        public static RegionData Convex(RegionData a)
        {
            if (a.Count == 0) return a;
            var pts = new List<double[]>();
            for (int i = 0; i < a.Count; i++)
                foreach (double dr in new[] { -0.5, 0.5 }) { pts.Add(new[] { a.Rows[i] + dr, a.C0[i] - 0.5 }); pts.Add(new[] { a.Rows[i] + dr, a.C1[i] + 0.5 }); }
            var h = Hull(pts);
            return Union(new[] { a, FillPolygon(h.Select(p => p[0]).ToArray(), h.Select(p => p[1]).ToArray()) });
        }

        static List<double[]> Hull(List<double[]> p)
        {
            p = p.OrderBy(q => q[1]).ThenBy(q => q[0]).ToList();
            Func<double[], double[], double[], double> cr = (o, a, b) => (a[1] - o[1]) * (b[0] - o[0]) - (a[0] - o[0]) * (b[1] - o[1]);
            var h = new List<double[]>();
            for (int pass = 0; pass < 2; pass++)
            {
                int start = h.Count;
                foreach (var q in p)
                {
                    while (h.Count >= start + 2 && cr(h[h.Count - 2], h[h.Count - 1], q) <= 0) h.RemoveAt(h.Count - 1);
                    h.Add(q);
                }
                h.RemoveAt(h.Count - 1); p.Reverse();
            }
            return h;
        }

        // Outer crack border of one 8-connected component, clockwise as displayed, closed.
        public static XldData Border(RegionData comp)
        {
            comp.Bounds(out int r1, out int c1, out int r2, out int c2);
            int W = c2 - c1 + 3, H = r2 - r1 + 3; var m = comp.ToMask(r1 - 1, c1 - 1, W, H);
            Func<int, int, bool> f = (y, x) => m[(y - r1 + 1) * W + x - c1 + 1];
            int[] dy = { 0, 1, 0, -1 }, dx = { 1, 0, -1, 0 }, ly = { -1, 0, 0, -1 }, lx = { 0, 0, -1, -1 }, ry = { 0, 0, -1, -1 }, rx = { 0, -1, -1, 0 };
            int sy = comp.Rows[0], sx = comp.C0[0], vy = sy, vx = sx, d = 0;
            var rs = new List<double> { sy - 0.5 }; var cs = new List<double> { sx - 0.5 };
            do
            {
                vy += dy[d]; vx += dx[d];
                int nd = f(vy + ly[d], vx + lx[d]) ? (d + 3) % 4 : f(vy + ry[d], vx + rx[d]) ? d : (d + 1) % 4;
                if (nd != d) { rs.Add(vy - 0.5); cs.Add(vx - 0.5); }
                d = nd;
            } while (vy != sy || vx != sx);
            return new XldData { Rows = rs.ToArray(), Cols = cs.ToArray() };
        }
    }
}
