/*
 * Checks the configuration that AppCfg.Cfg holds inside a TestWorkDir scope, and that an edit
 * survives a save and a reload. The first test pins the shape the panels index into: three
 * stations, each with two channels, per-channel lists of two, and a 1-based GetPos. The second
 * test changes values several levels deep, saves with SaveCfg, reloads with AppCfg.Load and reads
 * the values back from the new object. Each test opens its own TestWorkDir, so the edits made in
 * the second test do not reach the first.
 */
using System.IO;
using Xunit;

namespace Sense.Algorithm.Chip.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void ShippedConfigurationHasWhatThePanelsIndex()
        {
            using (new TestWorkDir())
            {
                ProductInfo p = AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID);
                Assert.Equal(3, p.Positions.Count);
                // GetPos is 1-based: station 3 is Positions[2], and 4, one past the end, gives
                // null rather than throwing.
                Assert.Same(p.Positions[2], p.GetPos(3));
                Assert.Null(p.GetPos(4));
                foreach (PositionInfo pos in p.Positions)
                {
                    Assert.Equal(2, pos.ChannelCount);
                    Assert.All(new[] { pos.MulRegions.Count, pos.FineMatchs.Count, pos.ModelRows.Count, pos.RegionModelAngles.Count,
                        pos.CadAngles.Count, pos.MulRegionModelRows.Count }, n => Assert.Equal(2, n));
                    for (int ch = 0; ch < 2; ch++)
                    {
                        Assert.Equal(2, pos.MulRegions[ch].Count);
                        // Channel index ch holds regions whose modelChannel is ch + 1, so the
                        // stored model channel is 1-based.
                        Assert.All(pos.MulRegions[ch], r => Assert.Equal(ch + 1, r.DarkSplitDefect.modelChannel));
                    }
                }
                Assert.False(BLL.IsHost);
                Assert.False(BLL.IsOffline);
            }
        }

        [Fact]
        public void SavedEditIsReadBackByAFreshLoad()
        {
            using (new TestWorkDir())
            {
                PositionInfo pos = AppCfg.Cfg.GetProduct(1).GetPos(3);
                pos.MulRegions[1][0].CBZhuTiaoDefect.threpaint = 77;
                pos.RotateMatch.minScore = 66;
                pos.ModelRows[1] = 12.5;
                AppCfg.Cfg.isHost = true;
                // SaveCfg must report success and leave a copy named AppCfg.FileName plus ".bak"
                // beside the file it writes.
                Assert.True(AppCfg.Instance.SaveCfg(false));
                Assert.True(File.Exists(AppCfg.FileName + ".bak"));

                ConfigInfo before = AppCfg.Cfg;
                Assert.True(AppCfg.Load(out string msg), msg);
                // Load swaps in a new ConfigInfo, so pos still points into the old one and must be
                // looked up again before the values are read.
                Assert.NotSame(before, AppCfg.Cfg);
                pos = AppCfg.Cfg.GetProduct(1).GetPos(3);
                Assert.Equal(77, pos.MulRegions[1][0].CBZhuTiaoDefect.threpaint);
                Assert.Equal(66, pos.RotateMatch.minScore);
                // Only index 1 was edited; index 0 keeps its 0 through the round trip.
                Assert.Equal(new[] { 0, 12.5 }, pos.ModelRows);
                Assert.Equal(2, pos.FineMatchs.Count);
                // isHost was set on the config before saving; after the reload it shows through
                // BLL.IsHost.
                Assert.True(BLL.IsHost);
            }
        }
    }
}
