/*
 * Holds the serialized settings of one product and its positions. ProductFileManager reads
 * MulRegions and ChannelCount from them to find files. Properties marked XmlAttribute serialize as
 * attributes; the rest serialize as elements. Per-channel lists are parallel, indexed by channel
 * from 0.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Sense.Algorithm.Chip
{
    /// <summary>一个料型(产品)的参数</summary>
    public class ProductInfo
    {
        public int id { get; set; }
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public string materialID { get; set; } = "";
        /// <summary>工位，GetPos(1) 为第一个</summary>
        public List<PositionInfo> Positions { get; set; } = new List<PositionInfo>();
        public SaveNGType SaveType { get; set; }
        public SaveNGMode SaveMode { get; set; }
        public NGPartten Partten { get; set; }
        public SortAngleType AngleType { get; set; }
        /// <summary>光源类型(BLL.ChangeProduct 记录)</summary>
        public int LightType { get; set; }
        /// <summary>去除边缘重复缺陷</summary>
        public bool ReduceRepeatEdge { get; set; }
        /// <summary>去除内部重复缺陷</summary>
        public bool ReduceRepeatInner { get; set; }
        /// <summary>缺陷检出表各检测项(按列顺序)的NG等级</summary>
        public List<NGLevelInfo> NGLevels { get; set; } = new List<NGLevelInfo>();
        /// <summary>AI缺陷类别的NG等级</summary>
        public List<NGLevelInfo> AiNGLevels { get; set; } = new List<NGLevelInfo>();

        /// <summary>工位(从1起)，不存在时为 null</summary>
        public PositionInfo GetPos(int pos) => pos >= 1 && pos <= Positions.Count ? Positions[pos - 1] : null;
    }

    /// <summary>一个工位的参数；按通道的列表下标从0起，通道号(model_channel 等)从1起</summary>
    public class PositionInfo
    {
        /// <summary>
        /// Sets how many crop files ProductFileManager tries for this position. ReadRegionFileAsync
        /// instead bounds the channel by MulRegions.Count, so the two counts need to agree.
        /// </summary>
        public int ChannelCount { get; set; } = 2;
        /// <summary>定位(粗定位/旋转)通道，从1起</summary>
        public int model_channel { get; set; } = 1;
        /// <summary>0-halcon(ncc)，1-opencv(shape)，2-halcon(shape)</summary>
        public int MatchType { get; set; }
        /// <summary>粗定位缩放：粗定位按 1/ResizeRate，精定位按 4/ResizeRate</summary>
        public int ResizeRate { get; set; } = 4;
        public double RectOffRow { get; set; }
        public double RectOffCol { get; set; }
        public double ModelZoomSize { get; set; } = 1;
        public int WaferWidth { get; set; } = 2448;
        public int WaferHeight { get; set; } = 2048;
        public int DistanceX { get; set; } = 200;
        public int DistanceY { get; set; } = 200;
        /// <summary>'@' 图名的通道文件后缀偏移</summary>
        public int SmallStartIndex { get; set; }
        public bool MergeChannel { get; set; }
        public bool MulShapeModel { get; set; }
        public bool MulRoughModel { get; set; }
        /// <summary>空位检测</summary>
        public EmptyInfo EmptyDefect { get; set; } = new EmptyInfo();

        /// <summary>晶粒(小料)行数、列数</summary>
        public double chip_row { get; set; } = 1;
        public double chip_col { get; set; } = 1;
        /// <summary>模板重心行、列、弧度</summary>
        public double model_chip_row { get; set; }
        public double model_chip_col { get; set; }
        public double model_chip_angle { get; set; }

        /// <summary>opencv 形状匹配参数</summary>
        public float angle_min { get; set; } = -10;
        /// <summary>
        /// Unlike MatchInfo, these are two bounds: the defaults give a range from -10 to 10.
        /// </summary>
        public float angle_max { get; set; } = 10;
        public float strong_thresh { get; set; } = 60;
        /// <summary>
        /// Like strong_thresh, a float with a default of 80.
        /// </summary>
        public float match_threshold { get; set; } = 80;

        /// <summary>
        /// A single mark match, kept separately from the MarkMatchs list.
        /// </summary>
        public MatchInfo MarkMatch { get; set; } = new MatchInfo();
        public List<MatchInfo> MarkMatchs { get; set; } = new List<MatchInfo>();
        public MatchInfo ChipMatch { get; set; } = new MatchInfo();
        public MatchInfo RotateMatch { get; set; } = new MatchInfo();
        public MatchInfo RoughMatch { get; set; } = new MatchInfo();
        /// <summary>每通道一个精定位参数</summary>
        public List<MatchInfo> FineMatchs { get; set; } = new List<MatchInfo>();

        /// <summary>每通道第一个精定位模板的参考位姿</summary>
        public List<double> ModelRows { get; set; } = new List<double>();
        /// <summary>
        /// Parallel to ModelRows and ModelAngles; all three need the same channel order and length.
        /// </summary>
        public List<double> ModelCols { get; set; } = new List<double>();
        public List<double> ModelAngles { get; set; } = new List<double>();
        /// <summary>每通道区域模板的重心</summary>
        public List<double> RegionModelRows { get; set; } = new List<double>();
        /// <summary>
        /// Parallel to RegionModelRows, one entry per channel.
        /// </summary>
        public List<double> RegionModelCols { get; set; } = new List<double>();
        public List<double> RegionModelAngles { get; set; } = new List<double>();
        /// <summary>多模板时 [通道][模板] 的重心</summary>
        public List<List<double>> MulRegionModelRows { get; set; } = new List<List<double>>();
        /// <summary>
        /// Outer index is the channel and inner index is the model; it lines up with
        /// MulRegionModelRows.
        /// </summary>
        public List<List<double>> MulRegionModelCols { get; set; } = new List<List<double>>();
        public List<List<double>> MulRegionModelAngles { get; set; } = new List<List<double>>();
        /// <summary>每通道 CAD 的位置与缩放</summary>
        public List<double> CadRows { get; set; } = new List<double>();
        /// <summary>
        /// Parallel to CadRows and CadAngles, one entry per channel.
        /// </summary>
        public List<double> CadCols { get; set; } = new List<double>();
        public List<double> CadAngles { get; set; } = new List<double>();
        /// <summary>
        /// A single scale for the whole position, not one per channel.
        /// </summary>
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;

        /// <summary>[通道][区域]</summary>
        public List<List<RegionInfo>> MulRegions { get; set; } = new List<List<RegionInfo>>();
    }

    /// <summary>模板匹配参数：角度为度，angleEnd 为角度范围，minScore 为百分数</summary>
    public class MatchInfo
    {
        /// <summary>
        /// The range runs from angleStart to angleStart plus angleEnd; the defaults -10 and 20
        /// cover -10 to 10 degrees.
        /// </summary>
        [XmlAttribute, DisplayName("起始角度")] public double angleStart { get; set; } = -10;
        [XmlAttribute, DisplayName("角度范围")] public double angleEnd { get; set; } = 20;
        /// <summary>
        /// Stored as a percentage, so the default is 50.
        /// </summary>
        [XmlAttribute, DisplayName("最小分数(%)")] public double minScore { get; set; } = 50;
        /// <summary>
        /// A fraction, with a default of 0.5.
        /// </summary>
        [XmlAttribute, DisplayName("最大重叠")] public double overLap { get; set; } = 0.5;
        /// <summary>
        /// Defaults to 0.
        /// </summary>
        [XmlAttribute, DisplayName("金字塔层数")] public int numLevels { get; set; }
        [XmlAttribute, DisplayName("贪婪度")] public double greediness { get; set; } = 0.9;
        [XmlAttribute, DisplayName("最小对比度")] public int contrast { get; set; } = 10;
        [XmlAttribute, DisplayName("颜色空间")] public ImageSpace imgspace { get; set; }
        [XmlAttribute, DisplayName("阈值定位")] public bool useThreshold { get; set; }
        /// <summary>
        /// Together with threUp it gives the default band 128 to 255 used when useThreshold is set.
        /// </summary>
        [XmlAttribute, DisplayName("阈值下限")] public double threDown { get; set; } = 128;
        [XmlAttribute, DisplayName("阈值上限")] public double threUp { get; set; } = 255;
    }

    /// <summary>一类缺陷的NG等级</summary>
    public class NGLevelInfo
    {
        [XmlAttribute] public string Name { get; set; } = "";
        /// <summary>
        /// Every new entry starts at level 1.
        /// </summary>
        [XmlAttribute] public int Level { get; set; } = 1;
    }

    /// <summary>模板在区域中的参考位姿(弧度)</summary>
    public class ModelInfo
    {
        /// <summary>
        /// Row and column are in pixels; ModelAngle is in radians.
        /// </summary>
        [XmlAttribute] public double ModelRow { get; set; }
        [XmlAttribute] public double ModelColumn { get; set; }
        [XmlAttribute] public double ModelAngle { get; set; }
    }

    /// <summary>一个区域的 LD 偏移模板设置</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LocOffsetInfo
    {
        /// <summary>
        /// Both counts default to 1 while the lists start empty, so a count and its list length can
        /// differ until the lists are filled.
        /// </summary>
        public int modelCount1 { get; set; } = 1;
        public int modelCount2 { get; set; } = 1;
        public List<ModelInfo> ModelInfos1 { get; set; } = new List<ModelInfo>();
        public List<ModelInfo> ModelInfos2 { get; set; } = new List<ModelInfo>();
        /// <summary>
        /// Match settings for the first model set; matchInfo2 serves the second set.
        /// </summary>
        public MatchInfo matchInfo1 { get; set; } = new MatchInfo();
        public MatchInfo matchInfo2 { get; set; } = new MatchInfo();
    }
}
