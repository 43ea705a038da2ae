// Stand-in for HALCON's HImage matching operators (NCC and shape models), with the search code they share.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HalconDotNet
{
    public partial class HImage
    {
        ImageData First() { if (Items == null || Items.Count == 0) throw new InvalidOperationException("image not initialized"); return Data(0); }

        // Template = first-channel pixels of the domain; reference point = the domain's centroid.
        public HNCCModel CreateNccModel(HTuple numLevels, double angleStart, double angleExtent, HTuple angleStep, string metric)
        {
            var d = First();
            var dom = d.Domain ?? RegionData.FromRuns(Enumerable.Range(0, d.Height).Select(r => new[] { r, 0, d.Width - 1 }));
            dom.Bounds(out int r1, out int c1, out int r2, out int c2);
            r1 = Math.Max(r1, 0); c1 = Math.Max(c1, 0); r2 = Math.Min(r2, d.Height - 1); c2 = Math.Min(c2, d.Width - 1);
            int w = c2 - c1 + 1, h = r2 - r1 + 1;
            if (dom.Area == 0 || w <= 0 || h <= 0) throw new ArgumentException("CreateNccModel: empty domain");
            // angleStep is not read here; HALCON uses it as the rotation sampling step of the
            // model.
            var m = new HNCCModel { W = w, H = h, Pix = new byte[w * h], Mask = dom.ToMask(r1, c1, w, h), Levels = (int)ModelMatch.Num(numLevels),
                AngleStart = angleStart, AngleExtent = angleExtent, Metric = metric };
            double sr = 0, sc = 0; int n = 0;
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    m.Pix[y * w + x] = d.Planes[0][(y + r1) * d.Width + x + c1];
                    if (m.Mask[y * w + x]) { sr += y; sc += x; n++; }
                }
            m.OrgR = sr / n; m.OrgC = sc / n;
            return m;
        }

        // Translation-only NCC search (angle reported as 0) on a small pyramid, sub-pixel by parabola fit.
        public void FindNccModel(HNCCModel model, double angleStart, double angleExtent, double minScore, int numMatches, double maxOverlap,
            string subPixel, HTuple numLevels, out HTuple row, out HTuple column, out HTuple angle, out HTuple score)
        {
            model.Check();
            // angleStart and angleExtent are not passed on, so a rotated object only scores as
            // well as the unrotated template allows; HALCON's find_ncc_model searches the given
            // angle range.
            var res = ModelMatch.Nms(ModelMatch.FindNcc(First(), model, minScore, numMatches, subPixel != "false", (int)ModelMatch.Num(numLevels)), maxOverlap, numMatches);
            ModelMatch.Out(res, out row, out column, out angle, out score, out _);
        }

        public void FindShapeModel(HShapeModel model, double angleStart, double angleExtent, double minScore, int numMatches, double maxOverlap,
            HTuple subPixel, HTuple numLevels, double greediness, out HTuple row, out HTuple column, out HTuple angle, out HTuple score)
        {
            FindShapeModels(new[] { model }, angleStart, angleExtent, minScore, numMatches, maxOverlap, subPixel, numLevels, greediness, out row, out column, out angle, out score, out _);
        }

        // Every model is searched; the matches are merged, suppressed by overlap across models and sorted by score.
        public void FindShapeModels(HShapeModel[] models, double angleStart, double angleExtent, double minScore, int numMatches, double maxOverlap,
            HTuple subPixel, HTuple numLevels, double greediness, out HTuple row, out HTuple column, out HTuple angle, out HTuple score, out HTuple model)
        {
            var d = First(); var all = new List<double[]>();
            string sp = subPixel.ToString();
            for (int i = 0; i < models.Length; i++)
            {
                if (models[i]?.Pr == null) throw new InvalidOperationException("shape model not initialized");
                all.AddRange(ModelMatch.FindShape(d, models[i], i, angleStart, angleExtent, minScore, numMatches,
                    (int)ModelMatch.Num(numLevels), Math.Max(0, Math.Min(1, greediness))));
            }
            all = ModelMatch.Nms(all, maxOverlap, numMatches);
            // Any subPixel value without "none" or "false", including "interpolation", runs the
            // least-squares Refine on each kept match; in HALCON "interpolation" only interpolates
            // and the "least_squares" modes add the adjustment.
            if (!sp.Contains("none") && !sp.Contains("false")) foreach (var m in all) ModelMatch.Refine(d, models[(int)m[4]], m);
            ModelMatch.Out(all, out row, out column, out angle, out score, out model);
        }
    }

    // Matching internals: image pyramids, NCC and gradient-direction scores, candidate refinement.
    // A match is {row, col, angle, score, model, r1, c1, r2, c2} (the last four: its bounding box).
    internal static class ModelMatch
    {
        // A numeric HTuple value, or 0 for "auto" and empty tuples.
        internal static double Num(HTuple t)
        {
            try { if (t == null || t.Length == 0) return 0; double v = t.D; return double.IsNaN(v) ? 0 : v; } catch { return 0; }
        }

        internal static void Out(List<double[]> m, out HTuple row, out HTuple col, out HTuple angle, out HTuple score, out HTuple model)
        {
            row = new HTuple(); col = new HTuple(); angle = new HTuple(); score = new HTuple(); model = new HTuple();
            for (int i = 0; i < m.Count; i++) { row[i] = m[i][0]; col[i] = m[i][1]; angle[i] = m[i][2]; score[i] = m[i][3]; model[i] = (int)m[i][4]; }
        }

        internal static List<double[]> Nms(List<double[]> c, double maxOverlap, int numMatches)
        {
            var keep = new List<double[]>();
            foreach (var m in c.OrderByDescending(x => x[3]))
            {
                if (keep.Any(k => Overlap(k, m) > maxOverlap)) continue;
                keep.Add(m);
                if (numMatches > 0 && keep.Count >= numMatches) break;
            }
            return keep;
        }

        /// <summary>
        /// Overlap is measured on axis-aligned bounding boxes, as intersection over the smaller
        /// box; HALCON measures it on each instance's smallest enclosing rectangle of arbitrary
        /// orientation.
        /// </summary>
        static double Overlap(double[] a, double[] b)
        {
            double ih = Math.Min(a[7], b[7]) - Math.Max(a[5], b[5]) + 1, iw = Math.Min(a[8], b[8]) - Math.Max(a[6], b[6]) + 1;
            if (ih <= 0 || iw <= 0) return 0;
            double aa = (a[7] - a[5] + 1) * (a[8] - a[6] + 1), ab = (b[7] - b[5] + 1) * (b[8] - b[6] + 1);
            return ih * iw / Math.Min(aa, ab);
        }

        #region Files
        internal static void WriteArrays(BinaryWriter w, IEnumerable<double[]> arrays)
        {
            var l = arrays.ToList(); w.Write(l.Count);
            foreach (var a in l) { w.Write(a.Length); foreach (var v in a) w.Write(v); }
        }
        internal static void WriteArrays(BinaryWriter w, List<XldData> xld) => WriteArrays(w, xld.SelectMany(x => new[] { x.Rows, x.Cols }));

        internal static List<double[]> ReadArrays(BinaryReader r)
        {
            int n = r.ReadInt32(); var l = new List<double[]>(n);
            for (int i = 0; i < n; i++) { var a = new double[r.ReadInt32()]; for (int j = 0; j < a.Length; j++) a[j] = r.ReadDouble(); l.Add(a); }
            return l;
        }
        internal static List<XldData> ReadXld(BinaryReader r)
        {
            var a = ReadArrays(r); var l = new List<XldData>();
            for (int i = 0; i + 1 < a.Count; i += 2) l.Add(new XldData { Rows = a[i], Cols = a[i + 1] });
            return l;
        }
        #endregion

        #region Pyramid (first channel, 2x2 mean; domain masks OR-reduced), cached per thread for the last image
        sealed class Pyr
        {
            public ImageData Key; public List<int> W = new List<int>(), H = new List<int>();
            public List<byte[]> Img = new List<byte[]>(); public List<bool[]> Dom = new List<bool[]>();
            public double GradC = -1; public List<float[]> Ux = new List<float[]>(), Uy = new List<float[]>();
        }
        [ThreadStatic] static Pyr last;

        static Pyr Get(ImageData d, int levels, double minContrast = -1)
        {
            var p = last;
            if (p == null || p.Key != d)
            {
                last = p = new Pyr { Key = d };
                p.W.Add(d.Width); p.H.Add(d.Height); p.Img.Add(d.Planes[0]);
                p.Dom.Add(d.Domain == null ? Enumerable.Repeat(true, d.Width * d.Height).ToArray() : d.Domain.ToMask(0, 0, d.Width, d.Height));
            }
            while (p.Img.Count < levels)
            {
                int k = p.Img.Count - 1, w = p.W[k], h = p.H[k];
                p.Img.Add(Down(p.Img[k], w, h, out int w2, out int h2));
                p.Dom.Add(DownMask(p.Dom[k], w, h, false));
                p.W.Add(w2); p.H.Add(h2);
            }
            if (minContrast >= 0)
            {
                if (p.GradC != minContrast) { p.GradC = minContrast; p.Ux.Clear(); p.Uy.Clear(); }
                while (p.Ux.Count < levels) { int k = p.Ux.Count; Grad(p.Img[k], p.W[k], p.H[k], minContrast, out var ux, out var uy); p.Ux.Add(ux); p.Uy.Add(uy); }
            }
            return p;
        }

        static byte[] Down(byte[] a, int w, int h, out int w2, out int h2)
        {
            w2 = w / 2; h2 = h / 2; var b = new byte[w2 * h2];
            for (int y = 0; y < h2; y++)
                for (int x = 0, i = 2 * y * w; x < w2; x++, i += 2)
                    b[y * w2 + x] = (byte)((a[i] + a[i + 1] + a[i + w] + a[i + w + 1] + 2) >> 2);
            return b;
        }

        // all = true: a coarse pixel needs all four fine pixels (templates); false: any of them (search domains).
        static bool[] DownMask(bool[] a, int w, int h, bool all)
        {
            int w2 = w / 2, h2 = h / 2; var b = new bool[w2 * h2];
            for (int y = 0; y < h2; y++)
                for (int x = 0, i = 2 * y * w; x < w2; x++, i += 2)
                    b[y * w2 + x] = all ? a[i] && a[i + 1] && a[i + w] && a[i + w + 1] : a[i] || a[i + 1] || a[i + w] || a[i + w + 1];
            return b;
        }

        // Sobel / 4 (a step of height g gives about g); unit direction where the amplitude reaches minContrast, else 0.
        static void Grad(byte[] a, int w, int h, double minC, out float[] ux, out float[] uy)
        {
            ux = new float[w * h]; uy = new float[w * h];
            for (int y = 1; y < h - 1; y++)
                for (int x = 1, i = y * w + 1; x < w - 1; x++, i++)
                {
                    float gx = (a[i - w + 1] + 2 * a[i + 1] + a[i + w + 1] - a[i - w - 1] - 2 * a[i - 1] - a[i + w - 1]) / 4f;
                    float gy = (a[i + w - 1] + 2 * a[i + w] + a[i + w + 1] - a[i - w - 1] - 2 * a[i - w] - a[i - w + 1]) / 4f;
                    float m = (float)Math.Sqrt(gx * gx + gy * gy);
                    if (m >= minC && m > 0) { ux[i] = gx / m; uy[i] = gy / m; }
                }
        }

        static List<int[]> LocalMax(float[] s, int w, int h, double thr, int max)
        {
            var c = new List<int[]>();
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    float v = s[y * w + x]; if (v < thr) continue;
                    bool ok = true;
                    for (int dy = -1; dy <= 1 && ok; dy++)
                        for (int dx = -1; dx <= 1 && ok; dx++)
                        {
                            int yy = y + dy, xx = x + dx;
                            if ((dy != 0 || dx != 0) && yy >= 0 && yy < h && xx >= 0 && xx < w)
                            { float u = s[yy * w + xx]; ok = u < v || (u == v && (dy > 0 || (dy == 0 && dx > 0))); }
                        }
                    if (ok) c.Add(new[] { y, x });
                }
            return c.OrderByDescending(p => s[p[0] * w + p[1]]).Take(max).ToList();
        }

        // Vertex offset of a parabola through (-1, a), (0, b), (1, c), within ±0.5.
        static double Parabola(double a, double b, double c)
        {
            double den = a - 2 * b + c;
            return den < 0 ? Math.Max(-0.5, Math.Min(0.5, (a - c) / (2 * den))) : 0;
        }
        #endregion

        #region NCC
        sealed class Tpl { public int W, H; public int[] Dy, Dx; public float[] T; public double ST; }

        static Tpl MakeTpl(byte[] pix, bool[] mask, int w, int h)
        {
            var t = new Tpl { W = w, H = h }; var dy = new List<int>(); var dx = new List<int>(); var v = new List<float>();
            for (int y = 0; y < h; y++) for (int x = 0; x < w; x++) if (mask[y * w + x]) { dy.Add(y); dx.Add(x); v.Add(pix[y * w + x]); }
            float mean = v.Count > 0 ? v.Average() : 0;
            t.Dy = dy.ToArray(); t.Dx = dx.ToArray(); t.T = v.Select(a => a - mean).ToArray();
            t.ST = Math.Sqrt(t.T.Sum(a => (double)a * a));
            return t;
        }

        static double Ncc(byte[] im, int b, int[] off, float[] t, double sT, bool abs)
        {
            double st = 0, si = 0, si2 = 0;
            for (int j = 0; j < off.Length; j++) { int v = im[b + off[j]]; st += t[j] * v; si += v; si2 += v * v; }
            double var = si2 - si * si / off.Length;
            if (var < 1e-6 || sT < 1e-6) return 0;
            double r = st / Math.Sqrt(var) / sT;
            return abs ? Math.Abs(r) : r;
        }

        internal static List<double[]> FindNcc(ImageData img, HNCCModel m, double minScore, int numMatches, bool sub, int numLevels)
        {
            var res = new List<double[]>();
            var tpl = new List<Tpl> { MakeTpl(m.Pix, m.Mask, m.W, m.H) };
            byte[] pix = m.Pix; bool[] mask = m.Mask; int tw = m.W, th = m.H;
            int top = 0, want = numLevels > 0 ? numLevels - 1 : m.Levels > 0 ? m.Levels - 1 : 3;
            while (top < Math.Min(want, 3) && tw / 2 >= 4 && th / 2 >= 4 && (img.Width >> (top + 1)) >= tw / 2 && (img.Height >> (top + 1)) >= th / 2)
            {
                var p2 = Down(pix, tw, th, out int w2, out int h2); var m2 = DownMask(mask, tw, th, true);
                if (m2.Count(b => b) < 16) break;
                pix = p2; mask = m2; tw = w2; th = h2; tpl.Add(MakeTpl(pix, mask, tw, th)); top++;
            }
            if (img.Width < m.W || img.Height < m.H) return res;
            var P = Get(img, top + 1);
            bool abs = m.Metric == "ignore_global_polarity";
            int[] Offs(Tpl t, int w) => t.Dy.Select((y, j) => y * w + t.Dx[j]).ToArray();
            bool InDom(int k, int y0, int x0) // reference point of placement (y0, x0) inside the level's domain
            {
                int s = 1 << k, y = (int)Math.Round(y0 + m.OrgR / s), x = (int)Math.Round(x0 + m.OrgC / s);
                return y >= 0 && x >= 0 && y < P.H[k] && x < P.W[k] && P.Dom[k][y * P.W[k] + x];
            }
            // Exhaustive at the top level.
            {
                var t = tpl[top]; int W = P.W[top], H = P.H[top]; var off = Offs(t, W); var map = new float[W * H];
                for (int i = 0; i < map.Length; i++) map[i] = -2;
                for (int y = 0; y + t.H <= H; y++)
                    for (int x = 0; x + t.W <= W; x++)
                        if (InDom(top, y, x)) map[y * W + x] = (float)Ncc(P.Img[top], y * W + x, off, t.T, t.ST, abs);
                foreach (var c in LocalMax(map, W, H, top == 0 ? minScore : 0.7 * minScore, numMatches > 0 ? 20 * numMatches : 500))
                {
                    int y = c[0], x = c[1]; double best = map[y * W + x];
                    for (int k = top - 1; k >= 0 && best > -2; k--)   // refine ±2 px around the doubled position
                    {
                        var tk = tpl[k]; int Wk = P.W[k], Hk = P.H[k]; var ok = Offs(tk, Wk); int cy = 2 * y, cx = 2 * x; best = -2;
                        for (int yy = cy - 2; yy <= cy + 2; yy++)
                            for (int xx = cx - 2; xx <= cx + 2; xx++)
                            {
                                if (yy < 0 || xx < 0 || yy + tk.H > Hk || xx + tk.W > Wk || !InDom(k, yy, xx)) continue;
                                double s = Ncc(P.Img[k], yy * Wk + xx, ok, tk.T, tk.ST, abs);
                                if (s > best) { best = s; y = yy; x = xx; }
                            }
                        if (best < (k == 0 ? minScore : 0.8 * minScore)) best = -2;
                    }
                    if (best < minScore) continue;
                    double fy = 0, fx = 0;
                    if (sub)
                    {
                        var t0 = tpl[0]; int W0 = P.W[0], H0 = P.H[0]; var o0 = Offs(t0, W0);
                        double S(int yy, int xx) => yy < 0 || xx < 0 || yy + t0.H > H0 || xx + t0.W > W0 ? best : Ncc(P.Img[0], yy * W0 + xx, o0, t0.T, t0.ST, abs);
                        fy = Parabola(S(y - 1, x), best, S(y + 1, x)); fx = Parabola(S(y, x - 1), best, S(y, x + 1));
                    }
                    res.Add(new double[] { y + fy + m.OrgR, x + fx + m.OrgC, 0, best, 0, y, x, y + m.H - 1, x + m.W - 1 });
                }
            }
            return res;
        }
        #endregion

        #region Shape
        sealed class LM { public double[] Pr, Pc, Nr, Nc; public int[] Cid; }                      // model points of one level
        sealed class RM { public int[] Off; public double[] Nr, Nc; public int Y0, Y1, X0, X1; }     // rotated, as offsets into a level

        static LM Level(HShapeModel m, int k)
        {
            int s = 1 << k; var idx = Enumerable.Range(0, m.Pr.Length).Where(i => i % s == 0).ToList();
            int n = idx.Count, step = Math.Max(1, (int)(n * 0.618));
            while (Gcd(step, n) != 1) step++;
            var ord = Enumerable.Range(0, n).Select(j => idx[(int)((long)j * step % n)]).ToArray();   // spread points so early sums are representative
            return new LM { Pr = ord.Select(i => m.Pr[i] / s).ToArray(), Pc = ord.Select(i => m.Pc[i] / s).ToArray(),
                Nr = ord.Select(i => m.Nr[i]).ToArray(), Nc = ord.Select(i => m.Nc[i]).ToArray(), Cid = ord.Select(i => m.Cid[i]).ToArray() };
        }
        static int Gcd(int a, int b) { while (b != 0) { int t = a % b; a = b; b = t; } return a; }

        // Rotation counter-clockwise as displayed: row' = cos·row − sin·col, col' = sin·row + cos·col.
        static RM Rot(LM l, double a, int w)
        {
            double co = Math.Cos(a), si = Math.Sin(a); int n = l.Pr.Length;
            var r = new RM { Off = new int[n], Nr = new double[n], Nc = new double[n], Y0 = int.MaxValue, X0 = int.MaxValue, Y1 = int.MinValue, X1 = int.MinValue };
            for (int j = 0; j < n; j++)
            {
                int y = (int)Math.Round(co * l.Pr[j] - si * l.Pc[j]), x = (int)Math.Round(si * l.Pr[j] + co * l.Pc[j]);
                r.Off[j] = y * w + x; r.Nr[j] = co * l.Nr[j] - si * l.Nc[j]; r.Nc[j] = si * l.Nr[j] + co * l.Nc[j];
                r.Y0 = Math.Min(r.Y0, y); r.Y1 = Math.Max(r.Y1, y); r.X0 = Math.Min(r.X0, x); r.X1 = Math.Max(r.X1, x);
            }
            return r;
        }

        // Mean |cos| (local) or per-contour |Σcos| / n between model normals and image gradient directions.
        // Stops early (returns -1) once the partial sum, with the unseen points scoring by greediness g, cannot reach thr.
        static double Score(RM r, LM l, float[] ux, float[] uy, int b, bool local, double thr, double g, double[] acc)
        {
            int n = r.Off.Length; double k1 = 1 - g * (1 - thr), A = thr * n - n * k1, S = 0;
            if (!local) Array.Clear(acc, 0, acc.Length);
            for (int j = 0; j < n; j++)
            {
                int i = b + r.Off[j]; double v = r.Nr[j] * uy[i] + r.Nc[j] * ux[i];
                if (local) S += Math.Abs(v);
                else { int c = l.Cid[j]; double o = acc[c]; acc[c] = o + v; S += Math.Abs(o + v) - Math.Abs(o); }
                if (S < A + (j + 1) * k1) return -1;
            }
            return S / n;
        }

        internal static List<double[]> FindShape(ImageData img, HShapeModel m, int mi, double aStart, double aExt, double minScore, int numMatches, int numLevels, double g)
        {
            var res = new List<double[]>();
            double a0 = aStart, a1 = aStart + Math.Max(0, aExt);
            if (m.AngleExtent < 2 * Math.PI - 1e-6) { a0 = Math.Max(a0, m.AngleStart); a1 = Math.Min(a1, m.AngleStart + m.AngleExtent); }
            if (a1 < a0 - 1e-9) return res;
            double ext = Math.Max(0, a1 - a0), step0 = m.AngleStep > 0 ? m.AngleStep : Math.Atan(1 / m.Rmax);
            step0 = Math.Max(step0, ext / 360);                       // at most ~360 angles at full resolution
            int top = 0, want = numLevels > 0 ? numLevels - 1 : m.Levels > 0 ? m.Levels - 1 : 4;
            while (top < Math.Min(want, 4))
            {
                int s = 2 << top;
                if (m.Pr.Length / s < 16 || m.Rmax / s < 4 || Math.Min(img.Width, img.Height) / s < 16) break;
                top++;
            }
            var P = Get(img, top + 1, m.MinContrast);
            var lms = Enumerable.Range(0, top + 1).Select(k => Level(m, k)).ToArray();
            // Every metric other than "use_polarity" is scored per point with |cos|, so
            // "ignore_global_polarity" behaves like "ignore_local_polarity"; "use_polarity" takes
            // the absolute sum per contour, so a contour with reversed contrast still scores. In
            // HALCON, "use_polarity" requires the model's contrast direction and
            // "ignore_global_polarity" allows only a reversal of the whole object.
            bool local = m.Metric != "use_polarity";
            var acc = new double[Math.Max(1, m.NumContours)];
            bool Fits(RM r, int k, int y, int x) => y + r.Y0 >= 0 && x + r.X0 >= 0 && y + r.Y1 < P.H[k] && x + r.X1 < P.W[k] && P.Dom[k][y * P.W[k] + x];
            double Clamp(double a) => Math.Max(a0, Math.Min(a1, a));

            // Exhaustive over positions and angles at the top level, best angle per position.
            int W = P.W[top], H = P.H[top];
            double stepT = step0 * (1 << top); int nA = ext > 0 ? (int)Math.Ceiling(ext / stepT) + 1 : 1;
            var map = new float[W * H]; var mapA = new double[W * H];
            for (int i = 0; i < map.Length; i++) map[i] = -1;
            double thrT = top == 0 ? minScore : 0.8 * minScore;
            for (int ai = 0; ai < nA; ai++)
            {
                double a = nA > 1 ? a0 + ext * ai / (nA - 1) : a0;
                var r = Rot(lms[top], a, W);
                for (int y = Math.Max(0, -r.Y0); y < H - Math.Max(0, r.Y1); y++)
                    for (int x = Math.Max(0, -r.X0); x < W - Math.Max(0, r.X1); x++)
                    {
                        int b = y * W + x; if (!P.Dom[top][b]) continue;
                        double s = Score(r, lms[top], P.Ux[top], P.Uy[top], b, local, thrT, g, acc);
                        if (s > map[b]) { map[b] = (float)s; mapA[b] = a; }
                    }
            }
            foreach (var c in LocalMax(map, W, H, thrT, numMatches > 0 ? 20 * numMatches : 500))
            {
                int y = c[0], x = c[1]; double a = mapA[y * W + x], best = map[y * W + x];
                for (int k = top - 1; k >= 0 && best >= 0; k--)    // refine: ±2 px around the doubled position, ±1 angle step
                {
                    int Wk = P.W[k]; double st = step0 * (1 << k), thr = k == 0 ? minScore : 0.8 * minScore;
                    int cy = 2 * y, cx = 2 * x; double ca = a; best = -1;
                    for (int j = -1; j <= 1; j++)
                    {
                        if (ext == 0 && j != 0) continue;
                        double aa = Clamp(ca + j * st); var r = Rot(lms[k], aa, Wk);
                        for (int yy = cy - 2; yy <= cy + 3; yy++)
                            for (int xx = cx - 2; xx <= cx + 3; xx++)
                            {
                                if (!Fits(r, k, yy, xx)) continue;
                                double s = Score(r, lms[k], P.Ux[k], P.Uy[k], yy * Wk + xx, local, thr, g, acc);
                                if (s > best) { best = s; y = yy; x = xx; a = aa; }
                            }
                    }
                    if (best < thr) best = -1;
                }
                if (best < minScore) continue;
                var r0 = Rot(lms[0], a, P.W[0]);
                res.Add(new double[] { y, x, a, best, mi, y + r0.Y0, x + r0.X0, y + r0.Y1, x + r0.X1 });
            }
            return res;
        }

        // Least squares: each model point looks along its normal (±2 px) for the peak of the gradient amplitude;
        // the shift and turn that best explain these normal displacements are solved for (twice).
        internal static void Refine(ImageData img, HShapeModel m, double[] match)
        {
            byte[] a = img.Planes[0]; int w = img.Width, h = img.Height;
            double Amp(int y, int x)
            {
                if (y < 1 || x < 1 || y >= h - 1 || x >= w - 1) return 0;
                int i = y * w + x;
                double gx = a[i - w + 1] + 2 * a[i + 1] + a[i + w + 1] - a[i - w - 1] - 2 * a[i - 1] - a[i + w - 1];
                double gy = a[i + w - 1] + 2 * a[i + w] + a[i + w + 1] - a[i - w - 1] - 2 * a[i - w] - a[i - w + 1];
                return Math.Sqrt(gx * gx + gy * gy) / 4;
            }
            double Bil(double r, double c)
            {
                int y = (int)Math.Floor(r), x = (int)Math.Floor(c); double fy = r - y, fx = c - x;
                return (1 - fy) * ((1 - fx) * Amp(y, x) + fx * Amp(y, x + 1)) + fy * ((1 - fx) * Amp(y + 1, x) + fx * Amp(y + 1, x + 1));
            }
            double row = match[0], col = match[1], ang = match[2];
            for (int it = 0; it < 2; it++)
            {
                var N = new double[3, 4]; int used = 0; double co = Math.Cos(ang), si = Math.Sin(ang); var s = new double[5];
                for (int i = 0; i < m.Pr.Length; i++)
                {
                    double pr = co * m.Pr[i] - si * m.Pc[i], pc = si * m.Pr[i] + co * m.Pc[i], nr = co * m.Nr[i] - si * m.Nc[i], nc = si * m.Nr[i] + co * m.Nc[i];
                    int k = 1;
                    for (int j = 0; j < 5; j++) { s[j] = Bil(row + pr + (j - 2) * nr, col + pc + (j - 2) * nc); if (s[j] > s[k]) k = j; }
                    if (k == 0 || k == 4 || s[k] < Math.Max(1, m.MinContrast)) continue;
                    double d = k - 2 + Parabola(s[k - 1], s[k], s[k + 1]);
                    var J = new[] { nr, nc, nc * pr - nr * pc, d };
                    for (int p = 0; p < 3; p++) for (int q = 0; q < 4; q++) N[p, q] += J[p] * J[q];
                    used++;
                }
                if (used < 6) return;
                for (int p = 0; p < 3; p++)   // Gauss-Jordan on [N | b]
                {
                    if (Math.Abs(N[p, p]) < 1e-9) return;
                    for (int q = 0; q < 3; q++)
                    {
                        if (q == p) continue;
                        double f = N[q, p] / N[p, p];
                        for (int c = p; c < 4; c++) N[q, c] -= f * N[p, c];
                    }
                }
                double dr = N[0, 3] / N[0, 0], dc = N[1, 3] / N[1, 1], da = N[2, 3] / N[2, 2];
                if (Math.Abs(dr) > 2 || Math.Abs(dc) > 2 || Math.Abs(da) > 0.1) return;
                row += dr; col += dc; ang += da;
            }
            match[0] = row; match[1] = col; match[2] = ang;
        }
        #endregion
    }
}
