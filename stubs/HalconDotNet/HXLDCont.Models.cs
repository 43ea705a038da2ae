// Stand-in for HALCON's HXLDCont model operators: CreateShapeModelXld.
namespace HalconDotNet
{
    public partial class HXLDCont
    {
        public HShapeModel CreateShapeModelXld(HTuple numLevels, double angleStart, double angleExtent, HTuple angleStep,
            HTuple optimization, string metric, int minContrast)
        {
            var m = new HShapeModel();
            m.CreateShapeModelXld(this, numLevels, angleStart, angleExtent, angleStep, optimization, metric, minContrast);
            return m;
        }
    }
}
