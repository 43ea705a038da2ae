// Stand-in for HALCON's HOperatorSet and HMisc (the one operator the program calls procedurally).
using System;

namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        public static void AngleLx(HTuple row1, HTuple column1, HTuple row2, HTuple column2, out HTuple angle) =>
            angle = HMisc.AngleLx(row1, column1, row2, column2);
    }

    public static partial class HMisc
    {
        // Angle of the line (row1,col1)->(row2,col2) to the column axis, counter-clockwise as displayed, in [-pi, pi).
        public static HTuple AngleLx(HTuple row1, HTuple column1, HTuple row2, HTuple column2) =>
            HTuple.Zip(HTuple.Zip(row1, column1, (a, b) => new[] { HTuple.Num(a), HTuple.Num(b) }), HTuple.Zip(row2, column2, (a, b) => new[] { HTuple.Num(a), HTuple.Num(b) }), (p, q) =>
            {
                var s = (double[])p; var e = (double[])q;
                double a = Math.Atan2(s[0] - e[0], e[1] - s[1]);
                return a >= Math.PI ? a - 2 * Math.PI : a;
            });
    }
}
