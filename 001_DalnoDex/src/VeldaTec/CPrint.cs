/*
 * Keeps one native print handle, with the same lifecycle as the pre-authorisation-completion
 * class: it is created in the constructor and released once, by Dispose or by the finalizer. In
 * between, callers set the content, the options and a way of reaching the terminal, then call
 * startAsyncExchange. Every method forwards the handle to its DLLProgram entry and returns that
 * call's bool unchanged.
 */
using System;
using System.Text;

namespace VeldaTec
{
    /// <summary>
    ///    打印调用类.
    /// </summary>
    public class CPrint
    {
        /// <summary>
        ///    打印交易句柄.
        /// </summary>
        public IntPtr intPtrPrint;
        
        /// <summary>
        /// Set after release, so repeated Dispose calls and the finalizer become no-ops.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        ///    构造函数.
        /// </summary>
        public CPrint()
        {
            // 创建打印句柄
            intPtrPrint = DLLProgram.CreatePrint();
        }
        
        /// <summary>
        ///    释放资源.
        /// </summary>
        public void Dispose()
        {
            // Releases the native print handle immediately.
            Dispose(true);
            // Skips finalization, because the handle is already zero after the call above.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///    进行释放资源处理.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Ensures this method reaches DestroyPrint at most once per object.
            if (!disposed)
            {
                // A zero handle, including one the constructor may have received, is never
                // destroyed.
                if (intPtrPrint != IntPtr.Zero)
                {
                    DLLProgram.DestroyPrint(intPtrPrint);
                    // Later calls pass IntPtr.Zero instead of the released pointer.
                    intPtrPrint = IntPtr.Zero;
                }

                disposed = true;
            }
        }

        /// <summary>
        ///    析构函数.
        /// </summary>
        ~CPrint()
        {
            // Runs only when Dispose was never called, and still releases the handle.
            Dispose(false);
        }

        /// <summary>
        ///    手动释放打印句柄(建议使用Dispose).
        /// </summary>
        public void DestroyPrint()
        {
            DLLProgram.DestroyPrint(intPtrPrint);
            intPtrPrint = IntPtr.Zero;
            disposed = true;
        }

        /// <summary>
        ///    设置收银员编号.
        /// </summary>
        /// <param name="strIn">收银员编号.</param>
        public bool cashierIdentification(String strIn)
        {
            return DLLProgram.Print_cashierIdentification(intPtrPrint, strIn);
        }

        /// <summary>
        ///    是否后台静默运行（后台静默运行已发出打印请求，前台手机端收到打印成功通知，但不再下载回执等操作，若想要下载回执，可使用getResponse命令）.
        /// </summary>
        /// <param name="bInFlag">是否后台静默运行.</param>
        public bool runInBackground(bool bInFlag)
        {
            // The flag is forwarded unchanged; per the summary, receipts are then fetched
            // separately through getResponse.
            return DLLProgram.Print_runInBackground(intPtrPrint, bInFlag);
        }

        /// <summary>
        ///    设置打印HTML文本.
        /// </summary>
        /// <param name="strInHtml">打印HTML文本内容.</param>
        public bool html(String strInHtml)
        {
            // HTML, image and ESC content each have their own native entry; this class neither
            // combines them nor checks which were set.
            return DLLProgram.Print_html(intPtrPrint, strInHtml);
        }

        /// <summary>
        ///    设置打印Image图片.
        /// </summary>
        /// <param name="strInImageBase64">Image图片Base64内容.</param>
        public bool image(String strInImageBase64)
        {
            // Expects Base64 text; the string is not decoded or validated here.
            return DLLProgram.Print_image(intPtrPrint, strInImageBase64);
        }

        /// <summary>
        ///    设置打印Esc文本.
        /// </summary>
        /// <param name="strInEscCommand">Esc文本内容.</param>
        public bool escCommand(String strInEscCommand)
        {
            // The command text is forwarded as a String without any byte conversion on the managed
            // side.
            return DLLProgram.Print_escCommand(intPtrPrint, strInEscCommand);
        }

