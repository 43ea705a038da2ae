/*
 * Builds HALCON shape-model files from sub-pixel Canny contours of a cropped image and checks them
 * against the regions of a crop region. A .bmp is read, a rectangle is cropped and one colour
 * channel chosen by Space goes to SetHImage. Optional brush clicks in OnSubDown build
 * ProcSubRegion to limit the edge search. SegXLD then extracts, length-filters and optionally
 * joins contours into SegXLDs. The list buttons copy those contours into lstXLD with one tree node
 * each, a 20 ms timer notices check-box changes and CheckChange gathers the checked contours into
 * modelXLD, which the save button writes as a .shm file. InitData must run before the tools are
 * used, since it loads the model lists and sets regionCount, which CheckParam relies on when it
 * matches every model group inside each connected component of CropRegion and stores the found
 * poses in the configuration.
 */
using HalconDotNet;
using static Sense.Algorithm.Chip.BLL;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sense.Algorithm.Chip.UI
{
    public partial class FLDModel : UIForm
    {

        /// <summary>
        /// Render control created in the constructor and placed in the left table cell; its SubDown
        /// event feeds OnSubDown and its PaintUp event re-enables the reduce-region button.
        /// </summary>
        FormSuperRender _HWin;
        /// <summary>
        /// Reads and writes the same cropImage field that SetHImage assigns and that SegXLD and
        /// CheckParam search.
        /// </summary>
        public HImage CropImage
        {
            get => cropImage;
            set => cropImage = value;
        }
        /// <summary>
        /// Its connected components are the areas CheckParam searches one by one; InitData takes
        /// their count as regionCount.
        /// </summary>
        public HRegion CropRegion { get; set; }
        /// <summary>
        /// Looked up again on every access, so OffsetDefect and sModelPath always follow the
        /// product id currently set in the configuration.
        /// </summary>
        ProductInfo CurrProduct => AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID);

        /// <summary>
        /// Channel and region indexes are 1-based here, so ChannelIndex 2 with RegionIndex 3 reads
        /// MulRegions[1][2]; a value below 1 makes every access throw.
        /// </summary>
        public LocOffsetInfo OffsetDefect
        {
            get { return CurrProduct.GetPos(CurPos).MulRegions[ChannelIndex - 1][RegionIndex - 1].OffsetDefect; }
        }

        public int ChannelIndex { get; set; } = 1;
        public int RegionIndex { get; set; } = 1;
        public int CurPos { get; set; } = 1;

        /// <summary>
        /// Set only by InitData; stays 0 if CropRegion is missing, and then the CheckParam loop
        /// runs no times.
        /// </summary>
        private int regionCount;
        public int RegionCount1 => OffsetDefect.ModelInfos1.Count;

        public int RegionCount2 => OffsetDefect.ModelInfos2.Count;

        /// <summary>
        /// Remembers the combo position so InitCbModel can reselect it after rebuilding the item
        /// list.
        /// </summary>
        private int selectIndex = 0;

        /// <summary>
        /// Entry k belongs to combo item "模板1-(k+1)" (ShapeModels2 likewise for "模板2-"); the form
        /// owns these models and InitCbModel disposes them before reloading.
        /// </summary>
        private List<HShapeModel> ShapeModels1 = new List<HShapeModel>();
        private List<HShapeModel> ShapeModels2 = new List<HShapeModel>();
        /// <summary>
        /// Cast to int to index the image list built in bnCropImg_Click: 0 cropped colour image, 1
        /// gray, 2 to 4 R, G, B, 5 to 7 H, S, V.
        /// </summary>
        public ImageSpace Space { get; set; } = default(ImageSpace);

        private Timer tkCheckChanged;

        /// <summary>
        /// Rows, Cols and Areas are parallel tuples written at position index; Areas ends up
        /// holding the contour length, because the list buttons overwrite the area result with
        /// LengthXld.
        /// </summary>
        private HTuple Rows = new HTuple();
        private HTuple Cols = new HTuple();
        private HTuple Areas = new HTuple();
        /// <summary>
        /// Latest segmentation result; both list buttons read their contours from it.
        /// </summary>
        private HXLDCont SegXLDs;
        /// <summary>
        /// Contour i belongs to tree node i and to Checks[i]; CheckChange relies on this alignment.
        /// </summary>
        private List<HXLDCont> lstXLD;
        /// <summary>
        /// Last check state seen for each tree node, which the timer compares against to detect a
        /// change.
        /// </summary>
        private List<bool> Checks;
        /// <summary>
        /// Next write position in Rows, Cols and Areas; reset only by the clear-and-add button.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// Set of checked contours built by CheckChange; the save button turns it into a shape
        /// model.
        /// </summary>
        private HXLDCont modelXLD;
        private HImage ReadImg;
        private HImage cropImage;
        /// <summary>
        /// Null until the first brush click; once set, SegXLD searches edges only inside it.
        /// </summary>
        private HRegion ProcSubRegion;

        /// <summary>
        /// Relative folder for the model files, e.g. product id "A" and CurPos 2 give "A/Pos2/".
        /// </summary>
        public string sModelPath
        {
            get { return CurrProduct.id + "/Pos" + CurPos + "/"; }
        }

        /// <summary>
        /// Only builds the UI and wiring; model files and region counts are loaded later by
        /// InitData.
        /// </summary>
        public FLDModel(int curPos, int channelIndex, int regionIndex)
        {
            InitializeComponent();

            CurPos = curPos;
            ChannelIndex = channelIndex;
            RegionIndex = regionIndex;

            _HWin = new FormSuperRender();
            _HWin.Dock = DockStyle.Fill;

            _HWin.SubDown += new SubMouseDown(OnSubDown);
            _HWin.PaintUp += _HWin_PaintUp;
            tableLayoutMain.Controls.Add(_HWin);
            // Puts the render control in the percent-sized left column, next to the fixed 407 px
            // panel column on the right.
            tableLayoutMain.SetCellPosition(_HWin, new TableLayoutPanelCellPosition(0, 0));

            // Any change to thresholds or minimum length re-runs segmentation; edits to
            // txtCannyAlpha are picked up at the next run triggered here or by ckUnion.
            CannyLow.ValueChanged += cannyThre_ValueChanged;
            CannyHigh.ValueChanged += cannyThre_ValueChanged;
            txtMinLength.ValueChanged += cannyThre_ValueChanged;
            ckUnion.CheckedChanged += ckUnion_CheckedChanged;

            // Polls the tree every 20 ms rather than handling a tree event; Enabled already starts
            // the timer, so Start does nothing further.
            tkCheckChanged = new Timer(components);
            tkCheckChanged.Interval = 20;
            tkCheckChanged.Enabled = true;
            tkCheckChanged.Start();
            tkCheckChanged.Tick += tkCheckChanged_Tick;
            // The caller does not dispose the dialog after ShowDialog, so the polling ends when it
            // closes; a dialog that is disposed unshown releases the timer with its components.
            FormClosed += (s, e) => tkCheckChanged.Dispose();

            tvProcRegions.Nodes.Clear();
            Checks = new List<bool>();
            // Until the first segmentation there are no contours to list, so both list buttons
            // add nothing.
            SegXLDs = new HXLDCont();
            SegXLDs.GenEmptyObj();

            // Selects the first designer item before InitCbModel replaces the list; the selection
            // handler is not attached yet, so selectIndex stays 0.
            cbModels.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the combo from modelCount1 and modelCount2, group 1 items first, so item
        /// "模板2-j" sits at index modelCount1 + j - 1. The handler is detached so that clearing the
        /// items does not overwrite selectIndex.
        /// </summary>
        private void InitCbModel()
        {
            cbModels.SelectedIndexChanged -= cbModels_SelectedIndexChanged;
            cbModels.Items.Clear();
            foreach (HShapeModel model in ShapeModels1)
            {
                model?.Dispose();
            }
            ShapeModels1.Clear();

            foreach (HShapeModel model in ShapeModels2)
            {
                model?.Dispose();
            }
            ShapeModels2.Clear();

            for (int i = 1; i <= OffsetDefect.modelCount1; i++)
            {
                cbModels.Items.Add($"模板1-{i}");
                // Channel is 0-based, region 1-based, slot 0-based: ChannelIndex 2, RegionIndex 3,
                // i 1 give "region_1_3_Model1_0.shm".
                string file1 = "region_" + (ChannelIndex - 1) + "_" + RegionIndex + "_Model1_" + (i - 1) + ".shm";
                if (System.IO.File.Exists(sModelPath + file1))
                {
                    ShapeModels1.Add(new HShapeModel(sModelPath + file1));
                }
                else
                {
                    // A null entry keeps ShapeModels1[k] lined up with combo entry k when the file
                    // does not exist yet. CheckParam refuses to test a group that contains a null.
                    ShapeModels1.Add(null);
                }
            }

            for (int i = 1; i <= OffsetDefect.modelCount2; i++)
            {
                cbModels.Items.Add($"模板2-{i}");
                string file2 = "region_" + (ChannelIndex - 1) + "_" + RegionIndex + "_Model2_" + (i - 1) + ".shm";
                if (System.IO.File.Exists(sModelPath + file2))
                {
                    ShapeModels2.Add(new HShapeModel(sModelPath + file2));
                }
                else
                {
                    ShapeModels2.Add(null);
                }
            }

            cbModels.SelectedIndexChanged += cbModels_SelectedIndexChanged;
            // Restores the remembered selection only when the rebuilt list still reaches it;
            // otherwise the combo keeps whatever selection the rebuild left.
            if (cbModels.Items.Count > selectIndex)
                cbModels.SelectedIndex = selectIndex;
        }

        /// <summary>
        /// Loads models and grows ModelInfos1 and ModelInfos2 to one entry per connected component
        /// of CropRegion; any exception is logged and returned as false with its message.
        /// </summary>
        public bool InitData(out string msg)
        {
            bool result = false;
            msg = "";
            try
            {
                InitCbModel();
                if (CropRegion != null && CropRegion.IsInitialized())
                {
                    var region = CropRegion.Connection();
                    regionCount = region.CountObj();
                    // Lists only grow: with 2 existing entries and 4 components, 2 new entries are
                    // added; extra entries are never removed.
                    for (int i = OffsetDefect.ModelInfos1.Count; i < regionCount; i++)
                    {
                        OffsetDefect.ModelInfos1.Add(new ModelInfo());
                    }
                    for (int i = OffsetDefect.ModelInfos2.Count; i < regionCount; i++)
                    {
                        OffsetDefect.ModelInfos2.Add(new ModelInfo());
                    }

                    // The configuration is saved first, and CWP.Init gets the current product only
                    // when that save succeeds.
                    if (AppCfg.Instance.SaveCfg(showMsg: false))
                    {
                        CWP.Init(CurrProduct);
                    }

                    region.Dispose();
                }

                result = true;
            }
            catch (Exception e)
            {
                AppLog.Error(e.ToString());
                msg = e.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Calls CheckChange once for each node whose state differs from Checks; assumes Checks has
        /// at least as many entries as the tree has nodes.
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
        /// Rebuilds modelXLD from the checked nodes, draws all listed contours and then the checked
        /// ones with different display flags, and enables saving only when at least one checked
        /// contour survives the length filter.
        /// </summary>
        private void CheckChange()
        {
            modelXLD = new HXLDCont();
            modelXLD.GenEmptyObj();
            HXLDCont xLDCont = new HXLDCont();
            xLDCont.GenEmptyObj();
            for (int i = 0; i < tvProcRegions.Nodes.Count; i++)
            {
                if (tvProcRegions.Nodes[i].Checked)
                {
                    modelXLD = modelXLD.ConcatObj(lstXLD[i]);
                }
                xLDCont = xLDCont.ConcatObj(lstXLD[i]);
            }

            // Drops checked contours shorter than 1 or longer than 99999 before they can become
            // part of a model.
            modelXLD = modelXLD.SelectContoursXld("contour_length", 1, 99999, -0.5, 0.5);

            _HWin.DispXld(xLDCont);
            if (modelXLD.CountObj() > 0)
            {
                bnSaveModel.Enabled = true;
                _HWin.DispXld(modelXLD, false, true);
            }
            else
            {
                bnSaveModel.Enabled = false;
            }
        }

        private void cannyThre_ValueChanged(object sender, int value)
        {
            SegXLD();
        }

        /// <summary>
        /// Does nothing when the low threshold is not below the high one, e.g. 40 and 40, or when
        /// no image is set; errors are logged and shown in a message box.
        /// </summary>
        private void SegXLD()
        {
            try
            {
                Double Low = CannyLow.Value;
                Double High = CannyHigh.Value;
                Double Alpha = txtCannyAlpha.DoubleValue;
                if (Low >= High)
                {
                    return;
                }

                if (cropImage != null)
                {
                    // Each replaced contour set is released once its successor exists.
                    HXLDCont last = SegXLDs;
                    // Restricts the Canny search to the brushed area; the reduced image is a
                    // separate object and is released right after use.
                    if (ProcSubRegion != null)
                    {
                        HImage image = cropImage.ReduceDomain(ProcSubRegion);
                        SegXLDs = image.EdgesSubPix("canny", Alpha, Low, High);
                        image.Dispose();
                    }
                    else
                    {
                        SegXLDs = cropImage.EdgesSubPix("canny", Alpha, Low, High);
                    }
                    last.Dispose();

                    last = SegXLDs;
                    // Keeps contours at least txtMinLength long, where txtMinLength ranges from 1
                    // to 255.
                    SegXLDs = SegXLDs.SelectContoursXld("contour_length", txtMinLength.Value, 9.99999999E+08, -0.5, 0.5);
                    last.Dispose();

                    if (ckUnion.Checked == true)
                    {
                        last = SegXLDs;
                        // Joins contours whose end points lie within 10 pixels absolute or 3
                        // relative distance, keeping their attributes.
                        SegXLDs = SegXLDs.UnionAdjacentContoursXld(10, 3, "attr_keep");
                        last.Dispose();
                    }

                    // Draws only a non-empty result, so an empty segmentation leaves the previous
                    // picture on screen.
                    if (SegXLDs.CountObj() > 0)
                    {
                        _HWin.DispXld(SegXLDs, true, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLog.Error(ex.ToString());
                AppUtil.ShowErrorBox("分割XLD出错，请检查参数");
            }
        }

        /// <summary>
        /// Stores the reference as given; bnCropImg_Click passes a clone so the stored image
        /// survives the disposal of its source list.
        /// </summary>
        public void SetHImage(HImage img)
        {
            cropImage = img;
            if (cropImage != null && cropImage.IsInitialized())
            {
                _HWin.SetHImage(cropImage, false);
            }

            Text = "LD偏移模板制作,  通道：" + ChannelIndex + ", 区域：" + RegionIndex;
        }

        private void OnClick(int index)
        {
        }

        /// <summary>
        /// Fires when the render control finishes a paint stroke, ending the disabled state set by
        /// bnReduceRegion_Click.
        /// </summary>
        private void _HWin_PaintUp()
        {
            bnReduceRegion.Enabled = true;
        }

        /// <summary>
        /// Each click adds or removes a circle of radius r, or an axis-aligned square with half
        /// side r, at the clicked point; with r 5 the square is about 10 pixels wide.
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

                HRegion region = new HRegion();
                region.GenEmptyRegion();
                if (ckRect.Checked == true)
                {
                    region.GenRectangle2(row, col, 0, txtReduceCircleRadius.DoubleValue, txtReduceCircleRadius.DoubleValue);
                }
                else
                {
                    region.GenCircle(row, col, txtReduceCircleRadius.DoubleValue);
                }

                if (rbAdd.Checked == true)
                {
                    // Union2 and Difference return new regions, so ProcSubRegion is replaced on
                    // every click.
                    ProcSubRegion = ProcSubRegion.Union2(region);
                }
                else
                {
                    ProcSubRegion = ProcSubRegion.Difference(region);
                }
                _HWin.SetColor("magenta");
                _HWin.DispObj(ProcSubRegion);
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
            }
        }

        /// <summary>
        /// Parses group and slot from the selected item text "模板g-k" and writes slot k-1 of group
        /// g; declining the overwrite prompt returns early, and the finally block still restores
        /// the button and the window interaction.
        /// </summary>
        private void bnSaveModel_Click(object sender, EventArgs e)
        {
            if (cbModels.SelectedIndex == -1)
            {
                AppUtil.ShowErrorBox("请选择模板序号！");
                return;
            }

            try
            {
                bnSaveModel.Enabled = false;
                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                Cursor = Cursors.WaitCursor;
                string str = cbModels.SelectedItem.ToString();
                string[] words = str.Split('-');
                string file = "";
                if (words[0] == "模板1")
                {
                    file = "region_" + (ChannelIndex - 1) + "_" + RegionIndex + "_Model1_" + (Convert.ToInt32(words[1]) - 1) + ".shm";
                }
                else
                {
                    file = "region_" + (ChannelIndex - 1) + "_" + RegionIndex + "_Model2_" + (Convert.ToInt32(words[1]) - 1) + ".shm";
                }

                if (System.IO.File.Exists(sModelPath + file))
                {
                    if (!AppUtil.ShowAskBox("区域动态模板文件已存在，是否要覆盖？"))
                    {
                        return;
                    }
                }

                HXLDCont xldCont = modelXLD;
                HShapeModel model = new HShapeModel();

                if (xldCont.CountObj() > 0)
                {
                    MatchInfo matchInfo;
                    if (words[0] == "模板1")
                    {
                        matchInfo = OffsetDefect.matchInfo1;
                    }
                    else
                    {
                        matchInfo = OffsetDefect.matchInfo2;
                    }

                    // Angle search starts at -0.39 rad and spans 0.78 rad (about -22 to +22
                    // degrees), with automatic levels, step and optimisation, polarity kept and a
                    // minimum contrast of 5.
                    model.CreateShapeModelXld(xldCont, "auto", -0.39, 0.78, "auto", "auto", "use_polarity", 5);
                    model.WriteShapeModel(sModelPath + file);

                    _HWin.DispXld(xldCont, true, false);
                    // Reloads the lists so the new file becomes a loaded model, and restores the
                    // selection through selectIndex.
                    InitCbModel();
                }
                model.Dispose();
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
            }
            finally
            {
                bnSaveModel.Enabled = true;

                Cursor = Cursors.Default;
                _HWin.CanMove = true;
                _HWin.CanWheel = true;
            }
        }

        /// <summary>
        /// Tests every slot of the selected item's group together; a group with any empty slot is
        /// refused. For each connected component of CropRegion the models are searched in the
        /// cropped image, the first pose found is stored in ModelInfos[i-1], and the configuration
        /// is saved only if every component matched.
        /// </summary>
        private bool CheckParam()
        {
            bool result = false;
            try
            {
                if (cbModels.SelectedIndex == -1)
                {
                    AppUtil.ShowErrorBox("请选择模板序号！");
                    return result;
                }

                string[] words = cbModels.SelectedItem.ToString().Split('-');
                HShapeModel[] models;
                MatchInfo matchInfo;
                if (words[0] == "模板1")
                {
                    models = new HShapeModel[ShapeModels1.Count];
                    for (int i = 0; i < ShapeModels1.Count; i++)
                    {
                        if (ShapeModels1[i] != null)
                            models[i] = ShapeModels1[i];
                        else
                        {
                            AppUtil.ShowErrorBox("有模板为空！");
                            models = null;
                            break;
                        }
                    }

                    matchInfo = OffsetDefect.matchInfo1;
                }
                else
                {
                    models = new HShapeModel[ShapeModels2.Count];
                    for (int i = 0; i < ShapeModels2.Count; i++)
                    {
                        if (ShapeModels2[i] != null)
                            models[i] = ShapeModels2[i];
                        else
                        {
                            AppUtil.ShowErrorBox("有模板为空！");
                            models = null;
                            break;
                        }
                    }

                    matchInfo = OffsetDefect.matchInfo2;
                }

                if (models != null && models.Length > 0)
                {
                    bool all = true;
                    // Components are numbered from 1 in SelectObj, so component i updates
                    // ModelInfos entry i-1.
                    for (int i = 1; i <= regionCount; i++)
                    {
                        var region = CropRegion.Connection();
                        var selReg = region.SelectObj(i);
                        var smallImg = cropImage.ReduceDomain(selReg);

                        HTuple mRow, mCol, mAngle, mScore, mModel;
                        // Angles are given in degrees and converted to radians; minScore is a
                        // percentage, so 70 becomes 0.7; one match is requested and only the first
                        // returned pose is stored.
                        smallImg.FindShapeModels(models, new HTuple(matchInfo.angleStart).TupleRad(), new HTuple(matchInfo.angleEnd).TupleRad(),
                        matchInfo.minScore / 100.0, 1, matchInfo.overLap, "least_squares_very_high",
                        matchInfo.numLevels, matchInfo.greediness, out mRow, out mCol, out mAngle, out mScore, out mModel);

                        if (mRow.TupleLength() > 0)
                        {
                            all &= true;
                            if (words[0] == "模板1")
                            {
                                OffsetDefect.ModelInfos1[i - 1].ModelRow = mRow[0];
                                OffsetDefect.ModelInfos1[i - 1].ModelColumn = mCol[0];
                                OffsetDefect.ModelInfos1[i - 1].ModelAngle = mAngle[0];
                            }
                            else
                            {
                                OffsetDefect.ModelInfos2[i - 1].ModelRow = mRow[0];
                                OffsetDefect.ModelInfos2[i - 1].ModelColumn = mCol[0];
                                OffsetDefect.ModelInfos2[i - 1].ModelAngle = mAngle[0];
                            }
                        }
                        else
                        {
                            all = false;
                        }

                        smallImg.Dispose();
                        selReg.Dispose();
                        region.Dispose();
                    }

                    result = all;
                    if (result)
                    {
                        result = AppCfg.Instance.SaveCfg(showMsg: false);
                    }
                }
            }
            catch (Exception e)
            {
                AppLog.Error(e.ToString());
                AppUtil.ShowErrorBox(e.Message);
            }
            return result;
        }

        private void ckUnion_CheckedChanged(object sender, EventArgs e)
        {
            SegXLD();
        }

        /// <summary>
        /// Disposes every listed contour and resets the list, check states and coordinate tuples;
        /// index is reset by the caller.
        /// </summary>
        private void DisposeObj()
        {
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
        /// Replaces the list with the current segmentation instead of appending to it, so the tree
        /// shows only the newest contours, all unchecked.
        /// </summary>
        private void bnClearAddProcXLD_Click(object sender, EventArgs e)
        {
            DisposeObj();
            index = 0;

            for (int i = 1; i <= SegXLDs.CountObj(); i++)
            {
                HXLDCont xldCont = SegXLDs.SelectObj(i);
                double row, col, length;
                string pointOrder;
                // AreaCenterXld supplies the centroid row and column; its area result is
                // immediately replaced by the contour length.
                length = xldCont.AreaCenterXld(out row, out col, out pointOrder);
                length = xldCont.LengthXld();

                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = length;
                index++;

                lstXLD.Add(xldCont);
            }

            tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int r = (int)Rows[i - 1].D; ;
                int c = (int)Cols[i - 1].D; ;
                int a = (int)Areas[i - 1].D;
                // Node text is "row,col,length" cut toward zero, e.g. 123.7 becomes 123.
                tvProcRegions.Nodes.Add(r + "," + c + "," + a);
                Checks.Add(false);
            }
        }

        /// <summary>
        /// Removes the last slot of the selected item's group, keeping at least one, then selects
        /// the new last item of that group; the .shm file on disk is left in place.
        /// </summary>
        private void bnDeleteModel_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbModels.SelectedItem == null)
                {
                    AppUtil.ShowErrorBox("请选择模板序号！");
                    return;
                }

                string str = cbModels.SelectedItem.ToString();
                string[] words = str.Split('-');
                string tempStr = words[0];
                if (!AppUtil.ShowAskBox("是否删除" + tempStr + "的最后一个模板？"))
                    return;

                if (tempStr == "模板1")
                {
                    if (OffsetDefect.modelCount1 <= 1)
                    {
                        AppUtil.ShowErrorBox("模板1 的数量至少为1！");
                        return;
                    }
                    OffsetDefect.modelCount1--;
                    InitCbModel();
                    cbModels.SelectedIndex = OffsetDefect.modelCount1 - 1;
                }
                else
                {
                    if (OffsetDefect.modelCount2 <= 1)
                    {
                        AppUtil.ShowErrorBox("模板2 的数量至少为1！");
                        return;
                    }

                    OffsetDefect.modelCount2--;
                    InitCbModel();
                    // With counts 3 and 2, deleting from group 2 leaves count 1 and selects index
                    // 3 + 1 - 1 = 3, item "模板2-1".
                    cbModels.SelectedIndex = OffsetDefect.modelCount1 + OffsetDefect.modelCount2 - 1;
                }

                if (AppCfg.Instance.SaveCfg(showMsg: false))
                {
                    CWP.Init(CurrProduct);
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
                AppLog.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Adds an empty slot to the selected item's group and selects it; until a model is saved
        /// there, the slot loads as null and CheckParam refuses the whole group.
        /// </summary>
        private void bnAddModel_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbModels.SelectedItem == null)
                {
                    AppUtil.ShowErrorBox("请选择模板序号！");
                    return;
                }

                string tempStr = cbModels.SelectedItem.ToString().Split('-')[0];
                if (tempStr == "模板1")
                {
                    if (!AppUtil.ShowAskBox($"目前 {tempStr} 已经存在{OffsetDefect.modelCount1}个模板，是否需要新增？"))
                        return;

                    OffsetDefect.modelCount1++;
                    InitCbModel();
                    cbModels.SelectedIndex = OffsetDefect.modelCount1 - 1;
                }
                else
                {
                    if (!AppUtil.ShowAskBox($"目前 {tempStr} 已经存在{OffsetDefect.modelCount2}个模板，是否需要新增？"))
                        return;

                    OffsetDefect.modelCount2++;
                    InitCbModel();
                    // Selects the new last item of group 2, whose index follows all group 1 items.
                    cbModels.SelectedIndex = OffsetDefect.modelCount1 + OffsetDefect.modelCount2 - 1;
                }

                if (AppCfg.Instance.SaveCfg(showMsg: false))
                {
                    CWP.Init(CurrProduct);
                }

            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
                AppLog.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Attached only after InitCbModel fills the list, so only user choices and later rebuilds
        /// update selectIndex.
        /// </summary>
        private void cbModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectIndex = cbModels.SelectedIndex;
        }

        /// <summary>
        /// Only the first chosen file is read even though multiple selection is allowed; cancelling
        /// disables cropping.
        /// </summary>
        private void bnReadImg_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            dlg.Title = "请选择文件";
            dlg.Filter = "*.bmp|";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ReadImg = new HImage(dlg.FileName);
                _HWin.SetHImage(ReadImg, false);
                bnCropImg.Enabled = true;
            }
            else
            {
                bnCropImg.Enabled = false;
            }
        }

        /// <summary>
        /// Waits for the user to draw a rectangle, cuts it out, and derives gray, RGB and HSV
        /// versions of the cut; the channel at position Space goes to SetHImage. The cut must have
        /// three channels for Decompose3 and TransFromRgb to succeed.
        /// </summary>
        private void bnCropImg_Click(object sender, EventArgs e)
        {
            bnCropImg.Enabled = false;
            try
            {
                if (ReadImg != null && ReadImg.IsInitialized())
                {
                    _HWin.HWin.HalconWindow.DrawRectangle1(out double row1, out double col1, out double row2, out double col2);

                    HRegion region = new HRegion();
                    region.GenEmptyRegion();
                    region.GenRectangle1(row1, col1, row2, col2);

                    var redu = ReadImg.ReduceDomain(region);
                    var crop = redu.CropDomain();

                    List<HImage> imgs = new List<HImage>();
                    imgs.Add(crop);

                    var gray = crop.Rgb1ToGray();
                    imgs.Add(gray);

                    var imgR = crop.Decompose3(out HImage imgG, out HImage imgB);
                    imgs.Add(imgR);
                    imgs.Add(imgG);
                    imgs.Add(imgB);

                    var imgH = imgR.TransFromRgb(imgG, imgB, out HImage imgS, out HImage imgV, "hsv");
                    imgs.Add(imgH);
                    imgs.Add(imgS);
                    imgs.Add(imgV);

                    // Cloned because every image in the list, including the one chosen, is
                    // disposed right after.
                    SetHImage(imgs[(int)Space].Clone());

                    for (int i = 0; i < imgs.Count; i++)
                    {
                        imgs[i].Dispose();
                        imgs[i] = null;
                    }
                    imgs.Clear();

                    region.Dispose();
                    redu.Dispose();
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
                AppLog.Error(ex.ToString());
            }
            finally
            {
                bnCropImg.Enabled = true;
            }
        }

        private void bnCheckParam_Click(object sender, EventArgs e)
        {
            if (CheckParam())
            {
                AppUtil.ShowInfoTip("测试存参成功!");
            }
            else
            {
                AppUtil.ShowErrorTip("测试存参失败!");
            }
        }

        /// <summary>
        /// Switches the render control into brush mode with the current radius and shows the
        /// existing brushed area; the button stays disabled until the next PaintUp.
        /// </summary>
        private void bnReduceRegion_Click(object sender, EventArgs e)
        {
            try
            {
                _HWin.CanMove = false;
                bnReduceRegion.Enabled = false;

                _HWin.ReduceRadius = txtReduceCircleRadius.DoubleValue;
                if (ProcSubRegion != null)
                {
                    _HWin.DispObj(ProcSubRegion);
                }
                _HWin.IsSubbing = true;
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
        }

        /// <summary>
        /// Appends the current segmentation after the existing entries, continuing at index; the
        /// tree is rebuilt from all rows, so earlier nodes reappear unchecked.
        /// </summary>
        private void bnAddProcXLD_Click(object sender, EventArgs e)
        {
            if (lstXLD == null)
            {
                lstXLD = new List<HXLDCont>();
            }

            for (int i = 1; i <= SegXLDs.CountObj(); i++)
            {
                HXLDCont xldCont = SegXLDs.SelectObj(i);
                double row, col, length;
                string pointOrder;
                length = xldCont.AreaCenterXld(out row, out col, out pointOrder);
                length = xldCont.LengthXld();

                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = length;
                index++;
                lstXLD.Add(xldCont);
            }

            tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int r = (int)Rows[i - 1].D; ;
                int c = (int)Cols[i - 1].D;
                int a = (int)Areas[i - 1].D;
                tvProcRegions.Nodes.Add(r + "," + c + "," + a);
                Checks.Add(false);
            }
        }
    }
}
