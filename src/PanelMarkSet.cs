/*
 * Sets up the template marks used to locate parts, one station at a time. For the current station
 * it loads one small image per channel, either from a local cache or from the platform service.
 * The user can pick a numbered image set and crop new small images from it. A crop is segmented
 * either by gray-value threshold into regions or by Canny into subpixel contours. The user ticks
 * candidates in a tree, a 20 ms timer rebuilds the selection, and the ticked pieces become a
 * HALCON shape model that is kept only if it is found again in the crop. A test button runs a
 * chosen image through the inspection pipeline using a copy of the product settings.
 */
using Sense.Client.Proto;
using HalconDotNet;
using Sense.Socket.AOIClient;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 程序第一步,设定定位参数
    /// 
    /// 1.先选取并裁剪出模板图片                         4.极性区域    可查看对应的smallmark图片是否合适
    /// 2.设定相机通道
    /// 3.设定灰度区域
    /// 5.设定极性模板的创建参数与查找参数
    /// </summary>
    public class PanelMarkSet : UserControl
    {
        /// <summary>
        /// Display window for images and overlays; its CurPos and one-based imgChannel are kept in
        /// step with the station and channel combo boxes.
        /// </summary>
        private FormMarkRender _HWin;
        /// <summary>
        /// Rectangle drawn in bnCrop_Click; the same rectangle is cut from every channel image of
        /// the chosen set.
        /// </summary>
        HRegion CropRegion;
        /// <summary>
        /// Polling timer for the checkboxes in tvProcRegions; see tkCheckChanged_Tick.
        /// </summary>
        Timer tkCheckChanged;
        /// <summary>
        /// One entry per channel of the current station, in channel order, so entry j belongs to
        /// cbChannels item j; an entry is null when no small image was found locally or remotely.
        /// </summary>
        List<HImage> CropImages;
        /// <summary>
        /// Candidate regions from threshold segmentation; entry i belongs to tree node i and to
        /// Rows, Cols and Areas at i.
        /// </summary>
        List<HRegion> lstRegion;
        /// <summary>
        /// Candidate contours from Canny segmentation, indexed like lstRegion.
        /// </summary>
        List<HXLDCont> lstXLD;
        /// <summary>
        /// Holds the state last seen for each tree node, which the timer compares against the live
        /// Checked value.
        /// </summary>
        List<bool> Checks;//区域是否勾选用
        /// <summary>
        /// Ticked regions gathered by CheckChange; in threshold mode their borders become the shape
        /// model.
        /// </summary>
        HRegion modelregion;
        /// <summary>
        /// Ticked contours gathered by CheckChange; used directly as the shape model in Canny mode.
        /// </summary>
        HXLDCont modelXLD;
        /// <summary>
        /// Union of the rectangles drawn in bnRect_Click; when set, both segmentations only look
        /// inside it.
        /// </summary>
        HRegion xldRect;  //当前选取的区域
        HImage CurrImg;
        /// <summary>
        /// Becomes true once any small image is loaded or cropped; until then SegRegion returns at
        /// once.
        /// </summary>
        bool drawRegion;
        /// <summary>
        /// Zero-based channel most recently shown by RefreshChannel.
        /// </summary>
        private int currChannelID;
        /// <summary>
        /// Latest threshold result, which the add-to-list buttons read.
        /// </summary>
        private HRegion SegRegions;
        /// <summary>
        /// Latest Canny result, which the add-to-list buttons read.
        /// </summary>
        private HXLDCont SegXLDs;
        /// <summary>
        /// Result of the latest test run, shown when ckShowMode is checked.
        /// </summary>
        ResultInfo CurrResult;
        /// <summary>
        /// Looked up from the global config on every access, so each use follows the currently set
        /// product id.
        /// </summary>
        private ProductInfo CurrProduct => AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID);
        /// <summary>
        /// Channel letters "a", "b", ... used in the smallmark_&lt;letter&gt;.bmp file names.
        /// </summary>
        List<string> sChannel = new List<string>();
        /// <summary>
        /// Full paths of every channel image in the set chosen in bnImage_Click; entry i is channel
        /// i + 1.
        /// </summary>
        List<string> filePaths = new List<string>();
        /// <summary>
        /// Next write position in Rows, Cols and Areas; it is reset to 0 wherever DisposeObj
        /// empties them.
        /// </summary>
        int index = 0;
        /// <summary>
        /// One-based station number; 0 makes InitProduct pick the first station.
        /// </summary>
        int CurPos = 1;
        /// <summary>
        /// Centroid row of each candidate, kept aligned with the tree nodes and shared by both
        /// segmentation modes.
        /// </summary>
        HTuple Rows = new HTuple();
        /// <summary>
        /// Centroid column of each candidate, aligned like Rows.
        /// </summary>
        HTuple Cols = new HTuple();
        /// <summary>
        /// Area of each candidate, aligned like Rows; the tree labels show it truncated to an
        /// integer.
        /// </summary>
        HTuple Areas = new HTuple();

        /// <summary>
        /// Native matching entry point from the match_dll folder; it returns a pointer and writes
        /// the result count into result_numbers.
        /// </summary>
        [DllImport("match_dll\\shape_based_matching_test.dll", EntryPoint = "shape_match")]
        public static extern IntPtr shape_match(
            string mode, IntPtr img_arr, int width, int height, string template_path, string template_save_path,
            float angle_min, float angle_max, float weak_thresh, float strong_thresh, int duplicate_removal_mode,
            float match_threshold, float nms_score_thresh, float nms_thresh, string output,
            bool visualization, ref int result_numbers);

        /// <summary>
        /// Builds the display window into cell (0,1) of the main layout, loads the current product,
        /// wires the value handlers and starts the checkbox polling.
        /// </summary>
        public PanelMarkSet()
        {
            DoubleBuffered = true;
            InitializeComponent();
            _HWin = new FormMarkRender();
            _HWin.CurPos = CurPos;
            _HWin.Dock = DockStyle.Fill;
            _HWin.Margin = new Padding(1);
            _HWin.DefaultShowRegionType = ShowRegionType.Match;
            // Channel numbers on the display window are one-based, so 1 is the first channel.
            _HWin.imgChannel = 1;
            CropImages = new List<HImage>();
            tableLayoutAll.Controls.Add(_HWin);
            tableLayoutAll.SetCellPosition(_HWin, new TableLayoutPanelCellPosition(0, 1));
            // InitProduct fills stations, channels and CropImages, and it does not touch Checks,
            // so Checks can be created afterwards.
            InitProduct();
            // Removes the designer's placeholder nodes so the tree starts empty, matching the
            // empty Checks list the timer indexes in parallel.
            tvProcRegions.Nodes.Clear();
            // Both threshold spinners share one handler, so changing either bound re-runs
            // SegRegion.
            txtThreDown.ValueChanged += txtThreDown_ValueChanged;
            txtThreUp.ValueChanged += txtThreDown_ValueChanged;
            // Both Canny spinners re-run SegXLD on any change.
            CannyLow.ValueChanged += cannyThre_ValueChanged;
            CannyHigh.ValueChanged += cannyThre_ValueChanged;
            tt.SetToolTip(bnAddMark, "只能添加在队列末尾", "tornerio", 61530, 32, UIColor.Orange);
            tt.SetToolTip(bnDelete, "只能删除队列最后一个", "tornerio", 61530, 32, UIColor.Orange);
            // This static switch turns off WinForms cross-thread checks for every control in the
            // process, not just this one.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Tree checkbox changes are not handled through an event here; this timer polls them
            // every 20 ms instead.
            tkCheckChanged = new Timer();
            tkCheckChanged.Interval = 20;
            tkCheckChanged.Enabled = true;
            tkCheckChanged.Start();
            tkCheckChanged.Tick += tkCheckChanged_Tick;
            Checks = new List<bool>();
        }

        /// <summary>
        /// Compares each node's Checked value with Checks[i]. On any difference it records the new
        /// value and calls CheckChange, which rebuilds the whole selection from all nodes. Ticking
        /// "select all" on 5 nodes therefore calls CheckChange 5 times in a single tick. Checks
        /// must hold at least as many entries as there are nodes.
        /// </summary>
        private void tkCheckChanged_Tick(object sender, EventArgs e)
        {
            if (tvProcRegions.Nodes.Count > 0)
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
        /// Rebuilds the selection for the active mode. Every candidate is drawn as background and
        /// the ticked ones are drawn on top. The save button is enabled only if at least one usable
        /// piece is ticked.
        /// </summary>
        private void CheckChange()
        {
            if (rdContour.Checked)
            {
                // Starts from an empty region on each call so the result reflects only the nodes
                // ticked now.
                modelregion = new HRegion();
                modelregion.GenEmptyRegion();
                HRegion temp = new HRegion();
                temp.GenEmptyRegion();

                for (int i = 0; i < tvProcRegions.Nodes.Count; i++)
                {
                    if (tvProcRegions.Nodes[i].Checked)
                    {
                        // ConcatObj collects the regions side by side as separate objects rather
                        // than merging them, so each ticked piece keeps its own border.
                        modelregion = modelregion.ConcatObj(lstRegion[i]);
                    }
                    temp = temp.ConcatObj(lstRegion[i]);
                }
                // Keeps only regions of area 1 or more, so an empty pick leaves a count of 0 and
                // disables saving.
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
                // Same flow as the threshold branch, but over contours from lstXLD.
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
                // Keeps contours with a length from 1 to 99999 pixels, which drops degenerate
                // empty contours before counting.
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
        /// Handles both threshold spinners.
        /// </summary>
        private void txtThreDown_ValueChanged(object sender, int value)
        {
            SegRegion(); //生成分割 区域 选取出合适的区域 为后续createmodel
        }
        private void cannyThre_ValueChanged(object sender, int value)
        {
            SegXLD();
        }
        /// <summary>
        /// Thresholds the current channel's crop, or only the part inside xldRect if one is drawn,
        /// splits the result into connected pieces and keeps those of area 10 or more. For example,
        /// with bounds 50 and 200 an 8-pixel blob is dropped. If the upper bound is not above the
        /// lower one, nothing changes and the last result stays. If no channel is selected, the
        /// index throws and the error box is shown.
        /// </summary>
        private void SegRegion()
        {
            if (!drawRegion) return;
            try
            {
                var thredown = txtThreDown.Value;
                var threup = txtThreUp.Value;
                if (threup <= thredown) return;
                if (CropImages[cbChannels.SelectedIndex] != null)
                {
                    if (xldRect != null)
                        SegRegions = CropImages[cbChannels.SelectedIndex].ReduceDomain(xldRect).Threshold(thredown, threup);
                    else SegRegions = CropImages[cbChannels.SelectedIndex].Threshold(thredown, threup);
                    SegRegions = SegRegions.Connection();
                    SegRegions = SegRegions.SelectShape("area", "and", 10, 99999999).Connection();
                    if (SegRegions.CountObj() > 0)
                        _HWin.DispObj(SegRegions, true, false, true);
                }
            }
            catch (Exception ex)
            {
                AppLog.Error(ex.ToString());
                AppUtil.ShowErrorBox("分割区域出错，请检查参数");
            }
        }
        /// <summary>
        /// Runs Canny subpixel edge detection on the current channel's crop, limited to xldRect
        /// when one exists. Alpha controls smoothing, with a range of 0.5 to 1 in the designer. The
        /// low hysteresis bound must be strictly below the high one (20 and 40 by default),
        /// otherwise the call returns with the previous result kept.
        /// </summary>
        private void SegXLD()
        {
            try
            {
                var lowth = CannyLow.Value;
                var highth = CannyHigh.Value;
                var alpha = txtCannyAlpha.DoubleValue;
                if (lowth >= highth)
                {
                    return;
                }
                if (CropImages[cbChannels.SelectedIndex] != null)
                {
                    if (xldRect != null)
                    {
                        var timg = CropImages[cbChannels.SelectedIndex].ReduceDomain(xldRect);
                        SegXLDs = timg.EdgesSubPix("canny", alpha, lowth, highth);
                    }
                    else SegXLDs = CropImages[cbChannels.SelectedIndex].EdgesSubPix("canny", alpha, lowth, highth);
                    if (SegXLDs.CountObj() > 0)
                        _HWin.DispXld(SegXLDs, true, false, true);
                }
            }
            catch (Exception ex)
            {
                AppLog.Error(ex.ToString());
                AppUtil.ShowErrorBox("分割XLD出错，请检查参数");
            }
        }
        /// <summary>
        /// Rebuilds the station list and, for the current station only, the channel list, the fit
        /// parameters and CropImages. The SelectedIndexChanged handlers are detached while the
        /// lists are cleared and refilled, so the rebuild does not re-enter InitProduct or
        /// RefreshChannel. It returns false after an error box if no product is set.
        /// </summary>
        public bool InitProduct()
        {
            if (CurrProduct != null)
            {
                cbPos.SelectedIndexChanged -= cbPos_SelectedIndexChanged;
                cbPos.Items.Clear();
                for (int i = 1; i <= CurrProduct.Positions.Count; i++)
                {
                    cbPos.Items.Add("工位" + i.ToString());
                    // A station number of 0 means nothing is chosen yet, so the first station
                    // becomes current.
                    if (CurPos == 0)
                    {
                        CurPos = i;
                    }
                    if (CurPos == i)
                    {
                        cbChannels.SelectedIndexChanged -= cbChannels_SelectedIndexChanged;
                        sChannel.Clear();
                        cbChannels.Items.Clear();
                        // A new list receives one entry per channel in order; null entries keep
                        // that index alignment.
                        CropImages = new List<HImage>();
                        txtRow.DoubleValue = CurrProduct.GetPos(CurPos).model_chip_row;
                        txtCol.DoubleValue = CurrProduct.GetPos(CurPos).model_chip_col;
                        txtAngle.DoubleValue = CurrProduct.GetPos(CurPos).model_chip_angle;
                        // Paths are relative to the working directory: "<id>/Pos<n>/" normally, or
                        // "AlgorithmConfig/<materialID>/Pos<n>/" on the host.
                        var prefix = CurrProduct.id.ToString() + "/" + "Pos" + CurPos.ToString() + @"/";
                        if (BLL.IsHost)
                        {
                            prefix = "AlgorithmConfig/" + CurrProduct.materialID + "/" + "Pos" + CurPos.ToString() + @"/";
                        }
                        for (int j = 0; j < CurrProduct.GetPos(CurPos).ChannelCount; j++)
                        {
                            // Channel letters count up from 'a': j = 0 gives "a" and j = 2 gives
                            // "c", so channel 3 uses smallmark_c.bmp.
                            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                            var temp = new byte[] { (byte)('a' + j) };
                            sChannel.Add(asciiEncoding.GetString(temp));
                            var filename = @"smallmark_" + sChannel[j] + ".bmp";

                            cbChannels.Items.Add("通道" + (j + 1).ToString());
                            if (File.Exists(prefix + filename)) //AOI端存在模板文件
                            {
                                HImage hImage = new HImage();
                                hImage.ReadImage(prefix + filename);
                                drawRegion = true;
                                CropImages.Add(hImage);
                                _HWin.SetShowImageType(ShowImageType.OriginSizeRate, true);
                            }
                            else
                            {
                                //模板文件不存在缓存目录中，需要从PC端获取并存储
                                if (!BLL.IsOffline)
                                {
                                    // Requests the file from the platform service by material id,
                                    // file name and "Pos<n>" folder.
                                    var resp = PlatformSocketHandler.GetBlobConfigByName(
                                        PlatformSocketClient.Instance, CurrProduct.materialID, filename, $"Pos{CurPos}");
                                    // Success needs a success flag, at least one data item and
                                    // non-empty content; the bytes are then cached locally and
                                    // read from that copy.
                                    if (resp.IsSuccess && resp.Datas.Count > 0 && resp.Datas[0].Content.ToArray().Length != 0)
                                    {
                                        AppCfg.ByteToFile(prefix + filename, resp.Datas[0].Content.ToArray());
                                        HImage hImage = new HImage();
                                        hImage.ReadImage(prefix + filename);
                                        drawRegion = true;
                                        CropImages.Add(hImage);
                                        _HWin.SetShowImageType(ShowImageType.OriginSizeRate, true);
                                    }
                                    else CropImages.Add(null);
                                }
                                else
                                {
                                    CropImages.Add(null);
                                }
                            }
                        }
                        cbChannels.SelectedIndexChanged += cbChannels_SelectedIndexChanged;
                        // Rebuilds the mark list for the new station.
                        RefreshMark();

                        if (cbChannels.SelectedIndex == -1)
                        {
                            // currChannelID still holds the previous channel here; it is set to 0
                            // only after the loop. A station with fewer channels gets its last one.
                            cbChannels.SelectedIndex = Math.Min(currChannelID, cbChannels.Items.Count - 1);
                        }
                    }
                }
                // Selects the station while its handler is still detached, so this does not call
                // InitProduct again.
                cbPos.SelectedIndex = CurPos - 1;
                cbPos.SelectedIndexChanged += cbPos_SelectedIndexChanged;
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
        /// The combo box index is zero-based and stations are one-based, so index 0 is station 1;
        /// the whole station is then reloaded.
        /// </summary>
        private void cbPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurPos = cbPos.SelectedIndex + 1;
            _HWin.CurPos = CurPos;
            InitProduct();
        }
        /// <summary>
        /// Lists one node per MarkMatchs entry of the station, in list order, so a node index
        /// equals the list index. Until a node is picked, the property grid shows the station-wide
        /// MarkMatch.
        /// </summary>
        private void RefreshMark()
        {
            tvMarks.Nodes.Clear();
            proGrid1.SelectedObject = CurrProduct.GetPos(CurPos).MarkMatch;
            for (int i = 0; i < CurrProduct.GetPos(CurPos).MarkMatchs.Count; i++)
            {
                var name = "Mark点" + (i + 1).ToString();
                // Model files live at product level, not under a station folder: the first mark
                // checks "<id>/smallmark1.shm", the same path bnSaveModel writes.
                var pName = (BLL.IsHost ? "AlgorithmConfig/" + CurrProduct.materialID : CurrProduct.id.ToString()) + @"/smallmark" + (i + 1).ToString() + @".shm";
                if (!File.Exists(pName)) name += "(文件缺失)";
                tvMarks.Nodes.Add(name);
            }
        }
        /// <summary>
        /// Shows the selected channel. In result mode it shows the image from the last test run
        /// with a timing line; otherwise it shows that channel's small image. Either way it records
        /// currChannelID.
        /// </summary>
        private void RefreshChannel()
        {
            currChannelID = cbChannels.SelectedIndex;
            _HWin.imgChannel = currChannelID + 1;
            if (ckShowMode.Checked)
            {
                if (CurrResult != null)
                {
                    _HWin.LstGraphics = new List<ObjectItem>();
                    _HWin.TextList = new List<TextItem>();
                    _HWin.IsSelectSmall = false;
                    _HWin.MarkSmall = CurrResult.SmallMark;
                    var index = cbChannels.SelectedIndex;
                    if (CurrResult.Imgs[index] != null)
                    {
                        CurrResult.Imgs[index].GetImageSize(out int width, out int height);
                        // The text gives the processing time, the search time and the large-image
                        // index of the last result.
                        _HWin.TextList.Add(new TextItem(height - 160, -500, "ProcTime:" + CurrResult.ProcTime.ToString() + ",FindTime:" + CurrResult.FindTime.ToString() + ",BigIndex:" + CurrResult.BigIndex.ToString(), "yellow"));
                        _HWin.imgChannel = cbChannels.SelectedIndex + 1;
                        _HWin.SetHImage(CurrResult.Imgs[index], false, false);
                    }
                    else
                    {
                        AppUtil.ShowErrorBox("通道" + (index + 1).ToString() + "为空");
                    }
                }
            }
            else
            {
                _HWin.IsSelectSmall = true;
                // Skips showing anything if the list has no entry for this channel or the entry is
                // null.
                if (CropImages != null && CropImages.Count > currChannelID)
                {
                    if (CropImages[currChannelID] != null)
                        _HWin.SetHImage(CropImages[currChannelID], false, false);
                }
            }
        }
        #region 裁剪小图

        /// <summary>
        /// Expects names ending in "-&lt;channel&gt;.bmp" and requires every sibling channel image
        /// to exist. For "D:\img\12-3.bmp" the channel is 3, the prefix is "D:\img\12-" and
        /// filePaths becomes 12-1.bmp, 12-2.bmp and so on. Only FileName, the first selection, is
        /// used.
        /// </summary>
        private void bnImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = true;
            fileDialog.Title = "请选择文件";
            fileDialog.Filter = "*.bmp|"; //设置要选择的文件的类型
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {   //Show方法打开的OpenFileDialog不会引起阻塞 ShowDialog方法打开的OpenFileDialog会阻塞后排工作
                try
                {
                    var sPath = fileDialog.FileName; //返回文件的完整路径    
                    // The whole path is split on '-', and the prefix loop rejoins every part
                    // except the last, so hyphens in folder names are kept.
                    string[] parts = sPath.Split('-');
                    if (parts.Length != 0)
                    {
                        string[] lastParts = parts[parts.Length - 1].Split('.');
                        if (lastParts.Length != 0)
                        {
                            // A non-numeric channel part makes int.Parse throw; the catch below
                            // shows it.
                            int channel = int.Parse(lastParts[0]);  //获取通道号
                            if (channel <= CurrProduct.GetPos(CurPos).ChannelCount)
                            {
                                string pathPrefix = "";
                                for (int i = 0; i < parts.Length - 1; i++)
                                {
                                    pathPrefix += parts[i] + "-";
                                }
                                bool allExist = true;
                                filePaths = new List<string>();
                                for (int i = 0; i < cbChannels.Items.Count; i++)
                                {
                                    filePaths.Add(pathPrefix + (i + 1).ToString() + ".bmp");
                                    if (!File.Exists(pathPrefix + (i + 1).ToString() + ".bmp"))
                                    {
                                        allExist = false;
                                        break;
                                    }
                                }
                                if (allExist)
                                {
                                    CurrImg = new HImage();  //初始化图像变量
                                    CurrImg.ReadImage(sPath);
                                    // Setting the index fires cbChannels_SelectedIndexChanged,
                                    // which shows that channel before the full image replaces it.
                                    cbChannels.SelectedIndex = channel - 1;
                                    _HWin.SetHImage(CurrImg, true, false);
                                    // Cropping needs filePaths from this method, so the crop
                                    // button is only enabled here.
                                    bnCrop.Enabled = true;

                                }
                                else
                                {
                                    AppUtil.ShowErrorBox("有通道照片不存在！");
                                }
                            }
                            else
                            {
                                AppUtil.ShowErrorBox("通道数不正确！");
                            }
                        }
                    }
                    else
                    {
                        AppUtil.ShowErrorBox("文件名称格式不正确！");
                    }
                }
                catch (Exception err)
                {
                    AppUtil.ShowErrorBox(err.ToString());
                }
            }
        }
        /// <summary>
        /// Lets the user draw one rectangle and cuts it out of every channel image in filePaths.
        /// Each cut is cropped to its bounding box, shown, and saved as
        /// smallmark_&lt;letter&gt;.bmp in the station folder. The upper panel and panning are
        /// disabled during drawing and restored in finally.
        /// </summary>
        private void bnCrop_Click(object sender, EventArgs e)
        {
            pnUp.Enabled = false;
            try
            {
                _HWin.CanMove = false;
                _HWin.DrawRectangle1(out var row, out var column, out var row1, out var column1); //画面画出矩形，获取该矩形左上角和右下角坐标，生成CropRegion区域。
                CropRegion = new HRegion();
                CropRegion.GenRectangle1(row, column, row1, column1);
                for (int i = 0; i < sChannel.Count; i++)
                {
                    HImage temp = new HImage();
                    temp.ReadImage(filePaths[i]);
                    // Replaces the channel's entry in place, which relies on InitProduct having
                    // created one entry per channel.
                    CropImages[i] = temp.ReduceDomain(CropRegion);
                    CropImages[i] = CropImages[i].CropDomain();
                    _HWin.SetShowImageType(ShowImageType.OriginSizeRate, true);
                    _HWin.SetHImage(CropImages[i], false, true);
                    var prefix = CurrProduct.id.ToString() + @"/";
                    if (BLL.IsHost)
                    {
                        prefix = "AlgorithmConfig/" + CurrProduct.materialID + @"/";
                    }
                    // The station folder is made first because WriteImage does not create folders;
                    // CreateDirectory does nothing if the folder exists.
                    Directory.CreateDirectory($@"{prefix}Pos{cbPos.SelectedIndex + 1}");
                    var name = $@"{prefix}Pos{cbPos.SelectedIndex + 1}/smallmark_{sChannel[i]}.bmp";
                    if (File.Exists(name))
                    {
                        // If the user declines to overwrite, the new crop is still kept in memory
                        // and shown, but the file on disk is not changed.
                        if (AppUtil.ShowAskBox("小图smallmark" + sChannel[i] + "已存在，是否要覆盖？"))
                            CropImages[i].WriteImage("bmp", 0, name); //保存模板图像        
                    }
                    else
                    {
                        CropImages[i].WriteImage("bmp", 0, name); //保存模板图像      
                    }
                    drawRegion = true;
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
            }
            finally
            {
                _HWin.CanMove = true;
                pnUp.Enabled = true;
            }
        }
        #endregion
        private void cbChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshChannel();
        }

        /// <summary>
        /// With no mark node selected, the edited station-wide MarkMatch is written back. Edits
        /// stay in memory until bnSave or bnSaveModel saves the config.
        /// </summary>
        private void proGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (tvMarks.SelectedNode == null) CurrProduct.GetPos(CurPos).MarkMatch = (MatchInfo)proGrid1.SelectedObject;
            AppUtil.ShowSuccessTip("参数暂存成功！");
        }

        /// <summary>
        /// Runs a trial positioning on a chosen image set. The product is deep-copied through XML
        /// serialization and every MulRegions entry of the copy is disabled, so the stored product
        /// is unchanged. The pipeline is re-initialised with the copy and the command is queued;
        /// the result comes back through OnInspectDone.
        /// </summary>
        private void bnModelTest_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = true;
            fileDialog.Title = "请选择文件";
            fileDialog.Filter = "*.bmp|"; //设置要选择的文件的类型
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {   //Show方法打开的OpenFileDialog不会引起阻塞 ShowDialog方法打开的OpenFileDialog会阻塞后排工作
                try
                {
                    var sPath = fileDialog.FileName; //返回文件的完整路径    
                    var cmd = CreateCmd(sPath, true, 0);
                    var pp = DeepCopyHelper.DeepCopyWithXmlSerializer<ProductInfo>(CurrProduct);
                    foreach (var item in pp.GetPos(CurPos).MulRegions)
                    {
                        foreach (var ic in item)
                        {
                            ic.enabled = false;
                        }
                    }
                    BLL.CWP.Init(pp, true, false);
                    cmd.InspectDoneEvent -= OnInspectDone;
                    cmd.InspectDoneEvent += OnInspectDone;
                    // Copies the result-mode checkbox into the global config before queuing the
                    // image.
                    AppCfg.Cfg.showTest = ckShowMode.Checked;
                    BLL.CWP.AddShmImg(cmd);
                }
                catch (Exception err)
                {
                    AppUtil.ShowErrorBox(err.Message);
                }
            }
        }
        /// <summary>
        /// Stores the result and redraws; it is only visible when ckShowMode is checked.
        /// </summary>
        private void OnInspectDone(int nIndex, ResultInfo result)
        {
            CurrResult = result;
            RefreshChannel();
        }
        /// <summary>
        /// Builds a command from a path like "D:\run\12-3.bmp". BigIndex is the text before the
        /// first '-' (12). The last 5 characters ("3.bmp") are cut off to give "D:\run\12-", which
        /// is then followed by each channel number and the extension. This assumes a single-digit
        /// channel and a 3-letter extension. All channel images load at once, and a missing file
        /// throws to the caller.
        /// </summary>
        private ICmd CreateCmd(string sPath, bool needShow = true, int bIndex = 0)
        {
            //sPath bigimagepath
            var pathParts = sPath.Split('\\', '/');
            var fileName = pathParts[pathParts.Length - 1];
            var folderName = pathParts[pathParts.Length - 2];
            var nameParts = pathParts[pathParts.Length - 1].Split('-');
            var baseName = fileName.Split('.')[0];
            var channel = baseName.Substring(baseName.Length - 1);
            var extension = sPath.Substring(sPath.Length - 3, 3); //获取文件后缀

            ResultInfo rs = new ResultInfo();
            rs.BigIndex = int.Parse(nameParts[0]);
            rs.Pos = (InspectPos)CurPos;
            rs.ImgFiles = new List<string>();
            for (int i = 0; i < CurrProduct.GetPos(CurPos).ChannelCount; i++)
            {
                var pathPrefix = sPath.Substring(0, sPath.Length - 5);
                rs.ImgFiles.Add(pathPrefix + (i + 1).ToString() + "." + extension);
            }
            rs.Imgs = new List<HImage>();
            foreach (var item in rs.ImgFiles)
            {
                rs.Imgs.Add(new HImage(item));
            }
            rs.needShow = needShow;
            rs.WaferTitle = "TEST";
            rs.IsCenter = true;
            // The command index is the title, '|' and the large-image index, for example
            // "TEST|12".
            rs.CmdIndex = rs.WaferTitle + "|" + rs.BigIndex.ToString();
            ICmd cmd = new ICmd();
            cmd.result = rs;
            cmd.CmdIndex = rs.CmdIndex;
            return cmd;
        }
        /// <summary>
        /// Leaving result mode shows the small image again; IsFirst is set before redrawing.
        /// Entering result mode waits for the next test result.
        /// </summary>
        private void ckShowMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!ckShowMode.Checked)
            {
                _HWin.IsFirst = true;
                RefreshChannel();
            }
        }

        /// <summary>
        /// Lets the user draw one or more rectangles and merges them into xldRect. An NCC model is
        /// cut from the current channel's crop inside them and written to
        /// "&lt;id&gt;/Pos&lt;n&gt;/smallmark_&lt;k&gt;.ncm". xldRect stays set afterwards and
        /// limits later segmentation. An early return still runs finally, which re-enables panning
        /// and zoom.
        /// </summary>
        private void bnRect_Click(object sender, EventArgs e)
        {
            try
            {
                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                bnRect.Enabled = false;
                if (tvMarks.SelectedNode == null)
                {
                    AppUtil.ShowErrorBox("请先选择一个mark节点！");
                    return;
                }
                var markIndex = tvMarks.SelectedNode.Index;
                var modelPath = $@"{CurrProduct.id}/Pos{cbPos.SelectedIndex + 1}/smallmark_{markIndex + 1}.ncm";
                if (File.Exists(modelPath))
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
                    _HWin.HWin.HalconWindow.DrawRectangle1(out var r1, out var c1, out var r2, out var c2);
                    HRegion region = new HRegion();
                    region.GenEmptyRegion();
                    region.GenRectangle1(r1, c1, r2, c2);
                    // Union2 merges each new rectangle into one region, so overlapping rectangles
                    // are not counted twice.
                    xldRect = xldRect.Union2(region); //把画出来的区域加到区域上去
                    if (!AppUtil.ShowAskBox("是否需要再画一个区域？"))
                    {
                        break;
                    }

                }
                // The area is 0 only if no rectangle covered any pixel, in which case no model is
                // written.
                if (xldRect.Area > 0)
                {
                    var img = CropImages[cbChannels.SelectedIndex].ReduceDomain(xldRect).CropDomain();
                    HNCCModel hnccModel = null;
                    // Three-channel crops are turned into gray before building the model; the
                    // separate channel images are then disposed.
                    if (img.CountChannels() == 3)
                    {
                        var r = img.Decompose3(out var g, out var b);
                        var gray = r.Rgb3ToGray(g, b);
                        // The angle start and extent are in radians, and "use_polarity" makes the
                        // model match only the same light/dark direction.
                        hnccModel = gray.CreateNccModel("auto", -0.39, 0.79, "auto", "use_polarity");
                        r.Dispose(); g.Dispose(); b.Dispose(); gray.Dispose();
                        r = null; g = null; b = null; gray = null;
                    }
                    else hnccModel = img.CreateNccModel("auto", -0.39, 0.79, "auto", "use_polarity");
                    hnccModel.WriteNccModel(modelPath);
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
        /// Appends every contour of the latest Canny result to lstXLD and records its centroid and
        /// area at position index. The tree is then rebuilt from all recorded candidates, labelled
        /// "row,col,area" with values truncated to integers (120.7 becomes 120). The select-all box
        /// is cleared first.
        /// </summary>
        private void bnAddProcXLD_Click(object sender, EventArgs e)
        {
            if (lstXLD == null) lstXLD = new List<HXLDCont>();
            ckAllCheck2.Checked = false;
            var num = SegXLDs.CountObj();
            for (int i = 1; i <= num; i++)
            {
                // SelectObj is one-based, so the loop runs from 1 to the count.
                var temp = SegXLDs.SelectObj(i);
                var area = temp.AreaCenterXld(out double row, out double col, out string point);
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = area;
                index++;
                lstXLD.Add(temp);
            }
            tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int row = (int)Rows[i - 1].D;
                int col = (int)Cols[i - 1].D;
                int area = (int)Areas[i - 1].D;
                tvProcRegions.Nodes.Add(row.ToString() + "," + col.ToString() + "," + area.ToString());
                Checks.Add(false);
            }
        }
        /// <summary>
        /// Same as adding, but DisposeObj first empties every list and tuple and index restarts at
        /// 0, so only the latest result is listed.
        /// </summary>
        private void bnClearAddProcXLD_Click(object sender, EventArgs e)
        {
            DisposeObj();
            index = 0;
            ckAllCheck2.Checked = false;
            var num = SegXLDs.CountObj();
            for (int i = 1; i <= num; i++)
            {
                var temp = SegXLDs.SelectObj(i);
                var area = temp.AreaCenterXld(out double row, out double col, out string point);
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = area;
                index++;
                lstXLD.Add(temp);
            }
            tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int row = (int)Rows[i - 1].D;
                int col = (int)Cols[i - 1].D;
                string area = ((int)Areas[i - 1].D).ToString();
                tvProcRegions.Nodes.Add(row.ToString() + "," + col.ToString() + "," + area);
                Checks.Add(false);
            }
        }

        /// <summary>
        /// Frees the HALCON objects of both candidate lists and replaces them with empty lists. It
        /// also empties Checks and the centroid tuples. Callers reset index themselves.
        /// </summary>
        private void DisposeObj()
        {
            if (lstRegion != null)
            {
                for (int i = 0; i < lstRegion.Count; i++)
                {
                    lstRegion[i]?.Dispose();
                }
                lstRegion.Clear();
            }
            lstRegion = new List<HRegion>();
            if (lstXLD != null)
            {
                for (int i = 0; i < lstXLD.Count; i++)
                {
                    lstXLD[i]?.Dispose();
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
        /// Threshold counterpart of bnAddProcXLD_Click: it appends each region of the latest result
        /// with its area and centroid from AreaCenter.
        /// </summary>
        private void bnAddProcRegion_Click(object sender, EventArgs e)
        {
            if (lstRegion == null) lstRegion = new List<HRegion>();
            ckAllCheck1.Checked = false;
            var num = SegRegions.CountObj();
            for (int i = 1; i <= num; i++)
            {
                var temp = SegRegions.SelectObj(i);
                var area = temp.AreaCenter(out double row, out double col);
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = area;
                index++;
                lstRegion.Add(temp);
            }
            tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int row = (int)Rows[i - 1].D;
                int col = (int)Cols[i - 1].D;
                int area = (int)Areas[i - 1].D;
                tvProcRegions.Nodes.Add(row.ToString() + "," + col.ToString() + "," + area.ToString());
                Checks.Add(false);
            }
        }
        /// <summary>
        /// Threshold counterpart of bnClearAddProcXLD_Click: it starts a fresh list from the latest
        /// regions only.
        /// </summary>
        private void bnClearAddProcRegion_Click(object sender, EventArgs e)
        {
            DisposeObj();
            index = 0;
            ckAllCheck1.Checked = false;
            var num = SegRegions.CountObj();
            for (int i = 1; i <= num; i++)
            {
                var temp = SegRegions.SelectObj(i);
                var area = temp.AreaCenter(out double row, out double col);
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = area;
                index++;
                lstRegion.Add(temp);
            }
            tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int row = (int)Rows[i - 1].D;
                int col = (int)Cols[i - 1].D;
                int area = (int)Areas[i - 1].D;
                tvProcRegions.Nodes.Add(row.ToString() + "," + col.ToString() + "," + area.ToString());
                Checks.Add(false);
            }
        }

        /// <summary>
        /// The event fires on both check and uncheck of the radio pair. Either way the candidates
        /// are cleared, and the hidden-header tab page for the active mode is shown with its
        /// select-all box cleared.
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
        /// New marks always go to the end of the list, so node indexes and model file numbers of
        /// existing marks stay the same.
        /// </summary>
        private void bnAddMark_Click(object sender, EventArgs e)
        {
            CurrProduct.GetPos(CurPos).MarkMatchs.Add(new MatchInfo());
            RefreshMark();
        }

        /// <summary>
        /// Removes only the last mark and does nothing on an empty list; its model file is left on
        /// disk.
        /// </summary>
        private void bnDelete_Click(object sender, EventArgs e)
        {
            var num = CurrProduct.GetPos(CurPos).MarkMatchs.Count;
            if (num > 0)
            {
                CurrProduct.GetPos(CurPos).MarkMatchs.RemoveAt(num - 1);
            }
            RefreshMark();
        }

        /// <summary>
        /// Node index equals list index because RefreshMark adds nodes in list order.
        /// </summary>
        private void tvMarks_AfterSelect(object sender, TreeViewEventArgs e)
        {
            proGrid1.SelectedObject = CurrProduct.GetPos(CurPos).MarkMatchs[e.Node.Index];
        }

        /// <summary>
        /// Uses the select-all box of the active mode and sets every node; the polling timer then
        /// notices the changes and rebuilds the selection.
        /// </summary>
        private void ckAllCheck_CheckedChanged(object sender, EventArgs e)
        {
            UICheckBox temp = rdContour.Checked ? ckAllCheck1 : ckAllCheck2;
            if (tvProcRegions.Nodes.Count > 0)
            {
                if (temp.Checked)
                {
                    foreach (TreeNode dr in tvProcRegions.Nodes)
                    {
                        dr.Checked = true;
                    }

                }
                else
                {
                    foreach (TreeNode dr in tvProcRegions.Nodes)
                    {
                        dr.Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Copies the fit row, column and angle into the station and saves the config. Only if the
        /// save succeeds is the pipeline re-initialised with the product.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            CurrProduct.GetPos(CurPos).model_chip_row = txtRow.DoubleValue;
            CurrProduct.GetPos(CurPos).model_chip_col = txtCol.DoubleValue;
            CurrProduct.GetPos(CurPos).model_chip_angle = txtAngle.DoubleValue;
            if (AppCfg.Instance.SaveCfg(false, false))
            {
                AppUtil.ShowInfoBox("参数保存成功！");
                BLL.CWP.Init(CurrProduct, true, BLL.IsHost);
            }
        }
        /// <summary>
        /// Builds the shape model for the selected mark. The current channel must equal the
        /// station's one-based model_channel. In threshold mode the ticked regions' borders are
        /// used; in Canny mode the ticked contours are used directly. The model is searched once in
        /// the same crop using the mark's parameters and written, with the config saved, only if
        /// found. The button is disabled for the duration and re-enabled in finally.
        /// </summary>
        private void bnSaveModel_Click(object sender, EventArgs e)
        {
            bnSaveModel.Enabled = false;
            try
            {
                if (cbChannels.SelectedIndex + 1 != CurrProduct.GetPos(CurPos).model_channel)
                {
                    AppUtil.ShowErrorBox("当前通道和粗定位(旋转)通道不一致，请与模板设置界面参数核对！");
                    return;
                }
                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                if (tvMarks.SelectedNode == null)
                {
                    AppUtil.ShowErrorBox("请先选择一个mark节点！");
                    return;
                }
                var markIndex = tvMarks.SelectedNode.Index;
                // Same product-level path that RefreshMark checks, for example
                // "<id>/smallmark2.shm" for the second mark.
                var modelPath = CurrProduct.id.ToString() + $@"/smallmark{markIndex + 1}.shm";
                if (BLL.IsHost)
                {
                    modelPath = "AlgorithmConfig/" + CurrProduct.materialID + $@"/smallmark{markIndex + 1}.shm";
                }
                if (File.Exists(modelPath))
                {
                    if (!AppUtil.ShowAskBox("模板文件已存在，是否要覆盖？覆盖后区域需要重新制作"))
                    {
                        return;
                    }
                }
                HShapeModel shapeModel = new HShapeModel();
                var img = CropImages[cbChannels.SelectedIndex];
                if (rdContour.Checked)
                {
                    var xlds = modelregion.GenContourRegionXld("border");
                    if (xlds.CountObj() > 0)
                    {
                        // The contours are also written to "<id>/modelmark_contour.hobj" under the
                        // product id, even on the host.
                        xlds.WriteObject(CurrProduct.id.ToString() + "/modelmark_contour.hobj");
                        _HWin.DispXld(xlds, true, false, false);
                        // The angle start and extent are in radians, with 5 as the minimum contour
                        // size; "ignore_local_polarity" lets parts of the model match with either
                        // light/dark direction.
                        shapeModel.CreateShapeModelXld(xlds, "auto", -0.39, 0.78, "auto", "auto", "ignore_local_polarity", 5);

                    }
                }
                else
                {
                    var xlds = modelXLD;
                    if (xlds.CountObj() > 0)
                    {
                        xlds.WriteObject(CurrProduct.id.ToString() + "/modelmark_contour.hobj");
                        _HWin.DispXld(xlds, true, false, false);
                        shapeModel.CreateShapeModelXld(xlds, "auto", -0.39, 0.78, "auto", "auto", "ignore_local_polarity", 5);

                    }
                }
                var mm = CurrProduct.GetPos(CurPos).MarkMatchs[markIndex];
                // The model's minimum contrast comes from the selected mark's settings.
                shapeModel.SetShapeModelParam("min_contrast", mm.contrast);
                // The mark's start and end angles are converted from degrees to radians, and
                // minScore is a percentage, so 70 becomes 0.7. At most one match is searched.
                img.FindShapeModel(shapeModel, new HTuple(mm.angleStart).TupleRad().D, new HTuple(mm.angleEnd).TupleRad().D, (double)mm.minScore / 100, 1, mm.overLap, "least_squares_very_high", mm.numLevels, mm.greediness, out var row, out var column, out var angle, out var score);
                if (row.TupleLength() > 0)
                {
                    shapeModel.WriteShapeModel(modelPath);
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

        /// <summary>
        /// Also disposes the polling timer, which is not registered in components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing) tkCheckChanged?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The placeholder nodes of tvProcRegions are cleared in the
        /// constructor, and those of tvMarks are replaced in RefreshMark.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TreeNode treeNode1 = new TreeNode("节点2");
            TreeNode treeNode2 = new TreeNode("节点3");
            TreeNode treeNode3 = new TreeNode("节点0", new TreeNode[] { treeNode1, treeNode2 });
            TreeNode treeNode4 = new TreeNode("节点1");
            TreeNode treeNode5 = new TreeNode("节点2");
            TreeNode treeNode6 = new TreeNode("节点3");
            TreeNode treeNode7 = new TreeNode("节点0", new TreeNode[] { treeNode5, treeNode6 });
            TreeNode treeNode8 = new TreeNode("节点1");
            uiPanel1 = new UIPanel();
            tableLayoutAll = new TableLayoutPanel();
            pnUp = new UIPanel();
            uiLabel6 = new UILabel();
            cbPos = new UIComboBox();
            bnDelete = new UIButton();
            bnAddMark = new UIButton();
            tvMarks = new UITreeView();
            bnRect = new UIButton();
            ckShowMode = new UICheckBox();
            bnModelTest = new UIButton();
            uiLine3 = new UILine();
            uiLine1 = new UILine();
            cbChannels = new UIComboBox();
            lblChannelsCount = new UILabel();
            bnSave = new UIButton();
            bnSaveModel = new UIButton();
            rdCanny = new UIRadioButton();
            rdContour = new UIRadioButton();
            bnCrop = new UIButton();
            bnImage = new UIButton();
            uiTabSeg = new UITabControl();
            tabPage1 = new TabPage();
            ckAllCheck1 = new UICheckBox();
            bnClearAddProcRegion = new UIButton();
            bnAddProcRegion = new UIButton();
            txtThreUp = new UIIntegerUpDown();
            txtThreDown = new UIIntegerUpDown();
            lblThreDown = new UILabel();
            lblThreUp = new UILabel();
            tabPage10 = new TabPage();
            ckAllCheck2 = new UICheckBox();
            bnClearAddProcXLD = new UIButton();
            bnAddProcXLD = new UIButton();
            txtCannyAlpha = new UITextBox();
            uiLabel15 = new UILabel();
            CannyHigh = new UIIntegerUpDown();
            CannyLow = new UIIntegerUpDown();
            uiLabel13 = new UILabel();
            uiLabel14 = new UILabel();
            tableLayoutRight = new TableLayoutPanel();
            tvProcRegions = new UITreeView();
            uiTabControl2 = new UITabControl();
            tabPage2 = new TabPage();
            proGrid1 = new PropertyGrid();
            tt = new UIToolTip(components);
            lblAngle = new UILabel();
            txtAngle = new UITextBox();
            txtCol = new UITextBox();
            txtRow = new UITextBox();
            lblCol = new UILabel();
            lblRow = new UILabel();
            uiPanel1.SuspendLayout();
            tableLayoutAll.SuspendLayout();
            pnUp.SuspendLayout();
            uiTabSeg.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage10.SuspendLayout();
            tableLayoutRight.SuspendLayout();
            uiTabControl2.SuspendLayout();
            tabPage2.SuspendLayout();
            SuspendLayout();
            // 
            // uiPanel1
            // 
            uiPanel1.Controls.Add(tableLayoutAll);
            uiPanel1.Dock = DockStyle.Fill;
            uiPanel1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiPanel1.Location = new Point(0, 0);
            uiPanel1.Margin = new Padding(5, 7, 5, 7);
            uiPanel1.MinimumSize = new Size(1, 1);
            uiPanel1.Name = "uiPanel1";
            uiPanel1.Size = new Size(1790, 1123);
            uiPanel1.TabIndex = 0;
            uiPanel1.Text = null;
            uiPanel1.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutAll
            // 
            tableLayoutAll.ColumnCount = 2;
            tableLayoutAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutAll.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300F));
            tableLayoutAll.Controls.Add(pnUp, 0, 0);
            tableLayoutAll.Controls.Add(uiTabSeg, 1, 0);
            tableLayoutAll.Controls.Add(tableLayoutRight, 1, 1);
            tableLayoutAll.Dock = DockStyle.Fill;
            tableLayoutAll.Location = new Point(0, 0);
            tableLayoutAll.Margin = new Padding(1);
            tableLayoutAll.Name = "tableLayoutAll";
            tableLayoutAll.RowCount = 2;
            tableLayoutAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 160F));
            tableLayoutAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutAll.Size = new Size(1790, 1123);
            tableLayoutAll.TabIndex = 0;
            // 
            // pnUp
            // 
            pnUp.Controls.Add(lblAngle);
            pnUp.Controls.Add(txtAngle);
            pnUp.Controls.Add(txtCol);
            pnUp.Controls.Add(txtRow);
            pnUp.Controls.Add(lblCol);
            pnUp.Controls.Add(lblRow);
            pnUp.Controls.Add(uiLabel6);
            pnUp.Controls.Add(cbPos);
            pnUp.Controls.Add(bnDelete);
            pnUp.Controls.Add(bnAddMark);
            pnUp.Controls.Add(tvMarks);
            pnUp.Controls.Add(bnRect);
            pnUp.Controls.Add(ckShowMode);
            pnUp.Controls.Add(bnModelTest);
            pnUp.Controls.Add(uiLine3);
            pnUp.Controls.Add(uiLine1);
            pnUp.Controls.Add(cbChannels);
            pnUp.Controls.Add(lblChannelsCount);
            pnUp.Controls.Add(bnSave);
            pnUp.Controls.Add(bnSaveModel);
            pnUp.Controls.Add(rdCanny);
            pnUp.Controls.Add(rdContour);
            pnUp.Controls.Add(bnCrop);
            pnUp.Controls.Add(bnImage);
            pnUp.Dock = DockStyle.Fill;
            pnUp.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            pnUp.Location = new Point(1, 1);
            pnUp.Margin = new Padding(1);
            pnUp.MinimumSize = new Size(1, 1);
            pnUp.Name = "pnUp";
            pnUp.Size = new Size(1488, 158);
            pnUp.TabIndex = 0;
            pnUp.Text = null;
            pnUp.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // uiLabel6
            // 
            uiLabel6.AutoSize = true;
            uiLabel6.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel6.Location = new Point(31, 1);
            uiLabel6.Name = "uiLabel6";
            uiLabel6.Size = new Size(58, 21);
            uiLabel6.TabIndex = 116;
            uiLabel6.Text = "工位：";
            uiLabel6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbPos
            // 
            cbPos.DataSource = null;
            cbPos.DropDownStyle = UIDropDownStyle.DropDownList;
            cbPos.FillColor = Color.White;
            cbPos.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            cbPos.Location = new Point(31, 30);
            cbPos.Margin = new Padding(4, 5, 4, 5);
            cbPos.MinimumSize = new Size(63, 0);
            cbPos.Name = "cbPos";
            cbPos.Padding = new Padding(0, 0, 30, 2);
            cbPos.Size = new Size(78, 29);
            cbPos.TabIndex = 115;
            cbPos.TextAlignment = ContentAlignment.MiddleLeft;
            cbPos.Watermark = "请选取图片通道";
            // 
            // bnDelete
            // 
            bnDelete.Cursor = Cursors.Hand;
            bnDelete.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnDelete.ForeSelectedColor = Color.Empty;
            bnDelete.Location = new Point(842, 88);
            bnDelete.MinimumSize = new Size(1, 1);
            bnDelete.Name = "bnDelete";
            bnDelete.RectSelectedColor = Color.Empty;
            bnDelete.ShowFocusLine = true;
            bnDelete.Size = new Size(101, 37);
            bnDelete.StyleCustomMode = true;
            bnDelete.TabIndex = 108;
            bnDelete.Text = "删除mark";
            bnDelete.Click += bnDelete_Click;
            // 
            // bnAddMark
            // 
            bnAddMark.Cursor = Cursors.Hand;
            bnAddMark.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnAddMark.ForeSelectedColor = Color.Empty;
            bnAddMark.Location = new Point(842, 20);
            bnAddMark.MinimumSize = new Size(1, 1);
            bnAddMark.Name = "bnAddMark";
            bnAddMark.RectSelectedColor = Color.Empty;
            bnAddMark.ShowFocusLine = true;
            bnAddMark.Size = new Size(101, 37);
            bnAddMark.StyleCustomMode = true;
            bnAddMark.TabIndex = 107;
            bnAddMark.Text = "添加mark";
            bnAddMark.Click += bnAddMark_Click;
            // 
            // tvMarks
            // 
            tvMarks.BackColor = Color.White;
            tvMarks.CheckBoxes = true;
            tvMarks.FillColor = Color.White;
            tvMarks.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            tvMarks.Location = new Point(950, 14);
            tvMarks.Margin = new Padding(4, 5, 4, 5);
            tvMarks.MinimumSize = new Size(1, 1);
            tvMarks.Name = "tvMarks";
            treeNode1.Name = "节点2";
            treeNode1.Text = "节点2";
            treeNode2.Name = "节点3";
            treeNode2.Text = "节点3";
            treeNode3.Name = "节点0";
            treeNode3.Text = "节点0";
            treeNode4.Name = "节点1";
            treeNode4.Text = "节点1";
            tvMarks.Nodes.AddRange(new TreeNode[] { treeNode3, treeNode4 });
            tvMarks.Radius = 1;
            tvMarks.SelectedNode = null;
            tvMarks.ShowLines = true;
            tvMarks.Size = new Size(278, 139);
            tvMarks.TabIndex = 106;
            tvMarks.Text = null;
            tvMarks.TextAlignment = ContentAlignment.MiddleCenter;
            tvMarks.AfterSelect += tvMarks_AfterSelect;
            // 
            // bnRect
            // 
            bnRect.Cursor = Cursors.Hand;
            bnRect.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnRect.ForeSelectedColor = Color.Empty;
            bnRect.Location = new Point(204, 67);
            bnRect.MinimumSize = new Size(1, 1);
            bnRect.Name = "bnRect";
            bnRect.RectSelectedColor = Color.Empty;
            bnRect.ShowFocusLine = true;
            bnRect.Size = new Size(131, 37);
            bnRect.StyleCustomMode = true;
            bnRect.TabIndex = 105;
            bnRect.Text = "选择模板范围";
            bnRect.Click += bnRect_Click;
            // 
            // ckShowMode
            // 
            ckShowMode.Cursor = Cursors.Hand;
            ckShowMode.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            ckShowMode.Location = new Point(683, 20);
            ckShowMode.MinimumSize = new Size(1, 1);
            ckShowMode.Name = "ckShowMode";
            ckShowMode.Padding = new Padding(22, 0, 0, 0);
            ckShowMode.Size = new Size(150, 29);
            ckShowMode.TabIndex = 100;
            ckShowMode.Text = "显示测试结果";
            ckShowMode.CheckedChanged += ckShowMode_CheckedChanged;
            // 
            // bnModelTest
            // 
            bnModelTest.Cursor = Cursors.Hand;
            bnModelTest.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnModelTest.ForeSelectedColor = Color.Empty;
            bnModelTest.Location = new Point(683, 88);
            bnModelTest.MinimumSize = new Size(1, 1);
            bnModelTest.Name = "bnModelTest";
            bnModelTest.RectSelectedColor = Color.Empty;
            bnModelTest.ShowFocusLine = true;
            bnModelTest.Size = new Size(131, 37);
            bnModelTest.StyleCustomMode = true;
            bnModelTest.TabIndex = 99;
            bnModelTest.Text = "选图测试定位";
            bnModelTest.Click += bnModelTest_Click;
            // 
            // uiLine3
            // 
            uiLine3.Direction = UILine.LineDirection.Vertical;
            uiLine3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLine3.Location = new Point(659, 1);
            uiLine3.MinimumSize = new Size(2, 2);
            uiLine3.Name = "uiLine3";
            uiLine3.Size = new Size(15, 156);
            uiLine3.TabIndex = 98;
            uiLine3.Text = "uiLine1";
            // 
            // uiLine1
            // 
            uiLine1.Direction = UILine.LineDirection.Vertical;
            uiLine1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLine1.Location = new Point(127, 1);
            uiLine1.MinimumSize = new Size(2, 2);
            uiLine1.Name = "uiLine1";
            uiLine1.Size = new Size(15, 156);
            uiLine1.TabIndex = 95;
            uiLine1.Text = "uiLine1";
            // 
            // cbChannels
            // 
            cbChannels.DataSource = null;
            cbChannels.DropDownStyle = UIDropDownStyle.DropDownList;
            cbChannels.FillColor = Color.White;
            cbChannels.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            cbChannels.Location = new Point(297, 18);
            cbChannels.Margin = new Padding(4, 5, 4, 5);
            cbChannels.MinimumSize = new Size(63, 0);
            cbChannels.Name = "cbChannels";
            cbChannels.Padding = new Padding(0, 0, 30, 2);
            cbChannels.Size = new Size(78, 29);
            cbChannels.TabIndex = 90;
            cbChannels.TextAlignment = ContentAlignment.MiddleLeft;
            cbChannels.Watermark = "请选取图片通道";
            cbChannels.SelectedIndexChanged += cbChannels_SelectedIndexChanged;
            // 
            // lblChannelsCount
            // 
            lblChannelsCount.AutoSize = true;
            lblChannelsCount.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblChannelsCount.Location = new Point(200, 20);
            lblChannelsCount.Name = "lblChannelsCount";
            lblChannelsCount.Size = new Size(90, 21);
            lblChannelsCount.TabIndex = 89;
            lblChannelsCount.Text = "图片通道：";
            lblChannelsCount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // bnSave
            // 
            bnSave.Cursor = Cursors.Hand;
            bnSave.FillColor = Color.FromArgb(220, 155, 40);
            bnSave.FillHoverColor = Color.FromArgb(223, 174, 86);
            bnSave.FillPressColor = Color.FromArgb(192, 137, 43);
            bnSave.FillSelectedColor = Color.FromArgb(192, 137, 43);
            bnSave.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnSave.Location = new Point(204, 110);
            bnSave.MinimumSize = new Size(1, 1);
            bnSave.Name = "bnSave";
            bnSave.RectColor = Color.FromArgb(220, 155, 40);
            bnSave.RectHoverColor = Color.FromArgb(223, 174, 86);
            bnSave.RectPressColor = Color.FromArgb(192, 137, 43);
            bnSave.RectSelectedColor = Color.FromArgb(192, 137, 43);
            bnSave.ShowFocusLine = true;
            bnSave.Size = new Size(131, 37);
            bnSave.Style = UIStyle.Orange;
            bnSave.StyleCustomMode = true;
            bnSave.TabIndex = 87;
            bnSave.Text = "保存参数";
            bnSave.Click += bnSave_Click;
            // 
            // bnSaveModel
            // 
            bnSaveModel.Cursor = Cursors.Hand;
            bnSaveModel.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnSaveModel.ForeSelectedColor = Color.Empty;
            bnSaveModel.Location = new Point(491, 110);
            bnSaveModel.MinimumSize = new Size(1, 1);
            bnSaveModel.Name = "bnSaveModel";
            bnSaveModel.RectSelectedColor = Color.Empty;
            bnSaveModel.ShowFocusLine = true;
            bnSaveModel.Size = new Size(118, 37);
            bnSaveModel.StyleCustomMode = true;
            bnSaveModel.TabIndex = 86;
            bnSaveModel.Text = "保存模板";
            bnSaveModel.Click += bnSaveModel_Click;
            // 
            // rdCanny
            // 
            rdCanny.Cursor = Cursors.Hand;
            rdCanny.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            rdCanny.Location = new Point(491, 67);
            rdCanny.MinimumSize = new Size(1, 1);
            rdCanny.Name = "rdCanny";
            rdCanny.Padding = new Padding(22, 0, 0, 0);
            rdCanny.Size = new Size(162, 29);
            rdCanny.TabIndex = 84;
            rdCanny.Text = "极性模板";
            // 
            // rdContour
            // 
            rdContour.Checked = true;
            rdContour.Cursor = Cursors.Hand;
            rdContour.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            rdContour.Location = new Point(491, 20);
            rdContour.MinimumSize = new Size(1, 1);
            rdContour.Name = "rdContour";
            rdContour.Padding = new Padding(22, 0, 0, 0);
            rdContour.Size = new Size(162, 29);
            rdContour.TabIndex = 85;
            rdContour.Text = "阈值模板";
            rdContour.CheckedChanged += rdContour_CheckedChanged;
            // 
            // bnCrop
            // 
            bnCrop.Cursor = Cursors.Hand;
            bnCrop.Enabled = false;
            bnCrop.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnCrop.ForeSelectedColor = Color.Empty;
            bnCrop.Location = new Point(27, 110);
            bnCrop.MinimumSize = new Size(1, 1);
            bnCrop.Name = "bnCrop";
            bnCrop.RectSelectedColor = Color.Empty;
            bnCrop.ShowFocusLine = true;
            bnCrop.Size = new Size(94, 37);
            bnCrop.StyleCustomMode = true;
            bnCrop.TabIndex = 39;
            bnCrop.Text = "扣图";
            bnCrop.Click += bnCrop_Click;
            // 
            // bnImage
            // 
            bnImage.Cursor = Cursors.Hand;
            bnImage.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnImage.ForeSelectedColor = Color.Empty;
            bnImage.Location = new Point(27, 67);
            bnImage.MinimumSize = new Size(1, 1);
            bnImage.Name = "bnImage";
            bnImage.RectSelectedColor = Color.Empty;
            bnImage.ShowFocusLine = true;
            bnImage.Size = new Size(94, 37);
            bnImage.StyleCustomMode = true;
            bnImage.TabIndex = 38;
            bnImage.Text = "选取照片";
            bnImage.Click += bnImage_Click;
            // 
            // uiTabSeg
            // 
            uiTabSeg.Controls.Add(tabPage1);
            uiTabSeg.Controls.Add(tabPage10);
            uiTabSeg.Dock = DockStyle.Fill;
            uiTabSeg.DrawMode = TabDrawMode.OwnerDrawFixed;
            uiTabSeg.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiTabSeg.ItemSize = new Size(0, 1);
            uiTabSeg.Location = new Point(1491, 1);
            uiTabSeg.MainPage = "";
            uiTabSeg.Margin = new Padding(1);
            uiTabSeg.MenuStyle = UIMenuStyle.Custom;
            uiTabSeg.Name = "uiTabSeg";
            uiTabSeg.SelectedIndex = 0;
            uiTabSeg.Size = new Size(298, 158);
            uiTabSeg.SizeMode = TabSizeMode.Fixed;
            uiTabSeg.TabIndex = 39;
            uiTabSeg.TabUnSelectedForeColor = Color.FromArgb(240, 240, 240);
            uiTabSeg.TabVisible = false;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(ckAllCheck1);
            tabPage1.Controls.Add(bnClearAddProcRegion);
            tabPage1.Controls.Add(bnAddProcRegion);
            tabPage1.Controls.Add(txtThreUp);
            tabPage1.Controls.Add(txtThreDown);
            tabPage1.Controls.Add(lblThreDown);
            tabPage1.Controls.Add(lblThreUp);
            tabPage1.Location = new Point(0, 0);
            tabPage1.Margin = new Padding(0);
            tabPage1.Name = "tabPage1";
            tabPage1.Size = new Size(298, 158);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "阈值";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // ckAllCheck1
            // 
            ckAllCheck1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            ckAllCheck1.Location = new Point(204, 122);
            ckAllCheck1.MinimumSize = new Size(1, 1);
            ckAllCheck1.Name = "ckAllCheck1";
            ckAllCheck1.Padding = new Padding(22, 0, 0, 0);
            ckAllCheck1.Size = new Size(57, 25);
            ckAllCheck1.TabIndex = 111;
            ckAllCheck1.Text = "全选";
            ckAllCheck1.CheckedChanged += ckAllCheck_CheckedChanged;
            // 
            // bnClearAddProcRegion
            // 
            bnClearAddProcRegion.Cursor = Cursors.Hand;
            bnClearAddProcRegion.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnClearAddProcRegion.ForeSelectedColor = Color.Empty;
            bnClearAddProcRegion.Location = new Point(22, 120);
            bnClearAddProcRegion.MinimumSize = new Size(1, 1);
            bnClearAddProcRegion.Name = "bnClearAddProcRegion";
            bnClearAddProcRegion.RectSelectedColor = Color.Empty;
            bnClearAddProcRegion.ShowFocusLine = true;
            bnClearAddProcRegion.Size = new Size(119, 30);
            bnClearAddProcRegion.StyleCustomMode = true;
            bnClearAddProcRegion.TabIndex = 107;
            bnClearAddProcRegion.Text = "清除加入列表";
            bnClearAddProcRegion.Click += bnClearAddProcRegion_Click;
            // 
            // bnAddProcRegion
            // 
            bnAddProcRegion.Cursor = Cursors.Hand;
            bnAddProcRegion.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnAddProcRegion.ForeSelectedColor = Color.Empty;
            bnAddProcRegion.Location = new Point(22, 86);
            bnAddProcRegion.MinimumSize = new Size(1, 1);
            bnAddProcRegion.Name = "bnAddProcRegion";
            bnAddProcRegion.RectSelectedColor = Color.Empty;
            bnAddProcRegion.ShowFocusLine = true;
            bnAddProcRegion.Size = new Size(119, 30);
            bnAddProcRegion.StyleCustomMode = true;
            bnAddProcRegion.TabIndex = 106;
            bnAddProcRegion.Text = "加入列表";
            bnAddProcRegion.Click += bnAddProcRegion_Click;
            // 
            // txtThreUp
            // 
            txtThreUp.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtThreUp.Location = new Point(99, 51);
            txtThreUp.Margin = new Padding(4, 5, 4, 5);
            txtThreUp.Maximum = 255;
            txtThreUp.Minimum = 1;
            txtThreUp.MinimumSize = new Size(100, 0);
            txtThreUp.Name = "txtThreUp";
            txtThreUp.Size = new Size(100, 27);
            txtThreUp.TabIndex = 41;
            txtThreUp.Text = "uiIntegerUpDown2";
            txtThreUp.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // txtThreDown
            // 
            txtThreDown.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtThreDown.Location = new Point(99, 14);
            txtThreDown.Margin = new Padding(4, 5, 4, 5);
            txtThreDown.Maximum = 255;
            txtThreDown.Minimum = 1;
            txtThreDown.MinimumSize = new Size(100, 0);
            txtThreDown.Name = "txtThreDown";
            txtThreDown.Size = new Size(100, 27);
            txtThreDown.TabIndex = 39;
            txtThreDown.Text = "uiIntegerUpDown1";
            txtThreDown.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // lblThreDown
            // 
            lblThreDown.AutoSize = true;
            lblThreDown.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblThreDown.Location = new Point(11, 17);
            lblThreDown.Name = "lblThreDown";
            lblThreDown.Size = new Size(90, 21);
            lblThreDown.TabIndex = 8;
            lblThreDown.Text = "灰度下限：";
            lblThreDown.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblThreUp
            // 
            lblThreUp.AutoSize = true;
            lblThreUp.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblThreUp.Location = new Point(11, 51);
            lblThreUp.Name = "lblThreUp";
            lblThreUp.Size = new Size(90, 21);
            lblThreUp.TabIndex = 40;
            lblThreUp.Text = "灰度上限：";
            lblThreUp.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tabPage10
            // 
            tabPage10.Controls.Add(ckAllCheck2);
            tabPage10.Controls.Add(bnClearAddProcXLD);
            tabPage10.Controls.Add(bnAddProcXLD);
            tabPage10.Controls.Add(txtCannyAlpha);
            tabPage10.Controls.Add(uiLabel15);
            tabPage10.Controls.Add(CannyHigh);
            tabPage10.Controls.Add(CannyLow);
            tabPage10.Controls.Add(uiLabel13);
            tabPage10.Controls.Add(uiLabel14);
            tabPage10.Location = new Point(0, 40);
            tabPage10.Name = "tabPage10";
            tabPage10.Size = new Size(200, 60);
            tabPage10.TabIndex = 3;
            tabPage10.Text = "极性";
            tabPage10.UseVisualStyleBackColor = true;
            // 
            // ckAllCheck2
            // 
            ckAllCheck2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            ckAllCheck2.Location = new Point(176, 128);
            ckAllCheck2.MinimumSize = new Size(1, 1);
            ckAllCheck2.Name = "ckAllCheck2";
            ckAllCheck2.Padding = new Padding(22, 0, 0, 0);
            ckAllCheck2.Size = new Size(57, 25);
            ckAllCheck2.TabIndex = 110;
            ckAllCheck2.Text = "全选";
            ckAllCheck2.CheckedChanged += ckAllCheck_CheckedChanged;
            // 
            // bnClearAddProcXLD
            // 
            bnClearAddProcXLD.Cursor = Cursors.Hand;
            bnClearAddProcXLD.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnClearAddProcXLD.ForeSelectedColor = Color.Empty;
            bnClearAddProcXLD.Location = new Point(176, 86);
            bnClearAddProcXLD.MinimumSize = new Size(1, 1);
            bnClearAddProcXLD.Name = "bnClearAddProcXLD";
            bnClearAddProcXLD.RectSelectedColor = Color.Empty;
            bnClearAddProcXLD.ShowFocusLine = true;
            bnClearAddProcXLD.Size = new Size(119, 30);
            bnClearAddProcXLD.StyleCustomMode = true;
            bnClearAddProcXLD.TabIndex = 108;
            bnClearAddProcXLD.Text = "清除加入列表";
            bnClearAddProcXLD.Click += bnClearAddProcXLD_Click;
            // 
            // bnAddProcXLD
            // 
            bnAddProcXLD.Cursor = Cursors.Hand;
            bnAddProcXLD.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            bnAddProcXLD.ForeSelectedColor = Color.Empty;
            bnAddProcXLD.Location = new Point(194, 48);
            bnAddProcXLD.MinimumSize = new Size(1, 1);
            bnAddProcXLD.Name = "bnAddProcXLD";
            bnAddProcXLD.RectSelectedColor = Color.Empty;
            bnAddProcXLD.ShowFocusLine = true;
            bnAddProcXLD.Size = new Size(101, 30);
            bnAddProcXLD.StyleCustomMode = true;
            bnAddProcXLD.TabIndex = 107;
            bnAddProcXLD.Text = "加入列表";
            bnAddProcXLD.Click += bnAddProcXLD_Click;
            // 
            // txtCannyAlpha
            // 
            txtCannyAlpha.ButtonSymbol = 61761;
            txtCannyAlpha.Cursor = Cursors.IBeam;
            txtCannyAlpha.DoubleValue = 1D;
            txtCannyAlpha.FillColor = Color.White;
            txtCannyAlpha.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtCannyAlpha.Location = new Point(109, 88);
            txtCannyAlpha.Margin = new Padding(4, 5, 4, 5);
            txtCannyAlpha.Maximum = 1D;
            txtCannyAlpha.Minimum = 0.5D;
            txtCannyAlpha.MinimumSize = new Size(1, 1);
            txtCannyAlpha.Name = "txtCannyAlpha";
            txtCannyAlpha.Padding = new Padding(5);
            txtCannyAlpha.Size = new Size(55, 29);
            txtCannyAlpha.TabIndex = 80;
            txtCannyAlpha.Text = "1.00";
            txtCannyAlpha.TextAlignment = ContentAlignment.MiddleLeft;
            txtCannyAlpha.Type = UITextBox.UIEditType.Double;
            // 
            // uiLabel15
            // 
            uiLabel15.AutoSize = true;
            uiLabel15.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel15.Location = new Point(0, 93);
            uiLabel15.Name = "uiLabel15";
            uiLabel15.Size = new Size(102, 21);
            uiLabel15.TabIndex = 81;
            uiLabel15.Text = "平滑Alpha：";
            uiLabel15.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CannyHigh
            // 
            CannyHigh.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            CannyHigh.Location = new Point(86, 51);
            CannyHigh.Margin = new Padding(4, 5, 4, 5);
            CannyHigh.Maximum = 255;
            CannyHigh.Minimum = 1;
            CannyHigh.MinimumSize = new Size(100, 0);
            CannyHigh.Name = "CannyHigh";
            CannyHigh.Size = new Size(100, 27);
            CannyHigh.TabIndex = 45;
            CannyHigh.Text = "uiIntegerUpDown2";
            CannyHigh.TextAlignment = ContentAlignment.MiddleCenter;
            CannyHigh.Value = 40;
            // 
            // CannyLow
            // 
            CannyLow.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            CannyLow.Location = new Point(86, 14);
            CannyLow.Margin = new Padding(4, 5, 4, 5);
            CannyLow.Maximum = 255;
            CannyLow.Minimum = 1;
            CannyLow.MinimumSize = new Size(100, 0);
            CannyLow.Name = "CannyLow";
            CannyLow.Size = new Size(100, 27);
            CannyLow.TabIndex = 43;
            CannyLow.Text = "uiIntegerUpDown1";
            CannyLow.TextAlignment = ContentAlignment.MiddleCenter;
            CannyLow.Value = 20;
            // 
            // uiLabel13
            // 
            uiLabel13.AutoSize = true;
            uiLabel13.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel13.Location = new Point(3, 17);
            uiLabel13.Name = "uiLabel13";
            uiLabel13.Size = new Size(90, 21);
            uiLabel13.TabIndex = 42;
            uiLabel13.Text = "滞后下限：";
            uiLabel13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // uiLabel14
            // 
            uiLabel14.AutoSize = true;
            uiLabel14.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel14.Location = new Point(3, 51);
            uiLabel14.Name = "uiLabel14";
            uiLabel14.Size = new Size(90, 21);
            uiLabel14.TabIndex = 44;
            uiLabel14.Text = "滞后上限：";
            uiLabel14.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutRight
            // 
            tableLayoutRight.ColumnCount = 1;
            tableLayoutRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutRight.Controls.Add(tvProcRegions, 0, 0);
            tableLayoutRight.Controls.Add(uiTabControl2, 0, 1);
            tableLayoutRight.Location = new Point(1490, 160);
            tableLayoutRight.Margin = new Padding(0);
            tableLayoutRight.Name = "tableLayoutRight";
            tableLayoutRight.RowCount = 2;
            tableLayoutRight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 280F));
            tableLayoutRight.Size = new Size(300, 633);
            tableLayoutRight.TabIndex = 43;
            // 
            // tvProcRegions
            // 
            tvProcRegions.BackColor = Color.White;
            tvProcRegions.CheckBoxes = true;
            tvProcRegions.Dock = DockStyle.Fill;
            tvProcRegions.FillColor = Color.White;
            tvProcRegions.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            tvProcRegions.Location = new Point(1, 1);
            tvProcRegions.Margin = new Padding(1);
            tvProcRegions.MinimumSize = new Size(1, 1);
            tvProcRegions.Name = "tvProcRegions";
            treeNode5.Name = "节点2";
            treeNode5.Text = "节点2";
            treeNode6.Name = "节点3";
            treeNode6.Text = "节点3";
            treeNode7.Name = "节点0";
            treeNode7.Text = "节点0";
            treeNode8.Name = "节点1";
            treeNode8.Text = "节点1";
            tvProcRegions.Nodes.AddRange(new TreeNode[] { treeNode7, treeNode8 });
            tvProcRegions.SelectedNode = null;
            tvProcRegions.ShowLines = true;
            tvProcRegions.Size = new Size(298, 351);
            tvProcRegions.Style = UIStyle.Custom;
            tvProcRegions.TabIndex = 42;
            tvProcRegions.Text = null;
            tvProcRegions.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // uiTabControl2
            // 
            uiTabControl2.Controls.Add(tabPage2);
            uiTabControl2.DrawMode = TabDrawMode.OwnerDrawFixed;
            uiTabControl2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiTabControl2.ItemSize = new Size(80, 40);
            uiTabControl2.Location = new Point(1, 354);
            uiTabControl2.MainPage = "";
            uiTabControl2.Margin = new Padding(1);
            uiTabControl2.MenuStyle = UIMenuStyle.Custom;
            uiTabControl2.Name = "uiTabControl2";
            uiTabControl2.SelectedIndex = 0;
            uiTabControl2.Size = new Size(298, 278);
            uiTabControl2.SizeMode = TabSizeMode.Fixed;
            uiTabControl2.TabIndex = 41;
            uiTabControl2.TabUnSelectedForeColor = Color.FromArgb(240, 240, 240);
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(proGrid1);
            tabPage2.Location = new Point(0, 40);
            tabPage2.Margin = new Padding(0);
            tabPage2.Name = "tabPage2";
            tabPage2.Size = new Size(298, 238);
            tabPage2.TabIndex = 0;
            tabPage2.Text = "Mark定位";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // proGrid1
            // 
            proGrid1.Dock = DockStyle.Fill;
            proGrid1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point);
            proGrid1.HelpBackColor = Color.FromArgb(235, 243, 255);
            proGrid1.LineColor = Color.FromArgb(80, 160, 255);
            proGrid1.Location = new Point(0, 0);
            proGrid1.Margin = new Padding(1);
            proGrid1.Name = "proGrid1";
            proGrid1.PropertySort = PropertySort.Categorized;
            proGrid1.Size = new Size(298, 238);
            proGrid1.TabIndex = 40;
            proGrid1.ToolbarVisible = false;
            proGrid1.ViewBackColor = Color.FromArgb(235, 243, 255);
            proGrid1.PropertyValueChanged += proGrid1_PropertyValueChanged;
            // 
            // tt
            // 
            tt.BackColor = Color.FromArgb(54, 54, 54);
            tt.ForeColor = Color.FromArgb(239, 239, 239);
            tt.OwnerDraw = true;
            // 
            // lblAngle
            // 
            lblAngle.AutoSize = true;
            lblAngle.BackColor = Color.Transparent;
            lblAngle.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblAngle.Location = new Point(1287, 106);
            lblAngle.Name = "lblAngle";
            lblAngle.Size = new Size(90, 21);
            lblAngle.TabIndex = 120;
            lblAngle.Text = "重心弧度：";
            lblAngle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtAngle
            // 
            txtAngle.ButtonSymbol = 61761;
            txtAngle.Cursor = Cursors.IBeam;
            txtAngle.DecLength = 3;
            txtAngle.FillColor = Color.White;
            txtAngle.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtAngle.Location = new Point(1371, 102);
            txtAngle.Margin = new Padding(1);
            txtAngle.Maximum = 2147483647D;
            txtAngle.Minimum = -2147483648D;
            txtAngle.MinimumSize = new Size(1, 1);
            txtAngle.Name = "txtAngle";
            txtAngle.Padding = new Padding(5);
            txtAngle.Size = new Size(65, 29);
            txtAngle.TabIndex = 117;
            txtAngle.Text = "0.000";
            txtAngle.TextAlignment = ContentAlignment.MiddleLeft;
            txtAngle.Type = UITextBox.UIEditType.Double;
            // 
            // txtCol
            // 
            txtCol.ButtonSymbol = 61761;
            txtCol.Cursor = Cursors.IBeam;
            txtCol.DecLength = 3;
            txtCol.FillColor = Color.White;
            txtCol.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtCol.Location = new Point(1371, 61);
            txtCol.Margin = new Padding(1);
            txtCol.Maximum = 2147483647D;
            txtCol.Minimum = -2147483648D;
            txtCol.MinimumSize = new Size(1, 1);
            txtCol.Name = "txtCol";
            txtCol.Padding = new Padding(5);
            txtCol.Size = new Size(65, 29);
            txtCol.TabIndex = 118;
            txtCol.Text = "0.000";
            txtCol.TextAlignment = ContentAlignment.MiddleLeft;
            txtCol.Type = UITextBox.UIEditType.Double;
            // 
            // txtRow
            // 
            txtRow.ButtonSymbol = 61761;
            txtRow.Cursor = Cursors.IBeam;
            txtRow.DecLength = 3;
            txtRow.FillColor = Color.White;
            txtRow.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtRow.Location = new Point(1370, 20);
            txtRow.Margin = new Padding(1);
            txtRow.Maximum = 2147483647D;
            txtRow.Minimum = -2147483648D;
            txtRow.MinimumSize = new Size(1, 1);
            txtRow.Name = "txtRow";
            txtRow.Padding = new Padding(5);
            txtRow.Size = new Size(66, 29);
            txtRow.TabIndex = 119;
            txtRow.Text = "0.000";
            txtRow.TextAlignment = ContentAlignment.MiddleLeft;
            txtRow.Type = UITextBox.UIEditType.Double;
            // 
            // lblCol
            // 
            lblCol.AutoSize = true;
            lblCol.BackColor = Color.Transparent;
            lblCol.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblCol.Location = new Point(1303, 65);
            lblCol.Name = "lblCol";
            lblCol.Size = new Size(74, 21);
            lblCol.TabIndex = 121;
            lblCol.Text = "重心列：";
            lblCol.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblRow
            // 
            lblRow.AutoSize = true;
            lblRow.BackColor = Color.Transparent;
            lblRow.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblRow.Location = new Point(1303, 24);
            lblRow.Name = "lblRow";
            lblRow.Size = new Size(74, 21);
            lblRow.TabIndex = 122;
            lblRow.Text = "重心行：";
            lblRow.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // PanelMarkSet
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(uiPanel1);
            Margin = new Padding(4);
            Name = "PanelMarkSet";
            Size = new Size(1790, 1123);
            uiPanel1.ResumeLayout(false);
            tableLayoutAll.ResumeLayout(false);
            pnUp.ResumeLayout(false);
            pnUp.PerformLayout();
            uiTabSeg.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabPage10.ResumeLayout(false);
            tabPage10.PerformLayout();
            tableLayoutRight.ResumeLayout(false);
            uiTabControl2.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Controls created in InitializeComponent.
        /// </summary>
        private UIPanel uiPanel1;
        private TableLayoutPanel tableLayoutAll;
        private UIPanel pnUp;
        private UIButton bnCrop;
        private UIButton bnImage;
        private UIRadioButton rdCanny;
        private UIRadioButton rdContour;
        private UIButton bnSave;
        private UIButton bnSaveModel;
        private UIComboBox cbChannels;
        private UILabel lblChannelsCount;
        private UILine uiLine1;
        /// <summary>
        /// The tab headers are hidden (TabVisible off, item height 1), so only
        /// rdContour_CheckedChanged switches between the threshold and Canny pages.
        /// </summary>
        private UITabControl uiTabSeg;
        private TabPage tabPage1;
        private UIIntegerUpDown txtThreUp;
        private UIIntegerUpDown txtThreDown;
        private UILabel lblThreDown;
        private UILabel lblThreUp;
        private TabPage tabPage10;
        private UITextBox txtCannyAlpha;
        private UILabel uiLabel15;
        private UIIntegerUpDown CannyHigh;
        private UIIntegerUpDown CannyLow;
        private UILabel uiLabel13;
        private UILabel uiLabel14;
        private PropertyGrid proGrid1;
        private UITabControl uiTabControl2;
        private TabPage tabPage2;
        private UILine uiLine3;
        private UICheckBox ckShowMode;
        private UIButton bnModelTest;
        private TableLayoutPanel tableLayoutRight;
        /// <summary>
        /// One checkable node per candidate, in the same order as lstRegion or lstXLD and the
        /// centroid tuples.
        /// </summary>
        private UITreeView tvProcRegions;
        private UIButton bnRect;
        private UIButton bnClearAddProcRegion;
        private UIButton bnAddProcRegion;
        private UIButton bnClearAddProcXLD;
        private UIButton bnAddProcXLD;
        /// <summary>
        /// One node per mark of the current station; its selection chooses which mark a model is
        /// built for.
        /// </summary>
        private UITreeView tvMarks;
        private UIButton bnAddMark;
        private UIButton bnDelete;
        private UIToolTip tt;
        private UILabel uiLabel6;
        private UIComboBox cbPos;
        private UICheckBox ckAllCheck1;
        private UICheckBox ckAllCheck2;
        private UILabel lblAngle;
        private UITextBox txtAngle;
        private UITextBox txtCol;
        private UITextBox txtRow;
        private UILabel lblCol;
        private UILabel lblRow;
        /// <summary>
        /// Container that owns the tooltip; it is disposed in Dispose.
        /// </summary>
        private IContainer components = null;
    }
}