        /// <summary>
        ///    设置需要通讯的终端设备(model默认为环境变量的JSON).
        /// </summary>
        /// <param name="strInSn">需要通讯的终端设备.</param>
        public bool terminal(String strInSn)
        {
            // Selects the terminal by serial number; the other route setters each call their own
            // native entry.
            return DLLProgram.Print_terminal(intPtrPrint, strInSn);
        }

        /// <summary>
        ///    通过serviceId和终端的SN获取Exchange模块的IP和Port.
        /// </summary>
        /// <param name="strInServiceId">通过ServiceId获取Exchange模块(模块相应ServiceId已在控制台后台配置过,模块运行后才能获取).</param>
        /// <param name="strInSn">通过SN获取Exchange模块(模块相应SN已在控制台后台配置过,且模块运行后才能获取).</param>
        public bool serviceDestination(String strInServiceId, String strInSn)
        {
            return DLLProgram.Print_serviceIdSNDestination(intPtrPrint, strInServiceId, strInSn);
        }

        /// <summary>
        ///    根据serviceId获取Exchange模块.
        /// </summary>
        /// <param name="strInServiceId">通过ServiceId获取Exchange模块(模块相应ServiceId已在控制台后台配置过,模块运行后才能获取).</param>
        public bool serviceDestination(String strInServiceId)
        {
            return DLLProgram.Print_serviceDestination(intPtrPrint, strInServiceId);
        }

        /// <summary>
        ///    指定使用PrileNex_Exchange模块连接支付模块.
        /// </summary>
        /// <param name="strInIp">Ip地址.</param>
        /// <param name="strInPort">Port端口号.</param>
        public bool terminalOnLan(String strInIp, String strInPort)
        {
            // The port stays a string, with no parsing here.
            return DLLProgram.Print_terminalOnLan(intPtrPrint, strInIp, strInPort);
        }

        /// <summary>
        ///    指定使用PrileNex_Exchange_Lite模块连接支付模块 注 传入AL模块运行在mac电脑上的大写串口编号.
        /// </summary>
        /// <param name="strInSerialPort">串口编号.</param>
        public bool terminalOnUsb(String strInSerialPort)
        {
            return DLLProgram.Print_terminalOnUsb(intPtrPrint, strInSerialPort);
        }

        /// <summary>
        ///    指定使用PrileNex_Exchange_Lite模块连接支付模块 注 传入AL模块运行在windows电脑上的小写串口编号.
        /// </summary>
        /// <param name="strInSerialPort">串口编号.</param>
        public bool terminalOnUart(String strInSerialPort)
        {
            return DLLProgram.Print_terminalOnUart(intPtrPrint, strInSerialPort);
        }

        /// <summary>
        ///    指定使用PrileNex_Exchange_Lite模块连接支付模块.
        /// </summary>
        /// <param name="strInBtMac">Mac地址.</param>
        private bool terminalOnBluetooth(String strInBtMac)
        {
            return DLLProgram.Print_terminalOnBluetooth(intPtrPrint, strInBtMac);
        }

        /// <summary>
        ///    开始异步打印,结果通过回调函数返回.
        /// </summary>
        /// <param name="func">回调函数指针.</param>
        public bool startAsyncExchange(ST_Print_Callback_Func func)
        {
            // Everything must be set on the handle beforehand, because the class keeps no copy of
            // the content to resend.
            return DLLProgram.Print_startAsyncExchange(intPtrPrint, func);
        }

        /// <summary>
        ///    通过句柄获取Exchange的类型和Version信息.
        /// </summary>
        /// <param name="strOut">Exchange的类型和Version信息.</param>
        public bool exchangeIdentification(StringBuilder strOut)
        {
            // The caller supplies and sizes the StringBuilder; the native side fills it.
            return DLLProgram.Print_exchangeIdentification(intPtrPrint, strOut);
        }

        /// <summary>
        ///    获取目标设备序列号(返回模块产品序列号或设备序列号,在某些异常场景下可能返回空值).
        /// </summary>
        /// <param name="strOut">目标设备序列号.</param>
        public bool targetSN(StringBuilder strOut)
        {
            // As the summary notes, the value may come back empty, so check the builder's length
            // as well as the bool.
            return DLLProgram.Print_targetSN(intPtrPrint, strOut);
        }
    }
}
