/*
 * Tests the parameter panel and the level and dark-crack dialogs, driving them through their own
 * handlers and private members. Fx opens a working directory and installs a
 * WindowsFormsSynchronizationContext, so work the panel starts resumes on the UI thread. It can
 * write one station's model and region files with MakeProduct, then shows a PanelParamSet. Grid
 * draws synthetic unit grids whose file names follow the panel's channel naming. Images enter
 * through Load, which repeats what the file button does, or through the panel's buttons. Process
 * clears currResult, clicks a handler and pumps until a new result arrives, after which the defect
 * table, region tree and render window are read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HalconDotNet;
using Sense.Algorithm.Chip.UI;
using Xunit;
using static Sense.Algorithm.Chip.Tests.Drive;

namespace Sense.Algorithm.Chip.Tests
{
    /// <summary>The parameter panel (参数) and its level and dark-crack dialogs, driven through their own handlers.</summary>
    public class PanelParamSetTests
    {

        /// <summary>3 rows of 4 bright 40x30 units (pitch 60 x 50, first at x=y=30) on a dark 320x220 image, with dark 4x4 spots.</summary>
        static string Grid(string file, params Point[] spots)
        {
            // A folder is created only when the name has one, because Directory.CreateDirectory
            // rejects an empty path.
            if (Path.GetDirectoryName(file) != "") Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var bmp = new Bitmap(320, 220, PixelFormat.Format24bppRgb))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(20, 20, 20));
                for (int r = 0; r < 3; r++)
                    for (int c = 0; c < 4; c++)
                        g.FillRectangle(new SolidBrush(Color.FromArgb(180, 180, 180)), 30 + 60 * c, 30 + 50 * r, 40, 30);
                foreach (Point s in spots) g.FillRectangle(Brushes.Black, s.X, s.Y, 4, 4);
                // The file extension picks JPEG or BMP, so the same drawing serves both naming
                // tests.
                using (var fs = new FileStream(file, FileMode.Create)) bmp.Save(fs, file.EndsWith("jpg") ? ImageFormat.Jpeg : ImageFormat.Bmp);
            }
            return file;
        }

        /// <summary>Spot inside region 1 of the unit in row 2, column 3.</summary>
        static readonly Point Spot = new Point(165, 92);

        /// <summary>What the model and region panels save for position n: the unit model of channel 1 and region 1 of channel 1
        /// (rows 18-31, columns 18-41 of the unit's small image, 336 px).</summary>
        static void MakeProduct(ProductInfo p, int n = 1)
        {
            PositionInfo pos = p.GetPos(n);
            var rect = new HRegion();
            // Rows 20..69 and columns 20..79 hold the first unit (rows 30..59, columns 30..69)
            // with a 10 px margin. Inside this small image the unit sits at rows 10..39 and
            // columns 10..49.
            rect.GenRectangle1(20.0, 20.0, 69.0, 79.0);
            HImage small = new HImage(Grid($"1/Pos{n}/grid.bmp")).ReduceDomain(rect).CropDomain();
            var shm = new HShapeModel();
            // The model is made from the thresholded unit's outline. The angle range starts at -10
            // degrees with an extent of 20, and local polarity is ignored.
            shm.CreateShapeModelXld(small.Threshold(100.0, 255.0).Union1().GenContourRegionXld("border"), "auto", new HTuple(-10).TupleRad(), new HTuple(20).TupleRad(), "auto", "auto", "ignore_local_polarity", 5);
            shm.WriteShapeModel($"1/Pos{n}/small_a.shm");
            MatchInfo info = pos.FineMatchs[0];
            info.minScore = 80;
            // Matching the model on its own image gives the reference pose. That pose is stored
            // both as the model pose and as the region pose, so region files line up with found
            // units.
            small.FindShapeModel(shm, new HTuple(info.angleStart).TupleRad(), new HTuple(info.angleEnd).TupleRad(), 0.8, 1, info.overLap, "least_squares_very_high", info.numLevels, info.greediness, out HTuple row, out HTuple col, out HTuple angle, out HTuple score);
            pos.ModelRows[0] = pos.RegionModelRows[0] = row.D;
            pos.ModelCols[0] = pos.RegionModelCols[0] = col.D;
            pos.ModelAngles[0] = pos.RegionModelAngles[0] = angle.D;
            // Region rows 18..31 and columns 18..41 give 14x24 = 336 pixels, the number shown in
            // the tree. Spot lands in small-image rows 22..25 and columns 25..28, inside this
            // region.
            rect.GenRectangle1(18.0, 18.0, 31.0, 41.0);
            rect.WriteRegion($"1/Pos{n}/region_0_1.tif");
        }


        /// <summary>A working folder with the product's model and region files, and the panel shown in a form.</summary>
        sealed class Fx : IDisposable
        {
            readonly TestWorkDir wd = new TestWorkDir();
            readonly Form host = new Form { Size = new Size(1600, 900) };
            /// <summary>
            /// The current context is kept so Dispose can put it back after the test.
            /// </summary>
            readonly SynchronizationContext old = SynchronizationContext.Current;
            public readonly PanelParamSet P;
            public ProductInfo Product => AppCfg.Cfg.GetProduct(1);

            public Fx(bool product = true)
            {
                // The context is installed before the panel is created, so anything the panel
                // posts back runs on this thread through the message loop.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // The files are written before the panel is constructed, which is when the panel
                // reads them.
                if (product) MakeProduct(Product);
                P = new PanelParamSet { Dock = DockStyle.Fill };
                host.Controls.Add(P);
                host.Show();
                Application.DoEvents();
            }

            public T C<T>(string name) => (T)Get(P, name);
            public Dictionary<string, ICmd> Cmds => C<Dictionary<string, ICmd>>("Cmds");
            public string[] Nodes => C<TreeView>("tvRegions").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
            public ResultInfo Result => (ResultInfo)Get(P, "currResult");
            /// <summary>Row texts of the defect table: region name, then the counts.</summary>
            public string[][] Table => C<ListView>("lvDefects").Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();

            /// <summary>The file dialog's path handed on as bnFile_Click does.</summary>
            public void Load(string file)
            {
                // A fresh list makes the loaded file the only entry that next and previous walk
                // over.
                Set(P, "ListImgIndex", new List<string>());
                Call(P, "CreateCmd", file, true, 0, true);
                Set(P, "nImgIndex", 0);
                Call(P, "UpdateButtonStates");
            }

            /// <summary>Clicks a processing button and waits for its result.</summary>
            public ResultInfo Process(string handler)
            {
                // currResult is cleared first, so the Pump below waits for this click's result and
                // not the previous one. It pumps for at most 30000.
                Set(P, "currResult", null);
                Click(P, handler);
                Pump(() => Result != null, 30000);
                return Result;
            }

            public void Dispose()
            {
                // The form goes first, then the context is restored, and only then is the working
                // directory disposed.
                host.Dispose();
                SynchronizationContext.SetSynchronizationContext(old);
                wd.Dispose();
            }
        }

        [Fact]
        public void StationChannelAndRegionChoiceShowTheRegionsAndTheirParameters()
        {
            using (var f = new Fx())
            {
                var p = f.P;
                // A node shows "(336)" when its region file exists and "(文件缺失)" when it does not.
                Assert.Equal(new[] { "区域1-区域1(336)", "区域2-区域2(文件缺失)" }, f.Nodes);
                f.Product.GetPos(1).MulRegions[1][1].enabled = false;
                f.C<TabControl>("tabChannels").SelectedIndex = 1;
                // The disabled region 2 of channel 2 shows "(关闭)".
                Assert.Equal(new[] { "区域1-区域1(文件缺失)", "区域2-区域2(关闭)" }, f.Nodes);
                Assert.Equal(2, p._HWin.imgChannel);
                f.C<TabControl>("uiTabControl2").SelectedIndex = 1;
                var tv = f.C<TreeView>("tvRegions");
                tv.SelectedNode = tv.Nodes[1];
                RegionInfo region = f.Product.GetPos(1).MulRegions[1][1];
                Assert.Same(region, f.C<PropertyGrid>("proGrid1").SelectedObject);
                f.C<TabControl>("uiTabControl3").SelectedIndex = 1;
                Assert.Same(region, f.C<PropertyGrid>("proGrid2").SelectedObject);
                Assert.Equal(InspectType.特殊瑕疵, region.InsType);

                // the group of the edited row is highlighted in the render window
                f.C<TabControl>("uiTabControl3").SelectedIndex = 0;
                var grid = f.C<PropertyGrid>("proGrid1");
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                Func<GridItem, IEnumerable<GridItem>> all = null;
                // The lambda is declared as null first so that its body can call itself when it
                // flattens child items.
                all = g => new[] { g }.Concat(g.GridItems.Cast<GridItem>().SelectMany(all));
                GridItem heiDian = all(root).First(g => g.Label == "02黑点");
                // Selecting a row inside the "02黑点" group must make that check the render window's
                // selected defect.
                grid.SelectedGridItem = heiDian.GridItems.Cast<GridItem>().First(g => g.Label == "灰度下限");
                Assert.Same(region.HeiDianDefect, p._HWin.SelectDefect);

                f.C<ComboBox>("cbPos").SelectedIndex = 1;
                // Station index 1 is CurPos 2. No files were written for it, so both regions show
                // as missing.
                Assert.Equal(2, p._HWin.CurPos);
                Assert.Equal(new[] { "区域1-区域1(文件缺失)", "区域2-区域2(文件缺失)" }, f.Nodes);
            }
        }

        [Fact]
        public void FileNameFormsGiveTheChannelFilesWaferPositionAndKey()
        {
            using (var f = new Fx(false))
            {
                // Station index 1 puts station 2 into each key. Worked examples follow: "12-1"
                // gives channel files 12-1/12-2 and key W01|2|12.
                f.C<ComboBox>("cbPos").SelectedIndex = 1;
                Func<string, ResultInfo> make = file =>
                {
                    Set(f.P, "ListImgIndex", new List<string>());
                    Call(f.P, "CreateCmd", file, false, 0, false);
                    return f.Cmds[f.C<List<string>>("ListImgIndex").Single()].result;
                };
                Func<ResultInfo, string> files = r => string.Join(",", r.ImgFiles.Select(x => x.Replace('\\', '/')));
                ResultInfo r = make("/d/W01/12-1.jpg");
                Assert.Equal("/d/W01/12-1.jpg,/d/W01/12-2.jpg", files(r));
                Assert.Equal("W01|2|12", r.CmdIndex);
                Assert.Equal(InspectPos.Pos2, r.Pos);
                // These commands are only created, so no images are read yet.
                Assert.Equal(new HImage[] { null, null }, r.Imgs);
                r = make("/d/W02/3-1-7.bmp");
                Assert.Equal("/d/W02/3-1-7.bmp,/d/W02/3-2-7.bmp", files(r));
                Assert.Equal("W02|3|7", r.CmdIndex);
                r = make("/d/W03/A@3_4_1.bmp");
                Assert.Equal("/d/W03/A@3_4_1.bmp,/d/W03/A@3_4_2.bmp", files(r));
                // With "A@3_4_1", the trailing number is the channel, and the key gets 9999 as its
                // index.
                Assert.Equal("W03|2|9999", r.CmdIndex);
                f.Product.GetPos(2).SmallStartIndex = -1;
                // With SmallStartIndex -1, the bare name is channel 1 and the "_1" name is channel
                // 2.
                Assert.Equal("/d/W03/A@3_4.bmp,/d/W03/A@3_4_1.bmp", files(make("/d/W03/A@3_4.bmp")));
            }
        }

        [Fact]
        public void OneImageIsProcessedAndItsDefectsCountedPerRegionAndRerun()
        {
            using (var f = new Fx())
            {
                // on station 2, which the re-run must keep (station 1 has its own files and an active dot check)
                MakeProduct(f.Product, 2);
                f.C<ComboBox>("cbPos").SelectedIndex = 1;
                string a = Grid(Path.GetFullPath("W01/1-1.jpg"), Spot);
                Grid("W01/1-2.jpg");
                f.Load(a);
                Assert.True(f.C<Control>("bnCurr").Enabled && f.C<Control>("bnProcAll").Enabled);
                // Loading reads both channel images named after the picked file.
                Assert.Equal(2, f.Cmds["W01|2|1"].result.Imgs.Count(i => i != null));

                ResultInfo r = f.Process("bnCurr_Click");
                // All 12 units of the 3x4 grid are found.
                Assert.Equal(12, r.SmallsByRow.Values.Sum(x => x.SmallInfos.Count));
                Assert.Equal(new[] { "区域1", "1" }, f.Table[0].Take(2));
                Assert.All(f.Table[0].Skip(2).Concat(f.Table[1].Skip(1)), s => Assert.Equal("0", s));
                // A non-zero count is shown in red.
                Assert.Equal(Color.Red, f.C<ListView>("lvDefects").Items[0].SubItems[1].ForeColor);
                Assert.Contains(f.P._HWin.TextList, t => t.Text.EndsWith("BigIndex:1"));

                // the render window's 重新检测 with a product whose dot check is off
                ProductInfo copy = DeepCopyHelper.DeepCopyWithXmlSerializer(f.Product);
                copy.GetPos(2).MulRegions[0][0].HeiDianDefect.enabled = false;
                Set(f.P, "currResult", null);
                Call(f.P, "_HWin_ProcUp", copy);
                Pump(() => f.Result != null, 30000);
                Assert.Equal(InspectPos.Pos2, f.Result.Pos);
                Assert.Equal("0", f.Table[0][1]);
                Assert.Contains(f.P._HWin.TextList, t => t.Text.EndsWith("BigIndex:1"));

                // another channel tab redraws the held result with that channel's regions
                f.C<TabControl>("tabChannels").SelectedIndex = 1;
                Assert.Equal(2, f.P._HWin.imgChannel);
                // Channel 2 has two regions, so the table has two rows.
                Assert.Equal(2, f.Table.Length);
            }
        }

        [Fact]
        public void FolderWithSubFoldersIsWalkedThenProcessedAll()
        {
            using (var f = new Fx())
            {
                // each folder restarts the list that next/previous walk, so the last folder's images are always in it
                Grid("imgs/W01/1-1.jpg"); Grid("imgs/W01/1-2.jpg");
                Grid("imgs/W01/W02/1-1.jpg", Spot); Grid("imgs/W01/W02/1-2.jpg");
                // Each spot sits at the same offset inside its unit as Spot does, so W02's 1-1 has
                // one NG unit and 2-1 has two.
                Grid("imgs/W01/W02/2-1.jpg", Spot, new Point(45, 42)); Grid("imgs/W01/W02/2-2.jpg");
                // the walk touches the panel on its own thread only (WinForms' check is on, as under a debugger)
                bool check = Control.CheckForIllegalCrossThreadCalls;
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    Call(f.P, "ProcFolderRecursion", Path.GetFullPath("imgs"));
                    // The walk continues after the call returns, so the test pumps until three
                    // commands exist and next is enabled.
                    Pump(() => f.Cmds.Count == 3 && f.C<Control>("bnNext").Enabled, 30000);
                }
                finally { Control.CheckForIllegalCrossThreadCalls = check; }
                var keys = f.C<List<string>>("ListImgIndex");
                Assert.Subset(new HashSet<string>(keys), new HashSet<string> { "W02|1|1", "W02|1|2" });
                Assert.Equal(keys[0], f.Process("bnNext_Click").CmdIndex);
                Assert.Equal(keys[1], f.Process("bnNext_Click").CmdIndex);
                Assert.True(f.C<Control>("bnPre").Enabled);
                Assert.Equal(keys[0], f.Process("bnPre_Click").CmdIndex);

                // The commands are captured before the batch starts, because the batch takes them
                // out of the panel.
                List<ICmd> cmds = f.Cmds.Values.ToList();
                string more = Grid(Path.GetFullPath("more/W05/1-1.jpg")); Grid("more/W05/1-2.jpg");
                Click(f.P, "bnProcAll_Click");
                // the batch takes its commands along: the panel can't step through them meanwhile, and an image loaded meanwhile stays
                Assert.False(f.C<Control>("bnNext").Enabled || f.C<Control>("bnProcAll").Enabled);
                // Loading another image while the batch runs must leave W05 as the panel's only
                // command.
                f.Load(more);
                Pump(() => cmds.All(c => c.result.ProcDone) && BLL.CWP.CmdResults.Count == 0, 30000);
                // The sorted NG counts are 0 for W01 and 1 and 2 for W02's two images.
                Assert.Equal(new[] { 0, 1, 2 }, cmds.Select(c => c.result.SmallsByRow.Values.SelectMany(x => x.SmallInfos).Count(s => s.IsNG)).OrderBy(n => n));
                Assert.Equal("W05|1|1", f.Cmds.Keys.Single());

                // a walked folder whose images CreateCmd refuses, silently or with a box, leaves 当前 off
                foreach (string bad in new[] { "bad/W06/a-1-2-3.bmp", "bad/W07/photo.bmp" })
                {
                    Assert.True(f.C<Control>("bnCurr").Enabled);
                    // Commands are cleared so that the state of bnCurr reflects only this walk.
                    f.Cmds.Clear();
                    Grid(bad);
                    List<string> boxes = Boxes(DialogResult.OK, () => { Call(f.P, "ProcFolderRecursion", Path.GetFullPath(Path.GetDirectoryName(bad))); Pump(() => !f.C<Control>("bnCurr").Enabled); });
                    // "a-1-2-3" is refused without a box, while "photo.bmp" raises exactly one
                    // box.
                    Assert.Equal(bad.EndsWith("photo.bmp") ? 1 : 0, boxes.Count);
                    f.Load(more);
                }
            }
        }

        [Fact]
        public void ImportTakesTheChannelOneImageOfTheConfiguredFolder()
        {
            using (var f = new Fx())
            {
                AppCfg.Cfg.singleImgPath = "single";
                // The channel 2 file is written first, which shows the import still picks the
                // channel 1 image, and that image carries Spot.
                Grid("single/4-2.bmp"); Grid("single/4-1.bmp", Spot);
                Click(f.P, "bnImport_Click");
                // The key uses the folder name, station 1 and the index 4 taken from the file
                // name.
                Assert.Equal("single|1|4", f.Cmds.Keys.Single());
                Assert.True(f.C<Control>("bnCurr").Enabled);
                Assert.Equal("1", f.Process("bnCurr_Click") != null ? f.Table[0][1] : null);

                // a picked file that CreateCmd refuses or whose channel-2 file is missing, and a folder without a
                // channel-1 image, leave 当前 off
                Assert.Empty(Play(f.P, "bnFile_Click", Path.GetFullPath(Grid("picked/a-1-2-3.bmp"))));
                Assert.False(f.C<Control>("bnCurr").Enabled);
                Click(f.P, "bnImport_Click");
                // "5-1.bmp" has no "5-2.bmp" beside it, which leads to one box.
                Assert.Single(Play(f.P, "bnFile_Click", Path.GetFullPath(Grid("picked/5-1.bmp"))));
                Assert.False(f.C<Control>("bnCurr").Enabled);
                Click(f.P, "bnImport_Click");
                AppCfg.Cfg.singleImgPath = "none";
                // The folder holds channels 2 and 3 only, so no channel 1 image is found.
                Grid("none/9-2.bmp"); Grid("none/9-3.bmp");
                Assert.Equal(new[] { "图片通道序号有误" }, Play(f.P, "bnImport_Click"));
                Assert.False(f.C<Control>("bnCurr").Enabled);
            }
        }

        [Fact]
        public void DefectCountsAreSummedPerRegionAndCheckOfTheShownChannel()
        {
            using (var f = new Fx(false))
            {
                // Each unit carries per-region check flags for channel 1 only. Channel 2's list is
                // empty, so the channel 2 table counts nothing.
                Func<bool[][], SmallInfo> unit = ch0 => new SmallInfo { RegionResult = { ch0.Select(x => x.ToList()).ToList(), new List<List<bool>>() } };
                var r = new ResultInfo
                {
                    SmallsByRow = new Dictionary<int, RowInfo>
                    {
                        [1] = new RowInfo { SmallInfos = { unit(new[] { new[] { false, true, false }, new[] { true } }), unit(new[] { new[] { false }, new bool[0] }) } },
                        [2] = new RowInfo { SmallInfos = { unit(new[] { new[] { true }, new[] { true, false } }), new SmallInfo() } }
                    }
                };
                Call(f.P, "ShowDefectCount", r);
                Assert.Equal(new[] { "区域1", "2", "0", "1" }, f.Table[0].Take(4));
                Assert.Equal(new[] { "区域2", "0", "1", "0" }, f.Table[1].Take(4));
                // Each row holds the region name followed by 21 counts.
                Assert.Equal(22, f.Table[0].Length);
                f.C<TabControl>("tabChannels").SelectedIndex = 1;
                Call(f.P, "ShowDefectCount", r);
                Assert.All(f.Table.SelectMany(t => t.Skip(1)), s => Assert.Equal("0", s));
            }
        }

        [Fact]
        public void SaveKeepsTheMainBarThresholdsInOrderAndWritesTheFile()
        {
            using (var f = new Fx(false))
            {
                List<RegionInfo> regions = f.Product.GetPos(1).MulRegions.SelectMany(x => x).ToList();
                regions[0].CBZhuTiaoDefect.threpaint = 100;
                regions[0].CBZhuTiaoDefect.thredown = 120;
                // The three thresholds are saved out of order, with down at 120, paint at 100 and
                // up at 90.
                regions[0].CBZhuTiaoDefect.threup = 90;
                regions[3].CBZhuTiaoDefect.thredown = 40;
                f.C<CheckBox>("ckDefectOutType").Checked = true;
                f.C<ComboBox>("cbSaveType").SelectedIndex = 2;
                Assert.Equal(new[] { "参数保存成功！" }, Boxes(DialogResult.OK, () => Click(f.P, "bnSave_Click")));
                Assert.True(AppCfg.Load(out _));
                CBZhuTiaoInfo z = AppCfg.Cfg.GetProduct(1).GetPos(1).MulRegions[0][0].CBZhuTiaoDefect, z3 = AppCfg.Cfg.GetProduct(1).GetPos(1).MulRegions[1][1].CBZhuTiaoDefect;
                // Save keeps the thresholds in order around threpaint: 120/100/90 becomes
                // 99/100/101.
                Assert.Equal(new[] { 99, 100, 101 }, new[] { z.thredown, z.threpaint, z.threup });
                // regions[3] is MulRegions[1][1] in the flattened 2x2 list. Its lowered thredown
                // of 40 is already in order and is kept.
                Assert.Equal(new[] { 40, 128, 200 }, new[] { z3.thredown, z3.threpaint, z3.threup });
                Assert.True(AppCfg.Cfg.defectOutType);
                Assert.Equal(SaveNGType.按工位分类, AppCfg.Cfg.GetProduct(1).SaveType);
            }
        }

        [Fact]
        public void ModelChannelCheckListsOnlyInconsistentChecks()
        {
            using (var f = new Fx(false))
            {
                // Consistent channels produce no box at all.
                Assert.Empty(Boxes(DialogResult.OK, () => Click(f.P, "bnCheckModel_Click")));
                f.Product.GetPos(1).MulRegions[0][1].HeiXianDefect.modelChannel = 2;
                f.Product.GetPos(1).MulRegions[0][1].FingerDJ.modelChannel = 2;
                // Two checks are changed to model channel 2, yet the box lists a single line.
                Assert.Equal("通道1区域2缺陷03模板通道不一致2", Boxes(DialogResult.OK, () => Click(f.P, "bnCheckModel_Click")).Single().Trim());
            }
        }

        [Fact]
        public void LevelDialogsKeepTheLevelsInTheProduct()
        {
            using (new TestWorkDir())
            using (var d = new FNGLevel())
            using (var ai = new FAiNGLevel())
            {
                Assert.True(d.InitData());
                var grid = (DataGridView)Get(d, "dgvLevels");
                Assert.Equal(FNGLevel.CheckNames, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                // Row 6 is given level 3, which must be saved under its check name.
                grid.Rows[6].Cells[1].Value = "3";
                Click(d, "bnSave_Click");
                Assert.True(ai.InitData());
                ai.Show();
                grid = (DataGridView)Get(ai, "dgvLevels");
                Func<string, Button> bn = t => ((Control)Get(ai, "pnButtons")).Controls.OfType<Button>().Single(b => b.Text == t);
                // Two rows are added and row 0 is then deleted. Only the row named "崩边" with level
                // 2 remains.
                bn("添加").PerformClick(); bn("添加").PerformClick();
                grid.EndEdit();
                grid.Rows[1].Cells[0].Value = "崩边";
                grid.Rows[1].Cells[1].Value = "2";
                grid.CurrentCell = grid.Rows[0].Cells[1];
                bn("删除").PerformClick();
                Click(ai, "bnSave_Click");
                Assert.True(AppCfg.Load(out _));
                ProductInfo p = AppCfg.Cfg.GetProduct(1);
                Assert.Equal(24, p.NGLevels.Count);
                Assert.Equal(new[] { "8Mesa缺失", "3" }, new[] { p.NGLevels[6].Name, p.NGLevels[6].Level.ToString() });
                Assert.Equal("崩边:2", string.Join(",", p.AiNGLevels.Select(l => l.Name + ":" + l.Level)));
                AppCfg.Cfg.setProductID = 9;
                // Product 9 does not exist, so InitData fails with a single error box.
                Assert.Single(Boxes(DialogResult.OK, () => Assert.False(new FNGLevel().InitData())));
            }
        }

        [Fact]
        public void DarkCrackDialogEditsEveryRegionOfTheStationOrItsEmptyUnitCheck()
        {
            using (new TestWorkDir())
            {
                PositionInfo pos = AppCfg.Cfg.GetProduct(1).GetPos(2);
                // live is the configuration's own object, which is held to show when edits reach
                // it.
                DarkSplitInfo live = pos.MulRegions[1][0].DarkSplitDefect;
                using (var d = new FDarkCrack { CurPos = 2 })
                {
                    Assert.True(d.InitData());
                    var list = (ListBox)Get(d, "lbRegions");
                    // The list covers every region of both channels of the station.
                    Assert.Equal(new[] { "通道1-区域1-区域1", "通道1-区域2-区域2", "通道2-区域1-区域1", "通道2-区域2-区域2" }, list.Items.Cast<string>());
                    list.SelectedIndex = 2;
                    var edit = (DarkSplitInfo)((PropertyGrid)Get(d, "proGrid")).SelectedObject;
                    edit.enabled = true;
                    edit.thredown = 33;
                    // Edits in the grid do not reach the live object before Save.
                    Assert.False(live.enabled);
                    Click(d, "bnSave_Click");
                    Assert.True(live.enabled && live.thredown == 33);
                }
                // IsEmpty makes the dialog edit the station's EmptyDefect instead of a region.
                using (var d = new FDarkCrack { CurPos = 2, IsEmpty = true })
                {
                    Assert.True(d.InitData());
                    ((EmptyInfo)((PropertyGrid)Get(d, "proGrid")).SelectedObject).thredown = 70;
                    Click(d, "bnSave_Click");
                }
                // Reloading from disk shows that both saves were written to the file.
                Assert.True(AppCfg.Load(out _));
                pos = AppCfg.Cfg.GetProduct(1).GetPos(2);
                Assert.Equal(33, pos.MulRegions[1][0].DarkSplitDefect.thredown);
                Assert.Equal(70, pos.EmptyDefect.thredown);
                // without the station: an error box, and the panel's ShowDialog closes at once
                Assert.Single(Boxes(DialogResult.OK, () => { var d = new FDarkCrack { CurPos = 4 }; Assert.False(d.InitData()); d.ShowDialog(); }));
            }
        }
    }
}
