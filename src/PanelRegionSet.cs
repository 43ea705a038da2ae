/*
 * Builds a region editor for one product's inspection areas. The user picks positions and channels
 * from combo boxes, and the image window _HWin raises mouse events that grow, paint, erase,
 * translate or mask a candidate segmentation. SegRegions is the working result shared by every
 * editing tool; it is kept split into connected components, with Areas, Rows and Cols holding each
 * component's area and center. ProcSubRegion is a brush-built mask that is subtracted from
 * threshold results. ProductFileManager delivers crop images and saved regions; each delivery is
 * marshalled onto the UI thread and rebuilds either the position (InitPos, which then selects a
 * channel) or the region tree (InitRegion). A 20 ms timer compares the check boxes of both trees
 * with cached lists, and saving writes the pose, CAD and scale fields back into the product and
 * persists the configuration.
 */
using HalconDotNet;
using Sense.Algorithm.Chip.UI;
using Sense.Util;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Sense.Algorithm.Chip
{
    public partial class PanelRegionSet : UserControl
    {
        /// <summary>
        /// Image window hosting the display; its mouse events drive the editing tools below, and
        /// every result is drawn through it.
        /// </summary>
        private FormSuperRender _HWin;
        /// <summary>
        /// Crop images keyed by int; each ProductFileManager delivery replaces the whole
        /// dictionary.
        /// </summary>
        private Dictionary<int, List<HImage>> CropImages;

        /// <summary>
        /// Looked up from the configuration on every access, so it follows AppCfg.Cfg.setProductID;
        /// it may be null, which the constructor, InitProduct and InitRegion check.
        /// </summary>
        public ProductInfo CurrProduct {
            get { return AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID); }
        }

        private List<string> sChannel = new List<string>();

        private ProductInfo _CurrProduct;
        private List<string> filePaths = new List<string>();
        /// <summary>
        /// One-based position number; cbPos index 0 is position 1.
        /// </summary>
        private int CurPos = 1;

        /// <summary>
        /// Images indexed by cbSpace.SelectedIndex; thresholding, the magic wand and RefreshSpace
        /// all read the entry at the selected index.
        /// </summary>
        private List<HImage> SpaceImages = new List<HImage>();

        /// <summary>
        /// Gates SegRegion: while false, threshold spinner changes do nothing.
        /// </summary>
        bool drawRegion;
        /// <summary>
        /// Index of the channel being edited. It indexes MulRegions, the per-channel pose lists and
        /// the CAD lists, and InitPos clamps it to the position's channel count.
        /// </summary>
        int currChannelID;
        int forceChannelID;
        /// <summary>
        /// Saved regions in the same order as the current channel's MulRegions entries; index i
        /// labels and draws tree node i.
        /// </summary>
        private List<HRegion> SavedRegions;
        /// <summary>
        /// Per-channel index of the region node to reselect whenever the tree is rebuilt.
        /// </summary>
        private List<int> currRegionIDs;

        private HRegion PreRegion;
        /// <summary>
        /// Working segmentation shared by all tools, kept as connected components.
        /// </summary>
        private HRegion SegRegions;
        private HRegion NewSegRegions;
        /// <summary>
        /// Area and center of each SegRegions component, recomputed after every edit.
        /// </summary>
        private HTuple Rows, Cols, Areas;
        /// <summary>
        /// Last seen check state of each tvProcRegions node, compared by the timer.
        /// </summary>
        private List<bool> Checks;
        /// <summary>
        /// Last seen check state of each tvRegions node; InitRegion resets it to one false entry
        /// per node.
        /// </summary>
        private List<bool> RegionChecks;

        private bool isRegionUpdate = true;
        private bool isRegionUpdateShow = false;
        private System.Windows.Forms.Timer tkCheckChanged;

        /// <summary>
        /// Native shape-matching entry point. String arguments are marshalled as ANSI, the
        /// DllImport default, and the number of results comes back through result_numbers.
        /// </summary>
        [DllImport(@"match_dll\shape_based_matching_test.dll", EntryPoint = "shape_match")]
        public static extern IntPtr shape_match(
                                                            string mode,             // 工作模式
                                                            IntPtr img_arr,            // 用于创建模型的图像
                                                            int width, int height,    //用于创建模型的图像的宽高
                                                            string template_path,      // 读取模型的路径
                                                            string template_save_path, // 保存模型的路径
                                                            float angle_min,     // 角度搜索范围
                                                            float angle_max,
                                                            float weak_thresh,  // 缩小采样时的阈值
                                                            float strong_thresh, // 对缩小采样后的图进行匹配时的阈值
                                                            int duplicate_removal_mode, // 理论上可以有多个相同的匹配目标,有4种选择
                                                            float match_threshold,      // 进行图像匹配最终的阈值
                                                            float nms_score_thresh,     // 非最大值抑制阈值
                                                            float nms_thresh,           // 非最大值抑制阈值
                                                            string output, // 输出结果
                                                            bool visualization,  // 是否进行绘图
                                                            ref int result_numbers
                                                        );

        private HRegion addsubRegion;
        /// <summary>
        /// Brush-built exclusion mask: OnSubDown adds or removes strokes, SegRegion subtracts it
        /// from threshold results, and the tools draw it in magenta.
        /// </summary>
        private HRegion ProcSubRegion;
        List<int> modelCount;
        /// <summary>
        /// One list of .shm file names per channel, filled in the constructor.
        /// </summary>
        List<List<string>> ShapeFiles = new List<List<string>>();

        private IContainer components = null;
        private UIPanel uiPanel1;
        private TableLayoutPanel tableLayoutAll;
        private UIPanel pnUp;
        private UISymbolButton bnSetModel;
        private UITabControl tabChannels;
        private TabPage tabPage8;
        private TabPage tabPage9;
        private UIButton bnDelete;
        private UIButton bnAddPreRegion;
        private UIButton bnProcSeleRegion;
        private UIButton bnRefresh;
        private UIButton bnAddRegion;
        private UITabControl uiTabControl1;
        private TabPage tabPage1;
        private UIButton bnRead;
        private UICheckBox ckRect;
        private UITextBox txtPaintRadius;
        private UIButton bnPaint;
        private UITextBox txtReduceCircleRadius;
        private UIButton bnReduce;
        private UIIntegerUpDown txtThreUp;
        private UIIntegerUpDown txtThreDown;
        private UILabel lblThreDown;
        private UILabel lblThreUp;
        private TabPage tabPage3;
        private UIButton bnAnyRegion;
        private UITextBox txtSimilarity;
        private UILabel lblSimilarity;
        private UIButton bnMagic;
        private TabPage tabPage7;
        private UISymbolButton bnSub;
        private UISymbolButton bnAdd;
        private UIRadioButton rdCircle;
        private UIRadioButton rdRect;
        private UIButton bnDrawRegion;
        private UIPanel pnRight;
        private UITextBox txtDila;
        private UITextBox txtEroInner;
        private UITextBox txtFill;
        private UITextBox txtEroOuter;
        private UITextBox txtSmooth;
        private UICheckBox ckFillReverse;
        private UICheckBox ckSMReverse;
        private UICheckBox ckDilaReverse;
        private UICheckBox ckEroReverse;
        private UICheckBox ckFIll;
        private UICheckBox ckEroInner;
        private UIButton bnSaveRegion;
        private UITreeView tvProcRegions;
        private UIButton bnAddProcRegions;
        private UICheckBox ckSmooth;
        private UICheckBox ckFillArea;
        private UICheckBox ckDila;
        private UICheckBox ckEroOuter;
        private UIButton bnSave;
        private UITreeView tvRegions;
        private UIButton bnImport;
        private UILabel lblCol;
        private UITextBox txtCol;
        private UILabel lblRow;
        private UITextBox txtRow;
        private UILabel lblAngle;
        private UITextBox txtAngle;
        private UIButton bnCalCenter;
        private UIToolTip tt;
        private UIButton bnCheck;
        private UICheckBox ckShowMatchLocal;
        private UIRadioButton rdLine;
        private UIButton bnReduceRegion;
        private UIRadioButton rbSub;
        private UIRadioButton rbAdd;
        private UIRadioButton rdRect2;
        private UIButton bnDrawManual;
        private UILabel uiLabel1;
        private UIComboBox cbSpace;
        private UIButton bnLDModel;
        private UIButton bnDeformModel;
        private UILabel uiLabel6;
        private UIComboBox cbPos;
        private UIButton bnRegionTranslate;
        private UIIntegerUpDown txtAreaUp;
        private UIIntegerUpDown txtAreaDown;
        private UILabel uiLabel2;
        private UILabel uiLabel3;
        private UIButton bnMatchSeg;
        private UICheckBox ckAllCheck;
        private UITabControl tabModels;
        private TabPage tabPage2;
        private TabPage tabPage4;
        private UIPanel uiPanel2;
        private UICheckBox ckUnion;
        private UICheckBox ckCircleRect;
        private UIButton bnReadCad;
        private UILabel uiLabel4;
        private UITextBox txtChangeAngle;
        private UITextBox txtChangeCol;
        private UITextBox txtChangeRow;
        private UILabel uiLabel5;
        private UILabel uiLabel7;
        private UIButton bnCadSub;
        private UITextBox txtScaleY;
        private UITextBox txtScaleX;
        private UILabel uiLabel8;
        private UILabel uiLabel9;
        private UICheckBox ckWindow;
        private UILabel uiLabel10;
        private UIComboBox cbChannels;

        public PanelRegionSet()
        {
            DoubleBuffered = true;
            // This static switch turns off the cross-thread access check for all controls in the
            // process, not only for this panel.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The designer controls must exist before the tooltips, handlers and layout code below
            // touch them.
            InitializeComponent();
            tabChannels.Tag = 1;

            _HWin = new FormSuperRender();
            _HWin.Dock = DockStyle.Fill;
            _HWin.Margin = new Padding(1);
            // Wires the window's mouse events to the tool handlers below; each handler updates
            // SegRegions or ProcSubRegion and redraws.
            _HWin.MagicDown += this.OnMagicDown;
            _HWin.ReduceDown += OnReduceDown;
            _HWin.PaintUp += _HWin_PaintUp;
            _HWin.PaintEvent += _HWin_Paint;
            _HWin.SubDown += OnSubDown;
            _HWin.DrawUp += OnDrawMouseUp;
            _HWin.TranslateEvent += _HWin_Translate;
            tt.SetToolTip(txtRow, "调大——上移", "Contoso", 61530, 32, UIColor.Blue);
            tt.SetToolTip(txtCol, "调大——左移", "Contoso", 61530, 32, UIColor.Blue);
            tt.SetToolTip(txtAngle, "调大——顺时针", "Contoso", 61530, 32, UIColor.Blue);
            tt.SetToolTip(lblRow, "调大——上移", "Contoso", 61530, 32, UIColor.Blue);
            tt.SetToolTip(lblCol, "调大——左移", "Contoso", 61530, 32, UIColor.Blue);
            tt.SetToolTip(lblAngle, "调大——顺时针", "Contoso", 61530, 32, UIColor.Blue);
            _HWin.DefaultShowRegionType = ShowRegionType.TransRegion;
            _HWin.imgChannel = 1;
            CropImages = new Dictionary<int, List<HImage>>();
            SpaceImages = new List<HImage>();
            // The window goes into column 0, row 1 of the layout table.
            this.tableLayoutAll.Controls.Add(_HWin);
            this.tableLayoutAll.SetCellPosition(_HWin, new TableLayoutPanelCellPosition(0, 1));

            tvProcRegions.Nodes.Clear();
            // ShapeFiles holds one list of shape-model file names per channel of the first
            // position, because CurPos is still 1 when this runs. Without a product it stays empty
            // and InitProduct below reports it.
            for (int i = 0; CurrProduct != null && i < CurrProduct.GetPos(CurPos).ChannelCount; i++)
            {
                List<string> names = new List<string>();
                ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                // 97 is ASCII 'a', so channel 0 gives 'a' and channel 1 gives 'b'. Channel 0
                // yields small_a.shm followed by small0_a.shm through small4_a.shm, six names in
                // all.
                byte[] byteArray = new byte[1] { (byte)(97 + i) };
                string channelStr = asciiEncoding.GetString(byteArray);
                names.Add("small_" + channelStr + ".shm");
                for (int j = 0; j < 5; j++)
                {
                    names.Add("small" + j + "_" + channelStr + ".shm");
                }
                ShapeFiles.Add(names);
            }

            txtThreDown.ValueChanged += txtThreDown_ValueChanged;
            txtThreUp.ValueChanged += txtThreUp_ValueChanged;


            // Polls both trees every 20 ms. Tick is attached after Start, but no tick can run
            // before the constructor returns to the message loop.
            tkCheckChanged = new System.Windows.Forms.Timer();
            tkCheckChanged.Interval = 20;
            tkCheckChanged.Enabled = true;
            tkCheckChanged.Start();
            tkCheckChanged.Tick += tkCheckChanged_Tick;


            // An empty list makes the timer skip its tree, because the timer only compares indexes
            // that the list already has.
            Checks = new List<bool>();
            RegionChecks = new List<bool>();
            currChannelID = 0;
            // This only fills cbPos; the first position is loaded when crop images arrive in
            // OnRegionImageChanged.
            InitProduct();



            // The image handler is attached before the read starts, so the read's result can reach
            // OnRegionImageChanged.
            ProductFileManager.Instance.RegionImageChanged += OnRegionImageChanged;
            ProductFileManager.Instance.ReadRegionImageAsync();
            ProductFileManager.Instance.RegionChanged += OnRegionChanged;
        }

        /// <summary>
        /// Deliveries may come from another thread; Invoke reruns this method on the UI thread and
        /// waits for it to finish.
        /// </summary>
        private void OnRegionChanged(List<HRegion> savedRegions)
        {
            if(InvokeRequired)
                Invoke(new Action(()=> OnRegionChanged(savedRegions)));
            else
            {
                // The list is taken as given and indexed by region order; InitRegion then relabels
                // the tree from it.
                SavedRegions = savedRegions;
                InitRegion();
            }
        }

        /// <summary>
        /// Receives ProductFileManager's crop images and marshals to the UI thread the same way
        /// OnRegionChanged does.
        /// </summary>
        private void OnRegionImageChanged(Dictionary<int, List<HImage>> cropImages)
        {
            if (InvokeRequired)
                Invoke(new Action(() => OnRegionImageChanged(cropImages)));
            else
            {
                CropImages = cropImages;
                // Setting the index raises cbPos_SelectedIndexChanged, which rebuilds the position
                // from the new crop images. If the index is unchanged, WinForms raises no event,
                // so the position is rebuilt directly.
                if (cbPos.SelectedIndex == CurPos - 1) InitPos(); else
                cbPos.SelectedIndex = CurPos - 1; 
            }
        }

        private void RefreshSpace()
        {
            // Skips an unselected box (index -1), an index beyond the loaded images or a null
            // slot, leaving the current picture in place.
            if (cbSpace.SelectedIndex >= 0 && SpaceImages.Count > cbSpace.SelectedIndex && SpaceImages[cbSpace.SelectedIndex] != null)
            {
                _HWin.SetHImage(SpaceImages[cbSpace.SelectedIndex]);
            }
        }

        private void cbSpace_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshSpace();
        }


        /// <summary>
        /// The window hands back the moved region. It replaces SegRegions outright and is split
        /// into components again so Areas, Rows and Cols match it.
        /// </summary>
        private void _HWin_Translate(HRegion roi)
        {
            SegRegions = roi;
            if (SegRegions != null)
            {
                SegRegions = SegRegions.Connection();
                Areas = SegRegions.AreaCenter(out Rows, out Cols);
                _HWin.DispObj(SegRegions, true);
            }
            // The move button is re-enabled and the message is shown even when no region came
            // back.
            bnRegionTranslate.Enabled = true;
            if (SegRegions != null && SegRegions.Area > 0)
            {
                this.bnAddProcRegions.Enabled = true;
            }
            AppUtil.ShowInfoBox("区域移动修改成功！");
        }

        /// <summary>
        /// Runs when a paint stroke ends and re-enables the brush tools.
        /// </summary>
        private void _HWin_PaintUp()
        {
            bnPaint.Enabled = true;
            if (SegRegions != null && SegRegions.Area > 0)
            {
                this.bnAddProcRegions.Enabled = true;
            }
            bnReduce.Enabled = true;
            bnReduceRegion.Enabled = true;
        }

        /// <summary>
        /// Merges one paint stroke into SegRegions. Union1 collapses the components into one
        /// region, Union2 adds the stroke, the second Union1 keeps it a single region, and
        /// Connection splits it again, so a stroke bridging two pieces fuses them. Nothing happens
        /// while SegRegions is null.
        /// </summary>
        private void _HWin_Paint(HRegion roi)
        {
            if (SegRegions != null)
            {
                SegRegions = SegRegions.Union1();
                SegRegions =  SegRegions.Union2(roi);
                SegRegions =  SegRegions.Union1();
                SegRegions = SegRegions.Connection();
                Areas = SegRegions.AreaCenter(out Rows, out Cols);
                _HWin.DispObj(SegRegions, true);
            }
        }

        /// <summary>
        /// Edits the exclusion mask at the clicked pixel; the mask is created empty on first use.
        /// </summary>
        private void OnSubDown(int row, int col)
        {
            try
            {
                if (ProcSubRegion == null)
                {
                    ProcSubRegion = new HRegion();
                    ProcSubRegion.GenEmptyRegion();
                }
                HRegion brush = new HRegion();
                brush.GenEmptyRegion();
                // With ckRect checked, GenRectangle2 at angle 0 takes the radius as both half
                // lengths, so radius 10 gives a 20 by 20 square centered on the click; otherwise
                // the brush is a circle of that radius.
                if (ckRect.Checked)
                    brush.GenRectangle2(row, col, 0, txtReduceCircleRadius.DoubleValue, txtReduceCircleRadius.DoubleValue);
                else
                    brush.GenCircle(row, col, txtReduceCircleRadius.DoubleValue);

                // rbAdd grows the mask; otherwise the brush is cut out of it.
                if (rbAdd.Checked)
                    ProcSubRegion = ProcSubRegion.Union2(brush);
                else
                    ProcSubRegion = ProcSubRegion.Difference(brush);
                _HWin.SetColor("magenta");
                _HWin.DispObj(ProcSubRegion, true, true, true);
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
            }
        }

        /// <summary>
        /// Erases the brush from SegRegions, then drops components outside the area bounds; clicks
        /// made before any segmentation exists do nothing.
        /// </summary>
        private void OnReduceDown(int row, int col)
        {
            try
            {
                if (SegRegions != null)
                {
                    HRegion brush = new HRegion();
                    brush.GenEmptyRegion();
                    if (ckRect.Checked)
                        brush.GenRectangle2(row, col, 0, txtReduceCircleRadius.DoubleValue, txtReduceCircleRadius.DoubleValue);
                    else
                        brush.GenCircle(row, col, txtReduceCircleRadius.DoubleValue);

                    SegRegions = SegRegions.Difference(brush);
                    SegRegions = SegRegions.SelectShape("area", "and", txtAreaDown.Value, txtAreaUp.Value);
                    Areas = SegRegions.AreaCenter(out Rows, out Cols);
                    // Redraws only if a component survives; if the erase removed them all, the
                    // window is not redrawn.
                    if (Areas.TupleLength() > 0)
                    {
                        bnAddProcRegions.Enabled = true;
                        _HWin.DispObj(SegRegions, true);
                        _HWin.SetColor("yellow");
                        // The brush is drawn in yellow directly onto the HALCON window, over the
                        // segmentation just shown.
                        _HWin.HWin.HalconWindow.DispObj(brush);
                        if (ProcSubRegion != null)
                        {
                            _HWin.SetColor("magenta");
                            _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                            _HWin.HWin.HalconWindow.SetColored(12);
                        }
                        _HWin.HWin.HalconWindow.SetColored(12);
                    }
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
            }
        }

        /// <summary>
        /// Magic-wand tool: a press grows a region from the clicked seed, and a release (isUp) only
        /// restores the cursor and the button.
        /// </summary>
        private void OnMagicDown(int row, int col, bool isUp = false)
        {
            try
            {
                if (!isUp)
                {
                    if (SpaceImages[cbSpace.SelectedIndex] != null)
                    {
                        // Region growing from the seed uses txtSimilarity as the gray-value
                        // tolerance and 50 as the minimum region size. The result is split into
                        // components before ProcRegion and the area filter.
                        SegRegions = SpaceImages[cbSpace.SelectedIndex].RegiongrowingMean(row, col, txtSimilarity.DoubleValue, 50);
                        SegRegions = SegRegions.Connection();
                        ProcRegion(ref SegRegions);
                        SegRegions = SegRegions.SelectShape("area", "and", txtAreaDown.Value, txtAreaUp.Value);
                        Areas = SegRegions.AreaCenter(out Rows, out Cols);
                        if (Areas.TupleLength() > 0)
                        {
                            this.bnAddProcRegions.Enabled = true;
                            _HWin.DispObj(SegRegions, true, false, false);
                            if (ProcSubRegion != null)
                            {
                                _HWin.SetColor("magenta");
                                _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                                _HWin.HWin.HalconWindow.SetColored(12);
                            }
                        }
                    }
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    bnMagic.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
            }
        }

        /// <summary>
        /// Each threshold spinner change reruns the whole segmentation.
        /// </summary>
        void txtThreUp_ValueChanged(object sender, int value)
        {
            SegRegion();
        }

        void txtThreDown_ValueChanged(object sender, int value)
        {
            SegRegion();
        }

        /// <summary>
        /// Builds SegRegions from the selected space image by gray-value thresholding. The order
        /// is: threshold, subtract ProcSubRegion, split into components, filter by area, run
        /// ProcRegion, then filter by area again so ProcRegion's output is held to the same bounds.
        /// </summary>
        private void SegRegion()
        {
            if (!drawRegion)
                return;
            try
            {
                double minthre = txtThreDown.Value;
                double maxthre = txtThreUp.Value;

                // An empty or inverted band stops here; with down 100 and up 100, nothing is
                // segmented and the previous result stays.
                if (maxthre <= minthre)
                    return;

                if (SpaceImages[cbSpace.SelectedIndex] != null)
                {
                    SegRegions = SpaceImages[cbSpace.SelectedIndex].Threshold(minthre, maxthre);
                    if (ProcSubRegion != null)
                    {
                        SegRegions = SegRegions.Difference(ProcSubRegion);
                    }
                    SegRegions = SegRegions.Connection();
                    SegRegions = SegRegions.SelectShape("area", "and", txtAreaDown.Value, txtAreaUp.Value);
                    ProcRegion(ref SegRegions);

                    SegRegions = SegRegions.SelectShape("area", "and", txtAreaDown.Value, txtAreaUp.Value);
                    Areas = SegRegions.AreaCenter(out Rows, out Cols);
                    if (Areas.TupleLength() > 0)
                    {
                        bnAddProcRegions.Enabled = true;
                        _HWin.DispObj(SegRegions, true);
                        if (ProcSubRegion != null)
                        {
                            _HWin.SetColor("magenta");
                            _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                            _HWin.HWin.HalconWindow.SetColored(12);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The details go to the log, and the user sees only a generic message.
                AppLog.Error(ex.ToString());
                AppUtil.ShowErrorBox("分割区域出错，请检查参数");
            }
        }

        #region Init
        /// <summary>
        /// Each tick handles at most one changed node per tree. The first mismatch updates its
        /// cached state and triggers a redraw; further changes wait for later ticks, 20 ms apart.
        /// </summary>
        void tkCheckChanged_Tick(object sender, EventArgs e)
        {
            if(tvProcRegions.Nodes.Count > 0)
            {
                for (int i = 0; i < tvProcRegions.Nodes.Count; i++)
                {
                    if (Checks.Count > i && tvProcRegions.Nodes[i].Checked != Checks[i])
                    {
                        Checks[i] = tvProcRegions.Nodes[i].Checked;
                        CheckChange();
                        break;
                    }
                }
            }

            if (tvRegions.Nodes.Count > 0)
            {
                for (int i = 0; i < tvRegions.Nodes.Count; i++)
                {
                    if (RegionChecks.Count > i && tvRegions.Nodes[i].Checked != RegionChecks[i])
                    {
                        RegionChecks[i] = tvRegions.Nodes[i].Checked;
                        RegionCheckChange();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the saved regions of all checked nodes; a node without a loaded region adds
        /// nothing.
        /// </summary>
        private void RegionCheckChange()
        {
            HRegion checkedRegions = new HRegion();
            checkedRegions.GenEmptyRegion();
            for (int i = 0; i < tvRegions.Nodes.Count; i++)
            {
                if (tvRegions.Nodes[i].Checked)
                {
                    if (SavedRegions.Count > i && SavedRegions[i] != null)
                        checkedRegions = checkedRegions.ConcatObj(SavedRegions[i]);
                }
            }
            // Keeps regions with an area from 1 to 99999999, so empty regions are dropped before
            // display.
            checkedRegions = checkedRegions.SelectShape("area", "and", 1, 99999999);
            _HWin.DispObj(checkedRegions, true);
        }

        private void cbPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Positions are one-based; index 2 selects position 3.
            CurPos = cbPos.SelectedIndex + 1;
            isRegionUpdate = true;
            InitPos();
        }

        private void InitPos()
        {
            var pos = CurrProduct.GetPos(CurPos);
            // A channel this position lacks (chosen at a position with more channels) falls back
            // to its last one, as on the chip and mark pages.
            currChannelID = Math.Min(currChannelID, pos.ChannelCount - 1);
            // The handler is detached so that clearing and refilling the items loads no channel
            // halfway; it is reattached below before the final selection.
            cbChannels.SelectedIndexChanged -= cbChannels_SelectedIndexChanged;
            sChannel.Clear();
            tvProcRegions.Nodes.Clear();
            cbChannels.Items.Clear();
            bool isFirstLoad = false;
            // currRegionIDs is created only once, on the first position load, with one zero entry
            // per channel. Later position switches keep the remembered selections and add an entry
            // for each channel the first position did not have.
            if(currRegionIDs == null)
            {
                currRegionIDs = new List<int>();
                isFirstLoad = true;
            }
            for (int i = 0; i < pos.ChannelCount; i++)
            {
                // Each channel still lacking a region model pose gets one appended, copied from
                // the position's model pose at currChannelID. Multi-model positions store a list
                // per channel that starts with one pose; single-model positions store one value.
                // With 3 channels and 1 stored pose, two are appended.
                if (pos.MulShapeModel)
                {
                    if (pos.MulRegionModelRows.Count < pos.ChannelCount)
                    {
                        List<double> row = new List<double>();
                        row.Add(pos.ModelRows[currChannelID]);
                        pos.MulRegionModelRows.Add(row);
                        List<double> col = new List<double>();
                        col.Add(pos.ModelCols[currChannelID]);
                        pos.MulRegionModelCols.Add(col);
                        List<double> angle = new List<double>();
                        angle.Add(pos.ModelAngles[currChannelID]);
                        pos.MulRegionModelAngles.Add(angle);
                    }
                }
                else
                {
                    if (CurrProduct.GetPos(CurPos).RegionModelRows.Count < CurrProduct.GetPos(CurPos).ChannelCount)
                    {
                        CurrProduct.GetPos(CurPos).RegionModelRows.Add(CurrProduct.GetPos(CurPos).ModelRows[currChannelID]);
                        CurrProduct.GetPos(CurPos).RegionModelCols.Add(CurrProduct.GetPos(CurPos).ModelCols[currChannelID]);
                        CurrProduct.GetPos(CurPos).RegionModelAngles.Add(CurrProduct.GetPos(CurPos).ModelAngles[currChannelID]);
                    }
                }
                // Items are labelled 通道1, 通道2 and so on, so item i is channel i.
                cbChannels.Items.Add("通道" + (i + 1));
                if(isFirstLoad || currRegionIDs.Count <= i)
                {
                    currRegionIDs.Add(0);
                }
            }
            cbChannels.SelectedIndexChanged += cbChannels_SelectedIndexChanged;
            if (cbChannels.Items.Count > 0)
            {
                // Setting SelectedIndex raises cbChannels_SelectedIndexChanged, which loads the
                // channel. currChannelID was brought below the new item count above.
                cbChannels.SelectedIndex = currChannelID;
            }
        }

        /// <summary>
        /// Fills cbPos with one item per position and returns true; with no current product it
        /// shows an error and returns false. The change handler is detached while the items are
        /// rebuilt, so no position is loaded here.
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
                }
                cbPos.SelectedIndexChanged += cbPos_SelectedIndexChanged;
                return true;
            }
            else
            {
                AppUtil.ShowErrorBox("当前产品信息为空！");
                return false;
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// Marks the current product as the model product; the confirmation appears only when the
        /// configuration was written.
        /// </summary>
        private void bnSetModel_Click(object sender, EventArgs e)
        {
            AppCfg.Cfg.modelProductID = CurrProduct.id;
            if (AppCfg.Instance.SaveCfg())
            {
                AppUtil.ShowInfoBox("设置当选料型为模板料型成功，后续添加料型时按此料型内的参数复制！");
            }
        }

        /// <summary>
        /// Copies the pose, CAD offset and scale text boxes into the current position and channel,
        /// corrects the paint thresholds, then persists and reloads.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            ProductInfo pi = this.CurrProduct;
            // With several shape models, tabModels.SelectedIndex picks which model's entry in the
            // pose lists is written.
            if (pi.GetPos(CurPos).MulShapeModel)
            {
                pi.GetPos(CurPos).MulRegionModelRows[currChannelID][tabModels.SelectedIndex] = txtRow.DoubleValue;
                pi.GetPos(CurPos).MulRegionModelCols[currChannelID][tabModels.SelectedIndex] = txtCol.DoubleValue;
                pi.GetPos(CurPos).MulRegionModelAngles[currChannelID][tabModels.SelectedIndex] = txtAngle.DoubleValue;
            }
            else
            {
                pi.GetPos(CurPos).RegionModelRows[currChannelID] = txtRow.DoubleValue;
                pi.GetPos(CurPos).RegionModelCols[currChannelID] = txtCol.DoubleValue;
                pi.GetPos(CurPos).RegionModelAngles[currChannelID] = txtAngle.DoubleValue;
            }
            pi.GetPos(CurPos).CadRows[currChannelID] = txtChangeRow.DoubleValue;
            pi.GetPos(CurPos).CadCols[currChannelID] = txtChangeCol.DoubleValue;
            pi.GetPos(CurPos).CadAngles[currChannelID] = txtChangeAngle.DoubleValue;
            pi.GetPos(CurPos).ScaleX = txtScaleX.DoubleValue;
            pi.GetPos(CurPos).ScaleY = txtScaleY.DoubleValue;
            // Every region of every channel at this position gets a threshold band around
            // threpaint: thredown is forced below it and threup above it. With threpaint 100, a
            // thredown of 120 becomes 99 and a threup of 90 becomes 101; values already on the
            // right side are kept.
            foreach (var item in pi.GetPos(CurPos).MulRegions)
            {
                foreach (var region in item)
                {
                    var cb = region.CBZhuTiaoDefect;
                    if (!(cb.thredown < cb.threpaint))
                    {
                        cb.thredown = cb.threpaint - 1;
                    }
                    if (!(cb.threup > cb.threpaint))
                    {
                        cb.threup = cb.threpaint + 1;
                    }
                }
            }
            // Runs only after a successful save: BLL.CWP.Init receives the product and BLL.IsHost,
            // and the region tree is rebuilt from the stored values.
            if (AppCfg.Instance.SaveCfg())
            {
                AppUtil.ShowInfoBox("参数保存成功！");
                BLL.CWP.Init(CurrProduct,true,BLL.IsHost);
                InitRegion();
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds tvRegions for the current position and channel and loads the pose, CAD and
        /// scale fields into the text boxes. The body runs through SafeInvoke on the tree, and any
        /// exception is logged and shown.
        /// </summary>
        private void InitRegion()
        {
            try
            {
                tvRegions.SafeInvoke(() =>
                {
                    Console.WriteLine(Thread.CurrentThread.ManagedThreadId);
                    tvRegions.BeginUpdate();
                    // Mono selects another node while clearing, which would show a region midway.
                    tvRegions.AfterSelect -= tvRegions_AfterSelect;
                    tvRegions.Nodes.Clear();
                    tvRegions.AfterSelect += tvRegions_AfterSelect;
                    // One false is added per node below, so the timer treats fresh nodes as
                    // unchecked and only a user's tick counts as a change.
                    RegionChecks = new List<bool>();
                    if (CurrProduct != null)
                    {
                        if (currChannelID == -1)
                            return;
                        // The region list, the saved regions and the offset fields are all indexed
                        // by currChannelID, so this must run after currChannelID and CurPos are
                        // set. A region whose saved file has not been read (yet) shows as missing.
                        var regions = CurrProduct.GetPos(CurPos).MulRegions[currChannelID];
                        var path = CurrProduct.id.ToString() + "/Pos" + CurPos.ToString() + "/";
                        if (BLL.IsHost)
                        {
                            path = "AlgorithmConfig/" + CurrProduct.materialID + "/Pos" + CurPos.ToString() + "/";
                        }
                        for (int i = 0; i < regions.Count; i++)
                        {
                            // The label is 区域, the id, a dash and DefectName, plus a suffix: the
                            // area when the saved region is loaded, 文件缺失 when it is not, and 关闭
                            // when the region is disabled. For example, region 3 with 1520 pixels
                            // shows (1520) after its name.
                            string tabName = "区域" + regions[i].id.ToString() + "-" + regions[i].DefectName;
                            if (regions[i].enabled)
                            {
                                if (SavedRegions != null && SavedRegions.Count > i && SavedRegions[i] != null && SavedRegions[i].IsInitialized())
                                {
                                    tabName += "(" + SavedRegions[i].Area + ")";
                                }
                                else
                                {
                                    tabName += "(文件缺失)";
                                }
                            }
                            else
                            {
                                tabName += "(关闭)";
                            }

                            tvRegions.Nodes.Add(tabName);
                            RegionChecks.Add(false);
                        }

                        // Reselects the node remembered for this channel if it still exists;
                        // setting SelectedNode raises AfterSelect, which is attached again by this
                        // point.
                        if (currRegionIDs != null && currRegionIDs.Count > currChannelID && 
                            tvRegions.Nodes.Count > currRegionIDs[currChannelID])
                        {
                            var node = tvRegions.Nodes[currRegionIDs[currChannelID]];
                            tvRegions.SelectedNode = node;
                        }

                        if (CurrProduct.GetPos(CurPos).MulShapeModel)
                        {
                            // With no model tab selected (index -1), the first model's pose is
                            // shown.
                            if (tabModels.SelectedIndex < 0)
                            {
                                txtRow.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelRows[currChannelID][0];
                                txtCol.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelCols[currChannelID][0];
                                txtAngle.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelAngles[currChannelID][0];
                            }
                            else
                            {
                                txtRow.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelRows[currChannelID][tabModels.SelectedIndex];
                                txtCol.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelCols[currChannelID][tabModels.SelectedIndex];
                                txtAngle.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelAngles[currChannelID][tabModels.SelectedIndex];
                            }
                        }
                        else
                        {
                            txtRow.DoubleValue = CurrProduct.GetPos(CurPos).RegionModelRows[currChannelID];
                            txtCol.DoubleValue = CurrProduct.GetPos(CurPos).RegionModelCols[currChannelID];
                            txtAngle.DoubleValue = CurrProduct.GetPos(CurPos).RegionModelAngles[currChannelID];
                        }

                        // The CAD offsets are stored per channel, while the scale is one pair for
                        // the whole position.
                        txtChangeRow.DoubleValue = CurrProduct.GetPos(CurPos).CadRows[currChannelID];
                        txtChangeCol.DoubleValue = CurrProduct.GetPos(CurPos).CadCols[currChannelID];
                        txtChangeAngle.DoubleValue = CurrProduct.GetPos(CurPos).CadAngles[currChannelID];
                        txtScaleX.DoubleValue = CurrProduct.GetPos(CurPos).ScaleX;
                        txtScaleY.DoubleValue = CurrProduct.GetPos(CurPos).ScaleY;
                    }

                    tvRegions.EndUpdate();
                });
            }
            catch(Exception ex)
            {
                // EndUpdate is repeated here so that an exception inside the update does not leave
                // the tree frozen.
                tvRegions.EndUpdate();
                AppLog.Error(ex.ToString());
                AppUtil.ShowErrorBox("区域列表刷新出错：" + ex.Message);
            }
        }
    }
}
