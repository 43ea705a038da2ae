/*
 * A WinForms dialog that builds a HALCON local deformable model from Canny sub-pixel edges of a
 * cropped image. SetHImage shows the image. Changing the Canny thresholds, the minimum length or
 * the join option re-segments the edges into SegXLDs, optionally only inside a region the user
 * paints with mouse clicks. The list buttons copy those contours into lstXLD and the tree view,
 * and a 20 ms timer watches the tree's checkboxes and gathers the checked contours into modelXLD.
 * Saving turns modelXLD into a .dfm file under the product and position folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HalconDotNet;
using System.IO;
using Sunny.UI;
using System.Threading;

namespace Sense.Algorithm.Chip.UI;

public class FDeformModel : UIForm
{
    FormSuperRender _HWin;
    System.Windows.Forms.Timer tkCheckChanged;
    private HXLDCont SegXLDs;
    private List<HXLDCont> lstXLD;
    /// <summary>
    /// Last seen checkbox state of each tree node, by node position; the timer compares against it
    /// to detect changes.
    /// </summary>
    private List<bool> Checks;
    /// <summary>
    /// Checked contours only, rebuilt on every checkbox change; the save and show-region buttons
    /// read it.
    /// </summary>
    private HXLDCont modelXLD;
    private HImage cropImage;

    public HImage CropImage
    {
        get { return cropImage; }
        set { cropImage = value; }
    }

    /// <summary>
    /// Painted region that limits edge detection; null until the first paint click, so segmentation
    /// covers the whole image until then.
    /// </summary>
    HRegion ProcSubRegion;
    /// <summary>
    /// Looked up in the global config on every access, so it follows the currently selected
    /// product.
    /// </summary>
    private ProductInfo CurrProduct => AppCfg.Cfg.GetProduct(AppCfg.Cfg.setProductID);

    public int PosIndex { get; set; } = 1;

    public int ChannelIndex { get; set; } = 1;

    public int RegionIndex { get; set; } = 1;

    /// <summary>
    /// Rows, Cols and Areas run parallel to lstXLD, one entry per listed contour; index is the next
    /// slot to write.
    /// </summary>
    HTuple Rows = new HTuple();
    HTuple Cols = new HTuple();
    HTuple Areas = new HTuple();
    int index = 0;

    public FDeformModel()
    {
        InitializeComponent();
        _HWin = new FormSuperRender();
        _HWin.Dock = DockStyle.Fill;
        _HWin.SubDown += new SubMouseDown(OnSubDown);
        _HWin.PaintUp += _HWin_PaintUp;
        tableLayoutMain.Controls.Add(_HWin);
        tableLayoutMain.SetCellPosition(_HWin, new TableLayoutPanelCellPosition(0, 0));
        CannyLow.ValueChanged += cannyThre_ValueChanged;
        CannyHigh.ValueChanged += cannyThre_ValueChanged;
        txtMinLength.ValueChanged += cannyThre_ValueChanged;
        ckUnion.CheckedChanged += ckUnion_CheckedChanged;

        // Owned by components, so Dispose releases it too.
        tkCheckChanged = new System.Windows.Forms.Timer(components);
        tkCheckChanged.Interval = 20;//20ms轮询一次。   
        tkCheckChanged.Enabled = true;
        tkCheckChanged.Start();
        tkCheckChanged.Tick += tkCheckChanged_Tick;
        // The caller does not dispose the dialog after ShowDialog, so the polling ends when it
        // closes; a dialog that is disposed unshown releases the timer with its components.
        FormClosed += (s, e) => tkCheckChanged.Dispose();
        // Clearing the designer's placeholder nodes keeps the timer from reading Checks, which is
        // still empty, for nodes it has no entry for.
        tvProcRegions.Nodes.Clear();
        Checks = new List<bool>();
        // Until the first segmentation there are no contours to list, so both list buttons add
        // nothing.
        SegXLDs = new HXLDCont();
        SegXLDs.GenEmptyObj();
    }

    private void tkCheckChanged_Tick(object sender, EventArgs e)
    {
        if (tvProcRegions.Nodes.Count > 0)
        {
            for (int i = 0; i < tvProcRegions.Nodes.Count; i++)
            {
                // A change is handled per node, so ticking several boxes between ticks calls
                // CheckChange once for each.
                if (tvProcRegions.Nodes[i].Checked != Checks[i])
                {
                    Checks[i] = tvProcRegions.Nodes[i].Checked;
                    CheckChange();
                }
            }
        }
    }

    void CheckChange()
    {
        // modelXLD is rebuilt from scratch, so unchecking a node drops its contour from the model.
        modelXLD = new HXLDCont();
        modelXLD.GenEmptyObj();
        HXLDCont addXLD = new HXLDCont();
        addXLD.GenEmptyObj();
        for (int i = 0; i < tvProcRegions.Nodes.Count; i++)
        {
            if (tvProcRegions.Nodes[i].Checked)
            {
                modelXLD = modelXLD.ConcatObj(lstXLD[i]);
            }
            // addXLD collects every listed contour, checked or not, so the whole list is drawn
            // first.
            addXLD = addXLD.ConcatObj(lstXLD[i]);
        }
        // Drops contours shorter than 1 pixel, such as single points, from the model.
        modelXLD = modelXLD.SelectContoursXld("contour_length", 1, 99999, -0.5, 0.5);
        _HWin.DispXld(addXLD, true, false,false);
        // Save and show-region stay disabled while no checked contour remains.
        if (modelXLD.CountObj() > 0)
        {
            bnSaveModel.Enabled = true;
            _HWin.DispXld(modelXLD, false, true,false);
            bnShowRegion.Enabled = true;
        }
        else
        {
            bnSaveModel.Enabled = false;
            bnShowRegion.Enabled = false;
        }
    }

    private void cannyThre_ValueChanged(object sender, int value)
    {
        SegXLD();
    }

    void SegXLD()
    {
        try
        {
            double low = CannyLow.Value;
            double high = CannyHigh.Value;
            double alpha = txtCannyAlpha.DoubleValue;
            // With equal or inverted thresholds, e.g. low 40 and high 40, nothing is segmented and
            // the previous SegXLDs stays.
            if (low >= high) return;
            // Determine the edges with sub-pixel accuracy.
            if (cropImage != null)
            {
                if (ProcSubRegion != null)
                {
                    HImage reduceImage = cropImage.ReduceDomain(ProcSubRegion);
                    SegXLDs = reduceImage.EdgesSubPix("canny", alpha, low, high);
                }
                else
                {
                    SegXLDs = cropImage.EdgesSubPix("canny", alpha, low, high);
                }

                // Keeps contours of at least the minimum length; with the default 10, a contour 8
                // pixels long is dropped.
                SegXLDs = SegXLDs.SelectContoursXld("contour_length", txtMinLength.Value, 999999999, -0.5, 0.5);
                if (ckUnion.Checked)
                {
                    // Joins contours whose end points are close (absolute distance 10, relative 3)
                    // into longer ones.
                    SegXLDs = SegXLDs.UnionAdjacentContoursXld(10, 3, "attr_keep");
                }
                if (SegXLDs.CountObj() > 0)
                {
                    _HWin.DispXld(SegXLDs, true, false,true);
                }
            }
        }
        catch (System.Exception ex)
        {
            AppLog.Error(ex.ToString());
            AppUtil.ShowErrorBox("分割XLD出错，请检查参数");
        }
    }

    /// <summary>
    /// Set PosIndex, ChannelIndex and RegionIndex before calling, since the title reads them here.
    /// </summary>
    public void SetHImage(HImage img)
    {
        cropImage = img;
        if (cropImage != null && cropImage.IsInitialized())
        {
            _HWin.SetHImage(cropImage, false, false);
        }

        this.Text = "可形变模板制作, 当前工位：" + PosIndex + ", 通道：" + ChannelIndex + ", 序号：" + RegionIndex;
    }

    void InitLV()
    {

    }

    void OnClick(int index)
    {

    }

    /// <summary>
    /// Ends a painting pass started by the range button by enabling that button again.
    /// </summary>
    private void _HWin_PaintUp()
    {
        bnReduceRegion.Enabled = true;
    }

    void OnSubDown(int row, int col)
    {
        try
        {
            if (ProcSubRegion == null)
            {
                ProcSubRegion = new HRegion();
                ProcSubRegion.GenEmptyRegion();
            }
            var tempRegion = new HRegion();
            tempRegion.GenEmptyRegion();
            if (ckRect.Checked)
            {
                // Angle 0 and equal half-lengths give an axis-aligned square; radius 5 clicked at
                // (100,200) spans about rows 95 to 105 and columns 195 to 205.
                tempRegion.GenRectangle2(row, col, 0, txtReduceCircleRadius.DoubleValue, txtReduceCircleRadius.DoubleValue);
            }
            else
            {
                tempRegion.GenCircle(row, col, txtReduceCircleRadius.DoubleValue);
            }
            // With "加" the shape is added to the region; otherwise it is cut out of it.
            if (rbAdd.Checked)
            {
                ProcSubRegion = ProcSubRegion.Union2(tempRegion);
            }
            else
            {
                ProcSubRegion = ProcSubRegion.Difference(tempRegion);
            }
            _HWin.SetColor("magenta");
            // The new region only takes effect at the next segmentation, which runs on the next
            // parameter change.
            _HWin.DispObj(ProcSubRegion, true, true, true);
        }
        catch (Exception ex)
        {
            AppUtil.ShowErrorBox(ex.ToString());
        }
    }

    private void cbChannels_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    private void bnSaveModel_Click(object sender, EventArgs e)
    {
        try
        {
            try
            {
                bnSaveModel.Enabled = false;
                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                this.Cursor = Cursors.WaitCursor;
                // The path is relative to the working directory, for example "<product id>/Pos2/".
                string folder = CurrProduct.id.ToString() + @"/Pos" + PosIndex.ToString() + @"/";
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                // ChannelIndex is stored zero-based: channel 1, region 1 gives "region_0_1.dfm".
                string filename = "region_" + (ChannelIndex - 1) + "_" + RegionIndex + ".dfm";
                if (File.Exists(folder + filename))
                {
                    if (!AppUtil.ShowAskBox("区域动态模板文件已存在，是否要覆盖？"))
                    {
                        // Returning here still runs the finally block, so the buttons and cursor
                        // are restored.
                        return;
                    }
                }
                // Save is enabled only after CheckChange found contours, so modelXLD is set when
                // this runs.
                HXLDCont xldCont = this.modelXLD;
                HDeformableModel deformableModel = new HDeformableModel();
                if (xldCont.CountObj() > 0)
                {
                    // Scales start at 1; the metric ignores local polarity and the minimum
                    // contrast is 5.
                    deformableModel.CreateLocalDeformableModelXld(xldCont, (HTuple)"auto",
                            new HTuple(), new HTuple(), "auto", 1, new HTuple(), "auto", 1, new HTuple(), "auto", "auto", "ignore_local_polarity",
                            5, new HTuple(), new HTuple());
                    _HWin.DispXld(xldCont, true, false,false);
                    deformableModel.WriteDeformableModel(folder + filename);
                    AppUtil.ShowInfoTip("可形变模板保存成功！");
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
            }
        }
        finally
        {
            // Runs on success, error or a declined overwrite alike.
            bnSaveModel.Enabled = true;
            this.Cursor = Cursors.Default;
            _HWin.CanMove = true;
            _HWin.CanWheel = true;
        }
    }

    private void ckUnion_CheckedChanged(object sender, EventArgs e)
    {
        SegXLD();
    }

    /// <summary>
    /// Disposes every listed contour and empties all parallel lists and tuples; index is not reset
    /// here, so the caller does it.
    /// </summary>
    void DisposeObj()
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
    /// Replaces the list with the current segmentation rather than just emptying it.
    /// </summary>
    private void bnClearAddProcXLD_Click(object sender, EventArgs e)
    {
        DisposeObj();
        index = 0;
        // SegXLDs holds the last segmentation, or no contours if none has run yet.
        int count = SegXLDs.CountObj();
        // HALCON object indices start at 1, so the loop runs from 1 to count.
        for (int i = 1; i <= count; i++)
        {
            HXLDCont oneXLD = SegXLDs.SelectObj(i);
            double row, col, length;
            string pointOrder;
            // AreaCenterXld supplies the centroid; its area result is overwritten by the contour
            // length, so Areas holds lengths.
            length = oneXLD.AreaCenterXld(out row, out col, out pointOrder);
            length = (double)oneXLD.LengthXld();

            Rows[index] = row;
            Cols[index] = col;
            Areas[index] = length;
            index += 1;
            //向集合中添加数值.  
            lstXLD.Add(oneXLD);
        }
        // The tree is rebuilt unchecked, one node per tuple entry, with text such as "120,340,57"
        // for row, column and truncated length.
        tvProcRegions.Nodes.Clear();
        for (int i = 1; i <= Rows.TupleLength(); i++)
        {
            int row1 = (int)Rows[i - 1].D;
            int col1 = (int)Cols[i - 1].D;
            int num = (int)Areas[i - 1].D;
            tvProcRegions.Nodes.Add(row1.ToString() + "," + col1.ToString() + "," + num.ToString());
            Checks.Add(false);
        }
    }

    private void bnShowRegion_Click(object sender, EventArgs e)
    {
        if (modelXLD != null && modelXLD.IsInitialized())
        {
            var region = modelXLD.GenRegionContourXld("filled");
            if (ckReverse.Checked)
            {
                // Merges the filled contours, takes their convex hull and subtracts the fill,
                // leaving the hull area the contours do not cover.
                var temp = region.Union1().ShapeTrans("convex");
                region = temp.Difference(region);
            }
            _HWin.DispObj(region, true, true,true);
        }
    }

    /// <summary>
    /// Turns off moving in the window and keeps this button disabled until PaintUp fires; any
    /// existing region is redrawn first.
    /// </summary>
    private void bnReduceRegion_Click(object sender, EventArgs e)
    {
        try
        {
            _HWin.CanMove = false;
            bnReduceRegion.Enabled = false;
            _HWin.ReduceRadius = this.txtReduceCircleRadius.DoubleValue;
            if (ProcSubRegion != null)
            {
                _HWin.DispObj(ProcSubRegion, true, true, true);
            }
            _HWin.IsSubbing = true;
        }
        catch (System.Exception ex)
        {
            AppUtil.ShowErrorBox(ex.Message);
        }
        finally
        {
        }
    }

    /// <summary>
    /// Appends the current segmentation to the existing list; clicking twice without re-segmenting
    /// lists the same contours twice.
    /// </summary>
    private void bnAddProcXLD_Click(object sender, EventArgs e)
    {
        if (lstXLD == null)
        {
            lstXLD = new List<HXLDCont>();
        }
        // SegXLDs holds the last segmentation, or no contours if none has run yet.
        var count = SegXLDs.CountObj();
        // HALCON object indices start at 1.
        for (var i = 1; i <= count; i++)
        {
            //使用HALCON里的SelectObj来把一个判定区域（ho_SegXLDs选定，并赋值给一个XLD）
            var oneXLD = SegXLDs.SelectObj(i);
            double row, col, length;
            string pointOrder;
            length = oneXLD.AreaCenterXld(out row, out col, out pointOrder);
            length = (double)oneXLD.LengthXld();
            Rows[index] = row;
            Cols[index] = col;
            Areas[index] = length;
            index += 1;
            //向集合中添加数值
            lstXLD.Add(oneXLD);
        }
        tvProcRegions.Nodes.Clear();
        // Every tuple entry gets a node, so earlier entries come back unchecked.
        for (int i = 1; i <= Rows.TupleLength(); i++)
        {
            int row1 = (int)Rows[i - 1].D;
            int col1 = (int)Cols[i - 1].D;
            int num = (int)Areas[i - 1].D;
            tvProcRegions.Nodes.Add(row1.ToString() + "," + col1.ToString() + "," + num.ToString());
            Checks.Add(false);
        }
    }

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// components holds the polling timer and the tooltip, so both are released here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a fill-width image column beside a fixed 407-pixel control panel; the Canny
    /// spinners allow 1 to 255 (defaults low 20, high 40, minimum length 10), alpha ranges 0.5 to
    /// 1, and save and show-region start disabled.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("节点2");
        System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("节点3");
        System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("节点0", new System.Windows.Forms.TreeNode[] { treeNode1, treeNode2 });
        System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("节点1");
        this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
        this.pnUp = new Sunny.UI.UIPanel();
        this.bnSaveModel = new Sunny.UI.UIButton();
        this.tvProcRegions = new Sunny.UI.UITreeView();
        this.uiPanel1 = new Sunny.UI.UIPanel();
        this.bnReduceRegion = new Sunny.UI.UIButton();
        this.rbAdd = new Sunny.UI.UIRadioButton();
        this.rbSub = new Sunny.UI.UIRadioButton();
        this.txtReduceCircleRadius = new Sunny.UI.UITextBox();
        this.ckRect = new Sunny.UI.UICheckBox();
        this.uiPanel2 = new Sunny.UI.UIPanel();
        this.CannyLow = new Sunny.UI.UIIntegerUpDown();
        this.txtMinLength = new Sunny.UI.UIIntegerUpDown();
        this.CannyHigh = new Sunny.UI.UIIntegerUpDown();
        this.txtCannyAlpha = new Sunny.UI.UITextBox();
        this.ckUnion = new Sunny.UI.UICheckBox();
        this.uiLabel1 = new Sunny.UI.UILabel();
        this.uiLabel14 = new Sunny.UI.UILabel();
        this.uiLabel13 = new Sunny.UI.UILabel();
        this.bnClearAddProcXLD = new Sunny.UI.UIButton();
        this.bnAddProcXLD = new Sunny.UI.UIButton();
        this.uiLabel15 = new Sunny.UI.UILabel();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.bnShowRegion = new Sunny.UI.UIButton();
        this.ckReverse = new Sunny.UI.UICheckBox();
        this.tableLayoutMain.SuspendLayout();
        this.pnUp.SuspendLayout();
        this.uiPanel1.SuspendLayout();
        this.uiPanel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutMain
        // 
        this.tableLayoutMain.ColumnCount = 2;
        this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 407F));
        this.tableLayoutMain.Controls.Add(this.pnUp, 1, 0);
        this.tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutMain.Location = new System.Drawing.Point(0, 35);
        this.tableLayoutMain.Name = "tableLayoutMain";
        this.tableLayoutMain.RowCount = 1;
        this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutMain.Size = new System.Drawing.Size(1131, 610);
        this.tableLayoutMain.TabIndex = 0;
        // 
        // pnUp
        // 
        this.pnUp.Controls.Add(this.ckReverse);
        this.pnUp.Controls.Add(this.bnShowRegion);
        this.pnUp.Controls.Add(this.bnSaveModel);
        this.pnUp.Controls.Add(this.tvProcRegions);
        this.pnUp.Controls.Add(this.uiPanel1);
        this.pnUp.Controls.Add(this.uiPanel2);
        this.pnUp.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnUp.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.pnUp.Location = new System.Drawing.Point(725, 1);
        this.pnUp.Margin = new System.Windows.Forms.Padding(1);
        this.pnUp.MinimumSize = new System.Drawing.Size(1, 1);
        this.pnUp.Name = "pnUp";
        this.pnUp.Size = new System.Drawing.Size(405, 608);
        this.pnUp.TabIndex = 1;
        this.pnUp.Text = null;
        this.pnUp.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // bnSaveModel
        // 
        this.bnSaveModel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.bnSaveModel.Enabled = false;
        this.bnSaveModel.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.bnSaveModel.ForeSelectedColor = System.Drawing.Color.Empty;
        this.bnSaveModel.Location = new System.Drawing.Point(26, 364);
        this.bnSaveModel.MinimumSize = new System.Drawing.Size(1, 1);
        this.bnSaveModel.Name = "bnSaveModel";
        this.bnSaveModel.RectSelectedColor = System.Drawing.Color.Empty;
        this.bnSaveModel.ShowFocusLine = true;
        this.bnSaveModel.Size = new System.Drawing.Size(118, 37);
        this.bnSaveModel.StyleCustomMode = true;
        this.bnSaveModel.TabIndex = 119;
        this.bnSaveModel.Text = "保存模板";
        this.bnSaveModel.Click += new System.EventHandler(this.bnSaveModel_Click);
        // 
        // tvProcRegions
        // 
        this.tvProcRegions.BackColor = System.Drawing.Color.White;
        this.tvProcRegions.CheckBoxes = true;
        this.tvProcRegions.FillColor = System.Drawing.Color.White;
        this.tvProcRegions.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.tvProcRegions.Location = new System.Drawing.Point(180, 262);
        this.tvProcRegions.Margin = new System.Windows.Forms.Padding(1);
        this.tvProcRegions.MinimumSize = new System.Drawing.Size(1, 1);
        this.tvProcRegions.Name = "tvProcRegions";
        treeNode1.Name = "节点2";
        treeNode1.Text = "节点2";
        treeNode2.Name = "节点3";
        treeNode2.Text = "节点3";
        treeNode3.Name = "节点0";
        treeNode3.Text = "节点0";
        treeNode4.Name = "节点1";
        treeNode4.Text = "节点1";
        this.tvProcRegions.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { treeNode3, treeNode4 });
        this.tvProcRegions.SelectedNode = null;
        this.tvProcRegions.ShowLines = true;
        this.tvProcRegions.Size = new System.Drawing.Size(221, 345);
        this.tvProcRegions.TabIndex = 118;
        this.tvProcRegions.Text = null;
        this.tvProcRegions.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // uiPanel1
        // 
        this.uiPanel1.Controls.Add(this.bnReduceRegion);
        this.uiPanel1.Controls.Add(this.rbAdd);
        this.uiPanel1.Controls.Add(this.rbSub);
        this.uiPanel1.Controls.Add(this.txtReduceCircleRadius);
        this.uiPanel1.Controls.Add(this.ckRect);
        this.uiPanel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.uiPanel1.Location = new System.Drawing.Point(4, 5);
        this.uiPanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.uiPanel1.MinimumSize = new System.Drawing.Size(1, 1);
        this.uiPanel1.Name = "uiPanel1";
        this.uiPanel1.Size = new System.Drawing.Size(397, 62);
        this.uiPanel1.TabIndex = 117;
        this.uiPanel1.Text = null;
        this.uiPanel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // bnReduceRegion
        // 
        this.bnReduceRegion.Cursor = System.Windows.Forms.Cursors.Hand;
        this.bnReduceRegion.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.bnReduceRegion.ForeSelectedColor = System.Drawing.Color.Empty;
        this.bnReduceRegion.Location = new System.Drawing.Point(22, 13);
        this.bnReduceRegion.MinimumSize = new System.Drawing.Size(1, 1);
        this.bnReduceRegion.Name = "bnReduceRegion";
        this.bnReduceRegion.RectSelectedColor = System.Drawing.Color.Empty;
        this.bnReduceRegion.ShowFocusLine = true;
        this.bnReduceRegion.Size = new System.Drawing.Size(91, 35);
        this.bnReduceRegion.StyleCustomMode = true;
        this.bnReduceRegion.TabIndex = 70;
        this.bnReduceRegion.Text = "处理范围";
        this.bnReduceRegion.Click += new System.EventHandler(this.bnReduceRegion_Click);
        // 
        // rbAdd
        // 
        this.rbAdd.Checked = true;
        this.rbAdd.Cursor = System.Windows.Forms.Cursors.Hand;
        this.rbAdd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.rbAdd.Location = new System.Drawing.Point(124, 16);
        this.rbAdd.MinimumSize = new System.Drawing.Size(1, 1);
        this.rbAdd.Name = "rbAdd";
        this.rbAdd.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
        this.rbAdd.Size = new System.Drawing.Size(45, 29);
        this.rbAdd.TabIndex = 71;
        this.rbAdd.Text = "加";
        // 
        // rbSub
        // 
        this.rbSub.Cursor = System.Windows.Forms.Cursors.Hand;
        this.rbSub.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.rbSub.Location = new System.Drawing.Point(176, 16);
        this.rbSub.MinimumSize = new System.Drawing.Size(1, 1);
        this.rbSub.Name = "rbSub";
        this.rbSub.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
        this.rbSub.Size = new System.Drawing.Size(45, 29);
        this.rbSub.TabIndex = 72;
        this.rbSub.Text = "减";
        // 
        // txtReduceCircleRadius
        // 
        this.txtReduceCircleRadius.ButtonSymbol = 61761;
        this.txtReduceCircleRadius.Cursor = System.Windows.Forms.Cursors.IBeam;
        this.txtReduceCircleRadius.DoubleValue = 5D;
        this.txtReduceCircleRadius.FillColor = System.Drawing.Color.White;
        this.txtReduceCircleRadius.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.txtReduceCircleRadius.IntValue = 5;
        this.txtReduceCircleRadius.Location = new System.Drawing.Point(244, 16);
        this.txtReduceCircleRadius.Margin = new System.Windows.Forms.Padding(1);
        this.txtReduceCircleRadius.Maximum = 2147483647D;
        this.txtReduceCircleRadius.Minimum = -2147483648D;
        this.txtReduceCircleRadius.MinimumSize = new System.Drawing.Size(1, 1);
        this.txtReduceCircleRadius.Name = "txtReduceCircleRadius";
        this.txtReduceCircleRadius.Padding = new System.Windows.Forms.Padding(5);
        this.txtReduceCircleRadius.Size = new System.Drawing.Size(50, 29);
        this.txtReduceCircleRadius.TabIndex = 73;
        this.txtReduceCircleRadius.Text = "5";
        this.txtReduceCircleRadius.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        this.txtReduceCircleRadius.Type = Sunny.UI.UITextBox.UIEditType.Integer;
        // 
        // ckRect
        // 
        this.ckRect.Cursor = System.Windows.Forms.Cursors.Hand;
        this.ckRect.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.ckRect.Location = new System.Drawing.Point(310, 16);
        this.ckRect.MinimumSize = new System.Drawing.Size(1, 1);
        this.ckRect.Name = "ckRect";
        this.ckRect.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
        this.ckRect.Size = new System.Drawing.Size(61, 29);
        this.ckRect.TabIndex = 74;
        this.ckRect.Text = "方形";
        // 
        // uiPanel2
        // 
        this.uiPanel2.Controls.Add(this.CannyLow);
        this.uiPanel2.Controls.Add(this.txtMinLength);
        this.uiPanel2.Controls.Add(this.CannyHigh);
        this.uiPanel2.Controls.Add(this.txtCannyAlpha);
        this.uiPanel2.Controls.Add(this.ckUnion);
        this.uiPanel2.Controls.Add(this.uiLabel1);
        this.uiPanel2.Controls.Add(this.uiLabel14);
        this.uiPanel2.Controls.Add(this.uiLabel13);
        this.uiPanel2.Controls.Add(this.bnClearAddProcXLD);
        this.uiPanel2.Controls.Add(this.bnAddProcXLD);
        this.uiPanel2.Controls.Add(this.uiLabel15);
        this.uiPanel2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.uiPanel2.Location = new System.Drawing.Point(4, 77);
        this.uiPanel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.uiPanel2.MinimumSize = new System.Drawing.Size(1, 1);
        this.uiPanel2.Name = "uiPanel2";
        this.uiPanel2.Size = new System.Drawing.Size(397, 177);
        this.uiPanel2.TabIndex = 2;
        this.uiPanel2.Text = null;
        this.uiPanel2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // CannyLow
        // 
        this.CannyLow.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.CannyLow.Location = new System.Drawing.Point(109, 49);
        this.CannyLow.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.CannyLow.Maximum = 255;
        this.CannyLow.Minimum = 1;
        this.CannyLow.MinimumSize = new System.Drawing.Size(100, 0);
        this.CannyLow.Name = "CannyLow";
        this.CannyLow.Size = new System.Drawing.Size(100, 27);
        this.CannyLow.TabIndex = 109;
        this.CannyLow.Text = "uiIntegerUpDown1";
        this.CannyLow.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        this.CannyLow.Value = 20;
        // 
        // txtMinLength
        // 
        this.txtMinLength.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.txtMinLength.Location = new System.Drawing.Point(109, 10);
        this.txtMinLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.txtMinLength.Maximum = 255;
        this.txtMinLength.Minimum = 1;
        this.txtMinLength.MinimumSize = new System.Drawing.Size(100, 0);
        this.txtMinLength.Name = "txtMinLength";
        this.txtMinLength.Size = new System.Drawing.Size(100, 27);
        this.txtMinLength.TabIndex = 116;
        this.txtMinLength.Text = "uiIntegerUpDown2";
        this.txtMinLength.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        this.txtMinLength.Value = 10;
        // 
        // CannyHigh
        // 
        this.CannyHigh.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.CannyHigh.Location = new System.Drawing.Point(109, 88);
        this.CannyHigh.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.CannyHigh.Maximum = 255;
        this.CannyHigh.Minimum = 1;
        this.CannyHigh.MinimumSize = new System.Drawing.Size(100, 0);
        this.CannyHigh.Name = "CannyHigh";
        this.CannyHigh.Size = new System.Drawing.Size(100, 27);
        this.CannyHigh.TabIndex = 111;
        this.CannyHigh.Text = "uiIntegerUpDown2";
        this.CannyHigh.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        this.CannyHigh.Value = 40;
        // 
        // txtCannyAlpha
        // 
        this.txtCannyAlpha.ButtonSymbol = 61761;
        this.txtCannyAlpha.Cursor = System.Windows.Forms.Cursors.IBeam;
        this.txtCannyAlpha.DoubleValue = 1D;
        this.txtCannyAlpha.FillColor = System.Drawing.Color.White;
        this.txtCannyAlpha.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.txtCannyAlpha.Location = new System.Drawing.Point(109, 127);
        this.txtCannyAlpha.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.txtCannyAlpha.Maximum = 1D;
        this.txtCannyAlpha.Minimum = 0.5D;
        this.txtCannyAlpha.MinimumSize = new System.Drawing.Size(1, 1);
        this.txtCannyAlpha.Name = "txtCannyAlpha";
        this.txtCannyAlpha.Padding = new System.Windows.Forms.Padding(5);
        this.txtCannyAlpha.Size = new System.Drawing.Size(61, 29);
        this.txtCannyAlpha.TabIndex = 112;
        this.txtCannyAlpha.Text = "1.00";
        this.txtCannyAlpha.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        this.txtCannyAlpha.Type = Sunny.UI.UITextBox.UIEditType.Double;
        // 
        // ckUnion
        // 
        this.ckUnion.Cursor = System.Windows.Forms.Cursors.Hand;
        this.ckUnion.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.ckUnion.Location = new System.Drawing.Point(228, 11);
        this.ckUnion.MinimumSize = new System.Drawing.Size(1, 1);
        this.ckUnion.Name = "ckUnion";
        this.ckUnion.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
        this.ckUnion.Size = new System.Drawing.Size(61, 29);
        this.ckUnion.TabIndex = 118;
        this.ckUnion.Text = "连接";
        // 
        // uiLabel1
        // 
        this.uiLabel1.AutoSize = true;
        this.uiLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.uiLabel1.Location = new System.Drawing.Point(24, 11);
        this.uiLabel1.Name = "uiLabel1";
        this.uiLabel1.Size = new System.Drawing.Size(90, 21);
        this.uiLabel1.TabIndex = 117;
        this.uiLabel1.Text = "最小长度：";
        this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // uiLabel14
        // 
        this.uiLabel14.AutoSize = true;
        this.uiLabel14.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.uiLabel14.Location = new System.Drawing.Point(25, 88);
        this.uiLabel14.Name = "uiLabel14";
        this.uiLabel14.Size = new System.Drawing.Size(90, 21);
        this.uiLabel14.TabIndex = 110;
        this.uiLabel14.Text = "滞后上限：";
        this.uiLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // uiLabel13
        // 
        this.uiLabel13.AutoSize = true;
        this.uiLabel13.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.uiLabel13.Location = new System.Drawing.Point(25, 49);
        this.uiLabel13.Name = "uiLabel13";
        this.uiLabel13.Size = new System.Drawing.Size(90, 21);
        this.uiLabel13.TabIndex = 108;
        this.uiLabel13.Text = "滞后下限：";
        this.uiLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // bnClearAddProcXLD
        // 
        this.bnClearAddProcXLD.Cursor = System.Windows.Forms.Cursors.Hand;
        this.bnClearAddProcXLD.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.bnClearAddProcXLD.ForeSelectedColor = System.Drawing.Color.Empty;
        this.bnClearAddProcXLD.Location = new System.Drawing.Point(228, 126);
        this.bnClearAddProcXLD.MinimumSize = new System.Drawing.Size(1, 1);
        this.bnClearAddProcXLD.Name = "bnClearAddProcXLD";
        this.bnClearAddProcXLD.RectSelectedColor = System.Drawing.Color.Empty;
        this.bnClearAddProcXLD.ShowFocusLine = true;
        this.bnClearAddProcXLD.Size = new System.Drawing.Size(119, 30);
        this.bnClearAddProcXLD.StyleCustomMode = true;
        this.bnClearAddProcXLD.TabIndex = 115;
        this.bnClearAddProcXLD.Text = "清除加入列表";
        this.bnClearAddProcXLD.Click += new System.EventHandler(this.bnClearAddProcXLD_Click);
        // 
        // bnAddProcXLD
        // 
        this.bnAddProcXLD.Cursor = System.Windows.Forms.Cursors.Hand;
        this.bnAddProcXLD.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.bnAddProcXLD.ForeSelectedColor = System.Drawing.Color.Empty;
        this.bnAddProcXLD.Location = new System.Drawing.Point(228, 76);
        this.bnAddProcXLD.MinimumSize = new System.Drawing.Size(1, 1);
        this.bnAddProcXLD.Name = "bnAddProcXLD";
        this.bnAddProcXLD.RectSelectedColor = System.Drawing.Color.Empty;
        this.bnAddProcXLD.ShowFocusLine = true;
        this.bnAddProcXLD.Size = new System.Drawing.Size(101, 30);
        this.bnAddProcXLD.StyleCustomMode = true;
        this.bnAddProcXLD.TabIndex = 114;
        this.bnAddProcXLD.Text = "加入列表";
        this.bnAddProcXLD.Click += new System.EventHandler(this.bnAddProcXLD_Click);
        // 
        // uiLabel15
        // 
        this.uiLabel15.AutoSize = true;
        this.uiLabel15.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.uiLabel15.Location = new System.Drawing.Point(15, 132);
        this.uiLabel15.Name = "uiLabel15";
        this.uiLabel15.Size = new System.Drawing.Size(102, 21);
        this.uiLabel15.TabIndex = 113;
        this.uiLabel15.Text = "平滑Alpha：";
        this.uiLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // bnShowRegion
        // 
        this.bnShowRegion.Cursor = System.Windows.Forms.Cursors.Hand;
        this.bnShowRegion.Enabled = false;
        this.bnShowRegion.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.bnShowRegion.ForeSelectedColor = System.Drawing.Color.Empty;
        this.bnShowRegion.Location = new System.Drawing.Point(26, 310);
        this.bnShowRegion.MinimumSize = new System.Drawing.Size(1, 1);
        this.bnShowRegion.Name = "bnShowRegion";
        this.bnShowRegion.RectSelectedColor = System.Drawing.Color.Empty;
        this.bnShowRegion.ShowFocusLine = true;
        this.bnShowRegion.Size = new System.Drawing.Size(118, 37);
        this.bnShowRegion.StyleCustomMode = true;
        this.bnShowRegion.TabIndex = 120;
        this.bnShowRegion.Text = "查看生成区域";
        this.bnShowRegion.Click += new System.EventHandler(this.bnShowRegion_Click);
        // 
        // ckReverse
        // 
        this.ckReverse.Cursor = System.Windows.Forms.Cursors.Hand;
        this.ckReverse.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.ckReverse.Location = new System.Drawing.Point(26, 275);
        this.ckReverse.MinimumSize = new System.Drawing.Size(1, 1);
        this.ckReverse.Name = "ckReverse";
        this.ckReverse.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
        this.ckReverse.Size = new System.Drawing.Size(118, 29);
        this.ckReverse.TabIndex = 121;
        this.ckReverse.Text = "区域取反";
        // 
        // FDeformModel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1131, 645);
        this.Controls.Add(this.tableLayoutMain);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FLocalModel";
        this.Text = "单颗晶粒";
        this.tableLayoutMain.ResumeLayout(false);
        this.pnUp.ResumeLayout(false);
        this.uiPanel1.ResumeLayout(false);
        this.uiPanel2.ResumeLayout(false);
        this.uiPanel2.PerformLayout();
        this.ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
    private Sunny.UI.UIPanel pnUp;
    private System.Windows.Forms.ToolTip toolTip1;
    private Sunny.UI.UIRadioButton rbSub;
    private Sunny.UI.UIRadioButton rbAdd;
    private Sunny.UI.UIButton bnReduceRegion;
    private Sunny.UI.UITextBox txtReduceCircleRadius;
    private Sunny.UI.UICheckBox ckRect;
    private Sunny.UI.UIPanel uiPanel1;
    private Sunny.UI.UIIntegerUpDown txtMinLength;
    private Sunny.UI.UIButton bnClearAddProcXLD;
    private Sunny.UI.UIButton bnAddProcXLD;
    private Sunny.UI.UITextBox txtCannyAlpha;
    private Sunny.UI.UILabel uiLabel15;
    private Sunny.UI.UIIntegerUpDown CannyHigh;
    private Sunny.UI.UIIntegerUpDown CannyLow;
    private Sunny.UI.UILabel uiLabel13;
    private Sunny.UI.UILabel uiLabel14;
    private Sunny.UI.UIPanel uiPanel2;
    private Sunny.UI.UITreeView tvProcRegions;
    private Sunny.UI.UIButton bnSaveModel;
    private Sunny.UI.UILabel uiLabel1;
    private Sunny.UI.UICheckBox ckUnion;
    private Sunny.UI.UIButton bnShowRegion;
    private Sunny.UI.UICheckBox ckReverse;
}
