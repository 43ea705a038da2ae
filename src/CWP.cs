// A plain inspection engine written for this tool (BLL.CWP): it finds the units with the saved locating model,
// places each saved region on each unit and runs every enabled check as a grey-range test. Nothing else.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using HalconDotNet;

namespace Sense.Algorithm.Chip
{
    /// <summary>检测引擎：Init 载入产品的模板与区域文件，AddShmImg 排队，工作线程检测后在调用线程(界面)触发 InspectDoneEvent</summary>
    public class InspectEngine
    {
        /// <summary>一个工位载入的文件</summary>
        class PosFiles
        {
            /// <summary>
            /// Stored even when the file is missing, so the error message can name it.
            /// </summary>
            public string ModelFile;
            public HShapeModel Model;
            /// <summary>
            /// One entry per MarkMatchs item, in order: an HShapeModel, an HNCCModel, or null when
            /// neither file exists.
            /// </summary>
            public List<object> Marks = new List<object>();
            /// <summary>键 "通道_区域id"</summary>
            public Dictionary<string, HRegion> Regions = new Dictionary<string, HRegion>();
        }

        /// <summary>本次检测使用的产品</summary>
        public ProductInfo CurrProduct { get; set; }
        /// <summary>排队与正在处理的命令(处理完成后移除)</summary>
        public ConcurrentQueue<ICmd> CmdResults { get; } = new ConcurrentQueue<ICmd>();

        /// <summary>
        /// Counts queued commands: AddShmImg releases once per enqueue, and the worker waits once
        /// per command.
        /// </summary>
        readonly SemaphoreSlim signal = new SemaphoreSlim(0);
        Thread worker;
        int runs;
        /// <summary>
        /// The isHost of the current load; a product other than the loaded one is read again with
        /// this value.
        /// </summary>
        bool host;
        /// <summary>Init 载入的产品与各工位文件(整体替换，工作线程只读)</summary>
        Tuple<ProductInfo, Dictionary<int, PosFiles>> loaded;

        #region 初始化
        public void Init(ProductInfo product, bool reload = true, bool isHost = false)
        {
            CurrProduct = product;
            if (product == null) { AppLog.Error("检测引擎初始化：产品为空"); return; }
            // Without reload, a call for the same product instance and host mode keeps the loaded
            // files. The test is by reference, so an equal copy still reloads.
            if (!reload && loaded?.Item1 == product && host == isHost) return;
            host = isHost;
            // The product and its files are replaced as one reference, so the worker thread always
            // sees a matching pair.
            loaded = Tuple.Create(product, Load(product, isHost));
        }

        /// <summary>
        /// Host mode keys the folder by material number under AlgorithmConfig, otherwise by product
        /// id; for example, id 3 and position 2 give "3/Pos2/".
        /// </summary>
        public static string PosDir(ProductInfo p, int pos, bool isHost) =>
            (isHost ? $"AlgorithmConfig/{p.materialID}" : p.id.ToString()) + $"/Pos{pos}/";

        /// <summary>The letter that names channel ch (from 0) in file names: a, b, c ...</summary>
        public static string Letter(int ch) => ((char)('a' + ch)).ToString();

