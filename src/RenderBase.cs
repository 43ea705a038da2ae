/*
 * Shows a Halcon image in a WinForms control with fit, wheel zoom and drag pan. Redraw re-issues
 * every layer in a fixed order: image, result overlay, LstGraphics, transient overlays, then
 * TextList. The view is kept as a centre and a scale, and ApplyView turns that into the window
 * part, so panning and zooming only edit those fields. Transient overlays are closures over clones
 * this control owns. The result overlay is built lazily from marks, units and AI regions, and it
 * stays cached until a setter calls DropResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HalconDotNet;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// Image view shared by FormMarkRender and FormSuperRender: fit/zoom/pan over an HWindowControl,
    /// overlays (DispObj/DispXld, LstGraphics, TextList) and the result overlay. It keeps copies of
    /// what it is given and runs calls from other threads on the UI thread.
    /// </summary>
    public class RenderBase : UserControl
    {
        /// <summary>The window control, with a hook to paint previews over the display list.</summary>
        private class RenderWindow : HWindowControl
        {
            /// <summary>
            /// This runs after the base paint, so GDI previews from PaintOverlay appear on top of
            /// the Halcon display; the constructor sets it to PaintOverlay.
            /// </summary>
            public Action<Graphics> Overlay;
            protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); Overlay?.Invoke(e.Graphics); }
        }

        private readonly RenderWindow win = new RenderWindow { Dock = DockStyle.Fill };
        protected HImage img;
        protected int iw, ih;
        private double cr, cc, scale = 1;   // view centre (image row, col) and window pixels per image pixel
        /// <summary>
        /// fitted is set by Fit and cleared by any pan or zoom. SizeChanged refits only while it is
        /// still set, so a resize keeps a zoom the user chose.
        /// </summary>
        private bool fitted, panning;
        private Point panStart;
        /// <summary>
        /// These hold the view centre at the moment the drag started. Each move recomputes the
        /// centre from them and panStart, rather than adding up small steps.
        /// </summary>
        private double panCr, panCc;
        /// <summary>
        /// This is the colour of the last SetColor, used for highlights; a clearing display that is
        /// not a highlight resets it.
        /// </summary>
        private string selColor;
        /// <summary>Transient overlays since the last clear, re-issued on every redraw; they own their copies.</summary>
        protected readonly List<Action<HWindow>> trans = new List<Action<HWindow>>();
        /// <summary>
        /// These are the clones captured by the closures in trans; ClearTrans disposes them all
        /// together with the list.
        /// </summary>
        private readonly List<HObject> owned = new List<HObject>();
        /// <summary>The region of the last clearing, non-highlight DispObj (what translation moves).</summary>
        protected HRegion work;
        /// <summary>
        /// Null means the overlay is stale; the next Redraw rebuilds it through BuildResult.
        /// </summary>
        private List<Action<HWindow>> result;
        /// <summary>
        /// This holds the objects BuildResult creates (moved contours, placed regions, clones),
        /// which DropResult disposes.
        /// </summary>
        private readonly List<HObject> resultOwned = new List<HObject>();
        /// <summary>
        /// Regions are keyed "channel_id" and contours by channel, both with 0-based channel
        /// indices; both caches belong to the current position.
        /// </summary>
        private Dictionary<string, HRegion> savedRegions;
        private Dictionary<int, HXLDCont> contours;
        /// <summary>
        /// Both start at 1; channel is 1-based, and BuildResult subtracts one.
        /// </summary>
        private int curPos = 1, channel = 1;
        private ShowRegionType showType = ShowRegionType.Match;
        private List<SmallInfo> markSmall;
        private Dictionary<int, RowInfo> smalls;
        private List<HRegion> aiDetects;
        private object selectDefect;

        public RenderBase()
        {
            Controls.Add(win);
            win.Overlay = g => PaintOverlay(g);
            // The subclass sees the press first through ModeDown. Panning starts only when the
            // subclass declines, the button is the left one, CanMove is set and an image is shown.
            win.MouseDown += (s, e) => { ToImage(e, out var r, out var c); if (!ModeDown(e, r, c) && e.Button == MouseButtons.Left && CanMove && img != null) { panning = true; panStart = e.Location; panCr = cr; panCc = cc; } };
            win.MouseMove += (s, e) =>
            {
                ToImage(e, out var r, out var c);
                // A drag moves the centre against the cursor by window pixels divided by scale.
                // For example, at scale 2 a drag of 100 pixels to the right lowers cc by 50, so
                // the image follows the cursor.
                if (panning) { cr = panCr - (e.Y - panStart.Y) / scale; cc = panCc - (e.X - panStart.X) / scale; fitted = false; ApplyView(); }
                else ModeMove(e, r, c);
            };
            win.MouseUp += (s, e) => { ToImage(e, out var r, out var c); if (panning) panning = false; else ModeUp(e, r, c); };
            win.MouseWheel += (s, e) =>
            {
                if (!CanWheel || img == null) return;
                ToImage(e, out var r, out var c);
                double f = e.Delta > 0 ? 1.25 : 0.8;
                // Zoom steps of 1.25 or 0.8 are refused when they would leave the range 0.01 to 64
                // window pixels per image pixel.
                if (scale * f > 64 || scale * f < 0.01) return;
                // This keeps the image point under the cursor fixed. With r = 100, cr = 0 and f =
                // 1.25, the new cr is 100 - 100/1.25 = 20. The window offset, (r - cr) * scale,
                // stays the same: 80 * 1.25s = 100s.
                scale *= f; cr = r - (r - cr) / f; cc = c - (c - cc) / f; fitted = false; ApplyView();
            };
            win.SizeChanged += (s, e) => { if (fitted) Fit(); else ApplyView(); };
            win.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) ModeEscape(); };
        }

        #region Properties
        public HWindowControl HWin => win;
        public int CurPos
        {
            get => curPos;
            // The cached regions and contours are read per position, so they are dropped on a
            // change. Setting the same value keeps them.
            set { if (curPos == value) return; curPos = value; DisposeAll(savedRegions?.Values); DisposeAll(contours?.Values); savedRegions = null; contours = null; DropResult(); }
        }
        /// <summary>
        /// These setters drop the result overlay even when the value does not change.
        /// </summary>
        public int imgChannel { get => channel; set { channel = value; DropResult(); } }
        public ShowRegionType DefaultShowRegionType { get => showType; set { showType = value; DropResult(); } }
        public bool CanMove { get; set; } = true;
        public bool CanWheel { get; set; } = true;
        /// <summary>One-shot: the next SetHImage refits the view.</summary>
        public bool IsFirst { get; set; } = true;
        /// <summary>True while a template image is edited; the result overlay is drawn only when false.</summary>
        public bool IsSelectSmall { get; set; }
        public List<ObjectItem> LstGraphics { get; set; } = new List<ObjectItem>();
        public List<TextItem> TextList { get; set; } = new List<TextItem>();

        public List<SmallInfo> MarkSmall { get => markSmall; set { markSmall = value; DropResult(); } }
        public Dictionary<int, RowInfo> SmallsByRow { get => smalls; set { smalls = value; DropResult(); } }
        public List<List<HImage>> SpaceImages { get; set; }
        public List<HImage> Imgs { get; set; }
        public List<HRegion> AiDetects { get => aiDetects; set { aiDetects = value; DropResult(); } }
        /// <summary>The defect parameters being edited; result view then marks the units failing that check.</summary>
        public object SelectDefect
        {
            get => selectDefect;
            // An immediate redraw happens only when units are set and no template is being edited;
            // otherwise the rebuild waits for the next Redraw.
            set { selectDefect = value; DropResult(); if (!IsSelectSmall && smalls != null) Ui(Redraw); }
        }
        #endregion

        #region Display
        protected void Ui(Action a)
        {
            // Control.Invoke blocks, so a caller on another thread waits until the action has run
            // on the UI thread.
            if (InvokeRequired) Invoke(a); else a();
        }

        /// <summary>OriginSizeRate: uniform scale, centred (the only view mode); apply refits now.</summary>
        public void SetShowImageType(ShowImageType type, bool apply)
        {
            // type is not read, because only one view mode exists.
            if (apply && img != null) Ui(Fit);
        }

        /// <summary>Redraws the image without transient overlays.</summary>
        public void SetHImage() => Ui(() => { ClearTrans(); Redraw(); });

        /// <summary>Shows a copy of the image; <paramref name="reset"/> (or IsFirst, a new size, <paramref name="useShowType"/>) refits the view.</summary>
        public void SetHImage(HImage image, bool reset = false, bool useShowType = false)
        {
            Ui(() =>
            {
                // The control keeps its own clone, so the caller still owns and may dispose the
                // image it passed; a null or uninitialized image clears the display.
                var copy = image != null && image.IsInitialized() ? image.Clone() : null;
                img?.Dispose();
                img = copy;
                int w = 0, h = 0;
                if (img != null) img.GetImageSize(out w, out h);
                // A refit happens on request, on the first image, or on any size change. For
                // example, moving from 2448x2048 to 1024x768 refits, while a new image of the same
                // size keeps the user's zoom.
                bool fit = reset || useShowType || IsFirst || w != iw || h != ih;
                iw = w; ih = h;
                // Showing no image does not use up the one-shot IsFirst.
                if (img != null) IsFirst = false;
                // Transient overlays belong to the previous image and are dropped together with
                // their clones.
                ClearTrans();
                if (fit) Fit();
                Redraw();
            });
        }

        public void DispObj(HRegion obj, bool clear = true, bool highlight = false, bool third = false) => Show(obj, clear, highlight, third);
        public void DispXld(HXLDCont obj, bool clear = true, bool highlight = false, bool third = false) => Show(obj, clear, highlight, third);

        /// <summary>
        /// clear: drop earlier transient overlays first; highlight: draw in the colour of the last SetColor
        /// (magenta by default); third: each object in its own colour. Otherwise green outlines.
        /// </summary>
        private void Show(HObject obj, bool clear, bool highlight, bool third)
        {
            Ui(() =>
            {
                // Only HRegion and HXLDCont reach here. The clone makes the control independent of
                // the caller's object. An uninitialized object draws nothing, but a clear still
                // happens.
                HObject copy = obj == null || !obj.IsInitialized() ? null : obj is HRegion r ? r.Clone() : (HObject)((HXLDCont)obj).Clone();
                // Highlight wins over third; a null colour makes the closure use SetColored(12),
                // so each object gets its own colour.
                string color = highlight ? selColor ?? "magenta" : third ? null : "green";
                // Resetting selColor only on a plain clear means a colour from SetColor lasts for
                // every highlight until the next ordinary clearing display.
                if (clear) { ClearTrans(); if (!highlight) selColor = null; }
                Action<HWindow> a = null;
                if (copy != null)
                {
                    owned.Add(copy);
                    a = w => { w.SetDraw("margin"); if (color == null) w.SetColored(12); else w.SetColor(color); w.DispObj(copy); };
                    trans.Add(a);
                    // Only a clearing, non-highlight region becomes work; XLD contours and
                    // highlights never replace it.
                    if (clear && !highlight && copy is HRegion cr) work = cr;
                }
                // A clear repaints everything. Otherwise only the new object is drawn over the
                // current display, and it is also kept in trans for later redraws.
                if (clear) Redraw(); else a?.Invoke(win.HalconWindow);
            });
        }

        /// <summary>Colour for the next highlight and for direct HalconWindow.DispObj calls.</summary>
        public void SetColor(string color)
        {
            // A later Redraw ends with SetColored(12), which replaces the window colour, so only
            // selColor persists for highlights.
            Ui(() => { selColor = color; win.HalconWindow.SetColor(color); });
        }

        public void DrawRectangle1(out double row1, out double column1, out double row2, out double column2)
        {
            // This call is made directly rather than through Ui, so it must be called on the UI
            // thread; it returns the rectangle the user draws in image coordinates.
            win.HalconWindow.DrawRectangle1(out row1, out column1, out row2, out column2);
        }

        protected void ClearTrans()
        {
            trans.Clear();
            foreach (var o in owned) o.Dispose();
            owned.Clear();
            // work points into owned, so it is cleared together with the clones it refers to.
            work = null;
        }

        /// <summary>Re-issues the whole display: image, result overlay, graphics, transient overlays, texts.</summary>
        protected void Redraw()
        {
            var w = win.HalconWindow;
            w.ClearWindow();
            if (img != null) w.DispObj(img);
            w.SetLineWidth(1);
            if (!IsSelectSmall && img != null)
            {
                // The result overlay is skipped while IsSelectSmall is set or no image is shown,
                // and it is built only on first need.
                if (result == null) result = BuildResult();
                foreach (var a in result) a(w);
            }
            // ToList takes a snapshot, so a change to the list during drawing does not break the
            // loop; a null list counts as empty.
            foreach (var it in (LstGraphics ?? new List<ObjectItem>()).ToList())
            {
                if (it == null) continue;
                w.SetDraw(it.DrawMode == "fill" ? "fill" : "margin");
                w.SetColor(it.Color ?? "green");
                w.DispObj(it.Obj);
                // Message takes precedence over Description as the label.
                string text = string.IsNullOrEmpty(it.Message) ? it.Description : it.Message;
                if (!string.IsNullOrEmpty(text)) w.DispText(text, "image", it.Row, it.Column, it.Color);
            }
            foreach (var a in trans.ToList()) a(w);
            foreach (var t in (TextList ?? new List<TextItem>()).ToList())
                if (t != null) w.DispText(t.Text, "image", t.Row, t.Col, t.Color ?? "yellow");
            w.SetColored(12);
            // Invalidate makes the control repaint, so PaintOverlay draws again over the new
            // display.
            win.Invalidate();
        }

        private void Fit()
        {
            fitted = true;
            if (img == null) return;
            // The smaller of the two ratios makes the whole image fit. For example, an 800x600
            // window and a 1600x1000 image give min(0.5, 0.6) = 0.5. Max(1, …) keeps a zero client
            // size from giving a zero scale.
            scale = Math.Min(Math.Max(1, win.ClientSize.Width) / (double)iw, Math.Max(1, win.ClientSize.Height) / (double)ih);
            // The centre of the pixel grid: for a width of 1600, cc = 799.5.
            cr = (ih - 1) / 2.0; cc = (iw - 1) / 2.0;
            ApplyView();
        }

        private void ApplyView()
        {
            if (img == null) return;
            // hw and hh are half the visible extent in image pixels. At width 800 and scale 0.5,
            // hw = 800, and the part spans c2 - c1 + 1 = 1600 columns, so one window pixel is
            // 1/scale image pixels.
            double hw = Math.Max(1, win.ClientSize.Width) / scale / 2, hh = Math.Max(1, win.ClientSize.Height) / scale / 2;
            win.HalconWindow.SetPart(cr - hh + 0.5, cc - hw + 0.5, cr + hh - 0.5, cc + hw - 0.5);
        }

        protected void ToImage(MouseEventArgs e, out double row, out double col)
        {
            win.HalconWindow.ConvertCoordinatesWindowToImage(e.Y, e.X, out row, out col);
        }

        /// <summary>Window position of an image point, for previews painted over the display.</summary>
        protected PointF ToWindow(double row, double col)
        {
            win.HalconWindow.GetPart(out var r1, out var c1, out var r2, out var c2);
            // This inverts the part mapping. With a part of columns 0 to 1599 on 800 window
            // pixels, image column 799.5 maps to (799.5 + 0.5) * 800 / 1600 = 400.
            return new PointF((float)((col - c1 + 0.5) * win.ClientSize.Width / (c2 - c1 + 1)), (float)((row - r1 + 0.5) * win.ClientSize.Height / (r2 - r1 + 1)));
        }

        protected double ViewScale => scale;
        protected bool InImage(int row, int col) => img != null && row >= 0 && col >= 0 && row < ih && col < iw;
        protected void RefreshView() => win.Invalidate();

        /// <summary>
        /// A subclass returns true to take the press, which also stops panning from starting.
        /// </summary>
        protected virtual bool ModeDown(MouseEventArgs e, double row, double col) => false;
        protected virtual void ModeMove(MouseEventArgs e, double row, double col) { }
        protected virtual void ModeUp(MouseEventArgs e, double row, double col) { }
        protected virtual void ModeEscape() { }
        protected virtual void PaintOverlay(Graphics g) { }

        protected override void Dispose(bool disposing)
        {
            // Only objects the control owns are disposed here; the caller's lists and images are
            // left alone.
            if (disposing) { ClearTrans(); DropResult(); img?.Dispose(); img = null; }
            base.Dispose(disposing);
        }
        #endregion

        #region Result overlay
        /// <summary>Drops the control's result overlay and the result references (the caller's objects are not disposed).</summary>
        public void DisposeObj()
        {
            // The references are only dropped; the marks, units, images and AI regions themselves
            // are not disposed here.
            Ui(() => { ClearTrans(); markSmall = null; smalls = null; aiDetects = null; SpaceImages = null; Imgs = null; DropResult(); });
        }

        protected void DropResult()
        {
            result = null;
            DisposeAll(resultOwned);
            resultOwned.Clear();
        }

        private static void DisposeAll(IEnumerable<HObject> l) { if (l != null) foreach (var o in l) o?.Dispose(); }

        /// <summary>
        /// Reads the global configuration on each access and yields null when there is no product
        /// or position.
        /// </summary>
        private PositionInfo CurrPosInfo => AppCfg.Cfg?.GetProduct(AppCfg.Cfg.setProductID)?.GetPos(CurPos);

        private string PosDir()
        {
            var p = AppCfg.Cfg?.GetProduct(AppCfg.Cfg.setProductID);
            // The result is used as a prefix joined directly to file names.
            return p == null ? null : InspectEngine.PosDir(p, CurPos, BLL.IsHost);
        }

        /// <summary>Reads the saved region files region_{channel}_{id}.tif of every enabled region of the position.</summary>
        protected void LoadRegions()
        {
            // c is the 0-based channel index. Disabled regions and missing files are skipped, and
            // a read failure is logged with that region left out.
            DisposeAll(savedRegions?.Values);
            savedRegions = new Dictionary<string, HRegion>();
            var pos = CurrPosInfo; string dir = PosDir();
            // With no position, the empty dictionary stays, so BuildResult does not retry the load
            // on every rebuild.
            if (pos == null) return;
            for (int c = 0; c < pos.MulRegions.Count; c++)
                foreach (var reg in pos.MulRegions[c])
                {
                    string f = dir + $"region_{c}_{reg.id}.tif";
                    if (!reg.enabled || !File.Exists(f)) continue;
                    try { var r = new HRegion(); r.ReadRegion(f); savedRegions[c + "_" + reg.id] = r; }
                    catch (Exception ex) { AppLog.Error("读取区域失败：" + f + " " + ex.Message); }
                }
            // When reached from BuildResult, this runs before anything is added to resultOwned.
            // Redraw then assigns the returned list, so nulling result here loses nothing.
            DropResult();
        }

        /// <summary>Reads model_contour_{channel}.hobj of every channel of the position.</summary>
        protected void LoadContours()
        {
            DisposeAll(contours?.Values);
            contours = new Dictionary<int, HXLDCont>();
            var pos = CurrPosInfo; string dir = PosDir();
            if (pos == null) return;
            for (int c = 0; c < pos.ChannelCount; c++)
            {
                string f = dir + $"model_contour_{c}.hobj";
                if (!File.Exists(f)) continue;
                try { var x = new HXLDCont(); x.ReadObject(f); contours[c] = x; }
                catch (Exception ex) { AppLog.Error("读取模板轮廓失败：" + f + " " + ex.Message); }
            }
            DropResult();
        }

        /// <summary>Index of the check SelectDefect stands for (the engine's order of checks), or -1.</summary>
        private int SelectedCheck(PositionInfo pos)
        {
            // The match is by reference to a check object of some region, giving its index in
            // InspectEngine.Checks. The first region holding the object wins, and the result is -1
            // when SelectDefect is not a DefectInfo or is not found.
            if (!(selectDefect is DefectInfo d) || pos == null) return -1;
            foreach (var l in pos.MulRegions)
                foreach (var r in l)
                {
                    int k = Array.IndexOf(InspectEngine.Checks(r), d);
                    if (k >= 0) return k;
                }
            return -1;
        }

        private static bool Failed(SmallInfo s, int ch, int k)
        {
            // A unit without results for the channel never counts as failed. With k < 0, any false
            // in any region fails it; otherwise only entry k counts, and regions with k or fewer
            // entries are ignored.
            if (s.RegionResult == null || s.RegionResult.Count <= ch) return false;
            foreach (var checks in s.RegionResult[ch])
                if (k < 0 ? checks.Contains(false) : checks.Count > k && !checks[k]) return true;
            return false;
        }

        /// <summary>
        /// Marks (crosses), units (cross and model contour, red when failing), and by DefaultShowRegionType:
        /// TransRegion the saved regions on each unit, DefectRegion the defect pixels of failing units.
        /// </summary>
        private List<Action<HWindow>> BuildResult()
        {
            var l = new List<Action<HWindow>>();
            // ch is 0-based, so imgChannel 1 reads index 0 of every per-channel list.
            int ch = imgChannel - 1;
            // Keep registers an object for disposal in DropResult and passes it through.
            HRegion Keep(HRegion r) { if (r != null) resultOwned.Add(r); return r; }
            void Add(HObject o, string color, bool fill)
            {
                if (o == null || !o.IsInitialized()) return;
                // Each closure captures its object, so the object must stay alive as long as the
                // cached list does.
                l.Add(w => { w.SetDraw(fill ? "fill" : "margin"); w.SetColor(color); w.DispObj(o); });
            }
            try
            {
                if (markSmall != null)
                    foreach (var m in markSmall.ToList())
                        l.Add(w => { w.SetColor("cyan"); w.DispCross(m.Row, m.Col, 80, m.Angle); w.DispText("Mark" + m.RowIndex + " " + m.Score.ToString("0.00"), "image", m.Row + 45, m.Col - 40, "cyan"); });
                var pos = CurrPosInfo;
                if (smalls != null && pos != null)
                {
                    // Contours load once per position because the CurPos setter nulls them;
                    // regions load only when TransRegion needs them.
                    if (contours == null) LoadContours();
                    if (savedRegions == null && showType == ShowRegionType.TransRegion) LoadRegions();
                    int k = SelectedCheck(pos);
                    // If the channel is out of range, the list is empty, so no saved regions are
                    // drawn.
                    var regs = ch >= 0 && ch < pos.MulRegions.Count ? pos.MulRegions[ch] : new List<RegionInfo>();
                    // model_channel is 1-based and clamped to a valid index. With 3 channels,
                    // model_channel 5 gives 2 and model_channel 0 gives 0; with no channels the
                    // result is also 0.
                    int mc = Math.Max(0, Math.Min(pos.ChannelCount - 1, pos.model_channel - 1));
                    foreach (var row in smalls.Values.ToList())
                        foreach (var s in row.SmallInfos.ToList())
                        {
                            // Match mode draws every unit in green; the other modes mark units
                            // that fail the selected check, or any check when none is selected.
                            bool bad = showType != ShowRegionType.Match && Failed(s, ch, k);
                            string color = bad ? "red" : "green";
                            InspectEngine.UnitPose(pos, s, mc, ch, out double tr, out double tc, out double ta);
                            l.Add(w => { w.SetColor(color); w.DispCross(s.Row, s.Col, 30, s.Angle); });
                            var hom = new HHomMat2D();
                            if (contours != null && contours.TryGetValue(ch, out var x))
                            {
                                // A rigid transform from the first model reference of channel ch
                                // to the unit's pose moves that channel's model contour onto the
                                // unit.
                                hom.VectorAngleToRigid(InspectEngine.At(pos.ModelRows, ch, 0), InspectEngine.At(pos.ModelCols, ch, 0), InspectEngine.At(pos.ModelAngles, ch, 0), tr, tc, ta);
                                var moved = x.AffineTransContourXld(hom);
                                resultOwned.Add(moved);
                                Add(moved, color, false);
                            }
                            if (showType == ShowRegionType.TransRegion && savedRegions != null)
                                foreach (var reg in regs)
                                    if (savedRegions.TryGetValue(ch + "_" + reg.id, out var saved))
                                    {
                                        // AffineTransRegion returns a new region, which Keep hands
                                        // to DropResult for disposal, while the cached saved
                                        // region stays untouched.
                                        Add(Keep(saved.AffineTransRegion(InspectEngine.RegionPlacement(pos, reg, mc, ch, tr, tc, ta), "nearest_neighbor")), "blue", false);
                                    }
                            // The defect region is cloned so the overlay never disposes the
                            // caller's SmallInfo objects; it is drawn filled, and only on failing
                            // units.
                            if (showType == ShowRegionType.DefectRegion && bad && s.DefectRegions != null && s.DefectRegions.Count > ch && s.DefectRegions[ch] != null && s.DefectRegions[ch].IsInitialized())
                                Add(Keep(s.DefectRegions[ch].Clone()), "red", true);
                        }
                }
                // The AI region is drawn once per channel, not per unit.
                if (aiDetects != null && ch >= 0 && aiDetects.Count > ch && aiDetects[ch] != null && aiDetects[ch].IsInitialized())
                    Add(Keep(aiDetects[ch].Clone()), "orange", false);
            }
            catch (Exception ex) { AppLog.Error("结果显示失败：" + ex.Message); }
            return l;
        }
        #endregion
    }
}
