// Stand-in for HALCON's HHomMat2D: a 2D affine matrix with x = row, y = column.
using System;

namespace HalconDotNet
{
    public partial class HHomMat2D
    {
        // row' = M[0]*row + M[1]*col + M[2]; col' = M[3]*row + M[4]*col + M[5]
        internal double[] M = { 1, 0, 0, 0, 1, 0 };

        public HHomMat2D() { }
        public HHomMat2D(HTuple homMat2D) { if (homMat2D.Length == 6) M = homMat2D.Ds(); }

        public void HomMat2dIdentity() { M = new double[] { 1, 0, 0, 0, 1, 0 }; }

        // This matrix followed by a scaling about the fixed point (px, py).
        public HHomMat2D HomMat2dScale(double sx, double sy, double px, double py) =>
            Then(new[] { sx, 0, px - sx * px, 0, sy, py - sy * py });

        // Rotation by angle2 - angle1 (counter-clockwise as displayed) about (row1, column1), then moved onto (row2, column2).
        public void VectorAngleToRigid(double row1, double column1, double angle1, double row2, double column2, double angle2)
        {
            double c = Math.Cos(angle2 - angle1), s = Math.Sin(angle2 - angle1);
            M = new[] { c, -s, row2 - (c * row1 - s * column1), s, c, column2 - (s * row1 + c * column1) };
        }

        HHomMat2D Then(double[] a) => new HHomMat2D
        {
            M = new[] { a[0] * M[0] + a[1] * M[3], a[0] * M[1] + a[1] * M[4], a[0] * M[2] + a[1] * M[5] + a[2],
                        a[3] * M[0] + a[4] * M[3], a[3] * M[1] + a[4] * M[4], a[3] * M[2] + a[4] * M[5] + a[5] }
        };

        internal void Apply(double r, double c, out double r2, out double c2) { r2 = M[0] * r + M[1] * c + M[2]; c2 = M[3] * r + M[4] * c + M[5]; }

        internal HHomMat2D Inverse()
        {
            double det = M[0] * M[4] - M[1] * M[3];
            if (Math.Abs(det) < 1e-15) throw new InvalidOperationException("matrix not invertible");
            double a = M[4] / det, b = -M[1] / det, d = -M[3] / det, e = M[0] / det;
            return new HHomMat2D { M = new[] { a, b, -(a * M[2] + b * M[5]), d, e, -(d * M[2] + e * M[5]) } };
        }
    }
}
