/*
 * Builds and edits the inspection regions of each channel at the current product position. It
 * switches channels and template tabs, copies template images, adds region entries to the product
 * config, and lets the user edit HALCON regions interactively. The working set is SegRegions:
 * processing, drawing, painting and file reads replace it and refresh Areas, Rows and Cols. Those
 * three feed the tvProcRegions list, whose checked nodes pick SegRegions objects by index for
 * display and saving. Files go under the product id folder, or under AlgorithmConfig/materialID
 * when BLL.IsHost is set. The last handler finds the template center by shape matching or by
 * thresholding.
 */
namespace Sense.Algorithm.Chip
{
    using HalconDotNet;
    using Sense.Algorithm.Chip.UI;
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public partial class PanelRegionSet : UserControl
    {
        private void cbChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index (nothing selected) keeps the previous currChannelID, but the tab
            // rebuild below still runs using channel 0.
            if (this.cbChannels.SelectedIndex >= 0)
            {
                currChannelID = this.cbChannels.SelectedIndex;
            }

            int id = this.cbChannels.SelectedIndex < 0 ? 0 : this.cbChannels.SelectedIndex;
            this.tabModels.TabPages.Clear();
            isRegionUpdateShow = true;
            // In multi-template mode the template tabs are rebuilt, and modelCount is recomputed
            // for every channel, not just the selected one.
            if (CurrProduct.GetPos(CurPos).MulShapeModel)
            {
                // One count per channel: the template files (ShapeFiles) that exist, at least 1.
                modelCount = ShapeFiles.ConvertAll(names => Math.Max(1, names.FindAll(n => File.Exists(InspectEngine.PosDir(CurrProduct, CurPos, BLL.IsHost) + n)).Count));
                // Example: if this channel's ShapeFiles list has three names and two of those
                // files exist, modelCount[id] is 2 and tabs 模板1 and 模板2 are made; if none exist
                // the Math.Max floor still gives one tab.
                if (modelCount != null && id < modelCount.Count)
                {
                    for (int i = 0; i < modelCount[id]; i++)
                    {
                        TabPage tp = new TabPage();
                        tp.Text = "模板" + (i + 1).ToString();
                        this.tabModels.TabPages.Add(tp);
                        // Each tab needs its own pose, starting from the first template's.
                        var p = CurrProduct.GetPos(CurPos);
                        // Pads the three pose lists in step, copying entry 0, so that index i is
                        // valid for every tab. This needs at least one entry per list for the
                        // channel.
                        if (p.MulRegionModelRows[id].Count <= i) { p.MulRegionModelRows[id].Add(p.MulRegionModelRows[id][0]); p.MulRegionModelCols[id].Add(p.MulRegionModelCols[id][0]); p.MulRegionModelAngles[id].Add(p.MulRegionModelAngles[id][0]); }
                    }
                }
            }
            this.RefreshChannel();
        }

