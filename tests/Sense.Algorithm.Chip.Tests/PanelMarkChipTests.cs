/*
 * Exercises the locating page (PanelMarkSet) and the unit page (PanelChipSet) by calling their
 * event handlers by name on hosted panels. MakeSet draws one scene twice: as a grey image saved as
 * 12-1.bmp and as a colour image saved as 12-2.bmp. Crop cuts sample images from it into the
 * station folders or into Platform/1001. The assertions then read the panels' private fields and
 * combo boxes, the files the handlers write and a fresh AppCfg.Load. Each test opens a TestWorkDir
 * through Dir, so files and configuration start over every time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HalconDotNet;
using Sense.Socket.AOIClient;
using Sunny.UI;
using Xunit;
using static Sense.Algorithm.Chip.Tests.Drive;

namespace Sense.Algorithm.Chip.Tests
{
    /// <summary>The jobs of the 定位 (PanelMarkSet) and 基础组件 (PanelChipSet) pages, driven through their handlers.</summary>
    public class PanelMarkChipTests
    {
        #region Images and helpers
        // 640x480 scene: two crosses (marks) at (60,60) and (400,560), 3x4 units 50x36 with a dark hole, from (150,160) every (70,90).
        static void MakeSet(string dir, string stem = "12")
        {
            Directory.CreateDirectory(dir);
            using (var bmp = new Bitmap(640, 480, PixelFormat.Format24bppRgb))
            {
                // The same bitmap is drawn twice: the grey pass is written first, then the colour
                // pass overwrites it.
                foreach (bool colour in new[] { false, true })
                {
                    using (var g = Graphics.FromImage(bmp))
                    {
                        g.Clear(colour ? Color.FromArgb(30, 30, 60) : Color.FromArgb(30, 30, 30));
                        Brush mark = new SolidBrush(colour ? Color.FromArgb(230, 220, 40) : Color.FromArgb(200, 200, 200));
                        foreach (var p in new[] { new Point(60, 60), new Point(560, 400) })
                        {
                            // Each mark is a cross of a 41 by 11 bar and an 11 by 41 bar centred
                            // on the point. Their overlap is 11 by 11, so the cross covers 451 +
                            // 451 - 121 = 781 pixels.
                            g.FillRectangle(mark, p.X - 20, p.Y - 5, 41, 11);
                            g.FillRectangle(mark, p.X - 5, p.Y - 20, 11, 41);
                        }
                        for (int r = 0; r < 3; r++)
                            for (int c = 0; c < 4; c++)
                            {
                                // For 0-based row r and column c, the unit covers x
                                // 160+90c..210+90c and y 150+70r..186+70r; its darker hole covers
                                // x 168+90c..180+90c and y 158+70r..172+70r.
                                g.FillRectangle(new SolidBrush(colour ? Color.FromArgb(60, 200, 90) : Color.FromArgb(200, 200, 200)), 160 + c * 90, 150 + r * 70, 51, 37);
                                g.FillRectangle(new SolidBrush(colour ? Color.FromArgb(40, 40, 160) : Color.FromArgb(70, 70, 70)), 168 + c * 90, 158 + r * 70, 13, 15);
                            }
                    }
                    string f = Path.Combine(dir, stem + (colour ? "-2.bmp" : "-1.bmp"));
                    using (var fs = new FileStream(f, FileMode.Create)) bmp.Save(fs, ImageFormat.Bmp);
                    // Bitmap always writes three channels, so the grey file is read back and
                    // rewritten with one channel; this is why channel 1 shows as "x1" and channel
                    // 2 as "x3".
                    if (!colour) new HImage(f).Rgb1ToGray().WriteImage("bmp", 0, f);
                }
            }
        }

        /// <summary>Writes a crop of channel ch (1-based) of the set as file.</summary>
        static void Crop(string set, int ch, string file, int r, int c, int h, int w)
        {
            var rect = new HRegion();
            // GenRectangle1 takes an inclusive last row and column, hence the -1. For example, r
            // 20, c 20, h 80, w 80 gives rows and cols 20..99, an 80 by 80 crop around the cross
            // at (60,60).
            rect.GenRectangle1(r, c, r + h - 1, c + w - 1);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            new HImage(Path.Combine(set, "12-" + ch + ".bmp")).ReduceDomain(rect).CropDomain().WriteImage("bmp", 0, file);
        }

        /// <summary>Size and channels of the image the panel's viewer shows.</summary>
        static string Shown(object panel)
        {
            var img = G<HImage>(Get(panel, "_HWin"), "img");
            img.GetImageSize(out int w, out int h);
            // Gives width x height x channels; for example, "80x80x3" is a colour mark crop.
            return w + "x" + h + "x" + img.CountChannels();
        }

        /// <summary>
        /// The caller owns the returned TestWorkDir and disposes it. BlobFolder is set only after
        /// that scope exists, so it takes platformFolder from the configuration the scope provides.
        /// </summary>
        static TestWorkDir Dir(out string set)
        {
            var w = new TestWorkDir();
            PlatformSocketClient.Instance.BlobFolder = AppCfg.Cfg.platformFolder;
            MakeSet(set = Path.Combine(w.Dir, "set"));
            return w;
        }
        #endregion

        #region PanelMarkSet (定位)
        [Fact]
        public void Mark_SwitchStation_ShowsItsCropsAndFetchesMissingOnesFromPlatform()
        {
            using (Dir(out string set))
            {
                // The crops exist only under Platform/1001/Pos2; the station folder 1/Pos2 starts
                // empty.
                Crop(set, 1, "Platform/1001/Pos2/smallmark_a.bmp", 20, 20, 80, 80);
                Crop(set, 2, "Platform/1001/Pos2/smallmark_b.bmp", 20, 20, 80, 80);
                AppCfg.Cfg.GetProduct(1).GetPos(2).model_chip_row = 7.5;
                var p = new PanelMarkSet();
                using (Host(p))
                {
                    Assert.Equal(3, G<ComboBox>(p, "cbPos").Items.Count);
                    // Station 1 opens with no crop images in memory.
                    Assert.All(G<List<HImage>>(p, "CropImages"), i => Assert.Null(i));
                    G<ComboBox>(p, "cbPos").SelectedIndex = 1;
                    Assert.Equal(2, G<int>(p, "CurPos"));
                    Assert.Equal(2, G<RenderBase>(p, "_HWin").CurPos);
                    // Choosing station 2 leaves a local copy of the channel 2 crop in 1/Pos2.
                    Assert.True(File.Exists("1/Pos2/smallmark_b.bmp"));
                    Assert.Equal(7.5, G<UITextBox>(p, "txtRow").DoubleValue);
                    Assert.Equal("80x80x1", Shown(p));
                    G<ComboBox>(p, "cbChannels").SelectedIndex = 1;
                    Assert.Equal("80x80x3", Shown(p));
                    // from channel 2 to a station with one channel
                    AppCfg.Cfg.GetProduct(1).GetPos(3).ChannelCount = 1;
                    G<ComboBox>(p, "cbPos").SelectedIndex = 2;
                    Assert.Equal(0, G<ComboBox>(p, "cbChannels").SelectedIndex);
                    // offline: a missing crop stays missing
                    AppCfg.Cfg.isOffline = true;
                    File.Delete("1/Pos2/smallmark_a.bmp");
                    // Going to station 1 and back to 2 reloads station 2's crops.
                    G<ComboBox>(p, "cbPos").SelectedIndex = 0;
                    G<ComboBox>(p, "cbPos").SelectedIndex = 1;
                    Assert.Null(G<List<HImage>>(p, "CropImages")[0]);
                    Assert.False(File.Exists("1/Pos2/smallmark_a.bmp"));
                }
            }
        }

        [Fact]
        public void Mark_LoadImageSet_ShowsTheBigImage_ThenCropCutsEveryChannel()
        {
            using (var w = Dir(out string set))
            {
                var p = new PanelMarkSet();
                using (Host(p))
                {
                    var old = new HImage(Path.Combine(set, "12-2.bmp")).CropDomain();
                    var r = new HRegion(); r.GenRectangle1(0, 0, 9, 9);
                    // This 10 by 10 image stands as an earlier crop of channel 2; the crop below
                    // must replace it with the new cut.
                    G<List<HImage>>(p, "CropImages")[1] = old.ReduceDomain(r).CropDomain();   // a crop saved earlier for channel 2
                    // The path uses '/' separators instead of those Path.Combine gives.
                    Play(p, "bnImage_Click", Path.Combine(set, "12-2.bmp").Replace('\\', '/'));
                    // Opening the -2 file selects channel index 1.
                    Assert.Equal(1, G<ComboBox>(p, "cbChannels").SelectedIndex);
                    Assert.Equal("640x480x3", Shown(p));
                    Assert.True(G<Control>(p, "bnCrop").Enabled);
                    // Loading the image writes nothing yet; the station folder appears only when
                    // the crop is made.
                    Assert.False(Directory.Exists("1"));
                    // Rows and cols 20..99 make an 80 by 80 cut, taken from each channel's big
                    // image.
                    Play(p, "bnCrop_Click", new double[] { 20, 20, 99, 99 });
                    var a = new HImage("1/Pos1/smallmark_a.bmp");
                    a.GetImageSize(out int cw, out int ch);
                    Assert.InRange(cw, 79, 81);
                    Assert.Equal(1, a.CountChannels());
                    Assert.Equal(3, new HImage("1/Pos1/smallmark_b.bmp").CountChannels());
                    Assert.True(G<bool>(p, "drawRegion"));
                }
            }
        }

        [Fact]
        public void Mark_AddDeleteMarks_GridEditsTheSelectedMark_AndNccModelFromDrawnRectangle()
        {
            using (Dir(out string set))
            {
                Crop(set, 1, "1/Pos1/smallmark_a.bmp", 20, 20, 80, 80);
                Crop(set, 2, "1/Pos1/smallmark_b.bmp", 20, 20, 80, 80);
                var p = new PanelMarkSet();
                using (Host(p))
                {
                    var pos = AppCfg.Cfg.GetProduct(1).GetPos(1);
                    var tv = G<TreeView>(p, "tvMarks");
                    var grid = G<PropertyGrid>(p, "proGrid1");
                    // Add twice, then delete once, leaves one mark; its node text marks the
                    // missing model file.
                    Click(p, "bnAddMark_Click"); Click(p, "bnAddMark_Click"); Click(p, "bnDelete_Click");
                    Assert.Equal(new[] { "Mark点1(文件缺失)" }, tv.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // With no node selected, the grid edits the station's MarkMatch.
                    Assert.Same(pos.MarkMatch, grid.SelectedObject);
                    tv.SelectedNode = tv.Nodes[0];
                    Assert.Same(pos.MarkMatchs[0], grid.SelectedObject);
                    pos.MarkMatchs[0].minScore = 70;   // as the grid does
                    Call(p, "proGrid1_PropertyValueChanged", null, null);
                    // The edit of MarkMatchs[0] must not reach MarkMatch, which keeps 50.
                    Assert.NotSame(pos.MarkMatch, pos.MarkMatchs[0]);
                    Assert.Equal(50, pos.MarkMatch.minScore);

                    // Two rectangles are drawn, with the answers true and then false; the prompt
                    // comes back once after each. The drawn region is saved as the first mark's
                    // NCC model.
                    var boxes = Play(p, "bnRect_Click", new double[] { 10, 10, 70, 70 }, true, new double[] { 0, 0, 5, 5 }, false);
                    Assert.Equal(new[] { "是否需要再画一个区域？", "是否需要再画一个区域？" }, boxes);
                    Assert.True(File.Exists("1/Pos1/smallmark_1.ncm"));
                    // The first rectangle (10..70 both ways) covers 61 * 61 = 3721 pixels, and the
                    // 6 by 6 second rectangle adds 36. The range holds either total.
                    Assert.InRange(G<HRegion>(p, "xldRect").Area.D, 3600, 3800);
                }
            }
        }

        [Fact]
        public void Mark_SegmentPickSaveShapeModelAndParams_ThenTestLocatingShowsResultPerChannel()
        {
            using (Dir(out string set))
            {
                Crop(set, 1, "1/Pos2/smallmark_a.bmp", 20, 20, 80, 80);
                Crop(set, 2, "1/Pos2/smallmark_b.bmp", 20, 20, 80, 80);
                var p = new PanelMarkSet();
                using (Host(p))
                {
                    // on station 2: the locating test below must inspect it, not station 1 (no marks)
                    G<ComboBox>(p, "cbPos").SelectedIndex = 1;
                    var tv = G<TreeView>(p, "tvMarks");
                    Click(p, "bnAddMark_Click");
                    tv.SelectedNode = tv.Nodes[0];
                    // edges: 加入列表 lists each contour
                    G<RadioButton>(p, "rdCanny").Checked = true;
                    G<UIIntegerUpDown>(p, "CannyHigh").Value = 41;
                    // With the high threshold at 41, Canny finds at least one contour in the crop.
                    Assert.True(G<HXLDCont>(p, "SegXLDs").CountObj() > 0);
                    Click(p, "bnAddProcXLD_Click");
                    Assert.Equal(G<HXLDCont>(p, "SegXLDs").CountObj(), G<TreeView>(p, "tvProcRegions").Nodes.Count);
                    // threshold: one blob, ticked, saved as the mark's shape model
                    G<RadioButton>(p, "rdContour").Checked = true;
                    G<UIIntegerUpDown>(p, "txtThreUp").Value = 255;
                    G<UIIntegerUpDown>(p, "txtThreDown").Value = 100;
                    // The cross in the 80 by 80 crop taken at (20,20) is centred at (40,40).
                    // Thresholding 100..255 leaves that one blob of 781 pixels, listed as
                    // "row,col,area".
                    Click(p, "bnClearAddProcRegion_Click");
                    var nodes = G<TreeView>(p, "tvProcRegions").Nodes;
                    Assert.Equal(new[] { "40,40,781" }, nodes.Cast<TreeNode>().Select(n => n.Text));
                    nodes[0].Checked = true;
                    // The tick handler is called by hand, so the ticked node is taken in without a
                    // running timer.
                    Click(p, "tkCheckChanged_Tick");
                    Assert.True(G<Control>(p, "bnSaveModel").Enabled);
                    Assert.Equal(new[] { "参数保存成功！" }, Play(p, "bnSaveModel_Click"));
                    // The shape model and its contour go to the product folder 1, not to 1/Pos2.
                    Assert.True(File.Exists("1/smallmark1.shm"));
                    Assert.True(File.Exists("1/modelmark_contour.hobj"));
                    G<ComboBox>(p, "cbPos").SelectedIndex = 0;
                    G<ComboBox>(p, "cbPos").SelectedIndex = 1;
                    // After station 2 is reloaded, its node loses the missing-file suffix because
                    // smallmark1.shm now exists.
                    Assert.Equal("Mark点1", tv.Nodes[0].Text);

                    G<UITextBox>(p, "txtRow").DoubleValue = 12.5;
                    Assert.Equal(new[] { "参数保存成功！" }, Play(p, "bnSave_Click"));
                    // The saved values are checked through a fresh load of the configuration.
                    Assert.True(AppCfg.Load(out _));
                    Assert.Equal(12.5, AppCfg.Cfg.GetProduct(1).GetPos(2).model_chip_row);
                    Assert.Single(AppCfg.Cfg.GetProduct(1).GetPos(2).MarkMatchs);

                    // 选图测试定位 with 显示测试结果 ticked, on a '/' path
                    G<CheckBox>(p, "ckShowMode").Checked = true;
                    Play(p, "bnModelTest_Click", Path.Combine(set, "12-1.bmp").Replace('\\', '/'));
                    // The test waits until CurrResult is set.
                    Pump(() => Get(p, "CurrResult") != null);
                    var res = G<ResultInfo>(p, "CurrResult");
                    // 12 is the stem of the file name 12-1.bmp, and the position is the selected
                    // station 2.
                    Assert.Equal(12, res.BigIndex);
                    Assert.Equal(2, (int)res.Pos);
                    var m = res.SmallMark.Single();
                    // The found mark must lie within 2 pixels of the first cross at (60,60) in the
                    // big image.
                    Assert.InRange(m.Row, 58, 62);
                    Assert.InRange(m.Col, 58, 62);
                    Assert.Equal("640x480x1", Shown(p));
                    Assert.Contains("BigIndex:12", G<RenderBase>(p, "_HWin").TextList.Single().Text);
                    G<ComboBox>(p, "cbChannels").SelectedIndex = 1;
                    Assert.Equal("640x480x3", Shown(p));
                    // With the result display off, the viewer goes back to the 80 by 80 crop of
                    // the channel still selected.
                    G<CheckBox>(p, "ckShowMode").Checked = false;
                    Assert.Equal("80x80x3", Shown(p));
                }
            }
        }

        [Fact]
        public void Mark_MarkFileCheck_FollowsTheFolderTheModelIsWrittenTo()
        {
            using (Dir(out _))
            {
                // Two marks are listed, but a model file exists only for the second.
                AppCfg.Cfg.GetProduct(1).GetPos(1).MarkMatchs.AddRange(new[] { new MatchInfo(), new MatchInfo() });
                Directory.CreateDirectory("AlgorithmConfig/1001");
                // The file is empty; only its presence in AlgorithmConfig/1001 is checked. With
                // isHost true, the check looks in that folder.
                File.WriteAllText("AlgorithmConfig/1001/smallmark2.shm", "");
                AppCfg.Cfg.isHost = true;
                var p = new PanelMarkSet();
                // The node texts are read straight after construction, without hosting the panel.
                Assert.Equal(new[] { "Mark点1(文件缺失)", "Mark点2" }, G<TreeView>(p, "tvMarks").Nodes.Cast<TreeNode>().Select(n => n.Text));
                p.Dispose();
            }
        }
        #endregion

        #region PanelChipSet (基础组件)
        static PanelChipSet Chip(string set)
        {
            // 260 rows from row 120 and 420 cols from col 130 take rows 120..379 and cols
            // 130..549. That holds all 12 units (rows 150..326, cols 160..480) but not the second
            // cross, which starts at row 380. The first unit lands at rows 30..66, cols 30..80.
            Crop(set, 1, "Platform/1001/Pos1/smallchip_a.bmp", 120, 130, 260, 420);
            Crop(set, 2, "Platform/1001/Pos1/smallchip_b.bmp", 120, 130, 260, 420);
            var p = new PanelChipSet();
            // InitProduct runs before the panel is hosted.
            p.InitProduct();
            return p;
        }

        [Fact]
        public void Chip_Open_FetchesLoadsAndShowsTheSampleImages_ChannelChangeRebuildsColourSpaces()
        {
            using (Dir(out string set))
            {
                var p = Chip(set);
                using (Host(p))
                {
                    // The sample was present only under Platform; opening the panel leaves a copy
                    // in 1/Pos1.
                    Assert.True(File.Exists("1/Pos1/smallchip_a.bmp"));
                    Assert.Equal(2, G<List<HImage>>(p, "CropImages").Count(i => i != null));
                    Assert.Equal("420x260x1", Shown(p));
                    // A grey channel offers a single colour space; the colour channel offers
                    // eight, each with its own image.
                    Assert.Equal(1, G<ComboBox>(p, "cbSpace").Items.Count);
                    G<ComboBox>(p, "cbChannels").SelectedIndex = 1;
                    Assert.Equal(8, G<ComboBox>(p, "cbSpace").Items.Count);
                    Assert.Equal(8, G<List<HImage>>(p, "SpaceImages").Count);
                    Assert.Equal("420x260x3", Shown(p));
                    G<ComboBox>(p, "cbSpace").SelectedIndex = 1;
                    Assert.Equal("420x260x1", Shown(p));
                    G<ComboBox>(p, "cbChannels").SelectedIndex = 0;
                    // Going back to channel 1 shrinks the space images to one again.
                    Assert.Single(G<List<HImage>>(p, "SpaceImages"));
                    Assert.Equal("420x260x1", Shown(p));
                    // from channel 2 to a station with one channel: its channel 1 is shown
                    AppCfg.Cfg.GetProduct(1).GetPos(2).ChannelCount = 1;
                    G<ComboBox>(p, "cbChannels").SelectedIndex = 1;
                    // Channel 2 is selected before switching to a station that now has one
                    // channel.
                    G<ComboBox>(p, "cbPos").SelectedIndex = 1;
                    Assert.Single(G<ComboBox>(p, "cbChannels").Items);
                    Assert.Equal(0, G<ComboBox>(p, "cbChannels").SelectedIndex);
                }
            }
        }

        [Fact]
        public void Chip_ImportTemplateImages_ReplacesAndShowsTheSampleImages()
        {
            using (Dir(out string set))
            {
                var p = Chip(set);
                using (Host(p))
                {
                    Crop(set, 1, "1/Pos1/small_a.bmp", 130, 140, 130, 200);
                    Crop(set, 2, "1/Pos1/small_b.bmp", 130, 140, 130, 200);
                    // All four prompts are answered true; the second prompt names smallchip_a.bmp.
                    var boxes = Play(p, "bnImage_Click", true, true, true, true);
                    Assert.Equal(4, boxes.Count);
                    Assert.Contains("smallchip_a.bmp", boxes[1]);
                    new HImage("1/Pos1/smallchip_b.bmp").GetImageSize(out int w, out int h);
                    // The 130 by 200 small images have replaced the 260 by 420 samples on disk.
                    Assert.Equal(200, w);
                    Assert.Equal("200x130x1", Shown(p));
                    // The domain is the full 130 * 200 = 26000 pixel image.
                    Assert.Equal(130 * 200, G<List<HImage>>(p, "CropImages")[1].GetDomain().Area.D);
                }
            }
        }

        [Fact]
        public void Chip_NccModel_SegmentAndSaveShapeModel_SearchArea_GridTest_SaveParams()
        {
            using (Dir(out string set))
            {
                var p = Chip(set);
                using (Host(p))
                {
                    G<ComboBox>(p, "cbChannels").SelectedIndex = 1;
                    G<ComboBox>(p, "cbSpace").SelectedIndex = 1;
                    // before any segmentation the four list buttons have nothing to add
                    foreach (var h in new[] { "bnAddProcRegion_Click", "bnClearAddProcRegion_Click", "bnAddProcXLD_Click", "bnClearAddProcXLD_Click" })
                        Click(p, h);
                    Assert.Empty(G<TreeView>(p, "tvProcRegions").Nodes);
                    // One rectangle is drawn and answered false, so the prompt comes once.
                    Assert.Single(Play(p, "bnRect_Click", new double[] { 25, 25, 71, 85 }, false));
                    Assert.True(File.Exists("1/Pos1/smallchip_.ncm"));

                    G<UIIntegerUpDown>(p, "txtThreUp").Value = 255;
                    G<UIIntegerUpDown>(p, "txtThreDown").Value = 100;
                    // The threshold from 100 to 255 gives one listed region for channel 2, space
                    // 1.
                    Click(p, "bnClearAddProcRegion_Click");
                    var nodes = G<TreeView>(p, "tvProcRegions").Nodes;
                    Assert.Single(nodes);
                    nodes[0].Checked = true;
                    Click(p, "tkCheckChanged_Tick");
                    Assert.Equal(new[] { "参数保存成功！" }, Play(p, "bnSaveModel_Click"));
                    Assert.True(File.Exists("1/Pos1/chip_shape.shm") && File.Exists("1/Pos1/chip_set.tif"));
                    // The first unit spans rows 30..66 and cols 30..80 of the crop, centre
                    // (48,55); this is also the centre of the rectangle 25,25,71,85 drawn before.
                    // The ranges allow ±2.
                    Assert.InRange(G<UITextBox>(p, "txtRow").DoubleValue, 46, 50);
                    Assert.InRange(G<UITextBox>(p, "txtCol").DoubleValue, 53, 57);

                    // search area of two rectangles, then the grid test
                    Play(p, "uiButton1_Click", new double[] { 0, 0, 259, 200 }, true, new double[] { 0, 200, 259, 419 }, false);
                    Assert.Equal(260 * 420, G<HRegion>(p, "procRect").Area.D);
                    G<UITextBox>(p, "txtRowCount").IntValue = 3;
                    G<UITextBox>(p, "txtColCount").IntValue = 4;
                    G<UITextBox>(p, "txtWidth").IntValue = 30;
                    G<UITextBox>(p, "txtHeight").IntValue = 20;
                    // 3 rows times 4 columns give 12 expected matches, and all 12 units are found.
                    Assert.Equal(new[] { "理论匹配个数:12,实际匹配个数:12" }, Play(p, "bnModelTest_Click"));
                    var units = new HRegion();
                    units.ReadRegion("1/Pos1/region_0_1.tif");
                    // The unit regions are stored as one region; Connection splits them into 12
                    // pieces.
                    Assert.Equal(12, units.Connection().CountObj());
                    var labels = new HRegion();
                    labels.ReadRegion("1/Pos1/label_trans.hobj");
                    labels = labels.SelectShape("area", "and", 1, 1e9);   // after the empty start object
                    Assert.Equal(12, labels.CountObj());
                    labels.SelectObj(2).AreaCenter(out double r2, out double c2);
                    labels.SelectObj(5).AreaCenter(out double r5, out double c5);
                    Assert.True(c2 > c5 && r5 > r2 + 50);   // row-major: 2nd is right of the 1st, 5th starts row 2

                    Assert.Equal(new[] { "参数保存成功！" }, Play(p, "bnSave_Click"));
                    Assert.True(AppCfg.Load(out _));
                    // The column count entered in txtColCount is read back from a fresh load.
                    Assert.Equal(4, AppCfg.Cfg.GetProduct(1).GetPos(1).chip_col);
                }
            }
        }
        #endregion
    }
}
