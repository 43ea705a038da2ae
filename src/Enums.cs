namespace Sense.Algorithm.Chip
{
    /// <summary>存NG小图文件夹模式</summary>
    public enum SaveNGType { 不保存, 按缺陷分类, 按工位分类 }

    /// <summary>存NG小图文件名格式</summary>
    public enum SaveNGMode { 序号, 行列号, 大图序号_行列号 }

    /// <summary>NG小图的内容</summary>
    public enum NGPartten { 原图, 标记缺陷 }

    /// <summary>计算角度模式</summary>
    public enum SortAngleType { 模板角度, 行拟合, 列拟合 }

    /// <summary>瑕疵类别(参数页签序号)</summary>
    public enum InspectType { 普通瑕疵, 特殊瑕疵 }

    /// <summary>工位(从1起，0为未知)</summary>
    public enum InspectPos { None, Pos1, Pos2, Pos3, Pos4, Pos5, Pos6, Pos7, Pos8 }

    /// <summary>颜色空间，值即 SpaceImages 的下标</summary>
    public enum ImageSpace { 原图, 灰度, R, G, B, H, S, V }
}
