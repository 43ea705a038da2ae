// Stand-in for HALCON's HTuple (control tuple of integers, doubles and strings) and its element accessor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace HalconDotNet
{
    public partial class HTuple : IDisposable
    {
        internal List<object> V;   // each a long, double or string

        public HTuple() { V = new List<object>(); }
        public HTuple(int v) : this((object)(long)v) { }
        public HTuple(long v) : this((object)v) { }
        public HTuple(float v) : this((object)(double)v) { }
        public HTuple(double v) : this((object)v) { }
        public HTuple(string v) : this((object)v) { }
        public HTuple(HTuple t) { V = new List<object>(t.V); }
        HTuple(object v) { V = new List<object> { v }; }
        internal HTuple(IEnumerable<object> v) { V = v.ToList(); }
        internal static HTuple Of(IEnumerable<double> v) => new HTuple(v.Select(x => (object)x));
        internal static HTuple Of(IEnumerable<long> v) => new HTuple(v.Select(x => (object)x));

        public int Length => V.Count;
        public int TupleLength() => V.Count;
        public double D => Num(First);
        object First => V.Count > 0 ? V[0] : throw new InvalidOperationException("empty tuple");

        public HTupleElements this[int i]
        {
            get => i >= 0 && i < V.Count ? new HTupleElements(V[i]) : throw new IndexOutOfRangeException("tuple index " + i);
            set { while (V.Count <= i) V.Add(0L); V[i] = value.O; }
        }

        public HTuple TupleRad() => Map(x => Num(x) * Math.PI / 180);
        public HTuple TupleDeg() => Map(x => Num(x) * 180 / Math.PI);
        public HTuple TupleMin() => new HTuple(First is string ? V.Min(x => (string)x) : V.OrderBy(Num).First());
        HTuple Map(Func<object, double> f) => Of(V.Select(f));

        internal static double Num(object o) => o is long l ? l : o is double d ? d : throw new InvalidCastException("tuple element is a string");
        internal double[] Ds() => V.Select(Num).ToArray();

        internal static HTuple Zip(HTuple a, HTuple b, Func<object, object, object> f)
        {
            int n = a.Length == 1 ? b.Length : b.Length == 1 ? a.Length : a.Length == b.Length ? a.Length : throw new ArgumentException("tuple lengths differ");
            if (a.Length == 0 || b.Length == 0) return new HTuple();
            return new HTuple(Enumerable.Range(0, n).Select(i => f(a.V[a.Length == 1 ? 0 : i], b.V[b.Length == 1 ? 0 : i])));
        }
        static object Arith(object x, object y, Func<long, long, long> li, Func<double, double, double> db) =>
            x is long a && y is long b ? li(a, b) : (object)db(Num(x), Num(y));

        // With a string operand the result is one string of both tuples' text (HALCON would concatenate element-wise);
        // the program uses this only to build display text such as "(" + region.Area + ")".
        public static HTuple operator +(HTuple a, HTuple b) => a.V.Concat(b.V).Any(x => x is string) ? new HTuple(a.ToString() + b.ToString())
            : Zip(a, b, (x, y) => Arith(x, y, (p, q) => p + q, (p, q) => p + q));
        public static HTuple operator -(HTuple a, HTuple b) => Zip(a, b, (x, y) => Arith(x, y, (p, q) => p - q, (p, q) => p - q));
        public static HTuple operator *(HTuple a, HTuple b) => Zip(a, b, (x, y) => Arith(x, y, (p, q) => p * q, (p, q) => p * q));
        public static HTuple operator /(HTuple a, HTuple b) => Zip(a, b, (x, y) => Arith(x, y, (p, q) => p / q, (p, q) => p / q));

        // Lexicographic comparison as HALCON's tuple comparisons: safe on empty tuples.
        static int Cmp(HTuple a, HTuple b)
        {
            for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
            {
                object x = a.V[i], y = b.V[i];
                int c = x is string s ? (y is string t ? string.CompareOrdinal(s, t) : 1) : y is string ? -1 : Num(x).CompareTo(Num(y));
                if (c != 0) return c;
            }
            return a.Length.CompareTo(b.Length);
        }
        public static bool operator <(HTuple a, HTuple b) => Cmp(a, b) < 0;
        public static bool operator >(HTuple a, HTuple b) => Cmp(a, b) > 0;
        public static bool operator <=(HTuple a, HTuple b) => Cmp(a, b) <= 0;
        public static bool operator >=(HTuple a, HTuple b) => Cmp(a, b) >= 0;

        public static implicit operator HTuple(int v) => new HTuple(v);
        public static implicit operator HTuple(long v) => new HTuple(v);
        public static implicit operator HTuple(double v) => new HTuple(v);
        public static implicit operator HTuple(string v) => new HTuple(v);
        public static implicit operator double(HTuple t) => t.D;
        public static implicit operator string(HTuple t) => Str(t.First);

        internal static string Str(object o) => o is double d ? d.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(o, CultureInfo.InvariantCulture);
        public override string ToString() => V.Count == 1 ? Str(V[0]) : "[" + string.Join(", ", V.Select(Str)) + "]";
        public void Dispose() { }
    }

    public sealed class HTupleElements
    {
        internal readonly object O;
        internal HTupleElements(object o) { O = o; }
        public double D => HTuple.Num(O);
        public static implicit operator double(HTupleElements e) => e.D;
        public static implicit operator HTupleElements(int v) => new HTupleElements((long)v);
        public static implicit operator HTupleElements(long v) => new HTupleElements(v);
        public static implicit operator HTupleElements(double v) => new HTupleElements(v);
        public static implicit operator HTupleElements(string v) => new HTupleElements(v);
        public override string ToString() => HTuple.Str(O);
    }
}
