/*
 * Checks, displays and edits the inspection regions of each channel of the current product
 * position, as the channel-level handlers of the region setup panel. A self-check walks every
 * channel for a saved pose and every enabled region for its region file. Other handlers show a
 * saved region moved into the match pose, open the model dialogs, build a working region from
 * Gerber CAD files or cut a saved region out of it, and rebuild the colour-space images of a
 * channel. Most of them share the working region SegRegions, the subtract region ProcSubRegion,
 * SavedRegions, SpaceImages and currChannelID/currRegionIDs. Region files are found under the
 * product id, or under AlgorithmConfig and the material id when BLL.IsHost is set. RefreshChannel
 * must fill SpaceImages before bnLDModel or bnMatchSeg index it by the selected cbSpace entry.
 */
using Sense.Algorithm.Chip.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HalconDotNet;
using Sunny.UI;
using System.Drawing.Imaging;

namespace Sense.Algorithm.Chip
{
    public partial class PanelRegionSet : UserControl
    {
        /// <summary>
        /// Walks every channel of the current position and stops at the first problem with an error
        /// box. The success tip is shown only when each channel has a nonzero row and column and
        /// each of its enabled region files exists.
        /// </summary>
        private void bnCheck_Click(object sender, EventArgs e)
        {
            // GetPos(CurPos) is looked up again on each use, so the loop always reads the position
            // that is current at that moment.
            for (int i = 0; i < CurrProduct.GetPos(CurPos).ChannelCount; i++)
            {
                double rows,cols,angle;
                // With several shape templates per channel, the pose comes from the per-template
                // lists, otherwise from the single-pose arrays indexed by channel.
                if (CurrProduct.GetPos(CurPos).MulShapeModel)
                {
                    // A channel with fewer templates than the selected tab is checked with its first
                    // model's pose, as tabModels_SelectedIndexChanged shows it.
                    int m = CurrProduct.GetPos(CurPos).MulRegionModelRows[i].Count() > tabModels.SelectedIndex ? tabModels.SelectedIndex : 0;
                    rows = CurrProduct.GetPos(CurPos).MulRegionModelRows[i][m];
                    cols = CurrProduct.GetPos(CurPos).MulRegionModelCols[i][m];
                    angle = CurrProduct.GetPos(CurPos).MulRegionModelAngles[i][m];
                }
                else
                {
                    rows = CurrProduct.GetPos(CurPos).RegionModelRows[i];
                    cols = CurrProduct.GetPos(CurPos).RegionModelCols[i];
                    angle = CurrProduct.GetPos(CurPos).RegionModelAngles[i];
                }

                // A row or column of 0 is taken as an unset centre of gravity, so the check stops
                // at the first such channel. An angle of 0 is an ordinary pose.
                if (rows == 0 || cols == 0)
                {
                    AppUtil.ShowErrorBox($"通道{i + 1}，重心未设置！请设置保存！");
                    return;
                }
                // Only regions flagged enabled are checked, so a disabled region with no file does
                // not fail the check.
                List<RegionInfo> regions = CurrProduct.GetPos(CurPos).MulRegions[i];
                for (int j = 0; j < regions.Count; j++)
                {
                    if (regions[j].enabled)
                    {
                        // The channel number in the name is 0-based and the region number 1-based.
                        // For example, channel i = 2 and region j = 0 give
                        // Pos{CurPos}/region_2_1.tif, the same scheme bnLDModel and bnCadSub use.
                        string regionPath = $"{ CurrProduct.id}/Pos{CurPos}/region_{i}_{j + 1}.tif";
                        if (BLL.IsHost)
                        {
                            regionPath = $"AlgorithmConfig/{CurrProduct.materialID}/Pos{CurPos}/region_{i}_{j + 1}.tif";
                        }
                        bool exist = File.Exists(regionPath);
                        if (!exist)
                        {
                            AppUtil.ShowErrorBox($"通道{i + 1}，区域{j + 1}，文件不存在！请设置保存！");
                            return;
                        }
                    }
                }
            }
            AppUtil.ShowInfoTip("自检通过！");

        }
        /// <summary>
        /// Toggling the box only redraws. ShowMatchRegion reads ckShowMatchLocal itself to pick the
        /// mode.
        /// </summary>
        private void ckShowMatchLocal_CheckedChanged(object sender, EventArgs e)
        {
            ShowMatchRegion();
        }

