/*
 * Edits regions on the displayed image through mouse modes that the panels switch on with public
 * flags. A left press chooses the mode in a fixed priority, mouse moves feed it, and a release,
 * right click or Escape ends it. Brush and wand positions go out as pixel events, while ROI edits
 * and translation return finished regions. Translation splits the working region into connected
 * parts, keeps an integer shift per part and delivers the moved parts on a right click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HalconDotNet;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// Image view of the model, region, parameter and rotation panels, with the editing modes the panels
    /// switch on: magic wand, erase, mask, paint, ROI and translation. Each mode ends itself on release
    /// (translation on a right click), restores CanMove and raises its end event once. Coordinates are image pixels.
    /// </summary>
    public class FormSuperRender : RenderBase
    {
        private enum Stroke { None, Paint, Reduce, Sub }
        private Stroke stroke;
        /// <summary>
        /// Last brushed pixel; int.MinValue means none yet, so the first position of a stroke
        /// always fires.
        /// </summary>
        private int lastR = int.MinValue, lastC = int.MinValue;
        /// <summary>
        /// Last cursor position in image pixels; it stays NaN until the first move, which keeps the
        /// brush outline hidden.
        /// </summary>
        private double curR = double.NaN, curC;
        private ROI armed, drawROI;
        private bool roiDrag, magicPressed;
        private List<HRegion> parts;          // translation: connected parts of the working region
        private List<int[]> offsets;           // and their shifts (rows, cols)
        /// <summary>
        /// Indices of the parts being dragged by the current Ctrl press; null when no drag is in
        /// progress.
        /// </summary>
        private List<int> picked;
        /// <summary>
        /// Drag anchor, advanced by whole pixels only, so any fraction carries over to the next
        /// move.
        /// </summary>
        private double t0R, t0C;
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public FormSuperRender()
        {
            // Re-runs inspection for the product currently selected in Cfg.
            menu.Items.Add("重新检测", null, (s, e) => ProcUp?.Invoke(AppCfg.Cfg?.GetProduct(AppCfg.Cfg.setProductID)));
        }

        public event Action<int, int, bool> MagicDown;
        public event SubMouseDown ReduceDown;
        public event SubMouseDown SubDown;
        public event Action<HRegion> PaintEvent;
        public event Action PaintUp;
        public event Action<HRegion> DrawUp;
        public event Action<HRegion> TranslateEvent;
        public event Action<ProductInfo> ProcUp;

        public double ReduceRadius { get; set; } = 10;
        public double PaintRadius { get; set; } = 10;
        public bool IsRect { get; set; }
        public bool IsReducing { get; set; }
        public bool IsSubbing { get; set; }
        public bool CanPaint { get; set; }
        public bool IsMagic { get; set; }
        public bool canTranslate { get; set; }
        /// <summary>
        /// True during a stroke or while any brush flag is set; it chooses the cursor outline and
        /// decides what right click and Escape end.
        /// </summary>
        private bool BrushMode => stroke != Stroke.None || CanPaint || IsReducing || IsSubbing;

        /// <summary>The ROI being drawn or edited; null ends editing.</summary>
        public ROI DrawROI
        {
            get => drawROI;
            // Assigning also cancels any handle drag in progress.
            set { drawROI = value; roiDrag = false; RefreshView(); }
        }

        /// <summary>Arms ROI creation: the next left press creates it, the release raises DrawUp.</summary>
        public void SetROI(ROI roi) { armed = roi; }

        public void RefreshRegions() => Ui(() => { LoadRegions(); Redraw(); });
        public void RefreshModelContour() => Ui(() => { LoadContours(); Redraw(); });

        #region Mouse modes
        protected override bool ModeDown(MouseEventArgs e, double row, double col)
        {
            // row and col stay fractional for ROIs; brushes, the magic wand and the image bounds
            // check use the rounded pixel.
            int r = (int)Math.Round(row), c = (int)Math.Round(col);
            if (e.Button == MouseButtons.Right) return RightClick(e);
            if (e.Button != MouseButtons.Left) return false;
            // Priority order: a pending ROI, then a handle of the current ROI, then the magic
            // wand, then a brush, then Ctrl translation.
            if (armed != null)
            {
                drawROI = armed; armed = null;
                drawROI.Create(row, col);
                roiDrag = true;
                RefreshView();
                return true;
            }
            // Handles are picked within 8 window pixels, converted to image units by the view
            // scale.
            if (drawROI != null && drawROI.Pick(row, col, 8 / ViewScale)) { roiDrag = true; return true; }
            if (IsMagic)
            {
                // A press outside the image is taken but starts no wand.
                if (!InImage(r, c)) return true;
                magicPressed = true;
                MagicDown?.Invoke(r, c, false);
                return true;
            }
            // When several brush flags are set, paint wins over reduce, and reduce wins over
            // subtract.
            stroke = CanPaint ? Stroke.Paint : IsReducing ? Stroke.Reduce : IsSubbing ? Stroke.Sub : Stroke.None;
            if (stroke != Stroke.None) { lastR = lastC = int.MinValue; Brush(r, c); return true; }
            if (canTranslate && (ModifierKeys & Keys.Control) != 0) return PickParts(row, col);
            return false;
        }

        protected override void ModeMove(MouseEventArgs e, double row, double col)
        {
            curR = row; curC = col;
            if (roiDrag) drawROI?.Drag(row, col);
            else if (stroke != Stroke.None) Brush((int)Math.Round(row), (int)Math.Round(col));
            else if (picked != null)
            {
                int dr = (int)Math.Round(row - t0R), dc = (int)Math.Round(col - t0C);
                if (dr != 0 || dc != 0)
                {
                    foreach (int i in picked) { offsets[i][0] += dr; offsets[i][1] += dc; }
                    t0R += dr; t0C += dc;
                    Redraw();
                }
            }
            if (roiDrag || BrushMode) RefreshView();
        }

        protected override void ModeUp(MouseEventArgs e, double row, double col)
        {
            // Only the left button ends modes here; right-button ends go through RightClick.
            if (e.Button != MouseButtons.Left) return;
            if (roiDrag)
            {
                roiDrag = false;
                var roi = drawROI;
                roi?.Release();
                // DrawUp receives the ROI's region after release, and the ROI stays as DrawROI for
                // further editing.
                if (roi != null) DrawUp?.Invoke(roi.GetRegion());
                RefreshView();
            }
            else if (magicPressed) EndMagic((int)Math.Round(row), (int)Math.Round(col));
            else if (stroke != Stroke.None) EndStroke();
            else picked = null;
        }

        private bool RightClick(MouseEventArgs e)
        {
            // Right click ends the active mode in the same order as Escape. The menu opens only
            // when no mode is active, ProcUp has a handler, small-image selection is off and an
            // image is shown.
            if (canTranslate) { EndTranslate(); return true; }
            if (BrushMode) { EndStroke(); return true; }
            if (IsMagic) { EndMagic(Cur(curR), Cur(curC)); return true; }
            if (ProcUp != null && !IsSelectSmall && img != null) { menu.Show(HWin, e.Location); return true; }
            return false;
        }

        /// <summary>
        /// Escape with no active mode cancels a pending or current ROI without raising DrawUp.
        /// </summary>
        protected override void ModeEscape()
        {
            if (canTranslate) EndTranslate();
            else if (BrushMode) EndStroke();
            else if (IsMagic) EndMagic(Cur(curR), Cur(curC));
            else if (armed != null || drawROI != null) { armed = null; DrawROI = null; }
        }

        private static int Cur(double v) => double.IsNaN(v) ? 0 : (int)Math.Round(v);

        private void EndMagic(int r, int c)
        {
            magicPressed = false; IsMagic = false; CanMove = true;
            // The second MagicDown argument tells the end (true) from the press (false).
            MagicDown?.Invoke(r, c, true);
        }

        /// <summary>One brush position: the event of the active stroke, once per pixel moved to, inside the image only.</summary>
        private void Brush(int r, int c)
        {
            if ((r == lastR && c == lastC) || !InImage(r, c)) return;
            lastR = r; lastC = c;
            if (stroke == Stroke.Reduce) ReduceDown?.Invoke(r, c);
            else if (stroke == Stroke.Sub) SubDown?.Invoke(r, c);
            else
            {
                var b = new HRegion();
                // A rectangle brush uses PaintRadius as both half-lengths, so both shapes span 2 ×
                // PaintRadius.
                if (IsRect) b.GenRectangle2(r, c, 0, PaintRadius, PaintRadius); else b.GenCircle(r, c, PaintRadius);
                PaintEvent?.Invoke(b);
                // The brush region is disposed once the handlers return, so a handler that keeps
                // it must copy it.
                b.Dispose();
            }
        }

        private void EndStroke()
        {
            stroke = Stroke.None;
            // Clears every brush flag at once and gives panning back; PaintUp then tells the panel
            // the stroke is over.
            CanPaint = IsReducing = IsSubbing = false;
            CanMove = true;
            RefreshView();
            PaintUp?.Invoke();
        }

        /// <summary>Ctrl-press: picks the parts of the working region under the point (splitting it into parts first).</summary>
        private bool PickParts(double row, double col)
        {
            // Parts are built once per translation session, from the connected components of the
            // working region. The overlay draws moved parts in yellow and unmoved ones in green.
            if (parts == null)
            {
                parts = new List<HRegion>(); offsets = new List<int[]>();
                if (work != null)
                {
                    var conn = work.Connection();
                    for (int i = 1; i <= conn.CountObj(); i++) { parts.Add(conn.SelectObj(i)); offsets.Add(new int[2]); }
                    conn.Dispose();
                }
                ClearTrans();
                trans.Add(w =>
                {
                    w.SetDraw("margin");
                    for (int i = 0; i < parts.Count; i++)
                    {
                        var m = Moved(i);
                        w.SetColor(offsets[i][0] != 0 || offsets[i][1] != 0 ? "yellow" : "green");
                        w.DispObj(m);
                        m.Dispose();
                    }
                });
            }
            var pt = new HRegion();
            picked = new List<int>();
            for (int i = 0; i < parts.Count; i++)
            {
                // The one-pixel point is shifted back by each part's offset, so it is tested
                // against where the part is now; every part under the point is picked.
                pt.GenRectangle1(row - offsets[i][0], col - offsets[i][1], row - offsets[i][0], col - offsets[i][1]);
                var d = pt.Difference(parts[i]);
                if (d.Area.D == 0) picked.Add(i);
                d.Dispose();
            }
            pt.Dispose();
            // A press on no part returns false and leaves the press unhandled here.
            if (picked.Count == 0) { picked = null; return false; }
            t0R = row; t0C = col;
            return true;
        }

        private HRegion Moved(int i)
        {
            var h = new HHomMat2D();
            h.VectorAngleToRigid(0, 0, 0, offsets[i][0], offsets[i][1], 0);
            return parts[i].AffineTransRegion(h, "nearest_neighbor");
        }

        /// <summary>Right click in translation mode: delivers the whole working region with the moved parts.</summary>
        private void EndTranslate()
        {
            HRegion all = null;
            if (parts != null)
                for (int i = 0; i < parts.Count; i++)
                {
                    var m = Moved(i);
                    // Moved parts are concatenated as separate objects, not united into one
                    // region.
                    if (all == null) all = m; else { var t = all.ConcatObj(m); all.Dispose(); m.Dispose(); all = t; }
                }
            else if (work != null) all = work.Clone();
            // With neither parts nor a working region, an empty region is delivered, so
            // TranslateEvent always receives a non-null region.
            if (all == null) { all = new HRegion(); all.GenEmptyRegion(); }
            // The parts are disposed here; handlers receive newly created regions.
            if (parts != null) foreach (var p in parts) p.Dispose();
            parts = null; picked = null; offsets = null;
            canTranslate = false; CanMove = true;
            TranslateEvent?.Invoke(all);
        }
        #endregion

        /// <summary>ROI with handles and the brush outline at the cursor, painted over the display.</summary>
        protected override void PaintOverlay(Graphics g)
        {
            drawROI?.Draw(g, ToWindow, Color.Yellow);
            if (double.IsNaN(curR) || !BrushMode) return;
            // The outline uses PaintRadius while painting and ReduceRadius for reduce and
            // subtract.
            double rad = CanPaint ? PaintRadius : ReduceRadius;
            PointF a = ToWindow(curR - rad, curC - rad), b = ToWindow(curR + rad, curC + rad);
            var rect = RectangleF.FromLTRB(a.X, a.Y, b.X, b.Y);
            if (IsRect) g.DrawRectangle(Pens.Yellow, rect.X, rect.Y, rect.Width, rect.Height);
            else g.DrawEllipse(Pens.Yellow, rect);
        }
    }
}
