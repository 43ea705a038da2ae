// Stand-in for HALCON's internal object data: run-length regions, images and contours.
using System;
using System.Collections.Generic;

namespace HalconDotNet
{
    internal sealed class RegionData
    {
        public readonly int[] Rows, C0, C1;
        public static readonly RegionData Empty = new RegionData(new int[0], new int[0], new int[0]);
        public RegionData(int[] rows, int[] c0, int[] c1) { Rows = rows; C0 = c0; C1 = c1; }

        public static RegionData FromRuns(IEnumerable<int[]> runs)
        {
            var k = new List<long>();
            foreach (var r in runs) if (r[2] >= r[1]) k.Add(Key(r[0], r[1], r[2]));
            return FromKeys(k);
        }

        // Runs packed as sortable keys (row, c0, c1 each within +-2^20).
        const int Off = 1 << 20; const long M = (1 << 21) - 1;
        internal static long Key(int r, int a, int b) => ((long)(r + Off) << 42) | ((long)(a + Off) << 21) | (long)(b + Off);

        internal static RegionData FromKeys(List<long> k)
        {
            k.Sort();
            var rs = new List<int>(k.Count); var s = new List<int>(k.Count); var e = new List<int>(k.Count);
            foreach (long x in k)
            {
                int r = (int)(x >> 42) - Off, a = (int)((x >> 21) & M) - Off, b = (int)(x & M) - Off, n = rs.Count;
                if (n > 0 && rs[n - 1] == r && a <= e[n - 1] + 1) { if (b > e[n - 1]) e[n - 1] = b; }
                else { rs.Add(r); s.Add(a); e.Add(b); }
            }
            return new RegionData(rs.ToArray(), s.ToArray(), e.ToArray());
        }

        public static RegionData FromMask(bool[] mask, int width, int height, int rowOffset, int colOffset)
        {
            var rs = new List<int>(); var s = new List<int>(); var e = new List<int>();
            for (int y = 0; y < height; y++)
            {
                int b = y * width;
                for (int x = 0; x < width; x++)
                {
                    if (!mask[b + x]) continue;
                    int x0 = x;
                    while (x + 1 < width && mask[b + x + 1]) x++;
                    rs.Add(y + rowOffset); s.Add(x0 + colOffset); e.Add(x + colOffset);
                }
            }
            return new RegionData(rs.ToArray(), s.ToArray(), e.ToArray());
        }

        public int Count => Rows.Length;
        public long Area { get { long a = 0; for (int i = 0; i < Rows.Length; i++) a += C1[i] - C0[i] + 1; return a; } }

        public bool Contains(int row, int col)
        {
            int lo = 0, hi = Rows.Length - 1;
            while (lo <= hi)
            {
                int m = (lo + hi) >> 1;
                if (Rows[m] < row || (Rows[m] == row && C1[m] < col)) lo = m + 1;
                else if (Rows[m] > row || C0[m] > col) hi = m - 1;
                else return true;
            }
            return false;
        }

        public void Bounds(out int r1, out int c1, out int r2, out int c2)
        {
            r1 = c1 = r2 = c2 = 0;
            if (Rows.Length == 0) return;
            r1 = Rows[0]; r2 = Rows[Rows.Length - 1]; c1 = int.MaxValue; c2 = int.MinValue;
            for (int i = 0; i < Rows.Length; i++) { if (C0[i] < c1) c1 = C0[i]; if (C1[i] > c2) c2 = C1[i]; }
        }

        public bool[] ToMask(int r1, int c1, int width, int height)
        {
            var m = new bool[Math.Max(0, width) * Math.Max(0, height)];
            for (int i = 0; i < Rows.Length; i++)
            {
                int y = Rows[i] - r1; if (y < 0 || y >= height) continue;
                int a = Math.Max(C0[i] - c1, 0), b = Math.Min(C1[i] - c1, width - 1);
                for (int x = a; x <= b; x++) m[y * width + x] = true;
            }
            return m;
        }
    }

    internal sealed class ImageData
    {
        public int Width, Height;
        public byte[][] Planes;
        public RegionData Domain;
    }

    internal sealed class XldData { public double[] Rows, Cols; }
}
