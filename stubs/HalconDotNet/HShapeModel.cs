// Stand-in for HALCON's HShapeModel: contour points with normals about a reference point (their centroid).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HalconDotNet
{
    public class HShapeModel : IDisposable
    {
        internal List<XldData> Contours;          // the source contours relative to the origin
        internal double[] Pr, Pc, Nr, Nc;         // points (~1 px apart) relative to the origin, unit normals
        internal int[] Cid;                       // contour of each point
        internal int NumContours, Levels;         // Levels 0 = auto
        internal double AngleStart, AngleExtent, AngleStep, MinContrast, Rmax;
        internal string Metric;

        public HShapeModel() { }
        public HShapeModel(string fileName) { ReadShapeModel(fileName); }

        // XLD contours carry no polarity: "use_polarity" asks for one consistent polarity along each
        // contour (of either sign); "ignore_local_polarity" lets every point flip.
        public void CreateShapeModelXld(HXLDCont contours, HTuple numLevels, double angleStart, double angleExtent, HTuple angleStep,
            HTuple optimization, string metric, int minContrast)
        {
            // The optimization argument is never read, unlike HALCON, where it controls how far
            // model points are thinned out; here points are always resampled about 1 px apart
            // along each contour.
            if (contours?.Items == null) throw new ArgumentException("contours not initialized");
            var pts = new List<double[]>();   // row, col, nr, nc, contour
            int k = 0;
            foreach (XldData x in contours.Items)
            {
                double carry = 0; bool any = false;
                for (int i = 0; i + 1 < x.Rows.Length; i++)
                {
                    double dr = x.Rows[i + 1] - x.Rows[i], dc = x.Cols[i + 1] - x.Cols[i], len = Math.Sqrt(dr * dr + dc * dc);
                    if (len < 1e-9) continue;
                    double t = carry;
                    for (; t <= len; t += 1) pts.Add(new[] { x.Rows[i] + t * dr / len, x.Cols[i] + t * dc / len, dc / len, -dr / len, k });
                    carry = t - len; any = true;
                }
                if (any) k++;
            }
            if (pts.Count < 3) throw new ArgumentException("CreateShapeModelXld: too few contour points");
            double or = pts.Average(p => p[0]), oc = pts.Average(p => p[1]);
            Contours = contours.Items.Cast<XldData>().Select(x => new XldData { Rows = x.Rows.Select(v => v - or).ToArray(), Cols = x.Cols.Select(v => v - oc).ToArray() }).ToList();
            Pr = pts.Select(p => p[0] - or).ToArray(); Pc = pts.Select(p => p[1] - oc).ToArray();
            Nr = pts.Select(p => p[2]).ToArray(); Nc = pts.Select(p => p[3]).ToArray(); Cid = pts.Select(p => (int)p[4]).ToArray();
            NumContours = k;
            Rmax = 1; for (int i = 0; i < Pr.Length; i++) Rmax = Math.Max(Rmax, Math.Sqrt(Pr[i] * Pr[i] + Pc[i] * Pc[i]));
            Levels = (int)ModelMatch.Num(numLevels);
            AngleStart = angleStart; AngleExtent = Math.Max(0, angleExtent); AngleStep = ModelMatch.Num(angleStep);
            Metric = metric; MinContrast = minContrast;
        }

        public void SetShapeModelParam(HTuple genParamName, HTuple genParamValue)
        {
            // Only "min_contrast" is recognised, by substring match on the name, whereas HALCON's
            // set_shape_model_param also accepts other parameters such as "timeout".
            if (!genParamName.ToString().Contains("min_contrast")) throw new ArgumentException("unsupported parameter " + genParamName);
            MinContrast = genParamValue.D;
        }

        // The contours relative to the reference point at angle 0, scaled to pyramid level (1 = original).
        public HXLDCont GetShapeModelContours(int numLevel)
        {
            if (Contours == null) throw new InvalidOperationException("shape model not initialized");
            double s = 1.0 / (1 << Math.Max(0, numLevel - 1));
            return HXLDCont.FromData(Contours.Select(x => new XldData { Rows = x.Rows.Select(v => v * s).ToArray(), Cols = x.Cols.Select(v => v * s).ToArray() }));
        }

        public void WriteShapeModel(string fileName)
        {
            if (Contours == null) throw new InvalidOperationException("shape model not initialized");
            using (var w = new BinaryWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write)))
            {
                // The format is this stub's own, so shape model files written by HALCON fail the
                // header check in ReadShapeModel and throw IOException, and HALCON cannot read
                // these files.
                w.Write("STANDIN-SHM v1");
                w.Write(Levels); w.Write(AngleStart); w.Write(AngleExtent); w.Write(AngleStep); w.Write(MinContrast); w.Write(Metric);
                w.Write(NumContours); w.Write(Rmax);
                ModelMatch.WriteArrays(w, Contours);
                ModelMatch.WriteArrays(w, new[] { Pr, Pc, Nr, Nc, Cid.Select(v => (double)v).ToArray() });
            }
        }

        public void ReadShapeModel(string fileName)
        {
            using (var r = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read)))
            {
                if (r.ReadString() != "STANDIN-SHM v1") throw new IOException("not a shape model file: " + fileName);
                Levels = r.ReadInt32(); AngleStart = r.ReadDouble(); AngleExtent = r.ReadDouble(); AngleStep = r.ReadDouble();
                MinContrast = r.ReadDouble(); Metric = r.ReadString(); NumContours = r.ReadInt32(); Rmax = r.ReadDouble();
                Contours = ModelMatch.ReadXld(r);
                var a = ModelMatch.ReadArrays(r);
                Pr = a[0]; Pc = a[1]; Nr = a[2]; Nc = a[3]; Cid = a[4].Select(v => (int)v).ToArray();
            }
        }

        public void Dispose() { Contours = null; Pr = Pc = Nr = Nc = null; Cid = null; }
    }
}
