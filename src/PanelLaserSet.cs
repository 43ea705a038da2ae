/*
 * Teaches and checks the two HALCON NCC templates used first to level a picture and then to find a
 * laser spot on it. A picture loaded with 选取照片 becomes CurrImg. On CurrImg the user draws a
 * levelling template (laser_1.ncm) and two search areas (laser_1.tif, laser_2.tif). 执行纠偏 finds
 * that one template in both areas, takes the angle of the line through the two hits and rotates
 * CurrImg by it into RotateImage, which ProductFileManager's RotateImageChanged event can also
 * supply. The laser template (laser_2.ncm) and its search area (laser_3.tif) are then drawn on
 * RotateImage and checked by 测试模板匹配效果. All files sit in the current product's Pos3 folder relative
 * to the working directory, so each step depends on the files and pictures that earlier steps
 * leave behind.
 */
using HalconDotNet;
using Sense.Algorithm.Chip;
using Sense.Algorithm.Chip.UI;
using Sense.Preview.UI;
using Sunny.UI;
using System.IO;
using System.Runtime.InteropServices;
using static Sense.Algorithm.Chip.JsonConfig;

namespace Sense.Algorithm.Chip
{
    public partial class PanelLaserSet : UserControl
    {
        /// <summary>
        /// HALCON display for pictures and overlays; the constructor puts it in the table row under
        /// the 160-pixel button strip.
        /// </summary>
        private FormMarkRender _HWin = null;
        /// <summary>
        /// Working pictures indexed by currChannelID; 选取照片 rebuilds the list and 选图测试定位 replaces
        /// the entry with its levelled result.
        /// </summary>
        private List<HImage> CropImages = null;
        private HRegion xldRect;
        public ImageLoadCompleteHandler ImageLoadComplete;
        /// <summary>
        /// Unrotated picture last read from disk; creating the levelling template and 执行纠偏 both
        /// read it, so a picture must be loaded first.
        /// </summary>
        HImage CurrImg = null;
        /// <summary>
        /// Levelled picture, set either by 执行纠偏 or by the RotateImageChanged event; the laser
        /// template, laser test and 保存纠偏图像 all use it.
        /// </summary>
        private HImage RotateImage;
        private TypeConfig CurrTypeConfig = null;
        /// <summary>
        /// Index into CropImages; InitProduct resets it to 0.
        /// </summary>
        private int currChannelID = 0;
        private ResultInfo CurrResult = null;
        /// <summary>
        /// Looked up again on every access from the configured product ID, so a product change
        /// takes effect at once; InitProduct reports it when null.
        /// </summary>
        private ProductInfo CurrProduct
        { get { return AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID); } }

        /// <summary>
        /// 模板路径
        /// </summary>
        string modelPath => Path.Combine(CurrProduct.id.ToString(), "Pos3");
        public PanelLaserSet()
        {
            DoubleBuffered = true;
            InitializeComponent();

            _HWin = new FormMarkRender
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(1)
            };
            // ImageLoadComplete is a public delegate field, so whatever invokes it from outside
            // runs UpdateUi here.
            ImageLoadComplete += UpdateUi;
            _HWin.DefaultShowRegionType = ShowRegionType.Match;
            _HWin.imgChannel = 1;
            CropImages = new List<HImage>();
            // The display is created in code and placed at cell (0, 1), the 100% row below the
            // fixed 160-pixel row that holds pnUp.
            tableLayoutAll.Controls.Add(_HWin);
            tableLayoutAll.SetCellPosition(_HWin, new TableLayoutPanelCellPosition(0, 1));

            // Subscribing before ReadLaserFileAsync starts means a levelled picture published by
            // that read still reaches OnRotateImageChanged.
            ProductFileManager.Instance.RotateImageChanged += OnRotateImageChanged;
            ProductFileManager.Instance.ReadLaserFileAsync();
            // A static setting: it turns off the WinForms cross-thread access check for every
            // control in the process, not only this one.
            Control.CheckForIllegalCrossThreadCalls = false;

