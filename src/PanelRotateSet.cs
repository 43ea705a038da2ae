/*
 * Lets the user set up rotation matching for the current product, one position at a time.
 * InitProduct loads one small image per channel of the selected position, from the local product
 * folder or, when online, from the server. It shows the model channel and binds that position's
 * RotateMatch settings to the property grid. Grid edits change the settings in memory, and
 * bnSave_Click writes the config and reinitialises processing. bnModelTest_Click computes an angle
 * on a chosen bitmap, and in show mode it stores the result for RefreshChannel to draw. CurPos,
 * CropImages and currChannelID are shared by these steps.
 */
using HalconDotNet;
using Sense.Preview.UI;
using Sense.Socket.AOIClient;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Image = System.Drawing.Image;
using Graphics = System.Drawing.Graphics;
using Sense.Client.Proto;
using Point = System.Drawing.Point;
using UILabel = Sunny.UI.UILabel;

namespace Sense.Algorithm.Chip
{
    public partial class PanelRotateSet : UserControl
    {
        #region 声明
        /// <summary>
        /// Display window built in code rather than in the designer. The constructor puts it in the
        /// empty layout cell at column 0, row 1, below the button panel.
        /// </summary>
        FormSuperRender _HWin;
        private HRegion CropRegion = null;
        /// <summary>
        /// Holds one entry per channel of the current position, in channel order. Every load branch
        /// adds either an image or null, so currChannelID can index it directly.
        /// </summary>
        private List<HImage> CropImages = null;
        HImage CurrImg = null;
        bool drawRegion = false;
        /// <summary>
        /// Zero-based channel index, derived from the one-based model_channel.
        /// </summary>
        private int currChannelID = 0;
        HRegion SegRegions;
        HTuple Rows;
        HTuple Cols;
        HTuple Areas;
        /// <summary>
        /// Set only by bnModelTest_Click while show mode is checked. RefreshChannel reads it.
        /// </summary>
        ResultInfo CurrResult;
        [System.Runtime.InteropServices.DllImport(@"match_dll\shape_based_matching_test.dll")]
        public static extern IntPtr shape_match(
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
            ref int result_numbers);
        /// <summary>
        /// Looked up again on every access, so it follows changes to setProductID. It can be null,
        /// which InitProduct checks.
        /// </summary>
        public ProductInfo CurrProduct =>AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID);
        private List<string> sChannel = new List<string>();
        private List<string> filePaths = new List<string>();
        /// <summary>
        /// One-based position number. 0 means none is chosen yet, and InitProduct then takes
        /// position 1.
        /// </summary>
        int CurPos = 0;
        #endregion
        public PanelRotateSet()
        {
            this.DoubleBuffered = true;
            InitializeComponent();
            _HWin = new FormSuperRender() { Dock = DockStyle.Fill, Margin = new Padding(1) };
            _HWin.DefaultShowRegionType = ShowRegionType.DefectRegion;
            _HWin.imgChannel = 1;
            CropImages = new List<HImage>();
            tableLayoutAll.Controls.Add(_HWin);
            tableLayoutAll.SetCellPosition(_HWin, new TableLayoutPanelCellPosition(0, 1));
            cbSortType.Items.Clear();
            // SelectedIndex is cast to and from SortAngleType in InitProduct and bnSave_Click.
            // That only works if the list order here matches the enum's numeric values, starting
            // at 0.
            foreach (SortAngleType item in Enum.GetValues(typeof(SortAngleType)))
            {
                cbSortType.Items.Add(item);
            }
            InitProduct();
        }

