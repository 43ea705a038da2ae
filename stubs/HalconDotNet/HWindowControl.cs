// Stand-in for HALCON's HWindowControl: a WinForms control that shows an HWindow drawn with GDI+.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HalconDotNet
{
    public delegate void HMouseEventHandler(object sender, HMouseEventArgs e);

    public class HMouseEventArgs : EventArgs
    {
        public HMouseEventArgs(MouseButtons button, int clicks, double x, double y, int delta)
        { Button = button; Clicks = clicks; X = x; Y = y; Delta = delta; }
        public MouseButtons Button { get; }
        public int Clicks { get; }
        public double X { get; }   // image column
        public double Y { get; }   // image row
        public int Delta { get; }
    }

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

        // X = first column, Y = first row, Width/Height = number of columns/rows shown.
        public Rectangle ImagePart
        {
            get { win.GetPart(out var r1, out var c1, out var r2, out var c2); return new Rectangle((int)Math.Round(c1), (int)Math.Round(r1), (int)Math.Round(c2 - c1 + 1), (int)Math.Round(r2 - r1 + 1)); }
            set { win.SetPart(value.Top, value.Left, value.Bottom - 1, value.Right - 1); }
        }

        public event HMouseEventHandler HMouseDown, HMouseUp, HMouseMove, HMouseWheel;

        HMouseEventArgs Args(MouseEventArgs e)
        {
            win.ConvertCoordinatesWindowToImage(e.Y, e.X, out var r, out var c);
            return new HMouseEventArgs(e.Button, e.Clicks, c, r, e.Delta);
        }

        protected override void OnPaint(PaintEventArgs e) { win.Render(e.Graphics); }
        protected override void OnPaintBackground(PaintEventArgs e) { }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanFocus) Focus();
            if (win.DrawMouse(0, e)) return;
            base.OnMouseDown(e); HMouseDown?.Invoke(this, Args(e));
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (win.DrawMouse(1, e)) return;
            base.OnMouseMove(e); HMouseMove?.Invoke(this, Args(e));
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (win.DrawMouse(2, e)) return;
            base.OnMouseUp(e); HMouseUp?.Invoke(this, Args(e));
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (win.DrawMouse(3, e)) return;
            base.OnMouseWheel(e); HMouseWheel?.Invoke(this, Args(e));
        }
        // Esc / Enter end a blocking draw (ProcessCmdKey where the local loop pre-processes keys, else OnKeyDown).
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) => win.DrawKey(keyData) || base.ProcessCmdKey(ref msg, keyData);
        protected override bool IsInputKey(Keys keyData) => win.Drawing || base.IsInputKey(keyData);
        protected override void OnKeyDown(KeyEventArgs e) { if (win.DrawKey(e.KeyData)) e.Handled = true; else base.OnKeyDown(e); }
        protected override void Dispose(bool disposing) { if (disposing) win.Dispose(); base.Dispose(disposing); }
    }
}
