/*
 * Reads the current product's crop images, region files and position-3 rotation data on a
 * thread-pool thread, then raises the matching event on the synchronization context captured when
 * the read was started. Each public Read method builds a reader and a raiser and passes both to
 * Run. Run captures the context, runs the reader with Task.Run, logs a failed read without raising
 * anything, and posts the raise. The product is looked up again on every read, so a read uses
 * whichever product is set when the background work runs. Missing files become null entries rather
 * than errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using HalconDotNet;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 在后台读取当前产品的文件，读完后在调用线程的同步上下文(界面线程)上触发事件，
    /// 因此事件总在调用者(如面板构造函数)返回之后到达。
    /// </summary>
    public class ProductFileManager
    {
        /// <summary>
        /// Shared instance, so CurPos and CurChannel set by one caller also steer reads started by
        /// another.
        /// </summary>
        public static ProductFileManager Instance { get; } = new ProductFileManager();

        /// <summary>ReadRegionFileAsync 的工位(从1起)</summary>
        public int CurPos { get; set; } = 1;
        /// <summary>ReadRegionFileAsync 的通道(从0起)</summary>
        public int CurChannel { get; set; }

        /// <summary>[工位] → 每通道的 small_&lt;c&gt;.bmp(缺失为 null)</summary>
        public event Action<Dictionary<int, List<HImage>>> ModelImageChanged;
        /// <summary>[工位] → 每通道的 smallregion_&lt;c&gt;.bmp(缺失时用 small_&lt;c&gt;.bmp，都缺失时列表到此为止)</summary>
        public event Action<Dictionary<int, List<HImage>>> RegionImageChanged;
        /// <summary>CurPos、CurChannel 的每个区域一项 region_&lt;ch&gt;_&lt;id&gt;.tif(缺失为 null)</summary>
        public event Action<List<HRegion>> RegionChanged;
        /// <summary>Pos3 的 ImageRotated.bmp、laser_3.tif、laser_2.ncm(缺失为 null)</summary>
        public event Action<HImage, HRegion, HNCCModel> RotateImageChanged;

        /// <summary>
        /// Evaluated on every access, so each read follows the current setProductID; it is null
        /// when no configuration is loaded.
        /// </summary>
        static ProductInfo Product => AppCfg.Cfg?.GetProduct(AppCfg.Cfg.setProductID);
        static string Dir(ProductInfo p, int pos) => InspectEngine.PosDir(p, pos, BLL.IsHost);

        /// <summary>
        /// With no fallback, a missing crop adds a null, so each list index stays equal to the
        /// channel index.
        /// </summary>
        public Task ReadModelFileAsync() => Run(() => Crops("small_", false), d => ModelImageChanged?.Invoke(d));

        /// <summary>
        /// With fallback, a channel missing both files ends that position's list, so a list can be
        /// shorter than ChannelCount.
        /// </summary>
        public Task ReadRegionImageAsync() => Run(() => Crops("smallregion_", true), d => RegionImageChanged?.Invoke(d));

        public Task ReadRegionFileAsync()
        {
            // Position and channel are copied before the background work, so later changes do not
            // alter which files are read. The raiser compares them again and drops a stale result:
            // if channel 0 is loading when CurChannel becomes 1, the channel 0 list is never
            // raised.
            int pos = CurPos, ch = CurChannel;
            return Run(() =>
            {
                ProductInfo p = Product;
                var l = new List<HRegion>();
                PositionInfo pi = p?.GetPos(pos);
                // With no product, an unknown position, or a channel outside MulRegions, the empty
                // list is still raised.
                if (pi == null || ch < 0 || ch >= pi.MulRegions.Count) return l;
                foreach (RegionInfo r in pi.MulRegions[ch])
                {
                    // The file name uses the channel index and the region's id. The list follows
                    // MulRegions order and holds null for each missing file.
                    string f = Dir(p, pos) + $"region_{ch}_{r.id}.tif";
                    HRegion reg = null;
                    if (File.Exists(f)) { reg = new HRegion(); reg.ReadRegion(f); }
                    l.Add(reg);
                }
                return l;
            }, l => { if (pos == CurPos && ch == CurChannel) RegionChanged?.Invoke(l); });
        }

        public Task ReadLaserFileAsync() => Run(() =>
        {
            ProductInfo p = Product;
            // Without a product the event still fires, with three nulls.
            if (p == null) return Tuple.Create<HImage, HRegion, HNCCModel>(null, null, null);
            string dir = Dir(p, 3);
            HImage img = File.Exists(dir + "ImageRotated.bmp") ? new HImage(dir + "ImageRotated.bmp") : null;
            HRegion roi = null;
            if (File.Exists(dir + "laser_3.tif")) { roi = new HRegion(); roi.ReadRegion(dir + "laser_3.tif"); }
            HNCCModel m = null;
            if (File.Exists(dir + "laser_2.ncm")) { m = new HNCCModel(); m.ReadNccModel(dir + "laser_2.ncm"); }
            return Tuple.Create(img, roi, m);
        }, t => RotateImageChanged?.Invoke(t.Item1, t.Item2, t.Item3));

        static Dictionary<int, List<HImage>> Crops(string prefix, bool fallback)
        {
            var d = new Dictionary<int, List<HImage>>();
            ProductInfo p = Product;
            // Checking p in the loop condition leaves the dictionary empty when there is no
            // product; keys are positions counted from 1.
            for (int n = 1; p != null && n <= p.Positions.Count; n++)
            {
                var l = new List<HImage>();
                for (int c = 0; c < p.GetPos(n).ChannelCount; c++)
                {
                    string letter = InspectEngine.Letter(c), f = Dir(p, n) + prefix + letter + ".bmp";
                    // For channel c, smallregion_<letter>.bmp is tried first and
                    // small_<letter>.bmp second.
                    if (fallback && !File.Exists(f)) f = Dir(p, n) + "small_" + letter + ".bmp";
                    HImage img = File.Exists(f) ? new HImage(f) : null;
                    if (img == null && fallback) break;
                    l.Add(img);
                }
                d[n] = l;
            }
            return d;
        }

        /// <summary>后台读，读完投递到调用线程的同步上下文触发事件；异常只记日志</summary>
        static Task Run<T>(Func<T> read, Action<T> raise)
        {
            // Captured on the calling thread. When it is null, the raise runs on the pool thread
            // instead.
            SynchronizationContext ctx = SynchronizationContext.Current;
            return Task.Run(() =>
            {
                T data;
                try { data = read(); }
                catch (Exception e) { AppLog.Error("读取产品文件失败：" + e.Message); return; }
                SendOrPostCallback cb = _ =>
                {
                    // Handler exceptions are logged in full so they do not escape onto the
                    // context's thread.
                    try { raise(data); }
                    catch (Exception e) { AppLog.Error("产品文件事件处理异常：" + e); }
                };
                if (ctx != null) ctx.Post(cb, null); else cb(null);
            });
        }
    }
}
