/*
 * Runs the inspection engine and the angle calculation end to end on synthetic bitmaps of a 3 by 4
 * grid of bright units. Each test builds the model files the way the model and region panels do,
 * writes them under 1/Pos1, and then lets BLL.CWP or ImgProcUtil.CalAngle read them back. Run
 * queues a command with BLL.CWP.AddShmImg and pumps WinForms messages until the command's
 * InspectDoneEvent hands back its ResultInfo. The order matters: model files and pose values
 * first, then BLL.CWP.Init, then the command.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HalconDotNet;
using Xunit;

namespace Sense.Algorithm.Chip.Tests
{
    public class EngineTests
    {
        /// <summary>3 rows of 4 bright 40x30 units (pitch 60 x 50, first at x=30,y=30) on a dark 320x220 image,
        /// turned counter-clockwise by deg about the centre, with an optional dark 4x4 spot.</summary>
        static string Grid(string file, float deg, Point? spot = null)
        {
            // The rotation is set before anything is drawn, so the units and the spot are both
            // turned about the image centre (160,110); with deg 0 the grid stays axis-aligned.
            using (var bmp = new Bitmap(320, 220, PixelFormat.Format24bppRgb))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(20, 20, 20));
                g.TranslateTransform(160, 110);
                g.RotateTransform(-deg);
                g.TranslateTransform(-160, -110);
                for (int r = 0; r < 3; r++)
                    for (int c = 0; c < 4; c++)
                        g.FillRectangle(new SolidBrush(Color.FromArgb(180, 180, 180)), 30 + 60 * c, 30 + 50 * r, 40, 30);
                // The spot is drawn under the same transform as the units, so a non-zero deg would
                // turn it with the grid.
                if (spot != null) g.FillRectangle(Brushes.Black, spot.Value.X, spot.Value.Y, 4, 4);
                using (var fs = new FileStream(file, FileMode.Create)) bmp.Save(fs, ImageFormat.Bmp);
            }
            return file;
        }

        /// <summary>The small image of the first unit, as the model panel crops it.</summary>
        static HImage Small(HImage big)
        {
            var rect = new HRegion();
            // GenRectangle1 takes row1, col1, row2, col2: rows 20..69 and cols 20..79 give a 50 by
            // 60 image. The first unit (x 30..69, y 30..59) then sits at cols 10..49 and rows
            // 10..39 with a 10 pixel margin.
            rect.GenRectangle1(20.0, 20.0, 69.0, 79.0);
            return big.ReduceDomain(rect).CropDomain();
        }

        /// <summary>Queues the command from a thread with a WinForms context and pumps until it is done.</summary>
        static ResultInfo Run(ICmd cmd, out int index, out bool onThisThread)
        {
            ResultInfo done = null;
            int n = 0, thread = -1;
            // Records the index, the result and the thread the event arrives on; the polling loop
            // below reads done.
            cmd.InspectDoneEvent += (i, r) => { n = i; done = r; thread = Thread.CurrentThread.ManagedThreadId; };
            SynchronizationContext old = SynchronizationContext.Current;
            // The WinForms context is current while the command is queued and while the loop pumps
            // messages with DoEvents; the engine test expects the done event to arrive on this
            // thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                BLL.CWP.AddShmImg(cmd);
                var sw = Stopwatch.StartNew();
                // The loop gives up after 120 seconds; Run then returns null, and index keeps 0.
                while (done == null && sw.Elapsed.TotalSeconds < 120) { Application.DoEvents(); Thread.Sleep(20); }
            }
            finally { SynchronizationContext.SetSynchronizationContext(old); }
            index = n;
            onThisThread = thread == Thread.CurrentThread.ManagedThreadId;
            return done;
        }

        [Fact]
        public void EngineFindsTheUnitsInRowsAndFlagsOnlyTheSpottedOne()
        {
            using (new TestWorkDir())
            {
                ProductInfo p = AppCfg.Cfg.GetProduct(1);
                PositionInfo pos = p.GetPos(1);
                Directory.CreateDirectory("1/Pos1");
                // unit row 2, column 3 spans x 150..189, y 80..109; the spot lies inside region 1 of channel 1
                string a = Grid("1-1.bmp", 0, new Point(165, 92)), b = Grid("1-2.bmp", 0);
                // The model crop comes from image a; its spot lies in unit row 2, column 3, not in
                // the first unit, so the model is cut from a clean unit.
                HImage small = Small(new HImage(a));
                small.WriteImage("bmp", 0, "1/Pos1/small_a.bmp");

                // the model panel's bnSaveModel (contour mode) on channel 1
                double z = 1.0 / pos.ResizeRate * 4;
                HImage oneImage = small.ZoomImageFactor(z, z, "constant");
                HRegion model = small.Threshold(100.0, 255.0).Union1();
                HXLDCont contour1 = model.ZoomRegion(z, z).GenContourRegionXld("border");
                // The contour written to file is the unzoomed one; the shape model below is built
                // from the zoomed contour1.
                model.GenContourRegionXld("border").WriteObject("1/Pos1/model_contour_0.hobj");
                var shm = new HShapeModel();
                // The angle starts at -10 degrees with an extent of 20, so the model covers ±10
                // degrees; the last argument, 5, is the model's minimum contrast.
                shm.CreateShapeModelXld(contour1, "auto", new HTuple(-10).TupleRad(), new HTuple(20).TupleRad(), "auto", "auto", "ignore_local_polarity", 5);
                MatchInfo info = pos.FineMatchs[0];
                info.minScore = 80; // at 50 the half-edges around the gaps between units match too
                shm.SetShapeModelParam("min_contrast", info.contrast);
                // The model is searched in its own zoomed image with the stored FineMatchs[0]
                // parameters, to obtain the pose the panel would store.
                oneImage.FindShapeModel(shm, new HTuple(info.angleStart).TupleRad(), new HTuple(info.angleEnd).TupleRad(), (double)info.minScore / 100, 1, info.overLap, "least_squares_very_high", info.numLevels, info.greediness, out HTuple row, out HTuple col, out HTuple angle, out HTuple score);
                Assert.True(row.TupleLength() > 0);
                shm.WriteShapeModel("1/Pos1/small_a.shm");
                pos.ModelRows[0] = row * (double)pos.ResizeRate / 4;
                pos.ModelCols[0] = col * (double)pos.ResizeRate / 4;
                pos.ModelAngles[0] = angle;
                // the region panel: centre of gravity (bnCalCenter finds the same pose) and region_0_1.tif
                pos.RegionModelRows[0] = pos.ModelRows[0];
                pos.RegionModelCols[0] = pos.ModelCols[0];
                pos.RegionModelAngles[0] = pos.ModelAngles[0];
                var region = new HRegion();
                // Rows 18..31 and cols 18..41 in the small image are rows 8..21 and cols 8..31
                // inside the unit, whose corner is at (10,10). The spot lies at unit offsets x
                // 15..18, y 12..15 (165-150, 92-80), so it falls inside this region.
                region.GenRectangle1(18.0, 18.0, 31.0, 41.0);
                region.WriteRegion("1/Pos1/region_0_1.tif");

                // Init runs only after every model file and pose is in place.
                BLL.CWP.Init(p, true, BLL.IsHost);
                var cmd = new ICmd { CmdIndex = "W|1|1" };
                cmd.result = new ResultInfo { ImgFiles = new List<string> { a, b }, Pos = (InspectPos)1, BigIndex = 1, WaferTitle = "W", IsCenter = true, CmdIndex = cmd.CmdIndex };
                ResultInfo res = Run(cmd, out int index, out bool onThisThread);

                Assert.Same(cmd.result, res);
                // index must be positive, the done event must have come on the test thread, and
                // the result must be marked processed.
                Assert.True(index > 0 && onThisThread && res.ProcDone);
                Assert.Empty(BLL.CWP.CmdResults);
                // SmallsByRow is keyed by row number from 1, each row holding four units.
                Assert.Equal(new[] { 4, 4, 4 }, Enumerable.Range(1, res.SmallsByRow.Count).Select(n => res.SmallsByRow[n].SmallInfos.Count));
                // Exactly one unit may have a false entry in any channel or region, and it must be
                // the spotted one.
                SmallInfo ng = Assert.Single(res.SmallsByRow.Values.SelectMany(r => r.SmallInfos), s => s.RegionResult.Any(ch => ch.Any(rg => rg.Contains(false))));
                Assert.Equal(2, ng.RowIndex);
                Assert.Equal(3, ng.ColIndex);
                // Indexed as channel, region, entry: the failure is in the first region of the
                // first channel.
                Assert.False(ng.RegionResult[0][0][0]);

                // without the locating model the same command ends with its images and no units
                File.Delete("1/Pos1/small_a.shm");
                // Init runs again after the model file is gone; the assertions below then expect
                // no units but both images loaded.
                BLL.CWP.Init(p, true, BLL.IsHost);
                cmd.Dispose();
                // The result carries only the image files this time.
                cmd.result = new ResultInfo { ImgFiles = new List<string> { a, b } };
                res = Run(cmd, out index, out onThisThread);
                Assert.Empty(res.SmallsByRow);
                Assert.Equal(2, res.Imgs.Count(i => i != null && i.IsInitialized()));
            }
        }

        [Fact]
        public void CalAngleReturnsTheRotationOfTheWafer()
        {
            using (new TestWorkDir())
            {
                ProductInfo p = AppCfg.Cfg.GetProduct(1);
                // The angle type is set before CalAngle reads the product.
                p.AngleType = SortAngleType.行拟合;
                PositionInfo pos = p.GetPos(1);
                Directory.CreateDirectory("1/Pos1");
                // the model panel's bnSaveRotate (contour mode): a full-turn model of one unit
                HImage small = Small(new HImage(Grid("flat.bmp", 0)));
                HXLDCont contour = small.Threshold(100.0, 255.0).Union1().GenContourRegionXld("border");
                var shm = new HShapeModel();
                // Unlike the ±10 degree locating model, this rotate model spans a full turn, 0 to
                // 360 degrees.
                shm.CreateShapeModelXld(contour, "auto", new HTuple(0).TupleRad(), new HTuple(360).TupleRad(), "auto", "auto", "ignore_local_polarity", 5);
                MatchInfo info = pos.RotateMatch;
                shm.SetShapeModelParam("min_contrast", info.contrast);
                // Before the model is written, it must find the unit in its own image under the
                // RotateMatch parameters.
                small.FindShapeModel(shm, new HTuple(info.angleStart).TupleRad(), new HTuple(info.angleEnd).TupleRad(), (double)info.minScore / 100, 1, info.overLap, "least_squares_very_high", info.numLevels, info.greediness, out HTuple row, out HTuple col, out HTuple angle, out HTuple score);
                Assert.True(row.TupleLength() > 0);
                shm.WriteShapeModel("1/Pos1/rotate.shm");

                AppCfg.Cfg.showTest = true;
                // The image is turned 3 degrees counter-clockwise; the accepted range 2..4 fixes
                // both the sign and the size of the result.
                double deg = ImgProcUtil.CalAngle(p, new HImage(Grid("turned.bmp", 3)), out ResultInfo rs, out string msg, 1, false);
                Assert.InRange(deg, 2.0, 4.0);
                // model_channel is 1-based, so its image sits at index model_channel - 1.
                Assert.NotNull(rs.Imgs[pos.model_channel - 1]);
            }
        }
    }
}