        static Dictionary<int, PosFiles> Load(ProductInfo p, bool isHost)
        {
            var res = new Dictionary<int, PosFiles>();
            // Mark shape models live in the product root and are shared by all positions; NCC mark
            // models are per position. When both exist, the root shape model wins.
            string root = isHost ? $"AlgorithmConfig/{p.materialID}/" : $"{p.id}/";
            for (int n = 1; n <= p.Positions.Count; n++)
            {
                PositionInfo pos = p.GetPos(n);
                string dir = PosDir(p, n, isHost);
                // model_channel is 1-based, so channel 1 gives "small_a.shm" in the position
                // folder.
                var f = new PosFiles { ModelFile = dir + "small_" + Letter(pos.model_channel - 1) + ".shm" };
                try
                {
                    if (File.Exists(f.ModelFile)) { f.Model = new HShapeModel(); f.Model.ReadShapeModel(f.ModelFile); }
                    for (int k = 1; k <= pos.MarkMatchs.Count; k++)
                    {
                        string shm = root + $"smallmark{k}.shm", ncm = dir + $"smallmark_{k}.ncm";
                        object m = null;
                        if (File.Exists(shm)) m = new HShapeModel(shm);
                        else if (File.Exists(ncm)) { var nm = new HNCCModel(); nm.ReadNccModel(ncm); m = nm; }
                        f.Marks.Add(m);
                    }
                    for (int c = 0; c < pos.MulRegions.Count; c++)
                        foreach (RegionInfo r in pos.MulRegions[c])
                        {
                            string file = dir + $"region_{c}_{r.id}.tif";
                            // A missing region file skips that region. It is logged only when the
                            // region is enabled, and Check then leaves the region's result list
                            // empty.
                            if (!File.Exists(file)) { if (r.enabled) AppLog.Debug($"工位{n}通道{c + 1}区域{r.id}：区域文件不存在，不检测"); continue; }
                            var reg = new HRegion();
                            reg.ReadRegion(file);
                            // Union1 merges all parts of the stored region into one, keyed with a
                            // 0-based channel, for example "0_5".
                            f.Regions[c + "_" + r.id] = reg.Union1();
                        }
                }
                catch (Exception e) { AppLog.Error($"工位{n}模板/区域文件读取失败：{e.Message}"); }
                // A read error stops the rest of that position's files but still stores what was
                // read, so every position 1..Count has an entry.
                res[n] = f;
            }
            return res;
        }
        #endregion

        #region 队列
        /// <summary>排队检测；完成后在调用线程的同步上下文上触发 cmd.InspectDoneEvent</summary>
        public void AddShmImg(ICmd cmd)
        {
            // Captures the caller's synchronization context, so completion is raised back there;
            // it is null on a thread without one.
            cmd.Ctx = SynchronizationContext.Current;
            CmdResults.Enqueue(cmd);
            // The lock ensures only one worker thread is ever started, even when commands arrive
            // from several threads.
            lock (signal)
            {
                if (worker == null)
                {
                    worker = new Thread(Loop) { IsBackground = true, Name = "CWP" };
                    worker.Start();
                }
            }
            // Released after the enqueue, so the wake-up for this command always finds it in the
            // queue.
            signal.Release();
        }

        void Loop()
        {
            while (true)
            {
                signal.Wait();
                // The command stays at the head of the queue while it runs, so CmdResults also
                // shows the command in progress.
                if (!CmdResults.TryPeek(out ICmd cmd)) continue;
                ResultInfo r = cmd.result;
                try { Run(cmd, r); }
                catch (Exception e) { AppLog.Error($"检测异常{cmd.CmdIndex}：{e}"); }
                // ProcDone is set even when Run threw, so code polling the result is not left
                // waiting.
                if (r != null) r.ProcDone = true;
                CmdResults.TryDequeue(out _);
                int n = Interlocked.Increment(ref runs);
                SendOrPostCallback raise = _ =>
                {
                    try { cmd.RaiseDone(n, r); }
                    catch (Exception e) { AppLog.Error("检测完成事件处理异常：" + e); }
                };
                // With no captured context, the event is raised on the worker thread; exceptions
                // from handlers are logged and never end the loop.
                if (cmd.Ctx != null) cmd.Ctx.Post(raise, null); else raise(null);
            }
        }
        #endregion

        #region 检测
        void Run(ICmd cmd, ResultInfo r)
        {
            var sw = Stopwatch.StartNew();
            if (string.IsNullOrEmpty(r.CmdIndex)) r.CmdIndex = cmd.CmdIndex;
            // Row and mark lists are reset first, so an early return leaves empty results rather
            // than ones from a previous run.
            r.SmallsByRow = new Dictionary<int, RowInfo>();
            r.SmallMark = new List<SmallInfo>();
            try
            {
                // A product carried by the command overrides CurrProduct for this run only.
                string why = Inspect(r, cmd.NewProduct ?? CurrProduct);
                if (why != null) AppLog.Error($"检测{r.CmdIndex}结束：{why}");
            }
            finally { r.ProcTime = sw.ElapsedMilliseconds; }
        }

