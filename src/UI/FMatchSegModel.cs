/*
 * Builds shape-matching templates for the connected components of a region on a cropped image.
 * SetHImage splits the region into components and lists them in cbModels; choosing one shows its
 * saved contours and colours the box by whether a model file exists. Changing the Canny
 * thresholds, the minimum length or the join box reruns edge extraction into SegXLDs, limited to
 * ProcSubRegion once that exists, which clicks on the render control grow or shrink after
 * bnReduceRegion is pressed. The list buttons copy SegXLDs into lstXLD and the tree, a 20 ms timer
 * turns check-box changes into modelXLD through CheckChange, and bnSaveModel trains a shape model
 * from modelXLD and writes both the model and its contours.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HalconDotNet;
using Sunny.UI;
using Sense.Algorithm.Chip;

namespace Sense.Algorithm.Chip.UI
{
    /// <summary>
    /// 可形变模板制作
    /// </summary>
    public partial class FMatchSegModel : UIForm
    {
        #region 变量

        /// <summary>
        /// Render control created in the constructor; every image, region and contour is drawn
        /// through it, and its SubDown and PaintUp events drive the editing of ProcSubRegion.
        /// </summary>
        FormSuperRender _HWin;
        /// <summary>
        /// Polls the tree's check boxes instead of using a check event; see tkCheckChanged_Tick.
        /// </summary>
        System.Windows.Forms.Timer tkCheckChanged;
        /// <summary>
        /// 原始分割XLD
        /// </summary>
        HXLDCont SegXLDs;
        /// <summary>
        /// 当前列表的XLDS
        /// </summary>
        List<HXLDCont> lstXLD;
        /// <summary>
        /// 此时勾选列表集合
        /// </summary>
        List<bool> Checks;
        /// <summary>
        /// 目标
        /// </summary>
        HXLDCont modelXLD;

        /// <summary>
        /// Exposes the same image that SetHImage stores; setting it neither redraws nor reruns
        /// segmentation.
        /// </summary>
        public HImage CropImage
        {
            get { return cropImage; }
            set { cropImage = value; }
        }
        /// <summary>
        /// 当前连通域
        /// </summary>
        HRegion RegionConn;
        /// <summary>
        /// Image used for segmentation, display and saving; SegXLD does nothing while it is null.
        /// </summary>
        HImage cropImage;
        /// <summary>
        /// Area painted with OnSubDown; it stays null until the first click, and while it is null
        /// edge extraction covers the whole image.
        /// </summary>
        HRegion ProcSubRegion;

        /// <summary>
        /// All three indices are 1-based; file names and the MulRegions lookup turn ChannelIndex
        /// into a 0-based number but keep RegionIndex 1-based.
        /// </summary>
        public int PosIndex { set; get; } = 1;
        public int ChannelIndex { set; get; } = 1;
        public int RegionIndex { set; get; } = 1;

        /// <summary>
        /// Rows, Cols and Areas are parallel tuples whose entry k describes the contour at
        /// lstXLD[k] and tree node k; Areas holds contour length, not area.
        /// </summary>
        HTuple Rows = new HTuple();

        HTuple Cols = new HTuple();

        HTuple Areas = new HTuple();

        /// <summary>
        /// Next free position in the three tuples; only the clear button resets it to 0, so the add
        /// button keeps appending after earlier entries.
        /// </summary>
        int index = 0;

        /// <summary>
        /// 当前产品对象
        /// </summary>
        private ProductInfo CurrProduct
        {
            get
            {
                // Looked up on every access, so each path built afterwards uses whichever product
                // setProductID names at that moment.
                return AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID);
            }
        }
        #endregion
        public FMatchSegModel()
        {
            InitializeComponent();

            _HWin = new FormSuperRender();
            _HWin.Dock = DockStyle.Fill;
            _HWin.SubDown += OnSubDown;
            _HWin.PaintUp += _HWin_PaintUp;
            tableLayoutMain.Controls.Add(_HWin);
            // Column 0 is the percent-sized column that stretches with the form; column 1, with
            // its fixed width, holds pnUp.
            tableLayoutMain.SetCellPosition(_HWin, new TableLayoutPanelCellPosition(0, 0));


            // Any of these three changes reruns segmentation at once; txtCannyAlpha is not hooked,
            // so a new alpha is applied only at the next change of another parameter.
            CannyLow.ValueChanged += cannyThre_ValueChanged;
            CannyHigh.ValueChanged += cannyThre_ValueChanged;
            txtMinLength.ValueChanged += cannyThre_ValueChanged;
            ckUnion.CheckedChanged += ckUnion_CheckedChanged;
            tkCheckChanged = new System.Windows.Forms.Timer(components);
            tkCheckChanged.Interval = 20;
            tkCheckChanged.Enabled = true;
            tkCheckChanged.Start();
            tkCheckChanged.Tick += tkCheckChanged_Tick;
            // The caller does not dispose the dialog after ShowDialog, so the polling ends when it
            // closes; a dialog that is disposed unshown releases the timer with its components.
            FormClosed += (s, e) => tkCheckChanged.Dispose();

            // Removes the sample nodes the designer adds, so the tree and Checks both start empty.
            tvProcRegions.Nodes.Clear();
            Checks = new List<bool>();
            // Until the first segmentation there are no contours to list, so both list buttons
            // add nothing.
            SegXLDs = new HXLDCont();
            SegXLDs.GenEmptyObj();
        }

        private void tkCheckChanged_Tick(object sender, EventArgs e)
        {
            if (tvProcRegions.Nodes.Count > 0)
            {
                for (int i = 0; i < tvProcRegions.Nodes.Count; i++)
                {
                    // Checks[i] is the last state seen for node i; the new state is stored before
                    // CheckChange so the same change is not handled twice, and several changes in
                    // one tick run CheckChange once per changed node.
                    if (tvProcRegions.Nodes[i].Checked != Checks[i])
                    {
                        Checks[i] = tvProcRegions.Nodes[i].Checked;
                        CheckChange();
                    }
                }
            }
        }

        private void CheckChange()
        {
            // Rebuilt from scratch each time, so contours loaded from a .hobj file by the
            // component selection are replaced by the checked ones.
            modelXLD = new HXLDCont();
            modelXLD.GenEmptyObj();
            HXLDCont tempXLD = new HXLDCont();
            tempXLD.GenEmptyObj();
            for (int i = 0; i < tvProcRegions.Nodes.Count; i++)
            {
                if (tvProcRegions.Nodes[i].Checked)
                {
                    // lstXLD[i] belongs to tree node i because the list buttons fill both in the
                    // same order.
                    modelXLD = modelXLD.ConcatObj(lstXLD[i]);
                }
                // tempXLD gathers every listed contour, checked or not, so the whole list is drawn
                // first and the checked subset over it.
                tempXLD = tempXLD.ConcatObj(lstXLD[i]);
            }
            // Keeps only contours with a length from 1 to 99999, dropping degenerate ones.
            modelXLD = modelXLD.SelectContoursXld("contour_length", 1, 99999, -0.5, 0.5);
            _HWin.DispXld(tempXLD, true, false, false);

            // Save and show become available only when at least one checked contour survives the
            // length filter.
            if (modelXLD.CountObj() > 0)
            {
                bnSaveModel.Enabled = true;
                _HWin.DispXld(modelXLD, false, true, false);
                bnShowRegion.Enabled = true;
            }
            else
            {
                bnSaveModel.Enabled = false;
                bnShowRegion.Enabled = false;
            }
        }

        /// <summary>
        /// The signature matches the up-down control's ValueChanged; the passed value is ignored
        /// because SegXLD reads every control itself.
        /// </summary>
        private void cannyThre_ValueChanged(object sender, int value)
        {
            SegXLD();
        }

        private void SegXLD()
        {
            try
            {
                double thr1, thr2, alpha;
                thr1 = CannyLow.Value;
                thr2 = CannyHigh.Value;
                alpha = txtCannyAlpha.DoubleValue;
                // Canny hysteresis needs the low threshold below the high one; with low 40 and
                // high 40 the method returns silently and the previous SegXLDs stays in place.
                if (thr1 >= thr2)
                    return;
                if (cropImage != null)
                {
                    HImage procImage;
                    if (ProcSubRegion != null)
                    {
                        // ReduceDomain limits the edge search to the painted area, so edges
                        // outside it are never found.
                        procImage = cropImage.ReduceDomain(ProcSubRegion);
                        SegXLDs = procImage.EdgesSubPix("canny", alpha, thr1, thr2);
                    }
                    else
                    {
                        SegXLDs = cropImage.EdgesSubPix("canny", alpha, thr1, thr2);
                    }
                    // Drops contours shorter than txtMinLength, which the designer limits to
                    // 1–255.
                    SegXLDs = SegXLDs.SelectContoursXld("contour_length", txtMinLength.Value, 999999999, -0.5, 0.5);


                    if (ckUnion.Checked)
                    {
                        // Joins contours whose end points lie within an absolute distance of 10
                        // and a relative distance of 3, keeping their attributes.
                        SegXLDs = SegXLDs.UnionAdjacentContoursXld(10, 3, "attr_keep");
                    }
                    // An empty result still replaces SegXLDs, so the list buttons then add
                    // nothing, while the view keeps the previous drawing.
                    if (SegXLDs.CountObj() > 0)
                    {
                        _HWin.DispXld(SegXLDs, true, false, true);
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are logged in full and reported with a short message, so a bad parameter
                // leaves the dialog open.
                AppLog.Error(err.ToString());
                AppUtil.ShowErrorBox("分割XLD出错，请检查参数");
            }
        }

        /// <summary>
        /// 设置HImage
        /// </summary>
        public void SetHImage(HImage img, HRegion region)
        {
            cropImage = img;
            if (cropImage != null && cropImage.IsInitialized())
            {
                _HWin.SetHImage(cropImage, false, false);
                _HWin.DispObj(region, true, false, true);
                if (region != null && region.IsInitialized())
                {
                    cbModels.Items.Clear();
                    // Connection splits the region into its components; component k becomes combo
                    // entry k-1, labelled 连通域-k.
                    HRegion nowRegionConn = region.Connection();
                    RegionConn = nowRegionConn;
                    int connCount = nowRegionConn.CountObj();
                    for (int i = 1; !(i > connCount); ++i)
                    {
                        cbModels.Items.Add($"连通域-{i}");
                    }

                    // RegionConn must be set before the selection changes, because the selection
                    // handler takes the component out of it.
                    cbModels.SelectedIndex = 0;
                    #region 初始化模板信息
                    // Grows this position's MatchRegionInfo list to one entry per component; with
                    // 2 stored entries and 3 components one new MatchInfo is added, and extra
                    // entries are never removed.
                    var infoCount = CurrProduct.GetPos(PosIndex).MulRegions[ChannelIndex - 1][RegionIndex - 1].MatchRegionInfo.Count;
                    if (infoCount < connCount)
                    {
                        for (int j = infoCount; j < connCount; j++)
                        {
                            CurrProduct.GetPos(PosIndex).MulRegions[ChannelIndex - 1][RegionIndex - 1].MatchRegionInfo.Add(new MatchInfo());
                        }
                    }
                    #endregion

                }
            }
            // The title shows the indices even when no usable image was passed.
            this.Text = $"可形变模板制作, 当前工位：{PosIndex}, 通道：{ChannelIndex}, 区域序号：{RegionIndex}";
        }

        /// <summary>
        /// 选择区域
        /// </summary>
        private void cbModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            //引用场景路径
            var refPath = CurrProduct.id.ToString() + @"/" + "Pos" + PosIndex.ToString() + @"/";

            // Example: ChannelIndex 1, RegionIndex 2 and the first component give region_0_2_1.shm
            // inside "{product id}/Pos{PosIndex}/", a path relative to the working directory.
            var shmPath = "region_" + (ChannelIndex - 1).ToString()
                        + "_" + RegionIndex.ToString() + "_" + (cbModels.SelectedIndex + 1).ToString() + ".shm";

            // Green marks a component that already has a trained model file, yellow one without.
            if (File.Exists(refPath + shmPath))
                cbModels.FillColor = Color.Green;
            else cbModels.FillColor = Color.Yellow;


            var modelPath = "region_" + (ChannelIndex - 1).ToString()
                        + "_" + RegionIndex.ToString() + "_" + (cbModels.SelectedIndex + 1).ToString() + ".hobj";
            // The .hobj file holds the contours written with that model; loading it replaces
            // modelXLD, which bnShowRegion and bnSaveModel read.
            if (File.Exists(refPath + modelPath))
            {
                modelXLD = new HXLDCont();
                modelXLD.ReadObject(refPath + modelPath);
            }
            else
            {
                // A component without saved contours starts with none, not with those of the
                // component shown before.
                modelXLD = new HXLDCont();
                modelXLD.GenEmptyObj();
            }

            int selIndex = cbModels.SelectedIndex + 1;
            // SelectObj counts from 1, hence the +1 on the combo index.
            HRegion curRegion = RegionConn.SelectObj(selIndex);
            _HWin.SetHImage(cropImage, false, false);
            _HWin.DispXld(modelXLD, false, false, true);
            // The wide line applies to the component outline only; it is set back to 1 so later
            // drawing stays thin.
            _HWin.HWin.HalconWindow.SetLineWidth(3);
            _HWin.HWin.HalconWindow.DispObj(curRegion);
            _HWin.HWin.HalconWindow.SetLineWidth(1);
        }

        private void InitLV()
        {

        }

        private void OnClick(int index)
        {

        }

        private void _HWin_PaintUp()
        {
            // bnReduceRegion_Click disables this button while editing starts; the view's PaintUp
            // event makes it usable again.
            bnReduceRegion.Enabled = true;
        }

        private void OnSubDown(int row, int col)
        {
            try
            {
                // The first click creates an empty region to combine shapes with.
                if (ProcSubRegion == null)
                {
                    ProcSubRegion = new HRegion();
                    ProcSubRegion.GenEmptyRegion();
                }
                HRegion subRegion = new HRegion();
                subRegion.GenEmptyRegion();

                if (ckRect.Checked)
                {
                    // GenRectangle2 takes half lengths, so a radius of 5 gives an axis-parallel
                    // 10×10 square centred on the click; otherwise a circle of radius 5 is used.
                    subRegion.GenRectangle2(row, col, 0, txtReduceCircleRadius.DoubleValue, txtReduceCircleRadius.DoubleValue);
                }
                else
                {
                    subRegion.GenCircle(row, col, txtReduceCircleRadius.DoubleValue);
                }

                // Add unions the shape into the area and subtract cuts it out, so subtracting
                // before anything was added leaves the area empty.
                if (rbAdd.Checked)
                {
                    ProcSubRegion = ProcSubRegion.Union2(subRegion);
                }
                else
                {
                    ProcSubRegion = ProcSubRegion.Difference(subRegion);
                }

                _HWin.SetColor("magenta");
                _HWin.DispObj(ProcSubRegion, true, true, true);
            }
            catch (Exception err)
            {
                AppUtil.ShowErrorBox(err.ToString());
            }
        }

        private void cbChannels_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void bnSaveModel_Click(object sender, EventArgs e)
        {
            try
            {
                // The button and the view's pan and zoom stay off while training runs; finally
                // restores them on every exit, including the early return when overwriting is
                // declined.
                bnSaveModel.Enabled = false;
                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                Cursor = Cursors.WaitCursor;
                //保存模板
                var refPath = CurrProduct.id.ToString() + @"/" + "Pos" + PosIndex.ToString() + @"/";
                if (!Directory.Exists(refPath))
                {
                    Directory.CreateDirectory(refPath);
                }
                // Built with the same naming as the selection handler, so this component's combo
                // entry turns green the next time it is selected.
                var matchPath = "region_" + (ChannelIndex - 1).ToString() + "_" + RegionIndex.ToString() + "_" + (cbModels.SelectedIndex + 1).ToString() + ".shm";
                if (File.Exists(refPath + matchPath))
                {
                    if (!AppUtil.ShowAskBox("区域动态模板文件已存在，是否要覆盖？"))
                        return;
                }

                //创建模板
                HXLDCont mXLD = modelXLD;
                HShapeModel m = new HShapeModel();
                // With no model contours nothing is trained or written and no message appears;
                // otherwise training covers the full 0–360° rotation range with automatic levels,
                // step and optimisation, keeps polarity, and uses a minimum contrast of 5.
                if (mXLD.CountObj() > 0)
                {
                    //训练
                    m.CreateShapeModelXld(mXLD, "auto", new HTuple(0).TupleRad(), new HTuple(360).TupleRad(), "auto", "auto", "use_polarity", 5);

                    _HWin.DispXld(mXLD, true, false, false);
                    //保存 产品/工位1/模板名1
                    m.WriteShapeModel(refPath + matchPath);

                    var matchPath1 = "region_" + (ChannelIndex - 1).ToString() + "_" + RegionIndex.ToString()
                        + "_" + (cbModels.SelectedIndex + 1).ToString() + ".hobj";
                    // The contours are written beside the model so the selection handler can
                    // reload and show them later.
                    mXLD.WriteObject(refPath + matchPath1);

                    AppUtil.ShowInfoTip("匹配区域模板保存成功！");
                }
                m.Dispose();
            }
            catch (Exception err)
            {
                AppUtil.ShowErrorBox(err.ToString());
            }
            finally
            {
                bnSaveModel.Enabled = true;
                Cursor = Cursors.Default;
                _HWin.CanMove = true;
                _HWin.CanWheel = true;
            }
        }

        private void ckUnion_CheckedChanged(object sender, EventArgs e)
        {
            SegXLD();
        }
        /// <summary>
        /// Disposes every listed contour and resets the list, the check states and the three
        /// tuples; the caller resets index.
        /// </summary>
        private void DisposeObj()
        {
            //置空，清楚内存
            if (lstXLD != null)
            {
                for (int i = 0; i < lstXLD.Count; i++)
                {
                    lstXLD[i]?.Dispose();
                }
                lstXLD.Clear();
            }
            lstXLD = new List<HXLDCont>();
            // The caller rebuilds the tree in the same handler, so the timer never sees tree nodes
            // without matching Checks entries.
            Checks.Clear();
            Rows = new HTuple();
            Cols = new HTuple();
            Areas = new HTuple();
        }

        /// <summary>
        /// 清除加入列表
        /// </summary>
        private void bnClearAddProcXLD_Click(object sender, EventArgs e)
        {
            //置空，清楚内存
            DisposeObj();
            // Restarting at 0 makes the rebuilt list hold only the contours of the current
            // segmentation.
            index = 0;
            int count = SegXLDs.CountObj();
            for (int i = 1; !(i > count); ++i)
            {
                // SelectObj counts from 1, so i runs from 1 to count inclusive.
                HXLDCont xld = SegXLDs.SelectObj(i);
                double row, col, length;
                string pointOrder;
                // AreaCenterXld supplies the centroid; its area result is overwritten by the
                // contour length on the next line.
                length = xld.AreaCenterXld(out row, out col, out pointOrder);
                length = xld.LengthXld();
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = length;
                index++;
                lstXLD.Add(xld);
            }

            tvProcRegions.Nodes.Clear();

            //UI添加连通域信息
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int xld_row = (int)Rows[i - 1].D;
                int xld_col = (int)Cols[i - 1].D;
                int xld_length = (int)Areas[i - 1].D;

                // Node text is the truncated centroid and length; row 120.7, column 45.2 and
                // length 88.9 give "120,45,88".
                tvProcRegions.Nodes.Add(xld_row.ToString() + "," + xld_col.ToString() + "," + xld_length.ToString());

                Checks.Add(false);
            }
        }

        /// <summary>
        /// 查看生成区域
        /// </summary>
        private void bnShowRegion_Click(object sender, EventArgs e)
        {
            if (modelXLD != null && modelXLD.IsInitialized())
            {
                // Each model contour is filled into a region.
                HRegion tempRegion = modelXLD.GenRegionContourXld("filled");
                if (ckReverse.Checked)
                {
                    // With ckReverse the result is the part of the convex hull of all filled
                    // contours that the contours themselves do not cover.
                    HRegion hull = tempRegion.Union1();
                    var temp = hull.ShapeTrans("convex");
                    tempRegion = temp.Difference(tempRegion);
                }
                _HWin.DispObj(tempRegion, true, true, true);

            }
        }

        private void bnReduceRegion_Click(object sender, EventArgs e)
        {
            try
            {
                // Panning is turned off so clicks on the view go to OnSubDown; nothing here turns
                // it back on.
                _HWin.CanMove = false;
                bnReduceRegion.Enabled = false;
                // Passes the current brush size to the view; OnSubDown reads the text box again at
                // every click.
                _HWin.ReduceRadius = txtReduceCircleRadius.DoubleValue;

                if (ProcSubRegion != null)
                {
                    _HWin.DispObj(ProcSubRegion, true, true, true);
                }
                _HWin.IsSubbing = true;
            }
            catch (Exception err)
            {
                AppUtil.ShowErrorBox(err.Message);
            }
        }

        /// <summary>
        /// 加入列表
        /// </summary>
        private void bnAddProcXLD_Click(object sender, EventArgs e)
        {
            // Created on the first add when the clear button has not run yet.
            if (lstXLD == null)
            {
                lstXLD = new List<HXLDCont>();
            }
            // Adding neither resets index nor disposes earlier contours, so pressing the button
            // again appends the current segmentation once more after the existing entries.
            int count = SegXLDs.CountObj();
            for (int i = 1; !(i > count); ++i)
            {
                HXLDCont xld = SegXLDs.SelectObj(i);
                double row, col, length;
                string pointOrder;
                length = xld.AreaCenterXld(out row, out col, out pointOrder);
                length = xld.LengthXld();
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = length;
                index++;
                lstXLD.Add(xld);
            }

            // The tree is rebuilt from every tuple entry, so all nodes, old ones included, start
            // unchecked.
            tvProcRegions.Nodes.Clear();
            //UI添加连通域信息
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int xld_row = (int)Rows[i - 1].D;
                int xld_col = (int)Cols[i - 1].D;
                int xld_length = (int)Areas[i - 1].D;

                tvProcRegions.Nodes.Add(xld_row.ToString() + "," + xld_col.ToString() + "," + xld_length.ToString());

                Checks.Add(false);
            }
        }
    }
}
