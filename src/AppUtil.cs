/*
 * Gives user feedback and small utilities: modal message boxes, short coloured tips that don't
 * block, a daily log file, an XML round-trip deep copy and a millisecond stopwatch. Tips move
 * themselves onto the main window's UI thread, so any thread may call them. Logging swallows its
 * own errors, so it is safe to call from catch blocks and from the inspection worker thread.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Sense.Algorithm.Chip
{
    /// <summary>消息框(模态)与提示(短暂显示，不阻塞)</summary>
    public static class AppUtil
    {
        public static void ShowErrorBox(string msg) => MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        public static void ShowInfoBox(string msg) => MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        /// <summary>是 返回 true</summary>
        public static bool ShowAskBox(string msg) => MessageBox.Show(msg, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

        public static void ShowInfoTip(string msg) => ShowTip(msg, Color.SteelBlue);
        public static void ShowSuccessTip(string msg) => ShowTip(msg, Color.SeaGreen);
        public static void ShowErrorTip(string msg) => ShowTip(msg, Color.Firebrick);

        private class TipForm : Form
        {
            /// <summary>
            /// The tip appears without taking focus from the window the user is working in.
            /// </summary>
            protected override bool ShowWithoutActivation => true;
        }

        /// <summary>在主窗口的界面线程上显示约1.5秒的无边框提示</summary>
        private static void ShowTip(string msg, Color back)
        {
            // The first open form is the owner; with no form open, the tip is centred on the
            // primary screen's working area.
            Form owner = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (owner != null && owner.InvokeRequired)
            {
                // When called from a non-UI thread, the call is re-posted to the owner's thread
                // and this invocation returns at once.
                owner.BeginInvoke((Action)(() => ShowTip(msg, back)));
                return;
            }
            var f = new TipForm
            {
                FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true,
                StartPosition = FormStartPosition.Manual, BackColor = back, Size = new Size(360, 48)
            };
            f.Controls.Add(new Label { Text = msg, Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter });
            Rectangle r = owner != null ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            // Centres the tip: for an owner at (100, 50) sized 1800 x 1000, the location is (100 +
            // 720, 50 + 476) = (820, 526).
            f.Location = new Point(r.X + (r.Width - f.Width) / 2, r.Y + (r.Height - f.Height) / 2);
            var t = new Timer { Interval = 1500 };
            // The first tick disposes both the timer and the form, so the timer fires only once
            // and each tip lives about 1.5 seconds.
            t.Tick += (s, e) => { t.Dispose(); f.Dispose(); };
            t.Start();
            f.Show();
        }
    }

    /// <summary>日志：程序目录下 Log/日期.log</summary>
    public static class AppLog
    {
        /// <summary>
        /// Serializes appends, so lines written from the UI thread and the worker thread do not
        /// interleave.
        /// </summary>
        private static readonly object locker = new object();
        public static void Info(string msg) => Write("INFO", msg);
        public static void Debug(string msg) => Write("DEBUG", msg);
        public static void Error(string msg) => Write("ERROR", msg);

        private static void Write(string level, string msg)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                lock (locker)
                {
                    Directory.CreateDirectory(dir);
                    // One file per local date, and each line is prefixed with the time to the
                    // millisecond.
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        $"{DateTime.Now:HH:mm:ss.fff} [{level}] {msg}{Environment.NewLine}");
                }
            }
            catch { }
        }
    }

    public static class DeepCopyHelper
    {
        /// <summary>经 XmlSerializer 往返得到的独立副本</summary>
        public static T DeepCopyWithXmlSerializer<T>(T obj)
        {
            // Only members the XmlSerializer handles are copied, and T needs a public
            // parameterless constructor.
            var xs = new XmlSerializer(typeof(T));
            using (var ms = new MemoryStream())
            {
                xs.Serialize(ms, obj);
                ms.Position = 0;
                return (T)xs.Deserialize(ms);
            }
        }
    }

    /// <summary>计时(毫秒)</summary>
    public class TimeCount
    {
        /// <summary>
        /// Starts running at construction; GetTime reads the elapsed time without stopping the
        /// stopwatch.
        /// </summary>
        private readonly Stopwatch sw = Stopwatch.StartNew();
        public void Reset() => sw.Restart();
        public double GetTime() => sw.Elapsed.TotalMilliseconds;
    }
}
