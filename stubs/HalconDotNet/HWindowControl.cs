// Stand-in for HALCON's HWindowControl: a WinForms control that shows an HWindow drawn with GDI+.
using System.Drawing;
using System.Windows.Forms;

namespace HalconDotNet
{
    public class HWindowControl : UserControl
    {
        readonly HWindow win;

        public HWindowControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.Black;
            win = new HWindow(this);
        }

        public HWindow HalconWindow => win;

        protected override void OnPaint(PaintEventArgs e) { win.Render(e.Graphics); }
        protected override void OnPaintBackground(PaintEventArgs e) { }

        /// <summary>
        /// This stub raises only the plain WinForms mouse events. HALCON's HWindowControl also
        /// raises HMouseDown, HMouseMove and related events that carry image coordinates.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanFocus) Focus();
            if (win.DrawMouse(0, e)) return;
            base.OnMouseDown(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (win.DrawMouse(1, e)) return;
            base.OnMouseMove(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (win.DrawMouse(2, e)) return;
            base.OnMouseUp(e);
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (win.DrawMouse(3, e)) return;
            base.OnMouseWheel(e);
        }
        // Esc / Enter end a blocking draw (ProcessCmdKey where the local loop pre-processes keys, else OnKeyDown).
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) => win.DrawKey(keyData) || base.ProcessCmdKey(ref msg, keyData);
        protected override bool IsInputKey(Keys keyData) => win.Drawing || base.IsInputKey(keyData);
        protected override void OnKeyDown(KeyEventArgs e) { if (win.DrawKey(e.KeyData)) e.Handled = true; else base.OnKeyDown(e); }
        protected override void Dispose(bool disposing) { if (disposing) win.Dispose(); base.Dispose(disposing); }
    }
}
