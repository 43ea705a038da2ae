/*
 * Edits the check parameters named DarkSplitDefect of every region of one position, or only the
 * position's EmptyDefect when IsEmpty is set. Each product object is paired with an XmlSerializer
 * deep copy, the PropertyGrid edits only the copy, and Save copies the values back and writes the
 * configuration. InitData must run before the form is shown, because OnLoad closes the form when
 * no position was loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Sense.Algorithm.Chip.UI
{
    /// <summary>
    /// 暗裂参数：工位 CurPos 各区域的暗断线(14)检测参数；IsEmpty 时为该工位的空位检测参数。
    /// 在副本上编辑，保存时写回产品并保存配置
    /// </summary>
    public class FDarkCrack : UIForm
    {
        public int CurPos { get; set; } = 1;
        public bool IsEmpty { get; set; }

        private readonly ListBox lbRegions = new ListBox { Dock = DockStyle.Left, Width = 260, IntegralHeight = false };
        private readonly PropertyGrid proGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false, ViewBackColor = Color.FromArgb(235, 243, 255) };
        /// <summary>[0] 为产品中的对象，[1] 为正在编辑的副本</summary>
        private readonly List<DefectInfo[]> edits = new List<DefectInfo[]>();
        private PositionInfo pos;

        public FDarkCrack()
        {
            ClientSize = new Size(720, 520);
            StartPosition = FormStartPosition.CenterScreen;
            var pnButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 52, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            var bnCancel = new UIButton { Text = "取消", Size = new Size(100, 36) };
            var bnSave = new UIButton { Text = "保存", Size = new Size(100, 36) };
            bnCancel.Click += (s, e) => Close();
            bnSave.Click += bnSave_Click;
            pnButtons.Controls.Add(bnCancel);
            pnButtons.Controls.Add(bnSave);
            // The list and edits are filled in the same order, so a list index is also an edits
            // index.
            lbRegions.SelectedIndexChanged += (s, e) => proGrid.SelectedObject = lbRegions.SelectedIndex < 0 ? null : edits[lbRegions.SelectedIndex][1];
            Controls.Add(proGrid);
            Controls.Add(lbRegions);
            Controls.Add(pnButtons);
        }

        /// <summary>载入工位 CurPos 的参数；没有产品或工位时报错并返回 false(窗口显示即关闭)</summary>
        public bool InitData()
        {
            edits.Clear();
            lbRegions.Items.Clear();
            pos = AppCfg.Cfg?.GetProduct(AppCfg.Cfg.setProductID)?.GetPos(CurPos);
            Text = (IsEmpty ? "空位参数-工位" : "暗裂参数-工位") + CurPos;
            if (pos == null)
            {
                AppUtil.ShowErrorBox("当前产品或工位" + CurPos + "信息为空！");
                return false;
            }
            // In empty mode there is a single pair and no list, so the grid is bound straight to
            // that copy.
            lbRegions.Visible = !IsEmpty;
            if (IsEmpty)
            {
                // Editing a deep copy leaves the product untouched until Save, so Cancel discards
                // every change.
                edits.Add(new DefectInfo[] { pos.EmptyDefect, DeepCopyHelper.DeepCopyWithXmlSerializer(pos.EmptyDefect) });
                proGrid.SelectedObject = edits[0][1];
                return true;
            }
            for (int c = 0; c < pos.MulRegions.Count; c++)
                foreach (RegionInfo r in pos.MulRegions[c])
                {
                    edits.Add(new DefectInfo[] { r.DarkSplitDefect, DeepCopyHelper.DeepCopyWithXmlSerializer(r.DarkSplitDefect) });
                    lbRegions.Items.Add("通道" + (c + 1) + "-区域" + r.id + "-" + r.DefectName);
                }
            if (lbRegions.Items.Count > 0) lbRegions.SelectedIndex = 0;
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // pos is still null if InitData failed or was never called, so the form closes as soon
            // as it loads.
            if (pos == null) Close();
        }

        /// <summary>副本的值写回产品中的对象(对象不换，参数页的表格仍指向它们)，再保存配置</summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            // Every writable public property is copied from the copy back onto the product's
            // object, so the object keeps its identity.
            foreach (DefectInfo[] d in edits)
                foreach (var p in d[0].GetType().GetProperties())
                    if (p.CanWrite) p.SetValue(d[0], p.GetValue(d[1]));
            // On a failed save the form stays open with the edits kept; only success sets
            // DialogResult to OK.
            if (AppCfg.Instance.SaveCfg(false))
            {
                AppUtil.ShowSuccessTip(Text + "保存成功！");
                DialogResult = DialogResult.OK;
            }
        }
    }
}
