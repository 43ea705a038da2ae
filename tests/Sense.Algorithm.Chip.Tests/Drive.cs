using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HalconDotNet;
using Xunit;

namespace Sense.Algorithm.Chip.Tests
{
    /// <summary>Drives the panels and dialogs as a user would: their own fields and handlers, a shown form,
    /// and the answers to their modal steps. The panel tests share it.</summary>
    static class Drive
    {
        public const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>The field of o (or of one of its base classes) called name.</summary>
        public static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        public static T G<T>(object o, string name) => (T)Get(o, name);
        public static void Set(object o, string name, object v) => o.GetType().GetField(name, Any).SetValue(o, v);
        public static object Call(object o, string name, params object[] a) => o.GetType().GetMethod(name, Any).Invoke(o, a);
        public static void Click(object o, string handler) => Call(o, handler, null, EventArgs.Empty);

        /// <summary>Runs the message loop until done, for at most ms; fails when it is not done by then.</summary>
        public static void Pump(Func<bool> done, int ms = 20000)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.True(done(), "timed out");
        }

        /// <summary>Shows the control filling a form of the program's size.</summary>
        public static Form Host(Control c)
        {
            var f = new Form { ClientSize = new Size(1600, 900) };
            c.Dock = DockStyle.Fill;
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>Runs act while answering every message box with answer after about wait ms; returns the boxes' texts.</summary>
        public static List<string> Boxes(DialogResult answer, Action act, int wait = 30)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            var t = new System.Windows.Forms.Timer { Interval = wait };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && seen.Add(f)).ToList())
                {
                    texts.Add((string)f.GetType().GetField("msgbox_text", Any)?.GetValue(f) ?? f.Text);
                    f.DialogResult = answer;
                }
            };
            t.Start();
            try { act(); } finally { t.Dispose(); }
            return texts;
        }

        /// <summary>
        /// Runs a handler of owner and plays the user's part in its modal steps: a question takes the next bool of
        /// the script (else Yes), other boxes are closed with OK, a file dialog takes the next string, a blocking draw
        /// in owner's render window the next rectangle {r1,c1,r2,c2} (image coordinates), or a right click when the
        /// next step is no rectangle. Returns the texts of the boxes shown.
        /// </summary>
        public static List<string> Play(Control owner, string handler, params object[] script)
        {
            var queue = new Queue<object>(script);
            var boxes = new List<string>();
            HWindowControl win = owner.GetType().GetField("_HWin", Any) != null ? G<RenderBase>(owner, "_HWin").HWin : null;
            var t = new System.Windows.Forms.Timer { Interval = 30 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.DialogResult == DialogResult.None).ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        boxes.Add(G<string>(f, "msgbox_text"));
                        bool yes = !(queue.Count > 0 && queue.Peek() is bool) || (bool)queue.Dequeue();
                        f.DialogResult = G<MessageBoxButtons>(f, "msgbox_buttons") != MessageBoxButtons.YesNo ? DialogResult.OK : yes ? DialogResult.Yes : DialogResult.No;
                        return;
                    }
                    if (f.GetType().Name == "DialogForm")
                    {
                        var all = new List<Control> { f };
                        for (int i = 0; i < all.Count; i++) all.AddRange(all[i].Controls.Cast<Control>());
                        all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = (string)queue.Dequeue();
                        all.OfType<Button>().First(b => b.Text.Contains("Open")).PerformClick();
                        return;
                    }
                }
                if (win != null && G<int>(win.HalconWindow, "drawMode") != 0)
                    Drag(win, queue.Count > 0 && queue.Peek() is double[] ? (double[])queue.Dequeue() : null);
            };
            t.Start();
            try { Click(owner, handler); }
            finally { t.Dispose(); }
            Assert.Empty(queue);
            return boxes;
        }

        /// <summary>A left drag in win from (d[0], d[1]) to (d[2], d[3]) (image row, column); a right click when d is null.</summary>
        public static void Drag(HWindowControl win, double[] d)
        {
            win.HalconWindow.GetPart(out double pr1, out double pc1, out double pr2, out double pc2);
            double sx = win.ClientSize.Width / (pc2 - pc1 + 1), sy = win.ClientSize.Height / (pr2 - pr1 + 1);
            MouseEventArgs At(int k) => new MouseEventArgs(d == null ? MouseButtons.Right : MouseButtons.Left, 1,
                d == null ? 1 : (int)Math.Round((d[k + 1] - pc1 + 0.5) * sx), d == null ? 1 : (int)Math.Round((d[k] - pr1 + 0.5) * sy), 0);
            foreach (var m in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
                typeof(Control).GetMethod(m, Any).Invoke(win, new object[] { At(m == "OnMouseDown" ? 0 : 2) });
        }
    }
}
