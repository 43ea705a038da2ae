/*
 * Loads chip image sets, turns each set into an inspection command, sends commands to the BLL.CWP
 * engine one at a time or in bulk, and edits the region parameters of the current product. The
 * file, folder and import buttons go through CreateCmd, which stores commands in Cmds under a
 * "wafer|station|bigIndex" key and appends that key to ListImgIndex. Next, Current and Previous
 * move nImgIndex and call Process, which queues the command; OnInspectDone keeps the result and
 * ShowResult draws it in _HWin and fills lvDefects. For parameters, InitProduct rebuilds the
 * station list and channel tabs, and InitRegion fills the region tree for the selected channel.
 * Selecting a tree node binds that RegionInfo to a property grid, edits are written back into the
 * product, and bnSave checks thresholds and saves the configuration. CurPos (1-based),
 * currChannelID (0-based) and currRegionIDs are shared by all of these steps.
 */
using HalconDotNet;
using Sense.Algorithm.Chip.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SS = System.Windows.Forms.SplitterPanel;

namespace Sense.Algorithm.Chip
{
    public partial class PanelParamSet : UserControl
    {
        /// <summary>
        /// Path of the file last picked through the file button; CreateCmd works out the other
        /// channel files from it.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Command keys in browse order. Process looks up Cmds with ListImgIndex[nImgIndex], so
        /// every key in it should still exist in Cmds.
        /// </summary>
        private List<string> ListImgIndex;
        /// <summary>
        /// Position in ListImgIndex. A folder scan sets it to -1, so the first Next lands on 0;
        /// single loads set it to 0.
        /// </summary>
        private int nImgIndex;
        /// <summary>
        /// Render view made in the constructor and placed under the control strip; it shows images
        /// and results and can ask for reprocessing through ProcUp.
        /// </summary>
        public FormSuperRender _HWin;
        private bool drawRegion;
        private HRegion SegRegions;
        private HTuple Rows;
        private HTuple Cols;
        private HTuple Areas;
        /// <summary>
        /// Defect count table, built in InitLV, hosted on the tpDefect tab and refilled by
        /// ShowDefectCount.
        /// </summary>
        private ListViewEX lvDefects;
        /// <summary>
        /// Selected tree node index for each channel tab, one entry per channel, all 0 after
        /// InitProduct; InitRegion uses it to reselect the node when the tree is rebuilt.
        /// </summary>
        private List<int> currRegionIDs;
        private bool bShow = false;
        /// <summary>
        /// Commands keyed by CmdIndex; a new command with an existing key replaces the old one.
        /// </summary>
        private Dictionary<string, ICmd> Cmds = new Dictionary<string, ICmd>();
        private List<string> filePaths = new List<string>();

        [DllImport("match_dll\\shape_based_matching_test.dll", EntryPoint = "shape_match")]
        public static extern nint shape_match(string mode, nint img_arr, int width, int height, string template_path, string template_save_path, float angle_min, float angle_max, float weak_thresh, float strong_thresh, int duplicate_removal_mode, float match_threshold, float nms_score_thresh, float nms_thresh, string output, bool visualization, ref int result_numbers);