        /// <summary>
        /// Shows the selected saved region either moved into the current match pose on the
        /// channel's small image, or unchanged on the channel's crop image. It also records the
        /// tree selection as the current region of the channel.
        /// </summary>
        private void ShowMatchRegion()
        {
            TreeNode node = tvRegions.SelectedNode;
            // This stored index is what bnLDModel, bnDeformModel, bnMatchSeg and bnCadSub later
            // use to name the region file.
            currRegionIDs[currChannelID] = node.Index;
            if (ckShowMatchLocal.Checked)
            {
                HShapeModel m = new HShapeModel();
                ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                // Turns the 0-based channel index into a letter for the image file name: 0 gives
                // "a", 1 gives "b", 2 gives "c".
                byte[] byteArray = new byte[] { (byte)('a' + currChannelID) };
                string channelStr = asciiEncoding.GetString(byteArray);
                // Transforms only when a saved region exists at the selected index. Otherwise
                // nothing new is drawn in this mode.
                if (SavedRegions != null && SavedRegions.Count > currRegionIDs[currChannelID] && SavedRegions[currRegionIDs[currChannelID]] != null)
                {
                    // 将已经保存的区域转换至当前定位状态
                    HHomMat2D m1 = new HHomMat2D();
                    if (CurrProduct.GetPos(CurPos).MulShapeModel)
                    {
                        // The rigid transform maps the region's reference pose (template pose plus
                        // the region's own offset) onto the channel's model pose. For example, a
                        // template row of 100 plus OffsetRow 5 is 105, and with a model row of 120
                        // and equal angles the region moves down 15 rows.
                        m1.VectorAngleToRigid(
                        CurrProduct.GetPos(CurPos).MulRegionModelRows[currChannelID][tabModels.SelectedIndex] + CurrProduct.GetPos(CurPos).MulRegions[currChannelID][currRegionIDs[currChannelID]].OffsetRow,
                        CurrProduct.GetPos(CurPos).MulRegionModelCols[currChannelID][tabModels.SelectedIndex] + CurrProduct.GetPos(CurPos).MulRegions[currChannelID][currRegionIDs[currChannelID]].OffsetCol,
                        CurrProduct.GetPos(CurPos).MulRegionModelAngles[currChannelID][tabModels.SelectedIndex] + CurrProduct.GetPos(CurPos).MulRegions[currChannelID][currRegionIDs[currChannelID]].OffsetAngle,
                        CurrProduct.GetPos(CurPos).ModelRows[currChannelID], CurrProduct.GetPos(CurPos).ModelCols[currChannelID], CurrProduct.GetPos(CurPos).ModelAngles[currChannelID]);
                    }
                    else
                    {
                        // Same mapping as above, but taking the reference pose from the
                        // single-pose arrays instead of the selected template.
                        m1.VectorAngleToRigid(
                        CurrProduct.GetPos(CurPos).RegionModelRows[currChannelID] + CurrProduct.GetPos(CurPos).MulRegions[currChannelID][currRegionIDs[currChannelID]].OffsetRow,
                        CurrProduct.GetPos(CurPos).RegionModelCols[currChannelID] + CurrProduct.GetPos(CurPos).MulRegions[currChannelID][currRegionIDs[currChannelID]].OffsetCol,
                        CurrProduct.GetPos(CurPos).RegionModelAngles[currChannelID] + CurrProduct.GetPos(CurPos).MulRegions[currChannelID][currRegionIDs[currChannelID]].OffsetAngle,
                        CurrProduct.GetPos(CurPos).ModelRows[currChannelID], CurrProduct.GetPos(CurPos).ModelCols[currChannelID], CurrProduct.GetPos(CurPos).ModelAngles[currChannelID]);
                    }
                    // Nearest-neighbour interpolation keeps the moved region on whole pixels
                    // without smoothing its border.
                    HRegion savedRegionTL = SavedRegions[currRegionIDs[currChannelID]].AffineTransRegion(m1, "nearest_neighbor");

                    HImage image = new HImage();

                    // The background is small_{letter}.bmp in the position folder, for example
                    // Pos1/small_a.bmp for the first channel.
                    string imagePath = $@"{CurrProduct.id}/Pos{CurPos}";
                    if (BLL.IsHost)
                    {
                        imagePath = $@"AlgorithmConfig/{CurrProduct.materialID}/Pos{CurPos}";
                    }
                    imagePath += $@"/small_{channelStr}.bmp";

                    image.ReadImage(imagePath);
                    _HWin.SetHImage(image, false, false);
                    _HWin.DispObj(savedRegionTL, true, false, true);
                }
            }
            else
            {
                // drawRegion ends up true on this path whatever it was before. It is cleared while
                // the crop image and region are placed and set again afterwards.
                if (drawRegion)
                    drawRegion = false;
                // The crop image is shown only if one exists for this position and channel index.
                if (CropImages != null && CropImages.ContainsKey(CurPos) && CropImages[CurPos].Count > currChannelID)
                    _HWin.SetHImage(CropImages[CurPos][currChannelID], false, false);
                // Here the saved region is drawn as stored, in crop-image coordinates, with no
                // pose transform.
                if (SavedRegions != null && SavedRegions.Count > node.Index && SavedRegions[node.Index] != null)
                {
                    _HWin.DispObj(SavedRegions[node.Index], true, false, true);
                }
                drawRegion = true;
            }

            for (int i = 0; SavedRegions != null && i < SavedRegions.Count; i++)
            {
                if (tvRegions.Nodes[i].Checked)
                {
                }
            }
        }
        private void ckRect_CheckedChanged(object sender, EventArgs e)
        {
            // Passes the rectangle option straight to the window's IsRect flag.
            _HWin.IsRect = ckRect.Checked;
        }