        /// <summary>检测一张大图，返回提前结束的原因(正常完成为 null)</summary>
        string Inspect(ResultInfo r, ProductInfo p)
        {
            if (p == null) return "产品为空";
            // Out-of-range positions, including None (0), fall back to position 1.
            int pn = (int)r.Pos >= 1 && (int)r.Pos <= p.Positions.Count ? (int)r.Pos : 1;
            PositionInfo pos = p.GetPos(pn);
            if (pos == null) return "工位不存在";
            if (r.Imgs == null) r.Imgs = new List<HImage>();
            // Images already present and initialized are kept, and empty slots are filled from
            // ImgFiles by index. The first missing file ends the inspection.
            for (int i = 0; r.ImgFiles != null && i < r.ImgFiles.Count; i++)
            {
                if (r.Imgs.Count <= i) r.Imgs.Add(null);
                if (r.Imgs[i] != null && r.Imgs[i].IsInitialized()) continue;
                if (!File.Exists(r.ImgFiles[i])) return "图片不存在：" + r.ImgFiles[i];
                r.Imgs[i] = new HImage(r.ImgFiles[i]);
            }
            // Every channel of the position needs an initialized image; images beyond ChannelCount
            // are allowed.
            if (r.Imgs.Count < pos.ChannelCount || r.Imgs.Take(pos.ChannelCount).Any(i => i == null || !i.IsInitialized()))
                return $"图片不足{pos.ChannelCount}个通道";
            if (r.needShow) r.SpaceImgs = r.Imgs.Select(Spaces).ToList();

            // Read once, so a concurrent Init cannot swap the product between the check and the
            // lookup.
            var l = loaded;
            // Files loaded by Init are reused only for the same product id; any other product is
            // read from disk on every call.
            PosFiles f = l != null && l.Item1.id == p.id && l.Item2.ContainsKey(pn) ? l.Item2[pn] : Load(p, host)[pn];
            int mc = Math.Max(0, Math.Min(pos.ChannelCount - 1, pos.model_channel - 1));
            // Marks are searched before the model check, so they are reported even when locating
            // fails.
            FindMarks(r, pos, f, r.Imgs[mc]);

            if (f.Model == null) return "定位模板不存在：" + f.ModelFile;
            if (pos.FineMatchs.Count <= mc) return $"通道{mc + 1}没有精定位参数";
            var sw = Stopwatch.StartNew();
            MatchInfo info = pos.FineMatchs[mc];
            // The image is zoomed by 4 / ResizeRate before matching, and results are divided back.
            // For example, with ResizeRate 8, z = 0.5, so a match at zoomed row 300 becomes row
            // 600.
            double z = 4.0 / pos.ResizeRate;
            HImage zimg = Space(r.Imgs[mc], info.imgspace).ZoomImageFactor(z, z, "constant");
            f.Model.SetShapeModelParam("min_contrast", info.contrast);
            // minScore is stored in percent, so 70 becomes 0.7; a match count of 0 returns every
            // match above the score.
            zimg.FindShapeModel(f.Model, (double)new HTuple(info.angleStart).TupleRad(), (double)new HTuple(info.angleEnd).TupleRad(), (double)info.minScore / 100, 0, info.overLap, "least_squares_very_high", info.numLevels, info.greediness, out HTuple rows, out HTuple cols, out HTuple angles, out HTuple scores);
            zimg.Dispose();
            var units = new List<SmallInfo>();
            for (int i = 0; i < rows.TupleLength(); i++)
                units.Add(new SmallInfo { Row = rows[i].D / z, Col = cols[i].D / z, Angle = angles[i].D, Score = scores[i].D });
            // Units are grouped into rows before the empty check, so a search that finds nothing
            // still leaves an empty row map.
            r.SmallsByRow = GroupRows(units, false);
            r.FindTime = sw.ElapsedMilliseconds;
            if (units.Count == 0) return "未找到单元";

            foreach (SmallInfo u in units) Check(u, pos, f, mc, r.Imgs, r.needShow);
            AppLog.Info($"检测{r.CmdIndex}完成：{units.Count}个单元，{r.SmallsByRow.Count}行，NG {units.Count(u => u.IsNG)}个");
            return null;
        }

