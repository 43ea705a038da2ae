namespace Sense.Algorithm.Chip
{
    partial class PanelParamSet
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("节点2");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("节点3");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("节点0", new System.Windows.Forms.TreeNode[] { treeNode1, treeNode2 });
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("节点1");
            this.uiPanel1 = new Sunny.UI.UIPanel();
            this.tableLayoutAll = new System.Windows.Forms.TableLayoutPanel();
            this.uiTabControl2 = new Sunny.UI.UITabControl();
            this.tpDefect = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.uiTabControl3 = new Sunny.UI.UITabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.proGrid1 = new System.Windows.Forms.PropertyGrid();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.proGrid2 = new System.Windows.Forms.PropertyGrid();
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnUp = new Sunny.UI.UIPanel();
            this.tvRegions = new Sunny.UI.UITreeView();
            this.tabChannels = new Sunny.UI.UITabControl();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.gpTest = new Sunny.UI.UIGroupBox();
            this.ckDefectOutType = new Sunny.UI.UICheckBox();
            this.bnLevel = new Sunny.UI.UIButton();
            this.bnImport = new Sunny.UI.UIButton();
            this.bnCheckModel = new Sunny.UI.UIButton();
            this.bnSave = new Sunny.UI.UIButton();
            this.cbPartten = new Sunny.UI.UIComboBox();
            this.cbSaveNGMode = new Sunny.UI.UIComboBox();
            this.uiLabel2 = new Sunny.UI.UILabel();
            this.cbSaveType = new Sunny.UI.UIComboBox();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.uiCheckBox1 = new Sunny.UI.UICheckBox();
            this.bnAIDefectLevel = new Sunny.UI.UIButton();
            this.ckMergeChannel = new Sunny.UI.UICheckBox();
            this.ckShowMode = new Sunny.UI.UICheckBox();
            this.ckSaveSmall = new Sunny.UI.UICheckBox();
            this.bnPre = new Sunny.UI.UIButton();
            this.bnCurr = new Sunny.UI.UIButton();
            this.bnNext = new Sunny.UI.UIButton();
            this.gbImages = new Sunny.UI.UIGroupBox();
            this.bnEmpty = new Sunny.UI.UIButton();
            this.bnProcAll = new Sunny.UI.UIButton();
            this.ckReduceEdge = new Sunny.UI.UICheckBox();
            this.ckReduceInner = new Sunny.UI.UICheckBox();
            this.bnDark = new Sunny.UI.UIButton();
            this.uiLabel6 = new Sunny.UI.UILabel();
            this.cbPos = new Sunny.UI.UIComboBox();
            this.bnReadImgs = new Sunny.UI.UIButton();
            this.bnFolder = new Sunny.UI.UIButton();
            this.bnFile = new Sunny.UI.UIButton();
            this.FBD = new System.Windows.Forms.FolderBrowserDialog();
            this.uiPanel1.SuspendLayout();
            this.tableLayoutAll.SuspendLayout();
            this.uiTabControl2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.uiTabControl3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tableLayoutMain.SuspendLayout();
            this.pnUp.SuspendLayout();
            this.tabChannels.SuspendLayout();
            this.gpTest.SuspendLayout();
            this.gbImages.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanel1
            // 
            this.uiPanel1.Controls.Add(this.tableLayoutAll);
            this.uiPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiPanel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.uiPanel1.Location = new System.Drawing.Point(0, 0);
            this.uiPanel1.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.uiPanel1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.Size = new System.Drawing.Size(2007, 1799);
            this.uiPanel1.TabIndex = 0;
            this.uiPanel1.Text = null;
            this.uiPanel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutAll
            // 
            this.tableLayoutAll.ColumnCount = 2;
            this.tableLayoutAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 550F));
            this.tableLayoutAll.Controls.Add(this.uiTabControl2, 1, 0);
            this.tableLayoutAll.Controls.Add(this.tableLayoutMain, 0, 0);
            this.tableLayoutAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutAll.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutAll.Name = "tableLayoutAll";
            this.tableLayoutAll.RowCount = 1;
            this.tableLayoutAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutAll.Size = new System.Drawing.Size(2007, 1799);
            this.tableLayoutAll.TabIndex = 0;
            // 
            // uiTabControl2
            // 
            this.uiTabControl2.Controls.Add(this.tpDefect);
            this.uiTabControl2.Controls.Add(this.tabPage1);
            this.uiTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiTabControl2.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.uiTabControl2.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.uiTabControl2.ItemSize = new System.Drawing.Size(120, 60);
            this.uiTabControl2.Location = new System.Drawing.Point(1458, 1);
            this.uiTabControl2.MainPage = "";
            this.uiTabControl2.Margin = new System.Windows.Forms.Padding(1);
            this.uiTabControl2.MenuStyle = Sunny.UI.UIMenuStyle.Custom;
            this.uiTabControl2.Name = "uiTabControl2";
            this.uiTabControl2.SelectedIndex = 0;
            this.uiTabControl2.Size = new System.Drawing.Size(548, 1797);
            this.uiTabControl2.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.uiTabControl2.TabIndex = 41;
            this.uiTabControl2.TabUnSelectedForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            // 
            // tpDefect
            // 
            this.tpDefect.Location = new System.Drawing.Point(0, 60);
            this.tpDefect.Margin = new System.Windows.Forms.Padding(0);
            this.tpDefect.Name = "tpDefect";
            this.tpDefect.Size = new System.Drawing.Size(548, 1737);
            this.tpDefect.TabIndex = 0;
            this.tpDefect.Text = "缺陷检出情况";
            this.tpDefect.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.uiTabControl3);
            this.tabPage1.Location = new System.Drawing.Point(0, 60);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(548, 1737);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "参数";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // uiTabControl3
            // 
            this.uiTabControl3.Controls.Add(this.tabPage5);
            this.uiTabControl3.Controls.Add(this.tabPage6);
            this.uiTabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiTabControl3.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.uiTabControl3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.uiTabControl3.ItemSize = new System.Drawing.Size(80, 40);
            this.uiTabControl3.Location = new System.Drawing.Point(0, 0);
            this.uiTabControl3.MainPage = "";
            this.uiTabControl3.Margin = new System.Windows.Forms.Padding(1);
            this.uiTabControl3.MenuStyle = Sunny.UI.UIMenuStyle.Custom;
            this.uiTabControl3.Name = "uiTabControl3";
            this.uiTabControl3.SelectedIndex = 0;
            this.uiTabControl3.Size = new System.Drawing.Size(548, 1737);
            this.uiTabControl3.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.uiTabControl3.TabIndex = 40;
            this.uiTabControl3.TabUnSelectedForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiTabControl3.SelectedIndexChanged += new System.EventHandler(this.uiTabControl3_SelectedIndexChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.proGrid1);
            this.tabPage5.Location = new System.Drawing.Point(0, 40);
            this.tabPage5.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(548, 1697);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "普通瑕疵";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // proGrid1
            // 
            this.proGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proGrid1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.proGrid1.HelpBackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            this.proGrid1.LineColor = System.Drawing.Color.FromArgb(80, 160, 255);
            this.proGrid1.Location = new System.Drawing.Point(0, 0);
            this.proGrid1.Margin = new System.Windows.Forms.Padding(1);
            this.proGrid1.Name = "proGrid1";
            this.proGrid1.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.proGrid1.Size = new System.Drawing.Size(548, 1697);
            this.proGrid1.TabIndex = 36;
            this.proGrid1.ToolbarVisible = false;
            this.proGrid1.ViewBackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            this.proGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.proGrid1_PropertyValueChanged);
            this.proGrid1.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.proGrid1_SelectedGridItemChanged);
            this.proGrid1.SelectedObjectsChanged += new System.EventHandler(this.proGrid1_SelectedObjectsChanged);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.proGrid2);
            this.tabPage6.Location = new System.Drawing.Point(0, 40);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(200, 60);
            this.tabPage6.TabIndex = 1;
            this.tabPage6.Text = "特殊瑕疵";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // proGrid2
            // 
            this.proGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proGrid2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.proGrid2.HelpBackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            this.proGrid2.LineColor = System.Drawing.Color.FromArgb(80, 160, 255);
            this.proGrid2.Location = new System.Drawing.Point(0, 0);
            this.proGrid2.Margin = new System.Windows.Forms.Padding(1);
            this.proGrid2.Name = "proGrid2";
            this.proGrid2.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.proGrid2.Size = new System.Drawing.Size(200, 60);
            this.proGrid2.TabIndex = 37;
            this.proGrid2.ToolbarVisible = false;
            this.proGrid2.ViewBackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            this.proGrid2.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.proGrid2_PropertyValueChanged);
            // 
            // tableLayoutMain
            // 
            this.tableLayoutMain.ColumnCount = 1;
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.Controls.Add(this.pnUp, 0, 0);
            this.tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutMain.Name = "tableLayoutMain";
            this.tableLayoutMain.RowCount = 2;
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.Size = new System.Drawing.Size(1457, 1799);
            this.tableLayoutMain.TabIndex = 42;
            // 
            // pnUp
            // 
            this.pnUp.Controls.Add(this.tvRegions);
            this.pnUp.Controls.Add(this.tabChannels);
            this.pnUp.Controls.Add(this.gpTest);
            this.pnUp.Controls.Add(this.gbImages);
            this.pnUp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.pnUp.Location = new System.Drawing.Point(1, 1);
            this.pnUp.Margin = new System.Windows.Forms.Padding(1);
            this.pnUp.MinimumSize = new System.Drawing.Size(1, 1);
            this.pnUp.Name = "pnUp";
            this.pnUp.Size = new System.Drawing.Size(1168, 198);
            this.pnUp.TabIndex = 0;
            this.pnUp.Text = null;
            this.pnUp.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tvRegions
            // 
            this.tvRegions.BackColor = System.Drawing.Color.White;
            this.tvRegions.CheckBoxes = true;
            this.tvRegions.FillColor = System.Drawing.Color.White;
            this.tvRegions.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tvRegions.Location = new System.Drawing.Point(888, 50);
            this.tvRegions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tvRegions.MinimumSize = new System.Drawing.Size(1, 1);
            this.tvRegions.Name = "tvRegions";
            treeNode1.Name = "节点2";
            treeNode1.Text = "节点2";
            treeNode2.Name = "节点3";
            treeNode2.Text = "节点3";
            treeNode3.Name = "节点0";
            treeNode3.Text = "节点0";
            treeNode4.Name = "节点1";
            treeNode4.Text = "节点1";
            this.tvRegions.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { treeNode3, treeNode4 });
            this.tvRegions.SelectedNode = null;
            this.tvRegions.ShowLines = true;
            this.tvRegions.Size = new System.Drawing.Size(279, 146);
            this.tvRegions.TabIndex = 101;
            this.tvRegions.Text = null;
            this.tvRegions.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.tvRegions.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvRegions_AfterSelect);
            // 
            // tabChannels
            // 
            this.tabChannels.Controls.Add(this.tabPage8);
            this.tabChannels.Controls.Add(this.tabPage9);
            this.tabChannels.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabChannels.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tabChannels.ItemSize = new System.Drawing.Size(65, 35);
            this.tabChannels.Location = new System.Drawing.Point(888, 10);
            this.tabChannels.MainPage = "";
            this.tabChannels.Margin = new System.Windows.Forms.Padding(1);
            this.tabChannels.MenuStyle = Sunny.UI.UIMenuStyle.Custom;
            this.tabChannels.Name = "tabChannels";
            this.tabChannels.SelectedIndex = 0;
            this.tabChannels.Size = new System.Drawing.Size(279, 38);
            this.tabChannels.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabChannels.TabIndex = 102;
            this.tabChannels.TabUnSelectedForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            // 
            // tabPage8
            // 
            this.tabPage8.Location = new System.Drawing.Point(0, 35);
            this.tabPage8.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(279, 3);
            this.tabPage8.TabIndex = 0;
            this.tabPage8.Text = "通道1";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // tabPage9
            // 
            this.tabPage9.Location = new System.Drawing.Point(0, 40);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(200, 60);
            this.tabPage9.TabIndex = 1;
            this.tabPage9.Text = "通道2";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // gpTest
            // 
            this.gpTest.Controls.Add(this.ckDefectOutType);
            this.gpTest.Controls.Add(this.bnLevel);
            this.gpTest.Controls.Add(this.bnImport);
            this.gpTest.Controls.Add(this.bnCheckModel);
            this.gpTest.Controls.Add(this.bnSave);
            this.gpTest.Controls.Add(this.cbPartten);
            this.gpTest.Controls.Add(this.cbSaveNGMode);
            this.gpTest.Controls.Add(this.uiLabel2);
            this.gpTest.Controls.Add(this.cbSaveType);
            this.gpTest.Controls.Add(this.uiLabel1);
            this.gpTest.Controls.Add(this.uiCheckBox1);
            this.gpTest.Controls.Add(this.bnAIDefectLevel);
            this.gpTest.Controls.Add(this.ckMergeChannel);
            this.gpTest.Controls.Add(this.ckShowMode);
            this.gpTest.Controls.Add(this.ckSaveSmall);
            this.gpTest.Controls.Add(this.bnPre);
            this.gpTest.Controls.Add(this.bnCurr);
            this.gpTest.Controls.Add(this.bnNext);
            this.gpTest.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gpTest.Location = new System.Drawing.Point(284, 5);
            this.gpTest.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpTest.MinimumSize = new System.Drawing.Size(1, 1);
            this.gpTest.Name = "gpTest";
            this.gpTest.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.gpTest.Size = new System.Drawing.Size(596, 191);
            this.gpTest.TabIndex = 100;
            this.gpTest.Text = "单张测试";
            this.gpTest.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ckDefectOutType
            // 
            this.ckDefectOutType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckDefectOutType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ckDefectOutType.Location = new System.Drawing.Point(424, 40);
            this.ckDefectOutType.MinimumSize = new System.Drawing.Size(1, 1);
            this.ckDefectOutType.Name = "ckDefectOutType";
            this.ckDefectOutType.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.ckDefectOutType.Size = new System.Drawing.Size(143, 29);
            this.ckDefectOutType.TabIndex = 121;
            this.ckDefectOutType.Text = "缺陷类别输出";
            // 
            // bnLevel
            // 
            this.bnLevel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnLevel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnLevel.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnLevel.Location = new System.Drawing.Point(424, 107);
            this.bnLevel.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnLevel.Name = "bnLevel";
            this.bnLevel.RectSelectedColor = System.Drawing.Color.Empty;
            this.bnLevel.ShowFocusLine = true;
            this.bnLevel.Size = new System.Drawing.Size(143, 37);
            this.bnLevel.StyleCustomMode = true;
            this.bnLevel.TabIndex = 103;
            this.bnLevel.Text = "缺陷等级";
            this.bnLevel.Click += new System.EventHandler(this.bnLevel_Click);
            // 
            // bnImport
            // 
            this.bnImport.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnImport.Location = new System.Drawing.Point(424, 71);
            this.bnImport.Name = "bnImport";
            this.bnImport.Size = new System.Drawing.Size(70, 34);
            this.bnImport.Text = "导入图片";
            this.bnImport.Click += new System.EventHandler(this.bnImport_Click);
            // 
            // bnCheckModel
            // 
            this.bnCheckModel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnCheckModel.Location = new System.Drawing.Point(497, 71);
            this.bnCheckModel.Name = "bnCheckModel";
            this.bnCheckModel.Size = new System.Drawing.Size(70, 34);
            this.bnCheckModel.Text = "通道检查";
            this.bnCheckModel.Click += new System.EventHandler(this.bnCheckModel_Click);
            // 
            // bnSave
            // 
            this.bnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnSave.FillColor = System.Drawing.Color.FromArgb(220, 155, 40);
            this.bnSave.FillHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            this.bnSave.FillPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            this.bnSave.FillSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            this.bnSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnSave.Location = new System.Drawing.Point(424, 149);
            this.bnSave.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnSave.Name = "bnSave";
            this.bnSave.RectColor = System.Drawing.Color.FromArgb(220, 155, 40);
            this.bnSave.RectHoverColor = System.Drawing.Color.FromArgb(223, 174, 86);
            this.bnSave.RectPressColor = System.Drawing.Color.FromArgb(192, 137, 43);
            this.bnSave.RectSelectedColor = System.Drawing.Color.FromArgb(192, 137, 43);
            this.bnSave.ShowFocusLine = true;
            this.bnSave.Size = new System.Drawing.Size(143, 37);
            this.bnSave.Style = Sunny.UI.UIStyle.Orange;
            this.bnSave.StyleCustomMode = true;
            this.bnSave.TabIndex = 75;
            this.bnSave.Text = "保存参数";
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // cbPartten
            // 
            this.cbPartten.DataSource = null;
            this.cbPartten.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbPartten.FillColor = System.Drawing.Color.White;
            this.cbPartten.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cbPartten.Location = new System.Drawing.Point(344, 120);
            this.cbPartten.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbPartten.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbPartten.Name = "cbPartten";
            this.cbPartten.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbPartten.Size = new System.Drawing.Size(63, 29);
            this.cbPartten.TabIndex = 120;
            this.cbPartten.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbPartten.Watermark = "请选取图片通道";
            // 
            // cbSaveNGMode
            // 
            this.cbSaveNGMode.DataSource = null;
            this.cbSaveNGMode.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbSaveNGMode.FillColor = System.Drawing.Color.White;
            this.cbSaveNGMode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cbSaveNGMode.Location = new System.Drawing.Point(190, 120);
            this.cbSaveNGMode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbSaveNGMode.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbSaveNGMode.Name = "cbSaveNGMode";
            this.cbSaveNGMode.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbSaveNGMode.Size = new System.Drawing.Size(151, 29);
            this.cbSaveNGMode.TabIndex = 118;
            this.cbSaveNGMode.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbSaveNGMode.Watermark = "请选取图片通道";
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = true;
            this.uiLabel2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.uiLabel2.Location = new System.Drawing.Point(14, 123);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new System.Drawing.Size(179, 21);
            this.uiLabel2.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel2.TabIndex = 119;
            this.uiLabel2.Text = "存NG小图文件名格式：";
            this.uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbSaveType
            // 
            this.cbSaveType.DataSource = null;
            this.cbSaveType.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbSaveType.FillColor = System.Drawing.Color.White;
            this.cbSaveType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cbSaveType.Location = new System.Drawing.Point(190, 154);
            this.cbSaveType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbSaveType.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbSaveType.Name = "cbSaveType";
            this.cbSaveType.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbSaveType.Size = new System.Drawing.Size(217, 29);
            this.cbSaveType.TabIndex = 116;
            this.cbSaveType.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbSaveType.Watermark = "请选取图片通道";
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = true;
            this.uiLabel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.uiLabel1.Location = new System.Drawing.Point(14, 157);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(179, 21);
            this.uiLabel1.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel1.TabIndex = 117;
            this.uiLabel1.Text = "存NG小图文件夹模式：";
            this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiCheckBox1
            // 
            this.uiCheckBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiCheckBox1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.uiCheckBox1.Location = new System.Drawing.Point(109, 83);
            this.uiCheckBox1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiCheckBox1.Name = "uiCheckBox1";
            this.uiCheckBox1.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.uiCheckBox1.Size = new System.Drawing.Size(162, 29);
            this.uiCheckBox1.TabIndex = 105;
            this.uiCheckBox1.Text = "启用扣除前景存图";
            // 
            // bnAIDefectLevel
            // 
            this.bnAIDefectLevel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnAIDefectLevel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnAIDefectLevel.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnAIDefectLevel.Location = new System.Drawing.Point(14, 76);
            this.bnAIDefectLevel.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnAIDefectLevel.Name = "bnAIDefectLevel";
            this.bnAIDefectLevel.RectSelectedColor = System.Drawing.Color.Empty;
            this.bnAIDefectLevel.ShowFocusLine = true;
            this.bnAIDefectLevel.Size = new System.Drawing.Size(89, 37);
            this.bnAIDefectLevel.StyleCustomMode = true;
            this.bnAIDefectLevel.TabIndex = 104;
            this.bnAIDefectLevel.Text = "AI缺陷等级";
            this.bnAIDefectLevel.Click += new System.EventHandler(this.bnAIDefectLevel_Click);
            // 
            // ckMergeChannel
            // 
            this.ckMergeChannel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckMergeChannel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ckMergeChannel.Location = new System.Drawing.Point(270, 89);
            this.ckMergeChannel.MinimumSize = new System.Drawing.Size(1, 1);
            this.ckMergeChannel.Name = "ckMergeChannel";
            this.ckMergeChannel.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.ckMergeChannel.Size = new System.Drawing.Size(122, 29);
            this.ckMergeChannel.TabIndex = 37;
            this.ckMergeChannel.Text = "启用通道重叠";
            // 
            // ckShowMode
            // 
            this.ckShowMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckShowMode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ckShowMode.Location = new System.Drawing.Point(270, 60);
            this.ckShowMode.MinimumSize = new System.Drawing.Size(1, 1);
            this.ckShowMode.Name = "ckShowMode";
            this.ckShowMode.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.ckShowMode.Size = new System.Drawing.Size(122, 29);
            this.ckShowMode.TabIndex = 36;
            this.ckShowMode.Text = "是否显示结果";
            // 
            // ckSaveSmall
            // 
            this.ckSaveSmall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckSaveSmall.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ckSaveSmall.Location = new System.Drawing.Point(270, 35);
            this.ckSaveSmall.MinimumSize = new System.Drawing.Size(1, 1);
            this.ckSaveSmall.Name = "ckSaveSmall";
            this.ckSaveSmall.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.ckSaveSmall.Size = new System.Drawing.Size(122, 29);
            this.ckSaveSmall.TabIndex = 15;
            this.ckSaveSmall.Text = "是否保存小图";
            // 
            // bnPre
            // 
            this.bnPre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnPre.Enabled = false;
            this.bnPre.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnPre.Location = new System.Drawing.Point(190, 35);
            this.bnPre.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnPre.Name = "bnPre";
            this.bnPre.ShowFocusLine = true;
            this.bnPre.Size = new System.Drawing.Size(74, 35);
            this.bnPre.TabIndex = 13;
            this.bnPre.Text = "上一张";
            this.bnPre.Click += new System.EventHandler(this.bnPre_Click);
            // 
            // bnCurr
            // 
            this.bnCurr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnCurr.Enabled = false;
            this.bnCurr.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnCurr.Location = new System.Drawing.Point(102, 35);
            this.bnCurr.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnCurr.Name = "bnCurr";
            this.bnCurr.ShowFocusLine = true;
            this.bnCurr.Size = new System.Drawing.Size(74, 35);
            this.bnCurr.TabIndex = 12;
            this.bnCurr.Text = "当前";
            this.bnCurr.Click += new System.EventHandler(this.bnCurr_Click);
            // 
            // bnNext
            // 
            this.bnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnNext.Enabled = false;
            this.bnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnNext.Location = new System.Drawing.Point(14, 35);
            this.bnNext.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnNext.Name = "bnNext";
            this.bnNext.ShowFocusLine = true;
            this.bnNext.Size = new System.Drawing.Size(74, 35);
            this.bnNext.TabIndex = 11;
            this.bnNext.Text = "下一张";
            this.bnNext.Click += new System.EventHandler(this.bnNext_Click);
            // 
            // gbImages
            // 
            this.gbImages.Controls.Add(this.bnEmpty);
            this.gbImages.Controls.Add(this.bnProcAll);
            this.gbImages.Controls.Add(this.ckReduceEdge);
            this.gbImages.Controls.Add(this.ckReduceInner);
            this.gbImages.Controls.Add(this.bnDark);
            this.gbImages.Controls.Add(this.uiLabel6);
            this.gbImages.Controls.Add(this.cbPos);
            this.gbImages.Controls.Add(this.bnReadImgs);
            this.gbImages.Controls.Add(this.bnFolder);
            this.gbImages.Controls.Add(this.bnFile);
            this.gbImages.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gbImages.Location = new System.Drawing.Point(0, 5);
            this.gbImages.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbImages.MinimumSize = new System.Drawing.Size(1, 1);
            this.gbImages.Name = "gbImages";
            this.gbImages.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.gbImages.Size = new System.Drawing.Size(276, 191);
            this.gbImages.TabIndex = 99;
            this.gbImages.Text = "输入图像选择";
            this.gbImages.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnEmpty
            // 
            this.bnEmpty.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnEmpty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnEmpty.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnEmpty.Location = new System.Drawing.Point(142, 107);
            this.bnEmpty.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnEmpty.Name = "bnEmpty";
            this.bnEmpty.RectSelectedColor = System.Drawing.Color.Empty;
            this.bnEmpty.ShowFocusLine = true;
            this.bnEmpty.Size = new System.Drawing.Size(122, 37);
            this.bnEmpty.StyleCustomMode = true;
            this.bnEmpty.TabIndex = 121;
            this.bnEmpty.Text = "空位参数";
            this.bnEmpty.Click += new System.EventHandler(this.bnEmpty_Click);
            // 
            // bnProcAll
            // 
            this.bnProcAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnProcAll.Enabled = false;
            this.bnProcAll.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnProcAll.Location = new System.Drawing.Point(142, 68);
            this.bnProcAll.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnProcAll.Name = "bnProcAll";
            this.bnProcAll.ShowFocusLine = true;
            this.bnProcAll.Size = new System.Drawing.Size(122, 35);
            this.bnProcAll.TabIndex = 120;
            this.bnProcAll.Text = "处理所有图片";
            this.bnProcAll.Click += new System.EventHandler(this.bnProcAll_Click);
            // 
            // ckReduceEdge
            // 
            this.ckReduceEdge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckReduceEdge.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ckReduceEdge.Location = new System.Drawing.Point(14, 73);
            this.ckReduceEdge.MinimumSize = new System.Drawing.Size(1, 1);
            this.ckReduceEdge.Name = "ckReduceEdge";
            this.ckReduceEdge.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.ckReduceEdge.Size = new System.Drawing.Size(122, 29);
            this.ckReduceEdge.TabIndex = 119;
            this.ckReduceEdge.Text = "去除边缘";
            // 
            // ckReduceInner
            // 
            this.ckReduceInner.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckReduceInner.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ckReduceInner.Location = new System.Drawing.Point(14, 108);
            this.ckReduceInner.MinimumSize = new System.Drawing.Size(1, 1);
            this.ckReduceInner.Name = "ckReduceInner";
            this.ckReduceInner.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.ckReduceInner.Size = new System.Drawing.Size(122, 29);
            this.ckReduceInner.TabIndex = 118;
            this.ckReduceInner.Text = "去除内部异常";
            // 
            // bnDark
            // 
            this.bnDark.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnDark.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnDark.ForeSelectedColor = System.Drawing.Color.Empty;
            this.bnDark.Location = new System.Drawing.Point(142, 148);
            this.bnDark.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnDark.Name = "bnDark";
            this.bnDark.RectSelectedColor = System.Drawing.Color.Empty;
            this.bnDark.ShowFocusLine = true;
            this.bnDark.Size = new System.Drawing.Size(122, 37);
            this.bnDark.StyleCustomMode = true;
            this.bnDark.TabIndex = 117;
            this.bnDark.Text = "暗裂参数";
            this.bnDark.Click += new System.EventHandler(this.bnDark_Click);
            // 
            // uiLabel6
            // 
            this.uiLabel6.AutoSize = true;
            this.uiLabel6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.uiLabel6.Location = new System.Drawing.Point(-1, 151);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Size = new System.Drawing.Size(58, 21);
            this.uiLabel6.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel6.TabIndex = 116;
            this.uiLabel6.Text = "工位：";
            this.uiLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbPos
            // 
            this.cbPos.DataSource = null;
            this.cbPos.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbPos.FillColor = System.Drawing.Color.White;
            this.cbPos.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cbPos.Location = new System.Drawing.Point(57, 149);
            this.cbPos.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbPos.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbPos.Name = "cbPos";
            this.cbPos.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbPos.Size = new System.Drawing.Size(78, 29);
            this.cbPos.TabIndex = 115;
            this.cbPos.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbPos.Watermark = "请选取图片通道";
            // 
            // bnReadImgs
            // 
            this.bnReadImgs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnReadImgs.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnReadImgs.Location = new System.Drawing.Point(142, 148);
            this.bnReadImgs.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnReadImgs.Name = "bnReadImgs";
            this.bnReadImgs.ShowFocusLine = true;
            this.bnReadImgs.Size = new System.Drawing.Size(122, 35);
            this.bnReadImgs.TabIndex = 41;
            this.bnReadImgs.Text = "批量读取照片";
            this.bnReadImgs.Visible = false;
            this.bnReadImgs.Click += new System.EventHandler(this.bnReadImgs_Click);
            // 
            // bnFolder
            // 
            this.bnFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnFolder.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnFolder.Location = new System.Drawing.Point(142, 29);
            this.bnFolder.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnFolder.Name = "bnFolder";
            this.bnFolder.ShowFocusLine = true;
            this.bnFolder.Size = new System.Drawing.Size(122, 35);
            this.bnFolder.TabIndex = 6;
            this.bnFolder.Text = "选择文件夹.....";
            this.bnFolder.Click += new System.EventHandler(this.bnFolder_Click);
            // 
            // bnFile
            // 
            this.bnFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnFile.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bnFile.Location = new System.Drawing.Point(14, 29);
            this.bnFile.MinimumSize = new System.Drawing.Size(1, 1);
            this.bnFile.Name = "bnFile";
            this.bnFile.ShowFocusLine = true;
            this.bnFile.Size = new System.Drawing.Size(122, 35);
            this.bnFile.TabIndex = 5;
            this.bnFile.Text = "选择文件";
            this.bnFile.Click += new System.EventHandler(this.bnFile_Click);
            // 
            // PanelParamSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uiPanel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PanelParamSet";
            this.Size = new System.Drawing.Size(2007, 1799);
            this.uiPanel1.ResumeLayout(false);
            this.tableLayoutAll.ResumeLayout(false);
            this.uiTabControl2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.uiTabControl3.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tableLayoutMain.ResumeLayout(false);
            this.pnUp.ResumeLayout(false);
            this.tabChannels.ResumeLayout(false);
            this.gpTest.ResumeLayout(false);
            this.gpTest.PerformLayout();
            this.gbImages.ResumeLayout(false);
            this.gbImages.PerformLayout();
            this.ResumeLayout(false);
        }

        private Sunny.UI.UIPanel uiPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutAll;
        private Sunny.UI.UIPanel pnUp;
        private Sunny.UI.UITabControl uiTabControl2;
        private System.Windows.Forms.TabPage tpDefect;
        private Sunny.UI.UIGroupBox gbImages;
        private Sunny.UI.UIButton bnReadImgs;
        private Sunny.UI.UIButton bnFolder;
        private Sunny.UI.UIButton bnFile;
        private Sunny.UI.UIGroupBox gpTest;
        private Sunny.UI.UICheckBox ckShowMode;
        private Sunny.UI.UICheckBox ckSaveSmall;
        private Sunny.UI.UIButton bnPre;
        private Sunny.UI.UIButton bnCurr;
        private Sunny.UI.UIButton bnNext;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.FolderBrowserDialog FBD;
        private Sunny.UI.UITabControl uiTabControl3;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.PropertyGrid proGrid1;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.PropertyGrid proGrid2;
        private Sunny.UI.UITreeView tvRegions;
        private Sunny.UI.UITabControl tabChannels;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private Sunny.UI.UIButton bnSave;
        private Sunny.UI.UIButton bnLevel;
        private Sunny.UI.UIButton bnImport;
        private Sunny.UI.UIButton bnCheckModel;
        private Sunny.UI.UICheckBox ckMergeChannel;
        private Sunny.UI.UIButton bnAIDefectLevel;
        private Sunny.UI.UILabel uiLabel6;
        private Sunny.UI.UIComboBox cbPos;
        private Sunny.UI.UICheckBox uiCheckBox1;
        private Sunny.UI.UIButton bnDark;
        private Sunny.UI.UIComboBox cbSaveNGMode;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UIComboBox cbSaveType;
        private Sunny.UI.UILabel uiLabel2;
        private Sunny.UI.UIComboBox cbPartten;
        private Sunny.UI.UICheckBox ckReduceEdge;
        private Sunny.UI.UICheckBox ckReduceInner;
        private Sunny.UI.UICheckBox ckDefectOutType;
        private Sunny.UI.UIButton bnProcAll;
        private Sunny.UI.UIButton bnEmpty;
    }
}
