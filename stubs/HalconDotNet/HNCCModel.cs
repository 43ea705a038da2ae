// Stand-in for HALCON's HNCCModel: a gray-value template (its own pixels and mask) with a reference point.
using System;
using System.IO;

namespace HalconDotNet
{
    public class HNCCModel : IDisposable
    {
        internal int W, H, Levels;         // template box size; pyramid levels (0 = auto)
        internal byte[] Pix;               // W*H gray values of the box
        internal bool[] Mask;              // W*H: pixel belongs to the template
        internal double OrgR, OrgC;        // reference point (domain centroid) relative to the box
        internal double AngleStart, AngleExtent;
        internal string Metric;

        public HNCCModel() { }

        internal void Check() { if (Pix == null) throw new InvalidOperationException("NCC model not initialized"); }

        public void WriteNccModel(string fileName)
        {
            Check();
            using (var w = new BinaryWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write)))
            {
                w.Write("STANDIN-NCM v1");
                w.Write(W); w.Write(H); w.Write(Levels); w.Write(OrgR); w.Write(OrgC); w.Write(AngleStart); w.Write(AngleExtent); w.Write(Metric);
                w.Write(Pix);
                foreach (var m in Mask) w.Write(m);
            }
        }

        public void ReadNccModel(string fileName)
        {
            using (var r = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read)))
            {
                if (r.ReadString() != "STANDIN-NCM v1") throw new IOException("not an NCC model file: " + fileName);
                W = r.ReadInt32(); H = r.ReadInt32(); Levels = r.ReadInt32(); OrgR = r.ReadDouble(); OrgC = r.ReadDouble();
                AngleStart = r.ReadDouble(); AngleExtent = r.ReadDouble(); Metric = r.ReadString();
                Pix = r.ReadBytes(W * H);
                Mask = new bool[W * H];
                for (int i = 0; i < Mask.Length; i++) Mask[i] = r.ReadBoolean();
            }
        }

        public void Dispose() { Pix = null; Mask = null; }
    }
}