        static void FindMarks(ResultInfo r, PositionInfo pos, PosFiles f, HImage img)
        {
            for (int k = 0; k < f.Marks.Count; k++)
            {
                MatchInfo mm = pos.MarkMatchs[k];
                HTuple row, column, angle, score;
                // Each mark asks for at most one match. Shape marks are searched on the image as
                // given and NCC marks on its grey image; null marks are skipped.
                if (f.Marks[k] is HShapeModel s)
                {
                    s.SetShapeModelParam("min_contrast", mm.contrast);
                    img.FindShapeModel(s, new HTuple(mm.angleStart).TupleRad().D, new HTuple(mm.angleEnd).TupleRad().D, (double)mm.minScore / 100, 1, mm.overLap, "least_squares_very_high", mm.numLevels, mm.greediness, out row, out column, out angle, out score);
                }
                else if (f.Marks[k] is HNCCModel n)
                    Space(img, ImageSpace.灰度).FindNccModel(n, new HTuple(mm.angleStart).TupleRad(), new HTuple(mm.angleEnd).TupleRad(), mm.minScore / 100.0, 1, mm.overLap, "true", mm.numLevels, out row, out column, out angle, out score);
                else continue;
                // RowIndex carries the 1-based mark number, so results from different marks can be
                // told apart.
                for (int i = 0; i < row.TupleLength(); i++)
                    r.SmallMark.Add(new SmallInfo { RowIndex = k + 1, Row = row[i].D, Col = column[i].D, Angle = angle[i].D, Score = score[i].D });
            }
        }

        /// <summary>l[i], or def when l has no such element</summary>
        internal static double At(List<double> l, int i, double def) => l != null && i >= 0 && l.Count > i ? l[i] : def;

        /// <summary>通道c的模板位姿(小图坐标)移到单元u上(mc: 定位通道)</summary>
        internal static void UnitPose(PositionInfo pos, SmallInfo u, int mc, int c, out double tr, out double tc, out double ta)
        {
            double mr = At(pos.ModelRows, mc, 0), mcol = At(pos.ModelCols, mc, 0), ma = At(pos.ModelAngles, mc, 0);
            // d is the unit's rotation relative to the model. dr and dc are channel c's model
            // offset from the model channel, 0 when c has no pose of its own.
            double d = u.Angle - ma, dr = At(pos.ModelRows, c, mr) - mr, dc = At(pos.ModelCols, c, mcol) - mcol;
            // Rotates the offset by d and adds it to the unit. With reference (100, 200, 0),
            // channel c at (110, 200) and a unit at (500, 600) with angle π/2: dr is 10 and dc is
            // 0, so tr = 500 and tc = 610.
            tr = u.Row + Math.Cos(d) * dr - Math.Sin(d) * dc;
            tc = u.Col + Math.Sin(d) * dr + Math.Cos(d) * dc;
            ta = At(pos.ModelAngles, c, ma) + d;
        }