            gpRotate.Style = UIStyle.Orange;
            groupMark.Style = UIStyle.Red;
        }
        /// <summary>
        /// 激光纠偏转正后图像改变事件
        /// </summary>
        /// <param name="rotateImage"></param>
        /// <param name="laserROI"></param>
        /// <param name="laserModel"></param>
        private void OnRotateImageChanged(HImage rotateImage, HRegion laserROI, HNCCModel laserModel)
        {
            // When the event is raised off the UI thread, the same three arguments are passed back
            // through Invoke so the display is touched only on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new System.Action<HImage, HRegion, HNCCModel>(OnRotateImageChanged),
                   rotateImage, laserROI, laserModel);
            }
            else
            {
                if (rotateImage != null && rotateImage.IsInitialized())
                {
                    // The published picture becomes the base for the laser template, laser test
                    // and save buttons.
                    this.RotateImage = rotateImage;
                    _HWin.SetHImage(RotateImage);
                }
                // Picture and search area are checked separately, so one event can update just the
                // picture or just the overlay.
                if (laserROI != null && laserROI.IsInitialized())
                {
                    // The label goes 50 rows above the top of the area's bounding box; a box
                    // starting at row 300 puts its text at row 250.
                    laserROI.SmallestRectangle1(out int row, out int column, out int row2, out int column2);
                    _HWin.AddShowObject(new ObjectItem(laserROI, "red", "margin")
                    {
                        Description = "激光查找范围",
                        Row = row - 50,
                        Column = column,
                        Message = "激光查找范围"
                    });
                }
            }
        }

        /// <summary>
        /// Needs a selected product: loads the configuration named "type" plus the product ID
        /// (product 7 gives "type7") and restarts at channel 0; without a product it shows an error
        /// and returns false.
        /// </summary>
        public bool InitProduct()
        {
            if (CurrProduct != null)
            {
                CurrTypeConfig = AppCfg.ConfigManager.GetConfiguration($"type{CurrProduct.id}");
                currChannelID = 0;
                return true;
            }
            else
            {
                AppUtil.ShowErrorBox("当前产品信息为空！");
                return false;
            }
        }

        /// <summary>
        /// Runs whenever ImageLoadComplete is invoked; it only logs around RefreshChannel.
        /// </summary>
        private void UpdateUi()
        {
            AppLog.Info("PanelLaseSet 刷新UI");
            RefreshChannel();
            AppLog.Info("PanelLaseSet 刷新UI完成");
        }

        private void RefreshChannel()
        {
            try
            {
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }

        }

        /// <summary>
        /// Only the first selected file is read, since FileName returns the first entry of a
        /// multi-selection.
        /// </summary>
        private void bnImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = true;
            fileDialog.Title = "请选择文件";
            fileDialog.Filter = "*.bmp|";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string file = fileDialog.FileName;
                    CurrImg = new HImage();
                    CurrImg.ReadImage(file);
                    // An index initializer: the list gets currChannelID + 1 null slots and a clone
                    // of the picture at currChannelID, so channel 0 gives a one-item list. The
                    // clone lets 选图测试定位 dispose and replace the entry without touching CurrImg.
                    CropImages = new List<HImage>(new HImage[currChannelID + 1]) { [currChannelID] = CurrImg.Clone() };
                    _HWin.SetHImage(CurrImg, true, false);
                    // Old overlays are removed before the saved search areas of this product are
                    // drawn over the new picture.
                    _HWin.LstGraphics.Clear();
                    HRegion laserRect1 = new HRegion();
                    HRegion laserRect2 = new HRegion();
                    // Saved search areas are read from the product's Pos3 folder under the working
                    // directory; a missing file simply leaves that area undrawn.
                    string regionPath = Path.Combine(modelPath, "laser_1.tif");
                    if (File.Exists(regionPath))
                    {
                        laserRect1.ReadRegion(regionPath);
                        // The label is placed 50 rows above the area's top edge at its left
                        // column.
                        laserRect1.SmallestRectangle1(out int row, out int column, out int row2, out int column2);
                        _HWin.AddShowObject(new ObjectItem(laserRect1, "yellow", "margin")
                        {
                            Description = "纠偏模板查找范围左",
                            Message = "纠偏模板查找范围左",
                            Row = row - 50,
                            Column = column
                        });
                    }
                    // Same steps for the right search area.
                    regionPath = Path.Combine(modelPath, "laser_2.tif");
                    if (File.Exists(regionPath))
                    {
                        laserRect2.ReadRegion(regionPath);
                        laserRect2.SmallestRectangle1(out int row, out int column, out int row2, out int column2);
                        _HWin.AddShowObject(new ObjectItem(laserRect2, "yellow", "margin")
                        {
                            Description = "纠偏模板查找范围右",
                            Message = "纠偏模板查找范围右",
                            Row = row - 50,
                            Column = column
                        });
                    }
                }
                catch (Exception ex)
                {
                    AppUtil.ShowErrorBox(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Declares a native matching function in match_dll\shape_based_matching_test.dll; the
        /// count of results comes back through result_numbers and the return value is a raw pointer
        /// that the caller has to interpret.
        /// </summary>
        [DllImport(@"match_dll\shape_based_matching_test.dll", EntryPoint = "shape_match")]
        public static extern IntPtr
            shape_match
        (
            string mode,
            IntPtr img_arr,
            int width,
            int height,
            string template_path,
            string template_save_path,
            float angle_min,
            float angle_max,
            float weak_thresh,
            float strong_thresh,
            int duplicate_removal_mode,
            float match_threshold,
            float nms_score_thresh,
            float nms_thresh,
            string output,
            bool visualization,
            ref int result_numbers
        );
        /// <summary>
        /// Runs the levelling steps on CropImages[currChannelID] with the Pos3 files, saves the
        /// unlevelled picture as ink_1.bmp and the levelled one as ImageRotated.bmp, and then shows
        /// the levelled picture.
        /// </summary>
        private void bnModelTest_Click(object sender, EventArgs e)
        {
            try
            {
                // This path is relative to the working directory, the same folder as modelPath.
                string relativePath = $"{CurrProduct.id}/Pos3/";
                if (!System.IO.Directory.Exists(relativePath))
                {
                    System.IO.Directory.CreateDirectory(relativePath);
                }
                HNCCModel model = new HNCCModel();
                // One levelling template is searched for in both areas; only the two hit positions
                // matter.
                model.ReadNccModel(relativePath + "laser_1.ncm");
                //创建区域
                HRegion r1 = new HRegion(), r2 = new HRegion();
                r1.ReadRegion(relativePath + "laser_1.tif");
                r2.ReadRegion(relativePath + "laser_2.tif");
                // CropImages holds the picture loaded by 选取照片 at currChannelID.
                HImage image = CropImages[currChannelID].ReduceDomain(r1);
                //定义用来存储最终匹配成功的坐标与角度的变量

                HTuple row1, column1, angle, score;
                // Angles are start and extent in radians, so start −15° with extent 30° searches
                // −15° to +15°; 0.8 is the minimum score, 1 the match count, 0.5 the maximum
                // overlap, "true" asks for subpixel positions, and 0 levels uses the pyramid depth
                // stored in the model.
                image.FindNccModel(model, new HTuple(-15).TupleRad(), new HTuple(30).TupleRad(), 0.8, 1, 0.5, "true", 0, out row1, out column1,
                    out angle, out score);

                // The first search's angle and score are not needed, only its position.
                angle?.Dispose();
                score?.Dispose();

                image = CropImages[currChannelID].ReduceDomain(r2);
                //定义用来存储最终匹配成功的坐标与角度的变量

                HTuple row2, column2;
                image.FindNccModel(model, new HTuple(-15).TupleRad(), new HTuple(30).TupleRad(), 0.8, 1, 0.5, "true", 0, out row2, out column2,
                    out angle, out score);
                // Angle of the line from the left hit to the right hit against the horizontal
                // axis, in radians.
                HOperatorSet.AngleLx(row1, column1, row2, column2, out angle);
                HTuple deg = angle.TupleDeg();
                // Rotating by the negated angle in degrees turns the line through the two hits
                // horizontal.
                HImage imageRotate = CropImages[currChannelID].RotateImage(-deg.D, "constant");

                // Written before the entry is replaced, so ink_1.bmp holds the unlevelled picture.
                CropImages[currChannelID].WriteImage("bmp", 0, relativePath + "ink_1.bmp");

                // The old entry is freed and replaced, so a second click levels the already
                // levelled picture again.
                CropImages[currChannelID]?.Dispose();
                CropImages[currChannelID] = imageRotate;
                imageRotate.WriteImage("bmp", 0, relativePath + "ImageRotated.bmp");
                _HWin.SetHImage(CropImages[currChannelID]);
                deg?.Dispose();
                row2?.Dispose(); column2?.Dispose();
                row1?.Dispose(); column1?.Dispose();
                angle?.Dispose();
                score?.Dispose();
                r1?.Dispose();
                r2?.Dispose();
                model?.Dispose();
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
        }

        /// <summary>
        /// Only unchecking acts: it resets the display's IsFirst flag and calls RefreshChannel;
        /// checking the box does nothing here.
        /// </summary>
        private void ckShowMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.ckShowMode.Checked)
            {
                _HWin.IsFirst = true;
                RefreshChannel();
            }
        }

        private void DisposeObj()
        {
        }

        /// <summary>
        /// BLL.CWP is reinitialised with the current product only when saving the configuration
        /// succeeds; on failure nothing is shown here.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            if (AppCfg.Instance.SaveCfg(false, false))
            {
                AppUtil.ShowInfoBox("参数保存成功！");
                BLL.CWP.Init(CurrProduct, true, BLL.IsHost);
            }
        }
        /// <summary>
        /// 绘制矩形区域
        /// </summary>
        /// <returns></returns>
        private HRegion drawRect()
        {
            HRegion hRegion = null;
            try
            {
                // Panning and wheel zoom are turned off so mouse drags go to DrawRectangle1; the
                // finally block turns them back on even when drawing fails.
                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                hRegion = new HRegion();
                hRegion.GenEmptyRegion();
                // Each drawn rectangle is merged into one region, so several boxes are saved and
                // later searched as one area; two separate 100×100 boxes give an area of 20000.
                while (true)
                {
                    _HWin.HWin.HalconWindow.DrawRectangle1(out double row1, out double col1, out double row2, out double col2);
                    HRegion hrgn = new HRegion();
                    hrgn.GenEmptyRegion();
                    hrgn.GenRectangle1(row1, col1, row2, col2);
                    hRegion = hRegion.Union2(hrgn);
                    if (!AppUtil.ShowAskBox("是否需要再画一个区域？"))
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while drawing returns null, which every caller checks for before
                // saving.
                hRegion = null;
            }
            finally
            {
                _HWin.CanMove = true;
                _HWin.CanWheel = true;
            }
            return hRegion;
        }
        /// <summary>
        /// 创建nccModel
        /// </summary>
        /// <param name="image"></param>
        /// <param name="regionRect"></param>
        /// <returns></returns>
        private HNCCModel createNcc(HImage image, HRegion regionRect)
        {
            HNCCModel nccModel = null;
            try
            {
                // CropDomain cuts the picture to the bounding box of the drawn region, so the
                // template is built from that part only.
                HImage templateImage = image.ReduceDomain(regionRect).CropDomain();
                // Three-channel pictures are split and merged into one gray channel before the
                // model is built, and the temporary channels are freed.
                if (templateImage.CountChannels() == 3)
                {
                    var r = templateImage.Decompose3(out HImage g, out HImage b);
                    var gray = r.Rgb3ToGray(g, b);
                    // Start −0.39 rad with extent 0.79 rad covers about −22.3° to +22.9°, wider
                    // than the ±15° the searches use; "use_polarity" matches only the same
                    // bright-on-dark contrast as the template.
                    nccModel = gray.CreateNccModel("auto", -0.39, 0.79, "auto", "use_polarity");
                    r.Dispose();
                    g.Dispose();
                    b.Dispose();
                    gray.Dispose();
                    r = null;
                    g = null;
                    b = null;
                    gray = null;
                }
                else
                {
                    nccModel = templateImage.CreateNccModel("auto", -0.39, 0.79, "auto", "use_polarity");
                }
            }
            catch (Exception ex)
            {
                // On failure the error is shown and null is returned to the caller.
                AppUtil.ShowErrorBox(ex.Message);
            }
            return nccModel;
        }
        /// <summary>
        /// 绘制纠偏模板区域
        /// </summary>
        private void bnRotateModelROI_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets the color of the rectangles drawn next.
                _HWin.HWin.HalconWindow.SetColor("yellow");
                HRegion regionRect = this.drawRect();
                if (regionRect != null && regionRect.Area > 0)
                {
                    // The levelling template is cut from CurrImg, the unlevelled picture, and
                    // shared by both search areas.
                    string ncmPath = $"{CurrProduct.id}/Pos3/laser_1.ncm";
                    if (!System.IO.Directory.Exists($"{CurrProduct.id}/Pos3/"))
                    {
                        System.IO.Directory.CreateDirectory($"{CurrProduct.id}/Pos3/");
                    }
                    var ncc = createNcc(CurrImg, regionRect);
                    ncc.WriteNccModel(ncmPath);
                    AppUtil.ShowInfoBox("laser_1.ncm 保存成功！");
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
        }
        /// <summary>
        /// 绘制纠偏图像检查范围(左)
        /// </summary>
        private void bnRotateRoiLeft_Click(object sender, EventArgs e)
        {
            // Saves the left search area as laser_1.tif and shows it right away; 执行纠偏, 选图测试定位 and
            // 选取照片 all read this file.
            HRegion regionRect = this.drawRect();
            if (regionRect != null && regionRect.Area > 0)
            {
                if (!Directory.Exists($"{CurrProduct.id}/Pos3/"))
                {
                    Directory.CreateDirectory($"{CurrProduct.id}/Pos3/");
                }
                string tifPath = $"{CurrProduct.id}/Pos3/laser_1.tif";
                regionRect.WriteRegion(tifPath);
                regionRect.SmallestRectangle1(out int row, out int column, out int row2, out int column2);
                _HWin.AddShowObject(new ObjectItem(regionRect, "yellow", "margin")
                {
                    Description = "纠偏模板查找范围左",
                    Message = "纠偏模板查找范围左",
                    Row = row - 50,
                    Column = column
                });
                AppUtil.ShowInfoBox("纠偏模板查找范围 laser_1.tif 保存成功！");
            }
        }
        /// <summary>
        /// 绘制激光点模板区域
        /// </summary>
        private void bnLaser_Click(object sender, EventArgs e)
        {
            try
            {
                _HWin.HWin.HalconWindow.SetColor("red");
                HRegion regionRect = this.drawRect();
                if (regionRect != null && regionRect.Area > 0)
                {
                    string ncmPath = $"{CurrProduct.id}/Pos3/laser_2.ncm";
                    if (!System.IO.Directory.Exists($"{CurrProduct.id}/Pos3/"))
                    {
                        System.IO.Directory.CreateDirectory($"{CurrProduct.id}/Pos3/");
                    }
                    // Cut from RotateImage, so the laser template is taught on the levelled
                    // picture, which 执行纠偏 or the RotateImageChanged event must have produced
                    // first.
                    var ncc = createNcc(RotateImage, regionRect);
                    ncc.WriteNccModel(ncmPath);
                    AppUtil.ShowInfoBox("激光模板 laser_2.ncm 保存成功！");
                }
                // Switches the window back to cycling through 12 colors after the single red
                // drawing color.
                _HWin.HWin.HalconWindow.SetColored(12);
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
        }
        /// <summary>
        /// 绘制激光点模板查找范围
        /// </summary>
        private void bnLaserRect_Click(object sender, EventArgs e)
        {
            try
            {
                _HWin.HWin.HalconWindow.SetColor("red");
                HRegion regionRect = this.drawRect();
                if (regionRect != null && regionRect.Area > 0)
                {
                    if (!Directory.Exists($"{CurrProduct.id}/Pos3/"))
                    {
                        Directory.CreateDirectory($"{CurrProduct.id}/Pos3/");
                    }
                    // laser_3.tif is read by the laser test as its search area.
                    string tifPath = $"{CurrProduct.id}/Pos3/laser_3.tif";
                    regionRect.WriteRegion(tifPath);
                    AppUtil.ShowInfoBox("纠偏模板查找范围 laser_3.tif 保存成功！");
                }
                _HWin.HWin.HalconWindow.SetColored(12);
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
                AppLog.Error(ex.ToString());
            }
        }
        /// <summary>
        /// 保存纠偏转的图
        /// </summary>
        private void bnSaveRotate_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a levelled picture the click does nothing.
                if (RotateImage != null && RotateImage.IsInitialized())
                {
                    // The default target is the product's Pos3 folder, the same ImageRotated.bmp
                    // that 选图测试定位 writes.
                    string file = System.IO.Path.Combine(CurrProduct.id.ToString(), "Pos3", "ImageRotated.bmp");
                    if (BLL.IsHost) //如果是机台的情况就保存到料号文件下，保存其他情况的话是保存到产品文件夹下
                    {
                        // On the host machine the file goes under AlgorithmConfig, the material ID
                        // and Pos3 instead, so host and product folders are kept apart.
                        file = System.IO.Path.Combine(new string[] { "AlgorithmConfig", CurrProduct.materialID, "Pos3", "ImageRotated.bmp" });
                    }
                    // Declining the overwrite question leaves the existing file unchanged.
                    if (File.Exists(file))
                    {
                        if (!AppUtil.ShowAskBox("纠偏转正后的图像已经存在，是否覆盖？"))
                        {
                            return;
                        }
                    }
                    RotateImage.WriteImage("bmp", 0, file);
                    AppUtil.ShowSuccessTip(file + " 保存成功!");
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }

        }
        /// <summary>
        /// 执行纠偏
        /// </summary>
        private void bnTestRotate_Click(object sender, EventArgs e)
        {
            try
            {
                HNCCModel ncm1 = new HNCCModel();
                ncm1.ReadNccModel(System.IO.Path.Combine(modelPath, "laser_1.ncm"));

                HRegion r1 = new HRegion();
                r1.ReadRegion(System.IO.Path.Combine(modelPath, "laser_1.tif"));
                HImage image;
                // Matching runs on a gray picture or a clone, while the final rotation is applied
                // to CurrImg itself, so the levelled picture keeps its original channels.
                if (CurrImg.CountChannels() == 3)
                {
                    image = CurrImg.Rgb1ToGray();
                }
                else
                {
                    image = CurrImg.Clone();
                }
                HImage image1 = image.ReduceDomain(r1);
                HTuple row1, column1, angle1, score1;
                image1.FindNccModel(ncm1, new HTuple(-15).TupleRad(), new HTuple(30).TupleRad(), 0.8, 1, 0.5, "true", 0, out row1, out column1,
                    out angle1, out score1);
                // An empty result means no hit scored 0.8 or more in the left area; everything
                // created so far is freed before returning.
                if (row1.Length == 0 || column1.Length == 0)
                {
                    image.Dispose(); image1.Dispose(); ncm1.Dispose(); r1.Dispose();
                    AppUtil.ShowErrorBox("未找到纠偏模板1");
                    return;
                }
                // Marks the hit with a circle of radius 50 and a 40-pixel cross, with the label 20
                // rows and 20 columns up and left of it.
                HRegion circle1 = new HRegion();
                circle1.GenCircle(row1[0].D, column1[0].D, 50.0);
                _HWin.AddShowObject(new ObjectItem(circle1, "green", "margin")
                {
                    Description = "纠偏模板左圆",
                    Row = (int)row1[0].D - 20,
                    Column = (int)column1[0].D - 20
                });
                HXLDCont cross1 = new HXLDCont();

                cross1.GenCrossContourXld(row1[0].D, column1[0].D, 40, 0);

                _HWin.AddShowObject(new ObjectItem(cross1, "green", "margin")
                {
                    Description = "纠偏模板左十字",
                    Row = (int)row1[0].D - 20,
                    Column = (int)column1[0].D - 20
                });

                HRegion r2 = new HRegion();
                r2.ReadRegion(System.IO.Path.Combine(modelPath, "laser_2.tif"));
                // The left-area picture is freed before the variable is reused for the right area.
                image1.Dispose();
                image1 = image.ReduceDomain(r2);

                HTuple row2, column2;
                image1.FindNccModel(ncm1, new HTuple(-15).TupleRad(), new HTuple(30).TupleRad(), 0.8, 1, 0.5, "true", 0, out row2, out column2,
                    out angle1, out score1);
                // The right area gets the same check, and the second region is freed too.
                if (row2.Length == 0 || column2.Length == 0)
                {
                    image.Dispose(); image1.Dispose(); ncm1.Dispose(); r1.Dispose(); r2.Dispose();
                    AppUtil.ShowErrorBox("未找到纠偏模板2");
                    return;
                }
                HRegion circle2 = new HRegion();
                circle2.GenCircle(row2[0].D, column2[0].D, 50.0);
                _HWin.AddShowObject(new ObjectItem(circle2, "green", "margin")
                {
                    Description = "纠偏模板右圆",
                    Row = (int)row2[0].D - 20,
                    Column = (int)column2[0].D - 20
                });
                HXLDCont cross2 = new HXLDCont();
                cross2.GenCrossContourXld(row2[0].D, column2[0].D, 40, 0);
                _HWin.AddShowObject(new ObjectItem(cross2, "green", "margin")
                {
                    Description = "纠偏模板右十字",
                    Row = (int)row2[0].D - 20,
                    Column = (int)column2[0].D - 20
                });

                // For hits at (100, 100) and (110, 600) the line falls to the right, giving about
                // −0.02 rad, or −1.15°, so the picture is rotated by +1.15° to level it.
                HTuple angle = HMisc.AngleLx(row1, column1, row2, column2);

                // Replaces the levelled picture used by the laser template, laser test and 保存纠偏图像.
                RotateImage = CurrImg.RotateImage(-angle.TupleDeg().D, "constant");
                _HWin.SetHImage(RotateImage);
                image.Dispose();
                image1.Dispose();
                ncm1.Dispose(); r1.Dispose(); r2.Dispose();
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
        }
        /// <summary>
        /// 绘制纠偏模板区域(右)
        /// </summary>
        private void bnRotateRoiRight_Click(object sender, EventArgs e)
        {
            // Saves the right search area as laser_2.tif and shows it right away, just as the left
            // button does for laser_1.tif.
            HRegion regionRect = this.drawRect();
            if (regionRect != null && regionRect.Area > 0)
            {
                if (!Directory.Exists($"{CurrProduct.id}/Pos3/"))
                {
                    Directory.CreateDirectory($"{CurrProduct.id}/Pos3/");
                }
                string tifPath = $"{CurrProduct.id}/Pos3/laser_2.tif";
                regionRect.WriteRegion(tifPath);
                regionRect.SmallestRectangle1(out int row, out int column, out int row2, out int column2);
                _HWin.AddShowObject(new ObjectItem(regionRect, "yellow", "margin")
                {
                    Description = "纠偏模板查找范围右",
                    Message = "纠偏模板查找范围右",
                    Row = row - 50,
                    Column = column
                });
                AppUtil.ShowInfoBox("纠偏模板查找范围 laser_2.tif 保存成功！");
            }
        }
        /// <summary>
        /// 测试激光模板
        /// </summary>
        private void bnTestLaser_Click(object sender, EventArgs e)
        {
            try
            {
                string ncmPath = $"{CurrProduct.id}/Pos3/laser_2.ncm";
                // Template and search area are checked before use, and each missing file gets its
                // own message.
                if (!File.Exists(ncmPath))
                {
                    AppUtil.ShowErrorBox("请先创建激光模板");
                    return;
                }
                HNCCModel ncm = new HNCCModel();
                ncm.ReadNccModel(ncmPath);
                string regionPath = Path.Combine(modelPath, "laser_3.tif");
                if (!File.Exists(regionPath))
                {
                    AppUtil.ShowErrorBox("请先创建激光模板查找范围");
                    return;
                }
                HRegion rect = new HRegion();
                rect.ReadRegion(regionPath);
                // Matching runs on the levelled picture, so the laser template and its search area
                // must have been drawn on that levelled picture too; a null RotateImage throws
                // here and is reported in a message box.
                HImage image1 = RotateImage.ReduceDomain(rect);
                HTuple row1, column1, angle1, score1;
                // Looser limits than levelling: minimum score 0.6 and overlap 0.4, over the same
                // −15° to +15° range.
                image1.FindNccModel(ncm, new HTuple(-15).TupleRad(), new HTuple(30).TupleRad(), 0.6, 1, 0.4, "true", 0, out row1, out column1,
                    out angle1, out score1);
                // No hit scored 0.6 or more inside laser_3.tif.
                if (row1.Length == 0 || column1.Length == 0)
                {
                    AppUtil.ShowErrorBox("未找到激光模板");
                    return;
                }
                // Marks the laser hit the same way as the levelling hits: circle radius 50,
                // 40-pixel cross, label offset 20 up and left.
                HRegion circle1 = new HRegion();
                circle1.GenCircle(row1[0].D, column1[0].D, 50.0);
                _HWin.AddShowObject(new ObjectItem(circle1, "green", "margin")
                {
                    Description = "激光模板位置圆",
                    Row = (int)row1[0].D - 20,
                    Column = (int)column1[0].D - 20
                });
                HXLDCont cross1 = new HXLDCont();

                cross1.GenCrossContourXld(row1[0].D, column1[0].D, 40, 0);

                _HWin.AddShowObject(new ObjectItem(cross1, "green", "margin")
                {
                    Description = "激光模板位置十字",
                    Row = (int)row1[0].D - 20,
                    Column = (int)column1[0].D - 20
                });

                ncm.Dispose();
                rect.Dispose();
                image1.Dispose();
            }
            catch (Exception ex)
            {
                // The message is logged as well as shown, so failures during testing leave a
                // trace.
                AppLog.Error(ex.Message);
                AppUtil.ShowErrorBox(ex.Message);
            }

        }
    }
}
