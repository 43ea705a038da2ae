/*
 * Handles the model-setup panel's events for one inspection position of the current product. It
 * crops a small per-channel image from the loaded channel files, edits and saves match parameters,
 * builds a chip shape model from drawn regions or stored contours, and manages the numbered rough
 * and fine model files on disk. Most handlers build the position folder from the product id and
 * position, or under AlgorithmConfig and the material ID when BLL.IsHost is set. Shared fields
 * such as CropImages, filePaths, sChannel, Rows/Cols/Areas, index and the region and contour lists
 * are filled by one handler and read by others. Model tests go through CreateCmd and BLL.CWP, and
 * OnInspectDone stores the returned result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HalconDotNet;
using Sunny.UI;

namespace Sense.Algorithm.Chip
{
    public partial class PanelModelSet : UserControl
    {
        /// <summary>
        /// Lets the user draw a rectangle, cuts it out of every channel file in filePaths, stores
        /// each crop in CropImages[CurPos][i] and writes it as small_&lt;channel&gt;.bmp into the
        /// position folder. filePaths and CropImages[CurPos] must hold at least sChannel.Count
        /// entries. The folder number comes from cbPos.SelectedIndex + 1, not from CurPos. bnCrop
        /// ends disabled after both success and an exception.
        /// </summary>
        private void bnCrop_Click(object sender, EventArgs e)
        {
            // The upper panel is locked while drawing and is re-enabled in finally, including
            // after the early return for an empty rectangle.
            this.pnUp.Enabled = false;
            try
            {
                // Panning is off so mouse drags go to the rectangle drawing, and finally turns it
                // back on.
                _HWin.CanMove = false;
                double row1, col1, row2, col2;
                _HWin.DrawRectangle1(out row1, out col1, out row2, out col2);
                CropRegion = new HRegion();
                CropRegion.GenRectangle1(row1, col1, row2, col2);
                // An all-zero rectangle means nothing was drawn, so nothing is cropped or written.
                if (row1 == 0 && col1 == 0 && row2 == 0 && col2 == 0)
                {
                    AppUtil.ShowErrorBox("未扣取图像，请重新抠图");
                    return;
                }

                AppLog.Info("filePaths count:" + filePaths.Count);
                AppLog.Info("CropImages count:" + CropImages.Count);

                for (int i = 0; i < sChannel.Count; i++)
                {
                    HImage readImage = new HImage();
                    // Each channel is read again from its file, so every crop is taken from the
                    // stored image at the same rectangle.
                    readImage.ReadImage(filePaths[i]);
                    CropImages[this.CurPos][i] = readImage.ReduceDomain(this.CropRegion);
                    // ReduceDomain limits the image to the rectangle and CropDomain cuts it to
                    // that size. For example, a draw from (100,200) to (199,349) gives a 100 by
                    // 150 image.
                    CropImages[this.CurPos][i] = CropImages[this.CurPos][i].CropDomain();
                    _HWin.SetShowImageType(ShowImageType.OriginSizeRate, true);
                    _HWin.SetHImage(CropImages[this.CurPos][i], false, true);

                    // Relative folder such as 12/Pos1/ for product id 12 and the first position.
                    // On the host it becomes AlgorithmConfig/<materialID>/Pos1/.
                    string strFolder = this.CurrProduct.id.ToString() + "/Pos" + (cbPos.SelectedIndex + 1).ToString() + "/";
                    if (BLL.IsHost)
                    {
                        strFolder = "AlgorithmConfig/" + this.CurrProduct.materialID + "/Pos" + (cbPos.SelectedIndex + 1).ToString() + "/";
                    }
                    string fileName = "small_" + sChannel[i] + ".bmp";
                    if (!Directory.Exists(strFolder))
                    {
                        Directory.CreateDirectory(strFolder);
                    }
                    // An existing small image is replaced only after the user confirms. If the
                    // user declines, the old file stays on disk but the new crop still remains in
                    // CropImages.
                    if (File.Exists(strFolder + fileName))
                    {
                        if (AppUtil.ShowAskBox("小图" + fileName + "已存在，是否要覆盖？"))
                        {
                            CropImages[this.CurPos][i].WriteImage("bmp", 0, strFolder + fileName);
                        }
                    }
                    else
                    {
                        CropImages[this.CurPos][i].WriteImage("bmp", 0, strFolder + fileName);
                    }
                    drawRegion = true;
                    isUpdateImageShow = true;
                }
                this.RefreshChannel();
                this.bnCrop.Enabled = false;
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
                AppLog.Error(ex.ToString());
                this.bnCrop.Enabled = false;
            }
            finally
            {
                _HWin.CanMove = true;
                this.pnUp.Enabled = true;
            }
        }
        /// <summary>
        /// Sets isUpdateImageShow before RefreshChannel, so a channel switch is handled the same
        /// way as a fresh crop.
        /// </summary>
        private void cbChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            isUpdateImageShow = true;
            this.RefreshChannel();
        }

        /// <summary>
        /// Copies the edited rough-match settings from the grid into the current position in memory
        /// only. Nothing is written until AppCfg.Instance.SaveCfg runs in bnSave_Click.
        /// </summary>
        private void proGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            CurrProduct.GetPos(CurPos).RoughMatch = (MatchInfo)this.proGrid1.SelectedObject;
            AppUtil.ShowSuccessTip("参数暂存成功！");
        }

        private void proGrid2_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Fine-match settings are kept per channel and indexed by currChannelID, so this grid
            // edits only the selected channel's entry.
            CurrProduct.GetPos(CurPos).FineMatchs[currChannelID] = (MatchInfo)this.proGrid2.SelectedObject;
            AppUtil.ShowSuccessTip("参数暂存成功！");
        }
        /// <summary>
        /// Moves all edited position parameters from the text boxes and check boxes into the
        /// current position. It then saves the configuration and reinitialises BLL.CWP with the
        /// updated product, but only if the save reports success.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            CurrProduct.GetPos(CurPos).model_channel = this.txtModelChannel.IntValue;
            CurrProduct.GetPos(CurPos).MatchType = this.txtMatchType.IntValue;
            CurrProduct.GetPos(CurPos).RectOffRow = this.txtRectOffRow.DoubleValue;
            CurrProduct.GetPos(CurPos).RectOffCol = this.txtRectOffCol.DoubleValue;
            CurrProduct.GetPos(CurPos).ModelZoomSize = this.txtModelZoomSize.DoubleValue;
            CurrProduct.GetPos(CurPos).ResizeRate = this.txtZoom.IntValue;
            CurrProduct.GetPos(CurPos).WaferWidth = this.txtImgSizeW.IntValue;
            CurrProduct.GetPos(CurPos).WaferHeight = this.txtImgSizeH.IntValue;
            CurrProduct.GetPos(CurPos).DistanceX = this.txtDisW.IntValue;
            CurrProduct.GetPos(CurPos).DistanceY = this.txtDisH.IntValue;
            CurrProduct.GetPos(CurPos).MulRoughModel = this.ckMulRough.Checked;
            CurrProduct.GetPos(CurPos).MulShapeModel = this.ckMulShape.Checked;
            // Turning off multiple fine models resets every channel's current fine-model number to
            // 0, the first entry of its ShapeFiles list.
            if (!CurrProduct.GetPos(CurPos).MulShapeModel)
            {
                for(int i=0;i< CurrProduct.GetPos(CurPos).ChannelCount; ++i)
                {
                    this.currShapeNum[i] = 0;
                }
            }
            if (AppCfg.Instance.SaveCfg(false, false))
            {
                AppUtil.ShowInfoBox("参数保存成功！");
                // Reinitialising passes the saved parameters to the processor. After a failed save
                // it stays on its previous settings.
                BLL.CWP.Init(this.CurrProduct, true, BLL.IsHost);
            }
        }
        /// <summary>
        /// Loads an image chosen by the user and builds a command for it and its sibling channel
        /// files. The command is queued on BLL.CWP using a deep copy of the product in which every
        /// region of the current position is disabled. The test therefore runs with those regions
        /// off, while CurrProduct keeps its own settings.
        /// </summary>
        private void bnModelTest_Click(object sender, EventArgs e)
        {
            OpenFileDialog sfd = new OpenFileDialog();
            sfd.Multiselect = true;
            sfd.Title = "请选择文件";
            sfd.Filter = "*.bmp|";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Only FileName, the first selection, is used even though multiple selection
                    // is on. CreateCmd derives the other channel files from its name.
                    string imgFile = sfd.FileName;

                    ICmd cmd = CreateCmd(imgFile);

                    // The XML-serializer deep copy keeps the region changes below off the live
                    // product.
                    ProductInfo testProduct = DeepCopyHelper.DeepCopyWithXmlSerializer<ProductInfo>(this.CurrProduct);
                    foreach (List<RegionInfo> regions in testProduct.GetPos(CurPos).MulRegions)
                    {
                        foreach (RegionInfo r in regions)
                        {
                            r.enabled = false;
                        }
                    }
                    // The host flag is passed as false here. The processor keeps this test product
                    // until it is initialised again, for example by bnSave_Click.
                    BLL.CWP.Init(testProduct, true, false);

                    // Removing before adding ensures the handler is attached to this command
                    // exactly once.
                    cmd.InspectDoneEvent -= OnInspectDone;
                    cmd.InspectDoneEvent += OnInspectDone;

                    BLL.CWP.AddShmImg(cmd);
                }catch(Exception ex)
                {
                    AppUtil.ShowErrorBox(ex.Message);
                }
            }
                

        }

        /// <summary>
        /// Runs when a queued test command reports completion. It replaces CurrResult with that
        /// result and then calls RefreshChannel.
        /// </summary>
        void OnInspectDone(int nIndex, ResultInfo result)
        {
            this.CurrResult = result;
            this.RefreshChannel();
        }


        /// <summary>
        /// Builds an ICmd for a test image by reading the big index and channel from the file name,
        /// listing the files of all channels and loading each one as an HImage. Two name forms are
        /// read: big-channel (two dash parts) and pos-channel-big (three dash parts). Any other
        /// form leaves ImgFiles empty, with position 0 and big index 0. A non-numeric part makes
        /// int.Parse throw, and bnModelTest_Click reports that exception.
        /// </summary>
        ICmd CreateCmd(string sPath, bool needShow = true, int bIndex = 0)
        {
            ICmd cmd;
            string[] aryParentPath = sPath.Split('\\', '/');
            string sFile = Path.GetFileName(sPath);
            string sDir = Path.GetDirectoryName(sPath);
            string sProduct = aryParentPath[aryParentPath.Length - 2];
            string[] aryPos = aryParentPath[aryParentPath.Length - 1].Split('-');

            string[] arySuffix = sFile.Split('.');
            string[] arySubSuffix = arySuffix[0].Split('-');
            ResultInfo result = new ResultInfo();
            result.ImgFiles = new List<string>();
            int nChannelIndex = 0;

            int nPos = 0;
            int bigIndex = 0;
            // Form big-channel: for example, 7-2.bmp gives bigIndex 7 and channel 2. The position
            // is taken from cbPos, not from the file.
            if (arySubSuffix.Length == 2)
            {
                nPos = cbPos.SelectedIndex + 1;
                bigIndex = int.Parse(arySubSuffix[0]);
                nChannelIndex = int.Parse(arySubSuffix[1]);


                // The extension is the last three characters, for example bmp.
                string fileType = sPath.Substring(sPath.Length - 3, 3);
                for (int i = 0; i < CurrProduct.GetPos(CurPos).ChannelCount; i++)
                {
                    // Dropping the last five characters removes the channel digit and the .ext
                    // part, so D:\img\7-2.bmp becomes D:\img\7- and each channel number is
                    // appended, giving 7-1.bmp, 7-2.bmp and so on. This relies on a one-digit
                    // channel and a three-letter extension.
                    string path = sPath.Substring(0, sPath.Length - 5);
                    result.ImgFiles.Add(path + (i + 1).ToString() + "." + fileType);
                }
            }
            else if (arySubSuffix.Length == 3)
            {
                nPos = cbPos.SelectedIndex + 1;
                bigIndex = int.Parse(arySubSuffix[2]);
                nChannelIndex = int.Parse(arySubSuffix[1]);

                string fileType = sPath.Substring(sPath.Length - 3, 3);
                for (int i = 0; i < CurrProduct.GetPos(CurPos).ChannelCount; i++)
                {
                    // Siblings are rebuilt as <dir>\<pos>-<channel>-<big>.<ext>, so two channels
                    // give 1-1-7.bmp and 1-2-7.bmp.
                    result.ImgFiles.Add(sDir + "\\" + nPos.ToString() + "-" + (i + 1).ToString() + "-" + bigIndex.ToString() + "." + fileType);
                }
            }


            result.BigIndex = bigIndex;
            // nPos is cast to InspectPos; with an unrecognised name form it stays 0.
            result.Pos = (InspectPos)nPos;
            result.Imgs = new List<HImage>();
            // Every sibling is loaded at this point, so a missing channel file throws here before
            // anything is queued.
            foreach (string path in result.ImgFiles)
            {
                result.Imgs.Add(new HImage(path));
            }
            result.needShow = needShow;
            result.WaferTitle = "TEST";
            result.IsCenter = true;

            // The fixed title and the big index form the command key, for example TEST|7.
            result.CmdIndex = result.WaferTitle + "|" + result.BigIndex.ToString();

            cmd = new ICmd();
            cmd.result = result;
            cmd.CmdIndex = result.CmdIndex;
            return cmd;
        }

        /// <summary>
        /// Clearing the show-mode box sets IsFirst on the window and redraws. Checking it does
        /// nothing in this handler.
        /// </summary>
        private void ckShowMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!ckShowMode.Checked)
            {
                _HWin.IsFirst = true;
                RefreshChannel();
            }
        }

        /// <summary>
        /// Appends every current segmentation region to lstRegion and records its centre and area
        /// in Rows, Cols and Areas at the running index. It then rebuilds the tree so that each
        /// node shows row,col,area for one stored entry. Clicking again adds the current regions a
        /// second time, and Checks grows by one false entry per node on each rebuild.
        /// </summary>
        private void bnAddProcRegion_Click(object sender, EventArgs e)
        {
            if (lstRegion == null)
            {
                lstRegion = new List<HRegion>();
            }
            ckAllCheck1.Checked = false;
            // A null SegRegions counts as zero, so only the tree rebuild runs.
            int count = this.SegRegions?.CountObj() ?? 0;
            for (int i = 1; i <= count; i++)
            {
                // HALCON object indices start at 1, which is why the loop runs from 1 to count.
                HRegion save = SegRegions.SelectObj(i);
                double row, col, area;
                area = save.AreaCenter(out row, out col);
                // Writing at index extends the HTuple, so index must equal the number of entries
                // already stored. Handlers that call DisposeObj reset index to 0 to keep the two
                // in step.
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = area;
                index++;
                lstRegion.Add(save);
            }

            tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                // Values are truncated to int for display. For example, centre 120.7,33.2 and area
                // 455.9 show as 120,33,455.
                int row = (int)(Rows[i - 1].D);
                int col = (int)(Cols[i - 1].D);
                int area = (int)(Areas[i - 1].D);
                tvProcRegions.Nodes.Add(row.ToString() + "," + col.ToString() + "," + area.ToString());
                Checks.Add(false);
            }

        }

        /// <summary>
        /// Disposes every stored region and contour, replaces both lists with new empty ones, and
        /// clears Checks, Rows, Cols and Areas. It does not touch index, so callers set index to 0
        /// afterwards.
        /// </summary>
        private void DisposeObj()
        {
            if (lstRegion != null)
            {
                for (int i = 0; i < lstRegion.Count; i++)
                {
                    lstRegion[i]?.Dispose();
                }
                lstRegion.Clear();
            }
            lstRegion = new List<HRegion>();
            if (lstXLD != null)
            {
                for (int i = 0; i < lstXLD.Count; i++)
                {
                    lstXLD[i]?.Dispose();
                }
                lstXLD.Clear();
            }
            lstXLD = new List<HXLDCont>();
            Checks.Clear();
            Rows = new HTuple();
            Cols = new HTuple();
            Areas = new HTuple();
        }

        /// <summary>
        /// Clears everything stored and then refills from the current segmentation regions only, so
        /// afterwards the tree lists exactly what SegRegions holds.
        /// </summary>
        private void bnClearAddProcRegion_Click(object sender, EventArgs e)
        {
            DisposeObj();
            index = 0;
            int count = SegRegions?.CountObj() ?? 0;
            ckAllCheck1.Checked = false;
            for (int i = 1; i <= count; i++)
            {
                HRegion save = SegRegions.SelectObj(i);
                double row, col, area;
                area = save.AreaCenter(out row, out col);
                this.Rows[index] = row;
                this.Cols[index] = col;
                this.Areas[index] = area;
                index++;
                lstRegion.Add(save);
            }
            this.tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= this.Rows.TupleLength(); i++)
            {
                int row = (int)(this.Rows[i - 1].D);
                int col = (int)(this.Cols[i - 1].D);
                int area = (int)(this.Areas[i - 1].D);
                tvProcRegions.Nodes.Add(row.ToString() + "," + col.ToString() + "," + area.ToString());
                Checks.Add(false);
            }
        }


        /// <summary>
        /// Every text change reruns SegXLD, so the contour segmentation follows the value as it is
        /// typed.
        /// </summary>
        private void txtCannyAlpha_TextChanged(object sender, EventArgs e)
        {
            SegXLD();
        }

        /// <summary>
        /// Same flow as bnAddProcRegion_Click, but for the contours in SegXLDs. They go to lstXLD
        /// and share the Rows/Cols/Areas tuples and the index with regions.
        /// </summary>
        private void bnAddProcXLD_Click(object sender, EventArgs e)
        {
            if (lstXLD == null)
            {
                lstXLD = new List<HXLDCont>();
            }
            ckAllCheck2.Checked = false;
            int count = SegXLDs?.CountObj() ?? 0;
            for (int i = 1; i <= count; i++)
            {
                HXLDCont save = SegXLDs.SelectObj(i);
                double row, col, area;
                string sub;
                // AreaCenterXld supplies the centre, but its area is then replaced by LengthXld.
                // The third number shown for a contour is therefore its length.
                area = save.AreaCenterXld(out row, out col, out sub);
                area = save.LengthXld();
                this.Rows[index] = row;
                this.Cols[index] = col;
                this.Areas[index] = area;
                index++;
                lstXLD.Add(save);
            }
            this.tvProcRegions.Nodes.Clear();
            for (int i = 1; i <= this.Rows.TupleLength(); i++)
            {
                int row = (int)(this.Rows[i - 1].D);
                int col = (int)(this.Cols[i - 1].D);
                int area = (int)(this.Areas[i - 1].D);
                tvProcRegions.Nodes.Add(row.ToString() + "," + col.ToString() + "," + area.ToString());
                Checks.Add(false);
            }
        }

        /// <summary>
        /// Switches between the two segmentation modes. Both branches dispose stored objects, reset
        /// index and the tree, and select the matching tab, so entries from the previous mode are
        /// dropped.
        /// </summary>
        private void rdContour_CheckedChanged(object sender, EventArgs e)
        {
            if (rdContour.Checked)
            {
                // A checked rdContour sets isRegion and selects tab 0; unchecked sets isXLD and
                // selects tab 1.
                this.isRegion = true;
                this.isXLD = false;
                DisposeObj();
                index = 0;
                this.tvProcRegions.Nodes.Clear();
                this.uiTabSeg.SelectedIndex = 0;
                ckAllCheck1.Checked = false;
            }
            else
            {
                this.isRegion = false;
                this.isXLD = true;
                DisposeObj();
                index = 0;
                this.tvProcRegions.Nodes.Clear();
                this.uiTabSeg.SelectedIndex = 1;
                ckAllCheck2.Checked = false;
            }
        }

        private void rdCanny_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void uiTabSeg_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Collects one or more user-drawn rectangles into xldRect as a single union region, asking
        /// after each draw whether to add another. Each call starts from an empty region, so
        /// rectangles from an earlier call are dropped. Pan and wheel are restored in finally, even
        /// if a draw throws.
        /// </summary>
        private void bnRect_Click(object sender, EventArgs e)
        {
            try
            {
                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                this.bnRect.Enabled = false;
                this.xldRect = new HRegion();
                xldRect.GenEmptyRegion();
                while (true)
                {
                    double mrow1, mcol1, mrow2, mcol2;
                    // Draws on the underlying HALCON window directly rather than through the _HWin
                    // wrapper method used in bnCrop_Click.
                    this._HWin.HWin.HalconWindow.DrawRectangle1(out mrow1, out mcol1, out mrow2, out mcol2);

                    HRegion rgn = new HRegion();
                    rgn.GenEmptyRegion();
                    rgn.GenRectangle1(mrow1, mcol1, mrow2, mcol2);

                    // Union2 merges the new rectangle, so overlapping rectangles become one
                    // region.
                    xldRect = xldRect.Union2(rgn);
                    if (!AppUtil.ShowAskBox("是否需要再画一个区域？"))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
            finally
            {
                this.bnRect.Enabled = true;
                _HWin.CanMove = true;
                _HWin.CanWheel = true;
            }
        }

        /// <summary>
        /// Checks that the current position has its model files. It needs a rough model, given by
        /// either train.png or smallrough.shm, and for every channel both small_&lt;channel&gt;.shm
        /// and model_contour_&lt;i&gt;.hobj. It stops at the first missing file and numbers that
        /// channel from 1 in the message.
        /// </summary>
        private void bnCheck_Click(object sender, EventArgs e)
        {
            // The folder comes from InspectEngine.PosDir rather than from the inline string
            // building used in the other handlers.
            string dir = InspectEngine.PosDir(CurrProduct, CurPos, BLL.IsHost);

            if (!File.Exists(dir + "train.png") && !File.Exists(dir + "smallrough.shm"))
            {
                AppUtil.ShowErrorBox("粗定位模板不存在，请设置保存！");
                return;
            }

            for (int i = 0; i < this.CurrProduct.GetPos(CurPos).ChannelCount; i++)
            {
                string fileShape = dir + "small_" + sChannel[i] + ".shm";
                if (!File.Exists(fileShape))
                {
                    AppUtil.ShowErrorBox("通道" + (i + 1).ToString() + "精定位模板文件不存在，请设置保存！");
                    return;
                }
                // The contour file is numbered by the 0-based channel index, while the shape file
                // uses the channel name from sChannel.
                string fileContour = dir + "model_contour_" + i.ToString() + ".hobj";
                if (!File.Exists(fileContour))
                {
                    AppUtil.ShowErrorBox("通道" + (i + 1).ToString() + "精定位模板轮廓不存在，请设置保存！");
                    return;
                }
            }

            AppUtil.ShowInfoTip("自检通过!");

        }

        /// <summary>
        /// Builds the chip shape model from either the merged modelregion (rdContour checked) or
        /// the stored contour modelXLD. It writes the outline as chip.hobj and the model as
        /// chip.shm in the position folder and shows the outline. These paths use CurPos directly,
        /// whereas bnCrop_Click uses cbPos.
        /// </summary>
        private void bnSaveChipModel_Click(object sender, EventArgs e)
        {
            try
            {
                HShapeModel shapeModel = new HShapeModel();

                if (rdContour.Checked)
                {
                    // Union1 merges all parts of modelregion into one region before
                    // GenContourRegionXld traces its border.
                    this.modelregion = this.modelregion.Union1();
                    HXLDCont modelContour = this.modelregion.GenContourRegionXld("border");
                    if (modelContour.CountObj() > 0)
                    {
                        string fileHobj = this.CurrProduct.id.ToString() + "/Pos" + this.CurPos.ToString() + "/chip.hobj";
                        if (BLL.IsHost)
                        {
                            fileHobj = "AlgorithmConfig/" + this.CurrProduct.materialID + "/Pos" + this.CurPos.ToString() + "/chip.hobj";
                        }

                        modelContour.WriteObject(fileHobj);

                        _HWin.DispXld(modelContour, true, false, false);

                        // The outline is written as chip.hobj before the model is built from it. If
                        // the contour is empty, no model is built and the write below fails.
                        shapeModel.CreateShapeModelXld(modelContour, "auto", -0.39, 0.78, "auto", "auto", "ignore_local_polarity", 5);
                    }
                }
                else
                {
                    {
                        // Contour mode uses modelXLD as it stands, so it must already be set; a
                        // null value makes CountObj throw, and the catch block reports it.
                        HXLDCont modelContour = this.modelXLD;
                        if (modelContour.CountObj() > 0)
                        {
                            string fileHobj = this.CurrProduct.id.ToString() + "/Pos" + this.CurPos.ToString() + "/chip.hobj";
                            if (BLL.IsHost)
                            {
                                fileHobj = "AlgorithmConfig/" + this.CurrProduct.materialID + "/Pos" + this.CurPos.ToString() + "/chip.hobj";
                            }

                            modelContour.WriteObject(fileHobj);
                            _HWin.DispXld(modelContour, true, false, false);

                            // An angle start of -0.39 with an extent of 0.78 radians covers about
                            // -22 to +22 degrees. Contrast settings are chosen automatically, and
                            // polarity is ignored so light-on-dark and dark-on-light edges both
                            // match.
                            shapeModel.CreateShapeModelXld(modelContour, "auto", -0.39, 0.78, "auto", "auto", "ignore_local_polarity", 5);
                        }
                    };
                }

                // chip.shm is placed in the same position folder as chip.hobj.
                string file = this.CurrProduct.id.ToString() + "/Pos" + this.CurPos.ToString() + "/chip.shm";
                if (BLL.IsHost)
                {
                    file = "AlgorithmConfig/" + this.CurrProduct.materialID + "/Pos" + this.CurPos.ToString() + "/chip.shm";
                }
                shapeModel.WriteShapeModel(file);
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
            }
        }

        /// <summary>
        /// Shows the selected space image only when SpaceImages has an entry at that index and the
        /// entry is not null. Otherwise the window is left as it is.
        /// </summary>
        private void RefreshSpace()
        {
            if (SpaceImages.Count > cbSpace.SelectedIndex && SpaceImages[cbSpace.SelectedIndex] != null)
            {
                _HWin.SetHImage(SpaceImages[cbSpace.SelectedIndex], false, false);
            }
        }

        private void cbSpace_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshSpace();
        }

        /// <summary>
        /// Reads a DXF contour and keeps the raw version in defContour. It scales the contour about
        /// the origin by txtDefaultScale and shifts it so its bounding box's top-left corner sits
        /// at (0,0). The result is shown and stored in transContour, which bnAuto_Click works on.
        /// </summary>
        private void bnReadDXF_Click(object sender, EventArgs e)
        {
            OpenFileDialog sfd = new OpenFileDialog();
            sfd.Multiselect = true;
            sfd.Title = "请选择DXF文件";
            sfd.Filter = "*.dxf|";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    _HWin.CanMove = false;
                    string dxfFile = sfd.FileName;
                    HXLDCont unit = new HXLDCont();
                    unit.ReadContourXldDxf(dxfFile, new HTuple(), new HTuple());

                    defContour = unit;

                    HHomMat2D trans = new HHomMat2D();
                    trans.HomMat2dIdentity();
                    // Scaling is about (0,0), so a factor of 2 moves a point at (10,5) to (20,10).
                    trans = trans.HomMat2dScale(this.txtDefaultScale.DoubleValue, this.txtDefaultScale.DoubleValue, 0, 0);
                    HXLDCont defUnit = unit.AffineTransContourXld(trans);
                    defUnit.SmallestRectangle1Xld(out HTuple m_row1, out HTuple m_col1, out HTuple m_row2, out HTuple m_col2);
                    // TupleMin over all contours gives the smallest row and column of the combined
                    // bounding box.
                    double r1 = m_row1.TupleMin();
                    double c1 = m_col1.TupleMin();
                    HHomMat2D rigid = new HHomMat2D();
                    // A rigid transform from (r1,c1) to (0,0) with no rotation is a pure shift by
                    // (-r1,-c1). For example, r1 40 and c1 15 move every point up 40 rows and left
                    // 15 columns.
                    rigid.VectorAngleToRigid(r1, c1, 0, 0, 0, 0);
                    HXLDCont defOriginUnit = defUnit.AffineTransContourXld(rigid);
                    _HWin.DispXld(defOriginUnit, true, false, true);

                    this.transContour = defOriginUnit;


                }
                catch (Exception ex)
                {
                    AppUtil.ShowErrorBox(ex.Message);
                }
            }
        }

        /// <summary>
        /// The rough add and delete buttons follow the check box only when MatchType is 0; any
        /// other type keeps both disabled. MatchType is read from the stored position, so a value
        /// typed into txtMatchType counts only after bnSave_Click.
        /// </summary>
        private void ckMulRough_CheckedChanged(object sender, EventArgs e)
        {
            if (CurrProduct.GetPos(CurPos).MatchType == 0)
            {
                this.bnAddRough.Enabled = this.ckMulRough.Checked;
                this.bnDeleteRough.Enabled = this.ckMulRough.Checked;
            }
            else
            {
                this.bnAddRough.Enabled = false;
                this.bnDeleteRough.Enabled = false;
            }

        }

        /// <summary>
        /// Finds the first name in RoughFiles with no file in the position folder and, after
        /// confirmation, creates an NCC model there under that name. At most one model is created
        /// per click, and if every file exists nothing happens.
        /// </summary>
        private void bnAddRough_Click(object sender, EventArgs e)
        {
            string strFolder = this.CurrProduct.id.ToString() + "/Pos" + this.CurPos.ToString() + "/";
            if (BLL.IsHost)
            {
                strFolder = "AlgorithmConfig/" + this.CurrProduct.materialID + "/Pos" + this.CurPos.ToString() + "/";
            }

            foreach (string name in RoughFiles)
            {
                if (!File.Exists(strFolder + name))
                {
                    if (!AppUtil.ShowAskBox("粗定位模板：" + name + "可创建，是否继续？"))
                        return;
                    CreateNCCModel(strFolder + name);
                    break;
                }
            }

        }

        /// <summary>
        /// Walks RoughFiles from the end and offers to delete the last file that exists. The loop
        /// stops at that file whether or not the user agrees, so at most one file is deleted per
        /// click.
        /// </summary>
        private void bnDeleteRough_Click(object sender, EventArgs e)
        {
            string strFolder = this.CurrProduct.id.ToString() + "/Pos" + this.CurPos.ToString() + "/";
            if (BLL.IsHost)
            {
                strFolder = "AlgorithmConfig/" + this.CurrProduct.materialID + "/Pos" + this.CurPos.ToString() + "/";
            }

            for (int i = RoughFiles.Count-1; i >= 0; i--)
            {
                if (File.Exists(strFolder + RoughFiles[i]))
                {
                    if (AppUtil.ShowAskBox("粗定位模板：" + RoughFiles[i] + "是最后一个存在的模板，是否删除？"))
                            File.Delete(strFolder + RoughFiles[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// Searches for the scale at which a user-selected part of transContour best matches the
        /// selected space image. For each zoom it builds a shape model from the scaled contour and
        /// runs FindShapeModel, keeping the zoom whose first match score is highest. All matches
        /// found at that zoom are then drawn. transContour must already be set by bnReadDXF_Click.
        /// </summary>
        private void bnAuto_Click(object sender, EventArgs e)
        {
            try
            {
                bnAuto.Enabled = false;
                AppUtil.ShowInfoTip("请在图中框选出要制作为模板的轮廓（一般为晶粒单元）");
                
                _HWin.HWin.HalconWindow.DrawRectangle1(out double r1, out double c1, out double r2, out double c2);

                AppUtil.ShowInfoTip("开始自动计算缩放值以及模板轮廓，此过程可能持续时间较长，请耐心等待......");

                Cursor.Current = Cursors.WaitCursor;

                // Clipping keeps only the contour parts inside the drawn rectangle, using
                // coordinates truncated to int.
                HXLDCont selContour = transContour.ClipContoursXld((int)r1, (int)c1, (int)r2, (int)c2);
                HXLDCont bestShape = null;
                double bestScore = 0, bestZoom = 0;
                HTuple bestRow = null;
                HTuple bestCol = null;
                HTuple bestAngle = null;
                HTuple bestScore2 = null;
                // Zoom steps by 0.1 from 1.0, about 40 models in all. The sum drifts in floating
                // point, which is why the reported zoom is formatted to one decimal.
                for (double zoom = 1; zoom < 5.0; zoom += 0.1)
                {
                    HHomMat2D trans = new HHomMat2D();
                    trans.HomMat2dIdentity();
                    trans = trans.HomMat2dScale(zoom, zoom, 0, 0);
                    HXLDCont zoomContour = selContour.AffineTransContourXld(trans);
                    // The angle range covers a full turn, so matches at any rotation are found.
                    HShapeModel sm = zoomContour.CreateShapeModelXld("auto", ((HTuple)0).TupleRad(), ((HTuple)360).TupleRad(), "auto", "auto", "ignore_local_polarity", 5);
                    if (SpaceImages[cbSpace.SelectedIndex] != null)
                    {
                        // Minimum score is 0.7, all matches are returned (0), overlap is almost
                        // fully suppressed (0.001), and greediness is 0.9. Only the first score is
                        // compared: a zoom whose first match scores 0.82 replaces an earlier best
                        // of 0.80. A null space image skips the search for that zoom.
                        SpaceImages[cbSpace.SelectedIndex].FindShapeModel(sm, ((HTuple)0).TupleRad(), ((HTuple)360).TupleRad(), 0.7, 0, 0.001, "least_squares", 0, 0.9, out HTuple foundRow, out HTuple foundCol, out HTuple foundAngle, out HTuple foundScore);

                        if (foundRow.TupleLength() > 0)
                        {
                            if (foundScore[0].D > bestScore)
                            {
                                bestScore = foundScore[0].D;
                                bestZoom = zoom;
                                bestRow = foundRow;
                                bestCol = foundCol;
                                bestAngle = foundAngle;
                                bestScore2 = foundScore;
                                // Contours are taken from model level 1 and lie around the model
                                // origin, which is why they are moved onto each match below.
                                bestShape = sm.GetShapeModelContours(1);
                            }
                        }
                    }
                    sm.Dispose();
                }

                int num = bestRow != null ? bestRow.TupleLength() : 0;
                if (num > 0)
                {
                    HXLDCont contour = new HXLDCont();
                    contour.GenEmptyObj();
                    for (int i = 0; i < num; i++)
                    {
                        HHomMat2D rigid = new HHomMat2D(0);
                        // A rigid transform from the origin to each match's row, column and angle
                        // places the stored contour on that match.
                        rigid.VectorAngleToRigid(0, 0, 0, bestRow[i], bestCol[i], bestAngle[i]);
                        contour = contour.ConcatObj(bestShape.AffineTransContourXld(rigid));
                    }
                    _HWin.DispXld(contour, true, false, true);
                }

                Cursor.Current = Cursors.Default;

                // If nothing was found, bestZoom stays 0, nothing is drawn and 0.0 is reported.
                AppUtil.ShowInfoTip("自动识别完成，请确认结果! 缩放值：" + bestZoom.ToString("F1"));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString() ?? "");
                AppUtil.ShowErrorBox(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                bnAuto.Enabled = true;
            }
        }

        /// <summary>
        /// Checks or clears every node in tvProcRegions. The box read is ckAllCheck1 when rdContour
        /// is checked and ckAllCheck2 otherwise, whichever box raised the event.
        /// </summary>
        private void ckAllCheck_CheckedChanged(object sender, EventArgs e)
        {
            UICheckBox ck = rdContour.Checked ? ckAllCheck1 : ckAllCheck2;

            if (this.tvProcRegions.Nodes.Count > 0)
            {
                if (ck.Checked)
                {
                    foreach (TreeNode eachNode in tvProcRegions.Nodes)
                    {
                        eachNode.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeNode eachNode in tvProcRegions.Nodes)
                    {
                        eachNode.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// The fine-model add and delete buttons follow the check box directly, without the
        /// MatchType condition used for rough models.
        /// </summary>
        private void ckMulShape_CheckedChanged(object sender, EventArgs e)
        {
            this.bnAddShape.Enabled = this.ckMulShape.Checked;
            this.bnDeleteShape.Enabled = this.ckMulShape.Checked;
        }

        /// <summary>
        /// Finds the first fine-model file name that is missing for the selected channel and makes
        /// it that channel's current model number. After confirmation it reloads images through
        /// bnImage_Click and lets the user crop a new small image for every channel into
        /// CropImages. No file is written here. bnCrop ends disabled in finally on every path.
        /// </summary>
        private void bnAddShape_Click(object sender, EventArgs e)
        {
            string strFolder = this.CurrProduct.id.ToString() + "/Pos" + this.CurPos.ToString() + "/";
            if (BLL.IsHost)
            {
                strFolder = "AlgorithmConfig/" + this.CurrProduct.materialID + "/Pos" + this.CurPos.ToString() + "/";
            }

            int num = 0;
            bool bExist = false;
            for (int i = 0; i < ShapeFiles[cbChannels.SelectedIndex].Count; i++)
            {
                if (!File.Exists(strFolder + ShapeFiles[cbChannels.SelectedIndex][i]))
                {
                    num = i;
                    bExist = true;
                    break;
                }
            }
            if (!bExist)
            {
                AppUtil.ShowErrorBox("当前通道已无新模板可添加，请先删除旧的模板！");
                return;
            }
            // currShapeNum is set before the confirmation, so declining still leaves the channel
            // on the new, missing file number.
            this.currShapeNum[this.cbChannels.SelectedIndex] = num;
            try
            {
                if (!AppUtil.ShowAskBox("精定位模板：" + ShapeFiles[cbChannels.SelectedIndex][num] + "可创建，是否继续？"))
                    return;
                this.bnImage_Click(sender, e);
                // An enabled bnCrop is taken as the sign that bnImage_Click loaded images;
                // otherwise no crop is offered.
                if (this.bnCrop.Enabled)
                {
                    AppUtil.ShowInfoBox("图片读取成功，请扣出单科小料");
                    this.pnUp.Enabled = false;

                    _HWin.DrawRectangle1(out double row1, out double col1, out double row2, out double col2);

                    // All-zero coordinates mean no rectangle was drawn. RefreshChannel still runs
                    // afterwards.
                    if (row1 == 0 && col1 == 0 && row2 == 0 && col2 == 0)
                    {
                        AppUtil.ShowErrorBox("未扣取图像，请重新添加模板");
                    }
                    else
                    {
                        this.CropRegion = new HRegion();
                        this.CropRegion.GenRectangle1(row1, col1, row2, col2);

                        for (int i = 0; i < sChannel.Count; ++i)
                        {
                            HImage readImage = new HImage();
                            readImage.ReadImage(this.filePaths[i]);
                            this.CropImages[this.CurPos][i] = readImage.ReduceDomain(this.CropRegion);
                            this.CropImages[this.CurPos][i] = CropImages[this.CurPos][i].CropDomain();
                            _HWin.SetShowImageType(ShowImageType.OriginSizeRate, true);
                            _HWin.SetHImage(CropImages[this.CurPos][i], false, true);
                            drawRegion = true;
                        }
                        isUpdateImageShow = true;
                    }
                    RefreshChannel();
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
            }
            finally
            {
                _HWin.CanMove = true;
                this.pnUp.Enabled = true;
                // Because bnCrop ends disabled, images must be loaded again before bnCrop_Click
                // can be used.
                this.bnCrop.Enabled = false;
            }
        }

        /// <summary>
        /// Finds the last existing fine-model file for the selected channel and, after
        /// confirmation, deletes it and lowers that channel's current model number by one, never
        /// below 0. num holds the index plus one so that 0 can mean no file exists. For example, if
        /// entries 0 and 1 exist, num is 2 and entry 1 is deleted.
        /// </summary>
        private void bnDeleteShape_Click(object sender, EventArgs e)
        {
            string strFolder = this.CurrProduct.id.ToString() + "/Pos" + this.CurPos.ToString() + "/";
            if (BLL.IsHost)
            {
                strFolder = "AlgorithmConfig/" + this.CurrProduct.materialID + "/Pos" + this.CurPos.ToString() + "/";
            }

            int num = 0;
            for (int i = ShapeFiles[cbChannels.SelectedIndex].Count - 1; i >= 0; i--)
            {
                if (File.Exists(strFolder + ShapeFiles[cbChannels.SelectedIndex][i]))
                {
                    num = i + 1;
                    break;
                }
            }
            if (num == 0)
            {
                AppUtil.ShowErrorBox("当前通道已无精定位模板可删除，请先创建精定位模板！");
                return;
            }

            string fileName = ShapeFiles[cbChannels.SelectedIndex][num - 1];
            if (AppUtil.ShowAskBox("精定位模板：" + fileName + "是当前通道最后一个存在的模板，是否删除？"))
            {
                if (File.Exists(strFolder + fileName))
                {
                    File.Delete(strFolder + fileName);
                    if (this.currShapeNum[this.cbChannels.SelectedIndex] > 0)
                    {
                        this.currShapeNum[this.cbChannels.SelectedIndex]--;
                    }
                    AppUtil.ShowInfoTip("模板删除成功");
                }
            }

        }
    }
}
