/*
 * Builds the chip-positioning settings for one station of the current product. InitProduct fills
 * the station and channel lists and makes sure each channel's crop image is on disk, fetching it
 * from the platform service when it is missing and the app is online. ReadLocalImage loads those
 * crops into CropImages and raises ImageLoadComplete, which ends in RefreshChannel; RefreshChannel
 * derives the colour-space images in SpaceImages that segmentation, drawing and matching read by
 * the cbSpace index. The user segments by threshold or Canny edges and collects the pieces into a
 * checkable tree; a timer turns the checked pieces into the model that bnSaveModel saves as a
 * shape model. bnRect draws the area for an NCC model and bnModelTest matches it and writes the
 * grid regions.
 */
using HalconDotNet;
using Sense.Client.Proto;
using Sense.Preview.UI;
using Sense.Socket.AOIClient;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 基础组件视觉参数设置
    /// </summary>
    public partial class PanelChipSet : UserControl
    {
        #region 成员

        #region 算法接口

        /// <summary>
        /// Native entry point in a DLL under match_dll, loaded relative to the process search path;
        /// it returns a pointer and reports its result count through result_numbers.
        /// </summary>
        [DllImport("match_dll\\shape_based_matching_test.dll", EntryPoint = "shape_match")]
        public static extern IntPtr shape_match(string mode, IntPtr img_arr,
        int width, int height, string template_path, string template_save_path, float angle_min,
        float angle_max, float weak_thresh, float strong_thresh, int duplicate_removal_mode,
        float match_threshold, float nms_score_thresh, float nms_thresh, string output,
        bool visualization, ref int result_numbers);

        #endregion 算法接口

        #region 变量属性

        /// <summary>
        /// Display and drawing window built in the constructor; every image, region and contour
        /// shown by this panel, and every interactive rectangle, goes through it.
        /// </summary>
        private FormMarkRender _HWin;
        private HRegion CropRegion = null;
        /// <summary>
        /// Looked up again on each access from the configured product id, so every GetPos call here
        /// reads the live configuration object rather than a copy held by the panel.
        /// </summary>
        private ProductInfo CurrProduct { get { return AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID); } }
        /// <summary>
        /// Channel letters built from 97 + index, so channel 0 is "a" and channel 1 is "b"; they
        /// make up the file names smallchip_a.bmp, small_a.bmp and so on.
        /// </summary>
        private List<string> sChannel = new List<string>();
        private System.Windows.Forms.Timer tkCheckChanged;
        private List<string> filePaths = new List<string>();
        /// <summary>
        /// One entry per channel of the current station in channel order, with null where the crop
        /// file was missing, so an entry's index matches the cbChannels index.
        /// </summary>
        private List<HImage> CropImages = new List<HImage>();
        /// <summary>
        /// Next write position in Rows, Cols and Areas; the add buttons advance it, and it goes
        /// back to 0 when the list is cleared or the mode changes.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// Collected threshold regions; entry i belongs to tree node i and to Checks[i], and
        /// CheckChange reads them by that index.
        /// </summary>
        private List<HRegion> lstRegion = null;
        private List<HXLDCont> lstXLD = null;
        /// <summary>
        /// Checked state of each tree node as last seen by the timer; a node whose state differs
        /// from its entry here counts as changed.
        /// </summary>
        List<bool> Checks = new List<bool>();
        /// <summary>
        /// Centroid row, centroid column and area of each collected item, held as parallel tuples;
        /// the tree text "row,col,area" is built from them.
        /// </summary>
        private HTuple Rows = new HTuple();
        private HTuple Cols = new HTuple();
        private HTuple Areas = new HTuple();
        /// <summary>
        /// Union of the checked threshold regions, rebuilt by CheckChange; bnSaveModel turns its
        /// borders into contours for the shape model.
        /// </summary>
        private HRegion modelregion = null;
        private HXLDCont modelXLD = null;
        /// <summary>
        /// Union of the rectangles drawn in bnRect_Click; segmentation is limited to it,
        /// bnSaveModel searches inside it and bnModelTest sizes its output rectangles from its
        /// bounding box.
        /// </summary>
        private HRegion xldRect = null;
        /// <summary>
        /// Search area drawn with uiButton1; when it is null or has no area, bnModelTest falls back
        /// to the whole domain of the current space image.
        /// </summary>
        private HRegion procRect = null;
        /// <summary>
        /// One-based station number; 0 makes InitProduct and ReadLocalImage pick the first station.
        /// </summary>
        private int CurPos = 1;
        /// <summary>
        /// Set by a station change or an image import; when it is false, ReadLocalImage skips
        /// reading files and only raises ImageLoadComplete.
        /// </summary>
        private bool isUpdateImage = true;
        /// <summary>
        /// Set after new crops are read or a channel is chosen; it makes RefreshChannel rebuild
        /// SpaceImages once and is cleared after that rebuild.
        /// </summary>
        private bool isUpdateImageShow = false;
        /// <summary>
        /// Images derived from the current channel's crop, in cbSpace order: for a three-channel
        /// crop these are the original, gray, R, G, B, H, S and V; for any other crop only the
        /// original.
        /// </summary>
        private List<HImage> SpaceImages = new List<HImage>();
        /// <summary>
        /// Inspection result set by OnInspectDone and shown by RefreshChannel while ckShowMode is
        /// checked.
        /// </summary>
        private ResultInfo CurrResult;

        #endregion 变量属性

        #region 事件

        /// <summary>
        /// 定义回调函数
        /// </summary>
        public ImageLoadCompleteHandler ImageLoadComplete;

        #endregion 事件

        #region 算子

        /// <summary>
        /// Clone of the current channel crop, disposed before each replacement.
        /// </summary>
        private HImage CurrImg =null;
        /// <summary>
        /// Becomes true once any channel's crop file exists locally or has been downloaded;
        /// SegRegion returns at once while it is false.
        /// </summary>
        private bool drawRegion = false;
        /// <summary>
        /// Index of the selected channel; InitProduct uses it to restore the channel selection and
        /// RefreshChannel reads it back from cbChannels.
        /// </summary>
        int currChannelID = 0;
        /// <summary>
        /// Latest threshold and edge results; the add and clear buttons split them into single
        /// items for the tree.
        /// </summary>
        HRegion SegRegions = null;
        HXLDCont SegXLDs = null;

        #endregion 算子

        #endregion 成员

        #region 界面

        /// <summary>
        /// 界面
        /// </summary>
        public PanelChipSet()
        {
            // Double buffering reduces flicker when the panel and its children repaint.
            DoubleBuffered = true;

            // Has to run first, because the lines below use tableLayoutAll, tvProcRegions and the
            // spinners it creates.
            InitializeComponent();

            // The display window is created here rather than in the designer and placed in column
            // 0, row 1 of tableLayoutAll, below the top toolbar and left of the tree and property
            // grid.
            _HWin = new FormMarkRender();
            _HWin.CurPos = CurPos;
            _HWin.Dock = DockStyle.Fill;
            _HWin.Margin = new Padding(1);
            // With this handler, ReadLocalImage ends in UpdateUi and from there in RefreshChannel.
            ImageLoadComplete += new ImageLoadCompleteHandler(UpdateUi);
            _HWin.DefaultShowRegionType = ShowRegionType.Match;
            _HWin.imgChannel = 1;


            CropImages = new List<HImage>();
            SpaceImages = new List<HImage>();

            this.tableLayoutAll.Controls.Add(_HWin);
            this.tableLayoutAll.SetCellPosition(_HWin, new TableLayoutPanelCellPosition(0, 1));

            // Removes the placeholder nodes that the designer puts into the tree.
            tvProcRegions.Nodes.Clear();
            // Both threshold spinners share one handler, so changing either bound runs SegRegion
            // again; the two Canny spinners share cannyThre_ValueChanged in the same way.
            txtThreDown.ValueChanged += new UIIntegerUpDown.OnValueChanged(txtThreDown_ValueChanged);
            txtThreUp.ValueChanged += new UIIntegerUpDown.OnValueChanged(txtThreDown_ValueChanged);
            CannyLow.ValueChanged += new UIIntegerUpDown.OnValueChanged(cannyThre_ValueChanged);
            CannyHigh.ValueChanged += new UIIntegerUpDown.OnValueChanged(cannyThre_ValueChanged);

            // This static setting turns off the cross-thread access check for every control in the
            // process, not just for this panel.
            Control.CheckForIllegalCrossThreadCalls = false;
            // A Windows Forms timer ticks on the UI thread; every 20 ms it checks the tree
            // checkboxes for changes.
            tkCheckChanged = new System.Windows.Forms.Timer();
            tkCheckChanged.Interval = 20;
            tkCheckChanged.Enabled = true;
            tkCheckChanged.Start();
            tkCheckChanged.Tick += new EventHandler(tkCheckChanged_Tick);

        }
        /// <summary>
        /// Compares each node's Checked flag with Checks[i] and calls CheckChange once for each
        /// node that differs. For example, ticking "select all" on five unchecked nodes makes the
        /// next tick rebuild the model five times. Checks needs at least as many entries as the
        /// tree has nodes.
        /// </summary>
        private void tkCheckChanged_Tick(object sender, EventArgs e)
        {
            if (tvProcRegions.Nodes.Count > 0 )
            {

                for (int i = 0; i < tvProcRegions.Nodes.Count; i++)
                {
                    if (tvProcRegions.Nodes[i].Checked != Checks[i])
                    {

                        Checks[i] = tvProcRegions.Nodes[i].Checked;
                        CheckChange();
                    }

                }
            }
        }
        /// <summary>
        /// Rebuilds the model from the checked tree nodes for the active mode. It draws every
        /// collected item, then draws the checked ones over them, and enables bnSaveModel only when
        /// the filtered selection is not empty.
        /// </summary>
        private void CheckChange()
        {
            if (rdContour.Checked)
            {
                modelregion = new HRegion();
                modelregion.GenEmptyRegion();
                HRegion temp = new HRegion();
                temp.GenEmptyRegion();
                for (int i = 0; i < tvProcRegions.Nodes.Count; i++)
                {
                    if (tvProcRegions.Nodes[i].Checked)
                    {
                        // Checked items go into the model; every item, checked or not, goes into
                        // temp so that the whole candidate set can be drawn.
                        modelregion = modelregion.ConcatObj(lstRegion[i]);
                    }
                    temp = temp.ConcatObj(lstRegion[i]);
                }

                // Drops empty regions, so a selection made only of zero-area regions counts as
                // nothing and leaves saving disabled.
                modelregion = modelregion.SelectShape("area", "and", 1, 99999999);
                _HWin.DispObj(temp, true, false, false);
                if (modelregion.CountObj() > 0)
                {
                    bnSaveModel.Enabled = true;

                    _HWin.DispObj(modelregion, false, true, false);
                }
                else
                {
                    bnSaveModel.Enabled = false;
                }
            }
            else if (rdCanny.Checked)
            {
                modelXLD = new HXLDCont();
                modelXLD.GenEmptyObj();
                HXLDCont temp = new HXLDCont();
                temp.GenEmptyObj();
                for (int i = 0; i < tvProcRegions.Nodes.Count; i++)
                {
                    if (tvProcRegions.Nodes[i].Checked)
                    {
                        modelXLD = modelXLD.ConcatObj(lstXLD[i]);
                    }
                    temp = temp.ConcatObj(lstXLD[i]);
                }
                // Keeps only contours between 1 and 99999 in length, so contours of zero length do
                // not count toward enabling the save.
                modelXLD = modelXLD.SelectContoursXld("contour_length", 1, 99999, -0.5, 0.5);

                _HWin.DispXld(temp, true, false, false);

                if (modelXLD.CountObj() > 0)
                {
                    bnSaveModel.Enabled = true;
                    _HWin.DispXld(modelXLD, false, true, false);
                }
                else
                {
                    bnSaveModel.Enabled = false;
                }
            }

        }
        /// <summary>
        /// Handler for both grey-level spinners; the new value is ignored because SegRegion reads
        /// both spinners directly.
        /// </summary>
        private void txtThreDown_ValueChanged(object sender, int value)
        {
            SegRegion();
        }
        private void cannyThre_ValueChanged(object sender, int value)
        {
            SegXLD();
        }
        /// <summary>
        /// Thresholds the selected space image, inside xldRect when one has been drawn, splits the
        /// result into connected parts, keeps those with an area of 10 or more and displays them.
        /// It returns without changing anything when the upper bound is not greater than the lower
        /// bound, for example 100 and 100.
        /// </summary>
        private void SegRegion()
        {
            if (!drawRegion) return;
            try
            {
                double ThreDown = (double)txtThreDown.Value;
                double ThreUp = (double)txtThreUp.Value;
                if ( ThreUp <= ThreDown)
                {
                    return;
                }

                // The space image is chosen by cbSpace's index, so the result follows the colour
                // space the user picked; an index with no image raises an exception that the catch
                // below reports.
                if (SpaceImages[cbSpace.SelectedIndex]!=null)
                {
                    if (xldRect != null)
                    {
                        SegRegions = SpaceImages[cbSpace.SelectedIndex].ReduceDomain(xldRect).Threshold(ThreDown, ThreUp);
                    }
                    else
                    {
                        SegRegions = SpaceImages[cbSpace.SelectedIndex].Threshold(ThreDown, ThreUp);
                    }
                    // Connection splits the threshold mask into separate blobs, so the area filter
                    // works on each blob and not on the whole mask.
                    SegRegions = SegRegions.Connection();
                    SegRegions = SegRegions.SelectShape("area", "and", 10, 99999999).Connection();
                   
                    // When nothing is found, nothing new is drawn and the previous display stays
                    // on screen.
                    if (SegRegions.CountObj()  > 0)
                    {
                        _HWin.DispObj(SegRegions, true, false, true);
                    }
                }
            }
            catch (Exception e)
            {
                AppLog.Error(e.ToString());
                AppUtil.ShowErrorBox("分割区域出错，请检查参数");
            }

        }
        /// <summary>
        /// Runs Canny sub-pixel edge extraction on the selected space image, inside xldRect when
        /// one has been drawn. Alpha comes from txtCannyAlpha (0.5 to 1), and the call returns when
        /// the low bound is not below the high one; the defaults of 20 and 40 pass. Unlike
        /// SegRegion, it does not check drawRegion.
        /// </summary>
        private void SegXLD()
        {
            try
            {
                double cannyLow = (double)CannyLow.Value;
                double cannyHigh = (double)CannyHigh.Value;
                double alpha = txtCannyAlpha.DoubleValue;
                if (cannyLow >= cannyHigh)
                {
                    return;
                }
                if (SpaceImages[cbSpace.SelectedIndex]!=null)
                {
                    if (xldRect != null)
                    {
                        HImage SegImage = SpaceImages[cbSpace.SelectedIndex].ReduceDomain(xldRect);
                        SegXLDs = SegImage.EdgesSubPix("canny", alpha,(HTuple)cannyLow,(HTuple)cannyHigh);
                    }
                    else
                    {
                        SegXLDs = SpaceImages[cbSpace.SelectedIndex].EdgesSubPix("canny", alpha, (HTuple)cannyLow, (HTuple)cannyHigh);
                    }

                    //根据阈值进行提取，并显示结果
                    if (SegXLDs.CountObj() > 0)
                    {
                        _HWin.DispXld(SegXLDs, true, false, true);
                    }
                }
            }
            catch (Exception e)
            {
                AppLog.Error(e.ToString());
                AppUtil.ShowErrorBox("分割XLD出错，请检查参数");
            }


        }
        /// <summary>
        /// Rebuilds the station list and, for the current station, loads the saved centre, angle
        /// and grid counts, the channel list, the crop files and the match parameters. It then
        /// selects the station, resets the channel index and reloads images. Returns false only
        /// when no product is configured.
        /// </summary>
        public bool InitProduct()
        {
            if (CurrProduct != null)
            {
                // Detaching the handler stops the SelectedIndex assignment below from calling
                // InitProduct again through cbPos_SelectedIndexChanged.
                cbPos.SelectedIndexChanged -= new EventHandler(cbPos_SelectedIndexChanged);
                cbPos.Items.Clear();
                for (int i = 1; i <= CurrProduct.Positions.Count; i++)
                {
                    cbPos.Items.Add("工位" + i);
                    // A CurPos of 0 takes the first station, so the loop then treats station 1 as
                    // the current one.
                    if (CurPos == 0)
                    {
                        CurPos = i;
                    }
                    if (CurPos == i)
                    {
                        cbChannels.SelectedIndexChanged -= new EventHandler(cbChannels_SelectedIndexChanged);
                        sChannel.Clear();
                        cbChannels.Items.Clear();

                        txtRow.DoubleValue = CurrProduct.GetPos(CurPos).model_chip_row;
                        txtCol.DoubleValue = CurrProduct.GetPos(CurPos).model_chip_col;
                        txtAngle.DoubleValue = CurrProduct.GetPos(CurPos).model_chip_angle;

                        txtRowCount.DoubleValue = CurrProduct.GetPos(CurPos).chip_row;
                        txtColCount.DoubleValue = CurrProduct.GetPos(CurPos).chip_col;

                        // Files sit in "<product id>/Pos<n>/" relative to the working directory;
                        // on the host they go under "AlgorithmConfig/<materialID>/Pos<n>/"
                        // instead.
                        string sPath = CurrProduct.id + "/Pos" + CurPos.ToString() + "/";
                        if (BLL.IsHost) {
                            sPath = "AlgorithmConfig/" + CurrProduct.materialID + "/" + "Pos" + CurPos.ToString() + "/";
                        }
                        for (int j = 0; j < CurrProduct.GetPos(CurPos).ChannelCount; j++)
                        {
                            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                            // Channel j becomes the letter 97 + j, so with three channels the
                            // files are smallchip_a.bmp, smallchip_b.bmp and smallchip_c.bmp,
                            // while the list shows 通道1 to 通道3.
                            byte[] byteArray = new byte[] { (byte)(97 + j) };
                            sChannel.Add(asciiEncoding.GetString(byteArray));
                            string fileName = "smallchip_" + sChannel[j] + ".bmp";
                            cbChannels.Items.Add("通道" + (j + 1));

                            // 早期用的本地数据，现在都调中心的接口
                            if (File.Exists(sPath + fileName))
                            {
                                drawRegion = true;
                                _HWin.SetShowImageType(ShowImageType.OriginSizeRate, true);
                            }
                            else if (!BLL.IsOffline)
                            {
                                // Asks the platform for the named file of this station; the file
                                // is written locally and drawing enabled only when the call
                                // succeeds and returns at least one entry with content.
                                ResponseData<BlobConfigurationBuf> blobConfig = PlatformSocketHandler.GetBlobConfigByName(PlatformSocketClient.Instance, CurrProduct.materialID, fileName, "Pos" + CurPos.ToString());
                                if (blobConfig.IsSuccess && blobConfig.Datas.Count > 0 && blobConfig.Datas[0].Content.ToArray().Length != 0)
                                {

                                    AppCfg.ByteToFile(sPath + fileName, blobConfig.Datas[0].Content.ToArray());
                                    drawRegion = true;
                                    _HWin.SetShowImageType(ShowImageType.OriginSizeRate, true);
                                }
                            }
                        }
                        // The property grid edits this MatchInfo object, and
                        // proGrid1_PropertyValueChanged assigns the grid's object back to the
                        // station.
                        proGrid1.SelectedObject = CurrProduct.GetPos(CurPos).ChipMatch;
                        // The previous channel is restored only when nothing is selected, or the
                        // last channel when this position has fewer. This happens before the
                        // handler is reattached, so it does not trigger a refresh.
                        if (cbChannels.SelectedIndex == -1)
                        {
                            cbChannels.SelectedIndex = Math.Min(currChannelID, cbChannels.Items.Count - 1);
                        }
                        cbChannels.SelectedIndexChanged += new EventHandler(cbChannels_SelectedIndexChanged);
                    }
                }
                // Converts the one-based station number to the combobox's zero-based index.
                cbPos.SelectedIndex = CurPos - 1;
                cbPos.SelectedIndexChanged += new EventHandler(cbPos_SelectedIndexChanged);

                // RefreshChannel reads the channel index back from cbChannels, so this reset does
                // not change which channel is shown.
                currChannelID = 0;
                // Loads the crops only when isUpdateImage is set; either way it then raises
                // ImageLoadComplete so that the display is refreshed.
                ReadLocalImage();
                return true;
            }
            else
            {
                AppUtil.ShowErrorBox("当前产品信息为空！");
                return false;
            }
        }
        /// <summary>
        /// Target of ImageLoadComplete: it sets the display scaling and then rebuilds the channel
        /// view.
        /// </summary>
        private void UpdateUi()
        {
            AppLog.Info("PanelChipSet 刷新UI");
            _HWin.SetShowImageType(ShowImageType.OriginSizeRate, true);
            RefreshChannel();
            AppLog.Info("PanelChipSet 刷新UI完成");
        }

        /// <summary>
        /// Disposes the previous crops and reads one crop per channel of the current station,
        /// adding null where a file is missing so that indexes stay aligned with the channels. It
        /// sets isUpdateImageShow so that the next RefreshChannel rebuilds SpaceImages, and it
        /// reports load errors in a message box.
        /// </summary>
        private void ReadLocalImage()
        {
            try
            {
                AppLog.Info("PanelChipSet ReadLocalImage");

                if (isUpdateImage)
                {

                    AppLog.Info("PanelChipSet isUpdateImage:true");

                    for (int i = 1; i <= CurrProduct.Positions.Count; i++)
                    {
                        if (CurPos == 0)
                        {
                            CurPos = i;
                        }

                        if (CurPos == i)
                        {
                            // The old HALCON images are disposed before the list is replaced, so
                            // their native memory is released at once rather than left to the
                            // garbage collector.
                            for (int i2 = 0; i2 < CropImages.Count; i2++)
                            {
                                if (CropImages[i2] != null)
                                {
                                    CropImages[i2].Dispose();

                                }
                            }
                            CropImages.Clear();
                            CropImages = new List<HImage>();
                            sChannel.Clear();
                            for (int j = 0; j < CurrProduct.GetPos(CurPos).ChannelCount; j++)
                            {
                                ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                                byte[] byteArray = new byte[] { (byte)(97 + j) };
                                sChannel.Add(asciiEncoding.GetString(byteArray));

                                // Uses the loop variable i, which equals CurPos inside this
                                // branch, so the path matches the one used by InitProduct.
                                string sPath = CurrProduct.id + "/"  + "Pos" + i.ToString() + "/";
                                if (BLL.IsHost) {
                                    sPath = "AlgorithmConfig/" + CurrProduct.materialID + "/" + "Pos" + i.ToString() + "/";
                                }
                                string fileName = "smallchip_" + sChannel[j] + ".bmp";

                                if (File.Exists(sPath + fileName))
                                {
                                    HImage CurrCropImg = new HImage(sPath + fileName);
                                    AppLog.Info(sPath + fileName + "读取完成");
                                    CropImages.Add(CurrCropImg);
                                }
                                else
                                {
                                    CropImages.Add(null);
                                    AppLog.Error("PanelChipSet通道"  + sChannel[j] + "小图不存在");

                                }
                            }

                        }
                    }
                    isUpdateImage = false;
                    isUpdateImageShow = true;

                }
                AppLog.Debug("PanelModelSet ReadLocalImage Done");

                // Runs even when nothing was reloaded, so every call of this method ends in
                // UpdateUi.
                ImageLoadComplete.Invoke();
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox("PanelChipSet图片加载出错！" + ex.ToString());
            }
        }
        /// <summary>
        /// A station change forces the crops to be read from disk again, then rebuilds the whole
        /// panel for the new station.
        /// </summary>
        private void cbPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurPos = cbPos.SelectedIndex + 1;
            isUpdateImage = true;
            InitProduct();
        }
        /// <summary>
        /// Shows the selected channel in one of two ways. While ckShowMode is checked and a result
        /// exists, it shows that result's image for the channel with a timing text. Otherwise it
        /// rebuilds the cbSpace entries, and SpaceImages too when flagged, from the channel's crop.
        /// A channel whose crop is null leaves the display unchanged.
        /// </summary>
        private void RefreshChannel()
        {
            try
            {

                currChannelID = cbChannels.SelectedIndex;
                // The display window counts channels from 1, while the combobox counts from 0.
                _HWin.imgChannel = currChannelID + 1;
                if (ckShowMode.Checked)
                {
                    if (CurrResult != null)
                    {
                        #region 显示测试结果
                        _HWin.LstGraphics = new List<ObjectItem>();
                        _HWin.TextList = new List<TextItem>();
                        _HWin.IsSelectSmall = false;
                        _HWin.MarkSmall = CurrResult.SmallMark;


                        if (CurrResult.Imgs[currChannelID] != null)
                        {
                            int w, h;
                            CurrResult.Imgs[currChannelID].GetImageSize(out w, out h);
                            // The overlay text joins ProcTime, FindTime and BigIndex; its position
                            // is set from the image height so that it stays near the bottom of the
                            // image.
                            _HWin.TextList.Add(new TextItem(h - 160, -500, "ProcTime:" + CurrResult.ProcTime + "," + "FindTime:" + CurrResult.FindTime + "," +
                                                     "BigIndex:" + CurrResult.BigIndex, "yellow"));

                            _HWin.imgChannel = cbChannels.SelectedIndex + 1;
                            _HWin.SetHImage(CurrResult.Imgs[currChannelID], false, false);

                        }
                        else
                        {
                            AppUtil.ShowErrorBox("通道" + (currChannelID + 1) + "为空");
                        }

                        #endregion
                    }
                }
                else
                {
                    _HWin.IsSelectSmall = true;
                    if (CropImages !=null && CropImages.Count>currChannelID)
                    {
                        if (CropImages[currChannelID] != null)
                        {
                            // A three-channel crop gets eight colour-space entries; any other crop
                            // gets only the original.
                            if (CropImages[currChannelID].CountChannels() == 3)
                            {
                                cbSpace.Items.Clear();
                                cbSpace.Items.Add("原图");
                                cbSpace.Items.Add("灰度");
                                cbSpace.Items.Add("红R");
                                cbSpace.Items.Add("绿G");
                                cbSpace.Items.Add("蓝B");
                                cbSpace.Items.Add("色调H");
                                cbSpace.Items.Add("饱和度S");
                                cbSpace.Items.Add("明度V");
                                // Without the flag, the existing SpaceImages are kept and only the
                                // combobox entries are rebuilt, so switching cbSpace does not redo
                                // the conversions.
                                if (isUpdateImageShow)
                                {
                                    if (SpaceImages != null && SpaceImages.Count > 0)
                                    {
                                        for (int i = 0; i < SpaceImages.Count; i++)
                                        {
                                            if (SpaceImages[i] != null)
                                            {
                                                SpaceImages[i].Dispose();
                                                SpaceImages[i] = null;
                                            }

                                        }
                                        SpaceImages.Clear();
                                    }
                                    SpaceImages = new List<HImage>();
                                    HImage RgbImage, RImage, GImage, BImage, HueImage, SImage, VImage;
                                    // Cloning keeps SpaceImages apart from CropImages, so
                                    // disposing one list does not affect the other.
                                    RgbImage = CropImages[currChannelID].Clone();
                                    SpaceImages.Add(RgbImage);
                                    // Decompose3 returns the red plane and gives the green and
                                    // blue planes as out values; gray and HSV are derived from
                                    // these three. The order of the Add calls must match the
                                    // cbSpace entries, since both are indexed together.
                                    RImage = RgbImage.Decompose3(out GImage, out BImage);
                                    HImage GrayImage = RImage.Rgb3ToGray(GImage, BImage);

                                    HueImage = RImage.TransFromRgb(GImage, BImage, out SImage, out VImage, "hsv");
                                    SpaceImages.Add(GrayImage);
                                    SpaceImages.Add(RImage);
                                    SpaceImages.Add(GImage);
                                    SpaceImages.Add(BImage);
                                    SpaceImages.Add(HueImage);
                                    SpaceImages.Add(SImage);
                                    SpaceImages.Add(VImage);
                                    isUpdateImageShow = false;
                                }
                                // Selecting the first entry shows the original image, so every
                                // channel change begins from the original.
                                cbSpace.SelectedIndex = 0;
                            }
                            else
                            {
                                cbSpace.Items.Clear();
                                cbSpace.Items.Add("原图");
                                if (isUpdateImageShow)
                                {
                                    if (SpaceImages != null && SpaceImages.Count > 0)
                                    {
                                        for (int i = 0; i < SpaceImages.Count; i++)
                                        {
                                            if (SpaceImages[i] != null)
                                            {
                                                SpaceImages[i].Dispose();
                                                SpaceImages[i] = null;
                                            }

                                        }
                                        SpaceImages.Clear();
                                    }
                                    SpaceImages = new List<HImage>();
                                    SpaceImages.Add(CropImages[currChannelID].Clone());
                                    isUpdateImageShow = false;
                                }
                                cbSpace.SelectedIndex = 0;
                            }
                            CurrImg?.Dispose();
                            CurrImg = CropImages[currChannelID].Clone();
                        }
                    }

                 
                }


            }
            catch (Exception  ex)
            {
                AppLog.Error("PanelChip RefreshChannel error:" + ex.ToString());
            }
        }


        /// <summary>
        /// For each channel, copies small_&lt;letter&gt;.bmp to smallchip_&lt;letter&gt;.bmp in the
        /// station folder, asking before it overwrites an existing file, then reloads the panel.
        /// The replacement question is asked once per channel, and a "no" to it stops the loop
        /// without reloading.
        /// </summary>
        private void bnImage_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < sChannel.Count; i++)
                {
                    string sPath = CurrProduct.id + "/" + "Pos" + CurPos.ToString() + "/";
                    if (BLL.IsHost) {
                        sPath = "AlgorithmConfig/" + CurrProduct.materialID + "/" + "Pos" + CurPos.ToString() + "/";
                    }

                    string fileName = "smallchip_" + sChannel[i] + ".bmp";
                    if (!AppUtil.ShowAskBox("导入模板图片会覆盖当前制作区域图片，确定要替换吗？"))
                    {
                        return;
                    }
                    string sPathNew = sPath + "small_" + sChannel[i] + ".bmp";
                    if (File.Exists(sPathNew))
                    {
                        HImage CurrImage = new HImage();
                        CurrImage.ReadImage(sPathNew);
                        // Creates the station folder when it does not exist, so that the first
                        // write of a crop can succeed.
                        if (!Directory.Exists(sPath)) { Directory.CreateDirectory(sPath); }

                        if (File.Exists(sPath + fileName))
                        {
                            if (AppUtil.ShowAskBox("小图" + fileName + "已存在，是否要覆盖？"))
                            {
                                CurrImage.WriteImage("bmp", 0, sPath + fileName);
                            }
                        }
                        else
                        {
                            CurrImage.WriteImage("bmp", 0, sPath + fileName);
                        }
                        CurrImage?.Dispose();
                    }
                    else
                    {
                        AppUtil.ShowErrorBox("模板图片不存在，请先设置模板！");
                    }

                }
                isUpdateImage = true;
                InitProduct();

            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
                AppLog.Error(ex.ToString());
            }
        }
        /// <summary>
        /// 通道变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A channel change has to rebuild the colour-space images from the new channel's crop.
            isUpdateImageShow = true;
            RefreshChannel();
        }

        private void proGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // This only updates the configuration in memory; bnSave_Click writes it to disk.
            CurrProduct.GetPos(CurPos).ChipMatch = (MatchInfo)proGrid1.SelectedObject;
            AppUtil.ShowSuccessTip("参数暂存成功！");
        }

        /// <summary>
        /// Matches the station's NCC model inside procRect on the selected space image. It draws
        /// one rectangle of half-size txtWidth by txtHeight at each match, and when the match count
        /// equals rows × columns it writes that union and a grid-ordered set of larger rectangles
        /// to files. It finally reports the expected and actual match counts.
        /// </summary>
        private void bnModelTest_Click(object sender, EventArgs e)
        {
            try
            {
                if (procRect == null || procRect.Area <= 0)
                {
                    procRect = SpaceImages[cbSpace.SelectedIndex].GetDomain();
                }
                // 生成ROI
                HImage CurrCropImage = SpaceImages[cbSpace.SelectedIndex].ReduceDomain(procRect);
                // The station number comes from cbPos here, and it matches CurPos because
                // InitProduct keeps both in step.
                string path_model_file = $"{CurrProduct.id}/Pos{cbPos.SelectedIndex + 1}/smallchip_.ncm";
                string path_region_file = $"{CurrProduct.id}/Pos{cbPos.SelectedIndex + 1}/region_0_1.tif";
                HNCCModel RowCol0Model = new HNCCModel();
                
                MatchInfo CurrMatchInfo = CurrProduct.GetPos(CurPos).ChipMatch;

                RowCol0Model.ReadNccModel(path_model_file);

                // The start and end angles are converted from degrees to radians, and minScore is
                // a percentage, so 80 becomes 0.8. NumMatches 0 returns every match above the
                // score.
                CurrCropImage.FindNccModel(RowCol0Model, new HTuple(CurrMatchInfo.angleStart).TupleRad(), new HTuple(CurrMatchInfo.angleEnd).TupleRad(), CurrMatchInfo.minScore / 100.0, 0,
                    CurrMatchInfo.overLap, "true", CurrMatchInfo.numLevels, out HTuple Row, out HTuple Column, out HTuple Angle, out HTuple Score);

                HRegion ModelRegion = new HRegion();
                ModelRegion.GenEmptyRegion();
                for (int i = 0; i < Row.TupleLength(); i++)
                {
                    HRegion CurrRegionModel = new HRegion();
                    // GenRectangle2 takes half-lengths, so a txtWidth of 20 gives an upright
                    // rectangle about 40 pixels wide around each match centre.
                    CurrRegionModel.GenRectangle2(Row[i], Column[i], 0, txtWidth.DoubleValue, txtHeight.DoubleValue);
                    var temp = ModelRegion.ConcatObj(CurrRegionModel);
                    CurrRegionModel?.Dispose();
                    ModelRegion?.Dispose();
                    ModelRegion = temp;

                }
                HRegion UnionToShow = ModelRegion.Union1();
                if (txtRowCount.IntValue * txtColCount.IntValue == Row.TupleLength())
                {
                    UnionToShow.WriteRegion(path_region_file);
                }

                ModelRegion?.Dispose();
                ModelRegion = new HRegion();
                ModelRegion.GenEmptyRegion();
                // The rectangles for the label file take their size from the bounding box of
                // xldRect drawn in bnRect_Click; when it has not been drawn, the exception goes to
                // the catch and its message is shown.
                xldRect.SmallestRectangle1(out int r1, out int c1, out int r2, out int c2);
                // Half the box width plus half the margin: for box columns 100 to 160 and a
                // txtWidth of 10, the half-length is (60 + 10) / 2 = 35.
                double Width = (c2 - c1 + txtWidth.DoubleValue) / 2;
                double Height = (r2 - r1 + txtHeight.DoubleValue) / 2;
                for (int i = 0; i < Row.TupleLength(); i++)
                {
                    HRegion CurrRegionModel = new HRegion();
                    CurrRegionModel.GenRectangle2(Row[i], Column[i], 0, Width, Height);
                    var temp = ModelRegion.ConcatObj(CurrRegionModel);
                    CurrRegionModel?.Dispose();
                    ModelRegion?.Dispose();
                    ModelRegion = temp;

                }
                // Sorting by first point and row puts the rectangles in top-to-bottom order, so
                // each run of colCount consecutive items forms one grid row.
                HRegion RowSortedRegions = ModelRegion.SortRegion("first_point", "true", "row");
                HRegion SortedRoi = new HRegion();
                SortedRoi.GenEmptyRegion();
                // Sorting needs every unit of the grid, so it runs only when the match count
                // equals rows × columns.
                if (txtRowCount.IntValue * txtColCount.IntValue == Row.TupleLength())
                {
                    for (int i = 1; i <= txtRowCount.IntValue; i++)
                    {
                        HRegion CurrRegions = new HRegion();
                        CurrRegions.GenEmptyRegion();
                        for (int j = 1; j <= txtColCount.IntValue; j++)
                        {
                            // SelectObj counts from 1: with three columns, row 2 takes items 4, 5
                            // and 6.
                            HRegion rd1 = RowSortedRegions.SelectObj((i - 1) * txtColCount.IntValue + j);
                            HRegion temp = CurrRegions.ConcatObj(rd1);
                            rd1?.Dispose();
                            CurrRegions?.Dispose();
                            CurrRegions = temp;
                        }
                        // Each row is sorted again by column and appended, so SortedRoi ends up in
                        // row-major order, left to right and top to bottom.
                        HRegion RowRst = CurrRegions.SortRegion("first_point", "true", "column");
                        for (int j = 1; j <= txtColCount.IntValue; j++)
                        {
                            HRegion rd2 = RowRst.SelectObj(j);
                            HRegion temp = SortedRoi.ConcatObj(rd2);
                            rd2?.Dispose();
                            SortedRoi?.Dispose();
                            SortedRoi = temp;
                        }

                    }
                }

                _HWin.DispObj(UnionToShow, true, false, true);
                ModelRegion?.Dispose();

                if (txtRowCount.IntValue * txtColCount.IntValue == Row.TupleLength())
                {
                    string path_label = $"{CurrProduct.id}/Pos{cbPos.SelectedIndex + 1}/label_trans.hobj";
                    SortedRoi.WriteRegion(path_label);
                }
                SortedRoi?.Dispose();
                UnionToShow?.Dispose();
                AppUtil.ShowInfoBox("理论匹配个数:" + (txtRowCount.IntValue * txtColCount.IntValue) + ",实际匹配个数:" + Row.TupleLength());
                RowCol0Model?.Dispose(); Row?.Dispose(); Column.Dispose(); Score?.Dispose();
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
        }
        /// <summary>
        /// 检查完成
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="result"></param>
        private void OnInspectDone(int nIndex, ResultInfo result)
        {
            CurrResult = result;
            RefreshChannel();
        }

        /// <summary>
        /// Turns one image path into a command for a test result. The number before the first '-'
        /// becomes BigIndex, and the per-channel files come from replacing the last five
        /// characters, which are one digit and a three-letter extension. For example,
        /// "img/5-A1.bmp" gives BigIndex 5 and, for two channels, files "img/5-A1.bmp" and
        /// "img/5-A2.bmp".
        /// </summary>
        private ICmd CreateCmd(string sPath, bool needShow = true, int bIndex = 0)
        {
            string[] pathArray = sPath.Split('\\', '/');
            string strFileName = pathArray[pathArray.Length - 1];
            string strFolder = pathArray[pathArray.Length - 2];

            string[] nameArray = pathArray[pathArray.Length - 1].Split('-'); ;
            string[] nameArray2 = strFileName.Split('.');

            string channel = nameArray2[0].Substring(nameArray2[0].Length - 1);

            string material_extend_name = sPath.Substring(sPath.Length - 3, 3);
            ResultInfo Result = new ResultInfo();
            Result.BigIndex = int.Parse(nameArray[0]);
            Result.ImgFiles = new List<string>();

            for (int i = 0; i < CurrProduct.GetPos(CurPos).ChannelCount; i++)
            {

                string path = sPath.Substring(0, sPath.Length - 5);
                Result.ImgFiles.Add(path + (i + 1) + "." + material_extend_name);
            }
            Result.Imgs = new List<HImage>();
            foreach (var CurrImageFile in Result.ImgFiles)
            {
                // Each channel image is read right away, so a missing file throws here, before the
                // command is built.
                Result.Imgs.Add(new HImage(CurrImageFile));
            }


            Result.needShow = needShow;
            Result.WaferTitle = "TEST";
            Result.IsCenter = true;
            // The command index joins the fixed title "TEST" and BigIndex, for example "TEST|5".
            Result.CmdIndex = Result.WaferTitle + "|" + Result.BigIndex;


            ICmd cmd = new ICmd();
            cmd.result = Result;
            cmd.CmdIndex = Result.CmdIndex;

            return cmd;
        }


        private void ckShowMode_CheckedChanged(object sender, EventArgs e)
        {
            // Only unchecking redraws here; with the box checked, the result view appears on the
            // next RefreshChannel, such as after OnInspectDone.
            if (!ckShowMode.Checked)
            {
                _HWin.IsFirst = true;
                RefreshChannel();
            }
            
        }

        /// <summary>
        /// Lets the user draw one or more rectangles, keeps their union as xldRect, and builds an
        /// NCC model from the selected space image inside that union. The model covers angles from
        /// -180° over a 360° extent with polarity, and it is written to smallchip_.ncm. Panning,
        /// zooming and the button are turned off while drawing, and the finally block turns them
        /// back on, also after the early return.
        /// </summary>
        private void bnRect_Click(object sender, EventArgs e)
        {
            try
            {
                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                bnRect.Enabled = false;
                string path_model_file = $"{CurrProduct.id}/Pos{cbPos.SelectedIndex + 1}/smallchip_.ncm";
                if (File.Exists(path_model_file))
                {
                    if (!AppUtil.ShowAskBox("模板文件已存在，是否要覆盖？覆盖后区域需要重新制作"))
                    {
                        return;
                    }
                }


                xldRect = new HRegion();
                xldRect.GenEmptyRegion();
                while (true)
                {
                    // DrawRectangle1 blocks until the user finishes the rectangle in the HALCON
                    // window.
                    _HWin.HWin.HalconWindow.DrawRectangle1(out double Row1, out double Column1, out double Row2, out double Column2);
                    HRegion Roi = new HRegion();
                    Roi.GenEmptyRegion();
                    Roi.GenRectangle1(Row1, Column1, Row2, Column2);
                    xldRect = xldRect.Union2(Roi);
                    if (!AppUtil.ShowAskBox("是否需要再画一个区域？"))
                    {
                        break;
                    }
                }

                // This only warns; the model is still built from the original image when that
                // entry is selected.
                if (cbSpace.SelectedIndex == 0)
                {
                    AppUtil.ShowInfoBox("不可使用原图");
                }
                if (xldRect.Area > 0)
                {
                    HImage CutImage = SpaceImages[cbSpace.SelectedIndex].ReduceDomain(xldRect);


                    HNCCModel RowCol0Model = CutImage.CreateNccModel("auto", new HTuple(-180).TupleRad(), new HTuple(360).TupleRad(), "auto", "use_polarity");
                    RowCol0Model.WriteNccModel(path_model_file);
                    RowCol0Model.Dispose();
                    CutImage.Dispose();
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
            finally
            {
                bnRect.Enabled = true;
                _HWin.CanMove = true;
                _HWin.CanWheel = true;
            }
        }

        /// <summary>
        /// Appends every contour of the latest edge result to lstXLD and its centroid and area to
        /// the tuples at index, then rebuilds the tree from all the tuples. Assigning a HALCON
        /// tuple at index equal to its length makes the tuple longer.
        /// </summary>
        private void bnAddProcXLD_Click(object sender, EventArgs e)
        {

            if (lstXLD == null)
            {
                lstXLD= new List<HXLDCont>();
            }
            ckAllCheck2.Checked = false  ;
            int count = SegXLDs?.CountObj() ?? 0;
            for (int i = 1; i <= count; i++)
            {
                var contour = SegXLDs.SelectObj(i);
                // AreaCenterXld gives the area and centroid of the region enclosed by the contour;
                // the tree shows them rounded down to integers.
                double area = contour.AreaCenterXld(out double row, out double col, out string _);
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = area;
                index++;

                lstXLD.Add(contour);
            }
            tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int row = (int)Rows[i - 1].D;
                int col = (int)Cols[i - 1].D;
                int area = (int)Areas[i - 1].D;
                tvProcRegions.Nodes.Add(row + "," + col + "," + area);
                Checks.Add(false);
            }
        }
        /// <summary>
        /// Same as adding, but DisposeObj and the index reset run first, so the list then holds
        /// only the current edge result.
        /// </summary>
        private void bnClearAddProcXLD_Click(object sender, EventArgs e)
        {
            DisposeObj();
            index = 0;
            ckAllCheck2.Checked = false;
            int count = SegXLDs?.CountObj() ?? 0;
            for (int i = 1; i <= count; i++)
            {
                var contour = SegXLDs.SelectObj(i);
                double area = contour.AreaCenterXld(out double row, out double col, out string _);
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = area;
                index++;

                lstXLD.Add(contour);
            }
            tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int row = (int)Rows[i - 1].D;
                int col = (int)Cols[i - 1].D;
                int area = (int)Areas[i - 1].D;
                tvProcRegions.Nodes.Add(row + "," + col + "," + area);
                Checks.Add(false);
            }
        }
        /// <summary>
        /// Disposes every collected region and contour, then replaces both lists with empty ones
        /// and clears Checks and the three tuples. Callers also reset index so that the next item
        /// is written at position 0.
        /// </summary>
        private void DisposeObj()
        {
            if (lstRegion != null)
            {
                for (int i = 0; i < lstRegion.Count; i++)
                {
                    if (lstRegion[i] != null)
                    {
                        lstRegion[i].Dispose();
                        
                    }
                }
                lstRegion.Clear();
            }
            lstRegion = new List<HRegion>();
            if (lstXLD != null)
            {
                for (int i = 0; i < lstXLD.Count; i++)
                {
                    if (lstXLD[i] != null)
                    {
                        
                        lstXLD[i].Dispose();
                    }
                }
                lstXLD.Clear();
            }
            lstXLD = new List<HXLDCont>();
            Checks.Clear();
            Rows = new HTuple();
            Cols = new HTuple();
            Areas = new HTuple();
        }
        /// <summary>
        /// Threshold counterpart of bnAddProcXLD_Click: it appends each connected region of
        /// SegRegions with its area centre and rebuilds the tree.
        /// </summary>
        private void bnAddProcRegion_Click(object sender, EventArgs e)
        {
            if (lstRegion == null)
            {
                lstRegion = new List<HRegion>();
            }
            ckAllCheck1.Checked = false;
            int count = SegRegions?.CountObj() ?? 0;
            for (int i = 1; i <= count; i++)
            {
                var region = SegRegions.SelectObj(i);
                double area = region.AreaCenter(out double row, out double col);
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = area;
                index++;

                lstRegion.Add(region);
            }
            tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int row = (int)Rows[i - 1].D;
                int col = (int)Cols[i - 1].D;
                int area = (int)Areas[i - 1].D;
                tvProcRegions.Nodes.Add(row + "," + col + "," + area);
                Checks.Add(false);
            }
        }

        /// <summary>
        /// Replaces the collected regions with only the current threshold result.
        /// </summary>
        private void bnClearAddProcRegion_Click(object sender, EventArgs e)
        {
            DisposeObj();
            index = 0;
            ckAllCheck1.Checked = false;
            int count = SegRegions?.CountObj() ?? 0;
            for (int i = 1; i <= count; i++)
            {
                var region = SegRegions.SelectObj(i);
                double area = region.AreaCenter(out double row, out double col);
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = area;
                index++;

                lstRegion.Add(region);
            }
            tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int row = (int)Rows[i - 1].D;
                int col = (int)Cols[i - 1].D;
                int area = (int)Areas[i - 1].D;
                tvProcRegions.Nodes.Add(row + "," + col + "," + area);
                Checks.Add(false);
            }
        }
        /// <summary>
        /// Switching between threshold and polarity mode discards the collected items and shows the
        /// matching parameter tab: 0 for threshold and 1 for polarity. The tab headers are hidden,
        /// so these radio buttons are the only way to switch tabs.
        /// </summary>
        private void rdContour_CheckedChanged(object sender, EventArgs e)
        {
            if (rdContour.Checked)
            {
                DisposeObj();
                index = 0;
                tvProcRegions.Nodes.Clear();
                uiTabSeg.SelectedIndex = 0;
                ckAllCheck1.Checked = false;
            }
            else
            {
                DisposeObj();
                index = 0;
                tvProcRegions.Nodes.Clear();
                uiTabSeg.SelectedIndex = 1;
                ckAllCheck2.Checked = false;
            }
        }
        /// <summary>
        /// Both select-all boxes share this handler, and it follows the box of the active mode. It
        /// only sets the node flags; the timer picks up the changes and rebuilds the model.
        /// </summary>
        private void ckAllCheck_CheckedChanged(object sender, EventArgs e)
        {
            UICheckBox CurrCK = rdContour.Checked ? ckAllCheck1 : ckAllCheck2;
            if (tvProcRegions.Nodes.Count > 0)
            {
                if (CurrCK.Checked)
                {
                    foreach (TreeNode node in tvProcRegions.Nodes)
                    {
                        node.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeNode node in tvProcRegions.Nodes)
                    {
                        node.Checked = false;
                    }
                }
            }
        }

        private void txtCol_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtAngle_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtRow_TextChanged(object sender, EventArgs e)
        {

        }

        private void cbSpace_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshSpace();
        }

        /// <summary>
        /// Shows the space image chosen in cbSpace when the list holds an image at that index.
        /// </summary>
        private void RefreshSpace()
        {
            if (SpaceImages.Count> cbSpace.SelectedIndex)
            {
                if (SpaceImages[cbSpace.SelectedIndex] != null)
                {
                    _HWin.SetHImage(SpaceImages[cbSpace.SelectedIndex], false, false);
                }
            }
        }

        /// <summary>
        /// Lets the user draw one or more rectangles and keeps their union as procRect, the search
        /// area for bnModelTest. It disposes the previous area first, and while drawing it turns
        /// off panning, zooming and bnRect.
        /// </summary>
        private void uiButton1_Click(object sender, EventArgs e)
        {
            try
            {
                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                bnRect.Enabled = false;
                procRect?.Dispose();
                procRect = new HRegion();
                procRect.GenEmptyRegion();
                while (true)
                {
                    _HWin.HWin.HalconWindow.DrawRectangle1(out double Row1, out double Column1, out double Row2, out double Column2);
                    HRegion Roi = new HRegion();
                    Roi.GenEmptyRegion();
                    Roi.GenRectangle1(Row1, Column1, Row2, Column2);
                    procRect = procRect.Union2(Roi);
                    if (!AppUtil.ShowAskBox("是否需要再画一个区域？"))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
            finally
            {
                bnRect.Enabled = true;
                _HWin.CanMove = true;
                _HWin.CanWheel = true;
            }
        }

        /// <summary>
        /// Copies the centre, angle and grid counts into the station configuration and saves it;
        /// only a successful save shows the message and reinitialises the processing object for
        /// this product.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            CurrProduct.GetPos(CurPos).model_chip_row = txtRow.DoubleValue;
            CurrProduct.GetPos(CurPos).model_chip_col = txtCol.DoubleValue;
            CurrProduct.GetPos(CurPos).model_chip_angle = txtAngle.DoubleValue;

            CurrProduct.GetPos(CurPos).chip_col = txtColCount.DoubleValue;
            CurrProduct.GetPos(CurPos).chip_row = txtRowCount.DoubleValue;
            if (AppCfg.Instance.SaveCfg(false, false))
            {
                AppUtil.ShowInfoBox("参数保存成功！");
                BLL.CWP.Init(CurrProduct, true, BLL.IsHost);
            }
        }

        /// <summary>
        /// Builds a shape model from the checked pieces: the borders of modelregion in threshold
        /// mode, or modelXLD in polarity mode. It writes the contours, then checks the model by
        /// searching for one instance in the channel's crop inside xldRect. Only when it finds one
        /// does it store the match centre, write the model and region files and save the
        /// configuration.
        /// </summary>
        private void bnSaveModel_Click(object sender, EventArgs e)
        {
            bnSaveModel.Enabled = false;
                try
            {

                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                string path = $"{CurrProduct.id}/Pos{cbPos.SelectedIndex+1}/chip_shape.shm";
                string path_region_file = $"{CurrProduct.id}/Pos{cbPos.SelectedIndex+1}/chip_set.tif";
                if (File.Exists(path))
                {
                    if (!AppUtil.ShowAskBox("模板文件已存在，是否要覆盖？覆盖后区域需要重新制作"))
                    {
                        return;
                    }
                }
                HShapeModel shapeModelId = new HShapeModel();//保存模板结果的变量，后续的单个模板匹配需要用到

                // Searches the unconverted channel crop, not the selected space image, limited to
                // xldRect.
                HImage rectImg = CropImages[cbChannels.SelectedIndex].ReduceDomain(xldRect);

                HTuple outRow, outCol, outang, outScale;

                if (rdContour.Checked)
                {
                    // Turns the region borders into contours so that both modes build the model
                    // from the same kind of input.
                    HXLDCont xLDCont = modelregion.GenContourRegionXld("border");
                    if (xLDCont.CountObj() > 0)
                    {
                        xLDCont.WriteObject($"{CurrProduct.id}/Pos{cbPos.SelectedIndex + 1}/modelchip_contour.hobj");
                        _HWin.DispXld(xLDCont, true, false, false);
                        shapeModelId.CreateShapeModelXld(xLDCont, "auto", new HTuple(-180).TupleRad(), new HTuple(360).TupleRad(), "auto", "auto", "ignore_local_polarity", 5);
                    }
                }
                else
                {
                    HXLDCont xLDCont = modelXLD;
                    if (xLDCont.CountObj() > 0)
                    {
                        xLDCont.WriteObject($"{CurrProduct.id}/Pos{cbPos.SelectedIndex + 1}/modelchip_contour.hobj");
                        _HWin.DispXld(xLDCont, true, false, false);
                        shapeModelId.CreateShapeModelXld(xLDCont, "auto", new HTuple(-180).TupleRad(), new HTuple(360).TupleRad(), "auto", "auto", "ignore_local_polarity", 5);
                    }
                }


                MatchInfo CurrMatchInfo = CurrProduct.GetPos(CurPos).ChipMatch;

                // min_contrast comes from the station's match parameters and is set before the
                // search, so the check uses the same contrast as the saved model.
                shapeModelId.SetShapeModelParam("min_contrast", CurrMatchInfo.contrast); 
                rectImg.FindShapeModel(shapeModelId, new HTuple(CurrMatchInfo.angleStart).TupleRad(), new HTuple(CurrMatchInfo.angleEnd).TupleRad(), CurrMatchInfo.minScore / 100.0, 1,
                                                      CurrMatchInfo.overLap, "least_squares_very_high", CurrMatchInfo.numLevels, CurrMatchInfo.greediness, out outRow, out outCol, out outang, out outScale);
                if (outRow.TupleLength() > 0)
                {
                    // The first match's row and column become the model centre shown in the text
                    // boxes; the save in this method stores the configuration only, and
                    // bnSave_Click copies these boxes into it.
                    txtRow.DoubleValue = outRow.D;
                    txtCol.DoubleValue = outCol.D;
                    shapeModelId.WriteShapeModel(path);
                    xldRect.WriteRegion(path_region_file);
                    if (AppCfg.Instance.SaveCfg(false, false))
                    {
                        AppUtil.ShowInfoBox("参数保存成功！");
                        BLL.CWP.Init(CurrProduct, true, false);
                    }
                }
                else
                {
                    AppUtil.ShowErrorBox("创建的模板未查找到！");
                }
                shapeModelId.Dispose();
                rectImg.Dispose();
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
            }
            finally
            {
                bnSaveModel.Enabled = true;

                _HWin.CanMove = true;
                _HWin.CanWheel = true;
            }
        }


        #endregion 界面

        #region 方法

        #endregion 方法
    }
}
