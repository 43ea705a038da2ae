/*
 * Shows one grid row per entry of CheckNames, lets the user type an NG level for each, and writes
 * the list back to the current product before saving the configuration. InitData must run before
 * the form is shown: it sets product, which Levels, Rows and the save handler all read, and it
 * fills the grid. Rows matches stored levels to names by position, and bnSave_Click rebuilds the
 * list in grid row order, so index i of the saved list always belongs to CheckNames[i]. Levels and
 * Rows are virtual, so a subclass can point the same grid at another list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Sense.Algorithm.Chip.UI
{
    /// <summary>
    /// 缺陷等级：缺陷检出表每个检测项一行，设置其NG等级，保存到产品
    /// </summary>
    public class FNGLevel : UIForm
    {
        /// <summary>缺陷检出表的检测项，按列顺序</summary>
        public static readonly string[] CheckNames = { "2黑白点", "3黑白点", "4Finger多金", "5断开", "6CBHuan", "7CB主条", "8Mesa缺失", "9圈状",
            "10Bin值", "11PV残留", "12跨区域", "13多胞多晶", "14暗断线", "15晶粒错误", "16划痕检测", "17灰度", "18尺寸测量", "19LD偏移",
            "20字符识别", "21AI检测", "22切割波浪线", "23色差FFT", "24抽色晶粒", "25大小边" };

        /// <summary>
        /// No added or deleted rows and single full-row selection keep the grid at exactly the rows
        /// InitData puts in.
        /// </summary>
        protected readonly DataGridView dgvLevels = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.FromArgb(235, 243, 255),
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
        };
        /// <summary>
        /// Right-to-left flow places the first added button at the right edge, so 取消 ends up to the
        /// right of 保存.
        /// </summary>
        protected readonly FlowLayoutPanel pnButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 52, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
        /// <summary>
        /// Set only by InitData; while it is null, Levels, Rows and saving throw
        /// NullReferenceException.
        /// </summary>
        protected ProductInfo product;

        public FNGLevel()
        {
            Text = "缺陷等级";
            ClientSize = new Size(460, 640);
            StartPosition = FormStartPosition.CenterScreen;
            dgvLevels.Columns.Add("colName", "检测项");
            dgvLevels.Columns.Add("colLevel", "NG等级");
            // Names cannot be edited, so each saved Name is the CheckNames text; only the level
            // cell is user input.
            dgvLevels.Columns[0].ReadOnly = true;
            AddButton("取消", (s, e) => Close());
            AddButton("保存", bnSave_Click);
            // WinForms docks in reverse order of addition, so the bottom panel added last is laid
            // out first and the grid fills the space left above it.
            Controls.Add(dgvLevels);
            Controls.Add(pnButtons);
        }

        /// <summary>
        /// Builds a fixed-size button, wires the handler and appends it to the bottom panel; the
        /// button is returned so callers can change it further.
        /// </summary>
        protected UIButton AddButton(string text, EventHandler click)
        {
            var bn = new UIButton { Text = text, Size = new Size(96, 36) };
            bn.Click += click;
            pnButtons.Controls.Add(bn);
            return bn;
        }

        /// <summary>本窗口编辑的等级表</summary>
        protected virtual List<NGLevelInfo> Levels { get => product.NGLevels; set => product.NGLevels = value; }

        /// <summary>载入当前产品的等级；没有产品时报错并返回 false</summary>
        public bool InitData()
        {
            // A missing configuration short-circuits the whole call, and an unknown setProductID
            // gives null too; both end in the error below.
            product = AppCfg.Cfg?.GetProduct(AppCfg.Cfg.setProductID);
            if (product == null)
            {
                AppUtil.ShowErrorBox("当前产品信息为空！");
                return false;
            }
            // Clearing first lets InitData be called again without duplicating rows.
            dgvLevels.Rows.Clear();
            foreach (NGLevelInfo l in Rows()) dgvLevels.Rows.Add(l.Name, l.Level.ToString());
            return true;
        }

        /// <summary>每个检测项一行，未设置的为1级</summary>
        protected virtual List<NGLevelInfo> Rows()
        {
            var rows = new List<NGLevelInfo>();
            // Stored levels are matched by index, not by Name: with 3 stored entries, items 0–2
            // show their stored Level and items 3–23 default to 1, and stored entries past index
            // 23 are not shown.
            for (int i = 0; i < CheckNames.Length; i++)
                rows.Add(new NGLevelInfo { Name = CheckNames[i], Level = i < Levels.Count ? Levels[i].Level : 1 });
            return rows;
        }

        /// <summary>检查各行(名称非空、等级为非负整数)后写入产品并保存配置</summary>
        protected void bnSave_Click(object sender, EventArgs e)
        {
            // Commits a cell still in edit mode so its typed value takes part in the check.
            dgvLevels.EndEdit();
            var levels = new List<NGLevelInfo>();
            foreach (DataGridViewRow row in dgvLevels.Rows)
            {
                // Convert.ToString gives an empty string for a null cell, so Trim does not throw
                // and an empty name is rejected below.
                string name = Convert.ToString(row.Cells[0].Value).Trim();
                // "2" and "0" pass; "-1", "1.5" or an empty cell fail; the check stops at the
                // first bad row and nothing is written.
                if (name == "" || !int.TryParse(Convert.ToString(row.Cells[1].Value), out int level) || level < 0)
                {
                    AppUtil.ShowErrorBox("第" + (row.Index + 1) + "行：名称不能为空，NG等级须为非负整数！");
                    return;
                }
                levels.Add(new NGLevelInfo { Name = name, Level = level });
            }
            // The product's list is replaced only after every row passed, so a rejected save
            // leaves it unchanged.
            Levels = levels;
            // Setting DialogResult closes a modal form; when SaveCfg returns false the form stays
            // open, but the product already holds the new levels.
            if (AppCfg.Instance.SaveCfg(false))
            {
                AppUtil.ShowSuccessTip(Text + "保存成功！");
                DialogResult = DialogResult.OK;
            }
        }
    }
}
