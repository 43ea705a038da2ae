/*
 * Estimates wafer rotation from shape-model matches. CalAngle loads the station's rotation model,
 * finds all instances and groups them into rows or columns through InspectEngine.GroupRows. It
 * then either takes the median match angle or fits a line through the longest row or column with
 * LineAngle. Results are reported through out parameters, and failures return 0 with a message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using HalconDotNet;

namespace Sense.Algorithm.Chip
{
    public static class ImgProcUtil
    {
        /// <summary>
        /// 用工位的旋转模板(rotate.shm，RotateMatch 参数)在图中找所有匹配，按产品的 AngleType 计算晶圆角度(度，逆时针为正)：
        /// 模板角度取匹配角度的中值，行拟合/列拟合取点数最多的一行/一列的拟合直线角度。
        /// showTest 时 result 带上图像与匹配。
        /// </summary>
        public static double CalAngle(ProductInfo product, HImage img, out ResultInfo result, out string msg, int pos = 1, bool allRows = false)
        {
            var sw = Stopwatch.StartNew();
            result = new ResultInfo { IsCenter = true, Pos = (InspectPos)pos };
            PositionInfo p = product?.GetPos(pos);
            // A missing product, station or image, or a missing model file, returns 0 with only
            // msg explaining why.
            if (p == null || img == null) { msg = "产品或图片为空"; return 0; }
            string file = InspectEngine.PosDir(product, pos, BLL.IsHost) + "rotate.shm";
            if (!File.Exists(file)) { msg = "旋转模板不存在：" + file; return 0; }
            var model = new HShapeModel();
            model.ReadShapeModel(file);
            MatchInfo info = p.RotateMatch;
            model.SetShapeModelParam("min_contrast", info.contrast);
            // Angle limits go from degrees to radians and minScore from percent to 0–1; asking for
            // 0 matches means all.
            InspectEngine.Space(img, info.imgspace).FindShapeModel(model, new HTuple(info.angleStart).TupleRad(), new HTuple(info.angleEnd).TupleRad(), (double)info.minScore / 100, 0, info.overLap, "least_squares_very_high", info.numLevels, info.greediness, out HTuple rows, out HTuple cols, out HTuple angles, out HTuple scores);
            model.Dispose();
            result.FindTime = sw.ElapsedMilliseconds;
            var units = new List<SmallInfo>();
            for (int i = 0; i < rows.TupleLength(); i++)
                units.Add(new SmallInfo { Row = rows[i].D, Col = cols[i].D, Angle = angles[i].D, Score = scores[i].D });
            Dictionary<int, RowInfo> byRow = InspectEngine.GroupRows(units, false);

            double deg = 0;
            if (units.Count == 0) msg = "未找到旋转模板";
            else if (product.AngleType == SortAngleType.模板角度)
            {
                List<double> a = units.Select(u => u.Angle * 180 / Math.PI).OrderBy(x => x).ToList();
                // Median of the sorted angles in degrees; with an even count the upper middle is
                // taken, e.g. [-0.3, -0.1, 0.2, 0.4] gives 0.2.
                deg = a[a.Count / 2];
                msg = $"找到{units.Count}个匹配，取模板角度中值";
            }
            else
            {
                bool byCol = product.AngleType == SortAngleType.列拟合;
                // Only rows or columns with at least two matches can give a line; the longest
                // comes first.
                List<List<SmallInfo>> lines = InspectEngine.GroupRows(units, byCol).Values.Select(r => r.SmallInfos).Where(l => l.Count > 1).OrderByDescending(l => l.Count).ToList();
                if (lines.Count == 0) msg = $"找到{units.Count}个匹配，没有两个以上匹配的{(byCol ? "列" : "行")}";
                else
                {
                    deg = LineAngle(lines[0], byCol);
                    msg = $"找到{units.Count}个匹配，{lines.Count}{(byCol ? "列" : "行")}，用最长的一{(byCol ? "列" : "行")}({lines[0].Count}个)拟合";
                }
            }
            if (AppCfg.Cfg != null && AppCfg.Cfg.showTest)
            {
                HImage show = img.Clone() as HImage;
                // One clone is repeated for every channel slot, so all entries are the same image
                // object.
                result.Imgs = Enumerable.Repeat(show, Math.Max(p.ChannelCount, p.model_channel)).ToList();
                result.SmallsByRow = byRow;
            }
            result.ProcTime = sw.ElapsedMilliseconds;
            result.ProcDone = true;
            return deg;
        }

        /// <summary>最小二乘直线的角度(度)：行方向相对水平、列方向相对竖直，逆时针为正</summary>
        static double LineAngle(List<SmallInfo> pts, bool byCol)
        {
            // Centred sums give the least-squares slope; e.g. a row at (row, col) (100, 0), (98,
            // 100), (96, 200) gives src = -400, scc = 20000, slope -0.02 and +1.15 degrees, the
            // sign flipped because rows grow downward.
            double mr = pts.Average(s => s.Row), mc = pts.Average(s => s.Col), srr = 0, scc = 0, src = 0;
            foreach (SmallInfo s in pts)
            {
                srr += (s.Row - mr) * (s.Row - mr);
                scc += (s.Col - mc) * (s.Col - mc);
                src += (s.Row - mr) * (s.Col - mc);
            }
            // 行：row 随 col 的斜率；列：col 随 row 的斜率
            return byCol ? Math.Atan(src / srr) * 180 / Math.PI : -Math.Atan(src / scc) * 180 / Math.PI;
        }
    }
}
