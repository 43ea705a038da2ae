// Stand-in for HALCON's Canny edge extraction (edges_sub_pix 'canny'): Gaussian gradient, non-maximum suppression,
// hysteresis, chain linking and a parabola fit across the edge. The amplitude is scaled so that a step of height h
// gives about h (an approximation of HALCON's normalisation, so that thresholds such as 20/40 behave alike).
using System;
using System.Collections.Generic;

namespace HalconDotNet
{
    internal static class Canny
    {
        static readonly int[] ND = { 0, 1, 1, 1, 1, 0, 1, -1 };               // (dy, dx) across the edge for the 4 gradient sectors
        static readonly int[] RY = { -1, -1, 0, 1, 1, 1, 0, -1 }, RX = { 0, 1, 1, 1, 0, -1, -1, -1 };   // ring N, NE, E, ... NW
        static readonly int[] NB = { 0, 2, 4, 6, 1, 3, 5, 7 };                 // 4-neighbours first

        public static List<XldData> Edges(ImageData d, double alpha, double low, double high)
        {
            var res = new List<XldData>();
            var dom = Rg.Intersect(d.Domain, Rg.Rect(0, 0, d.Height - 1, d.Width - 1));
            int R = Math.Max(1, (int)Math.Ceiling(3 * alpha));
            var valid = Rg.Erode(dom, Rg.Rect(-R - 1, -R - 1, R + 1, R + 1));
            if (valid.Count == 0) return res;
            dom.Bounds(out int r1, out int c1, out int r2, out int c2);
            int W = c2 - c1 + 1, H = r2 - r1 + 1, N = W * H;
            var g = new double[2 * R + 1]; double gs = 0;
            for (int i = -R; i <= R; i++) gs += g[i + R] = Math.Exp(-i * i / (2 * alpha * alpha));
            for (int i = 0; i < g.Length; i++) g[i] /= gs;
            double scale = 2 / (g[R] + g[R + 1]);
            var src = d.Planes[0]; var t = new float[N]; var sm = new float[N];
            for (int y = 0; y < H; y++)
                for (int x = 0; x < W; x++)
                {
                    double v = 0;
                    for (int k = -R; k <= R; k++) v += g[k + R] * src[(y + r1) * d.Width + c1 + Math.Max(0, Math.Min(W - 1, x + k))];
                    t[y * W + x] = (float)v;
                }
            for (int y = 0; y < H; y++)
                for (int x = 0; x < W; x++)
                {
                    double v = 0;
                    for (int k = -R; k <= R; k++) v += g[k + R] * t[Math.Max(0, Math.Min(H - 1, y + k)) * W + x];
                    sm[y * W + x] = (float)v;
                }
            var vm = valid.ToMask(r1, c1, W, H); var amp = new float[N]; var sec = new byte[N];
            for (int i = 0; i < N; i++)
            {
                if (!vm[i]) continue;
                double gx = (sm[i + 1] - sm[i - 1]) * 0.5 * scale, gy = (sm[i + W] - sm[i - W]) * 0.5 * scale;
                amp[i] = (float)Math.Sqrt(gx * gx + gy * gy);
                double a = Math.Atan2(gy, gx); if (a < 0) a += Math.PI;
                sec[i] = (byte)((int)Math.Round(a / (Math.PI / 4)) % 4);
            }
            Func<int, int, int, float> at = (i, dy, dx) => amp[i + dy * W + dx];
            var cand = new bool[N]; var e = new bool[N]; var q = new Stack<int>();
            for (int i = 0; i < N; i++)
            {
                if (!vm[i] || amp[i] < low) continue;
                int s = sec[i];
                cand[i] = amp[i] >= at(i, ND[2 * s], ND[2 * s + 1]) && amp[i] > at(i, -ND[2 * s], -ND[2 * s + 1]);
                if (cand[i] && amp[i] >= high) { e[i] = true; q.Push(i); }
            }
            while (q.Count > 0)
            {
                int i = q.Pop(), y = i / W, x = i % W;
                for (int k = 0; k < 8; k++)
                {
                    int yy = y + RY[k], xx = x + RX[k], j = yy * W + xx;
                    if (yy >= 0 && yy < H && xx >= 0 && xx < W && cand[j] && !e[j]) { e[j] = true; q.Push(j); }
                }
            }
            // Linking: branch count = number of neighbour groups around the ring; >= 3 is a junction.
            Func<int, int, bool> on = (y, x) => y >= 0 && y < H && x >= 0 && x < W && e[y * W + x];
            var deg = new byte[N];
            for (int i = 0; i < N; i++)
                if (e[i]) { int y = i / W, x = i % W, c = 0; for (int k = 0; k < 8; k++) if (!on(y + RY[k], x + RX[k]) && on(y + RY[(k + 1) % 8], x + RX[(k + 1) % 8])) c++; deg[i] = (byte)c; }
            var vis = new bool[N];
            Func<int, int, List<int>> trace = (s, n) =>
            {
                var l = new List<int> { s }; int prev = s, cur = n;
                while (true)
                {
                    l.Add(cur);
                    if (deg[cur] >= 3) break;
                    vis[cur] = true;
                    int y = cur / W, x = cur % W, nx = -1, jn = -1;
                    foreach (int k in NB)
                    {
                        if (!on(y + RY[k], x + RX[k])) continue;
                        int j = (y + RY[k]) * W + x + RX[k];
                        if (deg[j] >= 3) { if (j != prev && (j != s || l.Count > 2) && jn < 0) jn = j; }
                        else if (!vis[j] && nx < 0) nx = j;
                    }
                    if (nx < 0) { if (jn >= 0) l.Add(jn); break; }
                    prev = cur; cur = nx;
                }
                return l;
            };
            var chains = new List<List<int>>();
            for (int pass = 0; pass < 2; pass++)
                for (int i = 0; i < N; i++)
                {
                    if (!e[i] || vis[i]) continue;
                    bool junc = deg[i] >= 3;
                    if (pass == 0 ? !(junc || deg[i] <= 1) : junc) continue;
                    if (!junc) vis[i] = true;
                    int y = i / W, x = i % W;
                    foreach (int k in NB)
                    {
                        if (!on(y + RY[k], x + RX[k])) continue;
                        int j = (y + RY[k]) * W + x + RX[k];
                        if (vis[j] || deg[j] >= 3) continue;
                        var l = trace(i, j);
                        if (pass == 1) { int ly = l[l.Count - 1] / W - y, lx = l[l.Count - 1] % W - x; if (Math.Abs(ly) <= 1 && Math.Abs(lx) <= 1) l.Add(i); }
                        chains.Add(l);
                        if (pass == 1) break;
                    }
                }
            foreach (var l in chains)
            {
                if (l.Count < 2) continue;
                // Only rows and columns are produced per point; HALCON's edges_sub_pix also
                // attaches contour attributes such as edge direction and response, which callers
                // will not find on these contours.
                var xd = new XldData { Rows = new double[l.Count], Cols = new double[l.Count] };
                for (int k = 0; k < l.Count; k++)
                {
                    int i = l[k], s = sec[i], dy = ND[2 * s], dx = ND[2 * s + 1];
                    double a0 = at(i, -dy, -dx), a1 = amp[i], a2 = at(i, dy, dx), den = a0 - 2 * a1 + a2;
                    double o = den < 0 ? Math.Max(-0.5, Math.Min(0.5, 0.5 * (a0 - a2) / den)) : 0;
                    xd.Rows[k] = r1 + i / W + o * dy; xd.Cols[k] = c1 + i % W + o * dx;
                }
                res.Add(xd);
            }
            return res;
        }
    }
}
