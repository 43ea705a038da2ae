namespace Sense.Algorithm.Chip
{
    partial class PanelRotateSet
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)//用来回收对象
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
            this.uiPanel1 = new Sunny.UI.UIPanel();
            this.tableLayoutAll = new System.Windows.Forms.TableLayoutPanel();
            this.pnUp = new Sunny.UI.UIPanel();
            this.txtLedType = new Sunny.UI.UIIntegerUpDown();
            this.uiButton1 = new Sunny.UI.UIButton();
            this.cbSortType = new Sunny.UI.UIComboBox();
            this.uiLabel2 = new Sunny.UI.UILabel();
            this.uiLabel6 = new Sunny.UI.UILabel();
            this.cbPos = new Sunny.UI.UIComboBox();
            this.bnSave = new Sunny.UI.UIButton();
            this.bnPreView = new Sunny.UI.UIButton();
            this.bnEdge = new Sunny.UI.UIButton();
            this.ckShowMode = new Sunny.UI.UICheckBox();
            this.bnModelTest = new Sunny.UI.UIButton();
            this.uiLine3 = new Sunny.UI.UILine();
            this.uiTabControl2 = new Sunny.UI.UITabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.proGrid1 = new System.Windows.Forms.PropertyGrid();
            this.uiPanel1.SuspendLayout();
            this.tableLayoutAll.SuspendLayout();
            this.pnUp.SuspendLayout();
            this.uiTabControl2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanel1
            // 
            this.uiPanel1.Controls.Add(this.tableLayoutAll);
            this.uiPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiPanel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiPanel1.Location = new System.Drawing.Point(0, 0);
            this.uiPanel1.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.uiPanel1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.Size = new System.Drawing.Size(1484, 1123);
            this.uiPanel1.TabIndex = 0;
            this.uiPanel1.Text = null;
            this.uiPanel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutAll
            // 
            this.tableLayoutAll.ColumnCount = 2;
            this.tableLayoutAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutAll.Controls.Add(this.pnUp, 0, 0);
            this.tableLayoutAll.Controls.Add(this.uiTabControl2, 1, 1);
            this.tableLayoutAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutAll.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutAll.Name = "tableLayoutAll";
            this.tableLayoutAll.RowCount = 2;
            this.tableLayoutAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutAll.Size = new System.Drawing.Size(1484, 1123);
            this.tableLayoutAll.TabIndex = 0;
            // 
            // pnUp
            // 
            this.pnUp.Controls.Add(this.txtLedType);
            this.pnUp.Controls.Add(this.uiButton1);
            this.pnUp.Controls.Add(this.cbSortType);
            this.pnUp.Controls.Add(this.uiLabel2);
            this.pnUp.Controls.Add(this.uiLabel6);
            this.pnUp.Controls.Add(this.cbPos);
            this.pnUp.Controls.Add(this.bnSave);
            this.pnUp.Controls.Add(this.bnPreView);
            this.pnUp.Controls.Add(this.bnEdge);
            this.pnUp.Controls.Add(this.ckShowMode);
            this.pnUp.Controls.Add(this.bnModelTest);
            this.pnUp.Controls.Add(this.uiLine3);
            this.pnUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnUp.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.pnUp.Location = new System.Drawing.Point(1, 1);
            this.pnUp.Margin = new System.Windows.Forms.Padding(1);
            this.pnUp.MinimumSize = new System.Drawing.Size(1, 1);
            this.pnUp.Name = "pnUp";
            this.pnUp.Size = new System.Drawing.Size(1182, 158);
            this.pnUp.TabIndex = 0;
            this.pnUp.Text = null;
            this.pnUp.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtLedType
            // 
            this.txtLedType.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtLedType.Location = new System.Drawing.Point(172, 16);
            this.txtLedType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtLedType.Maximum = 255;
            this.txtLedType.Minimum = 1;
            this.txtLedType.MinimumSize = new System.Drawing.Size(100, 0);
            this.txtLedType.Name = "txtLedType";
            this.txtLedType.Size = new System.Drawing.Size(100, 27);
            this.txtLedType.TabIndex = 123;
            this.txtLedType.Text = "uiIntegerUpDown1";
            this.txtLedType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtLedType.Visible = false;
            // 
            // uiButton1
            // 
            this.uiButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiButton1.ForeSelectedColor = System.Drawing.Color.Empty;
            this.uiButton1.Location = new System.Drawing.Point(34, 12);
            this.uiButton1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.RectSelectedColor = System.Drawing.Color.Empty;
            this.uiButton1.ShowFocusLine = true;
            this.uiButton1.Size = new System.Drawing.Size(131, 37);
            this.uiButton1.StyleCustomMode = true;
            this.uiButton1.TabIndex = 122;
            this.uiButton1.Text = "切换料型测试";
            this.uiButton1.Visible = false;
            this.uiButton1.Click += new System.EventHandler(this.uiButton1_Click);
            // 
            // cbSortType
            // 
            this.cbSortType.DataSource = null;
            this.cbSortType.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbSortType.FillColor = System.Drawing.Color.White;
            this.cbSortType.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbSortType.Location = new System.Drawing.Point(812, 60);
            this.cbSortType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbSortType.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbSortType.Name = "cbSortType";
            this.cbSortType.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbSortType.Size = new System.Drawing.Size(151, 29);
            this.cbSortType.TabIndex = 120;
            this.cbSortType.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbSortType.Watermark = "请选取图片通道";
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = true;
            this.uiLabel2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel2.Location = new System.Drawing.Point(683, 63);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new System.Drawing.Size(122, 21);
            this.uiLabel2.TabIndex = 121;
            this.uiLabel2.Text = "计算角度模式：";
            this.uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabel6
            // 
            this.uiLabel6.AutoSize = true;
            this.uiLabel6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel6.Location = new System.Drawing.Point(34, 75);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Size = new System.Drawing.Size(58, 21);
            this.uiLabel6.TabIndex = 118;
            this.uiLabel6.Text = "工位：";
            this.uiLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbPos
            // 
            this.cbPos.DataSource = null;
            this.cbPos.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbPos.FillColor = System.Drawing.Color.White;
            this.cbPos.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbPos.Location = new System.Drawing.Point(34, 104);
            this.cbPos.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbPos.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbPos.Name = "cbPos";
            this.cbPos.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbPos.Size = new System.Drawing.Size(78, 29);
            this.cbPos.TabIndex = 117;
            this.cbPos.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbPos.Watermark = "请选取图片通道";
            // 
            // bnSave
            // 
            this.bnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnSave.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(155)))), ((int)(((byte)(40)))));
            this.bnSave.FillHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(174)))), ((int)(((byte)(86)))));
            this.bnSave.FillPressColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(137)))), ((int)(((byte)(43)))));
            this.bnSave.FillSelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(137)))), ((int)(((byte)(43)))));
            this.bnSave.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.bnSave.Location = new System.Drawing.Point(522, 104);
            this.bnSave.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnSave.Name = "bnSave";
            this.bnSave.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(155)))), ((int)(((byte)(40)))));
            this.bnSave.RectHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(174)))), ((int)(((byte)(86)))));
            this.bnSave.RectPressColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(137)))), ((int)(((byte)(43)))));
            this.bnSave.RectSelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(137)))), ((int)(((byte)(43)))));
            this.bnSave.ShowFocusLine = true;
            this.bnSave.Size = new System.Drawing.Size(131, 37);
            this.bnSave.Style = Sunny.UI.UIStyle.Orange;
            this.bnSave.StyleCustomMode = true;
            this.bnSave.TabIndex = 103;
            this.bnSave.Text = "保存参数";
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // bnPreView
            // 
            this.bnPreView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnPreView.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.bnPreView.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnPreView.Location = new System.Drawing.Point(329, 104);
            this.bnPreView.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnPreView.Name = "bnPreView";
            this.bnPreView.RectSelectedColor = System.Drawing.Color.Empty;
            this.bnPreView.ShowFocusLine = true;
            this.bnPreView.Size = new System.Drawing.Size(131, 37);
            this.bnPreView.StyleCustomMode = true;
            this.bnPreView.TabIndex = 102;
            this.bnPreView.Text = "预扫描测试";
            this.bnPreView.Click += new System.EventHandler(this.bnPreView_Click);
            // 
            // bnEdge
            // 
            this.bnEdge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnEdge.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.bnEdge.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnEdge.Location = new System.Drawing.Point(329, 25);
            this.bnEdge.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnEdge.Name = "bnEdge";
            this.bnEdge.RectSelectedColor = System.Drawing.Color.Empty;
            this.bnEdge.ShowFocusLine = true;
            this.bnEdge.Size = new System.Drawing.Size(131, 37);
            this.bnEdge.StyleCustomMode = true;
            this.bnEdge.TabIndex = 101;
            this.bnEdge.Text = "寻边测试";
            this.bnEdge.Click += new System.EventHandler(this.bnEdge_Click);
            // 
            // ckShowMode
            // 
            this.ckShowMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckShowMode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.ckShowMode.Location = new System.Drawing.Point(683, 20);
            this.ckShowMode.MinimumSize = new System.Drawing.Size(1, 1);
            this.ckShowMode.Name = "ckShowMode";
            this.ckShowMode.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.ckShowMode.Size = new System.Drawing.Size(150, 29);
            this.ckShowMode.TabIndex = 100;
            this.ckShowMode.Text = "显示测试结果";
            this.ckShowMode.CheckedChanged += new System.EventHandler(this.ckShowMode_CheckedChanged);
            // 
            // bnModelTest
            // 
            this.bnModelTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnModelTest.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.bnModelTest.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnModelTest.Location = new System.Drawing.Point(683, 104);
            this.bnModelTest.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnModelTest.Name = "bnModelTest";
            this.bnModelTest.RectSelectedColor = System.Drawing.Color.Empty;
            this.bnModelTest.ShowFocusLine = true;
            this.bnModelTest.Size = new System.Drawing.Size(131, 37);
            this.bnModelTest.StyleCustomMode = true;
            this.bnModelTest.TabIndex = 99;
            this.bnModelTest.Text = "选图测试旋转";
            this.bnModelTest.Click += new System.EventHandler(this.bnModelTest_Click);
            // 
            // uiLine3
            // 
            this.uiLine3.Direction = Sunny.UI.UILine.LineDirection.Vertical;
            this.uiLine3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLine3.Location = new System.Drawing.Point(659, 1);
            this.uiLine3.MinimumSize = new System.Drawing.Size(2, 2);
            this.uiLine3.Name = "uiLine3";
            this.uiLine3.Size = new System.Drawing.Size(15, 156);
            this.uiLine3.TabIndex = 98;
            this.uiLine3.Text = "uiLine1";
            // 
            // uiTabControl2
            // 
            this.uiTabControl2.Controls.Add(this.tabPage2);
            this.uiTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiTabControl2.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.uiTabControl2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiTabControl2.ItemSize = new System.Drawing.Size(80, 40);
            this.uiTabControl2.Location = new System.Drawing.Point(1185, 161);
            this.uiTabControl2.MainPage = "";
            this.uiTabControl2.Margin = new System.Windows.Forms.Padding(1);
            this.uiTabControl2.MenuStyle = Sunny.UI.UIMenuStyle.Custom;
            this.uiTabControl2.Name = "uiTabControl2";
            this.uiTabControl2.SelectedIndex = 0;
            this.uiTabControl2.Size = new System.Drawing.Size(298, 961);
            this.uiTabControl2.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.uiTabControl2.TabIndex = 41;
            this.uiTabControl2.TabUnSelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.proGrid1);
            this.tabPage2.Location = new System.Drawing.Point(0, 40);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(298, 921);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "旋转定位";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // proGrid1
            // 
            this.proGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proGrid1.Font = new System.Drawing.Font("宋体", 12F);
            this.proGrid1.HelpBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.proGrid1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(160)))), ((int)(((byte)(255)))));
            this.proGrid1.Location = new System.Drawing.Point(0, 0);
            this.proGrid1.Margin = new System.Windows.Forms.Padding(1);
            this.proGrid1.Name = "proGrid1";
            this.proGrid1.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.proGrid1.Size = new System.Drawing.Size(298, 921);
            this.proGrid1.TabIndex = 40;
            this.proGrid1.ToolbarVisible = false;
            this.proGrid1.ViewBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.proGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.proGrid1_PropertyValueChanged);
            // 
            // PanelRotateSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uiPanel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PanelRotateSet";
            this.Size = new System.Drawing.Size(1484, 1123);
            this.uiPanel1.ResumeLayout(false);
            this.tableLayoutAll.ResumeLayout(false);
            this.pnUp.ResumeLayout(false);
            this.pnUp.PerformLayout();
            this.uiTabControl2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion


        private Sunny.UI.UIPanel uiPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutAll;
        private Sunny.UI.UIPanel pnUp;
        private System.Windows.Forms.PropertyGrid proGrid1;
        private Sunny.UI.UITabControl uiTabControl2;
        private System.Windows.Forms.TabPage tabPage2;
        private Sunny.UI.UILine uiLine3;
        private Sunny.UI.UICheckBox ckShowMode;
        private Sunny.UI.UIButton bnModelTest;
        private Sunny.UI.UIButton bnEdge;
        private Sunny.UI.UIButton bnPreView;
        private Sunny.UI.UIButton bnSave;
        private Sunny.UI.UILabel uiLabel6;
        private Sunny.UI.UIComboBox cbPos;
        private Sunny.UI.UIComboBox cbSortType;
        private Sunny.UI.UILabel uiLabel2;
        private Sunny.UI.UIButton uiButton1;
        private Sunny.UI.UIIntegerUpDown txtLedType;
    }
}
