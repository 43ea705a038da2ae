/*
 * Carries the input and output of one inspection of a large image: the images per channel, the
 * marks found and the units grouped by row. Each unit's SmallInfo holds its pose and nested
 * pass/fail flags. ResultInfo owns the Halcon images and defect regions it holds and releases them
 * in Dispose.
 */
using System;
using System.Collections.Generic;
using HalconDotNet;

namespace Sense.Algorithm.Chip
{
    /// <summary>一个小图(单元)的位置与检测结果</summary>
    public class SmallInfo
    {
        /// <summary>行号(从1起)、行内序号(从1起)</summary>
        public int RowIndex, ColIndex;
        /// <summary>单元在大图中的位置(定位模板参考点)与角度(弧度)、匹配分数</summary>
        public double Row, Col, Angle, Score;
        /// <summary>[通道][区域][检测项]，false 为缺陷</summary>
        public List<List<List<bool>>> RegionResult = new List<List<List<bool>>>();
        /// <summary>每个通道的缺陷像素(可为空)</summary>
        public List<HRegion> DefectRegions = new List<HRegion>();
        public bool IsNG
        {
            get
            {
                // Any false entry in any region of any channel makes the unit NG; a unit with no
                // results is not NG.
                foreach (var ch in RegionResult) foreach (var r in ch) if (r.Contains(false)) return true;
                return false;
            }
        }
    }

    /// <summary>一行单元</summary>
    public class RowInfo
    {
        public List<SmallInfo> SmallInfos = new List<SmallInfo>();
    }

    /// <summary>缺陷统计表的一行</summary>
    public class RegionDispInfo
    {
        public string Name { get; set; }
        public List<int> DefectCounts { get; set; } = new List<int>();
    }

    /// <summary>一次检测(一张大图的所有通道)的输入与结果</summary>
    public class ResultInfo : IDisposable
    {
        public int BigIndex;
        public List<string> ImgFiles;
        public List<HImage> Imgs;
        public bool needShow;
        public string WaferTitle;
        public bool IsCenter;
        public string CmdIndex;
        public InspectPos Pos;
        /// <summary>处理总耗时、定位耗时(ms)</summary>
        public long ProcTime, FindTime;
        public bool ProcDone;
        /// <summary>找到的Mark</summary>
        public List<SmallInfo> SmallMark;
        /// <summary>按行(从1起)分组的单元</summary>
        public Dictionary<int, RowInfo> SmallsByRow;
        /// <summary>[通道][颜色空间]：原图、灰度、R、G、B、H、S、V(单通道图只有前两项)</summary>
        public List<List<HImage>> SpaceImgs;
        /// <summary>AI检测结果(本工具无AI，为空)</summary>
        public List<HRegion> AIDetects;

        public void Dispose()
        {
            // The lists are nulled afterwards, so a second call finds nothing to dispose.
            if (Imgs != null) foreach (var i in Imgs) i?.Dispose();
            if (SpaceImgs != null) foreach (var l in SpaceImgs) foreach (var i in l) i?.Dispose();
            if (SmallsByRow != null)
                foreach (var r in SmallsByRow.Values) foreach (var s in r.SmallInfos) foreach (var d in s.DefectRegions) d?.Dispose();
            Imgs = null; SpaceImgs = null; SmallsByRow = null; SmallMark = null;
        }
    }
}
