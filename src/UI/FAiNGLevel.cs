/*
 * Reuses the FNGLevel grid for AI defect categories. The first column becomes editable so users
 * can name categories, buttons add and remove rows, and Levels reads and writes the product's
 * AiNGLevels.
 */
using System.Collections.Generic;

namespace Sense.Algorithm.Chip.UI
{
    /// <summary>
    /// AI缺陷等级：每个AI缺陷类别一行(由用户添加、删除)，设置其NG等级，保存到产品
    /// </summary>
    public class FAiNGLevel : FNGLevel
    {
        public FAiNGLevel()
        {
            Text = "AI缺陷等级";
            dgvLevels.Columns[0].HeaderText = "AI缺陷类别";
            dgvLevels.Columns[0].ReadOnly = false;
            AddButton("删除", (s, e) =>
            {
                if (dgvLevels.CurrentRow != null) dgvLevels.Rows.Remove(dgvLevels.CurrentRow);
            });
            AddButton("添加", (s, e) =>
            {
                // A new row gets a numbered name and level "1", and its name cell opens for
                // editing at once.
                int i = dgvLevels.Rows.Add("类别" + (dgvLevels.Rows.Count + 1), "1");
                dgvLevels.CurrentCell = dgvLevels.Rows[i].Cells[0];
                dgvLevels.BeginEdit(true);
            });
        }

        protected override List<NGLevelInfo> Levels { get => product.AiNGLevels; set => product.AiNGLevels = value; }

        protected override List<NGLevelInfo> Rows() => Levels;
    }
}
