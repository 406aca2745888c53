/*
 * Wraps a native display-request object held through an IntPtr handle. The constructor creates it,
 * and setters forward message content, format, display time, response flag and the terminal or
 * service destination to it. startAsyncExchange hands a callback to the native side, and
 * exchangeIdentification and targetSN read values back into caller-supplied StringBuilders. Every
 * call passes the same handle. Dispose, the finalizer and DestroyDisplay each release it and zero
 * it, so a second release skips the native destroy.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace VeldaTec
{
    public class CDisplay : IDisposable
    {
        /// <summary>
        /// Native handle shared by every wrapper below; it is IntPtr.Zero once released.
        /// </summary>
        public IntPtr intPtrDisplay;
        /// <summary>
        /// Only Dispose(bool) sets this; DestroyDisplay leaves it false and relies on the zeroed
        /// handle instead.
        /// </summary>
        private bool disposed = false;

        public CDisplay()
        {
            intPtrDisplay = DLLProgram.CreateDisplay();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The native object is destroyed on both the Dispose and the finalizer paths, because the
        /// handle is the only resource held here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (intPtrDisplay != IntPtr.Zero)
                {
                    DLLProgram.DestroyDisplay(intPtrDisplay);
                    intPtrDisplay = IntPtr.Zero;
                }
                disposed = true;
            }
        }

        ~CDisplay()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the handle without setting disposed; a later Dispose finds IntPtr.Zero and
        /// makes no second native call.
        /// </summary>
        public void DestroyDisplay()
        {
            if (intPtrDisplay != IntPtr.Zero)
            {
                DLLProgram.DestroyDisplay(intPtrDisplay);
                intPtrDisplay = IntPtr.Zero;
            }
        }

        public bool cashierIdentification(string strIn)
        {
            return DLLProgram.Display_cashierIdentification(intPtrDisplay, strIn);
        }

        public bool runInBackground(bool bInFlag)
        {
            return DLLProgram.Display_runInBackground(intPtrDisplay, bInFlag);
        }

        /// <summary>
        /// Copies the list into a fixed five-slot array and passes the list's count, so two entries
        /// arrive as nCount 2 followed by three default slots. A list of six or more throws
        /// IndexOutOfRangeException from the copy loop before any native call.
        /// </summary>
        public bool displayContents(List<ActionMessageParam> displayContents)
        {
            ActionMessageParam[] actionMessages = new ActionMessageParam[5];
            int nCount = 0;
            nCount = displayContents.Count;
            for (int i = 0; i < displayContents.Count; i++)
            {
                actionMessages[i] = displayContents[i];
            }
            return DLLProgram.Display_displayContents(intPtrDisplay, actionMessages, nCount);
        }

        /// <summary>
        /// The caller's array goes through as given; nCount is not checked against its length here.
        /// </summary>
        public bool displayContents(ActionMessageParam[] displayContents, int nCount)
        {
            return DLLProgram.Display_displayContents(intPtrDisplay, displayContents, nCount);
        }

        public bool format(string strIn)
        {
            return DLLProgram.Display_format(intPtrDisplay, strIn);
        }

        public bool messageContent(string strIn)
        {
            return DLLProgram.Display_messageContent(intPtrDisplay, strIn);
        }

        public bool messageDestination(string strIn)
        {
            return DLLProgram.Display_messageDestination(intPtrDisplay, strIn);
        }

        public bool minimumDisplayTime(string strIn)
        {
            return DLLProgram.Display_minimumDisplayTime(intPtrDisplay, strIn);
        }

        public bool responseRequiredFlag(string strIn)
        {
            return DLLProgram.Display_responseRequiredFlag(intPtrDisplay, strIn);
        }

        public bool terminal(string strInSn)
        {
            return DLLProgram.Display_terminal(intPtrDisplay, strInSn);
        }
        public bool serviceDestination(string strInServiceId, string strInSn)
        {
            return DLLProgram.Display_serviceIdSNDestination(intPtrDisplay, strInServiceId, strInSn);
        }

        public bool serviceDestination(string strInServiceId)
        {
            return DLLProgram.Display_serviceDestination(intPtrDisplay, strInServiceId);
        }

        public bool terminalOnLan(string strInIp, string strInPort)
        {
            return DLLProgram.Display_terminalOnLan(intPtrDisplay, strInIp, strInPort);
        }

        public bool terminalOnUsb(string strInSerialPort)
        {
            return DLLProgram.Display_terminalOnUsb(intPtrDisplay, strInSerialPort);
        }

        public bool terminalOnUart(string strInSerialPort)
        {
            return DLLProgram.Display_terminalOnUart(intPtrDisplay, strInSerialPort);
        }


        private bool terminalOnBluetooth(string strInBtMac)
        {
            return DLLProgram.Display_terminalOnBluetooth(intPtrDisplay, strInBtMac);
        }

        public bool startAsyncExchange(ST_Display_Callback_Func func)
        {
            return DLLProgram.Display_startAsyncExchange(intPtrDisplay, func);
        }

        /// <summary>
        /// The value arrives in strOut, and the bool returned is the native call's result
        /// unchanged.
        /// </summary>
        public bool exchangeIdentification(StringBuilder strOut)
        {
            return DLLProgram.Display_exchangeIdentification(intPtrDisplay, strOut);
        }

        public bool targetSN(StringBuilder strOut)
        {
            return DLLProgram.Display_targetSN(intPtrDisplay, strOut);
        }

    }
}
