/*
 * Turns what the user draws or picks on the shared Halcon window into matching templates written
 * to disk. A rough template starts from one or more rectangles, drawn one at a time and united
 * into one region. That region is cut from the current image and scaled by 1/ResizeRate, then
 * saved as an NCC model or handed to shape_match for training. The fine and rotation templates
 * come from either the edited model region or the model XLD. Each is tried once on the selected
 * space image, and it is written, with the config saved, only if that test search finds a match.
 * While a handler runs, panning and zooming of the window are switched off and its button is
 * disabled; finally blocks turn them back on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sunny.UI;
using HalconDotNet;
using System.IO;



namespace Sense.Algorithm.Chip
{
    public partial class PanelModelSet : UserControl
    {
        /// <summary>
        /// Rebuilds the list of segmented contours. Each contour in SegXLDs has its area and centre
        /// stored at the next slot of Rows, Cols and Areas and is appended to lstXLD. The tree view
        /// is then refilled with one "row,col,area" node per stored entry.
        /// </summary>
        private void bnClearAddProcXLD_Click(object sender, EventArgs e)
        {
            DisposeObj();

            index = 0;
            // When SegXLDs is null the count is 0, so no entries are added and only the tree
            // rebuild below runs.
            int count = SegXLDs?.CountObj() ?? 0;
            ckAllCheck2.Checked = false;
            // Halcon object indexes start at 1, so the loop runs 1..count while index fills tuple
            // slots from 0.
            for (int i = 1; i <= count; i++)
            {
                HXLDCont SingleXLD = SegXLDs.SelectObj(i);
                double row, col, area;
                string pointorder;
                area = SingleXLD.AreaCenterXld(out row, out col, out pointorder);
                Rows[index] = row;
                Cols[index] = col;
                Areas[index] = area;
                index++;
                lstXLD.Add(SingleXLD);
            }
            tvProcRegions.Nodes.Clear();
            // The number of nodes follows the length of Rows, not count.
            for (int i = 1; i <= Rows.TupleLength(); i++)
            {
                // The casts truncate, so a centre row of 120.7 is shown as 120.
                int row = (int)Rows[i - 1].D;
                int col = (int)Cols[i - 1].D;
                int area = (int)Areas[i - 1].D;
                tvProcRegions.Nodes.Add(row.ToString() + "," + col.ToString() + "," + area.ToString());
                // One unchecked flag is appended to Checks for each node added.
                Checks.Add(false);
            }
        }

        /// <summary>
        /// Writes an NCC rough-location model to roughFile from rectangles drawn over CurrImg. It
        /// refuses to run unless the 1-based channel (SelectedIndex + 1) equals the position's
        /// model_channel, e.g. SelectedIndex 0 passes only when model_channel is 1.
        /// </summary>
        private void CreateNCCModel(string roughFile)
        {
            var product = CurrProduct;
            if (cbChannels.SelectedIndex + 1 != product.GetPos(CurPos).model_channel)
            {
                AppUtil.ShowErrorBox("当前通道不是定位通道");
                return;
            }
            try
            {

                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                bnSaveCVModel.Enabled = false;
                HRegion region = new HRegion();
                region.GenEmptyRegion();
                try
                {
                    _HWin.CanMove = false;
                    _HWin.CanWheel = false;
                    bnRect.Enabled = false;
                    // Each pass blocks in DrawRectangle1 until the user finishes a rectangle and
                    // unites it into region. It then asks whether to draw another; answering no
                    // ends the loop.
                    while (true)
                    {
                        _HWin.HWin.HalconWindow.DrawRectangle1(out double row1, out double column1, out double row2, out double column2);
                        HRegion rect = new HRegion();
                        rect.GenEmptyRegion();
                        rect.GenRectangle1(row1, column1, row2, column2);
                        // Union2 returns a new region, so the old region and rect are disposed and
                        // the reference moves to the union.
                        var union = region.Union2(rect);
                        region.Dispose();
                        rect.Dispose();
                        region = union;
                        if (!AppUtil.ShowAskBox("是否需要再画一个区域？"))
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A drawing error is only shown. Execution goes on with whatever has been
                    // united so far, which can be empty.
                    AppUtil.ShowErrorBox(ex.Message);
                }
                finally
                {
                    bnRect.Enabled = true;
                    _HWin.CanMove = true;
                    _HWin.CanWheel = true;
                }
                // An empty region (area 0) skips model creation with no message.
                if (region.Area > 0)
                {
                    // ReduceDomain plus CropDomain cut the image down to the bounding box of
                    // region, and the zoom then applies 1/ResizeRate. For example, ResizeRate 0.5
                    // doubles the crop size.
                    var oneCrop = CurrImg.ReduceDomain(region).CropDomain().ZoomImageFactor((double)1 / CurrProduct.GetPos(CurPos).ResizeRate, (double)1 / CurrProduct.GetPos(CurPos).ResizeRate, "constant");
                    HNCCModel model = null;
                    if (oneCrop.CountChannels() == 3)
                    {
                        var cropRed = oneCrop.Decompose3(out var cropGreen, out var cropBlue);
                        var cropGray = cropRed.Rgb3ToGray(cropGreen, cropBlue);
                        var cropHue = cropRed.TransFromRgb(cropGreen, cropBlue, out var Saturation, out var Value, "hsv");
                        // The order of this list fixes what each cbSpace index selects: 0 is the
                        // colour crop, 1 gray, 2–4 red, green and blue, 5 hue, 6 saturation and 7
                        // value.
                        var images = new List<HImage>() { oneCrop, cropGray, cropRed, cropGreen, cropBlue, cropHue, Saturation, Value };
                        // Angle start -0.39 rad with extent 0.79 rad searches roughly -22° to
                        // +23°.
                        model = images[cbSpace.SelectedIndex].CreateNccModel("auto", -0.39, 0.79, "auto", "use_polarity");
                        cropRed.Dispose();
                        cropGreen.Dispose();
                        cropBlue.Dispose();
                        cropHue.Dispose();
                        Saturation.Dispose();
                        Value.Dispose();
                        cropGray.Dispose();
                        cropRed = null;
                        cropGreen = null;
                        cropBlue = null;
                    }
                    else
                    {
                        model = oneCrop.CreateNccModel("auto", -0.39, 0.79, "auto", "use_polarity");
                    }

                    // The file is written before the success box appears. A failure here goes to
                    // the outer catch and no success box is shown.
                    model.WriteNccModel(roughFile);
                    model.Dispose();
                    AppUtil.ShowInfoBox("保存粗定位NCC模板成功！");
                    oneCrop.Dispose();

                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
            finally
            {
                // This finally block also runs when cropping, model creation or writing throws, so
                // the window and button are always re-enabled after the try starts.
                _HWin.CanMove = true;
                _HWin.CanWheel = true;
                bnSaveCVModel.Enabled = true;
            }
        }

        /// <summary>
        /// Follows the same drawing flow as CreateNccModel, but crops from CropImages for the
        /// current position and channel. With MatchType 1 the crop is used to train shape_match;
        /// with MatchType 0 an NCC model is written as smallrough.shm. Any other MatchType value
        /// lets the user draw but saves nothing.
        /// </summary>
        private void bnSaveCVModel_Click(object sender, EventArgs e)
        {
            var product = CurrProduct;
            if (cbChannels.SelectedIndex + 1 != product.GetPos(CurPos).model_channel)
            {
                AppUtil.ShowErrorBox("当前通道不是定位通道");
                return;
            }
            try
            {
                _HWin.CanMove = false;
                _HWin.CanWheel = false;
                bnSaveCVModel.Enabled = false;
                HRegion region = new HRegion();
                region.GenEmptyRegion();
                try
                {
                    _HWin.CanMove = false;
                    _HWin.CanWheel = false;
                    bnRect.Enabled = false;
                    while (true)
                    {
                        _HWin.HWin.HalconWindow.DrawRectangle1(out double row1, out double column1, out double row2, out double column2);
                        HRegion rect = new HRegion();
                        rect.GenEmptyRegion();
                        rect.GenRectangle1(row1, column1, row2, column2);
                        // Union2 returns a new region, which replaces region for the next pass.
                        region = region.Union2(rect);
                        if (!AppUtil.ShowAskBox("是否需要再画一个区域？"))
                            break;
                    }
                }
                catch (Exception ex)
                {
                    AppUtil.ShowErrorBox(ex.Message);
                }
                finally
                {
                    bnRect.Enabled = true;
                    _HWin.CanMove = true;
                    _HWin.CanWheel = true;
                }
                if (region.Area > 0)
                {
                    // Unlike CreateNccModel, the domain is reduced but the image is not cropped to
                    // it before zooming.
                    var oneCrop = CropImages[CurPos][cbChannels.SelectedIndex].ReduceDomain(region).ZoomImageFactor((double)1 / CurrProduct.GetPos(CurPos).ResizeRate, (double)1 / CurrProduct.GetPos(CurPos).ResizeRate, "constant");

                    // The path is relative and uses the 1-based position from cbPos, so
                    // SelectedIndex 0 gives "Pos1/". On the host it sits under AlgorithmConfig by
                    // material ID instead of product ID.
                    string dir = $"{CurrProduct.id}/Pos{(cbPos.SelectedIndex + 1)}/";
                    if (BLL.IsHost)
                        dir = $"AlgorithmConfig/{CurrProduct.materialID}/Pos{(cbPos.SelectedIndex + 1)}/";

                    if (CurrProduct.GetPos(CurPos).MatchType == 1)
                    {
                        var mode = "train";
                        var out_dir = dir;
                        var angle_min = product.GetPos(CurPos).angle_min;
                        var angle_max = product.GetPos(CurPos).angle_max;
                        // The weak threshold is half the strong one; e.g. strong_thresh 60 gives
                        // 30.
                        var weak_thresh = product.GetPos(CurPos).strong_thresh / 2.0f;
                        var strong_thresh = product.GetPos(CurPos).strong_thresh;
                        var duplicate_removal_mode = 2;
                        var match_threshold = product.GetPos(CurPos).match_threshold;
                        var nms_score_thresh = 0f;
                        var nms_thresh = 0.02f;
                        var output = @"result\";
                        var visualization = false;
                        var nums = 0;
                        // The crop's pixel pointer, width and height are passed to shape_match,
                        // with out_dir used as both of its directories. The crop is also saved as
                        // train.png in that same directory.
                        var arrImage = oneCrop.GetImagePointer1(out var type, out var width, out var height);
                        oneCrop.WriteImage("png", 0, out_dir + "train.png");
                        var result_ptr = shape_match(mode, arrImage, width, height, out_dir, out_dir, angle_min, angle_max, weak_thresh, strong_thresh, duplicate_removal_mode, match_threshold, nms_score_thresh, nms_thresh, output, visualization, ref nums);
                    }
                    else if (CurrProduct.GetPos(CurPos).MatchType == 0)
                    {
                        HNCCModel model = null;
                        if (oneCrop.CountChannels() == 3)
                        {
                            // For a three-channel crop the model uses the selected space image,
                            // cut to the same region and zoomed by the same factor, rather than
                            // oneCrop.
                            var oneCropMul = SpaceImages[cbSpace.SelectedIndex].ReduceDomain(region).ZoomImageFactor((double)1 / CurrProduct.GetPos(CurPos).ResizeRate, (double)1 / CurrProduct.GetPos(CurPos).ResizeRate, "constant");

                            model = oneCropMul.CreateNccModel("auto", -0.39, 0.79, "auto", "use_polarity");
                            oneCropMul.Dispose();
                            oneCropMul = null;
                        }
                        else
                        {
                            model = oneCrop.CreateNccModel("auto", -0.39, 0.79, "auto", "use_polarity");
                        }

                        // The model goes to dir as smallrough.shm.
                        model.WriteNccModel(dir + "smallrough.shm");
                        AppUtil.ShowInfoBox("保存粗定位NCC模板成功！");
                    }
                    oneCrop.Dispose();
                    oneCrop = null;
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.Message);
            }
            finally
            {
                _HWin.CanMove = true;
                _HWin.CanWheel = true;
                bnSaveCVModel.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the fine shape model for the current channel and its current slot currShapeNum,
        /// naming the file from ShapeFiles. Whether the file exists or not, the user must confirm;
        /// declining returns, and the finally block re-enables the button and window.
        /// </summary>
        private void bnSaveModel_Click(object sender, EventArgs e)
        {
            bnSaveModel.Enabled = false;

            try
            {
                _HWin.CanMove = false;
                _HWin.CanWheel = false;

                string dir = $"{CurrProduct.id}/Pos{(cbPos.SelectedIndex + 1)}/";
                if (BLL.IsHost)
                    dir = $"AlgorithmConfig/{CurrProduct.materialID}/Pos{(cbPos.SelectedIndex + 1)}/";
                var shmFile = ShapeFiles[cbChannels.SelectedIndex][currShapeNum[cbChannels.SelectedIndex]];
                if (File.Exists(dir + shmFile))
                {
                    if (!AppUtil.ShowAskBox("当前通道的精定位模板" + ShapeFiles[cbChannels.SelectedIndex][currShapeNum[cbChannels.SelectedIndex]] + "已存在，是否要覆盖？覆盖后区域需要重新制作"))
                        return;
                }
                else
                {
                    if (!AppUtil.ShowAskBox("当前通道的精定位模板" + ShapeFiles[cbChannels.SelectedIndex][currShapeNum[cbChannels.SelectedIndex]] + "不存在，是否要新建该模板？"))
                        return;
                }
                HShapeModel Model = new HShapeModel();
                // The test-search image is the selected space image zoomed by 4/ResizeRate; e.g.
                // ResizeRate 2 gives a factor of 2.
                var oneImage = SpaceImages[cbSpace.SelectedIndex].ZoomImageFactor((double)1 / CurrProduct.GetPos(CurPos).ResizeRate * 4, (double)1 / CurrProduct.GetPos(CurPos).ResizeRate * 4, "constant");



                HTuple Row, Col, Angle, Score;
                if (rdContour.Checked)
                {

                    // The unzoomed contour is the one saved and shown. The zoomed region's contour
                    // builds the model, so model and oneImage share one scale. The model's angle
                    // range is -10° to +10°.
                    var model = modelregion.Union1();
                    var region = model.ZoomRegion((double)1 / CurrProduct.GetPos(CurPos).ResizeRate * 4, (double)1 / CurrProduct.GetPos(CurPos).ResizeRate * 4);
                    var contour = model.GenContourRegionXld("border");
                    var contour1 = region.GenContourRegionXld("border");
                    if (contour.CountObj() > 0)
                    {
                        // The contour file is written only for slot 0, with the channel index in
                        // its name.
                        if (currShapeNum[cbChannels.SelectedIndex] == 0)
                            contour.WriteObject(dir + "model_contour_" + cbChannels.SelectedIndex.ToString() + ".hobj");
                        _HWin.DispXld(contour, true, false, false);
                        Model.CreateShapeModelXld(contour1, "auto", new HTuple(-10).TupleRad(), new HTuple(20).TupleRad(), "auto", "auto", "ignore_local_polarity", 5);
                    }
                    model?.Dispose();
                    region?.Dispose();
                    contour1?.Dispose();
                }
                else
                {
                    var model = modelXLD;
                    if (model.CountObj() > 0)
                    {
                        // The polarity mode comes from ckLocalProperty; contour mode always
                        // ignores local polarity.
                        var modelType = ckLocalProperty.Checked ? "ignore_local_polarity" : "use_polarity";
                        if (currShapeNum[cbChannels.SelectedIndex] == 0)
                            model.WriteObject(dir + "model_contour_" + cbChannels.SelectedIndex.ToString() + ".hobj");
                        _HWin.DispXld(model, true, false, false);
                        // As in contour mode, the model is built from the contour zoomed to the
                        // scale of oneImage; the unzoomed contour is the one written and shown.
                        HHomMat2D trans = new HHomMat2D();
                        trans.HomMat2dIdentity();
                        // Scaling about the origin (0,0) keeps contour coordinates in step with
                        // the zoomed image.
                        trans = trans.HomMat2dScale((double)1 / CurrProduct.GetPos(CurPos).ResizeRate * 4, (double)1 / CurrProduct.GetPos(CurPos).ResizeRate * 4, 0, 0);
                        var zoomModel = model.AffineTransContourXld(trans);
                        Model.CreateShapeModelXld(zoomModel, "auto", new HTuple(0).TupleRad(), new HTuple(360).TupleRad(), "auto", "auto", modelType, 5);
                        zoomModel.Dispose();
                    }
                }
                // Settings come from FineMatchs at currChannelID. minScore is divided by 100
                // before the search, and at most one match is asked for.
                MatchInfo info = CurrProduct.GetPos(CurPos).FineMatchs[currChannelID];
                Model.SetShapeModelParam("min_contrast", info.contrast);
                oneImage.FindShapeModel(Model, new HTuple(info.angleStart).TupleRad(), new HTuple(info.angleEnd).TupleRad(), info.minScore / 100, 1, info.overLap, "least_squares_very_high", info.numLevels, info.greediness, out Row, out Col, out Angle, out Score);
                oneImage.Dispose();

                // The model is written only when the test search finds it; otherwise an error is
                // shown and nothing is saved.
                if (Row.TupleLength() > 0)
                {
                    Model.WriteShapeModel(dir + shmFile);
                    if (currShapeNum[cbChannels.SelectedIndex] == 0)
                    {
                        // Slot 0 results are stored at the channel index. When a list is not that
                        // long yet, the value is appended instead.
                        if (CurrProduct.GetPos(CurPos).ModelRows.Count > cbChannels.SelectedIndex)
                        {
                            // The found row is in zoomed coordinates, and multiplying by
                            // ResizeRate/4 maps it back. For example, with ResizeRate 2 a row of
                            // 800 is stored as 400.
                            CurrProduct.GetPos(CurPos).ModelRows[cbChannels.SelectedIndex] = Row * (double)CurrProduct.GetPos(CurPos).ResizeRate / 4;
                        }
                        else
                        {
                            CurrProduct.GetPos(CurPos).ModelRows.Add(Row * (double)CurrProduct.GetPos(CurPos).ResizeRate / 4);
                        }
                        if (CurrProduct.GetPos(CurPos).ModelCols.Count > cbChannels.SelectedIndex)
                        {
                            CurrProduct.GetPos(CurPos).ModelCols[cbChannels.SelectedIndex] = Col * (double)CurrProduct.GetPos(CurPos).ResizeRate / 4;
                        }
                        else
                        {
                            CurrProduct.GetPos(CurPos).ModelCols.Add(Col * (double)CurrProduct.GetPos(CurPos).ResizeRate / 4);
                        }
                        if (CurrProduct.GetPos(CurPos).ModelAngles.Count > cbChannels.SelectedIndex)
                        {
                            // The angle is stored unchanged because uniform scaling does not alter
                            // it.
                            CurrProduct.GetPos(CurPos).ModelAngles[cbChannels.SelectedIndex] = Angle;
                        }
                        else
                        {
                            CurrProduct.GetPos(CurPos).ModelAngles.Add(Angle);
                        }
                    }
                    _HWin.RefreshModelContour();
                    // BLL.CWP.Init runs with the current product only after the config has been
                    // saved successfully.
                    if (AppCfg.Instance.SaveCfg(false, false))
                    {
                        AppUtil.ShowInfoBox("参数保存成功！");
                        BLL.CWP.Init(CurrProduct, true, false);
                    }
                }
                else
                {
                    AppUtil.ShowErrorBox("创建的模板未查找到！");
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is shown.
                AppUtil.ShowErrorBox(ex.ToString());
            }
            finally
            {
                bnSaveModel.Enabled = true;
                _HWin.CanMove = true;
                _HWin.CanWheel = true;
            }
        }

        /// <summary>
        /// Creates the per-position rotate.shm shape model in the same way, but with no zoom and a
        /// full 360° model range. The test search uses the RotateMatch settings, and no model pose
        /// is stored. The button disabled and re-enabled here is bnSaveModel.
        /// </summary>
        private void bnSaveRotate_Click(object sender, EventArgs e)
        {
            bnSaveModel.Enabled = false;

            try
            {
                _HWin.CanMove = false;
                _HWin.CanWheel = false;

                string dir = $"{CurrProduct.id}/Pos{(cbPos.SelectedIndex + 1)}/";
                if (BLL.IsHost)
                    dir = $"AlgorithmConfig/{CurrProduct.materialID}/Pos{(cbPos.SelectedIndex + 1)}/";
                var shmFile = "rotate.shm";
                if (File.Exists(dir + shmFile))
                {
                    if (!AppUtil.ShowAskBox("当前工位的旋转模板" + shmFile + "已存在，是否要覆盖？覆盖后区域需要重新制作"))
                        return;
                }
                else
                {
                    if (!AppUtil.ShowAskBox("当前通道的旋转模板" + shmFile + "不存在，是否要新建该模板？"))
                        return;
                }
                HShapeModel Model = new HShapeModel();
                var oneImage = SpaceImages[cbSpace.SelectedIndex];



                HTuple Row, Col, Angle, Score;
                if (rdContour.Checked)
                {

                    // modelregion itself is replaced by its union, so later uses see the merged
                    // region.
                    var union = modelregion.Union1();
                    modelregion.Dispose();
                    modelregion = union;
                    var contour = modelregion.GenContourRegionXld("border");
                    if (contour.CountObj() > 0)
                    {
                        _HWin.DispXld(contour, true, false, false);
                        // The contour is used at image scale because oneImage is searched without
                        // zooming.
                        Model.CreateShapeModelXld(contour, "auto", new HTuple(0).TupleRad(), new HTuple(360).TupleRad(), "auto", "auto", "ignore_local_polarity", 5);
                    }
                }
                else
                {
                    var model = modelXLD;
                    if (model.CountObj() > 0)
                    {
                        var modelType = ckLocalProperty.Checked ? "ignore_local_polarity" : "use_polarity";
                        _HWin.DispXld(model, true, false, false);
                        Model.CreateShapeModelXld(model, "auto", new HTuple(0).TupleRad(), new HTuple(360).TupleRad(), "auto", "auto", modelType, 5);
                    }
                }
                MatchInfo info = CurrProduct.GetPos(CurPos).RotateMatch;
                Model.SetShapeModelParam("min_contrast", info.contrast);
                // oneImage is the shared space image itself, so it is not disposed after the
                // search.
                oneImage.FindShapeModel(Model, new HTuple(info.angleStart).TupleRad(), new HTuple(info.angleEnd).TupleRad(), info.minScore / 100, 1, info.overLap, "least_squares_very_high", info.numLevels, info.greediness, out Row, out Col, out Angle, out Score);

                if (Row.TupleLength() > 0)
                {
                    Model.WriteShapeModel(dir + shmFile);
                    if (AppCfg.Instance.SaveCfg(false, false))
                    {
                        AppUtil.ShowInfoBox("参数保存成功！");
                        BLL.CWP.Init(CurrProduct, true, false);
                    }
                }
                else
                {
                    AppUtil.ShowErrorBox("创建的模板未查找到！");
                }
            }
            catch (Exception ex)
            {
                AppUtil.ShowErrorBox(ex.ToString());
            }
            finally
            {
                bnSaveModel.Enabled = true;
                _HWin.CanMove = true;
                _HWin.CanWheel = true;
            }
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing">是否同时清理托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true; the base class is
            // always called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

       
    }
}
