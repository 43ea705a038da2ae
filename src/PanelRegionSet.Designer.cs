using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Sense.Algorithm.Chip
{
    partial class PanelRegionSet
    {
        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uiPanel1 = new UIPanel();
            this.tableLayoutAll = new TableLayoutPanel();
            this.pnUp = new UIPanel();
            this.pnRight = new UIPanel();
            this.uiLabel6 = new UILabel();
            this.cbPos = new UIComboBox();
            this.uiLabel10 = new UILabel();
            this.cbChannels = new UIComboBox();
            this.uiLabel1 = new UILabel();
            this.cbSpace = new UIComboBox();
            this.bnImport = new UIButton();
            this.ckShowMatchLocal = new UICheckBox();
            this.lblRow = new UILabel();
            this.txtRow = new UITextBox();
            this.lblCol = new UILabel();
            this.txtCol = new UITextBox();
            this.lblAngle = new UILabel();
            this.txtAngle = new UITextBox();
            this.bnCalCenter = new UIButton();
            this.bnSave = new UIButton();
            this.tabModels = new UITabControl();
            this.bnSetModel = new UISymbolButton();
            this.bnCheck = new UIButton();
            this.bnLDModel = new UIButton();
            this.bnDeformModel = new UIButton();
            this.bnMatchSeg = new UIButton();
            this.bnAddRegion = new UIButton();
            this.bnRefresh = new UIButton();
            this.tabChannels = new UITabControl();
            this.tabPage8 = new TabPage();
            this.tabPage9 = new TabPage();
            this.tabPage2 = new TabPage();
            this.tabPage4 = new TabPage();
            this.uiPanel2 = new UIPanel();
            this.bnReadCad = new UIButton();
            this.bnCadSub = new UIButton();
            this.uiLabel7 = new UILabel();
            this.txtChangeRow = new UITextBox();
            this.uiLabel5 = new UILabel();
            this.txtChangeCol = new UITextBox();
            this.uiLabel4 = new UILabel();
            this.txtChangeAngle = new UITextBox();
            this.uiLabel9 = new UILabel();
            this.txtScaleX = new UITextBox();
            this.uiLabel8 = new UILabel();
            this.txtScaleY = new UITextBox();
            this.uiTabControl1 = new UITabControl();
            this.tabPage1 = new TabPage();
            this.tabPage3 = new TabPage();
            this.tabPage7 = new TabPage();
            this.lblThreDown = new UILabel();
            this.txtThreDown = new UIIntegerUpDown();
            this.lblThreUp = new UILabel();
            this.txtThreUp = new UIIntegerUpDown();
            this.txtPaintRadius = new UITextBox();
            this.bnPaint = new UIButton();
            this.txtReduceCircleRadius = new UITextBox();
            this.bnReduce = new UIButton();
            this.ckRect = new UICheckBox();
            this.bnRead = new UIButton();
            this.bnReduceRegion = new UIButton();
            this.rbAdd = new UIRadioButton();
            this.rbSub = new UIRadioButton();
            this.bnDelete = new UIButton();
            this.lblSimilarity = new UILabel();
            this.txtSimilarity = new UITextBox();
            this.bnMagic = new UIButton();
            this.bnAnyRegion = new UIButton();
            this.rdRect = new UIRadioButton();
            this.rdCircle = new UIRadioButton();
            this.rdLine = new UIRadioButton();
            this.rdRect2 = new UIRadioButton();
            this.bnDrawRegion = new UIButton();
            this.bnDrawManual = new UIButton();
            this.bnAdd = new UISymbolButton();
            this.bnSub = new UISymbolButton();
            this.bnRegionTranslate = new UIButton();
            this.tvRegions = new UITreeView();
            this.uiLabel2 = new UILabel();
            this.txtAreaDown = new UIIntegerUpDown();
            this.uiLabel3 = new UILabel();
            this.txtAreaUp = new UIIntegerUpDown();
            this.ckSmooth = new UICheckBox();
            this.txtSmooth = new UITextBox();
            this.ckSMReverse = new UICheckBox();
            this.ckFIll = new UICheckBox();
            this.ckFillReverse = new UICheckBox();
            this.ckFillArea = new UICheckBox();
            this.txtFill = new UITextBox();
            this.ckDila = new UICheckBox();
            this.txtDila = new UITextBox();
            this.ckCircleRect = new UICheckBox();
            this.ckDilaReverse = new UICheckBox();
            this.ckEroOuter = new UICheckBox();
            this.txtEroOuter = new UITextBox();
            this.ckEroReverse = new UICheckBox();
            this.ckEroInner = new UICheckBox();
            this.txtEroInner = new UITextBox();
            this.bnAddProcRegions = new UIButton();
            this.ckAllCheck = new UICheckBox();
            this.tvProcRegions = new UITreeView();
            this.bnProcSeleRegion = new UIButton();
            this.bnAddPreRegion = new UIButton();
            this.ckUnion = new UICheckBox();
            this.ckWindow = new UICheckBox();
            this.bnSaveRegion = new UIButton();
            this.tt = new UIToolTip(this.components);
            this.uiPanel1.SuspendLayout();
            this.tableLayoutAll.SuspendLayout();
            this.pnUp.SuspendLayout();
            this.uiTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.pnRight.SuspendLayout();
            this.tabModels.SuspendLayout();
            this.tabChannels.SuspendLayout();
            this.uiPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanel1
            // 
            this.uiPanel1.Controls.Add(this.tableLayoutAll);
            this.uiPanel1.Dock = DockStyle.Fill;
            this.uiPanel1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiPanel1.Location = new Point(0, 0);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.Size = new Size(1590, 925);
            this.uiPanel1.TabIndex = 0;
            // 
            // tableLayoutAll
            // 
            this.tableLayoutAll.ColumnCount = 2;
            this.tableLayoutAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutAll.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 420F));
            this.tableLayoutAll.Controls.Add(this.pnUp, 0, 0);
            this.tableLayoutAll.Controls.Add(this.uiTabControl1, 1, 0);
            this.tableLayoutAll.Controls.Add(this.pnRight, 1, 1);
            this.tableLayoutAll.Dock = DockStyle.Fill;
            this.tableLayoutAll.Location = new Point(0, 0);
            this.tableLayoutAll.Margin = new Padding(1);
            this.tableLayoutAll.Name = "tableLayoutAll";
            this.tableLayoutAll.RowCount = 2;
            this.tableLayoutAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 206F));
            this.tableLayoutAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutAll.Size = new Size(1590, 925);
            this.tableLayoutAll.TabIndex = 0;
            this.tableLayoutAll.Paint += new PaintEventHandler(this.tableLayoutAll_Paint);
            // 
            // pnUp
            // 
            this.pnUp.Controls.Add(this.uiLabel6);
            this.pnUp.Controls.Add(this.cbPos);
            this.pnUp.Controls.Add(this.uiLabel10);
            this.pnUp.Controls.Add(this.cbChannels);
            this.pnUp.Controls.Add(this.uiLabel1);
            this.pnUp.Controls.Add(this.cbSpace);
            this.pnUp.Controls.Add(this.bnImport);
            this.pnUp.Controls.Add(this.ckShowMatchLocal);
            this.pnUp.Controls.Add(this.lblRow);
            this.pnUp.Controls.Add(this.txtRow);
            this.pnUp.Controls.Add(this.lblCol);
            this.pnUp.Controls.Add(this.txtCol);
            this.pnUp.Controls.Add(this.lblAngle);
            this.pnUp.Controls.Add(this.txtAngle);
            this.pnUp.Controls.Add(this.bnCalCenter);
            this.pnUp.Controls.Add(this.bnSave);
            this.pnUp.Controls.Add(this.tabModels);
            this.pnUp.Controls.Add(this.bnSetModel);
            this.pnUp.Controls.Add(this.bnCheck);
            this.pnUp.Controls.Add(this.bnLDModel);
            this.pnUp.Controls.Add(this.bnDeformModel);
            this.pnUp.Controls.Add(this.bnMatchSeg);
            this.pnUp.Controls.Add(this.bnAddRegion);
            this.pnUp.Controls.Add(this.bnRefresh);
            this.pnUp.Controls.Add(this.tabChannels);
            this.pnUp.Controls.Add(this.uiPanel2);
            this.pnUp.Dock = DockStyle.Fill;
            this.pnUp.Margin = new Padding(1);
            this.pnUp.Name = "pnUp";
            this.pnUp.TabIndex = 1;
            // 
            // pnRight
            // 
            this.pnRight.Controls.Add(this.tvRegions);
            this.pnRight.Controls.Add(this.uiLabel2);
            this.pnRight.Controls.Add(this.txtAreaDown);
            this.pnRight.Controls.Add(this.uiLabel3);
            this.pnRight.Controls.Add(this.txtAreaUp);
            this.pnRight.Controls.Add(this.ckSmooth);
            this.pnRight.Controls.Add(this.txtSmooth);
            this.pnRight.Controls.Add(this.ckSMReverse);
            this.pnRight.Controls.Add(this.ckFIll);
            this.pnRight.Controls.Add(this.ckFillReverse);
            this.pnRight.Controls.Add(this.ckFillArea);
            this.pnRight.Controls.Add(this.txtFill);
            this.pnRight.Controls.Add(this.ckDila);
            this.pnRight.Controls.Add(this.txtDila);
            this.pnRight.Controls.Add(this.ckCircleRect);
            this.pnRight.Controls.Add(this.ckDilaReverse);
            this.pnRight.Controls.Add(this.ckEroOuter);
            this.pnRight.Controls.Add(this.txtEroOuter);
            this.pnRight.Controls.Add(this.ckEroReverse);
            this.pnRight.Controls.Add(this.ckEroInner);
            this.pnRight.Controls.Add(this.txtEroInner);
            this.pnRight.Controls.Add(this.bnAddProcRegions);
            this.pnRight.Controls.Add(this.ckAllCheck);
            this.pnRight.Controls.Add(this.tvProcRegions);
            this.pnRight.Controls.Add(this.bnProcSeleRegion);
            this.pnRight.Controls.Add(this.bnAddPreRegion);
            this.pnRight.Controls.Add(this.ckUnion);
            this.pnRight.Controls.Add(this.ckWindow);
            this.pnRight.Controls.Add(this.bnSaveRegion);
            this.pnRight.Dock = DockStyle.Fill;
            this.pnRight.AutoScroll = true;
            this.pnRight.Margin = new Padding(1);
            this.pnRight.Name = "pnRight";
            this.pnRight.TabIndex = 2;
            // 
            // uiLabel6
            // 
            this.uiLabel6.AutoSize = true;
            this.uiLabel6.Location = new Point(8, 14);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.TabIndex = 1;
            this.uiLabel6.TextAlign = ContentAlignment.MiddleRight;
            this.uiLabel6.Text = "工位：";
            // 
            // cbPos
            // 
            this.cbPos.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbPos.Location = new Point(66, 10);
            this.cbPos.Name = "cbPos";
            this.cbPos.Size = new Size(100, 29);
            this.cbPos.TabIndex = 2;
            // 
            // uiLabel10
            // 
            this.uiLabel10.AutoSize = true;
            this.uiLabel10.Location = new Point(176, 14);
            this.uiLabel10.Name = "uiLabel10";
            this.uiLabel10.TabIndex = 3;
            this.uiLabel10.TextAlign = ContentAlignment.MiddleRight;
            this.uiLabel10.Text = "通道：";
            // 
            // cbChannels
            // 
            this.cbChannels.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbChannels.Location = new Point(234, 10);
            this.cbChannels.Name = "cbChannels";
            this.cbChannels.Size = new Size(100, 29);
            this.cbChannels.TabIndex = 4;
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = true;
            this.uiLabel1.Location = new Point(344, 14);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.TabIndex = 5;
            this.uiLabel1.TextAlign = ContentAlignment.MiddleRight;
            this.uiLabel1.Text = "空间：";
            // 
            // cbSpace
            // 
            this.cbSpace.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbSpace.Location = new Point(402, 10);
            this.cbSpace.Name = "cbSpace";
            this.cbSpace.Size = new Size(118, 29);
            this.cbSpace.TabIndex = 6;
            this.cbSpace.SelectedIndexChanged += new System.EventHandler(this.cbSpace_SelectedIndexChanged);
            // 
            // bnImport
            // 
            this.bnImport.Location = new Point(530, 8);
            this.bnImport.Name = "bnImport";
            this.bnImport.Size = new Size(130, 32);
            this.bnImport.TabIndex = 7;
            this.bnImport.Text = "导入模板图片";
            this.bnImport.Click += new System.EventHandler(this.bnImport_Click);
            // 
            // ckShowMatchLocal
            // 
            this.ckShowMatchLocal.Location = new Point(670, 10);
            this.ckShowMatchLocal.Name = "ckShowMatchLocal";
            this.ckShowMatchLocal.Size = new Size(120, 29);
            this.ckShowMatchLocal.TabIndex = 8;
            this.ckShowMatchLocal.Text = "匹配位置";
            this.ckShowMatchLocal.CheckedChanged += new System.EventHandler(this.ckShowMatchLocal_CheckedChanged);
            // 
            // lblRow
            // 
            this.lblRow.AutoSize = true;
            this.lblRow.Location = new Point(8, 54);
            this.lblRow.Name = "lblRow";
            this.lblRow.TabIndex = 9;
            this.lblRow.TextAlign = ContentAlignment.MiddleRight;
            this.lblRow.Text = "重心行：";
            // 
            // txtRow
            // 
            this.txtRow.DecLength = 3;
            this.txtRow.Location = new Point(82, 50);
            this.txtRow.Name = "txtRow";
            this.txtRow.Size = new Size(92, 29);
            this.txtRow.TabIndex = 10;
            this.txtRow.Type = UITextBox.UIEditType.Double;
            this.txtRow.Text = "0.000";
            // 
            // lblCol
            // 
            this.lblCol.AutoSize = true;
            this.lblCol.Location = new Point(178, 54);
            this.lblCol.Name = "lblCol";
            this.lblCol.TabIndex = 11;
            this.lblCol.TextAlign = ContentAlignment.MiddleRight;
            this.lblCol.Text = "重心列：";
            // 
            // txtCol
            // 
            this.txtCol.DecLength = 3;
            this.txtCol.Location = new Point(252, 50);
            this.txtCol.Name = "txtCol";
            this.txtCol.Size = new Size(92, 29);
            this.txtCol.TabIndex = 12;
            this.txtCol.Type = UITextBox.UIEditType.Double;
            this.txtCol.Text = "0.000";
            // 
            // lblAngle
            // 
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new Point(348, 54);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.TabIndex = 13;
            this.lblAngle.TextAlign = ContentAlignment.MiddleRight;
            this.lblAngle.Text = "重心弧度：";
            // 
            // txtAngle
            // 
            this.txtAngle.DecLength = 4;
            this.txtAngle.Location = new Point(438, 50);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Size = new Size(82, 29);
            this.txtAngle.TabIndex = 14;
            this.txtAngle.Type = UITextBox.UIEditType.Double;
            this.txtAngle.Text = "0.0000";
            // 
            // bnCalCenter
            // 
            this.bnCalCenter.Location = new Point(530, 48);
            this.bnCalCenter.Name = "bnCalCenter";
            this.bnCalCenter.Size = new Size(130, 32);
            this.bnCalCenter.TabIndex = 15;
            this.bnCalCenter.Text = "计算重心";
            this.bnCalCenter.Click += new System.EventHandler(this.bnCalCenter_Click);
            // 
            // bnSave
            // 
            this.bnSave.Location = new Point(670, 48);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new Size(110, 32);
            this.bnSave.Style = UIStyle.Orange;
            this.bnSave.TabIndex = 16;
            this.bnSave.Text = "保存参数";
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // tabModels
            // 
            this.tabModels.Controls.Add(this.tabPage2);
            this.tabModels.Controls.Add(this.tabPage4);
            this.tabModels.ItemSize = new Size(80, 30);
            this.tabModels.Location = new Point(8, 88);
            this.tabModels.Name = "tabModels";
            this.tabModels.Size = new Size(512, 34);
            this.tabModels.TabIndex = 17;
            this.tabModels.SelectedIndexChanged += new System.EventHandler(this.tabModels_SelectedIndexChanged);
            // 
            // bnSetModel
            // 
            this.bnSetModel.Location = new Point(530, 88);
            this.bnSetModel.Name = "bnSetModel";
            this.bnSetModel.Size = new Size(130, 32);
            this.bnSetModel.TabIndex = 18;
            this.bnSetModel.Text = "设为模板料型";
            this.bnSetModel.Click += new System.EventHandler(this.bnSetModel_Click);
            // 
            // bnCheck
            // 
            this.bnCheck.Location = new Point(670, 88);
            this.bnCheck.Name = "bnCheck";
            this.bnCheck.Size = new Size(110, 32);
            this.bnCheck.TabIndex = 19;
            this.bnCheck.Text = "自检";
            this.bnCheck.Click += new System.EventHandler(this.bnCheck_Click);
            // 
            // bnLDModel
            // 
            this.bnLDModel.Location = new Point(8, 128);
            this.bnLDModel.Name = "bnLDModel";
            this.bnLDModel.Size = new Size(160, 32);
            this.bnLDModel.TabIndex = 20;
            this.bnLDModel.Text = "LD偏移模板";
            this.bnLDModel.Click += new System.EventHandler(this.bnLDModel_Click);
            // 
            // bnDeformModel
            // 
            this.bnDeformModel.Location = new Point(184, 128);
            this.bnDeformModel.Name = "bnDeformModel";
            this.bnDeformModel.Size = new Size(160, 32);
            this.bnDeformModel.TabIndex = 21;
            this.bnDeformModel.Text = "可形变模板";
            this.bnDeformModel.Click += new System.EventHandler(this.bnDeformModel_Click);
            // 
            // bnMatchSeg
            // 
            this.bnMatchSeg.Location = new Point(360, 128);
            this.bnMatchSeg.Name = "bnMatchSeg";
            this.bnMatchSeg.Size = new Size(160, 32);
            this.bnMatchSeg.TabIndex = 22;
            this.bnMatchSeg.Text = "匹配区域模板";
            this.bnMatchSeg.Click += new System.EventHandler(this.bnMatchSeg_Click);
            // 
            // bnAddRegion
            // 
            this.bnAddRegion.Location = new Point(530, 128);
            this.bnAddRegion.Name = "bnAddRegion";
            this.bnAddRegion.Size = new Size(130, 32);
            this.bnAddRegion.TabIndex = 23;
            this.bnAddRegion.Text = "新增区域";
            this.bnAddRegion.Click += new System.EventHandler(this.bnAddRegion_Click);
            // 
            // bnRefresh
            // 
            this.bnRefresh.Location = new Point(670, 128);
            this.bnRefresh.Name = "bnRefresh";
            this.bnRefresh.Size = new Size(110, 32);
            this.bnRefresh.TabIndex = 24;
            this.bnRefresh.Text = "刷新";
            this.bnRefresh.Click += new System.EventHandler(this.bnRefresh_Click);
            // 
            // tabChannels
            // 
            this.tabChannels.Controls.Add(this.tabPage8);
            this.tabChannels.Controls.Add(this.tabPage9);
            this.tabChannels.Location = new Point(8, 166);
            this.tabChannels.Name = "tabChannels";
            this.tabChannels.Size = new Size(300, 30);
            this.tabChannels.TabIndex = 25;
            this.tabChannels.Visible = false;
            // 
            // tabPage8
            // 
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Text = "通道1";
            // 
            // tabPage9
            // 
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Text = "通道2";
            // 
            // tabPage2
            // 
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "模板1";
            // 
            // tabPage4
            // 
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "模板2";
            // 
            // uiPanel2
            // 
            this.uiPanel2.Controls.Add(this.bnReadCad);
            this.uiPanel2.Controls.Add(this.bnCadSub);
            this.uiPanel2.Controls.Add(this.uiLabel7);
            this.uiPanel2.Controls.Add(this.txtChangeRow);
            this.uiPanel2.Controls.Add(this.uiLabel5);
            this.uiPanel2.Controls.Add(this.txtChangeCol);
            this.uiPanel2.Controls.Add(this.uiLabel4);
            this.uiPanel2.Controls.Add(this.txtChangeAngle);
            this.uiPanel2.Controls.Add(this.uiLabel9);
            this.uiPanel2.Controls.Add(this.txtScaleX);
            this.uiPanel2.Controls.Add(this.uiLabel8);
            this.uiPanel2.Controls.Add(this.txtScaleY);
            this.uiPanel2.BorderStyle = BorderStyle.FixedSingle;
            this.uiPanel2.Location = new Point(792, 4);
            this.uiPanel2.Name = "uiPanel2";
            this.uiPanel2.Size = new Size(372, 192);
            this.uiPanel2.TabIndex = 30;
            // 
            // bnReadCad
            // 
            this.bnReadCad.Location = new Point(8, 6);
            this.bnReadCad.Name = "bnReadCad";
            this.bnReadCad.Size = new Size(120, 32);
            this.bnReadCad.TabIndex = 31;
            this.bnReadCad.Text = "读取CAD";
            this.bnReadCad.Click += new System.EventHandler(this.bnReadCad_Click);
            // 
            // bnCadSub
            // 
            this.bnCadSub.Location = new Point(140, 6);
            this.bnCadSub.Name = "bnCadSub";
            this.bnCadSub.Size = new Size(150, 32);
            this.bnCadSub.TabIndex = 32;
            this.bnCadSub.Text = "CAD扣除区域";
            this.bnCadSub.Click += new System.EventHandler(this.bnCadSub_Click);
            // 
            // uiLabel7
            // 
            this.uiLabel7.AutoSize = true;
            this.uiLabel7.Location = new Point(8, 48);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.TabIndex = 33;
            this.uiLabel7.TextAlign = ContentAlignment.MiddleRight;
            this.uiLabel7.Text = "CAD行：";
            // 
            // txtChangeRow
            // 
            this.txtChangeRow.DecLength = 2;
            this.txtChangeRow.Location = new Point(92, 44);
            this.txtChangeRow.Name = "txtChangeRow";
            this.txtChangeRow.Size = new Size(88, 29);
            this.txtChangeRow.TabIndex = 34;
            this.txtChangeRow.Type = UITextBox.UIEditType.Double;
            this.txtChangeRow.Text = "0.00";
            // 
            // uiLabel5
            // 
            this.uiLabel5.AutoSize = true;
            this.uiLabel5.Location = new Point(188, 48);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.TabIndex = 35;
            this.uiLabel5.TextAlign = ContentAlignment.MiddleRight;
            this.uiLabel5.Text = "CAD列：";
            // 
            // txtChangeCol
            // 
            this.txtChangeCol.DecLength = 2;
            this.txtChangeCol.Location = new Point(272, 44);
            this.txtChangeCol.Name = "txtChangeCol";
            this.txtChangeCol.Size = new Size(88, 29);
            this.txtChangeCol.TabIndex = 36;
            this.txtChangeCol.Type = UITextBox.UIEditType.Double;
            this.txtChangeCol.Text = "0.00";
            // 
            // uiLabel4
            // 
            this.uiLabel4.AutoSize = true;
            this.uiLabel4.Location = new Point(8, 84);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.TabIndex = 37;
            this.uiLabel4.TextAlign = ContentAlignment.MiddleRight;
            this.uiLabel4.Text = "CAD角度：";
            // 
            // txtChangeAngle
            // 
            this.txtChangeAngle.DecLength = 2;
            this.txtChangeAngle.Location = new Point(92, 80);
            this.txtChangeAngle.Name = "txtChangeAngle";
            this.txtChangeAngle.Size = new Size(88, 29);
            this.txtChangeAngle.TabIndex = 38;
            this.txtChangeAngle.Type = UITextBox.UIEditType.Double;
            this.txtChangeAngle.Text = "0.00";
            // 
            // uiLabel9
            // 
            this.uiLabel9.AutoSize = true;
            this.uiLabel9.Location = new Point(8, 120);
            this.uiLabel9.Name = "uiLabel9";
            this.uiLabel9.TabIndex = 39;
            this.uiLabel9.TextAlign = ContentAlignment.MiddleRight;
            this.uiLabel9.Text = "X比例：";
            // 
            // txtScaleX
            // 
            this.txtScaleX.DecLength = 4;
            this.txtScaleX.Location = new Point(92, 116);
            this.txtScaleX.Name = "txtScaleX";
            this.txtScaleX.Size = new Size(88, 29);
            this.txtScaleX.TabIndex = 40;
            this.txtScaleX.Type = UITextBox.UIEditType.Double;
            this.txtScaleX.Text = "1.0000";
            // 
            // uiLabel8
            // 
            this.uiLabel8.AutoSize = true;
            this.uiLabel8.Location = new Point(188, 120);
            this.uiLabel8.Name = "uiLabel8";
            this.uiLabel8.TabIndex = 41;
            this.uiLabel8.TextAlign = ContentAlignment.MiddleRight;
            this.uiLabel8.Text = "Y比例：";
            // 
            // txtScaleY
            // 
            this.txtScaleY.DecLength = 4;
            this.txtScaleY.Location = new Point(272, 116);
            this.txtScaleY.Name = "txtScaleY";
            this.txtScaleY.Size = new Size(88, 29);
            this.txtScaleY.TabIndex = 42;
            this.txtScaleY.Type = UITextBox.UIEditType.Double;
            this.txtScaleY.Text = "1.0000";
            // 
            // uiTabControl1
            // 
            this.uiTabControl1.Controls.Add(this.tabPage1);
            this.uiTabControl1.Controls.Add(this.tabPage3);
            this.uiTabControl1.Controls.Add(this.tabPage7);
            this.uiTabControl1.Dock = DockStyle.Fill;
            this.uiTabControl1.ItemSize = new Size(110, 32);
            this.uiTabControl1.Name = "uiTabControl1";
            this.uiTabControl1.TabIndex = 43;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblThreDown);
            this.tabPage1.Controls.Add(this.txtThreDown);
            this.tabPage1.Controls.Add(this.lblThreUp);
            this.tabPage1.Controls.Add(this.txtThreUp);
            this.tabPage1.Controls.Add(this.txtPaintRadius);
            this.tabPage1.Controls.Add(this.bnPaint);
            this.tabPage1.Controls.Add(this.txtReduceCircleRadius);
            this.tabPage1.Controls.Add(this.bnReduce);
            this.tabPage1.Controls.Add(this.ckRect);
            this.tabPage1.Controls.Add(this.bnRead);
            this.tabPage1.Controls.Add(this.bnReduceRegion);
            this.tabPage1.Controls.Add(this.rbAdd);
            this.tabPage1.Controls.Add(this.rbSub);
            this.tabPage1.Controls.Add(this.bnDelete);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Text = "阈值画笔";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lblSimilarity);
            this.tabPage3.Controls.Add(this.txtSimilarity);
            this.tabPage3.Controls.Add(this.bnMagic);
            this.tabPage3.Controls.Add(this.bnAnyRegion);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Text = "魔术棒";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.rdRect);
            this.tabPage7.Controls.Add(this.rdCircle);
            this.tabPage7.Controls.Add(this.rdLine);
            this.tabPage7.Controls.Add(this.rdRect2);
            this.tabPage7.Controls.Add(this.bnDrawRegion);
            this.tabPage7.Controls.Add(this.bnDrawManual);
            this.tabPage7.Controls.Add(this.bnAdd);
            this.tabPage7.Controls.Add(this.bnSub);
            this.tabPage7.Controls.Add(this.bnRegionTranslate);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            this.tabPage7.Text = "画区域";
            // 
            // lblThreDown
            // 
            this.lblThreDown.AutoSize = true;
            this.lblThreDown.Location = new Point(4, 10);
            this.lblThreDown.Name = "lblThreDown";
            this.lblThreDown.TabIndex = 47;
            this.lblThreDown.TextAlign = ContentAlignment.MiddleRight;
            this.lblThreDown.Text = "灰度下限：";
            // 
            // txtThreDown
            // 
            this.txtThreDown.Location = new Point(92, 6);
            this.txtThreDown.Maximum = 255;
            this.txtThreDown.Minimum = 0;
            this.txtThreDown.Name = "txtThreDown";
            this.txtThreDown.Size = new Size(100, 29);
            this.txtThreDown.TabIndex = 48;
            this.txtThreDown.Value = 128;
            // 
            // lblThreUp
            // 
            this.lblThreUp.AutoSize = true;
            this.lblThreUp.Location = new Point(204, 10);
            this.lblThreUp.Name = "lblThreUp";
            this.lblThreUp.TabIndex = 49;
            this.lblThreUp.TextAlign = ContentAlignment.MiddleRight;
            this.lblThreUp.Text = "灰度上限：";
            // 
            // txtThreUp
            // 
            this.txtThreUp.Location = new Point(292, 6);
            this.txtThreUp.Maximum = 255;
            this.txtThreUp.Minimum = 0;
            this.txtThreUp.Name = "txtThreUp";
            this.txtThreUp.Size = new Size(100, 29);
            this.txtThreUp.TabIndex = 50;
            this.txtThreUp.Value = 255;
            // 
            // txtPaintRadius
            // 
            this.txtPaintRadius.DecLength = 1;
            this.txtPaintRadius.Location = new Point(4, 44);
            this.txtPaintRadius.Name = "txtPaintRadius";
            this.txtPaintRadius.Size = new Size(70, 29);
            this.txtPaintRadius.TabIndex = 51;
            this.txtPaintRadius.Type = UITextBox.UIEditType.Double;
            this.txtPaintRadius.Text = "5.0";
            // 
            // bnPaint
            // 
            this.bnPaint.Location = new Point(80, 42);
            this.bnPaint.Name = "bnPaint";
            this.bnPaint.Size = new Size(110, 32);
            this.bnPaint.TabIndex = 52;
            this.bnPaint.Text = "画笔";
            this.bnPaint.Click += new System.EventHandler(this.bnPaint_Click);
            // 
            // txtReduceCircleRadius
            // 
            this.txtReduceCircleRadius.DecLength = 1;
            this.txtReduceCircleRadius.Location = new Point(204, 44);
            this.txtReduceCircleRadius.Name = "txtReduceCircleRadius";
            this.txtReduceCircleRadius.Size = new Size(70, 29);
            this.txtReduceCircleRadius.TabIndex = 53;
            this.txtReduceCircleRadius.Type = UITextBox.UIEditType.Double;
            this.txtReduceCircleRadius.Text = "5.0";
            // 
            // bnReduce
            // 
            this.bnReduce.Location = new Point(280, 42);
            this.bnReduce.Name = "bnReduce";
            this.bnReduce.Size = new Size(110, 32);
            this.bnReduce.TabIndex = 54;
            this.bnReduce.Text = "橡皮擦";
            this.bnReduce.Click += new System.EventHandler(this.bnReduce_Click);
            // 
            // ckRect
            // 
            this.ckRect.Location = new Point(4, 82);
            this.ckRect.Name = "ckRect";
            this.ckRect.Size = new Size(90, 29);
            this.ckRect.TabIndex = 55;
            this.ckRect.Text = "方形";
            this.ckRect.CheckedChanged += new System.EventHandler(this.ckRect_CheckedChanged);
            // 
            // bnRead
            // 
            this.bnRead.Location = new Point(204, 80);
            this.bnRead.Name = "bnRead";
            this.bnRead.Size = new Size(186, 32);
            this.bnRead.TabIndex = 56;
            this.bnRead.Text = "读取当前区域";
            this.bnRead.Click += new System.EventHandler(this.bnRead_Click);
            // 
            // bnReduceRegion
            // 
            this.bnReduceRegion.Location = new Point(4, 118);
            this.bnReduceRegion.Name = "bnReduceRegion";
            this.bnReduceRegion.Size = new Size(110, 32);
            this.bnReduceRegion.TabIndex = 57;
            this.bnReduceRegion.Text = "扣除区域";
            this.bnReduceRegion.Click += new System.EventHandler(this.bnReduceRegion_Click);
            // 
            // rbAdd
            // 
            this.rbAdd.Checked = true;
            this.rbAdd.Location = new Point(122, 120);
            this.rbAdd.Name = "rbAdd";
            this.rbAdd.Size = new Size(60, 29);
            this.rbAdd.TabIndex = 58;
            this.rbAdd.Text = "加";
            // 
            // rbSub
            // 
            this.rbSub.Location = new Point(184, 120);
            this.rbSub.Name = "rbSub";
            this.rbSub.Size = new Size(60, 29);
            this.rbSub.TabIndex = 59;
            this.rbSub.Text = "减";
            // 
            // bnDelete
            // 
            this.bnDelete.Location = new Point(280, 118);
            this.bnDelete.Name = "bnDelete";
            this.bnDelete.Size = new Size(110, 32);
            this.bnDelete.TabIndex = 60;
            this.bnDelete.Text = "清除扣除";
            this.bnDelete.Click += new System.EventHandler(this.bnClearSub_Click);
            // 
            // lblSimilarity
            // 
            this.lblSimilarity.AutoSize = true;
            this.lblSimilarity.Location = new Point(4, 10);
            this.lblSimilarity.Name = "lblSimilarity";
            this.lblSimilarity.TabIndex = 61;
            this.lblSimilarity.TextAlign = ContentAlignment.MiddleRight;
            this.lblSimilarity.Text = "相似度：";
            // 
            // txtSimilarity
            // 
            this.txtSimilarity.DecLength = 1;
            this.txtSimilarity.Location = new Point(80, 6);
            this.txtSimilarity.Name = "txtSimilarity";
            this.txtSimilarity.Size = new Size(80, 29);
            this.txtSimilarity.TabIndex = 62;
            this.txtSimilarity.Type = UITextBox.UIEditType.Double;
            this.txtSimilarity.Text = "10.0";
            // 
            // bnMagic
            // 
            this.bnMagic.Location = new Point(4, 44);
            this.bnMagic.Name = "bnMagic";
            this.bnMagic.Size = new Size(130, 32);
            this.bnMagic.TabIndex = 63;
            this.bnMagic.Text = "魔术棒";
            this.bnMagic.Click += new System.EventHandler(this.bnMagic_Click);
            // 
            // bnAnyRegion
            // 
            this.bnAnyRegion.Location = new Point(144, 44);
            this.bnAnyRegion.Name = "bnAnyRegion";
            this.bnAnyRegion.Size = new Size(130, 32);
            this.bnAnyRegion.TabIndex = 64;
            this.bnAnyRegion.Text = "任意画";
            this.bnAnyRegion.Click += new System.EventHandler(this.bnAnyRegion_Click);
            // 
            // rdRect
            // 
            this.rdRect.Checked = true;
            this.rdRect.Location = new Point(4, 8);
            this.rdRect.Name = "rdRect";
            this.rdRect.Size = new Size(80, 29);
            this.rdRect.TabIndex = 65;
            this.rdRect.Text = "矩形";
            // 
            // rdCircle
            // 
            this.rdCircle.Location = new Point(88, 8);
            this.rdCircle.Name = "rdCircle";
            this.rdCircle.Size = new Size(80, 29);
            this.rdCircle.TabIndex = 66;
            this.rdCircle.Text = "圆形";
            // 
            // rdLine
            // 
            this.rdLine.Location = new Point(172, 8);
            this.rdLine.Name = "rdLine";
            this.rdLine.Size = new Size(80, 29);
            this.rdLine.TabIndex = 67;
            this.rdLine.Text = "直线";
            // 
            // rdRect2
            // 
            this.rdRect2.Location = new Point(256, 8);
            this.rdRect2.Name = "rdRect2";
            this.rdRect2.Size = new Size(120, 29);
            this.rdRect2.TabIndex = 68;
            this.rdRect2.Text = "旋转矩形";
            // 
            // bnDrawRegion
            // 
            this.bnDrawRegion.Location = new Point(4, 44);
            this.bnDrawRegion.Name = "bnDrawRegion";
            this.bnDrawRegion.Size = new Size(130, 32);
            this.bnDrawRegion.TabIndex = 69;
            this.bnDrawRegion.Text = "画区域";
            this.bnDrawRegion.Click += new System.EventHandler(this.bnDrawRegion_Click);
            // 
            // bnDrawManual
            // 
            this.bnDrawManual.Location = new Point(144, 44);
            this.bnDrawManual.Name = "bnDrawManual";
            this.bnDrawManual.Size = new Size(130, 32);
            this.bnDrawManual.TabIndex = 70;
            this.bnDrawManual.Text = "可调ROI";
            this.bnDrawManual.Click += new System.EventHandler(this.uiButton1_Click);
            // 
            // bnAdd
            // 
            this.bnAdd.Location = new Point(4, 84);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new Size(100, 32);
            this.bnAdd.TabIndex = 71;
            this.bnAdd.Text = "添加";
            this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
            // 
            // bnSub
            // 
            this.bnSub.Location = new Point(114, 84);
            this.bnSub.Name = "bnSub";
            this.bnSub.Size = new Size(100, 32);
            this.bnSub.TabIndex = 72;
            this.bnSub.Text = "扣除";
            this.bnSub.Click += new System.EventHandler(this.bnSub_Click);
            // 
            // bnRegionTranslate
            // 
            this.bnRegionTranslate.Location = new Point(224, 84);
            this.bnRegionTranslate.Name = "bnRegionTranslate";
            this.bnRegionTranslate.Size = new Size(130, 32);
            this.bnRegionTranslate.TabIndex = 73;
            this.bnRegionTranslate.Text = "移动区域";
            this.bnRegionTranslate.Click += new System.EventHandler(this.bnRegionTranslate_Click);
            // 
            // tvRegions
            // 
            this.tvRegions.CheckBoxes = true;
            this.tvRegions.HideSelection = false;
            this.tvRegions.Location = new Point(4, 4);
            this.tvRegions.Name = "tvRegions";
            this.tvRegions.ShowLines = true;
            this.tvRegions.Size = new Size(408, 150);
            this.tvRegions.TabIndex = 74;
            this.tvRegions.AfterSelect += new TreeViewEventHandler(this.tvRegions_AfterSelect);
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = true;
            this.uiLabel2.Location = new Point(4, 164);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.TabIndex = 75;
            this.uiLabel2.TextAlign = ContentAlignment.MiddleRight;
            this.uiLabel2.Text = "面积下限：";
            // 
            // txtAreaDown
            // 
            this.txtAreaDown.Location = new Point(92, 160);
            this.txtAreaDown.Maximum = 99999999;
            this.txtAreaDown.Minimum = 0;
            this.txtAreaDown.Name = "txtAreaDown";
            this.txtAreaDown.Size = new Size(110, 29);
            this.txtAreaDown.TabIndex = 76;
            this.txtAreaDown.Value = 10;
            // 
            // uiLabel3
            // 
            this.uiLabel3.AutoSize = true;
            this.uiLabel3.Location = new Point(206, 164);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.TabIndex = 77;
            this.uiLabel3.TextAlign = ContentAlignment.MiddleRight;
            this.uiLabel3.Text = "面积上限：";
            // 
            // txtAreaUp
            // 
            this.txtAreaUp.Location = new Point(294, 160);
            this.txtAreaUp.Maximum = 99999999;
            this.txtAreaUp.Minimum = 0;
            this.txtAreaUp.Name = "txtAreaUp";
            this.txtAreaUp.Size = new Size(118, 29);
            this.txtAreaUp.TabIndex = 78;
            this.txtAreaUp.Value = 99999999;
            // 
            // ckSmooth
            // 
            this.ckSmooth.Location = new Point(4, 196);
            this.ckSmooth.Name = "ckSmooth";
            this.ckSmooth.Size = new Size(90, 29);
            this.ckSmooth.TabIndex = 79;
            this.ckSmooth.Text = "平滑";
            // 
            // txtSmooth
            // 
            this.txtSmooth.DecLength = 1;
            this.txtSmooth.Location = new Point(100, 196);
            this.txtSmooth.Name = "txtSmooth";
            this.txtSmooth.Size = new Size(70, 29);
            this.txtSmooth.TabIndex = 80;
            this.txtSmooth.Type = UITextBox.UIEditType.Double;
            this.txtSmooth.Text = "3.5";
            // 
            // ckSMReverse
            // 
            this.ckSMReverse.Location = new Point(180, 196);
            this.ckSMReverse.Name = "ckSMReverse";
            this.ckSMReverse.Size = new Size(80, 29);
            this.ckSMReverse.TabIndex = 81;
            this.ckSMReverse.Text = "取反";
            // 
            // ckFIll
            // 
            this.ckFIll.Location = new Point(4, 228);
            this.ckFIll.Name = "ckFIll";
            this.ckFIll.Size = new Size(90, 29);
            this.ckFIll.TabIndex = 82;
            this.ckFIll.Text = "填充";
            // 
            // ckFillReverse
            // 
            this.ckFillReverse.Location = new Point(180, 228);
            this.ckFillReverse.Name = "ckFillReverse";
            this.ckFillReverse.Size = new Size(80, 29);
            this.ckFillReverse.TabIndex = 83;
            this.ckFillReverse.Text = "取反";
            // 
            // ckFillArea
            // 
            this.ckFillArea.Location = new Point(4, 260);
            this.ckFillArea.Name = "ckFillArea";
            this.ckFillArea.Size = new Size(100, 29);
            this.ckFillArea.TabIndex = 84;
            this.ckFillArea.Text = "填孔面积";
            // 
            // txtFill
            // 
            this.txtFill.DecLength = 0;
            this.txtFill.Location = new Point(110, 260);
            this.txtFill.Name = "txtFill";
            this.txtFill.Size = new Size(70, 29);
            this.txtFill.TabIndex = 85;
            this.txtFill.Type = UITextBox.UIEditType.Double;
            this.txtFill.Text = "100";
            // 
            // ckDila
            // 
            this.ckDila.Location = new Point(4, 292);
            this.ckDila.Name = "ckDila";
            this.ckDila.Size = new Size(90, 29);
            this.ckDila.TabIndex = 86;
            this.ckDila.Text = "膨胀";
            // 
            // txtDila
            // 
            this.txtDila.DecLength = 0;
            this.txtDila.Location = new Point(100, 292);
            this.txtDila.Name = "txtDila";
            this.txtDila.Size = new Size(70, 29);
            this.txtDila.TabIndex = 87;
            this.txtDila.Type = UITextBox.UIEditType.Integer;
            this.txtDila.Text = "3";
            // 
            // ckCircleRect
            // 
            this.ckCircleRect.Location = new Point(180, 292);
            this.ckCircleRect.Name = "ckCircleRect";
            this.ckCircleRect.Size = new Size(80, 29);
            this.ckCircleRect.TabIndex = 88;
            this.ckCircleRect.Text = "圆形";
            // 
            // ckDilaReverse
            // 
            this.ckDilaReverse.Location = new Point(266, 292);
            this.ckDilaReverse.Name = "ckDilaReverse";
            this.ckDilaReverse.Size = new Size(80, 29);
            this.ckDilaReverse.TabIndex = 89;
            this.ckDilaReverse.Text = "取反";
            // 
            // ckEroOuter
            // 
            this.ckEroOuter.Location = new Point(4, 324);
            this.ckEroOuter.Name = "ckEroOuter";
            this.ckEroOuter.Size = new Size(90, 29);
            this.ckEroOuter.TabIndex = 90;
            this.ckEroOuter.Text = "外腐蚀";
            // 
            // txtEroOuter
            // 
            this.txtEroOuter.DecLength = 1;
            this.txtEroOuter.Location = new Point(100, 324);
            this.txtEroOuter.Name = "txtEroOuter";
            this.txtEroOuter.Size = new Size(70, 29);
            this.txtEroOuter.TabIndex = 91;
            this.txtEroOuter.Type = UITextBox.UIEditType.Double;
            this.txtEroOuter.Text = "3.5";
            // 
            // ckEroReverse
            // 
            this.ckEroReverse.Location = new Point(180, 324);
            this.ckEroReverse.Name = "ckEroReverse";
            this.ckEroReverse.Size = new Size(80, 29);
            this.ckEroReverse.TabIndex = 92;
            this.ckEroReverse.Text = "取反";
            // 
            // ckEroInner
            // 
            this.ckEroInner.Location = new Point(4, 356);
            this.ckEroInner.Name = "ckEroInner";
            this.ckEroInner.Size = new Size(90, 29);
            this.ckEroInner.TabIndex = 93;
            this.ckEroInner.Text = "内缩";
            // 
            // txtEroInner
            // 
            this.txtEroInner.DecLength = 1;
            this.txtEroInner.Location = new Point(100, 356);
            this.txtEroInner.Name = "txtEroInner";
            this.txtEroInner.Size = new Size(70, 29);
            this.txtEroInner.TabIndex = 94;
            this.txtEroInner.Type = UITextBox.UIEditType.Double;
            this.txtEroInner.Text = "3.5";
            // 
            // bnAddProcRegions
            // 
            this.bnAddProcRegions.Enabled = false;
            this.bnAddProcRegions.Location = new Point(4, 392);
            this.bnAddProcRegions.Name = "bnAddProcRegions";
            this.bnAddProcRegions.Size = new Size(130, 32);
            this.bnAddProcRegions.TabIndex = 95;
            this.bnAddProcRegions.Text = "加入列表";
            this.bnAddProcRegions.Click += new System.EventHandler(this.bnAddProcRegions_Click);
            // 
            // ckAllCheck
            // 
            this.ckAllCheck.Location = new Point(144, 394);
            this.ckAllCheck.Name = "ckAllCheck";
            this.ckAllCheck.Size = new Size(80, 29);
            this.ckAllCheck.TabIndex = 96;
            this.ckAllCheck.Text = "全选";
            this.ckAllCheck.CheckedChanged += new System.EventHandler(this.ckAllCheck_CheckedChanged);
            // 
            // tvProcRegions
            // 
            this.tvProcRegions.CheckBoxes = true;
            this.tvProcRegions.Location = new Point(4, 430);
            this.tvProcRegions.Name = "tvProcRegions";
            this.tvProcRegions.ShowLines = true;
            this.tvProcRegions.Size = new Size(408, 160);
            this.tvProcRegions.TabIndex = 97;
            // 
            // bnProcSeleRegion
            // 
            this.bnProcSeleRegion.Enabled = false;
            this.bnProcSeleRegion.Location = new Point(4, 596);
            this.bnProcSeleRegion.Name = "bnProcSeleRegion";
            this.bnProcSeleRegion.Size = new Size(130, 32);
            this.bnProcSeleRegion.TabIndex = 98;
            this.bnProcSeleRegion.Text = "处理选中";
            this.bnProcSeleRegion.Click += new System.EventHandler(this.bnProcSeleRegion_Click);
            // 
            // bnAddPreRegion
            // 
            this.bnAddPreRegion.Enabled = false;
            this.bnAddPreRegion.Location = new Point(144, 596);
            this.bnAddPreRegion.Name = "bnAddPreRegion";
            this.bnAddPreRegion.Size = new Size(130, 32);
            this.bnAddPreRegion.TabIndex = 99;
            this.bnAddPreRegion.Text = "采用结果";
            this.bnAddPreRegion.Click += new System.EventHandler(this.bnAddPreRegion_Click);
            // 
            // ckUnion
            // 
            this.ckUnion.Location = new Point(284, 598);
            this.ckUnion.Name = "ckUnion";
            this.ckUnion.Size = new Size(90, 29);
            this.ckUnion.TabIndex = 100;
            this.ckUnion.Text = "合并";
            // 
            // ckWindow
            // 
            this.ckWindow.Location = new Point(4, 636);
            this.ckWindow.Name = "ckWindow";
            this.ckWindow.Size = new Size(130, 29);
            this.ckWindow.TabIndex = 101;
            this.ckWindow.Text = "416切块";
            // 
            // bnSaveRegion
            // 
            this.bnSaveRegion.Enabled = false;
            this.bnSaveRegion.Location = new Point(144, 634);
            this.bnSaveRegion.Name = "bnSaveRegion";
            this.bnSaveRegion.Size = new Size(130, 32);
            this.bnSaveRegion.TabIndex = 102;
            this.bnSaveRegion.Text = "保存区域";
            this.bnSaveRegion.Click += new System.EventHandler(this.bnSaveRegion_Click);
            // 
            // tt
            // 
            this.tt.BackColor = Color.FromArgb(54, 54, 54);
            this.tt.ForeColor = Color.FromArgb(239, 239, 239);
            this.tt.OwnerDraw = true;
            // 
            // PanelRegionSet
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.uiPanel1);
            this.Margin = new Padding(4);
            this.Name = "PanelRegionSet";
            this.Size = new Size(1590, 925);
            this.Load += new System.EventHandler(this.PanelRegionSet_Load);
            this.uiPanel1.ResumeLayout(false);
            this.tableLayoutAll.ResumeLayout(false);
            this.pnUp.ResumeLayout(false);
            this.pnUp.PerformLayout();
            this.uiTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.pnRight.ResumeLayout(false);
            this.pnRight.PerformLayout();
            this.tabModels.ResumeLayout(false);
            this.tabChannels.ResumeLayout(false);
            this.uiPanel2.ResumeLayout(false);
            this.uiPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
