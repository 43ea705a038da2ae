using System;
using System.Collections.Generic;
using System.Drawing;
using HalconDotNet;

namespace Sense.Algorithm.Chip
{
    /// <summary>An interactive ROI in image coordinates: created at a point, sized and edited by its handles.</summary>
    public abstract class ROI
    {
        /// <summary>
        /// Index into Handles() of the grabbed handle, or -1 when none is grabbed.
        /// </summary>
        protected int active = -1;
        /// <summary>
        /// Set only by Create and cleared by Release; ROIRectangle2 reads it to size len2 while the
        /// shape is being drawn.
        /// </summary>
        protected bool creating;

        /// <summary>Starts the ROI at a point with the sizing handle grabbed.</summary>
        internal abstract void Create(double row, double col);
        /// <summary>Handle positions as (row, col) pairs.</summary>
        protected abstract List<double[]> Handles();
        protected abstract void MoveHandle(int h, double row, double col);
        /// <summary>Outline as (row, col) points, closed unless a line.</summary>
        protected abstract List<double[]> Outline();
        public abstract HRegion GetRegion();

        /// <summary>
        /// Picks the nearest handle within tol. Because the test is &lt;=, a later handle at equal
        /// distance wins. Example: handles 2 and 3 away with tol 5 picks the one at 2. When none is
        /// in range, active stays -1 and false is returned.
        /// </summary>
        internal bool Pick(double row, double col, double tol)
        {
            var hs = Handles();
            active = -1;
            double best = tol;
            for (int i = 0; i < hs.Count; i++)
            {
                double d = Math.Sqrt(Sq(hs[i][0] - row) + Sq(hs[i][1] - col));
                if (d <= best) { best = d; active = i; }
            }
            return active >= 0;
        }
        internal void Drag(double row, double col) { if (active >= 0) MoveHandle(active, row, col); }
        internal void Release() { active = -1; creating = false; }

        internal void Draw(Graphics g, Func<double, double, PointF> map, Color color)
        {
            var o = Outline();
            // Closed shapes repeat their first point, so a 4-corner rectangle draws 5 points; a
            // line draws only its two ends.
            var pts = new PointF[o.Count + (this is ROILine ? 0 : 1)];
            for (int i = 0; i < pts.Length; i++) pts[i] = map(o[i % o.Count][0], o[i % o.Count][1]);
            using (var p = new Pen(color, 1)) g.DrawLines(p, pts);
            foreach (var h in Handles())
            {
                var q = map(h[0], h[1]);
                // Each handle is drawn as a 7-pixel square centred on its mapped point.
                g.FillRectangle(Brushes.Cyan, q.X - 3, q.Y - 3, 7, 7);
            }
        }

        protected static double Sq(double v) => v * v;
        protected static double[] P(double r, double c) => new[] { r, c };
    }

    public class ROIRectangle1 : ROI
    {
        double r1, c1, r2, c2;
        /// <summary>
        /// Handle 2 is corner (r2, c2), so dragging right after Create moves that corner while (r1,
        /// c1) stays at the press point.
        /// </summary>
        internal override void Create(double row, double col) { r1 = r2 = row; c1 = c2 = col; active = 2; creating = true; }
        protected override List<double[]> Handles() =>
            new List<double[]> { P(r1, c1), P(r1, c2), P(r2, c2), P(r2, c1), P((r1 + r2) / 2, (c1 + c2) / 2) };
        /// <summary>
        /// Only the four corners form the outline; the fifth handle is the centre.
        /// </summary>
        protected override List<double[]> Outline() => Handles().GetRange(0, 4);
        protected override void MoveHandle(int h, double row, double col)
        {
            switch (h)
            {
                case 0: r1 = row; c1 = col; break;
                case 1: r1 = row; c2 = col; break;
                case 2: r2 = row; c2 = col; break;
                case 3: r2 = row; c1 = col; break;
                default:
                    // Every edge shifts by the centre's offset, so the centre lands on the cursor
                    // and the size is unchanged.
                    double dr = row - (r1 + r2) / 2, dc = col - (c1 + c2) / 2;
                    r1 += dr; r2 += dr; c1 += dc; c2 += dc; break;
            }
        }
        public override HRegion GetRegion()
        {
            var r = new HRegion();
            // Min and max keep the region valid after one corner is dragged past the opposite
            // corner.
            r.GenRectangle1(Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
            return r;
        }
    }

