/*
 * Holds a native message-parameter object for the terminal display. The constructor creates it,
 * and each setter passes one string into it through DLLProgram and returns the native result.
 * Dispose or the finalizer destroys it once.
 */
using System;

namespace VeldaTec
{
    public class CActionMessageParam
    {
        /// <summary>
        /// Handle used by every setter; it is zeroed after release so the native destroy runs only
        /// once through Dispose.
        /// </summary>
        public IntPtr intPtrActionMessageParam;
        public CActionMessageParam()
        {
            intPtrActionMessageParam = DLLProgram.CreateActionMessageParam();
        }
        private bool disposed = false;
        public void Dispose()
        {
            // 调用实际的资源释放方法  
            Dispose(true);

            // 通知垃圾回收器不再调用终结器，因为资源已经被释放  
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The disposing argument is never read, so both the explicit path and the finalizer path
        /// release the native object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (intPtrActionMessageParam != IntPtr.Zero)
                {
                    DLLProgram.DestroyActionMessageParam(intPtrActionMessageParam);
                    intPtrActionMessageParam = IntPtr.Zero;
                }
                disposed = true;
            }
        }
        ~CActionMessageParam()
        {
            Dispose(false);
        }
        public void DestroyActionMessageParam()
        {
            if (intPtrActionMessageParam != IntPtr.Zero)
            {
                DLLProgram.DestroyActionMessageParam(intPtrActionMessageParam);
                intPtrActionMessageParam = IntPtr.Zero;
            }
        }
        public bool format(string strIn)
        {
            return DLLProgram.ActionMessageParam_format(intPtrActionMessageParam, strIn);
        }
        public bool messageContent(string strIn)
        {
            return DLLProgram.ActionMessageParam_messageContent(intPtrActionMessageParam, strIn);
        }
        public bool messageDestination(string strIn)
        {
            return DLLProgram.ActionMessageParam_messageDestination(intPtrActionMessageParam, strIn);
        }
        /// <summary>
        /// The display time is passed as a string rather than a number, so any check of its format
        /// happens on the native side.
        /// </summary>
        public bool minimumDisplayTime(string strIn)
        {
            return DLLProgram.ActionMessageParam_minimumDisplayTime(intPtrActionMessageParam, strIn);
        }
        public bool responseRequiredFlag(string strIn)
        {
            return DLLProgram.ActionMessageParam_responseRequiredFlag(intPtrActionMessageParam, strIn);
        }
    };
}