        /// <summary>把通道c的区域reg从区域模板位姿放到单元位姿(tr,tc,ta)的变换</summary>
        internal static HHomMat2D RegionPlacement(PositionInfo pos, RegionInfo reg, int mc, int c, double tr, double tc, double ta)
        {
            // The source pose is the first entry of the channel's multi-model list when
            // MulShapeModel is set and that list exists for c. Otherwise it falls back in order:
            // RegionModel for c, the model pose for c, the model channel's pose, then 0.
            double rr = pos.MulShapeModel && pos.MulRegionModelRows.Count > c ? At(pos.MulRegionModelRows[c], 0, 0) : At(pos.RegionModelRows, c, At(pos.ModelRows, c, At(pos.ModelRows, mc, 0)));
            double rc = pos.MulShapeModel && pos.MulRegionModelCols.Count > c ? At(pos.MulRegionModelCols[c], 0, 0) : At(pos.RegionModelCols, c, At(pos.ModelCols, c, At(pos.ModelCols, mc, 0)));
            double ra = pos.MulShapeModel && pos.MulRegionModelAngles.Count > c ? At(pos.MulRegionModelAngles[c], 0, 0) : At(pos.RegionModelAngles, c, At(pos.ModelAngles, c, At(pos.ModelAngles, mc, 0)));
            var hom = new HHomMat2D();
            // The region's own offsets are added to the source pose, so they shift the region
            // relative to its model and are kept through the placement.
            hom.VectorAngleToRigid(rr + reg.OffsetRow, rc + reg.OffsetCol, ra + reg.OffsetAngle, tr, tc, ta);
            return hom;
        }

        /// <summary>每个通道、每个区域：放到单元上，依次做 02-14 检测项(灰度超出[下限,上限]为缺陷)</summary>
        static void Check(SmallInfo u, PositionInfo pos, PosFiles f, int mc, List<HImage> imgs, bool keepDefects)
        {
            for (int c = 0; c < pos.ChannelCount; c++)
            {
                // Results nest per channel, then per region, then per check, in MulRegions order.
                var chRes = new List<List<bool>>();
                u.RegionResult.Add(chRes);
                HRegion defects = null;
                UnitPose(pos, u, mc, c, out double tr, out double tc, out double ta);
                // A channel with no region list gets an empty one, so RegionResult still has one
                // entry per channel.
                List<RegionInfo> regs = c < pos.MulRegions.Count ? pos.MulRegions[c] : new List<RegionInfo>();
                for (int j = 0; j < regs.Count; j++)
                {
                    var checks = new List<bool>();
                    // Added before the skip, so a disabled region, or one without a file, keeps
                    // its slot with no checks.
                    chRes.Add(checks);
                    RegionInfo reg = regs[j];
                    if (!reg.enabled || !f.Regions.TryGetValue(c + "_" + reg.id, out HRegion saved)) continue;
                    HRegion placed = saved.AffineTransRegion(RegionPlacement(pos, reg, mc, c, tr, tc, ta), "nearest_neighbor");
                    foreach (DefectInfo di in Checks(reg))
                    {
                        // Disabled checks are recorded as passed, so a checked region's list
                        // always has one entry per item of Checks.
                        bool ok = true;
                        if (di.enabled)
                        {
                            // imgchannel is 1-based; 0 or out of range means the region's own
                            // channel.
                            int ic = di.imgchannel >= 1 && di.imgchannel <= imgs.Count ? di.imgchannel - 1 : c;
                            HImage dom = imgs[ic].ReduceDomain(placed);
                            // Bad pixels are those of the placed region whose grey value lies
                            // outside [thredown, threup].
                            HRegion bad = dom.GetDomain().Difference(dom.Threshold((double)di.thredown, (double)di.threup));
                            ok = !(bad.Area > 0);
                            // Bad regions are united only when display is wanted; otherwise the
                            // channel's entry stays null.
                            if (!ok && keepDefects) defects = defects == null ? bad : defects.Union2(bad);
                        }
                        checks.Add(ok);
                    }
                }
                // One entry per channel: null when nothing failed or defects were not kept.
                u.DefectRegions.Add(defects);
            }
        }

        /// <summary>检测项，按 02-14 的顺序</summary>
        internal static DefectInfo[] Checks(RegionInfo r) => new DefectInfo[] { r.HeiDianDefect, r.HeiXianDefect, r.FingerDJ, r.SplitDefect,
            r.CBHuanDefect, r.CBZhuTiaoDefect, r.AnnualDefect, r.MesaLostDefect, r.BinaryDefect, r.PVCanLiuDefect, r.StraddleDefect,
            r.DoubleDDefect, r.DarkSplitDefect };
        #endregion