        /// <summary>
        /// Puts the window into subtract mode: it freezes moving, disables this button, takes the
        /// reduce radius from the text box, and shows any existing subtract region before IsSubbing
        /// is set.
        /// </summary>
        private void bnReduceRegion_Click(object sender, EventArgs e)
        {
            try
            {
                _HWin.CanMove = false;
                bnReduceRegion.Enabled = false;
                _HWin.ReduceRadius = txtReduceCircleRadius.DoubleValue;
                if (ProcSubRegion != null)
                {
                    _HWin.DispObj(ProcSubRegion, true, true, true);
                }
                _HWin.IsSubbing = true;

            }
            catch (Exception ex)
            {
                // Any exception while preparing subtract mode is only reported in an error box.
                // Settings already applied before the failure stay as they are.
                AppUtil.ShowErrorBox(ex.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Disposing and nulling the subtract region makes the null checks in bnReadCad, bnCadSub
        /// and bnReduceRegion skip drawing it.
        /// </summary>
        private void bnClearSub_Click(object sender, EventArgs e)
        {
            ProcSubRegion?.Dispose();
            ProcSubRegion = null;
        }



        /// <summary>
        /// Creates an ROI of the shape chosen by the radio buttons, tried in the order rectangle,
        /// circle, line, rotated rectangle. If none is checked, no ROI is set.
        /// </summary>
        private void uiButton1_Click(object sender, EventArgs e)
        {
            if (rdRect.Checked)
            {
                _HWin.SetROI(new ROIRectangle1());
            }
            else if (rdCircle.Checked)
            {
                _HWin.SetROI(new ROICircle());
            }
            else if (rdLine.Checked)
            {
                _HWin.SetROI(new ROILine());
            }
            else if (rdRect2.Checked)
            {
                _HWin.SetROI(new ROIRectangle2());
            }
        }


        /// <summary>
        /// Loads the saved region file of the current channel and region into SegRegions, replacing
        /// and disposing the previous one. It then opens the FLDModel dialog on the selected
        /// colour-space image, or reports when the file is missing.
        /// </summary>
        private void bnLDModel_Click(object sender, EventArgs e)
        {
            string regionPath = $@"{CurrProduct.id}/Pos{CurPos}/region_{currChannelID}_{currRegionIDs[currChannelID] + 1}.tif";
            if (BLL.IsHost)
            {
                regionPath = $@"AlgorithmConfig/{CurrProduct.materialID}/Pos{CurPos}/region_{currChannelID}_{currRegionIDs[currChannelID] + 1}.tif";
            }
            if (File.Exists(regionPath))
            {
                SegRegions?.Dispose();
                SegRegions = new HRegion();
                SegRegions.ReadRegion(regionPath);

                // The dialog gets 1-based channel and region numbers, while currChannelID and
                // currRegionIDs are 0-based.
                FLDModel fld = new FLDModel(CurPos, currChannelID + 1, currRegionIDs[currChannelID] + 1);
                // The cbSpace position is cast to ImageSpace and also indexes SpaceImages, so both
                // rely on cbSpace items being in the order RefreshChannel fills SpaceImages.
                fld.Space = (ImageSpace)cbSpace.SelectedIndex;
                fld.CropRegion = SegRegions;
                // A clone is passed, so the dialog's image is not affected when RefreshChannel
                // later disposes SpaceImages.
                fld.SetHImage(SpaceImages[cbSpace.SelectedIndex].Clone());
                // The dialog opens only if InitData succeeds. Otherwise its reason text is
                // appended to the info box.
                if (fld.InitData(out string result))
                {
                    fld.ShowDialog();
                }
                else
                {
                    AppUtil.ShowInfoBox("初始化失败！" + result);
                }
            }
            else
            {
                AppUtil.ShowErrorBox("区域文件不存在，请先用其他方式保存");
            }
        }

        /// <summary>
        /// Opens the deformable-model dialog for the current position, channel and region, with
        /// 1-based channel and region numbers.
        /// </summary>
        private void bnDeformModel_Click(object sender, EventArgs e)
        {
            FDeformModel defModel = new FDeformModel();
            defModel.PosIndex = CurPos;
            defModel.ChannelIndex = currChannelID + 1;
            defModel.RegionIndex = currRegionIDs[currChannelID] + 1;
            // A clone of the crop image is handed over only when one exists for this channel;
            // otherwise the dialog opens without an image.
            if (currChannelID >= 0 && CropImages.ContainsKey(CurPos) && CropImages[CurPos].Count > currChannelID && CropImages[CurPos][currChannelID] != null)
                defModel.SetHImage(CropImages[CurPos][currChannelID].Clone());
            defModel.ShowDialog();
        }

        /// <summary>
        /// Enters translate mode: the user holds Ctrl, picks a region, moves it and confirms with
        /// the right mouse button. This button and bnAddProcRegions stay disabled here.
        /// </summary>
        private void bnRegionTranslate_Click(object sender, EventArgs e)
        {
            bnRegionTranslate.Enabled = false;
            AppUtil.ShowInfoBox("请按住Ctrl并选中某区域进行移动，鼠标右键确认");
            _HWin.canTranslate = true;
            // An empty region is created when none exists, so translate mode starts with a
            // non-null SegRegions.
            if (SegRegions == null)
            {
                SegRegions = new HRegion();
                SegRegions.GenEmptyRegion();
            }
            bnAddProcRegions.Enabled = false;
        }

        private void tableLayoutAll_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Opens the match-segmentation dialog for the current region, passing clones of the
        /// selected colour-space image and the selected saved region.
        /// </summary>
        private void bnMatchSeg_Click(object sender, EventArgs e)
        {
            FMatchSegModel matchSeg = new FMatchSegModel();
            matchSeg.PosIndex = CurPos;
            matchSeg.ChannelIndex = currChannelID + 1;
            matchSeg.RegionIndex = currRegionIDs[currChannelID] + 1;
            // Without a saved region at the selected node, the dialog opens with no image or
            // region set.
            if (SpaceImages != null && SavedRegions[tvRegions.SelectedNode.Index] != null)
                matchSeg.SetHImage(SpaceImages[cbSpace.SelectedIndex].Clone(), SavedRegions[tvRegions.SelectedNode.Index].Clone());
            matchSeg.ShowDialog();
        }

        /// <summary>
        /// Sets every node of tvProcRegions to the state of the all-check box. An empty tree is
        /// left alone.
        /// </summary>
        private void ckAllCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (tvProcRegions.Nodes.Count > 0)
            {
                if (ckAllCheck.Checked)
                {
                    foreach (TreeNode node in tvProcRegions.Nodes)
                    {
                        node.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeNode node in tvProcRegions.Nodes)
                    {
                        node.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the pose of the selected template in the row, column and angle boxes. Nothing
        /// changes for single-template positions or when no tab is selected.
        /// </summary>
        private void tabModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(tabModels.SelectedIndex < 0) return;
            if (!CurrProduct.GetPos(CurPos).MulShapeModel) return;
            // Each of the three lists is checked on its own and falls back to entry 0 when it is
            // too short. For example, with two templates and tab index 2, the boxes show template
            // 0.
            if (CurrProduct.GetPos(CurPos).MulRegionModelRows[currChannelID].Count() > tabModels.SelectedIndex)
                txtRow.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelRows[currChannelID][tabModels.SelectedIndex];
            else
                txtRow.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelRows[currChannelID][0];

            if (CurrProduct.GetPos(CurPos).MulRegionModelCols[currChannelID].Count() > tabModels.SelectedIndex)
                txtCol.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelCols[currChannelID][tabModels.SelectedIndex];
            else
                txtCol.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelCols[currChannelID][0];

            if (CurrProduct.GetPos(CurPos).MulRegionModelAngles[currChannelID].Count() > tabModels.SelectedIndex)
                txtAngle.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelAngles[currChannelID][tabModels.SelectedIndex];
            else
                txtAngle.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelAngles[currChannelID][0];

        }

        /// <summary>
        /// Turns the chosen Gerber files into the working region. The files become a bitmap, the
        /// bitmap an HImage, and pixels from 10 to 255 are thresholded into a region. That region
        /// is placed by a rigid transform, stored in SegRegions and shown, and the Add button is
        /// enabled.
        /// </summary>
        private void bnReadCad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;//该值确定是否可以选择多个文件
            dialog.Title = "请选择文件";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string[] files = dialog.FileNames;
                    // Removing the file name length leaves the folder with its trailing separator.
                    // For example, dir\a.gbr minus a.gbr gives dir\, so the output prefix becomes
                    // dir\top.
                    string filePath = files[0].Substring(0, files[0].Length - dialog.SafeFileName.Length);
                    if (files.Length > 0)
                    {
                        TimeCount timeCount = new TimeCount();
                        timeCount.Reset();
                        GerberTool gerber = new GerberTool();
                        // The X and Y scale boxes are passed to GerberToRegion with the folder
                        // prefix plus "top".
                        Bitmap bitmap = gerber.GerberToRegion(files, txtScaleX.DoubleValue, txtScaleY.DoubleValue, filePath + "top");

                        HImage cadImage = new HImage();
                        Rectangle cloneRect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);


                        BitmapData bmpData = bitmap.LockBits(cloneRect, System.Drawing.Imaging.ImageLockMode.ReadOnly, bitmap.PixelFormat);
                        // The elapsed time of each stage is logged and the timer reset, so each
                        // log entry covers one stage only.
                        AppLog.Info("转bmp：" + timeCount.GetTime());
                        timeCount.Reset();

                        // The bitmap is read as four bytes per pixel, blue first ("bgrx"), so this
                        // assumes a 32-bit pixel format; the row stride is not passed, which holds only
                        // while each row is exactly Width*4 bytes. The buffer must stay locked
                        // until this call returns, which is why UnlockBits comes after it.
                        cadImage.GenImageInterleaved(bmpData.Scan0, "bgrx", bitmap.Width, bitmap.Height, 0, "byte", bitmap.Width, bitmap.Height, 0, 0, -1, 0);
                        bitmap.UnlockBits(bmpData);
                        bitmap?.Dispose();
                        AppLog.Info("转Himage：" + timeCount.GetTime());
                        timeCount.Reset();

                        cadImage.GetImageSize(out int w, out int h);
                        // The threshold keeps pixels with values from 10 to 255. Darker pixels are
                        // left out of the CAD region.
                        HRegion regJuan = cadImage.Threshold(10, 255);

                        //生成仿射变换矩阵并放射变换
                        HHomMat2D m = new HHomMat2D();
                        // Maps the image centre at angle 0 onto the entered row, column and angle,
                        // with the angle converted from degrees to radians. For example, w = 2001
                        // and h = 1000 give a centre of (500, 1000) by integer division, and 90
                        // degrees becomes about 1.571.
                        m.VectorAngleToRigid(h / 2, w / 2, 0, txtChangeRow.DoubleValue, txtChangeCol.DoubleValue, txtChangeAngle.DoubleValue / 180.0 * Math.PI);
                        // The old working region is disposed before it is replaced, so its HALCON
                        // object is released.
                        SegRegions?.Dispose();
                        SegRegions = regJuan.AffineTransRegion(m, "nearest_neighbor");

                        bitmap?.Dispose();
                        cadImage?.Dispose();
                        regJuan?.Dispose();
                        AppLog.Info("变换region：" + timeCount.GetTime());
                        timeCount.Reset();

                        _HWin.DispObj(SegRegions, true, false, true);

                        // The subtract region is drawn over the new region in magenta, and the
                        // window is then set to 12-colour mode.
                        if (ProcSubRegion != null)
                        {
                            _HWin.SetColor("magenta");
                            _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                            _HWin.HWin.HalconWindow.SetColored(12);
                        }
                        AppUtil.ShowInfoBox("读取当前区域成功，可在此基础上继续修改");
                        // Areas, Rows and Cols are refreshed from the new working region so they
                        // match what is displayed.
                        Areas = SegRegions.AreaCenter(out Rows, out Cols);
                        bnAddProcRegions.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    AppLog.Error(ex.ToString());
                    AppUtil.ShowErrorBox("读取CAD文件出错：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Cuts the saved region file of the current channel and region out of the working region
        /// SegRegions. The result is then shown, its areas and centres refreshed and the Add button
        /// enabled.
        /// </summary>
        private void bnCadSub_Click(object sender, EventArgs e)
        {
            string regionPath = $@"{CurrProduct.id}/Pos{CurPos}/region_{currChannelID}_{currRegionIDs[currChannelID] + 1}.tif";
            if (BLL.IsHost)
            {
                regionPath = $@"AlgorithmConfig/{CurrProduct.materialID}/Pos{CurPos}/region_{currChannelID}_{currRegionIDs[currChannelID] + 1}.tif";
            }
            if (File.Exists(regionPath))
            {
                HRegion region = new HRegion();
                region.ReadRegion(regionPath);

                // The difference is computed before either input is disposed, and only then does
                // the result replace SegRegions.
                HRegion regionTemp = SegRegions.Difference(region);
                SegRegions?.Dispose();
                region?.Dispose();
                SegRegions = regionTemp;
                _HWin.DispObj(SegRegions, true, false, true);

                if (ProcSubRegion != null)
                {
                    _HWin.SetColor("magenta");
                    _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                    _HWin.HWin.HalconWindow.SetColored(12);
                }
                AppUtil.ShowInfoBox("裁剪当前区域成功，可在此基础上继续修改");
                Areas = SegRegions.AreaCenter(out Rows, out Cols);
                bnAddProcRegions.Enabled = true;
            }
            else
            {
                AppUtil.ShowErrorBox("区域文件不存在，请先用其他方式保存");
            }
        }

        /// <summary>
        /// Syncs ProductFileManager to the current channel and position, starts its region file
        /// read and sets the window's 1-based channel number. It then fills cbSpace and, when
        /// isRegionUpdateShow is set, rebuilds SpaceImages from the crop image. Any exception is
        /// only logged.
        /// </summary>
        private void RefreshChannel()
        {
            try
            {
                ProductFileManager.Instance.CurChannel = currChannelID;
                ProductFileManager.Instance.CurPos = CurPos;

                ProductFileManager.Instance.ReadRegionFileAsync();

                _HWin.imgChannel = currChannelID + 1;

                if (CropImages != null)
                {
                    // Nothing is built unless the position is above 0 and a crop image exists at
                    // the current channel index.
                    if (CurPos > 0 && CropImages.ContainsKey(CurPos) && currChannelID >= 0 && CropImages[CurPos].Count > currChannelID)
                    {
                        // A three-channel crop image gets eight colour-space entries. Any other
                        // channel count gets only the original image.
                        if (CropImages[CurPos][currChannelID].CountChannels() == 3)
                        {
                            cbSpace.Items.Clear();
                            cbSpace.Items.Add("原图");
                            cbSpace.Items.Add("灰度");
                            cbSpace.Items.Add("红R");
                            cbSpace.Items.Add("绿G");
                            cbSpace.Items.Add("蓝B");
                            cbSpace.Items.Add("色调H");
                            cbSpace.Items.Add("饱和度S");
                            cbSpace.Items.Add("明度V");

                            // SpaceImages is rebuilt only while isRegionUpdateShow is set, and the
                            // flag is cleared afterwards. Later calls reuse the list until the
                            // flag is set again.
                            if (isRegionUpdateShow)
                            {
                                {
                                    // The old images are disposed before the list is replaced, so
                                    // their HALCON memory is released.
                                    if (SpaceImages != null && SpaceImages.Count > 0)
                                    {
                                        for (int i = 0; i < SpaceImages.Count; i++)
                                        {
                                            SpaceImages[i]?.Dispose();
                                            SpaceImages[i] = null;
                                        }
                                        SpaceImages.Clear();
                                    }

                                    SpaceImages = new List<HImage>();
                                    // The clone keeps the decomposition and later disposal from
                                    // touching the image stored in CropImages.
                                    HImage hImage = CropImages[CurPos][currChannelID].Clone();
                                    SpaceImages.Add(hImage);

                                    HImage red = hImage.Decompose3(out HImage green, out HImage blue);
                                    HImage gray = red.Rgb3ToGray(green, blue);
                                    HImage hueImg = red.TransFromRgb(green, blue, out HImage saturationImg, out HImage intensityImg, "hsv");

                                    // The add order matches the cbSpace items: 0 original, 1 gray,
                                    // 2 red, 3 green, 4 blue, 5 hue, 6 saturation, 7 value.
                                    SpaceImages.Add(gray);
                                    SpaceImages.Add(red);
                                    SpaceImages.Add(green);
                                    SpaceImages.Add(blue);
                                    SpaceImages.Add(hueImg);
                                    SpaceImages.Add(saturationImg);
                                    SpaceImages.Add(intensityImg);

                                    isRegionUpdateShow = false;
                                }
                            }

                            // Setting the selected index raises cbSpace's SelectedIndexChanged if
                            // the index changes.
                            cbSpace.SelectedIndex = 0;

                        }
                        else
                        {
                            cbSpace.Items.Clear();
                            cbSpace.Items.Add("原图");

                            // For a non-three-channel image, SpaceImages holds only a clone of the
                            // crop image at index 0.
                            if (isRegionUpdateShow)
                            {
                                {
                                    if (SpaceImages != null && SpaceImages.Count > 0)
                                    {
                                        for (int i = 0; i < SpaceImages.Count; i++)
                                        {
                                            SpaceImages[i]?.Dispose();
                                            SpaceImages[i] = null;
                                        }
                                        SpaceImages.Clear();
                                    }

                                    SpaceImages = new List<HImage>();
                                    SpaceImages.Add(CropImages[CurPos][currChannelID].Clone());

                                    isRegionUpdateShow = false;
                                }
                            }
                        }

                        cbSpace.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLog.Info(ex.ToString());
            }
        }

        /// <summary>
        /// Only shows a success tip. The edited value itself is written by the property grid to its
        /// selected object.
        /// </summary>
        private void proGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            AppUtil.ShowSuccessTip("参数暂存成功！");
        }

        private void PanelRegionSet_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer components when called with disposing true, then hands over to
        /// UserControl's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