    /// <summary>Rotated rectangle: centre, phi (radians, counter-clockwise), half lengths.</summary>
    public class ROIRectangle2 : ROI
    {
        double row, col, phi, len1, len2;
        /// <summary>
        /// Active handle 1 is the len1 end, so the first drag sets both angle and length.
        /// </summary>
        internal override void Create(double r, double c) { row = r; col = c; phi = len1 = len2 = 0; active = 1; creating = true; }
        protected override List<double[]> Handles() => new List<double[]>
        {
            P(row, col),
            P(row - Math.Sin(phi) * len1, col + Math.Cos(phi) * len1),
            P(row - Math.Cos(phi) * len2, col - Math.Sin(phi) * len2)
        };
        /// <summary>
        /// Corners are centre plus or minus len1 along phi and len2 across it; rows subtract
        /// because image rows grow downward.
        /// </summary>
        protected override List<double[]> Outline()
        {
            var l = new List<double[]>();
            double s = Math.Sin(phi), c = Math.Cos(phi);
            foreach (var k in new[] { new[] { 1, 1 }, new[] { -1, 1 }, new[] { -1, -1 }, new[] { 1, -1 } })
                l.Add(P(row - s * len1 * k[0] - c * len2 * k[1], col + c * len1 * k[0] - s * len2 * k[1]));
            return l;
        }
        protected override void MoveHandle(int h, double r, double c)
        {
            if (h == 0) { row = r; col = c; return; }
            // Handle 2 sets len2 to the cursor's distance from the axis through the centre along
            // phi.
            double dr = r - row, dc = c - col;
            if (h == 1)
            {
                // Rows grow downward, so dr is negated. Example: dragging 10 pixels right gives
                // phi 0 and len1 10; dragging 10 up gives phi π/2.
                phi = Math.Atan2(-dr, dc);
                len1 = Math.Sqrt(dr * dr + dc * dc);
                // While creating, len2 follows half of len1, so len1 of 10 gives len2 of 5.
                if (creating) len2 = len1 / 2;
            }
            else len2 = Math.Abs(-dr * Math.Cos(phi) - dc * Math.Sin(phi));
        }
        public override HRegion GetRegion()
        {
            var r = new HRegion();
            r.GenRectangle2(row, col, phi, len1, len2);
            return r;
        }
    }

    public class ROICircle : ROI
    {
        double row, col, radius;
        internal override void Create(double r, double c) { row = r; col = c; radius = 0; active = 1; creating = true; }
        /// <summary>
        /// The radius handle sits to the right of the centre.
        /// </summary>
        protected override List<double[]> Handles() => new List<double[]> { P(row, col), P(row, col + radius) };
        protected override List<double[]> Outline()
        {
            var l = new List<double[]>();
            // 64 points spaced π/32 apart go once around the circle.
            for (int i = 0; i < 64; i++) l.Add(P(row + radius * Math.Sin(i * Math.PI / 32), col + radius * Math.Cos(i * Math.PI / 32)));
            return l;
        }
        protected override void MoveHandle(int h, double r, double c)
        {
            if (h == 0) { row = r; col = c; }
            else radius = Math.Sqrt(Sq(r - row) + Sq(c - col));
        }
        public override HRegion GetRegion()
        {
            var r = new HRegion();
            // Using at least 0.5 still yields a region for a circle created but not yet dragged.
            r.GenCircle(row, col, Math.Max(radius, 0.5));
            return r;
        }
    }

    public class ROILine : ROI
    {
        double r1, c1, r2, c2;
        /// <summary>
        /// Active handle 1 is the far end, so dragging after Create stretches the line from the
        /// press point.
        /// </summary>
        internal override void Create(double row, double col) { r1 = r2 = row; c1 = c2 = col; active = 1; creating = true; }
        protected override List<double[]> Handles() => new List<double[]> { P(r1, c1), P(r2, c2), P((r1 + r2) / 2, (c1 + c2) / 2) };
        protected override List<double[]> Outline() => Handles().GetRange(0, 2);
        protected override void MoveHandle(int h, double row, double col)
        {
            if (h == 0) { r1 = row; c1 = col; }
            else if (h == 1) { r2 = row; c2 = col; }
            else
            {
                double dr = row - (r1 + r2) / 2, dc = col - (c1 + c2) / 2;
                r1 += dr; r2 += dr; c1 += dc; c2 += dc;
            }
        }
        public override HRegion GetRegion()
        {
            var r = new HRegion();
            r.GenRegionLine(r1, c1, r2, c2);
            return r;
        }
    }
}