        #region 工具
        /// <summary>颜色空间图：原图、灰度、R、G、B、H、S、V(单通道图为原图、灰度)</summary>
        public static List<HImage> Spaces(HImage img)
        {
            // A single-channel image yields [img, img], so in Space any colour space past grey
            // falls back to the image itself.
            if (img.CountChannels() != 3) return new List<HImage> { img, img };
            HImage r = img.Decompose3(out HImage g, out HImage b);
            HImage h = r.TransFromRgb(g, b, out HImage s, out HImage v, "hsv");
            return new List<HImage> { img, r.Rgb3ToGray(g, b), r, g, b, h, s, v };
        }

        public static HImage Space(HImage img, ImageSpace space)
        {
            // The original space returns the image without decomposing it.
            if (space == ImageSpace.原图) return img;
            List<HImage> l = Spaces(img);
            // The index equals the enum value; a space the list lacks falls back to index 1.
            return l.Count > (int)space ? l[(int)space] : l[1];
        }

        /// <summary>
        /// 按行(byCol 时按列)分组，键从1起。行方向取各点最近邻方向(折到±45°)的中值，
        /// 沿垂直方向的坐标相差超过最近邻距离一半即为新行；行内按行方向排序。
        /// </summary>
        public static Dictionary<int, RowInfo> GroupRows(List<SmallInfo> units, bool byCol)
        {
            var res = new Dictionary<int, RowInfo>();
            if (units.Count == 0) return res;
            // tol starts unbounded, so a single unit with no neighbour forms one row.
            double tol = double.MaxValue;
            var dirs = new List<double>();
            foreach (SmallInfo a in units)
            {
                SmallInfo nb = null; double best = double.MaxValue;
                foreach (SmallInfo b in units)
                {
                    double dd = (a.Row - b.Row) * (a.Row - b.Row) + (a.Col - b.Col) * (a.Col - b.Col);
                    if (b != a && dd < best) { best = dd; nb = b; }
                }
                if (nb == null) continue;
                tol = Math.Min(tol, Math.Sqrt(best) / 2);
                // The row difference is negated so the angle is measured with rows pointing up.
                // Folding by 90° maps row and column directions into the same range, (-45°, 45°].
                double ang = Math.Atan2(a.Row - nb.Row, nb.Col - a.Col);
                while (ang > Math.PI / 4) ang -= Math.PI / 2;
                while (ang <= -Math.PI / 4) ang += Math.PI / 2;
                dirs.Add(ang);
            }
            dirs.Sort();
            // The median folded angle is the grid direction; with no angles it is 0, giving across
            // = Row and along = Col.
            double a0 = dirs.Count > 0 ? dirs[dirs.Count / 2] : 0, ca = Math.Cos(a0), sa = Math.Sin(a0);
            Func<SmallInfo, double> across = s => s.Row * ca + s.Col * sa, along = s => s.Col * ca - s.Row * sa;
            if (byCol) { var t = across; across = along; along = t; }
            RowInfo cur = null; double last = 0;
            foreach (SmallInfo s in units.OrderBy(across))
            {
                // Units are sorted by across, and a gap larger than tol starts a new row. For
                // example, rows 100, 101, 150, 150 with neighbours 50 apart give tol 25 and the
                // rows {100, 101} and {150, 150}.
                if (cur == null || across(s) - last > tol) { cur = new RowInfo(); res.Add(res.Count + 1, cur); }
                cur.SmallInfos.Add(s);
                last = across(s);
            }
            foreach (var kv in res)
            {
                kv.Value.SmallInfos = kv.Value.SmallInfos.OrderBy(along).ToList();
                // Row and column indices are assigned only when grouping by rows; grouping by
                // columns only sets the order.
                for (int i = 0; !byCol && i < kv.Value.SmallInfos.Count; i++)
                {
                    kv.Value.SmallInfos[i].RowIndex = kv.Key;
                    kv.Value.SmallInfos[i].ColIndex = i + 1;
                }
            }
            return res;
        }
        #endregion
    }
}
