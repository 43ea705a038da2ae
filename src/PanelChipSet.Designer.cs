using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Sense.Algorithm.Chip
{
    partial class PanelChipSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TreeNode treeNode1 = new TreeNode("节点2");
            TreeNode treeNode2 = new TreeNode("节点3");
            TreeNode treeNode3 = new TreeNode("节点0", new TreeNode[] { treeNode1, treeNode2 });
            TreeNode treeNode4 = new TreeNode("节点1");
            this.uiPanel1 = new UIPanel();
            this.tableLayoutAll = new TableLayoutPanel();
            this.pnUp = new UIPanel();
            this.uiLabel5 = new UILabel();
            this.cbSpace = new UIComboBox();
            this.txtHeight = new UITextBox();
            this.txtWidth = new UITextBox();
            this.uiLabel3 = new UILabel();
            this.uiLabel4 = new UILabel();
            this.txtColCount = new UITextBox();
            this.txtRowCount = new UITextBox();
            this.uiLabel1 = new UILabel();
            this.uiLabel2 = new UILabel();
            this.lblAngle = new UILabel();
            this.txtAngle = new UITextBox();
            this.txtCol = new UITextBox();
            this.txtRow = new UITextBox();
            this.lblCol = new UILabel();
            this.lblRow = new UILabel();
            this.uiLabel6 = new UILabel();
            this.cbPos = new UIComboBox();
            this.bnRect = new UIButton();
            this.ckShowMode = new UICheckBox();
            this.bnModelTest = new UIButton();
            this.uiLine3 = new UILine();
            this.uiLine1 = new UILine();
            this.cbChannels = new UIComboBox();
            this.lblChannelsCount = new UILabel();
            this.bnSave = new UIButton();
            this.bnSaveModel = new UIButton();
            this.rdCanny = new UIRadioButton();
            this.rdContour = new UIRadioButton();
            this.bnImage = new UIButton();
            this.uiTabSeg = new UITabControl();
            this.tabPage1 = new TabPage();
            this.ckAllCheck1 = new UICheckBox();
            this.bnClearAddProcRegion = new UIButton();
            this.bnAddProcRegion = new UIButton();
            this.txtThreUp = new UIIntegerUpDown();
            this.txtThreDown = new UIIntegerUpDown();
            this.lblThreDown = new UILabel();
            this.lblThreUp = new UILabel();
            this.tabPage10 = new TabPage();
            this.ckAllCheck2 = new UICheckBox();
            this.bnClearAddProcXLD = new UIButton();
            this.bnAddProcXLD = new UIButton();
            this.txtCannyAlpha = new UITextBox();
            this.uiLabel15 = new UILabel();
            this.CannyHigh = new UIIntegerUpDown();
            this.CannyLow = new UIIntegerUpDown();
            this.uiLabel13 = new UILabel();
            this.uiLabel14 = new UILabel();
            this.tableLayoutRight = new TableLayoutPanel();
            this.tvProcRegions = new UITreeView();
            this.uiTabControl2 = new UITabControl();
            this.tabPage2 = new TabPage();
            this.proGrid1 = new PropertyGrid();
            this.tt = new UIToolTip(this.components);
            this.uiButton1 = new UIButton();
            this.uiPanel1.SuspendLayout();
            this.tableLayoutAll.SuspendLayout();
            this.pnUp.SuspendLayout();
            this.uiTabSeg.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tableLayoutRight.SuspendLayout();
            this.uiTabControl2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanel1
            // 
            this.uiPanel1.Controls.Add(this.tableLayoutAll);
            this.uiPanel1.Dock = DockStyle.Fill;
            this.uiPanel1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiPanel1.Location = new Point(0, 0);
            this.uiPanel1.Margin = new Padding(5, 7, 5, 7);
            this.uiPanel1.MinimumSize = new Size(1, 1);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.Size = new Size(1790, 1123);
            this.uiPanel1.TabIndex = 0;
            this.uiPanel1.Text = null;
            this.uiPanel1.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutAll
            // 
            this.tableLayoutAll.ColumnCount = 2;
            this.tableLayoutAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutAll.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300F));
            this.tableLayoutAll.Controls.Add(this.pnUp, 0, 0);
            this.tableLayoutAll.Controls.Add(this.uiTabSeg, 1, 0);
            this.tableLayoutAll.Controls.Add(this.tableLayoutRight, 1, 1);
            this.tableLayoutAll.Dock = DockStyle.Fill;
            this.tableLayoutAll.Location = new Point(0, 0);
            this.tableLayoutAll.Margin = new Padding(1);
            this.tableLayoutAll.Name = "tableLayoutAll";
            this.tableLayoutAll.RowCount = 2;
            this.tableLayoutAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 160F));
            this.tableLayoutAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutAll.Size = new Size(1790, 1123);
            this.tableLayoutAll.TabIndex = 0;
            // 
            // pnUp
            // 
            this.pnUp.Controls.Add(this.uiButton1);
            this.pnUp.Controls.Add(this.uiLabel5);
            this.pnUp.Controls.Add(this.cbSpace);
            this.pnUp.Controls.Add(this.txtHeight);
            this.pnUp.Controls.Add(this.txtWidth);
            this.pnUp.Controls.Add(this.uiLabel3);
            this.pnUp.Controls.Add(this.uiLabel4);
            this.pnUp.Controls.Add(this.txtColCount);
            this.pnUp.Controls.Add(this.txtRowCount);
            this.pnUp.Controls.Add(this.uiLabel1);
            this.pnUp.Controls.Add(this.uiLabel2);
            this.pnUp.Controls.Add(this.lblAngle);
            this.pnUp.Controls.Add(this.txtAngle);
            this.pnUp.Controls.Add(this.txtCol);
            this.pnUp.Controls.Add(this.txtRow);
            this.pnUp.Controls.Add(this.lblCol);
            this.pnUp.Controls.Add(this.lblRow);
            this.pnUp.Controls.Add(this.uiLabel6);
            this.pnUp.Controls.Add(this.cbPos);
            this.pnUp.Controls.Add(this.bnRect);
            this.pnUp.Controls.Add(this.ckShowMode);
            this.pnUp.Controls.Add(this.bnModelTest);
            this.pnUp.Controls.Add(this.uiLine3);
            this.pnUp.Controls.Add(this.uiLine1);
            this.pnUp.Controls.Add(this.cbChannels);
            this.pnUp.Controls.Add(this.lblChannelsCount);
            this.pnUp.Controls.Add(this.bnSave);
            this.pnUp.Controls.Add(this.bnSaveModel);
            this.pnUp.Controls.Add(this.rdCanny);
            this.pnUp.Controls.Add(this.rdContour);
            this.pnUp.Controls.Add(this.bnImage);
            this.pnUp.Dock = DockStyle.Fill;
            this.pnUp.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.pnUp.Location = new Point(1, 1);
            this.pnUp.Margin = new Padding(1);
            this.pnUp.MinimumSize = new Size(1, 1);
            this.pnUp.Name = "pnUp";
            this.pnUp.Size = new Size(1488, 158);
            this.pnUp.TabIndex = 0;
            this.pnUp.Text = null;
            this.pnUp.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // uiLabel5
            // 
            this.uiLabel5.AutoSize = true;
            this.uiLabel5.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiLabel5.Location = new Point(338, 17);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.Size = new Size(58, 21);
            this.uiLabel5.TabIndex = 132;
            this.uiLabel5.Text = "空间：";
            this.uiLabel5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbSpace
            // 
            this.cbSpace.DataSource = null;
            this.cbSpace.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbSpace.FillColor = Color.White;
            this.cbSpace.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.cbSpace.Location = new Point(403, 14);
            this.cbSpace.Margin = new Padding(4, 5, 4, 5);
            this.cbSpace.MinimumSize = new Size(63, 0);
            this.cbSpace.Name = "cbSpace";
            this.cbSpace.Padding = new Padding(0, 0, 30, 2);
            this.cbSpace.Size = new Size(69, 29);
            this.cbSpace.TabIndex = 131;
            this.cbSpace.TextAlignment = ContentAlignment.MiddleLeft;
            this.cbSpace.SelectedIndexChanged += new System.EventHandler(this.cbSpace_SelectedIndexChanged);
            // 
            // txtHeight
            // 
            this.txtHeight.ButtonSymbol = 61761;
            this.txtHeight.Cursor = Cursors.IBeam;
            this.txtHeight.DecLength = 0;
            this.txtHeight.FillColor = Color.White;
            this.txtHeight.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtHeight.Location = new Point(1354, 67);
            this.txtHeight.Margin = new Padding(1);
            this.txtHeight.Maximum = 2147483647D;
            this.txtHeight.Minimum = -2147483648D;
            this.txtHeight.MinimumSize = new Size(1, 1);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Padding = new Padding(5);
            this.txtHeight.Size = new Size(65, 29);
            this.txtHeight.TabIndex = 127;
            this.txtHeight.Text = "0";
            this.txtHeight.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtHeight.Type = UITextBox.UIEditType.Double;
            // 
            // txtWidth
            // 
            this.txtWidth.ButtonSymbol = 61761;
            this.txtWidth.Cursor = Cursors.IBeam;
            this.txtWidth.DecLength = 0;
            this.txtWidth.FillColor = Color.White;
            this.txtWidth.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtWidth.Location = new Point(1354, 20);
            this.txtWidth.Margin = new Padding(1);
            this.txtWidth.Maximum = 2147483647D;
            this.txtWidth.Minimum = -2147483648D;
            this.txtWidth.MinimumSize = new Size(1, 1);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Padding = new Padding(5);
            this.txtWidth.Size = new Size(66, 29);
            this.txtWidth.TabIndex = 128;
            this.txtWidth.Text = "0";
            this.txtWidth.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtWidth.Type = UITextBox.UIEditType.Double;
            // 
            // uiLabel3
            // 
            this.uiLabel3.AutoSize = true;
            this.uiLabel3.BackColor = Color.Transparent;
            this.uiLabel3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiLabel3.Location = new Point(1228, 71);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Size = new Size(122, 21);
            this.uiLabel3.TabIndex = 129;
            this.uiLabel3.Text = "区域外扩高度：";
            this.uiLabel3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // uiLabel4
            // 
            this.uiLabel4.AutoSize = true;
            this.uiLabel4.BackColor = Color.Transparent;
            this.uiLabel4.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiLabel4.Location = new Point(1228, 22);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new Size(122, 21);
            this.uiLabel4.TabIndex = 130;
            this.uiLabel4.Text = "区域外扩宽度：";
            this.uiLabel4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtColCount
            // 
            this.txtColCount.ButtonSymbol = 61761;
            this.txtColCount.Cursor = Cursors.IBeam;
            this.txtColCount.DecLength = 0;
            this.txtColCount.FillColor = Color.White;
            this.txtColCount.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtColCount.Location = new Point(1114, 63);
            this.txtColCount.Margin = new Padding(1);
            this.txtColCount.Maximum = 2147483647D;
            this.txtColCount.Minimum = -2147483648D;
            this.txtColCount.MinimumSize = new Size(1, 1);
            this.txtColCount.Name = "txtColCount";
            this.txtColCount.Padding = new Padding(5);
            this.txtColCount.Size = new Size(65, 29);
            this.txtColCount.TabIndex = 123;
            this.txtColCount.Text = "0";
            this.txtColCount.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtColCount.Type = UITextBox.UIEditType.Double;
            // 
            // txtRowCount
            // 
            this.txtRowCount.ButtonSymbol = 61761;
            this.txtRowCount.Cursor = Cursors.IBeam;
            this.txtRowCount.DecLength = 0;
            this.txtRowCount.FillColor = Color.White;
            this.txtRowCount.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtRowCount.Location = new Point(1113, 22);
            this.txtRowCount.Margin = new Padding(1);
            this.txtRowCount.Maximum = 2147483647D;
            this.txtRowCount.Minimum = -2147483648D;
            this.txtRowCount.MinimumSize = new Size(1, 1);
            this.txtRowCount.Name = "txtRowCount";
            this.txtRowCount.Padding = new Padding(5);
            this.txtRowCount.Size = new Size(66, 29);
            this.txtRowCount.TabIndex = 124;
            this.txtRowCount.Text = "0";
            this.txtRowCount.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtRowCount.Type = UITextBox.UIEditType.Double;
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = true;
            this.uiLabel1.BackColor = Color.Transparent;
            this.uiLabel1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiLabel1.Location = new Point(1036, 63);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new Size(90, 21);
            this.uiLabel1.TabIndex = 125;
            this.uiLabel1.Text = "小料列数：";
            this.uiLabel1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = true;
            this.uiLabel2.BackColor = Color.Transparent;
            this.uiLabel2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiLabel2.Location = new Point(1036, 22);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new Size(90, 21);
            this.uiLabel2.TabIndex = 126;
            this.uiLabel2.Text = "小料行数：";
            this.uiLabel2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAngle
            // 
            this.lblAngle.AutoSize = true;
            this.lblAngle.BackColor = Color.Transparent;
            this.lblAngle.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblAngle.Location = new Point(846, 104);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new Size(90, 21);
            this.lblAngle.TabIndex = 120;
            this.lblAngle.Text = "重心弧度：";
            this.lblAngle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtAngle
            // 
            this.txtAngle.ButtonSymbol = 61761;
            this.txtAngle.Cursor = Cursors.IBeam;
            this.txtAngle.DecLength = 3;
            this.txtAngle.FillColor = Color.White;
            this.txtAngle.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtAngle.Location = new Point(940, 104);
            this.txtAngle.Margin = new Padding(1);
            this.txtAngle.Maximum = 2147483647D;
            this.txtAngle.Minimum = -2147483648D;
            this.txtAngle.MinimumSize = new Size(1, 1);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Padding = new Padding(5);
            this.txtAngle.Size = new Size(65, 29);
            this.txtAngle.TabIndex = 117;
            this.txtAngle.Text = "0.000";
            this.txtAngle.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtAngle.Type = UITextBox.UIEditType.Double;
            this.txtAngle.TextChanged += new System.EventHandler(this.txtAngle_TextChanged);
            // 
            // txtCol
            // 
            this.txtCol.ButtonSymbol = 61761;
            this.txtCol.Cursor = Cursors.IBeam;
            this.txtCol.DecLength = 3;
            this.txtCol.FillColor = Color.White;
            this.txtCol.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtCol.Location = new Point(940, 63);
            this.txtCol.Margin = new Padding(1);
            this.txtCol.Maximum = 2147483647D;
            this.txtCol.Minimum = -2147483648D;
            this.txtCol.MinimumSize = new Size(1, 1);
            this.txtCol.Name = "txtCol";
            this.txtCol.Padding = new Padding(5);
            this.txtCol.Size = new Size(65, 29);
            this.txtCol.TabIndex = 118;
            this.txtCol.Text = "0.000";
            this.txtCol.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtCol.Type = UITextBox.UIEditType.Double;
            this.txtCol.TextChanged += new System.EventHandler(this.txtCol_TextChanged);
            // 
            // txtRow
            // 
            this.txtRow.ButtonSymbol = 61761;
            this.txtRow.Cursor = Cursors.IBeam;
            this.txtRow.DecLength = 3;
            this.txtRow.FillColor = Color.White;
            this.txtRow.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtRow.Location = new Point(939, 22);
            this.txtRow.Margin = new Padding(1);
            this.txtRow.Maximum = 2147483647D;
            this.txtRow.Minimum = -2147483648D;
            this.txtRow.MinimumSize = new Size(1, 1);
            this.txtRow.Name = "txtRow";
            this.txtRow.Padding = new Padding(5);
            this.txtRow.Size = new Size(66, 29);
            this.txtRow.TabIndex = 119;
            this.txtRow.Text = "0.000";
            this.txtRow.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtRow.Type = UITextBox.UIEditType.Double;
            this.txtRow.TextChanged += new System.EventHandler(this.txtRow_TextChanged);
            // 
            // lblCol
            // 
            this.lblCol.AutoSize = true;
            this.lblCol.BackColor = Color.Transparent;
            this.lblCol.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblCol.Location = new Point(862, 63);
            this.lblCol.Name = "lblCol";
            this.lblCol.Size = new Size(74, 21);
            this.lblCol.TabIndex = 121;
            this.lblCol.Text = "重心列：";
            this.lblCol.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblRow
            // 
            this.lblRow.AutoSize = true;
            this.lblRow.BackColor = Color.Transparent;
            this.lblRow.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblRow.Location = new Point(862, 22);
            this.lblRow.Name = "lblRow";
            this.lblRow.Size = new Size(74, 21);
            this.lblRow.TabIndex = 122;
            this.lblRow.Text = "重心行：";
            this.lblRow.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // uiLabel6
            // 
            this.uiLabel6.AutoSize = true;
            this.uiLabel6.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiLabel6.Location = new Point(31, 1);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Size = new Size(58, 21);
            this.uiLabel6.TabIndex = 116;
            this.uiLabel6.Text = "工位：";
            this.uiLabel6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbPos
            // 
            this.cbPos.DataSource = null;
            this.cbPos.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbPos.FillColor = Color.White;
            this.cbPos.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.cbPos.Location = new Point(31, 30);
            this.cbPos.Margin = new Padding(4, 5, 4, 5);
            this.cbPos.MinimumSize = new Size(63, 0);
            this.cbPos.Name = "cbPos";
            this.cbPos.Padding = new Padding(0, 0, 30, 2);
            this.cbPos.Size = new Size(78, 29);
            this.cbPos.TabIndex = 115;
            this.cbPos.TextAlignment = ContentAlignment.MiddleLeft;
            this.cbPos.Watermark = "请选取图片通道";
            this.cbPos.SelectedIndexChanged += new System.EventHandler(this.cbPos_SelectedIndexChanged);
            // 
            // bnRect
            // 
            this.bnRect.Cursor = Cursors.Hand;
            this.bnRect.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.bnRect.ForeSelectedColor = Color.Empty;
            this.bnRect.Location = new Point(204, 67);
            this.bnRect.MinimumSize = new Size(1, 1);
            this.bnRect.Name = "bnRect";
            this.bnRect.RectSelectedColor = Color.Empty;
            this.bnRect.ShowFocusLine = true;
            this.bnRect.Size = new Size(131, 37);
            this.bnRect.StyleCustomMode = true;
            this.bnRect.TabIndex = 105;
            this.bnRect.Text = "选择模板范围";
            this.bnRect.Click += new System.EventHandler(this.bnRect_Click);
            // 
            // ckShowMode
            // 
            this.ckShowMode.Cursor = Cursors.Hand;
            this.ckShowMode.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.ckShowMode.Location = new Point(683, 20);
            this.ckShowMode.MinimumSize = new Size(1, 1);
            this.ckShowMode.Name = "ckShowMode";
            this.ckShowMode.Padding = new Padding(22, 0, 0, 0);
            this.ckShowMode.Size = new Size(150, 29);
            this.ckShowMode.TabIndex = 100;
            this.ckShowMode.Text = "显示测试结果";
            this.ckShowMode.CheckedChanged += new System.EventHandler(this.ckShowMode_CheckedChanged);
            // 
            // bnModelTest
            // 
            this.bnModelTest.Cursor = Cursors.Hand;
            this.bnModelTest.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.bnModelTest.ForeSelectedColor = Color.Empty;
            this.bnModelTest.Location = new Point(683, 108);
            this.bnModelTest.MinimumSize = new Size(1, 1);
            this.bnModelTest.Name = "bnModelTest";
            this.bnModelTest.RectSelectedColor = Color.Empty;
            this.bnModelTest.ShowFocusLine = true;
            this.bnModelTest.Size = new Size(131, 37);
            this.bnModelTest.StyleCustomMode = true;
            this.bnModelTest.TabIndex = 99;
            this.bnModelTest.Text = "选图测试定位";
            this.bnModelTest.Click += new System.EventHandler(this.bnModelTest_Click);
            // 
            // uiLine3
            // 
            this.uiLine3.Direction = UILine.LineDirection.Vertical;
            this.uiLine3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiLine3.Location = new Point(659, 1);
            this.uiLine3.MinimumSize = new Size(2, 2);
            this.uiLine3.Name = "uiLine3";
            this.uiLine3.Size = new Size(15, 156);
            this.uiLine3.TabIndex = 98;
            this.uiLine3.Text = "uiLine1";
            // 
            // uiLine1
            // 
            this.uiLine1.Direction = UILine.LineDirection.Vertical;
            this.uiLine1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiLine1.Location = new Point(127, 1);
            this.uiLine1.MinimumSize = new Size(2, 2);
            this.uiLine1.Name = "uiLine1";
            this.uiLine1.Size = new Size(15, 156);
            this.uiLine1.TabIndex = 95;
            this.uiLine1.Text = "uiLine1";
            // 
            // cbChannels
            // 
            this.cbChannels.DataSource = null;
            this.cbChannels.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbChannels.FillColor = Color.White;
            this.cbChannels.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.cbChannels.Location = new Point(244, 14);
            this.cbChannels.Margin = new Padding(4, 5, 4, 5);
            this.cbChannels.MinimumSize = new Size(63, 0);
            this.cbChannels.Name = "cbChannels";
            this.cbChannels.Padding = new Padding(0, 0, 30, 2);
            this.cbChannels.Size = new Size(78, 29);
            this.cbChannels.TabIndex = 90;
            this.cbChannels.TextAlignment = ContentAlignment.MiddleLeft;
            this.cbChannels.Watermark = "请选取图片通道";
            this.cbChannels.SelectedIndexChanged += new System.EventHandler(this.cbChannels_SelectedIndexChanged);
            // 
            // lblChannelsCount
            // 
            this.lblChannelsCount.AutoSize = true;
            this.lblChannelsCount.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblChannelsCount.Location = new Point(147, 16);
            this.lblChannelsCount.Name = "lblChannelsCount";
            this.lblChannelsCount.Size = new Size(90, 21);
            this.lblChannelsCount.TabIndex = 89;
            this.lblChannelsCount.Text = "图片通道：";
            this.lblChannelsCount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // bnSave
            // 
            this.bnSave.Cursor = Cursors.Hand;
            this.bnSave.FillColor = Color.FromArgb(220, 155, 40);
            this.bnSave.FillHoverColor = Color.FromArgb(223, 174, 86);
            this.bnSave.FillPressColor = Color.FromArgb(192, 137, 43);
            this.bnSave.FillSelectedColor = Color.FromArgb(192, 137, 43);
            this.bnSave.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.bnSave.Location = new Point(204, 110);
            this.bnSave.MinimumSize = new Size(1, 1);
            this.bnSave.Name = "bnSave";
            this.bnSave.RectColor = Color.FromArgb(220, 155, 40);
            this.bnSave.RectHoverColor = Color.FromArgb(223, 174, 86);
            this.bnSave.RectPressColor = Color.FromArgb(192, 137, 43);
            this.bnSave.RectSelectedColor = Color.FromArgb(192, 137, 43);
            this.bnSave.ShowFocusLine = true;
            this.bnSave.Size = new Size(131, 37);
            this.bnSave.Style = UIStyle.Orange;
            this.bnSave.StyleCustomMode = true;
            this.bnSave.TabIndex = 87;
            this.bnSave.Text = "保存参数";
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // bnSaveModel
            // 
            this.bnSaveModel.Cursor = Cursors.Hand;
            this.bnSaveModel.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.bnSaveModel.ForeSelectedColor = Color.Empty;
            this.bnSaveModel.Location = new Point(491, 110);
            this.bnSaveModel.MinimumSize = new Size(1, 1);
            this.bnSaveModel.Name = "bnSaveModel";
            this.bnSaveModel.RectSelectedColor = Color.Empty;
            this.bnSaveModel.ShowFocusLine = true;
            this.bnSaveModel.Size = new Size(118, 37);
            this.bnSaveModel.StyleCustomMode = true;
            this.bnSaveModel.TabIndex = 86;
            this.bnSaveModel.Text = "保存模板";
            this.bnSaveModel.Click += new System.EventHandler(this.bnSaveModel_Click);
            // 
            // rdCanny
            // 
            this.rdCanny.Cursor = Cursors.Hand;
            this.rdCanny.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.rdCanny.Location = new Point(491, 67);
            this.rdCanny.MinimumSize = new Size(1, 1);
            this.rdCanny.Name = "rdCanny";
            this.rdCanny.Padding = new Padding(22, 0, 0, 0);
            this.rdCanny.Size = new Size(162, 29);
            this.rdCanny.TabIndex = 84;
            this.rdCanny.Text = "极性模板";
            // 
            // rdContour
            // 
            this.rdContour.Checked = true;
            this.rdContour.Cursor = Cursors.Hand;
            this.rdContour.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.rdContour.Location = new Point(491, 20);
            this.rdContour.MinimumSize = new Size(1, 1);
            this.rdContour.Name = "rdContour";
            this.rdContour.Padding = new Padding(22, 0, 0, 0);
            this.rdContour.Size = new Size(162, 29);
            this.rdContour.TabIndex = 85;
            this.rdContour.Text = "阈值模板";
            this.rdContour.CheckedChanged += new System.EventHandler(this.rdContour_CheckedChanged);
            // 
            // bnImage
            // 
            this.bnImage.Cursor = Cursors.Hand;
            this.bnImage.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.bnImage.ForeSelectedColor = Color.Empty;
            this.bnImage.Location = new Point(31, 88);
            this.bnImage.MinimumSize = new Size(1, 1);
            this.bnImage.Name = "bnImage";
            this.bnImage.RectSelectedColor = Color.Empty;
            this.bnImage.ShowFocusLine = true;
            this.bnImage.Size = new Size(94, 37);
            this.bnImage.StyleCustomMode = true;
            this.bnImage.TabIndex = 38;
            this.bnImage.Text = "选取照片";
            this.bnImage.Click += new System.EventHandler(this.bnImage_Click);
            // 
            // uiTabSeg
            // 
            this.uiTabSeg.Controls.Add(this.tabPage1);
            this.uiTabSeg.Controls.Add(this.tabPage10);
            this.uiTabSeg.Dock = DockStyle.Fill;
            this.uiTabSeg.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.uiTabSeg.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiTabSeg.ItemSize = new Size(0, 1);
            this.uiTabSeg.Location = new Point(1491, 1);
            this.uiTabSeg.MainPage = "";
            this.uiTabSeg.Margin = new Padding(1);
            this.uiTabSeg.MenuStyle = UIMenuStyle.Custom;
            this.uiTabSeg.Name = "uiTabSeg";
            this.uiTabSeg.SelectedIndex = 0;
            this.uiTabSeg.Size = new Size(298, 158);
            this.uiTabSeg.SizeMode = TabSizeMode.Fixed;
            this.uiTabSeg.TabIndex = 39;
            this.uiTabSeg.TabUnSelectedForeColor = Color.FromArgb(240, 240, 240);
            this.uiTabSeg.TabVisible = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ckAllCheck1);
            this.tabPage1.Controls.Add(this.bnClearAddProcRegion);
            this.tabPage1.Controls.Add(this.bnAddProcRegion);
            this.tabPage1.Controls.Add(this.txtThreUp);
            this.tabPage1.Controls.Add(this.txtThreDown);
            this.tabPage1.Controls.Add(this.lblThreDown);
            this.tabPage1.Controls.Add(this.lblThreUp);
            this.tabPage1.Location = new Point(0, 0);
            this.tabPage1.Margin = new Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(298, 158);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "阈值";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ckAllCheck1
            // 
            this.ckAllCheck1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.ckAllCheck1.Location = new Point(204, 122);
            this.ckAllCheck1.MinimumSize = new Size(1, 1);
            this.ckAllCheck1.Name = "ckAllCheck1";
            this.ckAllCheck1.Padding = new Padding(22, 0, 0, 0);
            this.ckAllCheck1.Size = new Size(57, 25);
            this.ckAllCheck1.TabIndex = 111;
            this.ckAllCheck1.Text = "全选";
            this.ckAllCheck1.CheckedChanged += new System.EventHandler(this.ckAllCheck_CheckedChanged);
            // 
            // bnClearAddProcRegion
            // 
            this.bnClearAddProcRegion.Cursor = Cursors.Hand;
            this.bnClearAddProcRegion.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.bnClearAddProcRegion.ForeSelectedColor = Color.Empty;
            this.bnClearAddProcRegion.Location = new Point(22, 120);
            this.bnClearAddProcRegion.MinimumSize = new Size(1, 1);
            this.bnClearAddProcRegion.Name = "bnClearAddProcRegion";
            this.bnClearAddProcRegion.RectSelectedColor = Color.Empty;
            this.bnClearAddProcRegion.ShowFocusLine = true;
            this.bnClearAddProcRegion.Size = new Size(119, 30);
            this.bnClearAddProcRegion.StyleCustomMode = true;
            this.bnClearAddProcRegion.TabIndex = 107;
            this.bnClearAddProcRegion.Text = "清除加入列表";
            this.bnClearAddProcRegion.Click += new System.EventHandler(this.bnClearAddProcRegion_Click);
            // 
            // bnAddProcRegion
            // 
            this.bnAddProcRegion.Cursor = Cursors.Hand;
            this.bnAddProcRegion.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.bnAddProcRegion.ForeSelectedColor = Color.Empty;
            this.bnAddProcRegion.Location = new Point(22, 86);
            this.bnAddProcRegion.MinimumSize = new Size(1, 1);
            this.bnAddProcRegion.Name = "bnAddProcRegion";
            this.bnAddProcRegion.RectSelectedColor = Color.Empty;
            this.bnAddProcRegion.ShowFocusLine = true;
            this.bnAddProcRegion.Size = new Size(119, 30);
            this.bnAddProcRegion.StyleCustomMode = true;
            this.bnAddProcRegion.TabIndex = 106;
            this.bnAddProcRegion.Text = "加入列表";
            this.bnAddProcRegion.Click += new System.EventHandler(this.bnAddProcRegion_Click);
            // 
            // txtThreUp
            // 
            this.txtThreUp.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtThreUp.Location = new Point(99, 51);
            this.txtThreUp.Margin = new Padding(4, 5, 4, 5);
            this.txtThreUp.Maximum = 255;
            this.txtThreUp.Minimum = 1;
            this.txtThreUp.MinimumSize = new Size(100, 0);
            this.txtThreUp.Name = "txtThreUp";
            this.txtThreUp.Size = new Size(100, 27);
            this.txtThreUp.TabIndex = 41;
            this.txtThreUp.Text = "uiIntegerUpDown2";
            this.txtThreUp.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // txtThreDown
            // 
            this.txtThreDown.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtThreDown.Location = new Point(99, 14);
            this.txtThreDown.Margin = new Padding(4, 5, 4, 5);
            this.txtThreDown.Maximum = 255;
            this.txtThreDown.Minimum = 1;
            this.txtThreDown.MinimumSize = new Size(100, 0);
            this.txtThreDown.Name = "txtThreDown";
            this.txtThreDown.Size = new Size(100, 27);
            this.txtThreDown.TabIndex = 39;
            this.txtThreDown.Text = "uiIntegerUpDown1";
            this.txtThreDown.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // lblThreDown
            // 
            this.lblThreDown.AutoSize = true;
            this.lblThreDown.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblThreDown.Location = new Point(11, 17);
            this.lblThreDown.Name = "lblThreDown";
            this.lblThreDown.Size = new Size(90, 21);
            this.lblThreDown.TabIndex = 8;
            this.lblThreDown.Text = "灰度下限：";
            this.lblThreDown.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblThreUp
            // 
            this.lblThreUp.AutoSize = true;
            this.lblThreUp.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblThreUp.Location = new Point(11, 51);
            this.lblThreUp.Name = "lblThreUp";
            this.lblThreUp.Size = new Size(90, 21);
            this.lblThreUp.TabIndex = 40;
            this.lblThreUp.Text = "灰度上限：";
            this.lblThreUp.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.ckAllCheck2);
            this.tabPage10.Controls.Add(this.bnClearAddProcXLD);
            this.tabPage10.Controls.Add(this.bnAddProcXLD);
            this.tabPage10.Controls.Add(this.txtCannyAlpha);
            this.tabPage10.Controls.Add(this.uiLabel15);
            this.tabPage10.Controls.Add(this.CannyHigh);
            this.tabPage10.Controls.Add(this.CannyLow);
            this.tabPage10.Controls.Add(this.uiLabel13);
            this.tabPage10.Controls.Add(this.uiLabel14);
            this.tabPage10.Location = new Point(0, 40);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Size = new Size(200, 60);
            this.tabPage10.TabIndex = 3;
            this.tabPage10.Text = "极性";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // ckAllCheck2
            // 
            this.ckAllCheck2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.ckAllCheck2.Location = new Point(176, 128);
            this.ckAllCheck2.MinimumSize = new Size(1, 1);
            this.ckAllCheck2.Name = "ckAllCheck2";
            this.ckAllCheck2.Padding = new Padding(22, 0, 0, 0);
            this.ckAllCheck2.Size = new Size(57, 25);
            this.ckAllCheck2.TabIndex = 110;
            this.ckAllCheck2.Text = "全选";
            this.ckAllCheck2.CheckedChanged += new System.EventHandler(this.ckAllCheck_CheckedChanged);
            // 
            // bnClearAddProcXLD
            // 
            this.bnClearAddProcXLD.Cursor = Cursors.Hand;
            this.bnClearAddProcXLD.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.bnClearAddProcXLD.ForeSelectedColor = Color.Empty;
            this.bnClearAddProcXLD.Location = new Point(176, 86);
            this.bnClearAddProcXLD.MinimumSize = new Size(1, 1);
            this.bnClearAddProcXLD.Name = "bnClearAddProcXLD";
            this.bnClearAddProcXLD.RectSelectedColor = Color.Empty;
            this.bnClearAddProcXLD.ShowFocusLine = true;
            this.bnClearAddProcXLD.Size = new Size(119, 30);
            this.bnClearAddProcXLD.StyleCustomMode = true;
            this.bnClearAddProcXLD.TabIndex = 108;
            this.bnClearAddProcXLD.Text = "清除加入列表";
            this.bnClearAddProcXLD.Click += new System.EventHandler(this.bnClearAddProcXLD_Click);
            // 
            // bnAddProcXLD
            // 
            this.bnAddProcXLD.Cursor = Cursors.Hand;
            this.bnAddProcXLD.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.bnAddProcXLD.ForeSelectedColor = Color.Empty;
            this.bnAddProcXLD.Location = new Point(194, 48);
            this.bnAddProcXLD.MinimumSize = new Size(1, 1);
            this.bnAddProcXLD.Name = "bnAddProcXLD";
            this.bnAddProcXLD.RectSelectedColor = Color.Empty;
            this.bnAddProcXLD.ShowFocusLine = true;
            this.bnAddProcXLD.Size = new Size(101, 30);
            this.bnAddProcXLD.StyleCustomMode = true;
            this.bnAddProcXLD.TabIndex = 107;
            this.bnAddProcXLD.Text = "加入列表";
            this.bnAddProcXLD.Click += new System.EventHandler(this.bnAddProcXLD_Click);
            // 
            // txtCannyAlpha
            // 
            this.txtCannyAlpha.ButtonSymbol = 61761;
            this.txtCannyAlpha.Cursor = Cursors.IBeam;
            this.txtCannyAlpha.DoubleValue = 1D;
            this.txtCannyAlpha.FillColor = Color.White;
            this.txtCannyAlpha.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtCannyAlpha.Location = new Point(109, 88);
            this.txtCannyAlpha.Margin = new Padding(4, 5, 4, 5);
            this.txtCannyAlpha.Maximum = 1D;
            this.txtCannyAlpha.Minimum = 0.5D;
            this.txtCannyAlpha.MinimumSize = new Size(1, 1);
            this.txtCannyAlpha.Name = "txtCannyAlpha";
            this.txtCannyAlpha.Padding = new Padding(5);
            this.txtCannyAlpha.Size = new Size(55, 29);
            this.txtCannyAlpha.TabIndex = 80;
            this.txtCannyAlpha.Text = "1.00";
            this.txtCannyAlpha.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtCannyAlpha.Type = UITextBox.UIEditType.Double;
            // 
            // uiLabel15
            // 
            this.uiLabel15.AutoSize = true;
            this.uiLabel15.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiLabel15.Location = new Point(0, 93);
            this.uiLabel15.Name = "uiLabel15";
            this.uiLabel15.Size = new Size(102, 21);
            this.uiLabel15.TabIndex = 81;
            this.uiLabel15.Text = "平滑Alpha：";
            this.uiLabel15.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CannyHigh
            // 
            this.CannyHigh.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.CannyHigh.Location = new Point(86, 51);
            this.CannyHigh.Margin = new Padding(4, 5, 4, 5);
            this.CannyHigh.Maximum = 255;
            this.CannyHigh.Minimum = 1;
            this.CannyHigh.MinimumSize = new Size(100, 0);
            this.CannyHigh.Name = "CannyHigh";
            this.CannyHigh.Size = new Size(100, 27);
            this.CannyHigh.TabIndex = 45;
            this.CannyHigh.Text = "uiIntegerUpDown2";
            this.CannyHigh.TextAlignment = ContentAlignment.MiddleCenter;
            this.CannyHigh.Value = 40;
            // 
            // CannyLow
            // 
            this.CannyLow.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.CannyLow.Location = new Point(86, 14);
            this.CannyLow.Margin = new Padding(4, 5, 4, 5);
            this.CannyLow.Maximum = 255;
            this.CannyLow.Minimum = 1;
            this.CannyLow.MinimumSize = new Size(100, 0);
            this.CannyLow.Name = "CannyLow";
            this.CannyLow.Size = new Size(100, 27);
            this.CannyLow.TabIndex = 43;
            this.CannyLow.Text = "uiIntegerUpDown1";
            this.CannyLow.TextAlignment = ContentAlignment.MiddleCenter;
            this.CannyLow.Value = 20;
            // 
            // uiLabel13
            // 
            this.uiLabel13.AutoSize = true;
            this.uiLabel13.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiLabel13.Location = new Point(3, 17);
            this.uiLabel13.Name = "uiLabel13";
            this.uiLabel13.Size = new Size(90, 21);
            this.uiLabel13.TabIndex = 42;
            this.uiLabel13.Text = "滞后下限：";
            this.uiLabel13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // uiLabel14
            // 
            this.uiLabel14.AutoSize = true;
            this.uiLabel14.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiLabel14.Location = new Point(3, 51);
            this.uiLabel14.Name = "uiLabel14";
            this.uiLabel14.Size = new Size(90, 21);
            this.uiLabel14.TabIndex = 44;
            this.uiLabel14.Text = "滞后上限：";
            this.uiLabel14.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutRight
            // 
            this.tableLayoutRight.ColumnCount = 1;
            this.tableLayoutRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutRight.Controls.Add(this.tvProcRegions, 0, 0);
            this.tableLayoutRight.Controls.Add(this.uiTabControl2, 0, 1);
            this.tableLayoutRight.Location = new Point(1490, 160);
            this.tableLayoutRight.Margin = new Padding(0);
            this.tableLayoutRight.Name = "tableLayoutRight";
            this.tableLayoutRight.RowCount = 2;
            this.tableLayoutRight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 280F));
            this.tableLayoutRight.Size = new Size(300, 633);
            this.tableLayoutRight.TabIndex = 43;
            // 
            // tvProcRegions
            // 
            this.tvProcRegions.BackColor = Color.White;
            this.tvProcRegions.CheckBoxes = true;
            this.tvProcRegions.Dock = DockStyle.Fill;
            this.tvProcRegions.FillColor = Color.White;
            this.tvProcRegions.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.tvProcRegions.Location = new Point(1, 1);
            this.tvProcRegions.Margin = new Padding(1);
            this.tvProcRegions.MinimumSize = new Size(1, 1);
            this.tvProcRegions.Name = "tvProcRegions";
            treeNode1.Name = "节点2";
            treeNode1.Text = "节点2";
            treeNode2.Name = "节点3";
            treeNode2.Text = "节点3";
            treeNode3.Name = "节点0";
            treeNode3.Text = "节点0";
            treeNode4.Name = "节点1";
            treeNode4.Text = "节点1";
            this.tvProcRegions.Nodes.AddRange(new TreeNode[] { treeNode3, treeNode4 });
            this.tvProcRegions.SelectedNode = null;
            this.tvProcRegions.ShowLines = true;
            this.tvProcRegions.Size = new Size(298, 351);
            this.tvProcRegions.Style = UIStyle.Custom;
            this.tvProcRegions.TabIndex = 42;
            this.tvProcRegions.Text = null;
            this.tvProcRegions.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // uiTabControl2
            // 
            this.uiTabControl2.Controls.Add(this.tabPage2);
            this.uiTabControl2.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.uiTabControl2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiTabControl2.ItemSize = new Size(80, 40);
            this.uiTabControl2.Location = new Point(1, 354);
            this.uiTabControl2.MainPage = "";
            this.uiTabControl2.Margin = new Padding(1);
            this.uiTabControl2.MenuStyle = UIMenuStyle.Custom;
            this.uiTabControl2.Name = "uiTabControl2";
            this.uiTabControl2.SelectedIndex = 0;
            this.uiTabControl2.Size = new Size(298, 278);
            this.uiTabControl2.SizeMode = TabSizeMode.Fixed;
            this.uiTabControl2.TabIndex = 41;
            this.uiTabControl2.TabUnSelectedForeColor = Color.FromArgb(240, 240, 240);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.proGrid1);
            this.tabPage2.Location = new Point(0, 40);
            this.tabPage2.Margin = new Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(298, 238);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "Chip定位";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // proGrid1
            // 
            this.proGrid1.Dock = DockStyle.Fill;
            this.proGrid1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.proGrid1.HelpBackColor = Color.FromArgb(235, 243, 255);
            this.proGrid1.LineColor = Color.FromArgb(80, 160, 255);
            this.proGrid1.Location = new Point(0, 0);
            this.proGrid1.Margin = new Padding(1);
            this.proGrid1.Name = "proGrid1";
            this.proGrid1.PropertySort = PropertySort.Categorized;
            this.proGrid1.Size = new Size(298, 238);
            this.proGrid1.TabIndex = 40;
            this.proGrid1.ToolbarVisible = false;
            this.proGrid1.ViewBackColor = Color.FromArgb(235, 243, 255);
            this.proGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(this.proGrid1_PropertyValueChanged);
            // 
            // tt
            // 
            this.tt.BackColor = Color.FromArgb(54, 54, 54);
            this.tt.ForeColor = Color.FromArgb(239, 239, 239);
            this.tt.OwnerDraw = true;
            // 
            // uiButton1
            // 
            this.uiButton1.Cursor = Cursors.Hand;
            this.uiButton1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.uiButton1.ForeSelectedColor = Color.Empty;
            this.uiButton1.Location = new Point(683, 65);
            this.uiButton1.MinimumSize = new Size(1, 1);
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.RectSelectedColor = Color.Empty;
            this.uiButton1.ShowFocusLine = true;
            this.uiButton1.Size = new Size(131, 37);
            this.uiButton1.StyleCustomMode = true;
            this.uiButton1.TabIndex = 133;
            this.uiButton1.Text = "选择定位范围";
            this.uiButton1.Click += new System.EventHandler(this.uiButton1_Click);
            // 
            // PanelChipSet
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.uiPanel1);
            this.Margin = new Padding(4);
            this.Name = "PanelChipSet";
            this.Size = new Size(1790, 1123);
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
            this.ResumeLayout(false);

        }

        #endregion

        private UIPanel uiPanel1;
        private TableLayoutPanel tableLayoutAll;
        private UIPanel pnUp;
        private UIButton bnImage;
        private UIRadioButton rdCanny;
        private UIRadioButton rdContour;
        private UIButton bnSave;
        private UIButton bnSaveModel;
        private UIComboBox cbChannels;
        private UILabel lblChannelsCount;
        private UILine uiLine1;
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
        private UITreeView tvProcRegions;
        private UIButton bnRect;
        private UIButton bnClearAddProcRegion;
        private UIButton bnAddProcRegion;
        private UIButton bnClearAddProcXLD;
        private UIButton bnAddProcXLD;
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
        private UITextBox txtColCount;
        private UITextBox txtRowCount;
        private UILabel uiLabel1;
        private UILabel uiLabel2;
        private UITextBox uiTextBox1;
        private UITextBox uiTextBox2;
        private UILabel uiLabel3;
        private UILabel uiLabel4;
        private UITextBox txtHeight;
        private UITextBox txtWidth;
        private UIComboBox cbSpace;
        private UILabel uiLabel5;
        private UIButton uiButton1;
    }
}
