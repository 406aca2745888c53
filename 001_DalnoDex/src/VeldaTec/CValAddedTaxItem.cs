/*
 * Holds one value-added tax entry on a native object. The constructor creates the object, amount
 * and lable set its text fields through the handle, and Dispose or the finalizer destroys it once.
 */
using System;

#pragma warning disable CA1303
#pragma warning disable CA1401
#pragma warning disable CA1822
#pragma warning disable CS1591

namespace VeldaTec
{
    /// <summary>
    /// 增值税项实例类
    /// </summary>
    public class CValAddedTaxItem
    {
        /// <summary>
        /// Native tax-item handle. Dispose sets it to IntPtr.Zero after the destroy call.
        /// </summary>
        public IntPtr intPtrValAddedTaxItem;

        /// <summary>
        /// Makes Dispose(bool) run the native destroy at most once.
        /// </summary>
        private bool disposed = false;

        public CValAddedTaxItem()
        {
            intPtrValAddedTaxItem = DLLProgram.CreateValAddedTaxItem();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is ignored, so the handle is freed on both the explicit and the
        /// finalizer paths.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (intPtrValAddedTaxItem != IntPtr.Zero)
                {
                    DLLProgram.DestroyValAddedTaxItem(intPtrValAddedTaxItem);
                    intPtrValAddedTaxItem = IntPtr.Zero;
                }

                disposed = true;
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~CValAddedTaxItem()
        {
            Dispose(false);
        }

        /// <summary>
        /// 销毁Value_added_tax项实例对象
        /// </summary>
        public void DestroyValAddedTaxItem()
        {
            Dispose();
        }
        
        /// <summary>
        /// 配置增值税金额
        /// </summary>
        /// <param name="strIn">增值税金额</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool amount(string strIn)
        {
            // The amount is text, so nothing here parses or validates it.
            return DLLProgram.ValAddedTaxItem_amount(
                intPtrValAddedTaxItem,
                strIn
            );
        }

        /// <summary>
        /// 配置增值税标签
        /// </summary>
        /// <param name="strIn">增值税标签</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool lable(string strIn)
        {
            // Label text, forwarded unchanged.
            return DLLProgram.ValAddedTaxItem_lable(
                intPtrValAddedTaxItem,
                strIn
            );
        }
    }
}
