namespace Sense.Algorithm.Chip.UI
{
    partial class FLDModel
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("节点2");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("节点3");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("节点0", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("节点1");
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnUp = new Sunny.UI.UIPanel();
            this.bnCropImg = new Sunny.UI.UIButton();
            this.bnReadImg = new Sunny.UI.UIButton();
            this.bnDeleteModel = new Sunny.UI.UIButton();
            this.bnAddModel = new Sunny.UI.UIButton();
            this.cbModels = new Sunny.UI.UIComboBox();
            this.lblChannelsCount = new Sunny.UI.UILabel();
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
            this.bnCheckParam = new Sunny.UI.UIButton();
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
            this.pnUp.Controls.Add(this.bnCheckParam);
            this.pnUp.Controls.Add(this.bnCropImg);
            this.pnUp.Controls.Add(this.bnReadImg);
            this.pnUp.Controls.Add(this.bnDeleteModel);
            this.pnUp.Controls.Add(this.bnAddModel);
            this.pnUp.Controls.Add(this.cbModels);
            this.pnUp.Controls.Add(this.lblChannelsCount);
            this.pnUp.Controls.Add(this.bnSaveModel);
            this.pnUp.Controls.Add(this.tvProcRegions);
            this.pnUp.Controls.Add(this.uiPanel1);
            this.pnUp.Controls.Add(this.uiPanel2);
            this.pnUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnUp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.pnUp.Location = new System.Drawing.Point(725, 1);
            this.pnUp.Margin = new System.Windows.Forms.Padding(1);
            this.pnUp.MinimumSize = new System.Drawing.Size(1, 1);
            this.pnUp.Name = "pnUp";
            this.pnUp.Size = new System.Drawing.Size(405, 608);
            this.pnUp.TabIndex = 1;
            this.pnUp.Text = null;
            this.pnUp.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnCropImg
            // 
            this.bnCropImg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnCropImg.Enabled = false;
            this.bnCropImg.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnCropImg.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnCropImg.Location = new System.Drawing.Point(31, 318);
            this.bnCropImg.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnCropImg.Name = "bnCropImg";
            this.bnCropImg.RectSelectedColor = System.Drawing.Color.Empty;
            this.bnCropImg.ShowFocusLine = true;
            this.bnCropImg.Size = new System.Drawing.Size(91, 35);
            this.bnCropImg.StyleCustomMode = true;
            this.bnCropImg.TabIndex = 132;
            this.bnCropImg.Text = "扣取小料";
            this.bnCropImg.Click += new System.EventHandler(this.bnCropImg_Click);
            // 
            // bnReadImg
            // 
            this.bnReadImg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnReadImg.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnReadImg.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnReadImg.Location = new System.Drawing.Point(31, 266);
            this.bnReadImg.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnReadImg.Name = "bnReadImg";
            this.bnReadImg.RectSelectedColor = System.Drawing.Color.Empty;
            this.bnReadImg.ShowFocusLine = true;
            this.bnReadImg.Size = new System.Drawing.Size(91, 35);
            this.bnReadImg.StyleCustomMode = true;
            this.bnReadImg.TabIndex = 131;
            this.bnReadImg.Text = "读取图片";
            this.bnReadImg.Click += new System.EventHandler(this.bnReadImg_Click);
            // 
            // bnDeleteModel
            // 
            this.bnDeleteModel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnDeleteModel.FillColor = System.Drawing.Color.FromArgb(230, 80, 80);
            this.bnDeleteModel.FillHoverColor = System.Drawing.Color.FromArgb(232, 127, 128);
            this.bnDeleteModel.FillPressColor = System.Drawing.Color.FromArgb(202, 87, 89);
            this.bnDeleteModel.FillSelectedColor = System.Drawing.Color.FromArgb(202, 87, 89);
            this.bnDeleteModel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnDeleteModel.Location = new System.Drawing.Point(31, 519);
            this.bnDeleteModel.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnDeleteModel.Name = "bnDeleteModel";
            this.bnDeleteModel.RectColor = System.Drawing.Color.FromArgb(230, 80, 80);
            this.bnDeleteModel.RectHoverColor = System.Drawing.Color.FromArgb(232, 127, 128);
            this.bnDeleteModel.RectPressColor = System.Drawing.Color.FromArgb(202, 87, 89);
            this.bnDeleteModel.RectSelectedColor = System.Drawing.Color.FromArgb(202, 87, 89);
            this.bnDeleteModel.ShowFocusLine = true;
            this.bnDeleteModel.Size = new System.Drawing.Size(118, 37);
            this.bnDeleteModel.Style = Sunny.UI.UIStyle.Red;
            this.bnDeleteModel.StyleCustomMode = true;
            this.bnDeleteModel.TabIndex = 130;
            this.bnDeleteModel.Text = "删除模板";
            this.bnDeleteModel.Click += new System.EventHandler(this.bnDeleteModel_Click);
            // 
            // bnAddModel
            // 
            this.bnAddModel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnAddModel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnAddModel.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnAddModel.Location = new System.Drawing.Point(31, 476);
            this.bnAddModel.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnAddModel.Name = "bnAddModel";
            this.bnAddModel.RectSelectedColor = System.Drawing.Color.Empty;
            this.bnAddModel.ShowFocusLine = true;
            this.bnAddModel.Size = new System.Drawing.Size(118, 37);
            this.bnAddModel.StyleCustomMode = true;
            this.bnAddModel.TabIndex = 119;
            this.bnAddModel.Text = "新增模板";
            this.bnAddModel.Click += new System.EventHandler(this.bnAddModel_Click);
            // 
            // cbModels
            // 
            this.cbModels.DataSource = null;
            this.cbModels.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbModels.FillColor = System.Drawing.Color.White;
            this.cbModels.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cbModels.Items.AddRange(new object[] {
            "模板1-1",
            "模板2-1"});
            this.cbModels.Location = new System.Drawing.Point(31, 396);
            this.cbModels.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbModels.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbModels.Name = "cbModels";
            this.cbModels.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbModels.Size = new System.Drawing.Size(118, 29);
            this.cbModels.TabIndex = 121;
            this.cbModels.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbModels.Watermark = "请选取模板序号";
            // 
            // lblChannelsCount
            // 
            this.lblChannelsCount.AutoSize = true;
            this.lblChannelsCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblChannelsCount.Location = new System.Drawing.Point(27, 370);
            this.lblChannelsCount.Name = "lblChannelsCount";
            this.lblChannelsCount.Size = new System.Drawing.Size(90, 21);
            this.lblChannelsCount.TabIndex = 120;
            this.lblChannelsCount.Text = "模板序号：";
            this.lblChannelsCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bnSaveModel
            // 
            this.bnSaveModel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnSaveModel.Enabled = false;
            this.bnSaveModel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnSaveModel.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnSaveModel.Location = new System.Drawing.Point(31, 433);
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
            this.tvProcRegions.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.tvProcRegions.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode4});
            this.tvProcRegions.SelectedNode = null;
            this.tvProcRegions.ShowLines = true;
            this.tvProcRegions.Size = new System.Drawing.Size(221, 337);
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
            this.uiPanel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.bnReduceRegion.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.rbAdd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.rbSub.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.txtReduceCircleRadius.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.ckRect.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.uiPanel2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.CannyLow.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.txtMinLength.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.CannyHigh.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.txtCannyAlpha.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.ckUnion.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.uiLabel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.uiLabel14.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.uiLabel13.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.bnClearAddProcXLD.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.bnAddProcXLD.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            this.uiLabel15.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.uiLabel15.Location = new System.Drawing.Point(15, 132);
            this.uiLabel15.Name = "uiLabel15";
            this.uiLabel15.Size = new System.Drawing.Size(102, 21);
            this.uiLabel15.TabIndex = 113;
            this.uiLabel15.Text = "平滑Alpha：";
            this.uiLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnCheckParam
            // 
            this.bnCheckParam.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnCheckParam.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnCheckParam.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnCheckParam.Location = new System.Drawing.Point(31, 564);
            this.bnCheckParam.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnCheckParam.Name = "bnCheckParam";
            this.bnCheckParam.RectSelectedColor = System.Drawing.Color.Empty;
            this.bnCheckParam.ShowFocusLine = true;
            this.bnCheckParam.Size = new System.Drawing.Size(118, 35);
            this.bnCheckParam.StyleCustomMode = true;
            this.bnCheckParam.TabIndex = 133;
            this.bnCheckParam.Text = "检查存参";
            this.bnCheckParam.Click += new System.EventHandler(this.bnCheckParam_Click);
            // 
            // FLDModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1131, 645);
            this.Controls.Add(this.tableLayoutMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FLDModel";
            this.Text = "LD偏移模板制作";
            this.tableLayoutMain.ResumeLayout(false);
            this.pnUp.ResumeLayout(false);
            this.pnUp.PerformLayout();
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
        private Sunny.UI.UIComboBox cbModels;
        private Sunny.UI.UILabel lblChannelsCount;
        private Sunny.UI.UIButton bnDeleteModel;
        private Sunny.UI.UIButton bnAddModel;
        private Sunny.UI.UIButton bnReadImg;
        private Sunny.UI.UIButton bnCropImg;
        private Sunny.UI.UIButton bnCheckParam;
    }
}