        /// <summary>
        /// Station number, counted from 1. The value 0 means unset, and InitProduct then picks
        /// station 1.
        /// </summary>
        private int CurPos = 0;
        /// <summary>
        /// Looked up in the configuration on every access, so each read sees whichever product
        /// setProductID names at that moment.
        /// </summary>
        private ProductInfo CurrProduct => AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID);
        public PanelParamSet()
        {
            // Times construction up to InitProduct; the elapsed milliseconds go into the log
            // below.
            var sw = Stopwatch.StartNew();
            DoubleBuffered = true;
            InitializeComponent();
            // tabChannels_SelectedIndexChanged only rebuilds the channel view when Tag is 1; any
            // other value skips one rebuild and sets it back to 1.
            tabChannels.Tag = 1;
            tabChannels.SelectedIndex = -1;
            // imgChannel 1 matches currChannelID 0, since the view numbers channels from 1.
            _HWin = new FormSuperRender
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(1),
                DefaultShowRegionType = ShowRegionType.DefectRegion,
                imgChannel = 1
            };
            // tableLayoutMain has a 200-pixel first row for pnUp; the view goes in the second row,
            // which takes the rest of the height.
            tableLayoutMain.Controls.Add(_HWin);
            tableLayoutMain.SetCellPosition(_HWin, new TableLayoutPanelCellPosition(0, 1));
            // The three combos get enum values in declaration order. Later code casts
            // SelectedIndex straight to the enum and back, which holds as long as each enum runs
            // 0, 1, 2, …
            cbSaveType.Items.Clear();
            foreach (SaveNGType sa in Enum.GetValues(typeof(SaveNGType)))
            {
                cbSaveType.Items.Add(sa);
            }
            cbSaveNGMode.Items.Clear();
            foreach (SaveNGMode sa in Enum.GetValues(typeof(SaveNGMode)))
            {
                cbSaveNGMode.Items.Add(sa);
            }
            cbPartten.Items.Clear();
            foreach (NGPartten p in Enum.GetValues(typeof(NGPartten)))
            {
                cbPartten.Items.Add(p);
            }
            // Builds the station list, channel tabs and region tree before the result table
            // exists.
            InitProduct();
            AppLog.Info($"PanelParamSet 构造完成，耗时:{sw.ElapsedMilliseconds}");
            InitLV();
            tpDefect.Controls.Add(lvDefects);
            currChannelID = 0;
            GI = null;
            _HWin.RefreshRegions();
            // Lets the render view trigger Process with a product of its own choosing.
            _HWin.ProcUp += _HWin_ProcUp;
        }
        /// <summary>
        /// Forwards the view's product to Process, which uses it instead of CurrProduct for the
        /// queued command.
        /// </summary>
        private void _HWin_ProcUp(ProductInfo product)
        {
            Process(product);
        }
        /// <summary>
        /// A 1×30 small image list makes each row 30 pixels high. The first column holds the region
        /// name and the rest carry numbered defect headings from 2 to 25.
        /// </summary>
        private void InitLV()
        {
            ImageList imglist1 = new ImageList();
            imglist1.ImageSize = new Size(1, 30);
            lvDefects = new ListViewEX();
            lvDefects.Dock = DockStyle.Fill;
            lvDefects.View = View.Details;
            lvDefects.OwnerDraw = true;
            lvDefects.FullRowSelect = true;
            // Charset 134 is the GDI code for the GB2312 Chinese character set.
            lvDefects.Font = new Font("宋体", 9.5f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lvDefects.HideSelection = false;
            lvDefects.GridLines = true;
            lvDefects.BackColor = Color.FromArgb(235, 243, 255);
            lvDefects.BorderStyle = BorderStyle.None;
            lvDefects.MultiSelect = false;
            lvDefects.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvDefects.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            lvDefects.Margin = new Padding(1);
            lvDefects.SmallImageList = imglist1;
            lvDefects.Columns.Add("区域描述", 140, HorizontalAlignment.Center);
            lvDefects.Columns.Add("2黑白点", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("3黑白点", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("4Finger多金", 120, HorizontalAlignment.Center);
            lvDefects.Columns.Add("5断开", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("6CBHuan", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("7CB主条", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("8Mesa缺失", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("9圈状", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("10Bin值", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("11PV残留", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("12跨区域", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("13多胞多晶", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("14暗断线", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("15晶粒错误", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("16划痕检测", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("17灰度", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("18尺寸测量", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("19LD偏移", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("20字符识别", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("21AI检测", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("22切割波浪线", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("23色差FFT", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("24抽色晶粒", 70, HorizontalAlignment.Center);
            lvDefects.Columns.Add("25大小边", 70, HorizontalAlignment.Center);
        }
        private List<string> sChannel = new List<string>();
        /// <summary>
        /// The combo index is 0-based and stations are 1-based. The view is refreshed for the new
        /// station before InitProduct rebuilds the tabs and tree.
        /// </summary>
        private void cbPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurPos = cbPos.SelectedIndex + 1;
            _HWin.CurPos = CurPos;
            _HWin.RefreshRegions();
            _HWin.RefreshModelContour();
            InitProduct();
        }
        /// <summary>
        /// 初始化参数
        /// </summary>
        public bool InitProduct(bool bDispose = false)
        {
            // Only a true argument releases the last inspection result, so a later channel switch
            // cannot show it again.
            if (bDispose)
            {
                currResult?.Dispose();
                currResult = null;
            }
            sChannel.Clear();
            if (CurrProduct != null)
            {
                cbPos.SelectedIndexChanged -= cbPos_SelectedIndexChanged;
                cbPos.Items.Clear();
                tabChannels.SelectedIndexChanged -= tabChannels_SelectedIndexChanged;
                for (int j = 1; j <= CurrProduct.Positions.Count; j++)
                {
                    cbPos.Items.Add($"工位{j}");
                    if (CurPos == 0)
                    {
                        CurPos = j;
                    }
                    if (CurPos == j)
                    {
                        tabChannels.TabPages.Clear();
                        currRegionIDs = new List<int>();
                        for (int i = 0; i < CurrProduct.GetPos(CurPos).ChannelCount; i++)
                        {
                            TabPage page = new TabPage();
                            page.Text = "通道" + (i + 1).ToString();
                            tabChannels.TabPages.Add(page);
                            currRegionIDs.Add(0);
                        }
                        ckMergeChannel.Checked = CurrProduct.GetPos(CurPos).MergeChannel;
                    }
                }
                cbSaveType.SelectedIndex = (int)CurrProduct.SaveType;
                cbSaveNGMode.SelectedIndex = (int)CurrProduct.SaveMode;
                cbPartten.SelectedIndex = (int)CurrProduct.Partten;
            }
            // Runs while the station handler is still detached, so selecting the station here does
            // not call InitProduct again.
            cbPos.SelectedIndex = CurPos - 1;
            tabChannels.SelectedIndexChanged += tabChannels_SelectedIndexChanged;
            tabChannels.SelectedIndex = currChannelID;
            RefreshChannel();
            _HWin.RefreshRegions();
            _HWin.RefreshModelContour();
            cbPos.SelectedIndexChanged += cbPos_SelectedIndexChanged;
            ckDefectOutType.Checked = AppCfg.Cfg.defectOutType;
            return true;
        }
        /// <summary>
        /// Updates the view to the 1-based channel, drops any small-image selection and rebuilds
        /// the region tree for that channel.
        /// </summary>
        private void RefreshChannel()
        {
            _HWin.imgChannel = currChannelID + 1;
            _HWin.IsSelectSmall = false;
            InitRegion();
        }
        /// <summary>
        /// Node text is "区域{id}-{DefectName}" plus a suffix: the pixel area of the saved region
        /// file for an enabled region, "(文件缺失)" when that file is absent, or "(关闭)" for a disabled
        /// region. The file name uses the 0-based channel, e.g. product 5, station 2, channel 0,
        /// region 3 gives "5/Pos2/region_0_3.tif". On the host the folder is built from materialID
        /// under "AlgorithmConfig" instead.
        /// </summary>
        private void InitRegion()
        {
            tvRegions.BeginUpdate();
            tvRegions.Nodes.Clear();
            tvRegions.CheckBoxes = false;
            if (CurrProduct != null)
            {
                // Returns when no channel tab is selected, because MulRegions is indexed by
                // channel.
                if (currChannelID == -1) return;
                List<RegionInfo> regions = CurrProduct.GetPos(CurPos).MulRegions[currChannelID];
                for (int i = 0; i < regions.Count; i++)
                {
                    string name = "区域" + regions[i].id.ToString() + "-" + regions[i].DefectName;
                    if (regions[i].enabled)
                    {
                        string posDir = CurrProduct.id.ToString() + "/Pos" + CurPos.ToString();
                        if (BLL.IsHost)
                        {
                            posDir = "AlgorithmConfig/" + CurrProduct.materialID + "/Pos" + CurPos.ToString();
                        }
                        if (System.IO.File.Exists(posDir + "/region_" + currChannelID.ToString() + "_" + regions[i].id.ToString() + ".tif"))
                        {
                            // The region is read only to get its area and is disposed at once.
                            HRegion region = new HRegion();
                            region.ReadRegion(posDir + "/region_" + currChannelID.ToString() + "_" + regions[i].id.ToString() + ".tif");
                            name += "(" + region.Area + ")";
                            region.Dispose();
                        }
                        else
                        {
                            name += "(文件缺失)";
                        }
                    }
                    else
                    {
                        name += "(关闭)";
                    }
                    tvRegions.Nodes.Add(name);
                }
                if (tvRegions.Nodes.Count > 0 && currRegionIDs != null)
                {
                    // Setting SelectedNode fires AfterSelect, which binds the remembered region to
                    // the property grid. The stored index must be below the node count.
                    tvRegions.SelectedNode = tvRegions.Nodes[currRegionIDs[currChannelID]];
                }
                ckReduceInner.Checked = CurrProduct.ReduceRepeatInner;
                ckReduceEdge.Checked = CurrProduct.ReduceRepeatEdge;
            }
            tvRegions.EndUpdate();
        }

        /// <summary>
        /// Writes the grid's object back into the slot of the selected node. This changes the
        /// product in memory only; bnSave writes it to the configuration.
        /// </summary>
        private void proGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            TreeNode node = tvRegions.SelectedNode;
            if (node != null)
            {
                CurrProduct.GetPos(CurPos).MulRegions[currChannelID][node.Index] = (RegionInfo)proGrid1.SelectedObject;
                AppUtil.ShowSuccessTip("参数暂存成功！");
            }
            else
            {
                AppUtil.ShowErrorTip("未选择区域节点！");
            }
        }


        /// <summary>
        /// Start folder, replaced by whatever folder the folder button picks.
        /// </summary>
        string SelectPath = @"D:\SoftDatas\Images";
        /// <summary>
        /// Multiselect is on, but only FileName, the first pick, is used. The image is shown
        /// straight away, every old command is disposed, and a single command with needShow set is
        /// built from the file. nImgIndex 0 then enables the Current button.
        /// </summary>
        private void bnFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            dialog.Title = "请选择文件";
            dialog.Filter = "*.jpg|";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    filePath = dialog.FileName;
                    CurrImg = new HImage();
                    CurrImg.ReadImage(filePath);
                    _HWin.SetHImage(CurrImg, true);
                    // Keys are copied to a list first, because removing entries from a dictionary
                    // while enumerating its Keys throws.
                    if (Cmds != null && Cmds.Count > 0)
                    {
                        List<string> keys = new List<string>();
                        foreach (string k in Cmds.Keys)
                        {
                            keys.Add(k);
                        }
                        foreach (string s in keys)
                        {
                            Cmds[s].Dispose();
                            Cmds.Remove(s);
                        }
                    }
                    //从当前图片生成Cmd
                    Cmds = new Dictionary<string, ICmd>();
                    ListImgIndex = new List<string>();
                    // Keeps the last three characters of the path, i.e. the extension.
                    pattern = filePath.Substring(filePath.Length - 3, 3);
                    CreateCmd(filePath, true);
                    nImgIndex = 0;
                }
                catch (Exception ex)
                {
                    AppUtil.ShowErrorBox(ex.ToString());
                }
                // Runs whether or not loading threw, so the buttons always match the new Cmds and
                // ListImgIndex.
                UpdateButtonStates();
            }
        }
        private string pattern = "";
        /// <summary>
        /// 从当前图片生成Cmd
        /// </summary>
        /// <param name="sPath"></param>
        /// <param name="needShow"></param>
        /// <param name="bIndex"></param>
        /// <returns></returns> 
        private void CreateCmd(string sPath, bool needShow = false, int bIndex = 0, bool readImg = true)
        {
            ICmd cmd;
            // The path is split on both separators; the wafer id is the name of the folder
            // directly holding the image.
            string[] pathParts = sPath.Split('\\', '/');
            string fileName = Path.GetFileName(sPath);
            string dir = Path.GetDirectoryName(sPath);
            // The wafer title is the parent folder name, so the path needs at least one folder.
            string waferId = pathParts[pathParts.Length - 2];
            string[] nameParts = pathParts[pathParts.Length - 1].Split('-');
            string[] chs1 = fileName.Split('.');
            string[] chs = chs1[0].Split('-');
            ResultInfo result = new ResultInfo();
            result.ImgFiles = new List<string>();
            int index = 0;
            int bigIndex = 0;
            int pos = 0;
            if (chs.Length == 2)
            {
                pos = cbPos.SelectedIndex + 1;
                bigIndex = int.Parse(chs[0]);
                index = int.Parse(chs[1]);
                string extension = sPath.Substring(sPath.Length - 3, 3);
                for (int c = 0; c < CurrProduct.GetPos(pos).ChannelCount; c++)
                {
                    // Expects a one-digit channel number and a three-letter extension.
                    string path = sPath.Substring(0, sPath.Length - 5);
                    result.ImgFiles.Add(path + (c + 1).ToString() + "." + extension);
                }
            }
            else if (chs.Length == 3)
            {
                pos = int.Parse(chs[0]);
                bigIndex = int.Parse(chs[2]);
                index = int.Parse(chs[1]);
                string extension = sPath.Substring(sPath.Length - 3, 3);
                for (int c = 0; c < CurrProduct.GetPos(pos).ChannelCount; c++)
                {
                    result.ImgFiles.Add(dir + @"\" + pos.ToString() + "-" + (c + 1).ToString() + "-" + bigIndex.ToString() + "." + extension);
                }
            }
            else if (chs.Length == 1)
            {
                // The text after '@' must split on '_' into at least two parts. sLeft is the name
                // with that text removed, and the big-image index is fixed at 9999.
                int index1 = chs[0].LastIndexOf("@");
                string sIndex = chs[0].Substring(index1 + 1);
                string sLeft = chs[0].Replace(sIndex, "");
                string[] sLefts = sIndex.Split('_');
                pos = cbPos.SelectedIndex + 1;
                bigIndex = 9999;
                string extension = chs1[1];
                for (int c = 1; c <= CurrProduct.GetPos(pos).ChannelCount; c++)
                {
                    int m = c + CurrProduct.GetPos(pos).SmallStartIndex;
                    string suffix = "";
                    if (m != 0)
                    {
                        suffix = "_" + m.ToString();
                    }
                    result.ImgFiles.Add(dir + @"\" + sLeft + sLefts[0] + "_" + sLefts[1] + suffix + "." + extension);
                }
            }
            else
            {
                result.Dispose();
                return;
            }
            result.BigIndex = bigIndex;
            result.Pos = (InspectPos)pos;
            result.Imgs = new List<HImage>();
            foreach (string file in result.ImgFiles)
            {
                // When images are not read, null placeholders keep one slot per file; Process and
                // ProcessCmds load them later.
                if (readImg)
                {
                    result.Imgs.Add(new HImage(file));
                }
                else
                {
                    result.Imgs.Add(null);
                }
            }
            result.needShow = needShow;
            result.WaferTitle = waferId;
            result.IsCenter = true;
            // Example key "W1|2|15" for wafer folder W1, station 2, big image 15. Every file of
            // one set gives the same key.
            result.CmdIndex = result.WaferTitle + "|" + pos.ToString() + "|" + result.BigIndex.ToString();
            cmd = new ICmd();
            cmd.result = result;
            cmd.CmdIndex = result.CmdIndex;
            // The key is appended even when it is already in the list, so browsing can reach the
            // same command more than once.
            ListImgIndex.Add(result.CmdIndex);
            if (Cmds.ContainsKey(result.CmdIndex))
            {
                Cmds[result.CmdIndex] = cmd;
            }
            else
            {
                Cmds.Add(result.CmdIndex, cmd);
            }
        }

        /// <summary>
        /// Static, so it is shared by every panel instance. A Monitor lock can be re-entered by the
        /// same thread, so a nested call on the UI thread does not block.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// 从图片列表生成Cmd
        /// </summary>
        /// <param name="ListImg"></param>
        private void CreateCmds(List<string> ListImg)
        {
            try
            {
                Cursor = Cursors.AppStarting;
                lock (locker)
                {
                    for (int m = 0; m < ListImg.Count; m++)
                    {
                        int index = 0;

                        CreateCmd(ListImg[m], false, index, false);
                        Application.DoEvents();
                    }
                    AppUtil.ShowInfoTip("批量读取照片结束:" + Cmds.Count.ToString());
                }
            }
            catch (Exception e)
            {
                AppUtil.ShowErrorBox("读取照片出错：" + e.ToString());
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            UpdateButtonStates();
        }

        /// <summary>
        /// 处理照片
        /// </summary>
        private void ProcessCmds(Dictionary<string, ICmd> cmds)
        {
            try
            {
                int sum = cmds.Count;
                BLL.CWP.Init(CurrProduct, true);
                foreach (KeyValuePair<string, ICmd> kv in cmds)
                {
                    ICmd cmd = kv.Value;
                    for (int i = 0; i < cmd.result.Imgs.Count; i++)
                    {
                        if (cmd.result.Imgs[i] == null)
                        {
                            cmd.result.Imgs[i] = new HImage(cmd.result.ImgFiles[i]);
                        }
                    }
                    // Batch results are not drawn. Only single-image processing through Process
                    // sets needShow from the configuration. The panel's handler is taken off too,
                    // because a batch command raises it on the engine's thread.
                    cmd.result.needShow = false;
                    cmd.InspectDoneEvent -= OnInspectDone;
                    while (true)
                    {
                        if (BLL.CWP.CmdResults.Count < 3)
                        {
                            BLL.CWP.AddShmImg(cmd);
                            break;
                        }
                        Thread.Sleep(100);
                        AppLog.Debug($"等待BLL处理，数量：{BLL.CWP.CmdResults.Count}");
                    }
                }
                cmds.Clear();
                AppLog.Info("所有图片加入处理完毕！");
            }
            catch (Exception e)
            {
                AppLog.Error(e.ToString());
            }
        }

        HRegion CropRegion;
        /// <summary>
        /// Image read by the file button and shown before any processing; it is replaced on the
        /// next file load.
        /// </summary>
        HImage CurrImg;

        /// <summary>
        /// 处理所有照片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bnProcAll_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // The batch runs on a pool thread, so the cursor is reset and the buttons refreshed at
            // once, not after processing ends. It takes the loaded commands with it and the panel
            // starts a new list, so the two threads never share one dictionary.
            Dictionary<string, ICmd> cmds = Cmds;
            Cmds = new Dictionary<string, ICmd>();
            Task.Run(() =>
            {
                ProcessCmds(cmds);
            });
            Cursor = Cursors.Default;
            // Cmds is empty by now, so this disables the browse buttons and the process-all
            // button.
            UpdateButtonStates();
        }

        /// <summary>
        /// Cancel keeps the loaded commands. Otherwise every command is disposed and the chosen
        /// folder tree is loaded.
        /// </summary>
        private void bnFolder_Click(object sender, EventArgs e)
        {
            if (FBD.ShowDialog() == DialogResult.Cancel) return;
            foreach (ICmd cmd in Cmds.Values)
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            Cmds.Clear();
            SelectPath = FBD.SelectedPath;
            ProcFolderRecursion(SelectPath);
        }
        /// <summary>
        /// 按文件夹循环遍历指定目录下的所有子文件夹
        /// </summary>
        /// <param name="path">根文件夹路径</param>
        private void ProcFolderRecursion(string path)
        {
            AddCmdFolder(path);
            foreach (string d in Directory.GetDirectories(path))
            {
                ProcFolderRecursion(d); //递归
            }
        }
        /// <summary>
        /// A folder with jpg files never loads its bmp files. Each call resets ListImgIndex and
        /// nImgIndex to -1. The commands are built afterwards on the UI thread, so after a walk the
        /// keys of every folder go into the list of the last reset.
        /// </summary>
        private void AddCmdFolder(string path)
        {
            string[] imgs1 = Directory.GetFiles(path, "*.jpg");
            string[] imgs2 = Directory.GetFiles(path, "*.bmp");
            List<string> ListImg = new List<string>();
            string[] pPath = path.Split('\\');
            // The tip is shown for every folder without images, including folders that only hold
            // subfolders.
            if (imgs1.Length == 0 && imgs2.Length == 0)
            {
                AppUtil.ShowInfoTip("未查找到照片！");
            }
            else
            {
                if (imgs1.Length != 0)
                {
                    ListImg = new List<string>();
                    ListImg.AddRange(imgs1);
                    ListImgIndex = new List<string>();
                    nImgIndex = -1;
                    pattern = "jpg";
                    AppUtil.ShowInfoTip("查找到" + imgs1.Length.ToString() + "张jpg照片");
                    // BeginInvoke queues the build on the UI thread; each call captures its own
                    // new file list.
                    BeginInvoke(new Action(() =>
                    {
                        CreateCmds(ListImg);
                    }));
                }
                else if (imgs2.Length != 0)
                {
                    ListImg = new List<string>();
                    ListImg.AddRange(imgs2);
                    ListImgIndex = new List<string>();
                    nImgIndex = -1;
                    pattern = "bmp";
                    AppUtil.ShowInfoTip("查找到" + imgs2.Length.ToString() + "张bmp照片");
                    BeginInvoke(new Action(() =>
                    {
                        CreateCmds(ListImg);
                    }));
                }
            }
        }
        /// <summary>
        /// Example with three keys: at nImgIndex -1 only Next is on; at 2, Next is off while
        /// Current and Previous are on. The Cmds.Count test comes first, so a null ListImgIndex is
        /// never read while Cmds is empty.
        /// </summary>
        private void UpdateButtonStates()
        {
            bnNext.Enabled = Cmds.Count > 0 && ListImgIndex.Count > 0 && nImgIndex < ListImgIndex.Count - 1;
            bnCurr.Enabled = Cmds.Count > 0 && ListImgIndex.Count > 0 && nImgIndex < ListImgIndex.Count && nImgIndex > -1;
            bnPre.Enabled = Cmds.Count > 0 && ListImgIndex.Count > 0 && nImgIndex > 0;
            bnProcAll.Enabled = Cmds.Count > 0;
        }
        /// <summary>
        /// Looks in the configured single-image folder for bmp files, needing at least as many as
        /// the station has channels. The first file whose second '-' part is 1 (channel 1, e.g.
        /// "12-1.bmp" or "2-1-15.bmp") goes to CreateCmd, which works out the other channels.
        /// Existing commands stay, but ListImgIndex now holds only the new key.
        /// </summary>
        private void bnImport_Click(object sender, EventArgs e)
        {
            try
            {
                string sPath = AppCfg.Cfg.singleImgPath;
                if (Directory.Exists(sPath))
                {
                    string[] imgs = Directory.GetFiles(sPath, "*.bmp");
                    if (imgs.Length >= CurrProduct.GetPos(CurPos).ChannelCount)
                    {
                        ListImgIndex = new List<string>();
                        pattern = "bmp";
                        int channelOneIndex = -1;
                        for (int i = 0; i < imgs.Length; i++)
                        {
                            string path = imgs[i];
                            string[] sItems1 = Path.GetFileName(path).Split('.');
                            string[] sItems2 = sItems1[0].Split('-');
                            // A name without '-' or with a non-number there throws, and the catch
                            // below shows the message.
                            int index = int.Parse(sItems2[1]);
                            if (index == 1)
                            {
                                channelOneIndex = i;
                                break;
                            }

                        }
                        if (channelOneIndex != -1)
                        {
                            CreateCmd(imgs[channelOneIndex], true);
                            nImgIndex = 0;
                            AppUtil.ShowInfoTip("导入图片成功！");
                        }
                        else
                        {
                            AppUtil.ShowErrorBox("图片通道序号有误");
                        }
                    }
                    else
                    {
                        AppUtil.ShowErrorBox("图片数目少于通道数:" + imgs.Length.ToString());
                    }
                }
                else
                {
                    AppUtil.ShowErrorBox("路径:" + sPath + "不存在！");
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
            UpdateButtonStates();
        }

        private void bnReadImgs_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Moves forward first; the button is only enabled while a next key exists.
        /// </summary>
        private void bnNext_Click(object sender, EventArgs e)
        {
            nImgIndex++;
            Process();
        }

        private void bnCurr_Click(object sender, EventArgs e)
        {
            Process();
        }

        /// <summary>
        /// Moves back first; the button is only enabled while nImgIndex is above 0.
        /// </summary>
        private void bnPre_Click(object sender, EventArgs e)
        {
            nImgIndex--;
            Process();
        }

        /// <summary>
        /// 0-based channel tab; it indexes MulRegions and currRegionIDs.
        /// </summary>
        private int currChannelID = 0;
        /// <summary>
        /// Prepares the engine, clears the view and queues the command at nImgIndex. When the key
        /// is no longer in Cmds, nothing is queued and the buttons are not refreshed. A product
        /// from the render view replaces CurrProduct for the command and the engine.
        /// </summary>
        private void Process(ProductInfo product = null)
        {
            BLL.CWP.Init(CurrProduct, true, BLL.IsHost);
            _HWin.DisposeObj();
            _HWin.SetHImage();
            //处理当前图片

            if (Cmds.ContainsKey(ListImgIndex[nImgIndex]))
            {
                AppCfg.Cfg.procAll = true;
                ICmd cmd = Cmds[ListImgIndex[nImgIndex]];
                // A finished command is replaced by a fresh result that keeps the file list, the
                // key, the station and the big-image index. This lets the same image be inspected
                // again, and the old images are disposed.
                if (cmd.result.ProcDone)
                {
                    List<string> vs = new List<string>();
                    vs.AddRange(cmd.result.ImgFiles);
                    ResultInfo result = new ResultInfo();
                    result.ImgFiles = vs;
                    result.CmdIndex = cmd.result.CmdIndex;
                    result.Pos = cmd.result.Pos;
                    result.BigIndex = cmd.result.BigIndex;
                    cmd.Dispose();
                    cmd.result = result;
                }
                if (product != null)
                {
                    cmd.NewProduct = product;
                    BLL.CWP.CurrProduct = product;
                }
                else
                {
                    cmd.NewProduct = CurrProduct;
                    BLL.CWP.CurrProduct = CurrProduct;
                }
                // Fills the image list up to one image per file. When Imgs is null, the list is
                // created with the first image and later passes add the rest. A reset result
                // always starts this way.
                for (int i = 0; i < cmd.result.ImgFiles.Count; i++)
                {
                    if (cmd.result.Imgs == null)
                    {
                        cmd.result.Imgs = new List<HImage>();
                        cmd.result.Imgs.Add(new HImage(cmd.result.ImgFiles[i]));
                    }
                    else if (cmd.result.Imgs.Count <= i)
                    {
                        cmd.result.Imgs.Add(new HImage(cmd.result.ImgFiles[i]));
                    }
                    else
                    {
                        if (cmd.result.Imgs[i] == null)
                        {
                            cmd.result.Imgs[i] = new HImage(cmd.result.ImgFiles[i]);
                        }
                    }
                }
                // needShow is read before showTest is updated from the checkbox below, so a
                // checkbox change only takes effect on the next call.
                cmd.result.needShow = AppCfg.Cfg.showTest;
                // Removing before adding keeps exactly one subscription, even when the same
                // command is queued again.
                cmd.InspectDoneEvent -= OnInspectDone;
                cmd.InspectDoneEvent += OnInspectDone;
                AppCfg.Cfg.showTest = ckShowMode.Checked;
                BLL.CWP.AddShmImg(cmd);
                UpdateButtonStates();
            }
        }
        /// <summary>
        /// Last finished result; a channel switch shows it again and InitProduct(true) disposes it.
        /// </summary>
        ResultInfo currResult;
        /// <summary>
        /// A channel switch only shows the result again when this index is above 0.
        /// </summary>
        int currIndex;
        /// <summary>
        /// Keeps the result and its index for later channel switches, then draws it.
        /// </summary>
        private void OnInspectDone(int nIndex, ResultInfo result)
        {
            currIndex = nIndex;
            currResult = result;
            ICmd cmd = Cmds[result.CmdIndex];
            ShowResult(nIndex, result);
        }
        /// <summary>
        /// Clears the drawn graphics and text, then shows the image of the selected channel tab.
        /// Small-image data is passed only when SmallsByRow is set. The timing line goes 160 rows
        /// above the bottom and 500 columns left of the image. A null channel image shows an error
        /// box, but the counts are still filled.
        /// </summary>
        private void ShowResult(int nIndex, ResultInfo result)
        {
            _HWin.LstGraphics = new List<ObjectItem>();
            _HWin.TextList = new List<TextItem>();
            int curChannel = tabChannels.SelectedIndex;
            if (result != null && result.Imgs != null && result.Imgs.Count > curChannel)
            {
                if (result.SmallsByRow != null)
                {
                    _HWin.SmallsByRow = result.SmallsByRow;
                    _HWin.SpaceImages = result.SpaceImgs;
                    _HWin.Imgs = result.Imgs;
                }
                _HWin.AiDetects = result.AIDetects;
                if (result.Imgs[tabChannels.SelectedIndex] != null)
                {
                    int height, width;
                    result.Imgs[curChannel].GetImageSize(out width, out height);
                    _HWin.TextList.Add(new TextItem(height - 160, -500, "ProcTime:" + result.ProcTime.ToString() + ",FindTime:" + result.FindTime.ToString() + ",BigIndex:" + result.BigIndex.ToString(), "yellow"));
                    _HWin.imgChannel = tabChannels.SelectedIndex + 1;
                    _HWin.SetHImage(result.Imgs[curChannel], true);
                }
                else
                    AppUtil.ShowErrorBox("通道" + (curChannel + 1).ToString() + "为空");

                ShowDefectCount(result);
            }
        }
        /// <summary>
        /// Shared by every row: normal counts use CellFont, and counts above zero use the bold
        /// NGFont.
        /// </summary>
        private static readonly Font CellFont = new Font("宋体", 9.5f), NGFont = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        /// <summary>
        /// Makes one row of 21 zeroed counters per region of the selected channel, then walks every
        /// small image by row (keys 1 to Count). RegionResult[channel][region][check] false marks a
        /// failed check. Example: [true,false,true] for region 1 adds one to that region's counter
        /// 1. Only when SmallsByRow is set is the table rebuilt. The region index must stay below
        /// the region count and the check index below 21.
        /// </summary>
        private void ShowDefectCount(ResultInfo result)
        {
            int curChannel = tabChannels.SelectedIndex;

            if (result.SmallsByRow != null)
            {
                List<RegionDispInfo> mapAll = new List<RegionDispInfo>();
                for (int i = 0; i < CurrProduct.GetPos(CurPos).MulRegions[curChannel].Count; i++)
                {
                    RegionDispInfo rInfo = new RegionDispInfo();
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    rInfo.DefectCounts.Add(0);
                    mapAll.Add(rInfo);
                }
                for (int n = 1; n <= result.SmallsByRow.Count; n++)
                {
                    for (int i = 0; i < result.SmallsByRow[n].SmallInfos.Count; i++)
                    {
                        SmallInfo s = result.SmallsByRow[n].SmallInfos[i];
                        if (s.RegionResult.Count > 0)
                        {
                            for (int j = 0; j < s.RegionResult[curChannel].Count; j++)
                            {
                                if (s.RegionResult[curChannel][j].Count > 0)
                                {
                                    for (int k = 0; k < s.RegionResult[curChannel][j].Count; k++)
                                    {
                                        if (!s.RegionResult[curChannel][j][k])
                                        {
                                            mapAll[j].DefectCounts[k]++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                lvDefects.BeginUpdate();
                lvDefects.Items.Clear();
                for (int i = 0; i < CurrProduct.GetPos(CurPos).MulRegions[curChannel].Count; i++)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = CurrProduct.GetPos(CurPos).MulRegions[curChannel][i].DefectName;
                    item.Font = CellFont;
                    for (int j = 0; j < mapAll[i].DefectCounts.Count; j++)
                    {
                        Color color = mapAll[i].DefectCounts[j] > 0 ? Color.Red : Color.Black;
                        Font font = mapAll[i].DefectCounts[j] > 0 ? NGFont : CellFont;
                        // Nonzero counts are drawn red and bold on a light steel blue background.
                        item.SubItems.Add(mapAll[i].DefectCounts[j].ToString(), color, Color.LightSteelBlue, font);
                    }
                    item.ToolTipText = mapAll[i].Name;
                    lvDefects.Items.Add(item);
                }
                lvDefects.EndUpdate();
            }
        }
        GridItem GI;
        /// <summary>
        /// The tab index is stored as the region's InspectType; tab 0 binds the region to the
        /// normal grid, the other tab to the special grid.
        /// </summary>
        private void uiTabControl3_SelectedIndexChanged(object sender, EventArgs e)
        {
            TreeNode node = tvRegions.SelectedNode;
            if (node != null)
            {
                CurrProduct.GetPos(CurPos).MulRegions[currChannelID][node.Index].InsType = (InspectType)uiTabControl3.SelectedIndex;
                if (uiTabControl3.SelectedIndex == 0)
                    proGrid1.SelectedObject = CurrProduct.GetPos(CurPos).MulRegions[currChannelID][node.Index];
                else
                    proGrid2.SelectedObject = CurrProduct.GetPos(CurPos).MulRegions[currChannelID][node.Index];
            }
            else
            {
                AppUtil.ShowErrorTip("未选择区域节点！");
            }
        }

        /// <summary>
        /// A -1 index, as when tabs are cleared, keeps the last channel. After rebuilding, the last
        /// result is shown again for the new channel.
        /// </summary>
        private void tabChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabChannels.SelectedIndex >= 0)
                currChannelID = tabChannels.SelectedIndex;
            if ((int)tabChannels.Tag == 1)
            {
                RefreshChannel();
            }
            else
            {
                tabChannels.Tag = 1;
            }
            if (currIndex > 0 && currResult != null)
            {
                ShowResult(currIndex, currResult);
            }
        }

        /// <summary>
        /// Remembers the node per channel and sets the region's InspectType from the open parameter
        /// tab. The grid is cleared and the UI thread paused 50 ms before the region is bound, so
        /// its SelectedObjectsChanged handler runs for the new object.
        /// </summary>
        private void tvRegions_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            currRegionIDs[currChannelID] = node.Index;
            CurrProduct.GetPos(CurPos).MulRegions[currChannelID][node.Index].InsType = (InspectType)uiTabControl3.SelectedIndex;
            if (uiTabControl3.SelectedIndex == 0)
            {
                proGrid1.SelectedObject = null;
                Thread.Sleep(50);
                proGrid1.SelectedObject = CurrProduct.GetPos(CurPos).MulRegions[currChannelID][node.Index];
            }
            else
            {
                proGrid2.SelectedObject = null;
                Thread.Sleep(50);
                proGrid2.SelectedObject = CurrProduct.GetPos(CurPos).MulRegions[currChannelID][node.Index];
            }
        }

        private void proGrid1_PropertyValueChanged_1(object s, PropertyValueChangedEventArgs e)
        {
        }
        /// <summary>
        /// Same write-back as proGrid1, for the special-defect grid.
        /// </summary>
        private void proGrid2_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            TreeNode node = tvRegions.SelectedNode;
            if (node != null)
            {
                CurrProduct.GetPos(CurPos).MulRegions[currChannelID][node.Index] = (RegionInfo)proGrid2.SelectedObject;
                AppUtil.ShowSuccessTip("参数暂存成功！");
            }
            else
            {
                AppUtil.ShowErrorTip("未选择区域节点！");
            }
        }

        /// <summary>
        /// For every region of every channel at the current station, forces thredown &lt; threpaint
        /// &lt; threup. Example: threpaint 100, thredown 120, threup 90 become 99 and 101. Only the
        /// current station's merge flag is copied. Combo indexes are cast straight to their enums.
        /// Only after a successful save are the engine and the region tree rebuilt.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            var product = CurrProduct;
            foreach (List<RegionInfo> regions in product.GetPos(CurPos).MulRegions)
            {
                foreach (RegionInfo region in regions)
                {
                    CBZhuTiaoInfo zInfo = region.CBZhuTiaoDefect;
                    if (zInfo.thredown >= zInfo.threpaint)
                    {
                        zInfo.thredown = zInfo.threpaint - 1;
                    }
                    if (zInfo.threup <= zInfo.threpaint)
                    {
                        zInfo.threup = zInfo.threpaint + 1;
                    }
                }
            }
            product.GetPos(CurPos).MergeChannel = ckMergeChannel.Checked;
            product.ReduceRepeatEdge = ckReduceEdge.Checked;
            product.ReduceRepeatInner = ckReduceInner.Checked;
            product.SaveType = (SaveNGType)cbSaveType.SelectedIndex;
            product.SaveMode = (SaveNGMode)cbSaveNGMode.SelectedIndex;
            product.Partten = (NGPartten)cbPartten.SelectedIndex;
            AppCfg.Cfg.defectOutType = ckDefectOutType.Checked;
            if (AppCfg.Instance.SaveCfg(false))
            {
                AppUtil.ShowInfoBox("参数保存成功！");
                BLL.CWP.Init(CurrProduct, true, BLL.IsHost);
                InitRegion();
            }
        }

        private void bnLevel_Click(object sender, EventArgs e)
        {
            FNGLevel fNGLevel = new FNGLevel();
            // The dialog opens only when InitData returns true.
            if (fNGLevel.InitData())
            {
                fNGLevel.ShowDialog();
            }
        }

        private void proGrid1_SelectedObjectsChanged(object sender, EventArgs e)
        {
            // Runs each time the bound object changes; ResetSelectedProperty sets the selected
            // grid row back to its default value.
            proGrid1.ResetSelectedProperty();
        }

        /// <summary>
        /// For channel index i, each enabled defect block must have modelChannel i+1. Example:
        /// channel index 1, region 4, enabled block 02 with modelChannel 1 adds a line for 通道2, 区域4
        /// and that channel 1. The codes 02 to 14 match the numbered table headings. When all agree
        /// nothing is shown.
        /// </summary>
        private void bnCheckModel_Click(object sender, EventArgs e)
        {
            ProductInfo product = CurrProduct;
            string msg = "";
            for (int i = 0; i < product.GetPos(CurPos).MulRegions.Count; i++)
            {
                List<RegionInfo> regions = product.GetPos(CurPos).MulRegions[i];
                foreach (RegionInfo region in regions)
                {
                    if (region.HeiDianDefect.modelChannel != i + 1 && region.HeiDianDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷02模板通道不一致" + region.HeiDianDefect.modelChannel.ToString() + "\n\r";
                    }
                    if (region.HeiXianDefect.modelChannel != i + 1 && region.HeiXianDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷03模板通道不一致" + region.HeiXianDefect.modelChannel.ToString() + "\n\r";
                    }
                    if (region.FingerDJ.modelChannel != i + 1 && region.FingerDJ.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷04模板通道不一致" + region.FingerDJ.modelChannel.ToString() + "\n\r";
                    }
                    if (region.SplitDefect.modelChannel != i + 1 && region.SplitDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷05模板通道不一致" + region.SplitDefect.modelChannel.ToString() + "\n\r";
                    }
                    if (region.CBHuanDefect.modelChannel != i + 1 && region.CBHuanDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷06模板通道不一致" + region.CBHuanDefect.modelChannel.ToString() + "\n\r";
                    }
                    if (region.CBZhuTiaoDefect.modelChannel != i + 1 && region.CBZhuTiaoDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷07模板通道不一致" + region.CBZhuTiaoDefect.modelChannel.ToString() + "\n\r";
                    }
                    if (region.AnnualDefect.modelChannel != i + 1 && region.AnnualDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷08模板通道不一致" + region.AnnualDefect.modelChannel.ToString() + "\n\r";
                    }
                    if (region.MesaLostDefect.modelChannel != i + 1 && region.MesaLostDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷09模板通道不一致" + region.MesaLostDefect.modelChannel.ToString() + "\n\r";
                    }
                    if (region.BinaryDefect.modelChannel != i + 1 && region.BinaryDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷10模板通道不一致" + region.BinaryDefect.modelChannel.ToString() + "\n\r";
                    }
                    if (region.PVCanLiuDefect.modelChannel != i + 1 && region.PVCanLiuDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷11模板通道不一致" + region.PVCanLiuDefect.modelChannel.ToString() + "\n\r";
                    }
                    if (region.StraddleDefect.modelChannel != i + 1 && region.StraddleDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷12模板通道不一致" + region.StraddleDefect.modelChannel.ToString() + "\n\r";
                    }
                    if (region.DoubleDDefect.modelChannel != i + 1 && region.DoubleDDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷13模板通道不一致" + region.DoubleDDefect.modelChannel.ToString() + "\n\r";
                    }
                    if (region.DarkSplitDefect.modelChannel != i + 1 && region.DarkSplitDefect.enabled)
                    {
                        msg += "通道" + (i + 1).ToString() + "区域" + region.id.ToString() + "缺陷14模板通道不一致" + region.DarkSplitDefect.modelChannel.ToString() + "\n\r";
                    }
                }
            }
            if (msg != "")
            {
                AppUtil.ShowInfoBox(msg);
            }
        }

        private void bnAIDefectLevel_Click(object sender, EventArgs e)
        {
            FAiNGLevel fNGLevel = new FAiNGLevel();
            // The AI level dialog opens only when InitData returns true.
            if (fNGLevel.InitData())
            {
                fNGLevel.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the FDarkCrack dialog for the current station.
        /// </summary>
        private void bnDark_Click(object sender, EventArgs e)
        {
            FDarkCrack f = new FDarkCrack();
            f.CurPos = CurPos;
            f.InitData();
            f.ShowDialog();
        }

        private void bnEmpty_Click(object sender, EventArgs e)
        {
            FDarkCrack f = new FDarkCrack();
            f.CurPos = CurPos;
            // Same dialog as the dark-crack button, with IsEmpty set.
            f.IsEmpty = true;
            f.InitData();
            f.ShowDialog();
        }

        /// <summary>
        /// Passes the value of the parent of the newly selected grid row, such as the defect block
        /// that holds the chosen field, to the render view.
        /// </summary>
        private void proGrid1_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            _HWin.SelectDefect = e.NewSelection.Parent.Value;
        }
    }
}
