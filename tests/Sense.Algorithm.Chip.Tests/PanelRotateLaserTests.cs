/*
 * Drives the rotation (角度) and laser (激光) setup panels and the preview form through their private
 * handlers, using painted bitmaps whose geometry is known, so the angles and positions the panels
 * find can be checked against numbers. Bmp paints every picture, Grid and Laser give the two
 * layouts, RotateModel builds a rotation shape model from one unturned Grid unit, and DiskRow
 * measures how far the laser picture's two disks are from lying on one row. Each test runs in its
 * own temporary working folder, so relative paths such as 1/Pos1 and 1/Pos3 land there. The laser
 * tests share Levelling, which loads a picture and saves the levelling template and both search
 * areas before the test goes on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HalconDotNet;
using Sense.Preview.UI;
using Xunit;
using static Sense.Algorithm.Chip.Tests.Drive;

namespace Sense.Algorithm.Chip.Tests
{
    /// <summary>The 角度 (PanelRotateSet, FPreview) and 激光 (PanelLaserSet) jobs, driven through their handlers.</summary>
    public class PanelRotateLaserTests
    {
        #region Images
        /// <summary>Paints on a dark w x h picture turned counter-clockwise by deg about its centre and writes it as bmp.</summary>
        static string Bmp(string file, int w, int h, float deg, Action<Graphics> paint)
        {
            using (var bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The 30-grey background is below every threshold used here (100 in RotateModel,
                // 150 in DiskRow), so only painted shapes are picked up.
                g.Clear(Color.FromArgb(30, 30, 30));
                // Translating to the centre, rotating, then translating back turns everything
                // painted afterwards about (w/2, h/2); GDI+ turns clockwise on screen for a
                // positive angle, so passing -deg turns the picture counter-clockwise by deg.
                g.TranslateTransform(w / 2f, h / 2f);
                g.RotateTransform(-deg);
                g.TranslateTransform(-w / 2f, -h / 2f);
                paint(g);
                // Creates nested folders such as 1/Pos2 before writing; taking the full path first
                // lets a bare name like turned.bmp work too.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                using (var fs = new FileStream(file, FileMode.Create)) bmp.Save(fs, ImageFormat.Bmp);
            }
            // Callers pass this full path on to the panels as the chosen image.
            return Path.GetFullPath(file);
        }

        /// <summary>4 rows of 6 bright 40x30 units with a dark spot (pitch 80 x 60) on 560x320.</summary>
        static string Grid(string file, float deg) => Bmp(file, 560, 320, deg, g =>
        {
            // Units start at 45 + 80c and 45 + 60r, so the last one ends at column 485 and row
            // 255, leaving a margin inside 560x320 that a turn of a few degrees keeps in the
            // picture.
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 6; c++)
                {
                    g.FillRectangle(Brushes.Silver, 45 + 80 * c, 45 + 60 * r, 40, 30);
                    // The 8x8 spot sits 10 columns and 7 rows into each 40x30 unit, off its
                    // centre, which breaks the unit's half-turn symmetry.
                    g.FillRectangle(Brushes.DimGray, 55 + 80 * c, 52 + 60 * r, 8, 8);
                }
        });

        /// <summary>800x600: two ringed disks at (300,150) and (300,650) (row, col) and a laser cross at (460,400).</summary>
        static string Laser(string file, float deg) => Bmp(file, 800, 600, deg, g =>
        {
            // Disk centres are row 300, columns 150 and 650, 250 columns either side of the centre
            // column 400; a turn of deg moves them about 250·sin(deg) rows each in opposite
            // directions.
            foreach (int x in new[] { 150, 650 })
            {
                g.FillEllipse(Brushes.LightGray, x - 30, 270, 60, 60);
                // The hole takes the background grey, leaving a ring that DiskRow's 150..240 band
                // selects.
                g.FillEllipse(new SolidBrush(Color.FromArgb(30, 30, 30)), x - 12, 288, 24, 24);
            }
            // The bars cross at row 460, column 400, the centre the laser template test expects;
            // they start at row 420, where DiskRow's rectangle stops.
            g.FillRectangle(Brushes.White, 390, 420, 20, 80);
            g.FillRectangle(Brushes.White, 360, 450, 80, 20);
        });

        /// <summary>Row of the centre of the disk pixels (grey 150..240) in columns c1..c2 above row 420.</summary>
        static double DiskRow(HImage img, int c1, int c2)
        {
            // Rows 0..420 keep the cross out; LightGray falls inside 150..240 while white and the
            // 30 background do not, so the centre found is that of the ring, which is the disk
            // centre.
            var rect = new HRegion();
            rect.GenRectangle1(0.0, c1, 420.0, c2);
            img.Rgb1ToGray().ReduceDomain(rect).Threshold(150.0, 240.0).AreaCenter(out double row, out double col);
            return row;
        }

        /// <summary>1/Pos1/rotate.shm as the model panel's 保存旋转模板 (contour mode) builds it from one unit.</summary>
        static void RotateModel()
        {
            // Rows 35..84 and columns 35..94 enclose the first unit (rows 45..75, columns 45..85)
            // with about 10 pixels of background around it.
            var rect = new HRegion();
            rect.GenRectangle1(35.0, 35.0, 84.0, 94.0);
            HImage small = new HImage(Grid("flat.bmp", 0)).Rgb1ToGray().ReduceDomain(rect).CropDomain();
            var shm = new HShapeModel();
            // The threshold from 100 keeps both the Silver unit and its DimGray spot, so the
            // contour is the unit's outer border; the model searches a full turn, 0 to 2π radians,
            // with minimum contrast 5.
            shm.CreateShapeModelXld(small.Threshold(100.0, 255.0).Union1().GenContourRegionXld("border"), "auto", 0.0, new HTuple(360).TupleRad(), "auto", "auto", "ignore_local_polarity", 5);
            // The model is always written for station 1; a test that needs it elsewhere moves the
            // file.
            Directory.CreateDirectory("1/Pos1");
            shm.WriteShapeModel("1/Pos1/rotate.shm");
        }
        #endregion

        #region 角度
        [Fact]
        public void RotateStartFetchesMissingReferenceImagesFromThePlatformAndShowsTheModelChannel()
        {
            using (new TestWorkDir())
            {
                // The reference images exist only under the Platform folder, so copies under
                // 1/Pos1 can only come from the panel fetching them.
                Grid("Platform/1001/Pos1/small_a.bmp", 0);
                Grid("Platform/1001/Pos1/small_b.bmp", 0);
                // Offline, opening the panel must not fetch; online, both images must be copied.
                AppCfg.Cfg.isOffline = true;
                using (var p = new PanelRotateSet())
                    Assert.False(File.Exists("1/Pos1/small_a.bmp"));
                AppCfg.Cfg.isOffline = false;
                using (var p = new PanelRotateSet())
                {
                    Assert.True(File.Exists("1/Pos1/small_a.bmp") && File.Exists("1/Pos1/small_b.bmp"));
                    // Two non-null crop images show the fetched files were also loaded, not just
                    // copied.
                    Assert.Equal(2, ((List<HImage>)Get(p, "CropImages")).Count(i => i != null));
                    Assert.Same(AppCfg.Cfg.GetProduct(1).GetPos(1).RotateMatch, ((PropertyGrid)Get(p, "proGrid1")).SelectedObject);
                }
            }
        }

        [Fact]
        public void RotatePositionComboLoadsThatStationAndItsTemplateParameters()
        {
            using (new TestWorkDir())
            {
                Grid("1/Pos1/small_a.bmp", 0);
                // Station 2 gets a blank 100-wide image so its crop is told apart from the
                // 560-wide station 1 image by width alone.
                Bmp("1/Pos2/small_a.bmp", 100, 80, 0, g => { });
                ProductInfo prod = AppCfg.Cfg.GetProduct(1);
                using (var p = new PanelRotateSet())
                {
                    var cb = (ComboBox)Get(p, "cbPos");
                    var grid = (PropertyGrid)Get(p, "proGrid1");
                    // Index 1 is station 2: the current station, crop image, property grid object
                    // and render window must all follow.
                    cb.SelectedIndex = 1;
                    Assert.Equal(2, (int)Get(p, "CurPos"));
                    Assert.Equal(1, cb.SelectedIndex);
                    ((List<HImage>)Get(p, "CropImages"))[0].GetImageSize(out int w, out int h);
                    Assert.Equal(100, w);
                    Assert.Same(prod.GetPos(2).RotateMatch, grid.SelectedObject);
                    Assert.Equal(2, ((RenderBase)Get(p, "_HWin")).CurPos);
                    // 选图测试 with station 2's rotate template
                    RotateModel();
                    // Moving the template to Pos2 leaves station 1 without one, so a successful
                    // test proves the current station's template is used.
                    File.Move("1/Pos1/rotate.shm", "1/Pos2/rotate.shm");
                    string box = Play(p, "bnModelTest_Click", Grid("turned.bmp", -4)).Single();
                    // The message starts with a 7-character label; the number before the first
                    // carriage return is the angle, expected within 0.5 of -4.
                    Assert.InRange(double.Parse(box.Substring(7, box.IndexOf('\r') - 7)), -4.5, -3.5);
                    // 旋转定位 grid edit of station 2
                    ((MatchInfo)grid.SelectedObject).minScore = 77;
                    // The change handler is called with null sender and arguments; the edit must
                    // reach station 2 only.
                    Call(p, "proGrid1_PropertyValueChanged", null, null);
                    Assert.Equal(77.0, prod.GetPos(2).RotateMatch.minScore);
                    Assert.NotEqual(77.0, prod.GetPos(1).RotateMatch.minScore);
                    cb.SelectedIndex = 0;
                    Assert.Equal(1, (int)Get(p, "CurPos"));
                    ((List<HImage>)Get(p, "CropImages"))[0].GetImageSize(out w, out h);
                    Assert.Equal(560, w);
                }
            }
        }

        [Fact]
        public void PreviewRefusesAMissingProductOrTemplateAndShowsTheAngleOfAChosenImage()
        {
            using (new TestWorkDir())
            using (var f = new FPreview())
            {
                // Product 99 does not exist and product 1 has no rotate.shm yet; each refusal is
                // checked by its message before the model is created.
                Assert.False(f.InitData(99, out string res));
                Assert.Contains("不存在", res);
                Assert.False(f.InitData(1, out res));
                Assert.Contains("rotate.shm", res);
                RotateModel();
                Assert.True(f.InitData(1, out res), res);
                f.Show();
                // An empty list means no message was raised; the label holds the angle as five
                // characters after the full-width colon.
                Assert.Empty(Play(f, "bnImage_Click", Grid("turned.bmp", 3)));
                string text = ((Control)Get(f, "lbResult")).Text;
                Assert.InRange(double.Parse(text.Substring(text.IndexOf('：') + 1, 5)), 2.5, 3.5);
                // At least the 24 units of the 4x6 grid must be found and listed by row.
                Assert.True(((FormSuperRender)Get(f, "_HWin")).SmallsByRow.Values.Sum(r => r.SmallInfos.Count) >= 24);
                Assert.False(AppCfg.Cfg.showTest);
            }
        }

        [Fact]
        public void RotateModelTestShowsTheAngleAndTheResultView()
        {
            using (new TestWorkDir())
            {
                Bmp("1/Pos1/small_a.bmp", 100, 80, 0, g => { });
                RotateModel();
                var p = new PanelRotateSet();
                using (Host(p))
                {
                    ((CheckBox)Get(p, "ckShowMode")).Checked = true;
                    List<string> boxes = Play(p, "bnModelTest_Click", Grid("turned.bmp", -4));
                    Assert.StartsWith("计算出角度为：", boxes.Single());
                    Assert.InRange(double.Parse(boxes[0].Substring(7, boxes[0].IndexOf('\r') - 7)), -4.5, -3.5);
                    var win = (FormSuperRender)Get(p, "_HWin");
                    Assert.Same(((ResultInfo)Get(p, "CurrResult")).SmallsByRow, win.SmallsByRow);
                    Assert.StartsWith("ProcTime:", win.TextList.Single().Text);
                    ((CheckBox)Get(p, "ckShowMode")).Checked = false;
                    Assert.True(win.IsSelectSmall);
                    ((HImage)Get(win, "img")).GetImageSize(out int w, out int h);
                    Assert.Equal(100, w);
                }
            }
        }

        [Fact]
        public void RotateSaveWritesTheChosenAngleType()
        {
            using (new TestWorkDir())
            {
                var p = new PanelRotateSet();
                using (Host(p))
                {
                    ((ComboBox)Get(p, "cbSortType")).SelectedIndex = (int)SortAngleType.列拟合;
                    Assert.Equal(new[] { "参数保存成功！" }, Play(p, "bnSave_Click"));
                }
                // Reloading from disk checks that the save reached the file, not only memory.
                Assert.True(AppCfg.Load(out string msg), msg);
                Assert.Equal(SortAngleType.列拟合, AppCfg.Cfg.GetProduct(1).AngleType);
            }
        }
        #endregion

        #region 激光
        /// <summary>The temporary working folder, which the laser panel's reads and writes are relative to.</summary>
        sealed class LaserDir : IDisposable
        {
            readonly TestWorkDir work = new TestWorkDir();
            public string Image(string name, float deg) => Laser(Path.Combine(work.Dir, name), deg);
            public void Dispose() => work.Dispose();
        }

        /// <summary>
        /// Rectangles read as row1, col1, row2, col2: Model (rows 255..360, columns 105..195)
        /// encloses the left disk; Left and Right surround the disks at columns 150 and 650 with
        /// room for a turned disk.
        /// </summary>
        static readonly double[] Model = { 255, 105, 360, 195 }, Left = { 200, 60, 400, 260 }, Right = { 180, 540, 400, 760 };

        /// <summary>选取照片, then the levelling template and its left and right search areas drawn on it.</summary>
        static PanelLaserSet Levelling(string image)
        {
            var p = new PanelLaserSet();
            // The host is not disposed here; callers dispose the form they get back through
            // FindForm.
            Host(p);
            Assert.Empty(Play(p, "bnImage_Click", image));
            // The trailing false is the answer to the question raised; messages come back in
            // order, the saved file name last.
            Assert.Equal(new[] { "是否需要再画一个区域？", "laser_1.ncm 保存成功！" }, Play(p, "bnRotateModelROI_Click", Model, false));
            Assert.Equal("纠偏模板查找范围 laser_1.tif 保存成功！", Play(p, "bnRotateRoiLeft_Click", Left, false)[1]);
            Assert.Equal("纠偏模板查找范围 laser_2.tif 保存成功！", Play(p, "bnRotateRoiRight_Click", Right, false)[1]);
            return p;
        }

        static List<string> Overlays(PanelLaserSet p) => ((RenderBase)Get(p, "_HWin")).LstGraphics.Select(g => g.Description).ToList();

        [Fact]
        public void LaserLoadedImageShowsTheSavedLevellingSearchAreas()
        {
            using (var dir = new LaserDir())
            using (Form f = Levelling(dir.Image("a.bmp", 2)).FindForm())
            {
                var p = (PanelLaserSet)f.Controls[0];
                Assert.True(File.Exists("1/Pos3/laser_1.ncm") && File.Exists("1/Pos3/laser_1.tif") && File.Exists("1/Pos3/laser_2.tif"));
                // A second picture must show the two saved search areas again, left then right,
                // and nothing else.
                Play(p, "bnImage_Click", dir.Image("b.bmp", 0));
                Assert.Equal(new[] { "纠偏模板查找范围左", "纠偏模板查找范围右" }, Overlays(p));
            }
        }

        [Fact]
        public void LaserLevellingTurnsTheMarksOntoOneRowAndSavesTheImage()
        {
            using (var dir = new LaserDir())
            using (Form f = Levelling(dir.Image("a.bmp", 2)).FindForm())
            {
                var p = (PanelLaserSet)f.Controls[0];
                // Before levelling the 2-degree picture the disks are about 17 rows apart
                // (2·250·sin 2°); after it they must be within one row.
                Assert.Empty(Play(p, "bnTestRotate_Click"));
                var img = (HImage)Get(p, "RotateImage");
                Assert.InRange(DiskRow(img, 60, 260) - DiskRow(img, 540, 760), -1, 1);
                Assert.Contains("纠偏模板右圆", Overlays(p));
                Assert.Empty(Play(p, "bnSaveRotate_Click"));
                img = new HImage("1/Pos3/ImageRotated.bmp");
                Assert.InRange(DiskRow(img, 60, 260) - DiskRow(img, 540, 760), -1, 1);
                // Overwriting with a text file makes ImageRotated.bmp exist; answering false to
                // the overwrite question must leave it unchanged.
                File.WriteAllText("1/Pos3/ImageRotated.bmp", "old");
                Assert.Equal(new[] { "纠偏转正后的图像已经存在，是否覆盖？" }, Play(p, "bnSaveRotate_Click", false));
                Assert.Equal("old", File.ReadAllText("1/Pos3/ImageRotated.bmp"));
            }
        }

        [Fact]
        public void LaserTemplateDrawnOnTheLevelledImageIsFoundInItsArea()
        {
            using (var dir = new LaserDir())
            using (Form f = Levelling(dir.Image("a.bmp", 2)).FindForm())
            {
                var p = (PanelLaserSet)f.Controls[0];
                // The laser template is drawn on the levelled image, so levelling must run first.
                Play(p, "bnTestRotate_Click");
                // Template rows 410..510, columns 350..450 enclose the cross (rows 420..500,
                // columns 360..440); the search area 380..580 by 250..550 encloses the template.
                Assert.Equal("激光模板 laser_2.ncm 保存成功！", Play(p, "bnLaser_Click", new double[] { 410, 350, 510, 450 }, false)[1]);
                Assert.Equal("纠偏模板查找范围 laser_3.tif 保存成功！", Play(p, "bnLaserRect_Click", new double[] { 380, 250, 580, 550 }, false)[1]);
                Assert.Empty(Play(p, "bnTestLaser_Click"));
                ObjectItem hit = ((RenderBase)Get(p, "_HWin")).LstGraphics.Single(g => g.Description == "激光模板位置圆");
                // Adding 20 to the overlay's row and column must land within 5 pixels of the cross
                // centre, row 460, column 400.
                Assert.InRange(hit.Row + 20, 455, 465);
                Assert.InRange(hit.Column + 20, 395, 405);
            }
        }

        [Fact]
        public void LaserModelTestLevelsTheLoadedImageAndWritesBothImages()
        {
            // Levelling is set up on an unturned picture, and the picture tested is turned by -3
            // degrees.
            using (var dir = new LaserDir())
            using (Form f = Levelling(dir.Image("a.bmp", 0)).FindForm())
            {
                var p = (PanelLaserSet)f.Controls[0];
                Play(p, "bnImage_Click", dir.Image("b.bmp", -3));
                Assert.Empty(Play(p, "bnModelTest_Click"));
                var ink = new HImage("1/Pos3/ink_1.bmp");
                var turned = new HImage("1/Pos3/ImageRotated.bmp");
                // ink_1.bmp keeps the loaded picture, with the right disk about 26 rows (2·250·sin
                // 3°) below the left, hence more than 20; ImageRotated.bmp must be level within
                // one row.
                Assert.True(DiskRow(ink, 540, 760) - DiskRow(ink, 60, 260) > 20);
                Assert.InRange(DiskRow(turned, 60, 260) - DiskRow(turned, 540, 760), -1, 1);
            }
        }

        [Fact]
        public void LaserStartShowsTheLastLevelledImageWithTheLaserSearchAreaAndSaves()
        {
            using (new TestWorkDir())
            {
                Directory.CreateDirectory("1/Pos3");
                // The levelled image and laser search area are written beforehand so the panel
                // finds them when it starts.
                new HImage(Laser("a.bmp", 0)).WriteImage("bmp", 0, "1/Pos3/ImageRotated.bmp");
                var area = new HRegion();
                area.GenRectangle1(380.0, 250.0, 580.0, 550.0);
                area.WriteRegion("1/Pos3/laser_3.tif");
                var p = new PanelLaserSet();
                using (Host(p))
                {
                    // Waits until the overlay list fills before reading it, then expects only the
                    // laser search area.
                    Pump(() => Overlays(p).Count > 0);
                    Assert.Equal(new[] { "激光查找范围" }, Overlays(p));
                    Assert.NotNull(Get(p, "RotateImage"));
                    // showTest is set just before saving; the reload below shows the save wrote
                    // it.
                    AppCfg.Cfg.showTest = true;
                    Assert.Equal(new[] { "参数保存成功！" }, Play(p, "bnSave_Click"));
                }
                Assert.True(AppCfg.Load(out string msg) && AppCfg.Cfg.showTest, msg);
            }
        }
        #endregion
    }
}
