/*
 * Lets the user open a BMP, runs ImgProcUtil.CalAngle on it with the product chosen in InitData,
 * shows the angle and message in the label, and draws the image with the match results and an
 * angle caption in the render control. InitData has to succeed before an image is chosen, since
 * ShowAngle uses the product it stores; it also requires rotate.shm in the folder
 * InspectEngine.PosDir gives for index 1. ShowAngle turns the global showTest flag on only around
 * the calculation and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HalconDotNet;
using Sense.Algorithm.Chip;
using Sunny.UI;

namespace Sense.Preview.UI
{
    /// <summary>预扫描测试：选一张图，用产品工位1的旋转模板算出角度，显示匹配与角度</summary>
    public class FPreview : UIForm
    {
        private readonly FormSuperRender _HWin = new FormSuperRender { Dock = DockStyle.Fill };
        private readonly UIButton bnImage = new UIButton { Text = "选择图片", Dock = DockStyle.Left, Width = 140 };
        private readonly UILabel lbResult = new UILabel { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private ProductInfo product;

        public FPreview()
        {
            Text = "预扫描测试";
            ClientSize = new Size(1000, 760);
            StartPosition = FormStartPosition.CenterParent;
            var top = new UIPanel { Dock = DockStyle.Top, Height = 44, Padding = new Padding(4) };
            top.Controls.Add(lbResult);
            top.Controls.Add(bnImage);
            Controls.Add(_HWin);
            Controls.Add(top);
            bnImage.Click += bnImage_Click;
        }

        /// <summary>产品或其旋转模板缺失时返回 false，res 为原因</summary>
        public bool InitData(int productId, out string res)
        {
            product = AppCfg.Cfg?.GetProduct(productId);
            // res is empty only on success; otherwise it carries the reason for the caller to
            // show.
            if (product == null) { res = "产品" + productId + "不存在！"; return false; }
            string file = InspectEngine.PosDir(product, 1, BLL.IsHost) + "rotate.shm";
            res = File.Exists(file) ? "" : "旋转模板不存在，请先在模板页制作：" + file;
            return res == "";
        }

        private void bnImage_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog; cancelling does nothing.
            using (var dlg = new OpenFileDialog { Title = "请选择文件", Filter = "*.bmp|*.bmp" })
                if (dlg.ShowDialog(this) == DialogResult.OK) ShowAngle(dlg.FileName);
        }

        private void ShowAngle(string file)
        {
            // The previous flag is saved so the finally block restores it even when loading the
            // image or CalAngle throws.
            bool showTest = AppCfg.Cfg.showTest;
            try
            {
                var img = new HImage(file);
                AppCfg.Cfg.showTest = true;
                double a = ImgProcUtil.CalAngle(product, img, out ResultInfo rs, out string msg, 1, false);
                // The angle is shown with three decimals, e.g. 1.23456 becomes "1.235".
                lbResult.Text = "计算出角度为：" + a.ToString("0.000") + "°  " + msg;
                _HWin.SmallsByRow = rs.SmallsByRow;
                _HWin.TextList = new List<TextItem> { new TextItem(10, 10, "角度：" + a.ToString("0.000"), "yellow") };
                _HWin.SetHImage(img, true);
                img.Dispose();
                rs.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure, such as an unreadable file, only shows its message; the label and
                // display keep their previous content.
                AppUtil.ShowErrorBox(ex.Message);
            }
            finally { AppCfg.Cfg.showTest = showTest; }
        }
    }
}
