/*
 * Carries the product, result and index of one inspection command and lets listeners learn when it
 * finishes.
 */
using System;
using System.Threading;

namespace Sense.Algorithm.Chip
{
    /// <summary>一条检测命令：输入图片与结果，检测完成后触发 InspectDoneEvent(在界面线程)</summary>
    public class ICmd : IDisposable
    {
        public ResultInfo result;
        public string CmdIndex;
        /// <summary>本次检测使用的产品(为空时用 BLL.CWP.CurrProduct)</summary>
        public ProductInfo NewProduct;
        public event Action<int, ResultInfo> InspectDoneEvent;

        /// <summary>AddShmImg 时的同步上下文，完成事件投递到它</summary>
        internal SynchronizationContext Ctx;
        /// <summary>
        /// Invokes the handlers synchronously on the calling thread; with no subscribers nothing
        /// happens.
        /// </summary>
        internal void RaiseDone(int nIndex, ResultInfo r) => InspectDoneEvent?.Invoke(nIndex, r);

        /// <summary>释放结果的图片；之后可赋新的 result 再次使用</summary>
        public void Dispose() => result?.Dispose();
    }
}
