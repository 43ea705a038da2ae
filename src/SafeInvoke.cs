/*
 * Runs an action on a control's UI thread, waiting for it, the same way RenderBase.Ui does.
 */
using System;
using System.Windows.Forms;

namespace Sense.Util
{
    public static class ControlExtensions
    {
        /// <summary>在控件的界面线程上执行</summary>
        public static void SafeInvoke(this Control c, Action a)
        {
            if (c.InvokeRequired) c.Invoke(a); else a();
        }
    }
}
