/*
 * Tests for the region panel and its three model dialogs, which write small synthetic bitmaps into
 * a throw-away working folder, build the panel inside a shown form and then drive its private
 * handlers and controls by name through the static Drive helpers (Click, Call, Get, Set, Pump,
 * Boxes). Nearly every assertion is an area in pixels, so the expected numbers come straight from
 * the block rectangles A and B and the grey levels drawn into the images. Fx owns the shared
 * sequence: write images, create the panel, wait until its asynchronous loading has finished, run
 * the test, then dispose the form and clear the singleton's events. The Gerber test uses
 * GerberTool alone, and the dialog tests build each dialog directly on a grey image.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HalconDotNet;
using Sense.Algorithm.Chip.UI;
using Sunny.UI;
using Xunit;
using static Sense.Algorithm.Chip.Tests.Drive;

namespace Sense.Algorithm.Chip.Tests
{
    /// <summary>The region panel (区域) and its three dialogs, driven through their own handlers.</summary>
    public class PanelRegionSetTests
    {
        // Two grey blocks on a dark ground: A 40x60 (2400 px) at grey 200, B 40x80 (3200 px) at grey 150.
        static readonly Rectangle A = new Rectangle(20, 20, 60, 40), B = new Rectangle(100, 80, 80, 40);

        /// <summary>
        /// Writes a 200x160 image with a background of grey 20, which stays below every threshold
        /// the tests use (100, 101, 180), so only the blocks can be segmented. The folder is
        /// created only for relative paths with a slash; a bare name such as "dlg.bmp" goes into
        /// the current working folder.
        /// </summary>
        static void Bmp(string path, params (Rectangle r, int g)[] blocks)
        {
            if (path.Contains("/")) Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var bmp = new Bitmap(200, 160, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.FromArgb(20, 20, 20));
                    foreach (var b in blocks) using (var br = new SolidBrush(Color.FromArgb(b.g, b.g, b.g))) g.FillRectangle(br, b.r);
                }
                using (var fs = new FileStream(path, FileMode.Create)) bmp.Save(fs, ImageFormat.Bmp);
            }
        }

        /// <summary>
        /// A region can hold several objects (after a two-block threshold CountObj is 2), and Area
        /// then returns one value per object. The loop sums them, so thresholding both blocks gives
        /// 2400 + 3200 = 5600 rather than the area of the first object alone.
        /// </summary>
        static double Area(HRegion r) { HTuple a = r.Area; double s = 0; for (int i = 0; i < a.Length; i++) s += a[i].D; return s; }
        /// <summary>
        /// Row and column bounds are both inclusive, so Rect(0, 0, 9, 9) covers 10 x 10 = 100
        /// pixels and Rect(10, 10, 19, 29) covers 10 x 20 = 200.
        /// </summary>
        static HRegion Rect(double r1, double c1, double r2, double c2) { var r = new HRegion(); r.GenRectangle1(r1, c1, r2, c2); return r; }

        /// <summary>A working folder with images for position 1/2, and the panel shown in a form.</summary>
        sealed class Fx : IDisposable
        {
            /// <summary>
            /// Created first so the relative image paths written in the constructor land inside the
            /// temporary folder.
            /// </summary>
            readonly TestWorkDir wd = new TestWorkDir();
            readonly Form host = new Form { Size = new Size(1400, 900) };
            public readonly PanelRegionSet P;
            /// <summary>
            /// Read through the live configuration each time, so it always reflects whatever
            /// product the test has selected via setProductID.
            /// </summary>
            public PositionInfo Pos => AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID).GetPos(1);

            public Fx()
            {
                // Both positions receive the same pair of images: small_a holds both blocks and
                // small_b only B, so the tests can tell the two channels apart by area (5600
                // against 3200).
                for (int p = 1; p <= 2; p++)
                {
                    Bmp($"1/Pos{p}/small_a.bmp", (A, 200), (B, 150));
                    Bmp($"1/Pos{p}/small_b.bmp", (B, 150));
                }
                P = new PanelRegionSet { Dock = DockStyle.Fill };
                host.Controls.Add(P);
                host.Show();
                // Loading runs in the background, so the fixture waits up to 8 seconds until all
                // eight colour-space images exist, the two configured regions are in the tree and
                // the saved regions have been read. Tests that start earlier would see empty
                // lists.
                Pump(() => Space.Count == 8 && Tree.Nodes.Count == 2 && Get(P, "SavedRegions") != null, 8000);
            }

            public T C<T>(string name) => (T)Get(P, name);
            public List<HImage> Space => C<List<HImage>>("SpaceImages");
            public UITreeView Tree => C<UITreeView>("tvRegions");
            public HRegion Seg => C<HRegion>("SegRegions");
            public void Click(string handler) => Drive.Click(P, handler);

            // Grey space, threshold [down, 255]
            public void Threshold(int down)
            {
                C<UIComboBox>("cbSpace").SelectedIndex = 1;
                C<UIIntegerUpDown>("txtThreDown").Value = down;
            }

            /// <summary>
            /// Lists the current segmentation as separate nodes, then checks each requested node
            /// and fires the timer handler by hand, because the panel picks up check changes only
            /// on that tick.
            /// </summary>
            public void ListAndTick(params int[] nodes)
            {
                Click("bnAddProcRegions_Click");
                var tv = C<UITreeView>("tvProcRegions");
                foreach (int i in nodes) { tv.Nodes[i].Checked = true; Call(P, "tkCheckChanged_Tick", null, EventArgs.Empty); }
            }

            public void Dispose()
            {
                host.Dispose();
                // The panel subscribes to events on the ProductFileManager singleton. Setting
                // these backing fields to null keeps later tests from calling back into a disposed
                // panel.
                foreach (string e in new[] { "RegionImageChanged", "RegionChanged" })
                    typeof(ProductFileManager).GetField(e, Any).SetValue(ProductFileManager.Instance, null);
                wd.Dispose();
            }
        }

        #region 面板
        [Fact]
        public void OpenAndChannelChange_BuildColourSpacesOfThatChannel()
        {
            using (var f = new Fx())
            {
                // Three positions and eight colour spaces are expected, and the number of spaces
                // matches the eight images the fixture waits for.
                Assert.Equal(3, f.C<UIComboBox>("cbPos").Items.Count);
                Assert.Equal(8, f.C<UIComboBox>("cbSpace").Items.Count);
                Assert.StartsWith("区域1-区域1(文件缺失)", f.Tree.Nodes[0].Text);
                Assert.Equal(5600, Area(f.Space[1].Threshold(100, 255)));
                f.C<UIComboBox>("cbChannels").SelectedIndex = 1;
                // Selecting channel index 1 rebuilds the spaces from the second image, which holds
                // only block B, so the same threshold drops from 5600 to 3200.
                Assert.Equal(3200, Area(f.Space[1].Threshold(100, 255)));

                // no product: the page still opens and says so
                AppCfg.Cfg.setProductID = 99;
                PanelRegionSet none = null;
                // Product 99 does not exist, so the constructor reports this in a single message
                // box and returns instead of throwing, and the panel can still be disposed.
                Assert.Equal(new[] { "当前产品信息为空！" }, Boxes(DialogResult.OK, () => none = new PanelRegionSet()));
                none.Dispose();
            }
        }

        [Fact]
        public void PositionChange_ReadsThatPositionsRegions()
        {
            using (var f = new Fx())
            {
                // 100-pixel region for channel 0, region 1 of position 2; the tree later shows it
                // as "(100)".
                Rect(0, 0, 9, 9).WriteRegion("1/Pos2/region_0_1.tif");
                // channel 2 chosen, then a position with one channel
                var cb = f.C<UIComboBox>("cbChannels");
                cb.SelectedIndex = 1;
                AppCfg.Cfg.GetProduct(1).GetPos(2).ChannelCount = 1;
                f.C<UIComboBox>("cbPos").SelectedIndex = 1;
                // Position 2 now has only one channel, so the previously chosen channel index 1 is
                // no longer valid and the selector resets to 0.
                Assert.Equal(0, cb.SelectedIndex);
                Pump(() => f.Tree.Nodes.Count == 2 && f.Tree.Nodes[0].Text.Contains("(100)"), 8000);
                Assert.Equal(2, ProductFileManager.Instance.CurPos);

                // a position with three channels: its third channel's regions can be picked
                PositionInfo p3 = AppCfg.Cfg.GetProduct(1).GetPos(3);
                p3.ChannelCount = 3;
                // Raising ChannelCount alone is not enough, because every per-channel list
                // (regions and CAD row, column and angle) needs an entry for the third channel;
                // these lines add one to each.
                p3.MulRegions.Add(p3.MulRegions[0]); p3.CadRows.Add(0); p3.CadCols.Add(0); p3.CadAngles.Add(0);
                f.C<UIComboBox>("cbPos").SelectedIndex = 2;
                cb.SelectedIndex = 2;
                Pump(() => ProductFileManager.Instance.CurChannel == 2 && f.Tree.SelectedNode != null, 8000);
                f.Tree.SelectedNode = f.Tree.Nodes[1];
                // Selecting the second tree node records id 1 in the slot of channel index 2.
                Assert.Equal(1, f.C<List<int>>("currRegionIDs")[2]);
            }
        }

        [Fact]
        public void Import_TakesTemplateAndRebuildsColourSpaces()
        {
            using (var f = new Fx())
            {
                // Rewrites the first channel's image with only block A, so a rebuilt colour space
                // can be recognised by its area of 2400.
                Bmp("1/Pos1/small_a.bmp", (A, 200));
                List<string> boxes = Boxes(DialogResult.Yes, () => f.Click("bnImport_Click"));
                Assert.Single(boxes);
                Assert.True(File.Exists("1/Pos1/smallregion_a.bmp"));
                // After import the spaces are rebuilt in the background, so the test polls until
                // the grey threshold sees only A.
                Pump(() => Area(f.Space[1].Threshold(100, 255)) == 2400, 8000);
            }
        }

        [Fact]
        public void Threshold_WithExclusionMask_AndClear()
        {
            using (var f = new Fx())
            {
                f.Threshold(100);
                Assert.Equal(2, f.Seg.CountObj());
                Assert.Equal(5600, Area(f.Seg));
                f.C<UITextBox>("txtReduceCircleRadius").Text = "50";
                // With a radius of 50 the exclusion circle centred on row 40, column 50 covers all
                // of block A (its farthest corner is about 36 px away) but misses B, whose nearest
                // corner at row 80, column 100 is about 64 px away.
                Call(f.P, "OnSubDown", 40, 50);
                // Changing the bound from 100 to 101 retriggers segmentation so the mask is
                // applied; both blocks are still above 101, yet only B's 3200 pixels remain.
                f.C<UIIntegerUpDown>("txtThreDown").Value = 101;
                Assert.Equal(3200, Area(f.Seg));
                f.C<UIButton>("bnDelete").PerformClick();
                Assert.Null(f.C<HRegion>("ProcSubRegion"));
            }
        }

        [Fact]
        public void MagicWand_GrowsFromClickAndReleases()
        {
            using (var f = new Fx())
            {
                f.C<UIComboBox>("cbSpace").SelectedIndex = 1;
                f.Click("bnMagic_Click");
                // Row 40, column 50 lies inside block A, so the flood grows over exactly its 2400
                // pixels. The second call with true releases the tool and re-enables its button.
                Call(f.P, "OnMagicDown", 40, 50, false);
                Assert.Equal(2400, Area(f.Seg));
                Call(f.P, "OnMagicDown", 40, 50, true);
                Assert.True(f.C<UIButton>("bnMagic").Enabled);
            }
        }

        [Fact]
        public void PaintThenErase()
        {
            using (var f = new Fx())
            {
                // Painting then starts from an empty working region, so the result equals the
                // brush alone.
                Set(f.P, "SegRegions", null);
                f.Click("bnPaint_Click");
                var brush = new HRegion();
                // Centred at row 140, column 40, on background below both blocks, so the 8-pixel
                // brush adds nothing but its own disc.
                brush.GenCircle(140, 40, 8);
                Call(f.P, "_HWin_Paint", brush);
                Assert.Equal(Area(brush), Area(f.Seg));
                Call(f.P, "OnReduceDown", 140, 36);
                // With the default eraser radius, a click 4 px off centre removes only part of the
                // disc. Radius 20 around the centre then covers the whole 8-pixel disc and leaves
                // an area of 0.
                Assert.InRange(Area(f.Seg), 1, Area(brush) - 1);
                f.C<UITextBox>("txtReduceCircleRadius").Text = "20";
                Call(f.P, "OnReduceDown", 140, 40);
                Assert.Equal(0, Area(f.Seg));
            }
        }

        [Fact]
        public void DrawnShape_AddedAndSubtracted()
        {
            using (var f = new Fx())
            {
                // Threshold 180 keeps only block A (grey 200) at 2400 px.
                f.Threshold(180);
                Call(f.P, "OnDrawMouseUp", Rect(130, 20, 139, 29));
                f.Click("bnAdd_Click");
                Assert.Equal(2, f.Seg.CountObj());
                // The drawn 10 x 10 square lies below A and is kept as a second object: 2400 + 100
                // = 2500.
                Assert.Equal(2500, Area(f.Seg));
                Call(f.P, "OnDrawMouseUp", Rect(20, 20, 59, 49));
                f.Click("bnSub_Click");
                // The subtracted rectangle covers rows 20-59, columns 20-49 of A, that is 40 x 30
                // = 1200 px, leaving 2500 - 1200 = 1300.
                Assert.Equal(1300, Area(f.Seg));
            }
        }

        [Fact]
        public void ListTickProcessAndTake()
        {
            using (var f = new Fx())
            {
                f.Threshold(100);
                f.ListAndTick(0);
                // Node 0 of the list is block A, so the preview region is its 2400 pixels.
                Assert.Equal(2400, Area(f.C<HRegion>("PreRegion")));
                Assert.True(f.C<UIButton>("bnSaveRegion").Enabled);
                f.C<UICheckBox>("ckDila").Checked = true;
                f.Click("bnProcSeleRegion_Click");
                // Dilation grows A by one pixel on every side: (40 + 2) x (60 + 2) = 2604.
                Assert.Equal(42 * 62, Area(f.C<HRegion>("NewSegRegions")));
                f.Click("bnAddPreRegion_Click");
                Assert.Single(f.C<UITreeView>("tvProcRegions").Nodes.Cast<TreeNode>());
                Assert.Equal(42 * 62, Area(f.Seg));
            }
        }

        [Fact]
        public void SaveRegion_WritesChannelAndIdFile_AndRelists()
        {
            using (var f = new Fx())
            {
                // Gives the first region of channel index 1 the id 7, so the saved file name shows
                // both numbers: region_1_7.tif.
                f.Pos.MulRegions[1][0].id = 7;
                f.C<UIComboBox>("cbChannels").SelectedIndex = 1;
                Pump(() => f.Tree.SelectedNode != null && f.Tree.Nodes[0].Text.StartsWith("区域7"), 8000);
                f.Threshold(100);
                f.ListAndTick(0);
                Assert.Single(Boxes(DialogResult.OK, () => f.Click("bnSaveRegion_Click")));
                Assert.True(File.Exists("1/Pos1/region_1_7.tif"));
                // The channel-2 image holds only B, so after saving, the relisted node reports B's
                // 3200 pixels.
                Pump(() => f.Tree.Nodes[0].Text.Contains("(3200)"), 8000);
            }
        }

        [Fact]
        public void Refresh_ReadsRegionFilesAgain_AndReadGivesWorkingRegion()
        {
            using (var f = new Fx())
            {
                // A new 200-pixel file for channel 0, region 1; Refresh must read it from disk
                // again, because the panel loaded its regions at start-up.
                Rect(10, 10, 19, 29).WriteRegion("1/Pos1/region_0_1.tif");
                f.Click("bnRefresh_Click");
                Pump(() => f.Tree.Nodes[0].Text.Contains("(200)"), 8000);
                Boxes(DialogResult.OK, () => f.Click("bnRead_Click"));
                Assert.Equal(200, Area(f.Seg));
                Assert.True(f.C<UIButton>("bnAddProcRegions").Enabled);
                Set(f.P, "SegRegions", Rect(0, 0, 29, 29));
                Boxes(DialogResult.OK, () => f.Click("bnCadSub_Click"));
                // CadSub removes the saved region from the working one: the 30 x 30 square of 900
                // px minus the 200 px region leaves 700.
                Assert.Equal(700, Area(f.Seg));
            }
        }

        [Fact]
        public void AddRegion_SavesConfigAndListsClosedEntry()
        {
            using (var f = new Fx())
            {
                // Adding a region raises three Yes/OK boxes; the new third region is disabled, and
                // the configuration file is rewritten with id 3.
                Assert.Equal(3, Boxes(DialogResult.Yes, () => f.Click("bnAddRegion_Click")).Count);
                Assert.Equal(3, f.Pos.MulRegions[0].Count);
                Assert.False(f.Pos.MulRegions[0][2].enabled);
                Assert.Contains("<id>3</id>", File.ReadAllText(AppCfg.FileName));
                Pump(() => f.Tree.Nodes.Count == 3 && f.C<List<HRegion>>("SavedRegions").Count == 3, 8000);
                Assert.Equal("区域3-区域1(关闭)", f.Tree.Nodes[2].Text);
            }
        }

        [Fact]
        public void SaveParams_SingleAndPerModelTab()
        {
            using (var f = new Fx())
            {
                f.C<UITextBox>("txtRow").Text = "12.5";
                f.C<UITextBox>("txtChangeCol").Text = "33";
                f.C<UITextBox>("txtScaleX").Text = "2";
                // Clearing SavedRegions imitates a save before the region files are read; saving
                // must still succeed and leave the two tree nodes in place.
                Set(f.P, "SavedRegions", null);  // saved before the region files were read
                Assert.Equal(new[] { "参数保存成功！" }, Boxes(DialogResult.OK, () => f.Click("bnSave_Click"), 2000));
                Assert.Equal(2, f.Tree.Nodes.Count);
                // Waits for the transient tip form from the save to close before reading values
                // back.
                Pump(() => !Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name == "TipForm"), 3000);
                Assert.Equal(12.5, f.Pos.RegionModelRows[0]);
                Assert.Equal(33, f.Pos.CadCols[0]);
                Assert.Equal(2, f.Pos.ScaleX);

                f.Pos.MulShapeModel = true;
                // With MulShapeModel on, the two empty .shm files yield two model tabs after the
                // channel is switched away and back, and tab index 1 then saves into
                // MulRegionModelRows[0][1].
                File.WriteAllText("1/Pos1/small_a.shm", "");
                File.WriteAllText("1/Pos1/small0_a.shm", "");
                f.C<UIComboBox>("cbChannels").SelectedIndex = 1;
                f.C<UIComboBox>("cbChannels").SelectedIndex = 0;
                var tabs = f.C<UITabControl>("tabModels");
                Assert.Equal(2, tabs.TabCount);
                tabs.SelectedIndex = 1;
                f.C<UITextBox>("txtRow").Text = "7";
                Boxes(DialogResult.OK, () => f.Click("bnSave_Click"));
                Assert.Equal(7, f.Pos.MulRegionModelRows[0][1]);
            }
        }

        [Fact]
        public void SelfCheck_AndSetTemplateProduct()
        {
            using (var f = new Fx())
            {
                Assert.Equal(new[] { "通道1，重心未设置！请设置保存！" }, Boxes(DialogResult.OK, () => f.Click("bnCheck_Click")));
                for (int c = 0; c < 2; c++)
                {
                    // Sets row, column and angle to 1 for both channels and writes both region
                    // files per channel, so the self-check has nothing left to report.
                    f.Pos.RegionModelRows[c] = f.Pos.RegionModelCols[c] = f.Pos.RegionModelAngles[c] = 1;
                    for (int j = 1; j <= 2; j++) Rect(0, 0, 1, 1).WriteRegion($"1/Pos1/region_{c}_{j}.tif");
                }
                Assert.Empty(Boxes(DialogResult.OK, () => f.Click("bnCheck_Click")));
                f.Pos.RegionModelAngles[0] = 0;  // an angle of 0 is a set pose
                Assert.Empty(Boxes(DialogResult.OK, () => f.Click("bnCheck_Click")));
                // several templates: with 模板2 selected, channel 2's single template is checked with its pose
                f.Pos.MulShapeModel = true;
                f.Pos.MulRegionModelRows = new List<List<double>> { new List<double> { 1, 1 }, new List<double> { 1 } };
                // All three properties share one list object, so columns and angles hold the same
                // values as rows: two templates for channel 1 and one for channel 2.
                f.Pos.MulRegionModelCols = f.Pos.MulRegionModelAngles = f.Pos.MulRegionModelRows;
                var tabs = f.C<UITabControl>("tabModels");
                tabs.TabPages.Add("模板1");
                tabs.TabPages.Add("模板2");
                tabs.SelectedIndex = 1;
                Assert.Empty(Boxes(DialogResult.OK, () => f.Click("bnCheck_Click")));
                AppCfg.Cfg.modelProductID = 0;
                // Setting the template product raises one box and records product 1, the current
                // one.
                Assert.Single(Boxes(DialogResult.OK, () => f.Click("bnSetModel_Click")));
                Assert.Equal(1, AppCfg.Cfg.modelProductID);
            }
        }
        #endregion

        #region 规则
        /// <summary>
        /// The ring is 20 x 20 = 400 px with an 8 x 8 = 64 px hole, so 336 px. Fill gives 400, and
        /// fill with reverse gives 400 - 336 = 64. Dilation grows the outside to 22 x 22 and
        /// shrinks the hole to 6 x 6 = 36. Dilation with reverse gives that result minus the
        /// original ring, 448 - 336 = 112. So each reverse case yields the processed region minus
        /// the input.
        /// </summary>
        [Theory]
        [InlineData("", 336)]
        [InlineData("ckFIll", 400)]
        [InlineData("ckFIll ckFillReverse", 64)]
        [InlineData("ckFillArea", 400)]
        [InlineData("ckDila", 22 * 22 - 36)]
        [InlineData("ckDila ckDilaReverse", 22 * 22 - 36 - 336)]
        public void ProcRegion_Options(string checks, double area)
        {
            using (var f = new Fx())
            {
                foreach (string c in checks.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) f.C<UICheckBox>(c).Checked = true;
                HRegion ring = Rect(50, 50, 69, 69).Difference(Rect(56, 56, 63, 63));
                // ProcRegion takes its region by reference, so the result is read back from the
                // argument array.
                var args = new object[] { ring };
                Call(f.P, "ProcRegion", args);
                Assert.Equal(area, Area((HRegion)args[0]));
            }
        }

        /// <summary>
        /// Gerber in millimetres with six decimal digits, so 1000000 means 1 mm. A 0.1 mm round
        /// aperture draws a line from (0,0) to (1,0), a 0.2 x 0.1 mm rectangle is flashed at
        /// (0.5,0.5), and a filled region spans y -1 to -0.5 across x 0 to 1.
        /// </summary>
        const string Gerber = "%FSLAX26Y26*%\n%MOMM*%\n%ADD10C,0.100*%\n%ADD11R,0.200X0.100*%\nG01*\nD10*\nX0Y0D02*\nX1000000Y0D01*\n" +
            "D11*\nX500000Y500000D03*\nG36*\nX0Y-1000000D02*\nX1000000Y-1000000D01*\nX1000000Y-500000D01*\nX0Y-500000D01*\nX0Y-1000000D01*\nG37*\nM02*\n";

        [Fact]
        public void Gerber_CopperBrightScaledAndCentred()
        {
            using (new TestWorkDir())
            {
                File.WriteAllText("top.gbr", Gerber);
                Bitmap b1 = new GerberTool().GerberToRegion(new[] { "top.gbr" }, 1, 1, "top");
                Assert.Equal(PixelFormat.Format32bppRgb, b1.PixelFormat);
                Assert.True(File.Exists("top.bmp"));
                // 100 px/mm: the design spans x -0.05..1.05 mm and y -1..0.55 mm, plus a 10 px margin.
                Assert.Equal(new Size(130, 175), b1.Size);
                // row = 10 + (0.55 - y) * 100
                Assert.Equal(255, b1.GetPixel(65, 140).R);   // region, y = -0.75
                // Column 65 maps to x = -0.05 + (65 - 10) / 100 = 0.5. Row 40 maps to y = 0.55 -
                // 30 / 100 = 0.25, between the line and the flash.
                Assert.Equal(0, b1.GetPixel(65, 40).R);      // gap, y = 0.25
                Assert.Equal(255, b1.GetPixel(65, 65).R);    // line, y = 0
                Assert.Equal(255, b1.GetPixel(65, 15).R);    // flash, y = 0.5
                // Column 40 maps to x = 0.25, outside the flash's x range of 0.4 to 0.6.
                Assert.Equal(0, b1.GetPixel(40, 15).R);      // beside the 0.2 mm flash
                Bitmap b2 = new GerberTool().GerberToRegion(new[] { "top.gbr" }, 2, 1, "top");
                // Doubling the second argument doubles the 110-pixel design width, while the
                // 10-pixel margin on each side stays fixed: 2 x 110 + 20 = 240.
                Assert.Equal(2 * 110 + 20, b2.Width);
            }
        }
        #endregion

        #region 对话框
        static HImage Gray(params (Rectangle r, int g)[] blocks)
        {
            Bmp("dlg.bmp", blocks);
            // The dialogs work on a single-channel image, so the 24-bit file is converted to grey.
            return new HImage("dlg.bmp").Rgb1ToGray();
        }

        // Both list buttons before any edges: nothing listed. Then Canny edges, 加入列表 twice (it appends), tick the first contour.
        static void EdgesTwiceAndTick(Form dlg)
        {
            Click(dlg, "bnAddProcXLD_Click");
            Click(dlg, "bnClearAddProcXLD_Click");
            Assert.Empty(((UITreeView)Get(dlg, "tvProcRegions")).Nodes);
            Call(dlg, "SegXLD");
            // The count of contours depends on Canny, so the test checks only that it is positive
            // and then compares multiples of it.
            int n = ((HXLDCont)Get(dlg, "SegXLDs")).CountObj();
            Assert.True(n > 0);
            Click(dlg, "bnAddProcXLD_Click");
            Click(dlg, "bnAddProcXLD_Click");
            var tv = (UITreeView)Get(dlg, "tvProcRegions");
            Assert.Equal(2 * n, tv.Nodes.Count);
            Assert.Equal(2 * n, ((List<HXLDCont>)Get(dlg, "lstXLD")).Count);
            tv.Nodes[0].Checked = true;
            Call(dlg, "tkCheckChanged_Tick", null, EventArgs.Empty);
            // Ticking one node leaves exactly one contour in the model.
            Assert.Equal(1, ((HXLDCont)Get(dlg, "modelXLD")).CountObj());
        }

        [Fact]
        public void DeformDialog_SavesDeformableModel()
        {
            using (new TestWorkDir())
            using (var dlg = new FDeformModel())
            {
                dlg.SetHImage(Gray((A, 200)));
                EdgesTwiceAndTick(dlg);
                Click(dlg, "bnShowRegion_Click");
                Boxes(DialogResult.Yes, () => Click(dlg, "bnSaveModel_Click"));
                // The deformable model file uses the channel-index and region-id pattern of the
                // panel's region files.
                Assert.True(File.Exists("1/Pos1/region_0_1.dfm"));
            }
        }

        [Fact]
        public void MatchSegDialog_SavesModelOfChosenComponent()
        {
            using (new TestWorkDir())
            using (var dlg = new FMatchSegModel())
            {
                HImage img = Gray((A, 200), (B, 150));
                dlg.SetHImage(img, img.Threshold(100, 255));
                var cb = (UIComboBox)Get(dlg, "cbModels");
                Assert.Equal(new[] { "连通域-1", "连通域-2" }, cb.Items.Cast<string>());
                // Passing the two-block segmentation makes the dialog list two components and
                // store one match entry for each in the configuration.
                Assert.Equal(2, AppCfg.Cfg.GetProduct(1).GetPos(1).MulRegions[0][0].MatchRegionInfo.Count);
                cb.SelectedIndex = 1;
                EdgesTwiceAndTick(dlg);
                Boxes(DialogResult.Yes, () => Click(dlg, "bnSaveModel_Click"));
                // Component 2 was chosen, so both the shape model and the region object carry the
                // suffix _2.
                Assert.True(File.Exists("1/Pos1/region_0_1_2.shm") && File.Exists("1/Pos1/region_0_1_2.hobj"));
            }
        }

        [Fact]
        public void LDDialog_SlotsSaveAndCheckParams()
        {
            using (new TestWorkDir())
            {
                Directory.CreateDirectory("1/Pos1");
                var sq1 = new Rectangle(20, 20, 40, 40);
                // Two 40 x 40 squares at grey 200; their top-left corners differ by 70 rows and 90
                // columns, the offsets checked at the end.
                HImage img = Gray((sq1, 200), (new Rectangle(110, 90, 40, 40), 200));
                using (var dlg = new FLDModel(1, 1, 1) { Space = ImageSpace.灰度, CropRegion = img.Threshold(100, 255) })
                {
                    dlg.SetHImage(img);
                    // InitData returns false together with a reason, and the reason becomes the
                    // failure message.
                    Assert.True(dlg.InitData(out string msg), msg);
                    var cb = (UIComboBox)Get(dlg, "cbModels");
                    Assert.Equal(new[] { "模板1-1", "模板2-1" }, cb.Items.Cast<string>());
                    Boxes(DialogResult.Yes, () => Click(dlg, "bnAddModel_Click"));
                    Assert.Equal(new[] { "模板1-1", "模板1-2", "模板2-1" }, cb.Items.Cast<string>());
                    // The added model is inserted directly after the selected one and becomes the
                    // selection.
                    Assert.Equal(1, cb.SelectedIndex);
                    Boxes(DialogResult.Yes, () => Click(dlg, "bnDeleteModel_Click"));
                    Assert.Equal(2, cb.Items.Count);

                    cb.SelectedIndex = 0;
                    Click(dlg, "bnAddProcXLD_Click");
                    Click(dlg, "bnClearAddProcXLD_Click");
                    Call(dlg, "SegXLD");
                    Click(dlg, "bnClearAddProcXLD_Click");
                    var tv = (UITreeView)Get(dlg, "tvProcRegions");
                    // the contours of the first square
                    foreach (TreeNode n in tv.Nodes) n.Checked = n.Text.Split(',').Select(int.Parse).Take(2).All(v => v < 70);
                    for (int i = 0; i < tv.Nodes.Count; i++) Call(dlg, "tkCheckChanged_Tick", null, EventArgs.Empty);
                    Boxes(DialogResult.Yes, () => Click(dlg, "bnSaveModel_Click"));
                    Assert.True(File.Exists("1/Pos1/region_0_1_Model1_0.shm"));
                    // CheckParam succeeds once a model is saved; the two stored model positions
                    // then reflect the squares' offsets of 70 and 90 within two pixels.
                    Assert.True((bool)Call(dlg, "CheckParam"));
                    List<ModelInfo> mi = AppCfg.Cfg.GetProduct(1).GetPos(1).MulRegions[0][0].OffsetDefect.ModelInfos1;
                    Assert.Equal(2, mi.Count);
                    Assert.InRange(mi[1].ModelRow - mi[0].ModelRow, 68, 72);
                    Assert.InRange(mi[1].ModelColumn - mi[0].ModelColumn, 88, 92);
                }
            }
        }
        #endregion
    }
}
