/*
 * Tests the model panel end to end with synthetic images rather than camera shots. Shot draws grey
 * shots of a 2x3 grid of units, and Crop and Crops save the first unit of each channel as the
 * station's crop. Ui then shows a PanelModelSet in a form and answers its dialogs from a 25 ms
 * WinForms timer. A test must therefore enqueue file paths in Files and draw rectangles in Rects
 * before it clicks the handler that asks for them. Outcomes are read from panel fields, from the
 * files written under Dir, from Ui.Log and from the configuration reloaded with AppCfg.Load.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using HalconDotNet;
using Sunny.UI;
using Xunit;
using static Sense.Algorithm.Chip.Tests.Drive;

namespace Sense.Algorithm.Chip.Tests
{
    /// <summary>The model panel (模板) in a shown form, driven through its own handlers; Ui answers its dialogs.</summary>
    public class PanelModelSetTests
    {
        /// <summary>
        /// Folder of product 1's first station, relative to the working directory each test opens.
        /// It ends in a slash because file names are appended to it directly.
        /// </summary>
        const string Dir = "1/Pos1/";
        /// <summary>Runs a handler and lets what it started settle.</summary>
        static void Click(object o, string n) { Drive.Click(o, n); Wait(() => false, 0.3); }

        /// <summary>Runs the message loop until done, for at most s seconds.</summary>
        static void Wait(Func<bool> done, double s = 20)
        {
            // The timeout is counted from here and measured on a Stopwatch, so time spent inside
            // handlers run by DoEvents also counts toward s.
            var sw = Stopwatch.StartNew();
            // The condition is tested before each pass, so an already true condition returns
            // without pumping. A timeout never throws; callers assert afterwards. DoEvents is what
            // lets Ui's timer and the panel's own queued events run while a test waits, and the 10
            // ms sleep keeps the loop from spinning.
            while (!done() && sw.Elapsed.TotalSeconds < s) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>A grey 480x300 shot: 2x3 units (80x60, value v, pitch 140x120 from 40,40), each with a dark
        /// 16x16 hole and a dark 24x10 bar; written as a one-channel bmp (colour: 3 channels).</summary>
        static string Shot(string file, int v, bool colour = false)
        {
            using (var bmp = new Bitmap(480, 300, PixelFormat.Format24bppRgb))
            using (var g = Graphics.FromImage(bmp))
            {
                // The background value 20 stays below the lower threshold of 100 that Outline
                // uses, so only the units are segmented.
                g.Clear(Color.FromArgb(20, 20, 20));
                for (int r = 0; r < 2; r++)
                    for (int c = 0; c < 3; c++)
                    {
                        // Worked example: the unit at r=1, c=1 starts at x=180, y=160 and covers
                        // columns 180..259 and rows 160..219. This is exactly the rectangle the
                        // crop test draws.
                        int x = 40 + 140 * c, y = 40 + 120 * r;
                        // In colour mode the green value is halved, so the three channels differ
                        // and the crop is a real colour image. In grey mode all three channels
                        // carry v.
                        g.FillRectangle(new SolidBrush(Color.FromArgb(v, colour ? v / 2 : v, v)), x, y, 80, 60);
                        // The hole covers unit offsets 12..27 on both axes. The bar covers columns
                        // 48..71 and rows 40..49, so the pixel that Pixel samples lies outside
                        // both.
                        g.FillRectangle(Brushes.Black, x + 12, y + 12, 16, 16);
                        g.FillRectangle(Brushes.Black, x + 48, y + 40, 24, 10);
                    }
                // The bitmap is written through a FileStream that is closed before HALCON reopens
                // the same path.
                using (var fs = new FileStream(file, FileMode.Create)) bmp.Save(fs, ImageFormat.Bmp);
            }
            // Only for grey shots is the bmp read back and its first channel written over the same
            // file, leaving a one-channel image. Because all three channels are equal, this keeps
            // v.
            if (!colour) new HImage(file).Decompose3(out _, out _).WriteImage("bmp", 0, file);
            // A full path is returned because file dialogs are answered with it and the panel
            // reads the path as typed.
            return Path.GetFullPath(file);
        }

        /// <summary>The small image of the first unit (rows 20..119, columns 20..139) saved as the station's crop.</summary>
        static void Crop(string shot, string file)
        {
            // The rectangle spans 100 rows and 120 columns. It holds the first unit (shot rows
            // 40..99, columns 40..119) with a 20 px margin on every side.
            var r = new HRegion();
            // Worked example: crop point (70, 60) is shot point (90, 80). That point is inside the
            // unit and outside the hole and the bar, so Pixel at (70, 60) reads v.
            r.GenRectangle1(20.0, 20.0, 119.0, 139.0);
            // The station folder may not exist yet, because the crops are the first files written
            // into a fresh working directory.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // ReduceDomain followed by CropDomain gives an image that holds only the rectangle,
            // with its origin moved to the rectangle's corner.
            new HImage(shot).ReduceDomain(r).CropDomain().WriteImage("bmp", 0, file);
        }

        /// <summary>
        /// Channel a comes from a value-200 shot and channel b from a value-150 shot. The two
        /// channels can therefore be told apart by the pixel at crop point (70, 60).
        /// </summary>
        static void Crops()
        {
            Crop(Shot("1-1-1.bmp", 200), Dir + "small_a.bmp");
            Crop(Shot("1-2-1.bmp", 150), Dir + "small_b.bmp");
        }

        static int Pixel(HImage img, int row, int col)
        {
            // Only the first channel's pointer and its width are taken.
            IntPtr p = img.GetImagePointer1(out _, out int w, out _);
            // The offset row*w+col expects one byte per pixel and no row padding, which holds for
            // the byte images read here.
            return Marshal.ReadByte(p, row * w + col);
        }

        /// <summary>Answers message boxes (asks: Yes, but No to "draw another area"), file dialogs (next of Files) and
        /// blocking draws (next of Rects, image row1, col1, row2, col2); logs "caption:text" and "tip:text".</summary>
        sealed class Ui : IDisposable
        {
            /// <summary>
            /// A WinForms timer ticks on the UI thread. It ticks only while a message loop runs,
            /// either Wait's DoEvents or the loop of a modal dialog the panel has opened, so it can
            /// answer a dialog while the handler that opened it is blocked.
            /// </summary>
            readonly System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 25 };
            readonly HWindowControl w;
            public readonly Form Form = new Form { Size = new Size(1600, 900) };
            public readonly PanelModelSet P = new PanelModelSet { Dock = DockStyle.Fill };
            /// <summary>
            /// Each file dialog consumes one path. If the queue is empty, the dialog is cancelled.
            /// </summary>
            public readonly Queue<string> Files = new Queue<string>();
            /// <summary>
            /// Each array gives image row1, col1, row2 and col2. It stays queued until a blocking
            /// draw is actually waiting.
            /// </summary>
            public readonly Queue<double[]> Rects = new Queue<double[]>();
            public readonly List<string> Log = new List<string>();
            /// <summary>
            /// When Yes is false, every question box is answered No.
            /// </summary>
            public bool Yes = true;

            public Ui()
            {
                Form.Controls.Add(P);
                Form.Show();
                // The panel loads its crops in the background. The constructor therefore pumps for
                // up to 20 s until CropImages holds an entry, then for another 0.3 s so the
                // display can settle.
                Wait(() => G<Dictionary<int, List<HImage>>>(P, "CropImages").Count > 0);
                Wait(() => false, 0.3);
                // The render window is taken only after loading. Tick reads its draw mode to know
                // when a blocking draw is waiting.
                w = G<FormSuperRender>(P, "_HWin").HWin;
                t.Tick += Tick;
                t.Start();
            }

            public T C<T>(string name) => G<T>(P, name);
            public bool Logged(string s) => Log.Any(l => l.Contains(s));

            void Tick(object s, EventArgs e)
            {
                // The open forms are copied with ToList because answering a dialog closes it,
                // which would change Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    string n = f.GetType().Name;
                    if (n == "MessageBoxForm")
                    {
                        string m = G<string>(f, "msgbox_text");
                        Log.Add(f.Text + ":" + m);
                        // A box with any caption other than "询问" gets OK. A "询问" box gets Yes
                        // unless Yes is false or its text contains "再画", in which case it gets No.
                        // This is why each draw-another loop ends after one area.
                        f.DialogResult = f.Text != "询问" ? DialogResult.OK : Yes && !m.Contains("再画") ? DialogResult.Yes : DialogResult.No;
                        // Only one dialog is answered per tick. The next one is answered on a
                        // later tick, once this one has closed.
                        return;
                    }
                    if (n == "DialogForm")
                    {
                        if (Files.Count == 0) { f.DialogResult = DialogResult.Cancel; return; }
                        // The exact ComboBox type with DropDown style picks the dialog's editable
                        // name box and skips derived combo boxes. The path is typed there and Open
                        // is pressed.
                        f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = Files.Dequeue();
                        f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                        return;
                    }
                    // Tips are not closed. Each distinct text is logged once, however many ticks
                    // see the tip.
                    if (n == "TipForm" && !Log.Contains("tip:" + f.Controls[0].Text)) Log.Add("tip:" + f.Controls[0].Text);
                }
                // A rectangle is dequeued only while the HALCON window reports a non-zero draw
                // mode. Rectangles queued before the draw starts are kept for it.
                if (Rects.Count > 0 && G<int>(w.HalconWindow, "drawMode") != 0) Drag(w, Rects.Dequeue());
            }

            /// <summary>Threshold 100..255 on the shown crop, add the pieces to the list and tick them all.</summary>
            public void Outline()
            {
                // The lower threshold of 100 lies above the background and the dark hole and bar,
                // but below the unit values 150 and 200. The unit is therefore listed as a single
                // piece.
                C<UIIntegerUpDown>("txtThreDown").Value = 100;
                Click(P, "bnAddProcRegion_Click");
                C<UICheckBox>("ckAllCheck1").Checked = true;
                // This only waits for up to 2 s and asserts nothing. Callers check the outcome
                // themselves.
                Wait(() => C<UIButton>("bnSaveModel").Enabled, 2);
            }

            public void Dispose()
            {
                // The timer is disposed first, so no tick can touch the form after it is gone.
                t.Dispose();
                // The panel's handler is removed from the ProductFileManager singleton. Otherwise
                // a disposed panel would still receive crop reloads in later tests. A delegate
                // built on the same target and method compares equal, which lets the removal
                // match.
                ProductFileManager.Instance.ModelImageChanged -= (Action<Dictionary<int, List<HImage>>>)Delegate.CreateDelegate(typeof(Action<Dictionary<int, List<HImage>>>), P, "OnModelImageChanged");
                Form.Dispose();
            }
        }

        [Fact]
        public void OpenShowsTheSavedCropOfEachStationChannelAndColourSpace()
        {
            // Each test runs in its own working directory, so relative paths such as Dir start
            // empty.
            using (new TestWorkDir())
            {
                Crops();
                // A colour crop is placed on the second station, so switching to that station
                // shows colour spaces.
                Crop(Shot("c.bmp", 200, true), "1/Pos2/small_a.bmp");
                using (var ui = new Ui())
                {
                    // This is the live configuration object. The Same asserts show that the
                    // property grids edit it directly.
                    PositionInfo pos = AppCfg.Cfg.GetProduct(1).GetPos(1);
                    Assert.Equal(0, ui.C<UIComboBox>("cbPos").SelectedIndex);
                    Assert.Equal(new[] { "a", "b" }, ui.C<List<string>>("sChannel"));
                    Assert.Equal(pos.ResizeRate, ui.C<UITextBox>("txtZoom").IntValue);
                    Assert.Same(pos.RoughMatch, ui.C<PropertyGrid>("proGrid1").SelectedObject);
                    Assert.Same(pos.FineMatchs[0], ui.C<PropertyGrid>("proGrid2").SelectedObject);
                    // 200 is channel a's unit value at crop point (70, 60).
                    Assert.Equal(200, Pixel(ui.C<List<HImage>>("SpaceImages")[0], 70, 60));
                    // the crops are read again on the same station: its channels and the new crop are shown
                    Crop(Shot("n.bmp", 120), Dir + "small_a.bmp");
                    // Re-reading raises ModelImageChanged for the panel. The Wait below allows up
                    // to 5 s for the new crop's value of 120 to appear.
                    ProductFileManager.Instance.ReadModelFileAsync();
                    Wait(() => Pixel(ui.C<List<HImage>>("SpaceImages")[0], 70, 60) == 120, 5);
                    Assert.Equal(2, ui.C<UIComboBox>("cbChannels").Items.Count);
                    Assert.Equal(120, Pixel(ui.C<List<HImage>>("SpaceImages")[0], 70, 60));

                    // Channel b's crop is grey, so it shows one space only. Its unit value is 150.
                    ui.C<UIComboBox>("cbChannels").SelectedIndex = 1;
                    Assert.Same(pos.FineMatchs[1], ui.C<PropertyGrid>("proGrid2").SelectedObject);
                    Assert.Equal(150, Pixel(ui.C<List<HImage>>("SpaceImages")[0], 70, 60));
                    Assert.Single(ui.C<UIComboBox>("cbSpace").Items);

                    // The Pos2 crop from the colour shot gives eight space images.
                    ui.C<UIComboBox>("cbPos").SelectedIndex = 1;   // a colour crop: original + 7 colour spaces
                    Assert.Equal(8, ui.C<UIComboBox>("cbSpace").Items.Count);
                    Assert.Equal(8, ui.C<List<HImage>>("SpaceImages").Count);
                    ui.C<UIComboBox>("cbPos").SelectedIndex = 2;   // no crop: nothing to segment
                    Assert.False(G<bool>(ui.P, "drawRegion"));
                }
                // Product 99 does not exist. The page shows the error box from its constructor,
                // and Boxes answers that box with OK.
                AppCfg.Cfg.setProductID = 99;   // no such product: the page says so instead of failing to open
                PanelModelSet none = null;
                Assert.Contains("当前产品信息为空！", Boxes(DialogResult.OK, () => none = new PanelModelSet()));
                // This panel was never hosted by Ui, so its handler is removed from the singleton
                // here before it is disposed.
                ProductFileManager.Instance.ModelImageChanged -= (Action<Dictionary<int, List<HImage>>>)Delegate.CreateDelegate(typeof(Action<Dictionary<int, List<HImage>>>), none, "OnModelImageChanged");
                none.Dispose();
            }
        }

        [Fact]
        public void PickedShotIsShownAndCropWritesTheSmallImageOfEveryChannel()
        {
            using (new TestWorkDir())
            {
                Crops();
                // The picked shot is 1-2-1. Its middle number selects channel index 1, as the
                // assert below checks. The 1-1-1 shot is also written so that cropping can read
                // the other channel's shot.
                string shot = Shot("1-2-1.bmp", 150);
                Shot("1-1-1.bmp", 200);
                using (var ui = new Ui())
                {
                    ui.Files.Enqueue(shot);
                    Click(ui.P, "bnImage_Click");
                    Assert.Equal(1, ui.C<UIComboBox>("cbChannels").SelectedIndex);
                    // A width of 480 is the whole shot, whereas the stored crops are 120 wide.
                    Assert.Equal(480, (int)Get(ui.C<FormSuperRender>("_HWin"), "iw"));   // the shot, not the stored crop
                    Assert.True(ui.C<UIButton>("bnCrop").Enabled);

                    // small_a is removed, while small_b still exists. Cropping therefore writes
                    // small_a silently and raises the box reporting that small_b exists, which Ui
                    // logs and answers.
                    File.Delete(Dir + "small_a.bmp");
                    // Rows 160..219 and columns 180..259 give 60x80 pixels. The size checks below
                    // allow two pixels either way around that.
                    ui.Rects.Enqueue(new double[] { 160, 180, 219, 259 });   // the second row's middle unit
                    Click(ui.P, "bnCrop_Click");
                    Assert.False(ui.C<UIButton>("bnCrop").Enabled);
                    Assert.True(ui.Logged("small_b.bmp已存在"));
                    foreach (var f in new[] { "small_a.bmp", "small_b.bmp" })
                    {
                        new HImage(Dir + f).GetImageSize(out int w, out int h);
                        Assert.InRange(w, 78, 82);
                        Assert.InRange(h, 58, 62);
                    }
                    // Changing the threshold re-runs segmentation on the new crop, which yields
                    // one region.
                    ui.C<UIIntegerUpDown>("txtThreDown").Value = 100;   // segmentation works on the new crop
                    Assert.Equal(1, G<HRegion>(ui.P, "SegRegions").CountObj());
                }
            }
        }

        [Fact]
        public void SaveParametersStoresThemInTheConfigurationFile()
        {
            using (new TestWorkDir())
            using (var ui = new Ui())
            {
                // txtZoom and txtDisW are set through their controls and must reach pos.ResizeRate
                // and pos.DistanceX.
                ui.C<UITextBox>("txtZoom").IntValue = 2;
                ui.C<UITextBox>("txtDisW").IntValue = 123;
                ui.C<UICheckBox>("ckMulShape").Checked = true;
                Assert.True(ui.C<UIButton>("bnAddShape").Enabled);
                ui.C<UICheckBox>("ckMulRough").Checked = true;
                Assert.True(ui.C<UIButton>("bnAddRough").Enabled);
                Click(ui.P, "bnSave_Click");
                Assert.True(ui.Logged("参数保存成功"));
                // The configuration is reloaded from disk, so the asserts that follow read the
                // saved file and not the in-memory objects.
                Assert.True(AppCfg.Load(out _));
                PositionInfo pos = AppCfg.Cfg.GetProduct(1).GetPos(1);
                Assert.Equal(2, pos.ResizeRate);
                Assert.Equal(123, pos.DistanceX);
                Assert.True(pos.MulShapeModel && pos.MulRoughModel);

                pos.MatchType = 1;   // several rough templates only for NCC
                ui.C<UICheckBox>("ckMulRough").Checked = false;
                // Unticking and then re-ticking runs the check handler again under the new
                // MatchType.
                ui.C<UICheckBox>("ckMulRough").Checked = true;
                Assert.False(ui.C<UIButton>("bnAddRough").Enabled);
            }
        }

        [Fact]
        public void ThresholdPiecesAreListedAndTickingThemEnablesTheSaves()
        {
            using (new TestWorkDir())
            {
                Crops();
                using (var ui = new Ui())
                {
                    // before any segmentation the four list buttons have nothing to add
                    foreach (var h in new[] { "bnAddProcRegion_Click", "bnClearAddProcRegion_Click", "bnAddProcXLD_Click", "bnClearAddProcXLD_Click" })
                        Click(ui.P, h);
                    Assert.Empty(ui.C<UITreeView>("tvProcRegions").Nodes);
                    ui.Outline();
                    Assert.Single(ui.C<UITreeView>("tvProcRegions").Nodes);
                    Assert.True(ui.C<UIButton>("bnSaveRotate").Enabled && ui.C<UIButton>("bnSaveChipModel").Enabled);
                    // Unticking the pieces must disable bnSaveModel again. The Wait allows 2 s for
                    // that.
                    ui.C<UICheckBox>("ckAllCheck1").Checked = false;
                    Wait(() => !ui.C<UIButton>("bnSaveModel").Enabled, 2);
                    Assert.False(ui.C<UIButton>("bnSaveModel").Enabled);
                }
            }
        }

        [Fact]
        public void CannyContoursAreListedUnionJoinsAdjacentOnesAndSaveAsPolarityTemplate()
        {
            using (new TestWorkDir())
            {
                Crops();
                using (var ui = new Ui())
                {
                    // Choosing Canny switches the segmentation tab to the edge page.
                    ui.C<UIRadioButton>("rdCanny").Checked = true;
                    Assert.Equal(1, ui.C<UITabControl>("uiTabSeg").SelectedIndex);
                    // the unit's left edge (column 20) in a domain cut by one row: two open pieces 10 apart
                    var a = new HRegion(); a.GenRectangle1(22.0, 10.0, 49.0, 30.0);
                    var b = new HRegion(); b.GenRectangle1(51.0, 10.0, 78.0, 30.0);
                    Set(ui.P, "xldRect", a.Union2(b));
                    // Setting CannyHigh runs edge segmentation on the xldRect domain.
                    ui.C<UIIntegerUpDown>("CannyHigh").Value = 41;
                    int apart = G<HXLDCont>(ui.P, "SegXLDs").CountObj();
                    // Ticking ckUnion re-runs segmentation and joins the two pieces into one.
                    ui.C<UICheckBox>("ckUnion").Checked = true;
                    Assert.Equal(2, apart);
                    Assert.Equal(1, G<HXLDCont>(ui.P, "SegXLDs").CountObj());

                    Click(ui.P, "bnAddProcXLD_Click");
                    ui.C<UICheckBox>("ckAllCheck2").Checked = true;
                    Wait(() => ui.C<UIButton>("bnSaveModel").Enabled, 2);
                    Assert.True(ui.C<UITreeView>("tvProcRegions").Nodes[0].Checked);
                    Assert.True(ui.C<UIButton>("bnSaveModel").Enabled);
                    // the hole's closed edge as the polarity template, built at the fine search scale 4 / 缩小倍数
                    var hole = new HRegion(); hole.GenRectangle1(26.0, 26.0, 53.0, 53.0);
                    Set(ui.P, "xldRect", hole);
                    ui.C<UICheckBox>("ckUnion").Checked = false;
                    // Clearing the edge list and adding again lists only the hole's contour as the
                    // template.
                    Click(ui.P, "bnClearAddProcXLD_Click");
                    ui.C<UICheckBox>("ckAllCheck2").Checked = true;
                    Wait(() => ui.C<UIButton>("bnSaveModel").Enabled, 2);
                    PositionInfo pos = AppCfg.Cfg.GetProduct(1).GetPos(1);
                    // The live station is edited just before saving, so bnSaveModel_Click builds
                    // with ResizeRate 2 and a minimum score of 80.
                    pos.ResizeRate = 2;
                    pos.FineMatchs[0].minScore = 80;
                    Click(ui.P, "bnSaveModel_Click");
                    Assert.True(ui.Logged("参数保存成功"), string.Join("|", ui.Log));
                }
            }
        }

        [Fact]
        public void SaveModelWritesTheFineTemplateContourAndPose()
        {
            using (new TestWorkDir())
            {
                Crops();
                using (var ui = new Ui())
                {
                    ui.Outline();
                    Click(ui.P, "bnSaveModel_Click");
                    Assert.True(ui.Logged("参数保存成功"), string.Join("|", ui.Log));
                    // A successful save writes both the shape model of channel a and its first
                    // contour.
                    Assert.True(File.Exists(Dir + "small_a.shm") && File.Exists(Dir + "model_contour_0.hobj"));
                    PositionInfo pos = AppCfg.Cfg.GetProduct(1).GetPos(1);
                    // The unit spans crop rows 20..79, so its centre row is 49.5. The stored model
                    // row is allowed ±2.
                    Assert.InRange(pos.ModelRows[0], 49 - 2, 49 + 2);   // unit centre row 49.5 in the crop
                }
            }
        }

        [Fact]
        public void AnotherFineTemplateIsAddedFromANewShotAndDeleted()
        {
            using (new TestWorkDir())
            {
                Crops();
                // An empty small_a.shm makes a base fine template exist, so the added template
                // gets the name small0_a.
                File.WriteAllText(Dir + "small_a.shm", "");
                string shot = Shot("1-1-1.bmp", 200);
                using (var ui = new Ui())
                {
                    ui.C<UICheckBox>("ckMulShape").Checked = true;
                    ui.Files.Enqueue(shot);
                    // Rows 20..119 and columns 160..279 take the second unit (shot columns
                    // 180..259) with the same 20 px margin that Crop uses.
                    ui.Rects.Enqueue(new double[] { 20, 160, 119, 279 });
                    Click(ui.P, "bnAddShape_Click");
                    Assert.True(ui.Logged("small0_a.shm可创建") && ui.Logged("图片读取成功"));
                    // The count of added fine templates for channel a rises from 0 to 1.
                    Assert.Equal(1, ui.C<List<int>>("currShapeNum")[0]);
                    ui.Outline();
                    Click(ui.P, "bnSaveModel_Click");
                    Assert.True(File.Exists(Dir + "small0_a.shm"), string.Join("|", ui.Log));

                    // Deleting removes only the added template. The base small_a.shm stays.
                    Click(ui.P, "bnDeleteShape_Click");
                    Assert.False(File.Exists(Dir + "small0_a.shm"));
                    Assert.True(File.Exists(Dir + "small_a.shm"));
                    Assert.Equal(0, ui.C<List<int>>("currShapeNum")[0]);
                    Assert.True(ui.Logged("tip:模板删除成功"));
                }
            }
        }

        [Fact]
        public void RoughTemplateIsNccOrTheNativeMatchersAccordingToMatchType()
        {
            using (new TestWorkDir())
            {
                Crops();
                using (var ui = new Ui())
                {
                    // Rows 10..89 and columns 10..109 are drawn in crop coordinates around the
                    // unit.
                    ui.Rects.Enqueue(new double[] { 10, 10, 89, 109 });
                    Click(ui.P, "bnSaveCVModel_Click");
                    Assert.True(ui.Logged("保存粗定位NCC模板成功"), string.Join("|", ui.Log));
                    Assert.True(File.Exists(Dir + "smallrough.shm"));

                    // With MatchType 1, the same button writes train.png and shape_templ.txt
                    // instead of the NCC template.
                    AppCfg.Cfg.GetProduct(1).GetPos(1).MatchType = 1;
                    ui.Rects.Enqueue(new double[] { 10, 10, 89, 109 });
                    Click(ui.P, "bnSaveCVModel_Click");
                    Assert.False(ui.Logged("错误"), string.Join("|", ui.Log));
                    Assert.True(File.Exists(Dir + "train.png"));
                    Assert.StartsWith("shape_templ", File.ReadAllText(Dir + "shape_templ.txt"));

                    // Channel index 1 is refused before any drawing, so no rectangle is queued for
                    // this click.
                    ui.C<UIComboBox>("cbChannels").SelectedIndex = 1;   // only on the locating channel
                    Click(ui.P, "bnSaveCVModel_Click");
                    Assert.True(ui.Logged("当前通道不是定位通道"));
                }
            }
        }

        [Fact]
        public void SeveralRoughTemplatesAreAddedInOrderAndTheLastIsDeleted()
        {
            using (new TestWorkDir())
            {
                Crops();
                // roughModelCount is set before the panel opens, so the panel reads it while
                // loading.
                AppCfg.Cfg.roughModelCount = 1;
                using (var ui = new Ui())
                {
                    for (int i = 0; i < 2; i++)
                    {
                        ui.Rects.Enqueue(new double[] { 10, 10, 89, 109 });
                        Click(ui.P, "bnAddRough_Click");
                    }
                    // The two additions write smallrough.shm and then smallrough0.shm.
                    Assert.True(File.Exists(Dir + "smallrough.shm") && File.Exists(Dir + "smallrough0.shm"), string.Join("|", ui.Log));
                    // Deleting removes only smallrough0.shm, the later one, and keeps the first.
                    Click(ui.P, "bnDeleteRough_Click");
                    Assert.False(File.Exists(Dir + "smallrough0.shm"));
                    Assert.True(File.Exists(Dir + "smallrough.shm"));
                }
            }
        }

        [Fact]
        public void RotationAndDieTemplatesAreSaved()
        {
            using (new TestWorkDir())
            {
                Crops();
                using (var ui = new Ui())
                {
                    ui.Outline();
                    // The rotation and die templates are both built from the piece that Outline
                    // listed.
                    Click(ui.P, "bnSaveRotate_Click");
                    Assert.True(File.Exists(Dir + "rotate.shm"), string.Join("|", ui.Log));
                    Click(ui.P, "bnSaveChipModel_Click");
                    Assert.True(File.Exists(Dir + "chip.hobj") && File.Exists(Dir + "chip.shm"));
                    // in edge mode nothing is listed, so there is no contour: an error box, no crash
                    ui.C<UIRadioButton>("rdCanny").Checked = true;
                    Click(ui.P, "bnSaveChipModel_Click");
                    Assert.True(ui.Logged("错误:"), string.Join("|", ui.Log));
                }
            }
        }

        [Fact]
        public void ModelTestShowsTheEngineResultOfThePickedShot()
        {
            using (new TestWorkDir())
            {
                Crops();
                string shot = Shot("1-1-1.bmp", 200);
                Shot("1-2-1.bmp", 150);
                using (var ui = new Ui())
                {
                    ui.Outline();
                    Click(ui.P, "bnSaveModel_Click");
                    // ckShowMode is ticked before the test run, and the assertions below check the
                    // shot (iw 480) and a "ProcTime:" text in the render window.
                    ui.C<UICheckBox>("ckShowMode").Checked = true;
                    ui.Files.Enqueue(shot);
                    Click(ui.P, "bnModelTest_Click");
                    // The engine runs in the background. The Wait pumps for up to 60 s until
                    // CurrResult is set.
                    Wait(() => Get(ui.P, "CurrResult") != null, 60);
                    var res = G<ResultInfo>(ui.P, "CurrResult");
                    // Both channel images are in the result. The 1-2-1 shot beside the picked
                    // 1-1-1 file supplies channel 2.
                    Assert.Equal(2, res.Imgs.Count);
                    Assert.Equal(1, res.BigIndex);
                    Assert.StartsWith("ProcTime:", ui.C<FormSuperRender>("_HWin").TextList[0].Text);
                    Assert.Equal(480, (int)Get(ui.C<FormSuperRender>("_HWin"), "iw"));
                }
            }
        }

        [Fact]
        public void SelfCheckLooksInThePositionFolderAlsoOnTheHost()
        {
            // Both host modes run, each in its own working directory, because the self-check reads
            // a different folder in each mode.
            foreach (bool host in new[] { false, true })
                using (new TestWorkDir())
                {
                    AppCfg.Cfg.isHost = host;
                    ProductInfo p = AppCfg.Cfg.GetProduct(1);
                    // On the host, the files live under AlgorithmConfig and the product's
                    // materialID instead of the product number.
                    string dir = host ? $"AlgorithmConfig/{p.materialID}/Pos1/" : Dir;
                    Directory.CreateDirectory(dir);
                    // Empty files are enough, which shows the check tests only that the files
                    // exist.
                    foreach (var f in new[] { "smallrough.shm", "small_a.shm", "small_b.shm", "model_contour_0.hobj", "model_contour_1.hobj" })
                        File.WriteAllText(dir + f, "");
                    using (var ui = new Ui())
                    {
                        Click(ui.P, "bnCheck_Click");
                        // Ui logs tips on its timer, so the test pumps for up to 2 s until a tip
                        // has been seen.
                        Wait(() => ui.Logged("tip:"), 2);
                        Assert.True(ui.Logged("tip:自检通过"), string.Join("|", ui.Log));
                        File.Delete(dir + "model_contour_1.hobj");
                        Click(ui.P, "bnCheck_Click");
                        // With channel 2's contour removed, the check reports that file in an
                        // error box.
                        Assert.True(ui.Logged("错误:通道2精定位模板轮廓不存在"));
                    }
                }
        }

        [Fact]
        public void DxfOutlineIsReadAndAutoFindsItsScale()
        {
            using (new TestWorkDir())
            {
                Crops();
                // a closed 40x30 rectangle: half the unit
                File.WriteAllText("unit.dxf", string.Join("\n", "0", "SECTION", "2", "ENTITIES", "0", "LWPOLYLINE", "70", "1",
                    "10", "0", "20", "0", "10", "40", "20", "0", "10", "40", "20", "30", "10", "0", "20", "30", "0", "ENDSEC", "0", "EOF"));
                using (var ui = new Ui())
                {
                    ui.Files.Enqueue(Path.GetFullPath("unit.dxf"));
                    Click(ui.P, "bnReadDXF_Click");
                    Assert.True(G<HXLDCont>(ui.P, "transContour").CountObj() > 0);
                    // The drawn rectangle spans rows -3..40 and columns -3..50 and is used by
                    // bnAuto_Click.
                    ui.Rects.Enqueue(new double[] { -3, -3, 40, 50 });
                    Click(ui.P, "bnAuto_Click");
                    // Auto scaling can take long, so the test waits up to 120 s for the completion
                    // tip.
                    Wait(() => ui.Logged("自动识别完成"), 120);
                    // The outline is 40x30 and the unit is 80x60, which makes the found scale 2.0.
                    Assert.True(ui.Logged("缩放值：2.0"), string.Join("|", ui.Log));
                }
            }
        }
    }
}
