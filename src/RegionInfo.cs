/*
 * Holds the editable, serializable settings of one inspection region: its id, enabled flag, pose
 * offset, match settings and one parameter object per check, each derived from DefectInfo.
 * DisplayName and Browsable decide what a PropertyGrid shows. ExpandableObjectConverter lets each
 * check object unfold in the grid. XmlAttribute makes XmlSerializer write the common thresholds as
 * attributes, which the deep copy in FDarkCrack depends on.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Sense.Algorithm.Chip
{
    /// <summary>一个检测区域：编号、位置偏移与各检测项</summary>
    public class RegionInfo
    {
        /// <summary>
        /// RenderBase builds the file name region_{channel}_{id}.tif and the key channel_id from
        /// this id, so two regions of one channel with the same id read one file, and the later
        /// assignment replaces the earlier entry.
        /// </summary>
        [Browsable(false)] public int id { get; set; } = 1;
        [DisplayName("区域名称")] public string DefectName { get; set; } = "";
        [DisplayName("启用")] public bool enabled { get; set; }
        [Browsable(false)] public InspectType InsType { get; set; }
        /// <summary>区域相对模板重心的偏移(行、列、弧度)</summary>
        [DisplayName("偏移行")] public double OffsetRow { get; set; }
        [DisplayName("偏移列")] public double OffsetCol { get; set; }
        [DisplayName("偏移弧度")] public double OffsetAngle { get; set; }
        [Browsable(false)] public LocOffsetInfo OffsetDefect { get; set; } = new LocOffsetInfo();
        /// <summary>每个连通域一个匹配参数</summary>
        [Browsable(false)] public List<MatchInfo> MatchRegionInfo { get; set; } = new List<MatchInfo>();

        // 检测项 02-14
        [DisplayName("02黑点")] public HeiDianInfo HeiDianDefect { get; set; } = new HeiDianInfo();
        /// <summary>
        /// Every check object is created here, so none is null after construction. RenderBase finds
        /// the selected check by object identity, which holds because neither DefectInfo nor its
        /// subclasses override Equals.
        /// </summary>
        [DisplayName("03黑线")] public HeiXianInfo HeiXianDefect { get; set; } = new HeiXianInfo();
        [DisplayName("04FingerDJ")] public FingerDJInfo FingerDJ { get; set; } = new FingerDJInfo();
        [DisplayName("05Split")] public SplitInfo SplitDefect { get; set; } = new SplitInfo();
        [DisplayName("06CBHuan")] public CBHuanInfo CBHuanDefect { get; set; } = new CBHuanInfo();
        [DisplayName("07CBZhuTiao")] public CBZhuTiaoInfo CBZhuTiaoDefect { get; set; } = new CBZhuTiaoInfo();
        [DisplayName("08Annual")] public AnnualInfo AnnualDefect { get; set; } = new AnnualInfo();
        [DisplayName("09MesaLost")] public MesaLostInfo MesaLostDefect { get; set; } = new MesaLostInfo();
        [DisplayName("10Binary")] public BinaryInfo BinaryDefect { get; set; } = new BinaryInfo();
        [DisplayName("11PVCanLiu")] public PVCanLiuInfo PVCanLiuDefect { get; set; } = new PVCanLiuInfo();
        [DisplayName("12Straddle")] public StraddleInfo StraddleDefect { get; set; } = new StraddleInfo();
        [DisplayName("13DoubleD")] public DoubleDInfo DoubleDDefect { get; set; } = new DoubleDInfo();
        [DisplayName("14暗裂")] public DarkSplitInfo DarkSplitDefect { get; set; } = new DarkSplitInfo();
    }

    /// <summary>检测项的公共参数；通道号从1起</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DefectInfo
    {
        /// <summary>
        /// A new check starts disabled; ToString turns this flag into the text shown on the
        /// collapsed grid row.
        /// </summary>
        [XmlAttribute, DisplayName("启用")] public bool enabled { get; set; }
        /// <summary>
        /// Both channel numbers are 1-based, and a fresh check reads channel 1.
        /// </summary>
        [XmlAttribute, DisplayName("图像通道")] public int imgchannel { get; set; } = 1;
        [XmlAttribute, DisplayName("模板通道")] public int modelChannel { get; set; } = 1;
        [XmlAttribute, DisplayName("灰度下限")] public int thredown { get; set; } = 50;
        [XmlAttribute, DisplayName("灰度上限")] public int threup { get; set; } = 200;
        public override string ToString() => enabled ? "启用" : "关闭";
    }

    /// <summary>
    /// These subclasses add no members; they only give each check a type of its own.
    /// </summary>
    public class HeiDianInfo : DefectInfo { }
    public class HeiXianInfo : DefectInfo { }
    public class FingerDJInfo : DefectInfo { }
    public class SplitInfo : DefectInfo { }
    public class CBHuanInfo : DefectInfo { }
    /// <summary>thredown &lt; threpaint &lt; threup</summary>
    public class CBZhuTiaoInfo : DefectInfo
    {
        /// <summary>
        /// The default of 128 lies between the inherited defaults of 50 and 200. Nothing in this
        /// class keeps that order when values are edited.
        /// </summary>
        [XmlAttribute, DisplayName("涂覆阈值")] public int threpaint { get; set; } = 128;
    }
    public class AnnualInfo : DefectInfo { }
    public class MesaLostInfo : DefectInfo { }
    public class BinaryInfo : DefectInfo { }
    public class PVCanLiuInfo : DefectInfo { }
    public class StraddleInfo : DefectInfo { }
    public class DoubleDInfo : DefectInfo { }
    public class DarkSplitInfo : DefectInfo { }
    public class EmptyInfo : DefectInfo { }
}
