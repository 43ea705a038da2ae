// Stand-in for HALCON's HDeformableModel: keeps the model contours (as a shape model) and the creation parameters.
using System;
using System.IO;
using System.Linq;

namespace HalconDotNet
{
    public class HDeformableModel : IDisposable
    {
        HShapeModel shape;
        string[] pars;

        public HDeformableModel() { }

        public void CreateLocalDeformableModelXld(HXLDCont contours, HTuple numLevels, HTuple angleStart, HTuple angleExtent, HTuple angleStep,
            double scaleRMin, HTuple scaleRMax, HTuple scaleRStep, double scaleCMin, HTuple scaleCMax, HTuple scaleCStep,
            HTuple optimization, string metric, HTuple minContrast, HTuple genParamName, HTuple genParamValue)
        {
            var s = new HShapeModel();
            // The scale ranges and generic parameters are only kept as text in pars; HALCON uses
            // them to build a model that also searches over scale and local deformation.
            s.CreateShapeModelXld(contours, numLevels, ModelMatch.Num(angleStart), ModelMatch.Num(angleExtent), angleStep, optimization, metric, (int)ModelMatch.Num(minContrast));
            shape = s;
            pars = new object[] { numLevels, angleStart, angleExtent, angleStep, scaleRMin, scaleRMax, scaleRStep, scaleCMin, scaleCMax, scaleCStep,
                optimization, metric, minContrast, genParamName, genParamValue }.Select(o => o?.ToString() ?? "").ToArray();
        }

        public void WriteDeformableModel(string fileName)
        {
            if (shape == null) throw new InvalidOperationException("deformable model not initialized");
            using (var w = new BinaryWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write)))
            {
                w.Write("STANDIN-DFM v1");
                w.Write(pars.Length); foreach (var p in pars) w.Write(p);
                ModelMatch.WriteArrays(w, shape.Contours);
                ModelMatch.WriteArrays(w, new[] { shape.Pr, shape.Pc, shape.Nr, shape.Nc });
            }
        }

        public void Dispose() { shape = null; }
    }
}