        /// <summary>
        /// Same tab rebuild as the channel combo box, but it reuses the modelCount from the last
        /// combo change instead of checking the files again, and it never pads the pose lists.
        /// </summary>
        private void tabChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabChannels.SelectedIndex >= 0)
            {
                currChannelID = this.tabChannels.SelectedIndex;
            }

            int id = this.tabChannels.SelectedIndex < 0 ? 0 : this.tabChannels.SelectedIndex;
            this.tabModels.TabPages.Clear();
            if (CurrProduct.GetPos(CurPos).MulShapeModel)
            {
                if (modelCount != null)
                {
                    // Index id into modelCount assumes the tab count matches the channel count
                    // computed in cbChannels_SelectedIndexChanged.
                    for (int i = 0; i < modelCount[id]; i++)
                    {
                        TabPage tp = new TabPage();
                        tp.Text = "模板" + (i + 1).ToString();
                        this.tabModels.TabPages.Add(tp);
                    }
                }
            }
            this.RefreshChannel();
        }

        private void bnImport_Click(object sender, EventArgs e)
        {
            // The channel letter comes from ASCII 97 ('a') plus the channel index, so channel 0
            // gives "a" and channel 2 gives "c".
            ASCIIEncoding ascii = new ASCIIEncoding();//new ASCIIEncoding对象的创建
            byte[] tmpByte = new byte[1];
            tmpByte[0] = (byte)(97 + currChannelID);
            string strChannel = ascii.GetString(tmpByte);
            string saveName = CurrProduct.id.ToString() + "/Pos" + CurPos.ToString() + "/smallregion_" + strChannel + ".bmp";
            if (BLL.IsHost)
            {
                saveName = $@"AlgorithmConfig/{CurrProduct.materialID}/Pos" + CurPos.ToString() + "/smallregion_" + strChannel + ".bmp";
            }
            // The confirmation appears before the source file is checked, so a user may confirm
            // and then get the missing-template error.
            if (!AppUtil.ShowAskBox("导入模板图片会覆盖当前制作区域图片，确定要替换吗？"))
            {
                return;
            }
            string path = CurrProduct.id.ToString() + "/Pos" + CurPos.ToString() + "/small_" + strChannel + ".bmp";
            if (BLL.IsHost)
            {
                path = $@"AlgorithmConfig/{CurrProduct.materialID}/Pos" + CurPos.ToString() + "/small_" + strChannel + ".bmp";
            }

            // Copies the template image small_x.bmp over the region image smallregion_x.bmp by
            // reading it through HALCON and writing it back as BMP. The async reload then picks up
            // the new file, and the window shows the copied image.
            if (File.Exists(path))
            {
                HImage img = new HImage();
                img.ReadImage(path);
                img.WriteImage("bmp", 0, saveName);
                isRegionUpdate = true;
                ProductFileManager.Instance.ReadRegionImageAsync();
                _HWin.SetHImage(img);
            }
            else
            {
                AppUtil.ShowErrorBox("模板图片不存在，请先设置模板！");
            }
        }

        private void tvRegions_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ShowMatchRegion();
        }

        /// <summary>
        /// Appends a new RegionInfo to the current channel's MulRegions, seeded from an existing
        /// region so its settings carry over, then saves the config and re-initialises.
        /// </summary>
        private void bnAddRegion_Click(object sender, EventArgs e)
        {
            ProductInfo item = CurrProduct;
            if (!AppUtil.ShowAskBox("当前通道已有" + item.GetPos(CurPos).MulRegions[currChannelID].Count.ToString() + "个区域，确定要再添加一个吗？"))
            {
                return;
            }
            RegionInfo region = null;
            // Deep-copies through XML serialization so the new entry shares no references with the
            // region it was copied from. The seed is the channel's first region, else the first
            // region of the first non-empty channel, else a default RegionInfo.
            if (item.GetPos(CurPos).MulRegions[currChannelID].Count > 0)
            {
                region = DeepCopyHelper.DeepCopyWithXmlSerializer<RegionInfo>(item.GetPos(CurPos).MulRegions[currChannelID][0]);
            }
            else
            {
                for (int n = 0; n < item.GetPos(CurPos).MulRegions.Count; n++)
                {
                    if (item.GetPos(CurPos).MulRegions[n].Count > 0)
                    {
                        region = DeepCopyHelper.DeepCopyWithXmlSerializer<RegionInfo>(item.GetPos(CurPos).MulRegions[n][0]);
                        break;
                    }
                }
                if (region == null)
                {
                    region = new RegionInfo();
                }
            }
            // The id is the count plus one, so a channel with 3 regions gets id 4. bnRead builds
            // file names on the same one-based scheme.
            int i = item.GetPos(CurPos).MulRegions[currChannelID].Count + 1;
            AppUtil.ShowInfoBox("新增区域id为：" + i.ToString());
            region.id = i;
            // Every defect check on the copy starts disabled, and its image and model channels are
            // set to the one-based current channel, e.g. channel index 1 gives 2.
            region.enabled = false;
            region.FingerDJ.enabled = false;
            region.FingerDJ.imgchannel = (currChannelID) + 1;
            region.FingerDJ.modelChannel = (currChannelID) + 1;
            region.HeiDianDefect.enabled = false;
            region.HeiDianDefect.imgchannel = (currChannelID) + 1;
            region.HeiDianDefect.modelChannel = (currChannelID) + 1;
            region.HeiXianDefect.enabled = false;
            region.HeiXianDefect.imgchannel = (currChannelID) + 1;
            region.HeiXianDefect.modelChannel = (currChannelID) + 1;

            region.SplitDefect.enabled = false;
            region.SplitDefect.imgchannel = (currChannelID) + 1;
            region.SplitDefect.modelChannel = (currChannelID) + 1;

            region.CBHuanDefect.enabled = false;
            region.CBHuanDefect.imgchannel = (currChannelID) + 1;
            region.CBHuanDefect.modelChannel = (currChannelID) + 1;

            region.CBZhuTiaoDefect.enabled = false;
            region.CBZhuTiaoDefect.imgchannel = (currChannelID) + 1;
            region.CBZhuTiaoDefect.modelChannel = (currChannelID) + 1;

            region.MesaLostDefect.enabled = false;
            region.MesaLostDefect.imgchannel = (currChannelID) + 1;
            region.MesaLostDefect.modelChannel = (currChannelID) + 1;
            
            region.AnnualDefect.enabled = false;
            region.AnnualDefect.imgchannel = (currChannelID) + 1;
            region.AnnualDefect.modelChannel = (currChannelID) + 1;

            region.BinaryDefect.enabled = false;
            region.BinaryDefect.imgchannel = (currChannelID) + 1;
            region.BinaryDefect.modelChannel = (currChannelID) + 1;
            
            region.PVCanLiuDefect.enabled = false;
            region.PVCanLiuDefect.imgchannel = (currChannelID) + 1;
            region.PVCanLiuDefect.modelChannel = (currChannelID) + 1;
            region.StraddleDefect.enabled = false;
            region.StraddleDefect.imgchannel = (currChannelID) + 1;
            region.StraddleDefect.modelChannel = (currChannelID) + 1;


            region.DoubleDDefect.enabled = false;
            region.DoubleDDefect.imgchannel = (currChannelID) + 1;
            region.DoubleDDefect.modelChannel = (currChannelID) + 1;

            region.DarkSplitDefect.enabled = false;
            region.DarkSplitDefect.imgchannel = (currChannelID) + 1;
            region.DarkSplitDefect.modelChannel = (currChannelID) + 1;

            // The region is added to the in-memory list even if SaveCfg fails; the worker re-init
            // and file reload run only after a successful save.
            item.GetPos(CurPos).MulRegions[currChannelID].Add(region);
            if (AppCfg.Instance.SaveCfg())
            {
                AppUtil.ShowInfoBox("参数保存成功！");
               BLL.CWP.Init(CurrProduct);
                ProductFileManager.Instance.ReadRegionFileAsync();
            }
        }

        private void bnRefresh_Click(object sender, EventArgs e)
        {
            ProductFileManager.Instance.ReadRegionFileAsync();
        }

        /// <summary>
        /// Collects the SegRegions objects whose tvProcRegions node is checked into PreRegion and
        /// enables processing and saving only when at least one non-empty object is picked. Node i
        /// maps to SelectObj(i + 1) because HALCON object indices are one-based, and the CountObj
        /// guard skips nodes with no matching object.
        /// </summary>
        private void CheckChange()
        {
            HRegion region = new HRegion();
            region.GenEmptyRegion();
            for (int i = 0; i < tvProcRegions.Nodes.Count; i++)
            {
                if (tvProcRegions.Nodes[i].Checked && SegRegions.CountObj() > i)
                {
                    region = region.ConcatObj(SegRegions.SelectObj(i + 1));
                }
            }
            // Keeps objects with area from 1 to 99999999, dropping empty ones, so CountObj below
            // counts only real selections.
            region = region.SelectShape("area", "and", 1, 99999999);
            // The whole candidate set is drawn first; the selected subset is then drawn again on
            // top of it.
            _HWin.DispObj(this.SegRegions);
            if (ProcSubRegion != null)
            {
                _HWin.SetColor("magenta");
                _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                _HWin.HWin.HalconWindow.SetColored(12);
            }
            if (region.CountObj() > 0)
            {
                PreRegion = region.Clone();
                this.bnProcSeleRegion.Enabled = true;
                _HWin.DispObj(region, false, true);
                if (ProcSubRegion != null)
                {
                    _HWin.SetColor("magenta");
                    _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                    _HWin.HWin.HalconWindow.SetColored(12);
                }
                this.bnSaveRegion.Enabled = true;
            }
            else
            {
                this.bnProcSeleRegion.Enabled = false;
                this.bnSaveRegion.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the morphology chain on a copy of the checked selection and stores the result as a
        /// preview in NewSegRegions. It becomes the working set only through bnAddPreRegion.
        /// </summary>
        private void bnProcSeleRegion_Click(object sender, EventArgs e)
        {
            if (PreRegion != null)
            {
                NewSegRegions = PreRegion.Clone();
                ProcRegion(ref NewSegRegions);
                // AreaCenter returns one entry per connected component; Rows and Cols are filled
                // in the same order, which the node list relies on.
                Areas = NewSegRegions.AreaCenter(out Rows, out Cols);
                if (Areas.TupleLength() > 0)
                {
                    this.bnAddPreRegion.Enabled = true;
                    _HWin.DispObj(NewSegRegions);
                    if (ProcSubRegion != null)
                    {
                        _HWin.SetColor("magenta");
                        _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                        _HWin.HWin.HalconWindow.SetColored(12);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the checked steps in a fixed order: smoothing, hole filling, dilation, then
        /// outer or inner erosion. Each step consumes the previous step's result, so reordering
        /// changes the output. Each Reverse option keeps only the band that the step would add or
        /// remove.
        /// </summary>
        private void ProcRegion(ref HRegion region)
        {
            if(ckSmooth.Checked)
            {
                // Closing then opening with the same radius fills small gaps and removes small
                // spurs. With reverse, only the pixels that smoothing removed are kept.
                HRegion smoothed = region.ClosingCircle(txtSmooth.DoubleValue).OpeningCircle(txtSmooth.DoubleValue);
                if(ckSMReverse.Checked)
                {
                    region = region.Difference(smoothed);
                }
                else
                {
                    region = smoothed;
                }
            }

            if (ckFIll.Checked) //填充
            {
                // FillUp closes all holes; with reverse, filled minus the original gives only the
                // former holes.
                HRegion filled = region.FillUp();
                if (this.ckFillReverse.Checked)
                {
                    region = filled.Difference(region);
                }
                else
                {
                    region = filled;
                }
            }
            else if (ckFillArea.Checked)
            {
                // This branch runs only when full filling is off, and fills just the holes whose
                // area lies between 1 and txtFill.
                region = region.FillUpShape("area", 1, txtFill.DoubleValue);
            }

            if (ckDila.Checked)
            {
                HRegion dilated;
                // When the circle option is unchecked, a square of side txtDila is used for
                // dilation; otherwise a circle of radius txtDila. With reverse, only the added
                // ring is kept.
                if (!ckCircleRect.Checked)
                {
                    dilated = region.DilationRectangle1(txtDila.IntValue, txtDila.IntValue);
                }
                else
                {
                    dilated = region.DilationCircle(txtDila.DoubleValue);
                }
                if (this.ckDilaReverse.Checked)
                {
                    region = dilated.Difference(region);
                }
                else
                {
                    region = dilated;
                }

            }

            if (ckEroOuter.Checked)
            {
                // The outer erosion shrinks the filled outline.
                HRegion filled = region.FillUp();
                HRegion eroded = filled.ErosionCircle(txtEroOuter.DoubleValue);
                HRegion holes = filled.Difference(region);
                if (ckEroReverse.Checked)
                {
                    // Reverse keeps only the outer border band of width txtEroOuter and ignores
                    // the inner option.
                    region = filled.Difference(eroded);
                }
                else
                {
                    if (ckEroInner.Checked)
                    {
                        HRegion grownHoles = holes.DilationCircle(txtEroInner.DoubleValue);
                        region = eroded.Difference(grownHoles);
                    }
                    else
                    {
                        region = eroded.Difference(holes);
                    }
                }
            }
            else
            {
                // With outer erosion off, only the inner option changes the region: its holes grow
                // by txtEroInner. When neither option is checked, the region passes through
                // unchanged.
                HRegion filled = region.FillUp();
                HRegion holes = filled.Difference(region);
                if (ckEroInner.Checked)
                {
                    HRegion grownHoles = holes.DilationCircle(txtEroInner.DoubleValue);
                    region = filled.Difference(grownHoles);
                }
            }
            // The result is split into connected components and empty ones are dropped, so each
            // surviving blob becomes one list entry.
            region = region.Connection();
            region = region.SelectShape("area", "and", 1, 999999999);
        }

        /// <summary>
        /// Makes the processed preview the new working set and lists one node per component,
        /// labelled "row,col,area" with values truncated to int. Rows, Cols and Areas must still
        /// come from the same bnProcSeleRegion call so that node i matches SegRegions object i + 1.
        /// </summary>
        private void bnAddPreRegion_Click(object sender, EventArgs e)
        {
            this.SegRegions = NewSegRegions.Clone();
            tvProcRegions.Nodes.Clear();
            // Checks is kept parallel to the nodes, one unchecked flag each.
            Checks.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int row = (int)Rows[i - 1].D;
                int col = (int)Cols[i - 1].D;
                int area = (int)Areas[i - 1].D;
                tvProcRegions.Nodes.Add(row + "," + col + "," + area);
                Checks.Add(false);
            }
        }

        /// <summary>
        /// Rebuilds the node list from whatever Rows, Cols and Areas the last drawing, painting or
        /// read produced, and clears the select-all box so no stale check remains.
        /// </summary>
        private void bnAddProcRegions_Click(object sender, EventArgs e)
        {
            ckAllCheck.Checked = false;
            tvProcRegions.Nodes.Clear();
            Checks.Clear();
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                int row = (int)Rows[i - 1].D;
                int col = (int)Cols[i - 1].D;
                int area = (int)Areas[i - 1].D;
                tvProcRegions.Nodes.Add(row + "," + col + "," + area);
                Checks.Add(false);
            }
        }

        /// <summary>
        /// Writes the checked SegRegions objects to region_channel_id.tif, where id is the
        /// RegionInfo.id of the selected tvRegions node. For example, channel 0 and id 2 give
        /// region_0_2.tif. The folder uses the cbPos selection plus one as its position number.
        /// </summary>
        private void bnSaveRegion_Click(object sender, EventArgs e)
        {
            if (this.tvRegions.SelectedNode == null)
            {
                AppUtil.ShowErrorTip("未选择区域节点！");
                return;

            }
            ProductInfo item = CurrProduct;
            // The file is keyed by channel and by the id of the selected region node, e.g.
            // region_0_2.tif.
            int regionId = item.GetPos(CurPos).MulRegions[currChannelID][tvRegions.SelectedNode.Index].id;
            string path = CurrProduct.id.ToString() + "/Pos" + (cbPos.SelectedIndex + 1).ToString() + "/";
            if (BLL.IsHost)
            {
                path = $@"AlgorithmConfig/{CurrProduct.materialID}/Pos" + (cbPos.SelectedIndex + 1).ToString() + "/";
            }
            string regionName = "region_" + currChannelID.ToString() + "_" + regionId.ToString() + ".tif";
            if (File.Exists(path + regionName))
            {
                if (!AppUtil.ShowAskBox("区域已存在，是否覆盖？"))
                    return;
            }
            HRegion region = new HRegion();
            region.GenEmptyRegion();
            for (int i = 0; i < this.tvProcRegions.Nodes.Count; i++)
            {
                if (this.tvProcRegions.Nodes[i].Checked && SegRegions.CountObj() > i)
                {
                    // ConcatObj returns a new object, so the previous accumulator is disposed
                    // before being replaced.
                    HRegion concatRegion = region.ConcatObj(SegRegions.SelectObj(i + 1));
                    region?.Dispose();
                    region = concatRegion;
                }

            }
            region = region.SelectShape("area", "and", 1, 99999999);
            // Window mode replaces the selection with fixed 416-pixel square tiles that cover its
            // bounding box. Tiles step by 90 percent of the size (374.4), so neighbouring tiles
            // overlap.
            if (this.ckWindow.Checked)
            {
                HRegion regTemp = region.Union1();
                region?.Dispose();

                regTemp.SmallestRectangle1(out int row1, out int col1, out int row2, out int col2);
                int size = 416;
                double recSize = size * 0.9;
                // Example: a box spanning columns 0 to 1000 gives (int)(1000 / 374.4) = 2, so
                // three tile columns start at 0, 374.4 and 748.8. The last one would pass 1000, so
                // it is pulled back to start at 584.
                int cols = (int)((col2 - col1) / recSize);
                int rows = (int)((row2 - row1) / recSize);
                region = new HRegion();
                region.GenEmptyRegion();
                for (int i = 0; i < cols + 1; i++)
                {
                    for (int j = 0; j < rows + 1; j++)
                    {
                        HRegion tile = new HRegion();
                        double tileRow = row1 + j * recSize;
                        double tileCol = col1 + i * recSize;
                        // Tiles that would run past the box are moved back to end at its edge.
                        // When the box is smaller than 416, the tile therefore starts before row1
                        // or col1.
                        if (tileRow + size > row2)
                        {
                            tileRow = row2 - size;
                        }
                        if (tileCol + size > col2)
                        {
                            tileCol = col2 - size;
                        }
                        tile.GenRectangle1(tileRow, tileCol, tileRow + size, tileCol + size);
                        HRegion concatRegion = region.ConcatObj(tile);
                        region?.Dispose();
                        region = concatRegion;
                    }
                }
            }
            _HWin.DispObj(region);
            if (ProcSubRegion != null)
            {
                _HWin.SetColor("magenta");
                _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                _HWin.HWin.HalconWindow.SetColored(12);
            }
            // Nothing is written when no object remains. With union checked, all objects are
            // merged into one region before writing.
            if (region.CountObj() > 0)
            {
                if (ckUnion.Checked)
                    region = region.Union1();
                region.WriteRegion(path + regionName);
                AppUtil.ShowInfoBox("区域保存成功！");
                ProductFileManager.Instance.ReadRegionFileAsync();
            }
        }

        /// <summary>
        /// Puts the display window into reduce mode with the given circle radius and turns off
        /// panning; this button stays disabled here.
        /// </summary>
        private void bnReduce_Click(object sender, EventArgs e)
        {
            this.bnReduce.Enabled = false;
            _HWin.ReduceRadius = this.txtReduceCircleRadius.DoubleValue;
            _HWin.IsReducing = true;
            _HWin.CanMove = false;
            if (ProcSubRegion != null)
            {
                _HWin.SetColor("magenta");
                _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                _HWin.HWin.HalconWindow.SetColored(12);
            }
        }
        private void bnPaint_Click(object sender, EventArgs e)
        {
            this.bnPaint.Enabled = false;
            _HWin.CanPaint = true;
            _HWin.PaintRadius = this.txtPaintRadius.DoubleValue;
            // Painting needs a region to add to, so an empty SegRegions is created when none
            // exists yet.
            if (SegRegions == null)
            {
                SegRegions = new HRegion();
                SegRegions.GenEmptyRegion();
            }
            if (ProcSubRegion != null)
            {
                _HWin.SetColor("magenta");
                _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                _HWin.HWin.HalconWindow.SetColored(12);
            }
        }

        private void bnRead_Click(object sender, EventArgs e)
        {
            // The region file number is the stored region index plus one, matching the one-based
            // ids given by bnAddRegion.
            string path = CurrProduct.id.ToString() + "/Pos" + CurPos.ToString() + "/" + "region_" + currChannelID.ToString() + "_" + (currRegionIDs[currChannelID] + 1).ToString() + ".tif";
            if (BLL.IsHost)
            {
                path = $@"AlgorithmConfig/{CurrProduct.materialID}/Pos" + CurPos.ToString() + "/" + "region_" + currChannelID.ToString() + "_" + (currRegionIDs[currChannelID] + 1).ToString() + ".tif";
            }
            if (File.Exists(path))
            {
                SegRegions?.Dispose();
                SegRegions = new HRegion();
                SegRegions.ReadRegion(path);
                _HWin.DispObj(this.SegRegions, true, false, true);
                if (ProcSubRegion != null)
                {
                    _HWin.SetColor("magenta");
                    _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                    _HWin.HWin.HalconWindow.SetColored(12);
                }
                AppUtil.ShowInfoBox("读取当前区域成功，可在此基础上继续修改");
                // Loading refreshes Areas, Rows and Cols from the read region, so bnAddProcRegions
                // can list its components.
                Areas = SegRegions.AreaCenter(out Rows, out Cols);
                bnAddProcRegions.Enabled = true;
            }
            else
            {
                AppUtil.ShowErrorBox("区域文件不存在，请先用其他方式保存");
            }
        }

        /// <summary>
        /// Lets the user draw freehand regions one after another in the window. The loop ends when
        /// DrawRegion returns null or the user declines to draw another.
        /// </summary>
        private void bnAnyRegion_Click(object sender, EventArgs e)
        {
            this.bnAnyRegion.Enabled = false;
            _HWin.HWin.Cursor = Cursors.Cross;
            _HWin.CanMove = false;
            HRegion choice = new HRegion();
            choice.GenEmptyRegion();
            while (true)
            {
                HRegion temp = _HWin.HWin.HalconWindow.DrawRegion();
                if (temp != null)
                {
                    choice = choice.ConcatObj(temp);
                    choice = choice.Connection();
                    _HWin.DispObj(choice);
                    if (ProcSubRegion != null)
                    {
                        _HWin.SetColor("magenta");
                        _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                        _HWin.HWin.HalconWindow.SetColored(12);
                    }
                }
                else { break; }
                if (!AppUtil.ShowAskBox("是否需要再画一个区域？"))
                    break;
            }
            if (choice.CountObj() > 0)
            {
                // Components outside the txtAreaDown to txtAreaUp range are dropped. Areas, Rows
                // and Cols are then refreshed so the list can be rebuilt.
                SegRegions = choice.Connection();

                SegRegions = SegRegions.SelectShape("area", "and", (double)txtAreaDown.Value, (double)txtAreaUp.Value);

                Areas = SegRegions.AreaCenter(out Rows, out Cols);
                this.bnAddProcRegions.Enabled = true;
            }
            _HWin.CanMove = true;
            _HWin.HWin.Cursor = Cursors.Default;
            this.bnAnyRegion.Enabled = true;
        }

        private void bnMagic_Click(object sender, EventArgs e)
        {
            _HWin.IsMagic = true;
            this.Cursor = Cursors.Hand;
            bnMagic.Enabled = false;
        }

        /// <summary>
        /// Takes the region drawn in the window as the pending add/subtract shape. It keeps a
        /// clone, disposes the original and clears _HWin.DrawROI so that object is not used again.
        /// </summary>
        private void OnDrawMouseUp(HRegion drawROI)
        {
            addsubRegion = new HRegion();
            addsubRegion.GenEmptyRegion();
            addsubRegion = drawROI.Clone();
            _HWin.DispObj(addsubRegion, false, false, true);
            drawROI.Dispose();
            _HWin.DrawROI = null;
        }

        /// <summary>
        /// Draws one shape of the kind picked by the radio buttons and stores it as addsubRegion
        /// for bnAdd or bnSub. If no kind is checked, the earlier addsubRegion is displayed again.
        /// </summary>
        private void bnDrawRegion_Click(object sender, EventArgs e)
        {
            this.bnDrawRegion.Enabled = false;
            _HWin.HWin.Cursor = Cursors.Cross;
            _HWin.CanMove = false;
            try
            {
                _HWin.HWin.HalconWindow.SetColor("yellow");
                if (this.rdRect.Checked)
                {
                    _HWin.HWin.HalconWindow.DrawRectangle1(out double r1, out double c1, out double r2, out double c2);
                    addsubRegion = new HRegion();
                    addsubRegion.GenEmptyRegion();
                    // The rectangle starts one pixel below and right of the drawn top-left corner.
                    addsubRegion.GenRectangle1(r1 + 1, c1 + 1, r2, c2);
                }
                else if (this.rdCircle.Checked)
                {
                    _HWin.HWin.HalconWindow.DrawCircle(out double r1, out double c1, out double r2);
                    addsubRegion = new HRegion();
                    addsubRegion.GenEmptyRegion();
                    addsubRegion.GenCircle(r1, c1, r2);
                }
                else if (this.rdLine.Checked)
                {
                    _HWin.HWin.HalconWindow.DrawLine(out double r1, out double c1, out double r2, out double c2);
                    addsubRegion = new HRegion();
                    addsubRegion.GenEmptyRegion();
                    addsubRegion.GenRegionLine(r1, c1, r2, c2);
                }
                else if (this.rdRect2.Checked)
                {
                    _HWin.HWin.HalconWindow.DrawRectangle2(out double r1, out double c1, out double r2, out double c2, out double r3);

                    addsubRegion = new HRegion();
                    addsubRegion.GenEmptyRegion();
                    addsubRegion.GenRectangle2(r1, c1, r2, c2, r3);
                }
                _HWin.DispObj(addsubRegion, false, false, false);
                _HWin.CanMove = true;
                if (ProcSubRegion != null)
                {
                    _HWin.SetColor("magenta");
                    _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                    _HWin.HWin.HalconWindow.SetColored(12);
                }
                _HWin.HWin.HalconWindow.SetColored(12);

            }
            catch (Exception ex)
            {
                _HWin.CanMove = true;
                AppUtil.ShowErrorBox(ex.Message);
            }
            _HWin.HWin.Cursor = Cursors.Default;
            this.bnDrawRegion.Enabled = true;
        }

        private void bnAdd_Click(object sender, EventArgs e)
        {
            if (addsubRegion == null)
            {
                AppUtil.ShowErrorTip("所画区域为空，不可添加");
                return;
            }
            if (SegRegions == null)
            {
                AppUtil.ShowErrorTip("更改区域为空，不可添加");
                return;
            }
            // Union mode merges the shape with all objects and splits the result, so touching
            // pieces become one component. Otherwise the shape is appended, and Connection splits
            // every object into its own components.
            if (ckUnion.Checked)
            {
                SegRegions = SegRegions.Union2(addsubRegion).Union1().Connection();
            }
            else
            {
                SegRegions = SegRegions.ConcatObj(addsubRegion).Connection();


            }

            Areas = SegRegions.AreaCenter(out Rows, out Cols);
            _HWin.DispObj(SegRegions, true, false, true);
            if (ProcSubRegion != null)
            {
                _HWin.SetColor("magenta");
                _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                _HWin.HWin.HalconWindow.SetColored(12);
            }
            AppUtil.ShowSuccessTip("添加成功!");
        }

        private void bnSub_Click(object sender, EventArgs e)
        {
            if (addsubRegion == null)
            {
                AppUtil.ShowErrorTip("所画区域为空，不可扣除");
                return;
            }
            if (SegRegions == null)
            {
                AppUtil.ShowErrorTip("更改区域为空，不可扣除");
                return;
            }
            // The shape is removed from every object; the rest are merged and split again, so a
            // cut through a blob yields separate components.
            SegRegions = SegRegions.Difference(addsubRegion).Union1().Connection();
            Areas = SegRegions.AreaCenter(out Rows, out Cols);
            _HWin.DispObj(SegRegions, true, false, true);
            if (ProcSubRegion != null)
            {
                _HWin.SetColor("magenta");
                _HWin.HWin.HalconWindow.DispObj(ProcSubRegion);
                _HWin.HWin.HalconWindow.SetColored(12);
            }
            AppUtil.ShowSuccessTip("扣除成功!");
        }

        private void bnCalCenter_Click(object sender, EventArgs e)
        {

            try
            {
                HShapeModel smallModel = new HShapeModel();
                ASCIIEncoding ascii = new ASCIIEncoding();//new ASCIIEncoding对象的创建
                byte[] tmpByte = new byte[1];
                tmpByte[0] = (byte)(97 + currChannelID);
                string strChannel = ascii.GetString(tmpByte);
                // The shape model file depends on the template tab: tab 0 or none gives
                // small_x.shm, and tab k gives small(k-1)_x.shm. For example, tab 2 on channel 0
                // uses small1_a.shm.
                string path1 = CurrProduct.id.ToString() + "/Pos" + (cbPos.SelectedIndex + 1).ToString();
                if (BLL.IsHost)
                {
                    path1 = $@"AlgorithmConfig/{CurrProduct.materialID}/Pos" + (cbPos.SelectedIndex + 1).ToString();
                }
                if (tabModels.SelectedIndex == 0 || tabModels.SelectedIndex == -1)
                {
                    path1 = path1 + "/small_" + strChannel + ".shm"; ;
                }
                else
                {
                    path1 = path1 + "/small" + (tabModels.SelectedIndex - 1).ToString() + "_" + strChannel + ".shm";
                }
                if (File.Exists(path1))
                {
                    MatchInfo info = CurrProduct.GetPos(CurPos).FineMatchs[currChannelID];
                    // The matching image is zoomed by 4 / ResizeRate, and the found positions are
                    // scaled back by ResizeRate / 4. Example: with ResizeRate 2 the image is
                    // zoomed by 2, so a match at row 300 becomes 150.
                    HImage image = SpaceImages[(int)info.imgspace].ZoomImageFactor(1.0 / (CurrProduct.GetPos(CurPos).ResizeRate) * 4.0, 1.0 / (CurrProduct.GetPos(CurPos).ResizeRate) * 4.0, "constant");
                    if (!info.useThreshold)
                    {

                        smallModel.ReadShapeModel(path1);
                        smallModel.SetShapeModelParam("min_contrast", info.contrast);
                        // Angles are given in degrees and converted to radians, minScore is a
                        // percentage divided by 100, and only the single best match is requested.
                        image.FindShapeModel(smallModel, (double)new HTuple(info.angleStart).TupleRad(), (double)new HTuple(info.angleEnd).TupleRad(), (double)info.minScore / 100, 1, info.overLap, "least_squares_very_high", info.numLevels, info.greediness, out HTuple mrow, out HTuple mcol, out HTuple mangle, out HTuple mScore);
                        if (mrow.TupleLength() > 0)
                        {
                            txtRow.DoubleValue = mrow * CurrProduct.GetPos(CurPos).ResizeRate / 4; ;
                            txtCol.DoubleValue = mcol * CurrProduct.GetPos(CurPos).ResizeRate / 4;
                            txtAngle.DoubleValue = mangle;
                            string path = CurrProduct.id.ToString() + "/Pos" + (cbPos.SelectedIndex + 1).ToString();
                            if (BLL.IsHost)
                            {
                                path = $@"AlgorithmConfig/{CurrProduct.materialID}/Pos" + (cbPos.SelectedIndex + 1).ToString();
                            }
                            path += "/model_contour_" + currChannelID + ".hobj";
                            if (File.Exists(path))
                            {
                                HXLDCont contours = new HXLDCont();
                                contours.ReadObject(path);
                                HHomMat2D hommat2d = new HHomMat2D();
                                // The stored model contour is moved from the saved model pose to
                                // the found pose by a rigid transform, so the user can compare the
                                // outline with the image.
                                hommat2d.VectorAngleToRigid(CurrProduct.GetPos(CurPos).ModelRows[currChannelID], CurrProduct.GetPos(CurPos).ModelCols[currChannelID], CurrProduct.GetPos(CurPos).ModelAngles[currChannelID], mrow.D * CurrProduct.GetPos(CurPos).ResizeRate / 4, mcol.D * CurrProduct.GetPos(CurPos).ResizeRate / 4, mangle.D);
                                HXLDCont contours1 = contours.AffineTransContourXld(hommat2d);
                                _HWin.DispXld(contours1);
                            }
                            AppUtil.ShowInfoBox("计算成功，请保存参数！");
                        }
                        else
                        {
                            // When matching fails in multi-template mode, the fields fall back to
                            // the first template's stored pose for this channel.
                            if (CurrProduct.GetPos(CurPos).MulShapeModel)
                            {
                                AppUtil.ShowErrorTip("重心查找失败,将重心设置为模板1的值，请尝试手动微调重心参数后再保存!");
                                txtRow.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelRows[currChannelID][0];
                                txtCol.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelCols[currChannelID][0];
                                txtAngle.DoubleValue = CurrProduct.GetPos(CurPos).MulRegionModelAngles[currChannelID][0];
                            }
                            else
                                AppUtil.ShowErrorTip("重心查找失败,请尝试手动微调重心参数后再保存!");
                        }
                    }
                    else
                    {
                        // Threshold mode takes the largest component after two closings as the
                        // template. Its centroid becomes the center and the angle is set to 0; the
                        // fields change only when that area is positive.
                        HRegion region = image.Threshold(info.threDown, info.threUp);
                        HRegion reTemp1 = region.ClosingCircle(3.5);
                        HRegion reTemp2 = reTemp1.ClosingCircle(3.5);
                        HRegion reTemp3 = reTemp2.Connection();
                        HRegion reTemp4 = reTemp3.SelectShapeStd("max_area", 70);
                        double area1 = reTemp4.AreaCenter(out double rows, out double cols);
                        this._HWin.DispObj(reTemp4);
                        if (area1 > 0)
                        {
                            txtRow.DoubleValue = rows;
                            txtCol.DoubleValue = cols;
                            txtAngle.DoubleValue = 0;
                            AppUtil.ShowInfoBox("灰度查找成功，请确认后保存参数！");
                        }

                        region.Dispose();
                        reTemp1.Dispose();
                        reTemp2.Dispose();
                        reTemp3.Dispose();
                    }
                    image.Dispose();
                }
                else
                {
                    AppUtil.ShowErrorBox("模板文件不存在，请完善第二步骤！");
                }
                smallModel.Dispose();
            }
            catch (Exception ee)
            {
                AppUtil.ShowErrorBox(ee.ToString());
            }
        }
    }
}
