// Stand-in for HALCON's HObject: a tuple of iconic objects (regions, images, contours), with HALCON's own-format file I/O.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HalconDotNet
{
    public partial class HObject : IDisposable
    {
        internal List<object> Items;   // each a RegionData, ImageData or XldData; null = uninitialized

        public HObject() { }
        public bool IsInitialized() => Items != null;
        internal List<object> It => Items ?? throw new InvalidOperationException(GetType().Name + " not initialized");
        public int CountObj() => It.Count;
        public void GenEmptyObj() { Items = new List<object>(); }
        public virtual void Dispose() { Items = null; }

        internal static T Make<T>(IEnumerable<object> items) where T : HObject, new() => new T { Items = items.ToList() };
        internal T Pick<T>(int index) where T : HObject, new() =>
            index >= 1 && index <= It.Count ? Make<T>(new[] { Items[index - 1] }) : throw new ArgumentOutOfRangeException(nameof(index), "SelectObj: index " + index + " of " + It.Count);

        public HObject SelectObj(int index) => Pick<HObject>(index);
        public HObject ConcatObj(HObject other) => Make<HObject>(It.Concat(other.It));
        public HObject Clone() => Make<HObject>(It);   // items are immutable: sharing them is a deep copy in effect

        /// <summary>
        /// The file format is this stub's own, so files written by HALCON fail this magic check on
        /// reading and throw InvalidDataException, and HALCON cannot read files that this stub
        /// writes.
        /// </summary>
        const string Magic = "STANDIN-HOBJ 1";

        public void WriteObject(string fileName)
        {
            if (Path.GetExtension(fileName) == "") fileName += ".hobj";
            using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            using (var w = new BinaryWriter(fs))
            {
                w.Write(Magic); w.Write(It.Count);
                foreach (var o in Items)
                {
                    if (o is RegionData r) { w.Write('R'); WriteRegion(w, r); }
                    else if (o is XldData x) { w.Write('X'); w.Write(x.Rows.Length); for (int i = 0; i < x.Rows.Length; i++) { w.Write(x.Rows[i]); w.Write(x.Cols[i]); } }
                    else
                    {
                        var d = (ImageData)o; w.Write('I'); w.Write(d.Width); w.Write(d.Height); w.Write(d.Planes.Length);
                        foreach (var p in d.Planes) w.Write(p);
                        WriteRegion(w, d.Domain);
                    }
                }
            }
        }

        public void ReadObject(string fileName)
        {
            if (!File.Exists(fileName) && File.Exists(fileName + ".hobj")) fileName += ".hobj";
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (var r = new BinaryReader(fs))
            {
                if (r.ReadString() != Magic) throw new InvalidDataException("not an object file of this library: " + fileName);
                int n = r.ReadInt32(); var l = new List<object>();
                for (int k = 0; k < n; k++)
                {
                    char t = r.ReadChar();
                    if (t == 'R') l.Add(ReadRegion(r));
                    else if (t == 'X')
                    {
                        int m = r.ReadInt32(); var x = new XldData { Rows = new double[m], Cols = new double[m] };
                        for (int i = 0; i < m; i++) { x.Rows[i] = r.ReadDouble(); x.Cols[i] = r.ReadDouble(); }
                        l.Add(x);
                    }
                    else
                    {
                        var d = new ImageData { Width = r.ReadInt32(), Height = r.ReadInt32() };
                        d.Planes = new byte[r.ReadInt32()][];
                        for (int i = 0; i < d.Planes.Length; i++) d.Planes[i] = r.ReadBytes(d.Width * d.Height);
                        d.Domain = ReadRegion(r); l.Add(d);
                    }
                }
                Items = l;
            }
        }

        static void WriteRegion(BinaryWriter w, RegionData r)
        {
            w.Write(r.Count);
            for (int i = 0; i < r.Count; i++) { w.Write(r.Rows[i]); w.Write(r.C0[i]); w.Write(r.C1[i]); }
        }

        static RegionData ReadRegion(BinaryReader r)
        {
            int n = r.ReadInt32(); var a = new int[n]; var b = new int[n]; var c = new int[n];
            for (int i = 0; i < n; i++) { a[i] = r.ReadInt32(); b[i] = r.ReadInt32(); c[i] = r.ReadInt32(); }
            return new RegionData(a, b, c);
        }
    }
}