        /// <summary>
        /// Turns the zero-based combo index into a one-based position. For example, the third item
        /// gives CurPos 3.
        /// </summary>
        private void cbPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurPos = cbPos.SelectedIndex + 1;
            _HWin.CurPos = CurPos;
            InitProduct();
        }
        /// <summary>
        /// Rebuilds the position list and reloads the small images for CurPos only. It returns
        /// false and shows an error box when there is no current product.
        /// </summary>
        public bool InitProduct()
        {
            if (CurrProduct != null)
            {

                sChannel.Clear();
                // The handler is detached while the list is rebuilt and SelectedIndex is set
                // below. Otherwise InitProduct would re-enter halfway through loading. It is
                // attached again at the end.
                cbPos.SelectedIndexChanged -= cbPos_SelectedIndexChanged;
                // 清空下拉列表
                cbPos.Items.Clear();

                for (int posIndex = 1; posIndex <= CurrProduct.Positions.Count; posIndex++)
                {
                    cbPos.Items.Add("工位" + posIndex.ToString());
                    // Only reached while CurPos is still 0, so the first pass of the loop selects
                    // position 1.
                    if (CurPos == 0)
                    {
                        CurPos = posIndex;
                    }
                    // Channel images and grid settings are loaded only for the selected position.
                    // The other positions just get a list entry.
                    if (CurPos == posIndex)
                    {
                        CropImages = new List<HImage>();

                        for (var i = 0; i < CurrProduct.GetPos(CurPos).ChannelCount; i++)
                        {
                            // Channel names are letters starting at 97 ('a'): i=0 gives "a" and
                            // i=1 gives "b". For product id 5, position 2, channel b, the path is
                            // "5/Pos2/small_b.bmp", relative to the working directory.
                            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                            byte[] charBytes = new byte[] { (byte)(97 + i) };
                            sChannel.Add(asciiEncoding.GetString(charBytes));
                            string path = CurrProduct.id.ToString() + "/Pos" + CurPos.ToString() + "/";
                            string fileName = "small_" + sChannel[i] + ".bmp";
                            if (File.Exists(path + fileName))
                            {
                                var tempImg = new HImage();
                                tempImg.ReadImage(path + fileName);
                                drawRegion = true;
                                CropImages.Add(tempImg);
                                // model_channel is one-based, so channel index 0 matches
                                // model_channel 1. Only that channel's image is shown.
                                if (i + 1 == CurrProduct.GetPos(CurPos).model_channel)
                                {
                                    _HWin.SetShowImageType(ShowImageType.OriginSizeRate, true);
                                    _HWin.SetHImage(tempImg, false, true);
                                }
                            }
                            else if (!BLL.IsOffline)
                            {
                                //客户端
                                var ret = PlatformSocketHandler.GetBlobConfigByName(PlatformSocketClient.Instance, CurrProduct.materialID, fileName, "Pos" + CurPos);
                                // The downloaded bytes are written to the local path before being
                                // read. Later calls then find the file and skip the server.
                                if (ret.IsSuccess && ret.Datas.Count > 0 && ret.Datas[0].Content.ToArray().Length != 0)
                                {
                                    AppCfg.ByteToFile(path + fileName, ret.Datas[0].Content.ToArray());
                                    var tempImg = new HImage();
                                    tempImg.ReadImage(path + fileName);
                                    drawRegion = true;
                                    CropImages.Add(tempImg);
                                    if (i + 1 == CurrProduct.GetPos(CurPos).model_channel)
                                    {
                                        _HWin.SetShowImageType(ShowImageType.OriginSizeRate, true);
                                        _HWin.SetHImage(tempImg, false, true);
                                    }
                                }
                                else
                                {
                                    AppLog.Error("通道" + sChannel[i] + "小图不存在");
                                    // A null placeholder keeps the list index aligned with the
                                    // channel index.
                                    CropImages.Add(null);
                                }
                            }
                            else
                            {
                                CropImages.Add(null);
                            }
                        }
                        proGrid1.SelectedObject = CurrProduct.GetPos(CurPos).RotateMatch;
                        currChannelID = CurrProduct.GetPos(CurPos).model_channel - 1;
                    }

                }
                // Set while the handler is still detached, so selecting the item here does not
                // call InitProduct again.
                cbPos.SelectedIndex = CurPos - 1;
                cbPos.SelectedIndexChanged += cbPos_SelectedIndexChanged;

                // Depends on AngleType's numeric value being a valid index into the enum-ordered
                // items.
                cbSortType.SelectedIndex = (int)CurrProduct.AngleType;
                return true;
            }
            else
            {
                AppUtil.ShowErrorBox("当前产品信息为空！");
                return false;
            }
        }
        /// <summary>
        /// Pushes the channel to the window and shows one of two images. With show mode checked it
        /// shows the last test result image with its timing text. With show mode unchecked it shows
        /// the stored small image for currChannelID.
        /// </summary>
        private void RefreshChannel()
        {
            _HWin.imgChannel = currChannelID + 1;
            if (ckShowMode.Checked)
            {
                _HWin.IsSelectSmall = false;
                if (CurrResult != null)
                {
                    _HWin.LstGraphics = new List<ObjectItem>();
                    _HWin.TextList = new List<TextItem>();
                    _HWin.IsSelectSmall = false;
                    int idxChn = currChannelID;
                    if (CurrResult.SmallsByRow != null)
                    {
                        _HWin.SmallsByRow = CurrResult.SmallsByRow;
                    }
                    // Result images are indexed by the same zero-based channel as CropImages.
                    if (CurrResult.Imgs[idxChn] != null)
                    {
                        CurrResult.Imgs[idxChn].GetImageSize(out int w, out int h);
                        // The text is anchored 160 rows above the image bottom, at column -500.
                        _HWin.TextList.Add(new TextItem(h - 160, -500, "ProcTime:" + CurrResult.ProcTime + ",FindTime:" + CurrResult.FindTime + ",BigIndex:" + CurrResult.BigIndex, "yellow"));
                        _HWin.SetHImage(CurrResult.Imgs[idxChn], false, false);
                    }
                    else
                    {
                        AppUtil.ShowErrorBox("通道" + (idxChn + 1) + "为空");
                    }
                }
            }
            else
            {
                _HWin.IsSelectSmall = true;
                if (CropImages != null)
                {
                    // Skips drawing when the channel has no entry or its small image was missing
                    // (null).
                    if (CropImages.Count > currChannelID)
                    {
                        if (CropImages[currChannelID] != null)
                            _HWin.SetHImage(CropImages[currChannelID], false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the edited object back into the current position. This only changes the in-memory
        /// config, and bnSave_Click persists it.
        /// </summary>
        private void proGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            CurrProduct.GetPos(CurPos).RotateMatch = (MatchInfo)proGrid1.SelectedObject;
            AppUtil.ShowSuccessTip("参数暂存成功！");
        }


        private void bnEdge_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The preview dialog opens only if InitData succeeds for the current product. Otherwise
        /// its message is shown.
        /// </summary>
        private void bnPreView_Click(object sender, EventArgs e)
        {
            FPreview preview = new FPreview();
            if (preview.InitData(AppCfg.Cfg.setProductID, out string res))
                preview.ShowDialog();
            else
                AppUtil.ShowErrorBox(res);
        }

        /// <summary>
        /// The sort mode is copied from the combo only here, at save time. Processing is
        /// reinitialised with the product only when SaveCfg returns true.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            CurrProduct.AngleType = (SortAngleType)cbSortType.SelectedIndex;
            if (AppCfg.Instance.SaveCfg(false, false))
            {
                AppUtil.ShowInfoBox("参数保存成功！");
                BLL.CWP.Init(CurrProduct, true, false);
            }
        }
        /// <summary>
        /// Runs the angle calculation on a chosen bitmap for the current position. Any exception is
        /// reported in an error box rather than thrown.
        /// </summary>
        private void bnModelTest_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;//设置是否多选
            openFileDialog.Title = "请选择文件";//选择框标题
            openFileDialog.Filter = "*.bmp|"; //过滤文件类型
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Only FileName is read, so a single image is tested even when several are
                    // selected.
                    string path = openFileDialog.FileName;
                    var img=new HImage();
                    img.ReadImage(path);

                    // The checkbox state is stored in showTest before CalAngle runs.
                    AppCfg.Cfg.showTest = ckShowMode.Checked;
                    double res = ImgProcUtil.CalAngle(CurrProduct, img, out ResultInfo rs,out string msg, CurPos, false);
                    AppUtil.ShowInfoBox("计算出角度为：" + res.ToString()+"\r"+msg);
                    // The result is kept for display only in show mode. Otherwise only the angle
                    // and message are reported.
                    if (ckShowMode.Checked)
                    {
                        CurrResult = rs;
                        RefreshChannel();
                    }
                }
                catch (Exception ex)
                {
                    AppUtil.ShowErrorBox(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Unchecking returns the view to the stored small image and resets IsFirst. Checking
        /// changes nothing until the next test run.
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
        /// Reads the value from the up-down control, which the designer limits to 1–255. Both this
        /// button and that control are hidden in the designer.
        /// </summary>
        private void uiButton1_Click(object sender, EventArgs e)
        {
            int lightType = txtLedType.Value;
            BLL.ChangeProduct(lightType, out string res, false, false);
        }
    }
}
