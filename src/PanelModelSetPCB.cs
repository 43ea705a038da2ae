/*
 * Hosts the template-setup screen for one product: a rendering window, position and channel
 * selectors, segmentation editors and the buttons that save matching models. The constructor
 * subscribes to the file manager's model-image event before starting the asynchronous read, so the
 * crops it loads reach OnModelImageChanged. That handler stores the crops and selects a position,
 * which leads to InitPos; InitPos refills the channel list and loads the position's settings into
 * the editors. RefreshChannel turns the selected channel's crop into colour-space planes in
 * SpaceImages, and the threshold and Canny editors segment the plane chosen in cbSpace. A 20 ms
 * timer watches the tree-node check boxes, and CheckChange joins the checked regions or contours
 * into the model and enables the save buttons. Most methods share the 1-based CurPos, the
 * CropImages dictionary, SpaceImages, and the lstRegion, lstXLD and Checks lists, which are
 * indexed in step with the tree nodes.
 */
using System;
using HalconDotNet;
using System.Collections.Generic;
using Sense.Algorithm.Chip;
using Sunny.UI;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Sense.Algorithm.Chip.UI;

namespace Sense.Algorithm.Chip
{
    public partial class PanelModelSet : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Fetched again from the configuration on every access, so it follows any change to
        /// setProductID. InitProduct and the constructor's position loop test it for null before
        /// using it.
        /// </summary>
        private ProductInfo CurrProduct
        {
            get { return AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID); }
        }
        private ResultInfo CurrResult;

        /// <summary>
        /// Rendering window built in the constructor and docked into row 1 of tableLayoutAll; every
        /// image, region and contour on this panel is drawn through it.
        /// </summary>
        FormSuperRender _HWin;

        /// <summary>
        /// One channel letter per channel of the current position, rebuilt by InitPos from
        /// InspectEngine.Letter.
        /// </summary>
        List<string> sChannel = new List<string>();
        /// <summary>
        /// Full paths of the matching shot for every channel, rebuilt by bnImage_Click each time a
        /// file is picked.
        /// </summary>
        List<string> filePaths = new List<string>();
        private HRegion CropRegion;
        /// <summary>
        /// Keyed by the 1-based position number, with each list indexed by the 0-based channel. The
        /// manager's event replaces the whole dictionary.
        /// </summary>
        private Dictionary<int, List<HImage>> CropImages;
        HImage CurrImg;

        private List<string> RoughFiles = new List<string>();
        /// <summary>
        /// One list per channel of file names, such as small_a.shm followed by small0_a.shm to
        /// small4_a.shm for channel 0.
        /// </summary>
        private List<List<string>> ShapeFiles = new List<List<string>>();
        /// <summary>
        /// One counter per channel, reset to zero by InitPos.
        /// </summary>
        private List<int> currShapeNum = new List<int>();

        bool isUpdateImage = true;
        /// <summary>
        /// Set on a position change so that the next RefreshChannel rebuilds the single-plane
        /// SpaceImages list once, then cleared.
        /// </summary>
        bool isUpdateImageShow = false;
        bool isRegion = false;
        bool isXLD = false;
        /// <summary>
        /// Last check state seen for each tree node, at the same index as the node; the timer
        /// compares against it to detect a change.
        /// </summary>
        List<bool> Checks;

        HRegion modelregion = null;
        HXLDCont modelXLD = null;
        /// <summary>
        /// When set, both segmentation methods reduce the plane's domain to this region before
        /// segmenting it.
        /// </summary>
        HRegion xldRect = null;
        HRegion rect2Concat = null;
        HXLDCont defContour = null;
        HXLDCont transContour = null;

        HTuple Rows = new HTuple();
        HTuple Cols = new HTuple();
        HTuple Areas = new HTuple();

        /// <summary>
        /// Planes the segmentation works on, indexed like the cbSpace entries: index 0 is the crop
        /// itself, and a colour crop adds gray, R, G, B, H, S and V at indices 1 to 7.
        /// </summary>
        private List<HImage> SpaceImages = new List<HImage>();
        /// <summary>
        /// 1-based position number; the cbPos index is always one less.
        /// </summary>
        private int CurPos = 1;
        /// <summary>
        /// Polls the tree-node check boxes, since the tree's own check events are not used.
        /// </summary>
        private Timer tkCheckChanged;

        private System.ComponentModel.IContainer components = null;

        private UIPanel uiPanel1;
        private TableLayoutPanel tableLayoutAll;
        private UIPanel pnUp;
        private UIButton bnCrop;
        private UIButton bnImage;
        private UIRadioButton rdCanny;
        private UIRadioButton rdContour;
        private UIButton bnSaveCVModel;
        private UIButton bnSave;
        private UIButton bnSaveModel;
        private UIComboBox cbChannels;
        private UILabel lblChannelsCount;
        private UITextBox txtMatchType;
        private UILabel lblMatchType;
        private UILine uiLine1;
        private UILine uiLine2;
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
        private TabPage tabPage3;
        private PropertyGrid proGrid2;
        private UIButton bnModelTest;
        private UILine uiLine3;
        private UICheckBox ckShowMode;
        private UITextBox txtModelChannel;
        private UILabel lblModelChannel;
        private UITextBox txtRectOffCol;
        private UILabel lblRectOffCol;
        private UITextBox txtRectOffRow;
        private UILabel lblRectOffRow;
        private UIToolTip tt;
        private TableLayoutPanel tableLayoutRight;
        private UITreeView tvProcRegions;
        private UIButton bnAddProcRegion;
        private UIButton bnClearAddProcRegion;
        private UIButton bnAddProcXLD;
        private UIButton bnClearAddProcXLD;
        private UIButton bnRect;
        private UIButton bnCheck;
        private UITextBox txtModelZoomSize;
        private UILabel uiLabel1;
        private UIIntegerUpDown txtMinArea;
        private UILabel uiLabel2;
        private UIIntegerUpDown txtMinLength;
        private UIButton bnSaveChipModel;
        private UITextBox txtZoom;
        private UILabel uiLabel3;
        private UILabel uiLabel4;
        private UIComboBox cbSpace;
        private UILabel uiLabel5;
        private UICheckBox ckUnion;
        private UIComboBox cbPos;
        private UILabel uiLabel6;
        private UITextBox txtImgSizeW;
        private UILabel uiLabel7;
        private UITextBox txtImgSizeH;
        private UILabel uiLabel8;
        private UITextBox txtDisH;
        private UILabel uiLabel9;
        private UITextBox txtDisW;
        private UILabel uiLabel10;
        private UIButton bnReadDXF;
        private UITextBox txtDefaultScale;
        private UIButton bnAuto;
        private UICheckBox ckLocalProperty;
        private UICheckBox ckMulRough;
        private UIButton bnAddRough;
        private UIButton bnDeleteRough;
        private UICheckBox ckAllCheck2;
        private UICheckBox ckAllCheck1;
        private UIButton bnDeleteShape;
        private UIButton bnAddShape;
        private UICheckBox ckMulShape;
        private UIButton bnSaveRotate;

        /// <summary>
        /// Entry point of a native shape matcher loaded from the match_dll folder. The count of
        /// results comes back through result_numbers, and the return value is a raw pointer into
        /// memory the native side lays out.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("match_dll\\shape_based_matching_test.dll", EntryPoint = "shape_match")]
        public static extern IntPtr shape_match(
            string mode,
            nint img_arr,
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
            ref int result_numbers);

        public ImageLoadCompleteHandler ImageLoadComplete;

        public PanelModelSet()
        {
            DoubleBuffered = true;
            InitializeComponent();

            // Created after InitializeComponent so that the table layout it is added to already
            // exists.
            _HWin = new FormSuperRender();
            _HWin.Dock = DockStyle.Fill;
            _HWin.Margin = new Padding(1);

            // The handler is attached before the read starts, so the event raised when the
            // asynchronous read completes is not missed.
            ProductFileManager.Instance.ModelImageChanged += OnModelImageChanged;
            ProductFileManager.Instance.ReadModelFileAsync();

            tt.SetToolTip(bnSaveChipModel, "此功能只为检测少晶粒，其他地方不要设置", "tornerio", 61530, 32, UIColor.Blue);
            tt.SetToolTip(txtRectOffRow, "小数，可负", "tornerio", 61530, 32, UIColor.Blue);
            tt.SetToolTip(txtRectOffCol, "小数，可负", "tornerio", 61530, 32, UIColor.Blue);
            tt.SetToolTip(lblRectOffRow, "小数，可负", "tornerio", 61530, 32, UIColor.Blue);
            tt.SetToolTip(lblRectOffCol, "小数，可负", "tornerio", 61530, 32, UIColor.Blue);
            tt.SetToolTip(lblMatchType, "0-halcon(ncc),1-opencv(shape),2-halcon(shape)", "tornerio", 61530, 32, UIColor.Blue);
            tt.SetToolTip(txtMinArea, "最小面积", "tornerio", 61530, 32, UIColor.Blue);
            tt.SetToolTip(txtMinLength, "最小长度", "tornerio", 61530, 32, UIColor.Blue);
            tt.SetToolTip(ckMulRough, "是否启用多粗定位模板", "tornerio", 61530, 32, UIColor.Orange);
            tt.SetToolTip(bnAddRough, "启用多粗定位模板生效", "tornerio", 61530, 32, UIColor.Orange);
            tt.SetToolTip(bnDeleteRough, "启用多粗定位模板生效", "tornerio", 61530, 32, UIColor.Orange);


            _HWin.DefaultShowRegionType = ShowRegionType.Match;
            _HWin.imgChannel = 1;
            CropImages = new Dictionary<int, List<HImage>>();
            SpaceImages = new List<HImage>();

            // Cell (0,1) is column 0, row 1, the space beneath the upper panel.
            this.tableLayoutAll.Controls.Add(_HWin);
            tableLayoutAll.SetCellPosition(_HWin,new TableLayoutPanelCellPosition(0,1));

            // When no product is found, an error box is shown but construction goes on; the
            // position combo then stays empty.
            InitProduct();

            tvProcRegions.Nodes.Clear();
            // Both threshold bounds share one handler, so a change to either one segments the
            // plane again.
            txtThreDown.ValueChanged += new UIIntegerUpDown.OnValueChanged(txtThreDown_ValueChanged);
            txtThreUp.ValueChanged += new UIIntegerUpDown.OnValueChanged(txtThreDown_ValueChanged);

            CannyLow.ValueChanged += new UIIntegerUpDown.OnValueChanged(cannyThre_ValueChanged);
            CannyHigh.ValueChanged += new UIIntegerUpDown.OnValueChanged(cannyThre_ValueChanged);
            // The minimum length also filters the Canny contours, so it triggers the edge
            // segmentation instead of the region one.
            txtMinLength.ValueChanged += new UIIntegerUpDown.OnValueChanged(cannyThre_ValueChanged);
            ckUnion.CheckedChanged += new EventHandler(ckUnion_CheckedChanged);
            // This is a static switch: it turns off the cross-thread check for every control in
            // the process, not just this panel.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The Tick handler is attached after Start; this works because ticks are delivered on
            // the UI thread only after the constructor has returned.
            tkCheckChanged = new Timer();
            tkCheckChanged.Interval = 20;
            tkCheckChanged.Enabled = true;
            tkCheckChanged.Start();
            tkCheckChanged.Tick += tkCheckChanged_Tick;
            Checks = new List<bool>();
            isRegion = true;


            // The unnumbered base name comes first, then one numbered name per rough model. With
            // roughModelCount 3 the list is smallrough.shm, smallrough0.shm, smallrough1.shm and
            // smallrough2.shm, four entries in all.
            RoughFiles.Add("smallrough.shm");
            for (int i = 0; i < AppCfg.Cfg.roughModelCount; i++)
            {
                RoughFiles.Add("smallrough" + i + ".shm");
            }

            // The position combo always gets one entry per position, and none when InitProduct
            // found no product. Shape file names are built only for CurPos, which is 1 at this
            // point, so ShapeFiles covers only the first position's channels.
            for (int posNum = 1; CurrProduct != null && posNum <= CurrProduct.Positions.Count; posNum++)
            {
                cbPos.Items.Add("工位" + posNum);
                if (CurPos == posNum)
                {
                    for (int ch = 0; ch < CurrProduct.GetPos(CurPos).ChannelCount; ch++)
                    {
                        List<string> channelShapeFiles = new List<string>();
                        ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                        // Turns the channel index into a lowercase letter by ASCII code: channel 0
                        // gives 97 ('a'), channel 2 gives 99 ('c').
                        byte[] byteArray = { (byte)(97 + ch) };
                        string channelChar = asciiEncoding.GetString(byteArray);
                        channelShapeFiles.Add("small_" + channelChar + ".shm");
                        // Five numbered names follow the base name, so each channel list holds six
                        // file names.
                        for (int shapeNum = 0; shapeNum < 5; shapeNum++)
                        {
                            channelShapeFiles.Add("small" + shapeNum + "_" + channelChar + ".shm");
                        }
                        ShapeFiles.Add(channelShapeFiles);
                        currShapeNum.Add(0);
                    }
                }
            }

            // Attached after the loop. The constructor selects no index, so InitPos first runs
            // when OnModelImageChanged sets the position.
            cbPos.SelectedIndexChanged += cbPos_SelectedIndexChanged;
        }

        private void OnModelImageChanged(Dictionary<int, List<HImage>> cropImages)
        {
            // The manager may raise the event from a worker thread. BeginInvoke queues the call on
            // the UI thread and returns without waiting for it.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<Dictionary<int, List<HImage>>>(OnModelImageChanged), new object[] { cropImages });
            }
            else
            {
                try
                {
                    Console.WriteLine("OnModelImageChanged");
                    // Detached while the list is rebuilt, so clearing and adding items cannot run
                    // the channel handler against a half-filled list.
                    cbChannels.SelectedIndexChanged -= cbChannels_SelectedIndexChanged;
                    cbChannels.Items.Clear();
                    // The channel count comes from the crop list for the manager's position. A
                    // missing key throws, and the catch below reports it in an error box.
                    for (int ch = 0; ch < cropImages[ProductFileManager.Instance.CurPos].Count; ch++)
                    {
                        cbChannels.Items.Add($"通道{ch + 1}");
                    }
                    cbChannels.SelectedIndexChanged += cbChannels_SelectedIndexChanged;

                    // Stores the manager's dictionary itself; no copy is made.
                    CropImages = cropImages;
                    CurPos = ProductFileManager.Instance.CurPos;
                    // CurPos is 1-based and the combo index is 0-based. Setting the index fires
                    // cbPos_SelectedIndexChanged, which runs InitPos for the new position; an
                    // unchanged index fires nothing, so InitPos is run here.
                    if (cbPos.SelectedIndex == CurPos - 1)
                        InitPos();
                    else
                        cbPos.SelectedIndex = CurPos - 1;
                }
                catch (Exception ex)
                {
                    AppUtil.ShowErrorBox(ex.Message);
                }
            }
        }

        private int index = 0;

        /// <summary>
        /// Calls CheckChange once for each node whose state differs from its cached value, so two
        /// nodes changed within one tick rebuild the model twice. Checks needs an entry for every
        /// node, or the index throws.
        /// </summary>
        private void tkCheckChanged_Tick(object sender, EventArgs e)
        {
            if (tvProcRegions.Nodes.Count > 0)
            {
                for (int n = 0; n < tvProcRegions.Nodes.Count; n++)
                {
                    if (tvProcRegions.Nodes[n].Checked != Checks[n])
                    {
                        Checks[n] = tvProcRegions.Nodes[n].Checked;
                        CheckChange();
                    }
                }
            }
        }

        /// <summary>
        /// The radio buttons pick the model type: rdContour builds a region model from lstRegion,
        /// rdCanny a contour model from lstXLD. Both lists must hold one item per tree node, at the
        /// node's index.
        /// </summary>
        private void CheckChange()
        {
            if (rdContour.Checked)
            {
                this.modelregion = new HRegion();
                modelregion.GenEmptyRegion();
                HRegion allregion = new HRegion();
                allregion.GenEmptyRegion();

                for (int n = 0; n < tvProcRegions.Nodes.Count; n++)
                {
                    if (tvProcRegions.Nodes[n].Checked)
                        modelregion = modelregion.ConcatObj(lstRegion[n]);
                    allregion = allregion.ConcatObj(lstRegion[n]);
                }
                // Keeps regions of area 1 or more, so if only empty regions are checked the count
                // falls to 0 and the save buttons are disabled.
                modelregion = modelregion.SelectShape("area", "and", 1, 1e16);
                // All regions are drawn first, then the checked ones on top, so the selection
                // stands out.
                _HWin.DispObj(allregion, true, false, false);
                if (modelregion.CountObj() > 0)
                {
                    bnSaveModel.Enabled = true;
                    _HWin.DispObj(modelregion, false, true, false);
                    bnSaveChipModel.Enabled = true;
                    bnSaveRotate.Enabled = true;
                }
                else
                {
                    bnSaveModel.Enabled = false;
                    bnSaveChipModel.Enabled = false;
                    bnSaveRotate.Enabled = false;
                }
            }
            else if (rdCanny.Checked)
            {
                this.modelXLD = new HXLDCont();
                this.modelXLD.GenEmptyObj();
                HXLDCont allXLD = new HXLDCont();
                allXLD.GenEmptyObj();

                for (int n = 0; n < tvProcRegions.Nodes.Count; n++)
                {
                    if (tvProcRegions.Nodes[n].Checked)
                        modelXLD = modelXLD.ConcatObj(lstXLD[n]);
                    allXLD = allXLD.ConcatObj(lstXLD[n]);
                }
                // Keeps contours of length 1 to 99999, which drops zero-length ones before the
                // count decides whether saving is allowed.
                modelXLD = modelXLD.SelectContoursXld("contour_length", 1, 99999, -0.5, 0.5);
                _HWin.DispXld(allXLD, true, false, false);
                if (modelXLD.CountObj() > 0)
                {
                    bnSaveModel.Enabled = true;
                    _HWin.DispXld(modelXLD, false, true, false);
                    bnSaveChipModel.Enabled = true;
                    bnSaveRotate.Enabled = true;
                }
                else
                {
                    bnSaveModel.Enabled = false;
                    bnSaveChipModel.Enabled = false;
                    bnSaveRotate.Enabled = false;
                }
            }
        }

        #region 分割工具
        /// <summary>
        /// True only while RefreshChannel finds a crop for the current channel. SegRegion checks
        /// it; SegXLD does not.
        /// </summary>
        bool drawRegion = false;

        private void txtThreDown_ValueChanged(object sender, int value)
        {
            SegRegion();
        }

        private void cannyThre_ValueChanged(object sender, int value)
        {
            SegXLD();
        }

        private void ckUnion_CheckedChanged(object sender, EventArgs e)
        {
            SegXLD();
        }

        int currChannelID = 0;
        HRegion SegRegions;
        HXLDCont SegXLDs;
        List<HRegion> lstRegion;
        List<HXLDCont> lstXLD;

        /// <summary>
        /// Thresholds the plane chosen in cbSpace to the gray range from the lower to the upper
        /// bound, then splits the result into connected components. Any exception is logged and
        /// reported in an error box.
        /// </summary>
        private void SegRegion()
        {
            if (drawRegion == false)
                return;
            try
            {
                double Thre1 = txtThreDown.Value;
                double Thre2 = txtThreUp.Value;

                // The upper bound must be strictly greater than the lower one: 50 and 50 returns
                // silently and leaves the last result on screen.
                if (Thre2 <= Thre1)
                    return;

                // With no plane selected the index is -1 and the list throws, which lands in the
                // catch below.
                if (SpaceImages[cbSpace.SelectedIndex] != null)
                {
                    if (xldRect != null)
                    {
                        SegRegions = SpaceImages[cbSpace.SelectedIndex].ReduceDomain(xldRect).Threshold(Thre1, Thre2);

                    }
                    else
                    {
                        SegRegions = SpaceImages[cbSpace.SelectedIndex].Threshold(Thre1, Thre2);
                    }
                    SegRegions = SegRegions.Connection();
                    // Drops components smaller than the minimum area: with a minimum of 100, a
                    // 150-pixel blob stays and a 60-pixel one goes.
                    SegRegions = SegRegions.SelectShape("area", "and", txtMinArea.Value, 1e16).Connection();
                    if (SegRegions.CountObj() > 0)
                        _HWin.DispObj(SegRegions, true, false, true);

                }
            }
            catch(Exception ex)
            {
                AppLog.Error(ex.ToString());
                AppUtil.ShowErrorBox("分割区域出错，请检查参数");
            }

        }
        /// <summary>
        /// Finds sub-pixel Canny edges on the chosen plane. Alpha sets the smoothing, and the low
        /// and high values are the hysteresis thresholds, which must rise strictly.
        /// </summary>
        private void SegXLD()
        {
            try
            {
                double Thre1 = CannyLow.Value;
                double Thre2 = CannyHigh.Value;
                double Alpha = txtCannyAlpha.DoubleValue;

                if (Thre2 <= Thre1)
                    return;

                if (SpaceImages[cbSpace.SelectedIndex] != null)
                {
                    // The plane is shown again first, so contours from an earlier run do not stay
                    // on screen under the new ones.
                    _HWin.SetHImage(SpaceImages[cbSpace.SelectedIndex], false, false);
                    if (xldRect != null)
                    {
                        HImage reduceimg = SpaceImages[cbSpace.SelectedIndex].ReduceDomain(xldRect);
                        SegXLDs = reduceimg.EdgesSubPix("canny", Alpha, Thre1, Thre2);
                    }
                    else
                    {
                        SegXLDs = SpaceImages[cbSpace.SelectedIndex].EdgesSubPix("canny", Alpha, Thre1, Thre2);
                    }
                    // Keeps contours whose length is at least the minimum; the upper limit is
                    // large enough to keep all the rest.
                    SegXLDs = SegXLDs.SelectContoursXld("contour_length", txtMinLength.Value, 999999999, -0.5, 0.5);
                    // Joins contours whose end points lie within an absolute gap of 10 pixels and
                    // a relative gap of 3, keeping their attributes.
                    if (ckUnion.Checked) SegXLDs = SegXLDs.UnionAdjacentContoursXld(10, 3, "attr_keep");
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

        #endregion

        /// <summary>
        /// Combo index 0 is position 1. Setting isUpdateImageShow makes the next channel refresh
        /// rebuild the planes from the new position's crop.
        /// </summary>
        private void cbPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurPos = cbPos.SelectedIndex + 1;
            _HWin.CurPos = CurPos;
            isUpdateImageShow = true;
            AppLog.Info("切换pos:" + CurPos);
            InitPos();
        }

        /// <summary>
        /// Returns false only when the product has no such position. Exceptions raised later are
        /// shown and logged, and the method still returns true.
        /// </summary>
        public bool InitPos()
        {
            try
            {
                PositionInfo pos = CurrProduct.GetPos(CurPos);
                if (pos == null)
                    return false;

                // The handler is reattached before index 0 is selected, so that selection runs the
                // channel handler for the first channel.
                cbChannels.SelectedIndexChanged -= cbChannels_SelectedIndexChanged;
                cbChannels.Items.Clear();
                // The per-channel counters and letters are rebuilt in step with the combo, one
                // entry per channel.
                currShapeNum.Clear();
                sChannel.Clear();
                for (int ch = 0; ch < pos.ChannelCount; ch++)
                {
                    cbChannels.Items.Add("通道" + (ch + 1));
                    currShapeNum.Add(0);
                    sChannel.Add(InspectEngine.Letter(ch));
                }
                cbChannels.SelectedIndexChanged += cbChannels_SelectedIndexChanged;
                cbChannels.SelectedIndex = 0;

                txtMatchType.IntValue = pos.MatchType;
                txtModelChannel.IntValue = pos.model_channel;
                // The offsets keep their fraction, for example 2.7 shows as 2.70.
                txtRectOffRow.DoubleValue = pos.RectOffRow;
                txtRectOffCol.DoubleValue = pos.RectOffCol;
                txtModelZoomSize.DoubleValue = pos.ModelZoomSize;
                txtZoom.IntValue = pos.ResizeRate;
                txtImgSizeW.IntValue = pos.WaferWidth;
                txtImgSizeH.IntValue = pos.WaferHeight;
                txtDisW.IntValue = pos.DistanceX;
                txtDisH.IntValue = pos.DistanceY;
                // The grid edits the position's RoughMatch object itself, so changes land in the
                // product settings directly.
                proGrid1.SelectedObject = pos.RoughMatch;
                ckMulRough.Checked = pos.MulRoughModel;
                ckMulShape.Checked = pos.MulShapeModel;

                // Shows the first channel's crop for the new position; a missing key or empty list
                // throws into the catch below.
                _HWin.SetHImage(CropImages[CurPos][cbChannels.SelectedIndex], false, false);
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
                AppLog.Error(ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Refreshes the model contour in the window when a product exists; otherwise it shows an
        /// error box and returns false.
        /// </summary>
        public bool InitProduct()
        {
            if (CurrProduct != null)
            {
                _HWin.RefreshModelContour();
                return true;
            }
            else
            {
                AppUtil.ShowErrorBox("当前产品信息为空！");
                return false;
            }
        }

        /// <summary>
        /// Loads the selected channel's settings, then works in one of two modes. With ckShowMode
        /// checked it shows the last processing result for the channel; otherwise it prepares the
        /// channel's crop for template editing. Errors are only logged.
        /// </summary>
        private void RefreshChannel()
        {
            try
            {
                currChannelID = cbChannels.SelectedIndex;
                // FineMatchs is indexed by the 0-based channel, while the window's imgChannel is
                // 1-based.
                proGrid2.SelectedObject = CurrProduct.GetPos(CurPos).FineMatchs[currChannelID];
                _HWin.imgChannel = currChannelID + 1;
                if (ckShowMode.Checked == true)
                {
                    _HWin.LstGraphics = new List<ObjectItem>();
                    _HWin.TextList = new List<TextItem>();
                    _HWin.IsSelectSmall = false;

                    int ch = cbChannels.SelectedIndex;

                    // The result must hold an image for this channel; otherwise an error box is
                    // shown and the display is left unchanged.
                    if (CurrResult != null && CurrResult.Imgs.Count > ch)
                    {
                        if (CurrResult.SmallsByRow != null)
                        {
                            _HWin.SmallsByRow = CurrResult.SmallsByRow;
                            _HWin.SpaceImages = CurrResult.SpaceImgs;
                        }
                        if (CurrResult.Imgs[ch] != null)
                        {
                            CurrResult.Imgs[ch].GetImageSize(out int width, out int height);

                            // The timing text sits 160 rows above the bottom edge, at column -500:
                            // for an image 2000 rows high it is placed at row 1840.
                            _HWin.TextList.Add(new TextItem(height - 160, -500, "ProcTime:" + CurrResult.ProcTime + ",FindTime:" + CurrResult.FindTime + ",BigIndex:" + CurrResult.BigIndex, "yellow"));
                            _HWin.imgChannel = cbChannels.SelectedIndex + 1;
                            _HWin.SetHImage(CurrResult.Imgs[ch], false, false);
                            // CurrImg owns its own clone, so the previous one is disposed before
                            // it is replaced.
                            CurrImg?.Dispose();
                            CurrImg = CurrResult.Imgs[ch].Clone();
                        }
                        else
                        {
                            AppUtil.ShowErrorBox("通道" + (ch + 1) + "为空");
                        }
                    }
                    else
                    {
                        AppUtil.ShowErrorBox("当前处理结果为空");
                    }
                }
                else
                {
                    _HWin.IsSelectSmall = true;
                    _HWin.IsFirst = true;
                    // Throws when the dictionary has no key for CurPos; the exception is caught
                    // and logged.
                    if (CropImages[CurPos] != null)
                    {
                        drawRegion = CropImages[CurPos][currChannelID] != null;
                        if (drawRegion)
                        {
                            // A three-channel crop yields eight planes, one per combo entry added
                            // below, in the same order.
                            if (CropImages[CurPos][currChannelID].CountChannels() == 3)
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
                                // HImage holds unmanaged image memory, so the old planes are
                                // disposed before the list is rebuilt.
                                if (SpaceImages != null && SpaceImages.Count > 0)
                                {
                                    for (int i = 0; i < SpaceImages.Count; i++)
                                    {
                                        SpaceImages[i]?.Dispose();
                                        SpaceImages[i] = null;
                                    }
                                    SpaceImages.Clear();
                                }
                                SpaceImages = new List<HImage>();
                                // A clone goes into slot 0, so disposing the planes later never
                                // disposes the crop held in CropImages.
                                HImage tmpImg = CropImages[CurPos][currChannelID].Clone();

                                SpaceImages.Add(tmpImg);

                                HImage rImage, gImage, bImage, grayImage, hueImage, sImage, vImage;
                                // Decompose3 returns the red plane and hands back green and blue
                                // as out parameters. TransFromRgb with "hsv" likewise returns H
                                // and gives S and V as out parameters, so hueImage is the hue plane.
                                rImage = tmpImg.Decompose3(out gImage, out bImage);
                                //灰度图
                                grayImage = rImage.Rgb3ToGray(gImage, bImage);
                                //彩色图转换为H、S、V分量
                                hueImage = rImage.TransFromRgb(gImage, bImage, out sImage, out vImage, "hsv");

                                // The order here must match the combo entries: gray, R, G, B, H,
                                // S, V at indices 1 to 7.
                                SpaceImages.Add(grayImage);
                                SpaceImages.Add(rImage);
                                SpaceImages.Add(gImage);
                                SpaceImages.Add(bImage);
                                SpaceImages.Add(hueImage);
                                SpaceImages.Add(sImage);
                                SpaceImages.Add(vImage);
                                // Selecting index 0 makes the original crop the plane that
                                // segmentation uses.
                                cbSpace.SelectedIndex = 0;
                            }
                            else
                            {
                                cbSpace.Items.Clear();
                                cbSpace.Items.Add("原图");
                                // Rebuilds only after a position change; otherwise SpaceImages
                                // keeps the planes it already held.
                                if (isUpdateImageShow)
                                {
                                    if (SpaceImages != null && SpaceImages.Count > 0)
                                    {
                                        for (int i = 0; i < SpaceImages.Count; i++)
                                        {
                                            SpaceImages[i]?.Dispose();
                                            SpaceImages[i] = null;
                                        }
                                        SpaceImages.Clear();
                                    }
                                    SpaceImages = new List<HImage>();
                                    SpaceImages.Add(CropImages[CurPos][currChannelID].Clone());
                                    isUpdateImageShow = false;
                                }



                                cbSpace.SelectedIndex = 0;
                            }

                            CurrImg?.Dispose();
                            CurrImg = CropImages[CurPos][currChannelID].Clone();
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                AppLog.Error("PanelModel RefreshChannel error:" + ex.ToString());
            }

        }

        #region 模板选择以及训练

        //模板选择
        private void bnImage_Click(object sender, EventArgs e)
        {
            // Accepts shots named either as three dash-separated parts, with the 1-based channel
            // in the middle, or as two parts with the channel before the extension. Every
            // channel's file must exist in the same folder before the chosen shot is loaded.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = true;
            fileDialog.Title = "请选择文件";
            fileDialog.Filter = "*.bmp|";      //设置要选择的文件的类型

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    _HWin.CanMove = false;
                    string s = fileDialog.FileName;
                    string path = Path.GetDirectoryName(s);
                    string filename = Path.GetFileName(s);
                    // For example "P1-2-005.bmp" splits into "P1", "2" and "005.bmp", so the
                    // channel is 2.
                    string[] spStrings = filename.Split('-');
                    if (spStrings.Length == 3)
                    {
                        // A non-numeric channel throws a FormatException, which the catch below
                        // shows in an error box.
                        int channel = int.Parse(spStrings[1]);
                        if (channel > CurrProduct.GetPos(CurPos).ChannelCount)
                        {
                            AppUtil.ShowErrorBox("通道数不正确！");
                            return;
                        }
                        else
                        {
                            string allNameString = "";
                            for (int i = 0; i < spStrings.Length - 1; i++)
                            {
                                allNameString += spStrings[i] + "-";
                            }
                            bool isRight = true;
                            filePaths = new List<string>();
                            // With two channels the expected files are P1-1-005.bmp and
                            // P1-2-005.bmp. The search stops at the first missing file, so
                            // filePaths then ends with the missing path.
                            for (int i = 0; i < cbChannels.Items.Count; i++)
                            {
                                filePaths.Add(path + "\\" + spStrings[0] + "-" + (i + 1) + "-" + spStrings[2]);
                                if (!File.Exists(path + "\\" + spStrings[0] + "-" + (i + 1) + "-" + spStrings[2]))
                                {
                                    isRight = false;
                                    break;
                                }
                            }

                            if (isRight)
                            {
                                // The channel is selected first: its handler shows the stored
                                // crop, which the loaded shot then replaces.
                                cbChannels.SelectedIndex = channel - 1;
                                CurrImg?.Dispose();
                                CurrImg = new HImage();
                                CurrImg.ReadImage(s);

                                _HWin.SetHImage(CurrImg, true, false);
                                bnCrop.Enabled = true;
                            }
                            else
                            {
                                AppUtil.ShowErrorBox("有通道照片不存在！");
                            }

                        }
                    }
                    else if (spStrings.Length == 2)
                    {
                        // For "P1-2.bmp" the parts are "P1" and "2.bmp", which gives type "bmp"
                        // and channel 2; with two channels the expected files are P1-1.bmp and
                        // P1-2.bmp.
                        string filetype = spStrings[1].Split('.')[1];
                        int channel = int.Parse(spStrings[1].Split('.')[0]);
                        if (channel > CurrProduct.GetPos(CurPos).ChannelCount)
                        {

                            AppUtil.ShowErrorBox("通道数不正确！");
                            return;
                        }
                        else
                        {
                            bool isRight = true;
                            filePaths = new List<string>();
                            for (int i = 0; i < cbChannels.Items.Count; i++)
                            {
                                filePaths.Add(path + "\\" + spStrings[0] + "-" + (i + 1) + "." + filetype);
                                if (!File.Exists(filePaths[i]))
                                {
                                    isRight = false;
                                    break;
                                }
                            }

                            if (isRight)
                            {
                                // As in the three-part case, the channel is selected before the
                                // loaded shot replaces what its handler displayed.
                                cbChannels.SelectedIndex = channel - 1;
                                CurrImg?.Dispose();
                                CurrImg = new HImage();
                                CurrImg.ReadImage(s);

                                _HWin.SetHImage(CurrImg, true, false);
                                // Cropping is allowed only once a complete set of channel shots
                                // has been found.
                                bnCrop.Enabled = true;
                            }
                            else
                            {
                                AppUtil.ShowErrorBox("有通道照片不存在！");
                            }
                        }
                    }
                    else
                    {
                        // Reached for any name with one dash-separated part, or with four or more.
                        AppUtil.ShowErrorBox("文件名称格式不正确！请按照格式“工位-光源-序号.bmp”保存");
                    }
                }
                catch (Exception ex)
                {
                    AppUtil.ShowErrorBox(ex.ToString());
                }
            }
        }
        #endregion
    }
}
