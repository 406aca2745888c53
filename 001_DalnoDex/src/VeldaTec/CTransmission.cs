/*
 * Sends one free-form message to a terminal through a native transmission object. The constructor
 * creates its handle, and every DLLProgram call receives it. Setters supply the cashier,
 * destination, message text and time limits. The target is chosen by SN, service id or link type,
 * and startAsyncExchange starts the send with a callback. exchangeIdentification and targetSN copy
 * identifiers into caller-supplied buffers, and Dispose or the finalizer releases the handle once.
 */
using System;

#pragma warning disable CA1303
#pragma warning disable CA1401
#pragma warning disable CA1822
#pragma warning disable CS1591

namespace VeldaTec
{
    /// <summary>
    /// 传递实例类
    /// </summary>
    public class CTransmission
    {
        /// <summary>
        /// Native transmission handle, forwarded to every call. Dispose sets it to IntPtr.Zero
        /// after releasing it.
        /// </summary>
        public IntPtr intPtrTransmission;

        /// <summary>
        /// Keeps Dispose(bool) from destroying the native object more than once.
        /// </summary>
        private bool disposed = false;

        public CTransmission()
        {
            // Each instance owns one native transmission object from construction on.
            intPtrTransmission = DLLProgram.CreateTransmission();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Prevents the finalizer from repeating the release after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is ignored, because the native handle is freed on both paths.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (intPtrTransmission != IntPtr.Zero)
                {
                    DLLProgram.DestroyTransmission(intPtrTransmission);
                    // Clearing the field records that the handle has been released.
                    intPtrTransmission = IntPtr.Zero;
                }

                disposed = true;
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~CTransmission()
        {
            // Finalizer path that still frees the native object.
            Dispose(false);
        }

        /// <summary>
        /// 销毁传递实例对象
        /// </summary>
        public void DestroyTransmission()
        {
            DLLProgram.DestroyTransmission(intPtrTransmission);
            intPtrTransmission = IntPtr.Zero;
        }

        /// <summary>
        /// 配置收银员身份。
        /// </summary>
        /// <param name="strIn">输入：收银员身份。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool cashierIdentification(string strIn)
        {
            return DLLProgram.Transmission_cashierIdentification(
                intPtrTransmission,
                strIn
            );
        }

        /// <summary>
        /// 配置是否后台执行传递。
        /// </summary>
        /// <param name="bInFlag">输入：true：后台执行,false：前台执行。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool runInBackground(bool bInFlag)
        {
            // Flag forwarded unchanged.
            return DLLProgram.Transmission_runInBackground(
                intPtrTransmission,
                bInFlag
            );
        }

        /// <summary>
        /// 配置传递目标数据附件。
        /// </summary>
        /// <param name="strIn">输入：传递目标数据附件。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool destinationAddress(string strIn)
        {
            // Forwarded unchanged.
            return DLLProgram.Transmission_destinationAddress(
                intPtrTransmission,
                strIn
            );
        }

        /// <summary>
        /// 配置最大的交易时间。
        /// </summary>
        /// <param name="nInData">输入：最大的交易时间（ms）。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool maximumTransmissionTime(Int64 nInData)
        {
            // The limit is in milliseconds as a 64-bit value, for example 30000 for thirty
            // seconds. Zero or negative values are passed through as given.
            return DLLProgram.Transmission_maximumTransmissionTime(
                intPtrTransmission,
                nInData
            );
        }

        /// <summary>
        /// 配置传递的字符串数据。
        /// </summary>
        /// <param name="strIn">输入：传递的字符串数据。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool messageToSend(string strIn)
        {
            // Message text is forwarded as given, with no managed length check.
            return DLLProgram.Transmission_messageToSend(
                intPtrTransmission,
                strIn
            );
        }

        /// <summary>
        /// 配置最大的等待时间。
        /// </summary>
        /// <param name="nInData">输入：最大的等待时间（ms）。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool maximumWaitingTime(Int64 nInData)
        {
            // Milliseconds, separate from maximumTransmissionTime, and also passed through
            // unchecked.
            return DLLProgram.Transmission_maximumWaitingTime(
                intPtrTransmission,
                nInData
            );
        }

        /// <summary>
        /// 设置会话终端设备，交互协议将在指定SN列表中选择具体设备进行协议交互。
        /// </summary>
        /// <param name="strInSn">输入：设备SN列表。</param>
        /// <returns></returns>
        public bool terminal(string strInSn)
        {
            // The SN list is one string. Any splitting into devices happens natively.
            return DLLProgram.Transmission_terminal(
            intPtrTransmission, strInSn);
        }

        /// <summary>
        /// 指定与哪个service_id提供的服务通信。
        /// </summary>
        /// <param name="strInServiceId">输入：指定服务。</param>
        /// <param name="strInSn">输入：通信设备。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool serviceDestination(string strInServiceId, string strInSn)
        {
            // Calls the native entry that takes both the service id and the device SN.
            return DLLProgram.Transmission_serviceIdSNDestination(
                intPtrTransmission,
                strInServiceId,
                strInSn
            );
        }

        /// <summary>
        /// This overload names only a service id and calls its own native entry.
        /// </summary>
        public bool serviceDestination(string strInServiceId)
        {
            return DLLProgram.Transmission_serviceDestination(
                intPtrTransmission,
                strInServiceId
            );
        }

        /// <summary>
        /// 终端设备将在LAN网络下与零售商应用通信
        /// </summary>
        /// <param name="strInIp">输入：IP地址。</param>
        /// <param name="strInPort">输入：端口号。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool terminalOnLan(string strInIp, string strInPort)
        {
            // The port is text, so no range check happens here.
            return DLLProgram.Transmission_terminalOnLan(
                intPtrTransmission,
                strInIp, strInPort
            );
        }

        /// <summary>
        /// 终端设备将在USB链接下与零售商应用程序通信
        /// </summary>
        /// <param name="strInSerialPort">输入：串口号。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool terminalOnUsb(string strInSerialPort)
        {
            // USB and UART share a port-name parameter. The method chosen decides the link.
            return DLLProgram.Transmission_terminalOnUsb(
                intPtrTransmission,
                strInSerialPort
            );
        }
        /// <summary>
        /// 终端设备将在串口（uart）链接下与零售商应用程序通信
        /// </summary>
        /// <param name="strInSerialPort">输入：串口号。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool terminalOnUart(string strInSerialPort)
        {
            // UART counterpart of terminalOnUsb.
            return DLLProgram.Transmission_terminalOnUart(
                intPtrTransmission,
                strInSerialPort
            );
        }

        private bool terminalOnBluetooth(string strInBtMac)
        {
            return DLLProgram.Transmission_terminalOnBluetooth(
                intPtrTransmission,
                strInBtMac
            );
        }

        /// <summary>
        /// 启动传递异步交互协议
        /// </summary>
        /// <param name="func">传递实例回调函数地址</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool startAsyncExchange(ST_Transmission_Callback_Func func)
        {
            // Starts the send with the values set so far. Keep the delegate referenced while
            // native code may call it, because the marshaled pointer does not keep it alive.
            return DLLProgram.Transmission_startAsyncExchange(intPtrTransmission, func);
        }

        /// <summary>
        /// 获取传递交互消息的唯一标识。
        /// </summary>
        /// <param name="strOut">输出：唯一标识。字符串长度最大为 64 字符(带结束符)</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool exchangeIdentification(System.Text.StringBuilder strOut)
        {
            // The builder must have a capacity of at least 64 so the identifier and its terminator
            // fit in the marshaled buffer.
            return DLLProgram.Transmission_exchangeIdentification(
                intPtrTransmission,
                strOut
            );
        }

        /// <summary>
        /// 获取传递消息目的的SN号。
        /// </summary>
        /// <param name="strOut">输出：目的地SN号。字符串长度最大为 64 字符(带结束符)</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool targetSN(System.Text.StringBuilder strOut)
        {
            // Same 64-character buffer rule as exchangeIdentification.
            return DLLProgram.Transmission_targetSN(
                intPtrTransmission,
                strOut
            );
        }
    }
}
