using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Sense.Algorithm.Chip
{
    partial class PanelModelSet
    {
        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uiPanel1 = new UIPanel();
            this.tableLayoutAll = new TableLayoutPanel();
            this.pnUp = new UIPanel();
            this.uiLabel6 = new UILabel();
            this.cbPos = new UIComboBox();
            this.lblChannelsCount = new UILabel();
            this.cbChannels = new UIComboBox();
            this.uiLabel5 = new UILabel();
            this.cbSpace = new UIComboBox();
            this.bnImage = new UIButton();
            this.bnCrop = new UIButton();
            this.uiLine1 = new UILine();
            this.rdContour = new UIRadioButton();
            this.rdCanny = new UIRadioButton();
            this.ckLocalProperty = new UICheckBox();
            this.bnRect = new UIButton();
            this.bnSaveModel = new UIButton();
            this.bnSaveCVModel = new UIButton();
            this.bnSaveRotate = new UIButton();
            this.bnSaveChipModel = new UIButton();
            this.ckMulRough = new UICheckBox();
            this.bnAddRough = new UIButton();
            this.bnDeleteRough = new UIButton();
            this.ckMulShape = new UICheckBox();
            this.bnAddShape = new UIButton();
            this.bnDeleteShape = new UIButton();
            this.uiLine2 = new UILine();
            this.lblModelChannel = new UILabel();
            this.txtModelChannel = new UITextBox();
            this.lblMatchType = new UILabel();
            this.txtMatchType = new UITextBox();
            this.lblRectOffRow = new UILabel();
            this.txtRectOffRow = new UITextBox();
            this.lblRectOffCol = new UILabel();
            this.txtRectOffCol = new UITextBox();
            this.uiLabel1 = new UILabel();
            this.txtModelZoomSize = new UITextBox();
            this.uiLabel3 = new UILabel();
            this.txtZoom = new UITextBox();
            this.uiLabel7 = new UILabel();
            this.txtImgSizeW = new UITextBox();
            this.uiLabel8 = new UILabel();
            this.txtImgSizeH = new UITextBox();
            this.uiLabel10 = new UILabel();
            this.txtDisW = new UITextBox();
            this.uiLabel9 = new UILabel();
            this.txtDisH = new UITextBox();
            this.bnSave = new UIButton();
            this.bnCheck = new UIButton();
            this.uiLine3 = new UILine();
            this.bnModelTest = new UIButton();
            this.ckShowMode = new UICheckBox();
            this.bnReadDXF = new UIButton();
            this.txtDefaultScale = new UITextBox();
            this.bnAuto = new UIButton();
            this.uiTabSeg = new UITabControl();
            this.tabPage1 = new TabPage();
            this.lblThreDown = new UILabel();
            this.txtThreDown = new UIIntegerUpDown();
            this.lblThreUp = new UILabel();
            this.txtThreUp = new UIIntegerUpDown();
            this.uiLabel2 = new UILabel();
            this.txtMinArea = new UIIntegerUpDown();
            this.ckAllCheck1 = new UICheckBox();
            this.bnAddProcRegion = new UIButton();
            this.bnClearAddProcRegion = new UIButton();
            this.tabPage10 = new TabPage();
            this.uiLabel13 = new UILabel();
            this.CannyLow = new UIIntegerUpDown();
            this.uiLabel14 = new UILabel();
            this.CannyHigh = new UIIntegerUpDown();
            this.uiLabel15 = new UILabel();
            this.txtCannyAlpha = new UITextBox();
            this.uiLabel4 = new UILabel();
            this.txtMinLength = new UIIntegerUpDown();
            this.ckUnion = new UICheckBox();
            this.ckAllCheck2 = new UICheckBox();
            this.bnAddProcXLD = new UIButton();
            this.bnClearAddProcXLD = new UIButton();
            this.tableLayoutRight = new TableLayoutPanel();
            this.tvProcRegions = new UITreeView();
            this.uiTabControl2 = new UITabControl();
            this.tabPage2 = new TabPage();
            this.proGrid1 = new PropertyGrid();
            this.tabPage3 = new TabPage();
            this.proGrid2 = new PropertyGrid();
            this.tt = new UIToolTip(this.components);
            this.uiPanel1.SuspendLayout();
            this.tableLayoutAll.SuspendLayout();
            this.pnUp.SuspendLayout();
            this.uiTabSeg.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tableLayoutRight.SuspendLayout();
            this.uiTabControl2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanel1
            // 
            this.uiPanel1.Controls.Add(this.tableLayoutAll);
            this.uiPanel1.Dock = DockStyle.Fill;
            this.uiPanel1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiPanel1.Name = "uiPanel1";
            // 
            // tableLayoutAll: the render window is put into cell (0,1) by the constructor
            // 
            this.tableLayoutAll.ColumnCount = 2;
            this.tableLayoutAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutAll.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300F));
            this.tableLayoutAll.Controls.Add(this.pnUp, 0, 0);
            this.tableLayoutAll.Controls.Add(this.uiTabSeg, 1, 0);
            this.tableLayoutAll.Controls.Add(this.tableLayoutRight, 1, 1);
            this.tableLayoutAll.Dock = DockStyle.Fill;
            this.tableLayoutAll.Margin = new Padding(1);
            this.tableLayoutAll.Name = "tableLayoutAll";
            this.tableLayoutAll.RowCount = 2;
            this.tableLayoutAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 190F));
            this.tableLayoutAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // pnUp
            // 
            this.pnUp.Controls.AddRange(new Control[] {
                this.uiLabel6, this.cbPos, this.lblChannelsCount, this.cbChannels, this.uiLabel5, this.cbSpace, this.bnImage, this.bnCrop, this.uiLine1,
                this.rdContour, this.rdCanny, this.ckLocalProperty, this.bnRect, this.bnSaveModel, this.bnSaveCVModel, this.bnSaveRotate, this.bnSaveChipModel,
                this.ckMulRough, this.bnAddRough, this.bnDeleteRough, this.ckMulShape, this.bnAddShape, this.bnDeleteShape, this.uiLine2,
                this.lblModelChannel, this.txtModelChannel, this.lblMatchType, this.txtMatchType, this.lblRectOffRow, this.txtRectOffRow, this.lblRectOffCol, this.txtRectOffCol,
                this.uiLabel1, this.txtModelZoomSize, this.uiLabel3, this.txtZoom, this.uiLabel7, this.txtImgSizeW, this.uiLabel8, this.txtImgSizeH,
                this.uiLabel10, this.txtDisW, this.uiLabel9, this.txtDisH, this.bnSave, this.bnCheck, this.uiLine3,
                this.bnModelTest, this.ckShowMode, this.bnReadDXF, this.txtDefaultScale, this.bnAuto });
            this.pnUp.Dock = DockStyle.Fill;
            this.pnUp.Margin = new Padding(1);
            this.pnUp.Name = "pnUp";
            // 
            // uiLabel6
            // 
            this.uiLabel6.AutoSize = true;
            this.uiLabel6.Location = new Point(4, 12);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Text = "工位：";
            // 
            // cbPos
            // 
            this.cbPos.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbPos.Location = new Point(56, 8);
            this.cbPos.Name = "cbPos";
            this.cbPos.Size = new Size(90, 29);
            // 
            // lblChannelsCount
            // 
            this.lblChannelsCount.AutoSize = true;
            this.lblChannelsCount.Location = new Point(4, 55);
            this.lblChannelsCount.Name = "lblChannelsCount";
            this.lblChannelsCount.Text = "通道：";
            // 
            // cbChannels
            // 
            this.cbChannels.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbChannels.Location = new Point(56, 51);
            this.cbChannels.Name = "cbChannels";
            this.cbChannels.Size = new Size(90, 29);
            this.cbChannels.Watermark = "请选取图片通道";
            this.cbChannels.SelectedIndexChanged += new System.EventHandler(this.cbChannels_SelectedIndexChanged);
            // 
            // uiLabel5
            // 
            this.uiLabel5.AutoSize = true;
            this.uiLabel5.Location = new Point(4, 98);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.Text = "空间：";
            // 
            // cbSpace
            // 
            this.cbSpace.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbSpace.Location = new Point(56, 94);
            this.cbSpace.Name = "cbSpace";
            this.cbSpace.Size = new Size(90, 29);
            this.cbSpace.SelectedIndexChanged += new System.EventHandler(this.cbSpace_SelectedIndexChanged);
            // 
            // bnImage
            // 
            this.bnImage.Location = new Point(4, 137);
            this.bnImage.Name = "bnImage";
            this.bnImage.Size = new Size(84, 36);
            this.bnImage.Text = "选取照片";
            this.bnImage.Click += new System.EventHandler(this.bnImage_Click);
            // 
            // bnCrop
            // 
            this.bnCrop.Enabled = false;
            this.bnCrop.Location = new Point(92, 137);
            this.bnCrop.Name = "bnCrop";
            this.bnCrop.Size = new Size(54, 36);
            this.bnCrop.Text = "扣图";
            this.bnCrop.Click += new System.EventHandler(this.bnCrop_Click);
            // 
            // uiLine1
            // 
            this.uiLine1.Direction = UILine.LineDirection.Vertical;
            this.uiLine1.Location = new Point(150, 1);
            this.uiLine1.Name = "uiLine1";
            this.uiLine1.Size = new Size(12, 186);
            // 
            // rdContour
            // 
            this.rdContour.Checked = true;
            this.rdContour.Location = new Point(166, 10);
            this.rdContour.Name = "rdContour";
            this.rdContour.Size = new Size(122, 29);
            this.rdContour.Text = "阈值模板";
            this.rdContour.CheckedChanged += new System.EventHandler(this.rdContour_CheckedChanged);
            // 
            // rdCanny
            // 
            this.rdCanny.Location = new Point(166, 53);
            this.rdCanny.Name = "rdCanny";
            this.rdCanny.Size = new Size(122, 29);
            this.rdCanny.Text = "极性模板";
            this.rdCanny.CheckedChanged += new System.EventHandler(this.rdCanny_CheckedChanged);
            // 
            // ckLocalProperty
            // 
            this.ckLocalProperty.Location = new Point(166, 96);
            this.ckLocalProperty.Name = "ckLocalProperty";
            this.ckLocalProperty.Size = new Size(122, 29);
            this.ckLocalProperty.Text = "忽略局部极性";
            // 
            // bnRect
            // 
            this.bnRect.Location = new Point(166, 137);
            this.bnRect.Name = "bnRect";
            this.bnRect.Size = new Size(122, 36);
            this.bnRect.Text = "选择处理范围";
            this.bnRect.Click += new System.EventHandler(this.bnRect_Click);
            // 
            // bnSaveModel
            // 
            this.bnSaveModel.Enabled = false;
            this.bnSaveModel.Location = new Point(294, 8);
            this.bnSaveModel.Name = "bnSaveModel";
            this.bnSaveModel.Size = new Size(130, 36);
            this.bnSaveModel.Text = "保存模板";
            this.bnSaveModel.Click += new System.EventHandler(this.bnSaveModel_Click);
            // 
            // bnSaveCVModel
            // 
            this.bnSaveCVModel.Location = new Point(294, 51);
            this.bnSaveCVModel.Name = "bnSaveCVModel";
            this.bnSaveCVModel.Size = new Size(130, 36);
            this.bnSaveCVModel.Text = "保存粗定位模板";
            this.bnSaveCVModel.Click += new System.EventHandler(this.bnSaveCVModel_Click);
            // 
            // bnSaveRotate
            // 
            this.bnSaveRotate.Enabled = false;
            this.bnSaveRotate.Location = new Point(294, 94);
            this.bnSaveRotate.Name = "bnSaveRotate";
            this.bnSaveRotate.Size = new Size(130, 36);
            this.bnSaveRotate.Text = "保存旋转模板";
            this.bnSaveRotate.Click += new System.EventHandler(this.bnSaveRotate_Click);
            // 
            // bnSaveChipModel
            // 
            this.bnSaveChipModel.Enabled = false;
            this.bnSaveChipModel.Location = new Point(294, 137);
            this.bnSaveChipModel.Name = "bnSaveChipModel";
            this.bnSaveChipModel.Size = new Size(130, 36);
            this.bnSaveChipModel.Text = "保存晶粒模板";
            this.bnSaveChipModel.Click += new System.EventHandler(this.bnSaveChipModel_Click);
            // 
            // ckMulRough
            // 
            this.ckMulRough.Location = new Point(430, 10);
            this.ckMulRough.Name = "ckMulRough";
            this.ckMulRough.Size = new Size(112, 29);
            this.ckMulRough.Text = "多粗定位";
            this.ckMulRough.CheckedChanged += new System.EventHandler(this.ckMulRough_CheckedChanged);
            // 
            // bnAddRough
            // 
            this.bnAddRough.Enabled = false;
            this.bnAddRough.Location = new Point(430, 51);
            this.bnAddRough.Name = "bnAddRough";
            this.bnAddRough.Size = new Size(112, 36);
            this.bnAddRough.Text = "增加粗定位";
            this.bnAddRough.Click += new System.EventHandler(this.bnAddRough_Click);
            // 
            // bnDeleteRough
            // 
            this.bnDeleteRough.Enabled = false;
            this.bnDeleteRough.Location = new Point(430, 94);
            this.bnDeleteRough.Name = "bnDeleteRough";
            this.bnDeleteRough.Size = new Size(112, 36);
            this.bnDeleteRough.Text = "删除粗定位";
            this.bnDeleteRough.Click += new System.EventHandler(this.bnDeleteRough_Click);
            // 
            // ckMulShape
            // 
            this.ckMulShape.Location = new Point(548, 10);
            this.ckMulShape.Name = "ckMulShape";
            this.ckMulShape.Size = new Size(112, 29);
            this.ckMulShape.Text = "多精定位";
            this.ckMulShape.CheckedChanged += new System.EventHandler(this.ckMulShape_CheckedChanged);
            // 
            // bnAddShape
            // 
            this.bnAddShape.Enabled = false;
            this.bnAddShape.Location = new Point(548, 51);
            this.bnAddShape.Name = "bnAddShape";
            this.bnAddShape.Size = new Size(112, 36);
            this.bnAddShape.Text = "增加精定位";
            this.bnAddShape.Click += new System.EventHandler(this.bnAddShape_Click);
            // 
            // bnDeleteShape
            // 
            this.bnDeleteShape.Enabled = false;
            this.bnDeleteShape.Location = new Point(548, 94);
            this.bnDeleteShape.Name = "bnDeleteShape";
            this.bnDeleteShape.Size = new Size(112, 36);
            this.bnDeleteShape.Text = "删除精定位";
            this.bnDeleteShape.Click += new System.EventHandler(this.bnDeleteShape_Click);
            // 
            // uiLine2
            // 
            this.uiLine2.Direction = UILine.LineDirection.Vertical;
            this.uiLine2.Location = new Point(664, 1);
            this.uiLine2.Name = "uiLine2";
            this.uiLine2.Size = new Size(12, 186);
            // 
            // lblModelChannel
            // 
            this.lblModelChannel.AutoSize = true;
            this.lblModelChannel.Location = new Point(680, 12);
            this.lblModelChannel.Name = "lblModelChannel";
            this.lblModelChannel.Text = "定位通道：";
            // 
            // txtModelChannel
            // 
            this.txtModelChannel.Location = new Point(764, 8);
            this.txtModelChannel.Minimum = 1D;
            this.txtModelChannel.Name = "txtModelChannel";
            this.txtModelChannel.Size = new Size(60, 29);
            this.txtModelChannel.Type = UITextBox.UIEditType.Integer;
            // 
            // lblMatchType
            // 
            this.lblMatchType.AutoSize = true;
            this.lblMatchType.Location = new Point(680, 55);
            this.lblMatchType.Name = "lblMatchType";
            this.lblMatchType.Text = "匹配类型：";
            // 
            // txtMatchType
            // 
            this.txtMatchType.Location = new Point(764, 51);
            this.txtMatchType.Maximum = 2D;
            this.txtMatchType.Minimum = 0D;
            this.txtMatchType.Name = "txtMatchType";
            this.txtMatchType.Size = new Size(60, 29);
            this.txtMatchType.Type = UITextBox.UIEditType.Integer;
            // 
            // lblRectOffRow
            // 
            this.lblRectOffRow.AutoSize = true;
            this.lblRectOffRow.Location = new Point(680, 98);
            this.lblRectOffRow.Name = "lblRectOffRow";
            this.lblRectOffRow.Text = "偏移行：";
            // 
            // txtRectOffRow
            // 
            this.txtRectOffRow.Location = new Point(764, 94);
            this.txtRectOffRow.Name = "txtRectOffRow";
            this.txtRectOffRow.Size = new Size(60, 29);
            this.txtRectOffRow.Type = UITextBox.UIEditType.Double;
            // 
            // lblRectOffCol
            // 
            this.lblRectOffCol.AutoSize = true;
            this.lblRectOffCol.Location = new Point(680, 141);
            this.lblRectOffCol.Name = "lblRectOffCol";
            this.lblRectOffCol.Text = "偏移列：";
            // 
            // txtRectOffCol
            // 
            this.txtRectOffCol.Location = new Point(764, 137);
            this.txtRectOffCol.Name = "txtRectOffCol";
            this.txtRectOffCol.Size = new Size(60, 29);
            this.txtRectOffCol.Type = UITextBox.UIEditType.Double;
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = true;
            this.uiLabel1.Location = new Point(832, 12);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Text = "模板缩放：";
            // 
            // txtModelZoomSize
            // 
            this.txtModelZoomSize.Location = new Point(916, 8);
            this.txtModelZoomSize.Name = "txtModelZoomSize";
            this.txtModelZoomSize.Size = new Size(60, 29);
            this.txtModelZoomSize.Type = UITextBox.UIEditType.Double;
            // 
            // uiLabel3
            // 
            this.uiLabel3.AutoSize = true;
            this.uiLabel3.Location = new Point(832, 55);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Text = "缩小倍数：";
            // 
            // txtZoom
            // 
            this.txtZoom.Location = new Point(916, 51);
            this.txtZoom.Minimum = 1D;
            this.txtZoom.Name = "txtZoom";
            this.txtZoom.Size = new Size(60, 29);
            this.txtZoom.Type = UITextBox.UIEditType.Integer;
            // 
            // uiLabel7
            // 
            this.uiLabel7.AutoSize = true;
            this.uiLabel7.Location = new Point(832, 98);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.Text = "图像宽度：";
            // 
            // txtImgSizeW
            // 
            this.txtImgSizeW.Location = new Point(916, 94);
            this.txtImgSizeW.Name = "txtImgSizeW";
            this.txtImgSizeW.Size = new Size(60, 29);
            this.txtImgSizeW.Type = UITextBox.UIEditType.Integer;
            // 
            // uiLabel8
            // 
            this.uiLabel8.AutoSize = true;
            this.uiLabel8.Location = new Point(832, 141);
            this.uiLabel8.Name = "uiLabel8";
            this.uiLabel8.Text = "图像高度：";
            // 
            // txtImgSizeH
            // 
            this.txtImgSizeH.Location = new Point(916, 137);
            this.txtImgSizeH.Name = "txtImgSizeH";
            this.txtImgSizeH.Size = new Size(60, 29);
            this.txtImgSizeH.Type = UITextBox.UIEditType.Integer;
            // 
            // uiLabel10
            // 
            this.uiLabel10.AutoSize = true;
            this.uiLabel10.Location = new Point(984, 12);
            this.uiLabel10.Name = "uiLabel10";
            this.uiLabel10.Text = "间距X：";
            // 
            // txtDisW
            // 
            this.txtDisW.Location = new Point(1056, 8);
            this.txtDisW.Name = "txtDisW";
            this.txtDisW.Size = new Size(60, 29);
            this.txtDisW.Type = UITextBox.UIEditType.Integer;
            // 
            // uiLabel9
            // 
            this.uiLabel9.AutoSize = true;
            this.uiLabel9.Location = new Point(984, 55);
            this.uiLabel9.Name = "uiLabel9";
            this.uiLabel9.Text = "间距Y：";
            // 
            // txtDisH
            // 
            this.txtDisH.Location = new Point(1056, 51);
            this.txtDisH.Name = "txtDisH";
            this.txtDisH.Size = new Size(60, 29);
            this.txtDisH.Type = UITextBox.UIEditType.Integer;
            // 
            // bnSave
            // 
            this.bnSave.Location = new Point(984, 94);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new Size(132, 36);
            this.bnSave.Style = UIStyle.Orange;
            this.bnSave.Text = "保存参数";
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // bnCheck
            // 
            this.bnCheck.Location = new Point(984, 137);
            this.bnCheck.Name = "bnCheck";
            this.bnCheck.Size = new Size(132, 36);
            this.bnCheck.Text = "模板自检";
            this.bnCheck.Click += new System.EventHandler(this.bnCheck_Click);
            // 
            // uiLine3
            // 
            this.uiLine3.Direction = UILine.LineDirection.Vertical;
            this.uiLine3.Location = new Point(1120, 1);
            this.uiLine3.Name = "uiLine3";
            this.uiLine3.Size = new Size(12, 186);
            // 
            // bnModelTest
            // 
            this.bnModelTest.Location = new Point(1136, 8);
            this.bnModelTest.Name = "bnModelTest";
            this.bnModelTest.Size = new Size(140, 36);
            this.bnModelTest.Text = "选图测试定位";
            this.bnModelTest.Click += new System.EventHandler(this.bnModelTest_Click);
            // 
            // ckShowMode
            // 
            this.ckShowMode.Location = new Point(1136, 53);
            this.ckShowMode.Name = "ckShowMode";
            this.ckShowMode.Size = new Size(140, 29);
            this.ckShowMode.Text = "显示测试结果";
            this.ckShowMode.CheckedChanged += new System.EventHandler(this.ckShowMode_CheckedChanged);
            // 
            // bnReadDXF
            // 
            this.bnReadDXF.Location = new Point(1136, 94);
            this.bnReadDXF.Name = "bnReadDXF";
            this.bnReadDXF.Size = new Size(84, 36);
            this.bnReadDXF.Text = "读取DXF";
            this.bnReadDXF.Click += new System.EventHandler(this.bnReadDXF_Click);
            // 
            // txtDefaultScale
            // 
            this.txtDefaultScale.DecLength = 4;
            this.txtDefaultScale.Location = new Point(1222, 98);
            this.txtDefaultScale.Minimum = 0.0001D;
            this.txtDefaultScale.Name = "txtDefaultScale";
            this.txtDefaultScale.Size = new Size(54, 29);
            this.txtDefaultScale.Type = UITextBox.UIEditType.Double;
            this.txtDefaultScale.DoubleValue = 1D;
            // 
            // bnAuto
            // 
            this.bnAuto.Location = new Point(1136, 137);
            this.bnAuto.Name = "bnAuto";
            this.bnAuto.Size = new Size(140, 36);
            this.bnAuto.Text = "自动识别";
            this.bnAuto.Click += new System.EventHandler(this.bnAuto_Click);
            // 
            // uiTabSeg
            // 
            this.uiTabSeg.Controls.Add(this.tabPage1);
            this.uiTabSeg.Controls.Add(this.tabPage10);
            this.uiTabSeg.Dock = DockStyle.Fill;
            this.uiTabSeg.ItemSize = new Size(0, 1);
            this.uiTabSeg.Margin = new Padding(1);
            this.uiTabSeg.Name = "uiTabSeg";
            this.uiTabSeg.TabVisible = false;
            this.uiTabSeg.SelectedIndexChanged += new System.EventHandler(this.uiTabSeg_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.AddRange(new Control[] { this.lblThreDown, this.txtThreDown, this.lblThreUp, this.txtThreUp, this.uiLabel2, this.txtMinArea,
                this.ckAllCheck1, this.bnAddProcRegion, this.bnClearAddProcRegion });
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "阈值";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblThreDown
            // 
            this.lblThreDown.AutoSize = true;
            this.lblThreDown.Location = new Point(6, 10);
            this.lblThreDown.Name = "lblThreDown";
            this.lblThreDown.Text = "灰度下限：";
            // 
            // txtThreDown
            // 
            this.txtThreDown.Location = new Point(96, 6);
            this.txtThreDown.Maximum = 255;
            this.txtThreDown.Minimum = 1;
            this.txtThreDown.Name = "txtThreDown";
            this.txtThreDown.Size = new Size(100, 27);
            this.txtThreDown.Value = 128;
            // 
            // lblThreUp
            // 
            this.lblThreUp.AutoSize = true;
            this.lblThreUp.Location = new Point(6, 44);
            this.lblThreUp.Name = "lblThreUp";
            this.lblThreUp.Text = "灰度上限：";
            // 
            // txtThreUp
            // 
            this.txtThreUp.Location = new Point(96, 40);
            this.txtThreUp.Maximum = 255;
            this.txtThreUp.Minimum = 1;
            this.txtThreUp.Name = "txtThreUp";
            this.txtThreUp.Size = new Size(100, 27);
            this.txtThreUp.Value = 255;
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = true;
            this.uiLabel2.Location = new Point(6, 78);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Text = "最小面积：";
            // 
            // txtMinArea
            // 
            this.txtMinArea.Location = new Point(96, 74);
            this.txtMinArea.Maximum = 99999999;
            this.txtMinArea.Minimum = 1;
            this.txtMinArea.Name = "txtMinArea";
            this.txtMinArea.Size = new Size(100, 27);
            this.txtMinArea.Value = 10;
            // 
            // ckAllCheck1
            // 
            this.ckAllCheck1.Location = new Point(206, 6);
            this.ckAllCheck1.Name = "ckAllCheck1";
            this.ckAllCheck1.Size = new Size(80, 27);
            this.ckAllCheck1.Text = "全选";
            this.ckAllCheck1.CheckedChanged += new System.EventHandler(this.ckAllCheck_CheckedChanged);
            // 
            // bnAddProcRegion
            // 
            this.bnAddProcRegion.Location = new Point(6, 146);
            this.bnAddProcRegion.Name = "bnAddProcRegion";
            this.bnAddProcRegion.Size = new Size(120, 30);
            this.bnAddProcRegion.Text = "加入列表";
            this.bnAddProcRegion.Click += new System.EventHandler(this.bnAddProcRegion_Click);
            // 
            // bnClearAddProcRegion
            // 
            this.bnClearAddProcRegion.Location = new Point(140, 146);
            this.bnClearAddProcRegion.Name = "bnClearAddProcRegion";
            this.bnClearAddProcRegion.Size = new Size(140, 30);
            this.bnClearAddProcRegion.Text = "清除加入列表";
            this.bnClearAddProcRegion.Click += new System.EventHandler(this.bnClearAddProcRegion_Click);
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.AddRange(new Control[] { this.uiLabel13, this.CannyLow, this.uiLabel14, this.CannyHigh, this.uiLabel15, this.txtCannyAlpha,
                this.uiLabel4, this.txtMinLength, this.ckUnion, this.ckAllCheck2, this.bnAddProcXLD, this.bnClearAddProcXLD });
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Text = "极性";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // uiLabel13
            // 
            this.uiLabel13.AutoSize = true;
            this.uiLabel13.Location = new Point(6, 10);
            this.uiLabel13.Name = "uiLabel13";
            this.uiLabel13.Text = "滞后下限：";
            // 
            // CannyLow
            // 
            this.CannyLow.Location = new Point(96, 6);
            this.CannyLow.Maximum = 255;
            this.CannyLow.Minimum = 1;
            this.CannyLow.Name = "CannyLow";
            this.CannyLow.Size = new Size(100, 27);
            this.CannyLow.Value = 20;
            // 
            // uiLabel14
            // 
            this.uiLabel14.AutoSize = true;
            this.uiLabel14.Location = new Point(6, 44);
            this.uiLabel14.Name = "uiLabel14";
            this.uiLabel14.Text = "滞后上限：";
            // 
            // CannyHigh
            // 
            this.CannyHigh.Location = new Point(96, 40);
            this.CannyHigh.Maximum = 255;
            this.CannyHigh.Minimum = 1;
            this.CannyHigh.Name = "CannyHigh";
            this.CannyHigh.Size = new Size(100, 27);
            this.CannyHigh.Value = 40;
            // 
            // uiLabel15
            // 
            this.uiLabel15.AutoSize = true;
            this.uiLabel15.Location = new Point(6, 78);
            this.uiLabel15.Name = "uiLabel15";
            this.uiLabel15.Text = "平滑Alpha：";
            // 
            // txtCannyAlpha
            // 
            this.txtCannyAlpha.Location = new Point(106, 74);
            this.txtCannyAlpha.Maximum = 1D;
            this.txtCannyAlpha.Minimum = 0.5D;
            this.txtCannyAlpha.Name = "txtCannyAlpha";
            this.txtCannyAlpha.Size = new Size(60, 29);
            this.txtCannyAlpha.Type = UITextBox.UIEditType.Double;
            this.txtCannyAlpha.DoubleValue = 1D;
            this.txtCannyAlpha.TextChanged += new System.EventHandler(this.txtCannyAlpha_TextChanged);
            // 
            // uiLabel4
            // 
            this.uiLabel4.AutoSize = true;
            this.uiLabel4.Location = new Point(6, 112);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Text = "最小长度：";
            // 
            // txtMinLength
            // 
            this.txtMinLength.Location = new Point(96, 108);
            this.txtMinLength.Maximum = 255;
            this.txtMinLength.Minimum = 1;
            this.txtMinLength.Name = "txtMinLength";
            this.txtMinLength.Size = new Size(100, 27);
            this.txtMinLength.Value = 10;
            // 
            // ckUnion
            // 
            this.ckUnion.Location = new Point(206, 40);
            this.ckUnion.Name = "ckUnion";
            this.ckUnion.Size = new Size(80, 27);
            this.ckUnion.Text = "连接";
            // 
            // ckAllCheck2
            // 
            this.ckAllCheck2.Location = new Point(206, 6);
            this.ckAllCheck2.Name = "ckAllCheck2";
            this.ckAllCheck2.Size = new Size(80, 27);
            this.ckAllCheck2.Text = "全选";
            this.ckAllCheck2.CheckedChanged += new System.EventHandler(this.ckAllCheck_CheckedChanged);
            // 
            // bnAddProcXLD
            // 
            this.bnAddProcXLD.Location = new Point(6, 146);
            this.bnAddProcXLD.Name = "bnAddProcXLD";
            this.bnAddProcXLD.Size = new Size(120, 30);
            this.bnAddProcXLD.Text = "加入列表";
            this.bnAddProcXLD.Click += new System.EventHandler(this.bnAddProcXLD_Click);
            // 
            // bnClearAddProcXLD
            // 
            this.bnClearAddProcXLD.Location = new Point(140, 146);
            this.bnClearAddProcXLD.Name = "bnClearAddProcXLD";
            this.bnClearAddProcXLD.Size = new Size(140, 30);
            this.bnClearAddProcXLD.Text = "清除加入列表";
            this.bnClearAddProcXLD.Click += new System.EventHandler(this.bnClearAddProcXLD_Click);
            // 
            // tableLayoutRight
            // 
            this.tableLayoutRight.ColumnCount = 1;
            this.tableLayoutRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutRight.Controls.Add(this.tvProcRegions, 0, 0);
            this.tableLayoutRight.Controls.Add(this.uiTabControl2, 0, 1);
            this.tableLayoutRight.Dock = DockStyle.Fill;
            this.tableLayoutRight.Margin = new Padding(0);
            this.tableLayoutRight.Name = "tableLayoutRight";
            this.tableLayoutRight.RowCount = 2;
            this.tableLayoutRight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 280F));
            // 
            // tvProcRegions
            // 
            this.tvProcRegions.CheckBoxes = true;
            this.tvProcRegions.Dock = DockStyle.Fill;
            this.tvProcRegions.FillColor = Color.White;
            this.tvProcRegions.Margin = new Padding(1);
            this.tvProcRegions.Name = "tvProcRegions";
            this.tvProcRegions.ShowLines = true;
            // 
            // uiTabControl2
            // 
            this.uiTabControl2.Controls.Add(this.tabPage2);
            this.uiTabControl2.Controls.Add(this.tabPage3);
            this.uiTabControl2.Dock = DockStyle.Fill;
            this.uiTabControl2.ItemSize = new Size(80, 40);
            this.uiTabControl2.Margin = new Padding(1);
            this.uiTabControl2.Name = "uiTabControl2";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.proGrid1);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "粗定位";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // proGrid1
            // 
            this.proGrid1.Dock = DockStyle.Fill;
            this.proGrid1.HelpBackColor = Color.FromArgb(235, 243, 255);
            this.proGrid1.LineColor = Color.FromArgb(80, 160, 255);
            this.proGrid1.Name = "proGrid1";
            this.proGrid1.PropertySort = PropertySort.Categorized;
            this.proGrid1.ToolbarVisible = false;
            this.proGrid1.ViewBackColor = Color.FromArgb(235, 243, 255);
            this.proGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(this.proGrid1_PropertyValueChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.proGrid2);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "精定位";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // proGrid2
            // 
            this.proGrid2.Dock = DockStyle.Fill;
            this.proGrid2.HelpBackColor = Color.FromArgb(235, 243, 255);
            this.proGrid2.LineColor = Color.FromArgb(80, 160, 255);
            this.proGrid2.Name = "proGrid2";
            this.proGrid2.PropertySort = PropertySort.Categorized;
            this.proGrid2.ToolbarVisible = false;
            this.proGrid2.ViewBackColor = Color.FromArgb(235, 243, 255);
            this.proGrid2.PropertyValueChanged += new PropertyValueChangedEventHandler(this.proGrid2_PropertyValueChanged);
            // 
            // PanelModelSet
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.uiPanel1);
            this.Name = "PanelModelSet";
            this.Size = new Size(1600, 900);
            this.uiPanel1.ResumeLayout(false);
            this.tableLayoutAll.ResumeLayout(false);
            this.pnUp.ResumeLayout(false);
            this.pnUp.PerformLayout();
            this.uiTabSeg.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage10.ResumeLayout(false);
            this.tabPage10.PerformLayout();
            this.tableLayoutRight.ResumeLayout(false);
            this.uiTabControl2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
