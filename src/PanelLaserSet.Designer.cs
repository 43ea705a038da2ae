namespace Sense.Algorithm.Chip
{
    partial class PanelLaserSet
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
            components = new System.ComponentModel.Container();
            uiPanel1 = new Sunny.UI.UIPanel();
            tableLayoutAll = new System.Windows.Forms.TableLayoutPanel();
            pnUp = new Sunny.UI.UIPanel();
            groupOffset = new Sunny.UI.UIGroupBox();
            uiIntegerUpDown1 = new Sunny.UI.UIIntegerUpDown();
            uiLabel1 = new Sunny.UI.UILabel();
            txtAreaNumX = new Sunny.UI.UIIntegerUpDown();
            lblAreaNumX = new Sunny.UI.UILabel();
            groupMark = new Sunny.UI.UIGroupBox();
            bnLaserRect = new Sunny.UI.UIButton();
            bnLaser = new Sunny.UI.UIButton();
            bnTestLaser = new Sunny.UI.UIButton();
            gpRotate = new Sunny.UI.UIGroupBox();
            bnRotateRoiRight = new Sunny.UI.UIButton();
            bnRotateRoiLeft = new Sunny.UI.UIButton();
            bnSaveRotate = new Sunny.UI.UIButton();
            bnRotateModelROI = new Sunny.UI.UIButton();
            bnTestRotate = new Sunny.UI.UIButton();
            ckShowMode = new Sunny.UI.UICheckBox();
            bnModelTest = new Sunny.UI.UIButton();
            bnSave = new Sunny.UI.UIButton();
            bnImage = new Sunny.UI.UIButton();
            tt = new Sunny.UI.UIToolTip(components);
            uiPanel1.SuspendLayout();
            tableLayoutAll.SuspendLayout();
            pnUp.SuspendLayout();
            groupOffset.SuspendLayout();
            groupMark.SuspendLayout();
            gpRotate.SuspendLayout();
            SuspendLayout();
            // 
            // uiPanel1
            // 
            uiPanel1.Controls.Add(tableLayoutAll);
            uiPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            uiPanel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            uiPanel1.Location = new System.Drawing.Point(0, 0);
            uiPanel1.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            uiPanel1.MinimumSize = new System.Drawing.Size(1, 1);
            uiPanel1.Name = "uiPanel1";
            uiPanel1.Size = new System.Drawing.Size(1790, 1123);
            uiPanel1.Style = Sunny.UI.UIStyle.Custom;
            uiPanel1.TabIndex = 0;
            uiPanel1.Text = null;
            uiPanel1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutAll
            // 
            tableLayoutAll.ColumnCount = 1;
            tableLayoutAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutAll.Controls.Add(pnUp, 0, 0);
            tableLayoutAll.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutAll.Location = new System.Drawing.Point(0, 0);
            tableLayoutAll.Margin = new System.Windows.Forms.Padding(1);
            tableLayoutAll.Name = "tableLayoutAll";
            tableLayoutAll.RowCount = 2;
            tableLayoutAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            tableLayoutAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutAll.Size = new System.Drawing.Size(1790, 1123);
            tableLayoutAll.TabIndex = 0;
            // 
            // pnUp
            // 
            pnUp.Controls.Add(groupOffset);
            pnUp.Controls.Add(groupMark);
            pnUp.Controls.Add(gpRotate);
            pnUp.Controls.Add(ckShowMode);
            pnUp.Controls.Add(bnModelTest);
            pnUp.Controls.Add(bnSave);
            pnUp.Controls.Add(bnImage);
            pnUp.Dock = System.Windows.Forms.DockStyle.Fill;
            pnUp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            pnUp.Location = new System.Drawing.Point(1, 1);
            pnUp.Margin = new System.Windows.Forms.Padding(1);
            pnUp.MinimumSize = new System.Drawing.Size(1, 1);
            pnUp.Name = "pnUp";
            pnUp.Size = new System.Drawing.Size(1788, 158);
            pnUp.TabIndex = 0;
            pnUp.Text = null;
            pnUp.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupOffset
            // 
            groupOffset.Controls.Add(uiIntegerUpDown1);
            groupOffset.Controls.Add(uiLabel1);
            groupOffset.Controls.Add(txtAreaNumX);
            groupOffset.Controls.Add(lblAreaNumX);
            groupOffset.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            groupOffset.Location = new System.Drawing.Point(888, 5);
            groupOffset.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            groupOffset.MinimumSize = new System.Drawing.Size(1, 1);
            groupOffset.Name = "groupOffset";
            groupOffset.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            groupOffset.Size = new System.Drawing.Size(407, 149);
            groupOffset.TabIndex = 139;
            groupOffset.Text = "03、小料偏移";
            groupOffset.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiIntegerUpDown1
            // 
            uiIntegerUpDown1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            uiIntegerUpDown1.Location = new System.Drawing.Point(294, 37);
            uiIntegerUpDown1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uiIntegerUpDown1.Maximum = 255;
            uiIntegerUpDown1.Minimum = 1;
            uiIntegerUpDown1.MinimumSize = new System.Drawing.Size(100, 0);
            uiIntegerUpDown1.Name = "uiIntegerUpDown1";
            uiIntegerUpDown1.Size = new System.Drawing.Size(100, 27);
            uiIntegerUpDown1.TabIndex = 45;
            uiIntegerUpDown1.Text = "uiIntegerUpDown2";
            uiIntegerUpDown1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = true;
            uiLabel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            uiLabel1.Location = new System.Drawing.Point(206, 39);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new System.Drawing.Size(100, 21);
            uiLabel1.TabIndex = 44;
            uiLabel1.Text = "区域数量Y：";
            uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAreaNumX
            // 
            txtAreaNumX.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtAreaNumX.Location = new System.Drawing.Point(97, 37);
            txtAreaNumX.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            txtAreaNumX.Maximum = 255;
            txtAreaNumX.Minimum = 1;
            txtAreaNumX.MinimumSize = new System.Drawing.Size(100, 0);
            txtAreaNumX.Name = "txtAreaNumX";
            txtAreaNumX.Size = new System.Drawing.Size(100, 27);
            txtAreaNumX.TabIndex = 43;
            txtAreaNumX.Text = "uiIntegerUpDown2";
            txtAreaNumX.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAreaNumX
            // 
            lblAreaNumX.AutoSize = true;
            lblAreaNumX.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblAreaNumX.Location = new System.Drawing.Point(9, 39);
            lblAreaNumX.Name = "lblAreaNumX";
            lblAreaNumX.Size = new System.Drawing.Size(100, 21);
            lblAreaNumX.TabIndex = 42;
            lblAreaNumX.Text = "区域数量X：";
            lblAreaNumX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupMark
            // 
            groupMark.Controls.Add(bnLaserRect);
            groupMark.Controls.Add(bnLaser);
            groupMark.Controls.Add(bnTestLaser);
            groupMark.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            groupMark.Location = new System.Drawing.Point(496, 5);
            groupMark.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            groupMark.MinimumSize = new System.Drawing.Size(1, 1);
            groupMark.Name = "groupMark";
            groupMark.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            groupMark.Size = new System.Drawing.Size(384, 149);
            groupMark.TabIndex = 138;
            groupMark.Text = "02、激光定位";
            groupMark.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bnLaserRect
            // 
            bnLaserRect.Cursor = System.Windows.Forms.Cursors.Hand;
            bnLaserRect.FillColor = System.Drawing.Color.FromArgb(230, 80, 80);
            bnLaserRect.FillHoverColor = System.Drawing.Color.FromArgb(232, 127, 128);
            bnLaserRect.FillPressColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnLaserRect.FillSelectedColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnLaserRect.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            bnLaserRect.Location = new System.Drawing.Point(183, 41);
            bnLaserRect.MinimumSize = new System.Drawing.Size(1, 1);
            bnLaserRect.Name = "bnLaserRect";
            bnLaserRect.RectColor = System.Drawing.Color.FromArgb(230, 80, 80);
            bnLaserRect.RectHoverColor = System.Drawing.Color.FromArgb(232, 127, 128);
            bnLaserRect.RectPressColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnLaserRect.RectSelectedColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnLaserRect.ShowFocusLine = true;
            bnLaserRect.Size = new System.Drawing.Size(178, 37);
            bnLaserRect.Style = Sunny.UI.UIStyle.Red;
            bnLaserRect.StyleCustomMode = true;
            bnLaserRect.TabIndex = 134;
            bnLaserRect.Text = "绘制激光模板查找范围";
            bnLaserRect.Click += new System.EventHandler(bnLaserRect_Click);
            // 
            // bnLaser
            // 
            bnLaser.Cursor = System.Windows.Forms.Cursors.Hand;
            bnLaser.FillColor = System.Drawing.Color.FromArgb(230, 80, 80);
            bnLaser.FillHoverColor = System.Drawing.Color.FromArgb(232, 127, 128);
            bnLaser.FillPressColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnLaser.FillSelectedColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnLaser.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            bnLaser.Location = new System.Drawing.Point(16, 41);
            bnLaser.MinimumSize = new System.Drawing.Size(1, 1);
            bnLaser.Name = "bnLaser";
            bnLaser.RectColor = System.Drawing.Color.FromArgb(230, 80, 80);
            bnLaser.RectHoverColor = System.Drawing.Color.FromArgb(232, 127, 128);
            bnLaser.RectPressColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnLaser.RectSelectedColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnLaser.ShowFocusLine = true;
            bnLaser.Size = new System.Drawing.Size(140, 37);
            bnLaser.Style = Sunny.UI.UIStyle.Red;
            bnLaser.StyleCustomMode = true;
            bnLaser.TabIndex = 133;
            bnLaser.Text = "绘制激光定位模板";
            bnLaser.Click += new System.EventHandler(bnLaser_Click);
            // 
            // bnTestLaser
            // 
            bnTestLaser.Cursor = System.Windows.Forms.Cursors.Hand;
            bnTestLaser.FillColor = System.Drawing.Color.FromArgb(230, 80, 80);
            bnTestLaser.FillHoverColor = System.Drawing.Color.FromArgb(232, 127, 128);
            bnTestLaser.FillPressColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnTestLaser.FillSelectedColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnTestLaser.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            bnTestLaser.Location = new System.Drawing.Point(16, 97);
            bnTestLaser.MinimumSize = new System.Drawing.Size(1, 1);
            bnTestLaser.Name = "bnTestLaser";
            bnTestLaser.RectColor = System.Drawing.Color.FromArgb(230, 80, 80);
            bnTestLaser.RectHoverColor = System.Drawing.Color.FromArgb(232, 127, 128);
            bnTestLaser.RectPressColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnTestLaser.RectSelectedColor = System.Drawing.Color.FromArgb(202, 87, 89);
            bnTestLaser.ShowFocusLine = true;
            bnTestLaser.Size = new System.Drawing.Size(140, 37);
            bnTestLaser.Style = Sunny.UI.UIStyle.Red;
            bnTestLaser.StyleCustomMode = true;
            bnTestLaser.TabIndex = 135;
            bnTestLaser.Text = "测试模板匹配效果";
            bnTestLaser.Click += new System.EventHandler(bnTestLaser_Click);
            // 
            // gpRotate
            // 
            gpRotate.Controls.Add(bnRotateRoiRight);
            gpRotate.Controls.Add(bnRotateRoiLeft);
            gpRotate.Controls.Add(bnSaveRotate);
            gpRotate.Controls.Add(bnRotateModelROI);
            gpRotate.Controls.Add(bnTestRotate);
            gpRotate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            gpRotate.Location = new System.Drawing.Point(145, 4);
            gpRotate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            gpRotate.MinimumSize = new System.Drawing.Size(1, 1);
            gpRotate.Name = "gpRotate";
            gpRotate.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            gpRotate.Size = new System.Drawing.Size(343, 149);
            gpRotate.TabIndex = 137;
            gpRotate.Text = "01、纠偏图像";
            gpRotate.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bnRotateRoiRight
            // 
            bnRotateRoiRight.Cursor = System.Windows.Forms.Cursors.Hand;
            bnRotateRoiRight.FillColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnRotateRoiRight.FillHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnRotateRoiRight.FillPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateRoiRight.FillSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateRoiRight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            bnRotateRoiRight.Location = new System.Drawing.Point(258, 41);
            bnRotateRoiRight.MinimumSize = new System.Drawing.Size(1, 1);
            bnRotateRoiRight.Name = "bnRotateRoiRight";
            bnRotateRoiRight.RectColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnRotateRoiRight.RectHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnRotateRoiRight.RectPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateRoiRight.RectSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateRoiRight.ShowFocusLine = true;
            bnRotateRoiRight.Size = new System.Drawing.Size(65, 37);
            bnRotateRoiRight.Style = Sunny.UI.UIStyle.Orange;
            bnRotateRoiRight.StyleCustomMode = true;
            bnRotateRoiRight.TabIndex = 137;
            bnRotateRoiRight.Text = "纠偏右";
            tt.SetToolTip(bnRotateRoiRight, "选择水平方向两个包含纠偏模板的方框");
            bnRotateRoiRight.Click += new System.EventHandler(bnRotateRoiRight_Click);
            // 
            // bnRotateRoiLeft
            // 
            bnRotateRoiLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            bnRotateRoiLeft.FillColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnRotateRoiLeft.FillHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnRotateRoiLeft.FillPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateRoiLeft.FillSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateRoiLeft.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            bnRotateRoiLeft.Location = new System.Drawing.Point(183, 41);
            bnRotateRoiLeft.MinimumSize = new System.Drawing.Size(1, 1);
            bnRotateRoiLeft.Name = "bnRotateRoiLeft";
            bnRotateRoiLeft.RectColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnRotateRoiLeft.RectHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnRotateRoiLeft.RectPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateRoiLeft.RectSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateRoiLeft.ShowFocusLine = true;
            bnRotateRoiLeft.Size = new System.Drawing.Size(65, 37);
            bnRotateRoiLeft.Style = Sunny.UI.UIStyle.Orange;
            bnRotateRoiLeft.StyleCustomMode = true;
            bnRotateRoiLeft.TabIndex = 134;
            bnRotateRoiLeft.Text = "纠偏左";
            tt.SetToolTip(bnRotateRoiLeft, "选择水平方向两个包含纠偏模板的方框");
            bnRotateRoiLeft.Click += new System.EventHandler(bnRotateRoiLeft_Click);
            // 
            // bnSaveRotate
            // 
            bnSaveRotate.Cursor = System.Windows.Forms.Cursors.Hand;
            bnSaveRotate.FillColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnSaveRotate.FillHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnSaveRotate.FillPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnSaveRotate.FillSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnSaveRotate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            bnSaveRotate.Location = new System.Drawing.Point(183, 97);
            bnSaveRotate.MinimumSize = new System.Drawing.Size(1, 1);
            bnSaveRotate.Name = "bnSaveRotate";
            bnSaveRotate.RectColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnSaveRotate.RectHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnSaveRotate.RectPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnSaveRotate.RectSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnSaveRotate.ShowFocusLine = true;
            bnSaveRotate.Size = new System.Drawing.Size(140, 37);
            bnSaveRotate.Style = Sunny.UI.UIStyle.Orange;
            bnSaveRotate.StyleCustomMode = true;
            bnSaveRotate.TabIndex = 136;
            bnSaveRotate.Text = "保存纠偏图像";
            bnSaveRotate.Click += new System.EventHandler(bnSaveRotate_Click);
            // 
            // bnRotateModelROI
            // 
            bnRotateModelROI.Cursor = System.Windows.Forms.Cursors.Hand;
            bnRotateModelROI.FillColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnRotateModelROI.FillHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnRotateModelROI.FillPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateModelROI.FillSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateModelROI.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            bnRotateModelROI.Location = new System.Drawing.Point(21, 41);
            bnRotateModelROI.MinimumSize = new System.Drawing.Size(1, 1);
            bnRotateModelROI.Name = "bnRotateModelROI";
            bnRotateModelROI.RectColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnRotateModelROI.RectHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnRotateModelROI.RectPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateModelROI.RectSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnRotateModelROI.ShowFocusLine = true;
            bnRotateModelROI.Size = new System.Drawing.Size(140, 37);
            bnRotateModelROI.Style = Sunny.UI.UIStyle.Orange;
            bnRotateModelROI.StyleCustomMode = true;
            bnRotateModelROI.TabIndex = 133;
            bnRotateModelROI.Text = "绘制纠偏模板区域";
            bnRotateModelROI.Click += new System.EventHandler(bnRotateModelROI_Click);
            // 
            // bnTestRotate
            // 
            bnTestRotate.Cursor = System.Windows.Forms.Cursors.Hand;
            bnTestRotate.FillColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnTestRotate.FillHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnTestRotate.FillPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnTestRotate.FillSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnTestRotate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            bnTestRotate.Location = new System.Drawing.Point(21, 97);
            bnTestRotate.MinimumSize = new System.Drawing.Size(1, 1);
            bnTestRotate.Name = "bnTestRotate";
            bnTestRotate.RectColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnTestRotate.RectHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnTestRotate.RectPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnTestRotate.RectSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnTestRotate.ShowFocusLine = true;
            bnTestRotate.Size = new System.Drawing.Size(140, 37);
            bnTestRotate.Style = Sunny.UI.UIStyle.Orange;
            bnTestRotate.StyleCustomMode = true;
            bnTestRotate.TabIndex = 135;
            bnTestRotate.Text = "执行纠偏";
            bnTestRotate.Click += new System.EventHandler(bnTestRotate_Click);
            // 
            // ckShowMode
            // 
            ckShowMode.Cursor = System.Windows.Forms.Cursors.Hand;
            ckShowMode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            ckShowMode.Location = new System.Drawing.Point(1457, 32);
            ckShowMode.MinimumSize = new System.Drawing.Size(1, 1);
            ckShowMode.Name = "ckShowMode";
            ckShowMode.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            ckShowMode.Size = new System.Drawing.Size(150, 29);
            ckShowMode.TabIndex = 100;
            ckShowMode.Text = "显示测试结果";
            ckShowMode.CheckedChanged += new System.EventHandler(ckShowMode_CheckedChanged);
            // 
            // bnModelTest
            // 
            bnModelTest.Cursor = System.Windows.Forms.Cursors.Hand;
            bnModelTest.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            bnModelTest.ForeSelectedColor = System.Drawing.Color.Empty;
            bnModelTest.Location = new System.Drawing.Point(1457, 87);
            bnModelTest.MinimumSize = new System.Drawing.Size(1, 1);
            bnModelTest.Name = "bnModelTest";
            bnModelTest.RectSelectedColor = System.Drawing.Color.Empty;
            bnModelTest.ShowFocusLine = true;
            bnModelTest.Size = new System.Drawing.Size(131, 37);
            bnModelTest.StyleCustomMode = true;
            bnModelTest.TabIndex = 99;
            bnModelTest.Text = "选图测试定位";
            bnModelTest.Click += new System.EventHandler(bnModelTest_Click);
            // 
            // bnSave
            // 
            bnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            bnSave.FillColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnSave.FillHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnSave.FillPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnSave.FillSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            bnSave.Location = new System.Drawing.Point(7, 110);
            bnSave.MinimumSize = new System.Drawing.Size(1, 1);
            bnSave.Name = "bnSave";
            bnSave.RectColor = System.Drawing.Color.FromArgb(220, 155, 40);
            bnSave.RectHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            bnSave.RectPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnSave.RectSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            bnSave.ShowFocusLine = true;
            bnSave.Size = new System.Drawing.Size(131, 37);
            bnSave.Style = Sunny.UI.UIStyle.Orange;
            bnSave.StyleCustomMode = true;
            bnSave.TabIndex = 87;
            bnSave.Text = "保存参数";
            bnSave.Click += new System.EventHandler(bnSave_Click);
            // 
            // bnImage
            // 
            bnImage.Cursor = System.Windows.Forms.Cursors.Hand;
            bnImage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            bnImage.ForeSelectedColor = System.Drawing.Color.Empty;
            bnImage.Location = new System.Drawing.Point(7, 32);
            bnImage.MinimumSize = new System.Drawing.Size(1, 1);
            bnImage.Name = "bnImage";
            bnImage.RectSelectedColor = System.Drawing.Color.Empty;
            bnImage.ShowFocusLine = true;
            bnImage.Size = new System.Drawing.Size(131, 37);
            bnImage.StyleCustomMode = true;
            bnImage.TabIndex = 38;
            bnImage.Text = "选取照片";
            bnImage.Click += new System.EventHandler(bnImage_Click);
            // 
            // tt
            // 
            tt.BackColor = System.Drawing.Color.FromArgb(54, 54, 54);
            tt.ForeColor = System.Drawing.Color.FromArgb(239, 239, 239);
            tt.OwnerDraw = true;
            // 
            // PanelLaserSet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(uiPanel1);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "PanelLaserSet";
            Size = new System.Drawing.Size(1790, 1123);
            uiPanel1.ResumeLayout(false);
            tableLayoutAll.ResumeLayout(false);
            pnUp.ResumeLayout(false);
            groupOffset.ResumeLayout(false);
            groupOffset.PerformLayout();
            groupMark.ResumeLayout(false);
            gpRotate.ResumeLayout(false);
            ResumeLayout(false);
        }

        private Sunny.UI.UIPanel uiPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutAll;
        private Sunny.UI.UIPanel pnUp;
        private Sunny.UI.UIButton bnImage;
        private Sunny.UI.UIButton bnSave;
        private Sunny.UI.UICheckBox ckShowMode;
        private Sunny.UI.UIButton bnModelTest;
        private Sunny.UI.UIToolTip tt;
        private Sunny.UI.UITextBox uiTextBox1;
        private Sunny.UI.UITextBox uiTextBox2;
        private Sunny.UI.UIButton bnRotateModelROI;
        private Sunny.UI.UIButton bnRotateRoiLeft;
        private Sunny.UI.UIButton bnTestRotate;
        private Sunny.UI.UIButton bnSaveRotate;
        private Sunny.UI.UIGroupBox gpRotate;
        private Sunny.UI.UIGroupBox groupMark;
        private Sunny.UI.UIButton bnLaserRect;
        private Sunny.UI.UIButton bnLaser;
        private Sunny.UI.UIButton bnTestLaser;
        private Sunny.UI.UIGroupBox groupOffset;
        private Sunny.UI.UIIntegerUpDown txtAreaNumX;
        private Sunny.UI.UILabel lblAreaNumX;
        private Sunny.UI.UIIntegerUpDown uiIntegerUpDown1;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UIButton bnRotateRoiRight;
    }
}
