/*
 * Sends raw messages to a payment terminal and manages process-wide terminal settings through two
 * wrappers over native objects. TransmissionExchange mirrors the reversal wrapper: its constructor
 * creates a native transmission object and copies the message, destination address, time limits
 * and target-terminal settings from a TransmissionParam into it. Its StartAsyncExchange sends the
 * object and returns the exchange identification. RetailerSettingManager is a singleton over one
 * static native handle, created by the first GetInstance call. Each of its methods forwards a
 * single call on that handle and returns the native result; the calls cover connection methods,
 * discovery, destination choice, remembered settings, allowed-device lists and menu flags. Both
 * types release their handle through Dispose, a finalizer or an explicit Destroy method, leaving
 * it IntPtr.Zero.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace VeldaTec
{
    //TransmissionExchange 交易收发类
    public class TransmissionExchange
    {

        private readonly TransmissionParam _param;
        /// <summary>
        /// Handle of the native transmission object; every native call in this class passes it, and
        /// it is IntPtr.Zero once released.
        /// </summary>
        public IntPtr intPtrTransmission;
        /// <summary>
        /// Set at the end of Dispose(bool) so that path releases the handle at most once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Creates the native object before any setter, since each setter writes through its
        /// handle. Text fields are sent only when non-null and non-empty, so "" acts like null.
        /// runInBackground and both time limits have no unset state and are sent every time, zero
        /// included.
        /// </summary>
        public TransmissionExchange(TransmissionParam param)
        {
            _param = param;
            intPtrTransmission = DLLProgram.CreateTransmission();           
            if ((null != _param.cashierIdentification) && (_param.cashierIdentification.Length > 0))
            {
                // param and _param refer to the same object, so the check on _param and the value
                // taken from param agree.
                DLLProgram.Transmission_cashierIdentification(intPtrTransmission, param.cashierIdentification);
            }
            DLLProgram.Transmission_runInBackground(intPtrTransmission, param.runInBackground);
           
            if ((null != _param.destinationAddress) && (_param.destinationAddress.Length > 0))
            {
                DLLProgram.Transmission_destinationAddress(intPtrTransmission, param.destinationAddress);
            }
            DLLProgram.Transmission_maximumTransmissionTime(intPtrTransmission, param.maximumTransmissionTime);
            if ((null != _param.messageToSend) && (_param.messageToSend.Length > 0))
            {
                // The message is forwarded only when non-empty, so a transmission built with an
                // empty message gets none from this constructor.
                DLLProgram.Transmission_messageToSend(intPtrTransmission, param.messageToSend);
            }
            DLLProgram.Transmission_maximumWaitingTime(intPtrTransmission, param.maximumWaitingTime);
            
            //指定支付目的终端,设成""后，解穿透功能有效。SN格式："10000000"
            if ((null != _param.destSN) && (_param.destSN.Length > 0))
            {
                // As in the reversal wrapper, the destination checks are independent. Example:
                // destSN "10000000" with destServiceId "1" sends Transmission_terminal, then
                // Transmission_serviceIdSNDestination("1", "10000000"), then
                // Transmission_serviceDestination("1").
                DLLProgram.Transmission_terminal(intPtrTransmission, _param.destSN);
            }
            //指定支付目的终端,按SN打印支付目的终端备注信息。
            if (_param.destSN != null && _param.destSN.Length > 0 &&
                _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.Transmission_serviceIdSNDestination(intPtrTransmission, _param.destServiceId, _param.destSN);
            }
            //通过模糊匹配方式，指定支付目的终端，设成"1"，依据连接优先级pos直交>蓝牙>rsa>serre
            if ((null != _param.destServiceId) && (_param.destServiceId.Length > 0))
            {
                DLLProgram.Transmission_serviceDestination(intPtrTransmission, _param.destServiceId);
            }
            //指定支付目的终端,lan连接,原来叫网页支付模式
            if ((null != _param.destIp) && (_param.destIp.Length > 0) &&
                (null != _param.destPort) && (_param.destPort.Length > 0))
            {
                // Needs both IP and port; either one alone sends no LAN destination.
                DLLProgram.Transmission_terminalOnLan(intPtrTransmission, _param.destIp, _param.destPort);
            }
            //usb连接,原来叫收银机模式
            if ((null != _param.destSerialPort) && (_param.destSerialPort.Length > 0))
            {
                // A non-empty destSerialPort sends this USB call and the UART call below with the
                // same name; the two are never sent apart.
                DLLProgram.Transmission_terminalOnUsb(intPtrTransmission, _param.destSerialPort);
            }
            //uart连接,原来叫收银机模式
            if ((null != _param.destSerialPort) && (_param.destSerialPort.Length > 0))
            {
                DLLProgram.Transmission_terminalOnUart(intPtrTransmission, _param.destSerialPort);
            }
            //指定支付目的终端，蓝牙连接
            if ((null != _param.destBtMac) && (_param.destBtMac.Length >0))
            {
                DLLProgram.Transmission_terminalOnBluetooth(intPtrTransmission, _param.destBtMac);
            }
           
        }

       

        // Public implementation of Dispose pattern callable by consumers.
        public void Dispose()
        {
            // Destroys the native object, then suppresses finalization so the finalizer does not
            // repeat it.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // Skipped when DestroyTransmission already zeroed the handle, so the native object is
            // destroyed once either way; disposing is not consulted.
            if (intPtrTransmission != IntPtr.Zero)
            {
                DLLProgram.DestroyTransmission(intPtrTransmission);
                intPtrTransmission = IntPtr.Zero;
            }
          

            disposed = true;
        }

        ~TransmissionExchange()
        {
            // Runs only when Dispose was never called, and releases the handle through the same
            // path.
            Dispose(false);
        }

        public void DestroyTransmission()
        {
           
            // Destroys the object without setting disposed; a later Dispose sees IntPtr.Zero and
            // skips its destroy call.
            DLLProgram.DestroyTransmission(intPtrTransmission);
            intPtrTransmission = IntPtr.Zero;
        
        }


        // **********异步交易**************************//
        // 描述:异步交易
        // param[in] callbacks 回调函数
        // return 交易识别码
        public string StartAsyncExchange(ST_Transmission_Callback_Func callbacks)
        {
            // Returns the exchange identification that the native layer writes after the start
            // call. It returns "" when the layer writes none or either call throws, so "" does not
            // show whether the exchange began.
            string str = "";
            try
            {
                // A 256-character buffer is offered for the identification, which is read from the
                // same handle that started the exchange.
                StringBuilder strbr = new StringBuilder(256);
                //发送交易
                DLLProgram.Transmission_startAsyncExchange(intPtrTransmission, callbacks);
                //获取交易识别码
                DLLProgram.Transmission_exchangeIdentification(intPtrTransmission, strbr);
                if ((null != strbr) && (strbr.Length > 0))
                {
                    str = strbr.ToString();
                }
                return str;
            }
            catch (Exception)
            {
                return str;
            }
        }
    }

    // RetailerSettingManager 　商户交互类
    public class RetailerSettingManager
    {
        /// <summary>
        /// The single instance handed out by GetInstance; nothing in the class clears it, so
        /// Dispose leaves it in place.
        /// </summary>
        private static RetailerSettingManager _instance;

        /// <summary>
        /// Static, so every reference to the singleton uses this one native handle. It is created
        /// together with the first instance and set to IntPtr.Zero on release.
        /// </summary>
        public static IntPtr intPtrRetailerSettingManager;

        /// <summary>
        /// Instance flag for Dispose(bool); DestroyRetailerSettingManager does not set it.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// The first call creates both the instance and the native handle; later calls return the
        /// same object, creating the handle again if it has been released. Until this runs, the
        /// static handle is IntPtr.Zero, so it must come before any other method.
        /// </summary>
        public static RetailerSettingManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new RetailerSettingManager();
            }
            if (intPtrRetailerSettingManager == IntPtr.Zero)
            {
                intPtrRetailerSettingManager = DLLProgram.CreateRetailerSettingManager();
                _instance.disposed = false;
            }
                
            return _instance;
        }

       


        // Public implementation of Dispose pattern callable by consumers.
        public void Dispose()
        {
            // Destroys the shared handle, which affects every caller of the singleton, then
            // suppresses finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // Skipped when the handle is already zero, for example after
            // DestroyRetailerSettingManager, so the native object is destroyed once.
            if (intPtrRetailerSettingManager != IntPtr.Zero)
            {
                DLLProgram.DestroyRetailerSettingManager(intPtrRetailerSettingManager);
                intPtrRetailerSettingManager = IntPtr.Zero;
            }
          

            disposed = true;
        }

        ~RetailerSettingManager()
        {
            // The static _instance keeps the object reachable, so the garbage collector does not
            // finalize it while that reference is held.
            Dispose(false);
        }

        public void DestroyRetailerSettingManager()
        {
            // Destroys the shared handle directly without setting disposed; a later Dispose then
            // sees IntPtr.Zero and skips its destroy call.
            DLLProgram.DestroyRetailerSettingManager(intPtrRetailerSettingManager);
            intPtrRetailerSettingManager = IntPtr.Zero;
        }

        public bool enableConnectMethod(ConnectionMethod nMethod)
        {
            // The setting is made on the shared handle, so it applies to every user of the
            // singleton; the native result is returned unchanged.
            return DLLProgram.RetailerSettingManager_enableConnectMethod(intPtrRetailerSettingManager,nMethod);
        }

        ///<summary >开始发现设备</summary >
        ///<param name="func">回调函数</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        /// 开始搜索设备，异步操作，在返回设备信息(onDiscoverDeviceInfo)前不应该再调用此函数
        /// Android按SDK支持lan,BT,USB，可在SetConnectMethod中设置
        /// WINXP按Win7的同时支持lan,BT,USB
        ///</remarks >
        public bool startDiscoverServices(ST_DiscoverDeviceInfo_Callback_Func func)
        {
            return DLLProgram.RetailerSettingManager_startDiscoverServices(intPtrRetailerSettingManager,func);
        }

        ///<summary >停止发现设备</summary >
        ///<return >true 表示成功 false 失败</return >
        public bool stopDiscoverServices()
        {
            return DLLProgram.RetailerSettingManager_stopDiscoverServices(intPtrRetailerSettingManager);
        }

        ///<summary >显示已连接设备</summary >
        ///<param name="func">回调函数</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        /// 显示当前已经连接的service的信息
        /// 该函数进行同步IO请求，为了通用性，函数体会在指定最大时间内返回，因此无法保证所有扫描设备返回信息。
        /// </remarks >
        public bool showAllService(ST_TerminalServiceInfo_Callback_Func func)
        {
            return DLLProgram.RetailerSettingManager_showAllService(intPtrRetailerSettingManager,func);
        }

        ///<summary >指定支付目的终端</summary >
        ///<param name="strInSn">传入设备序列号</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        /// 该函数会进行同步IO操作，因为客户端和设备之间没有直接连接channel,所以接着可用done判断传入channel(set success or set failure)。
        /// 指定支付目的终端,设成""后，解穿透功能有效
        /// 和ServiceDestination函数只允许一次使用
        /// Android需先调用DiscoverServices(),WIN需先调用ShowAllService()
        /// </remarks > 
        public bool terminal(string strInSn)
        {
            return DLLProgram.RetailerSettingManager_terminal(intPtrRetailerSettingManager, strInSn);
        }

        ///<summary >指定支付目的终端</summary >
        ///<param name="strInSn">传入设备序列号</param >
        ///<param name="strInServiceId">传入服务ID</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        /// 按SN打印支付目的终端备注信息,该函数仅用于离线测试统计信息,要求Android/sdk/>=v4.5
        /// </remarks > 
        public bool serviceDestination(string strInServiceId,string strInSn)
        {
            // Forwards the service ID first and the SN second to the native call that takes both.
            // The one-argument overload below is a separate native call, chosen at compile time by
            // the number of arguments.
            return DLLProgram.RetailerSettingManager_serviceIdSNDestination(intPtrRetailerSettingManager, strInServiceId, strInSn);
        }

        ///<summary >指定支付目的终端</summary >
        ///<param name="strInServiceId">传入服务ID</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        /// 通过模糊匹配方式，指定支付目的终端，设成"1"，依据连接优先级pos直交>蓝牙>rsa>serre
        /// </remarks > 
        public bool serviceDestination(string strInServiceId)
        {
            return DLLProgram.RetailerSettingManager_serviceDestination(intPtrRetailerSettingManager, strInServiceId);
        }

        ///<summary >指定lan支付目的终端</summary >
        ///<param name="strInIp">传入lan IP地址</param >
        ///<param name="strInPort">传入端口</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        ///指定支付目的终端,lan连接，原来叫网页支付模式
        ///</remarks > 
        public bool terminalOnLan(string strInIp, string strInPort)
        {
            return DLLProgram.RetailerSettingManager_terminalOnLan(intPtrRetailerSettingManager, strInIp, strInPort);
        }

        ///<summary >指定USB支付目的终端</summary >
        ///<param name="strInSerialPort">传入USB串口名称</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        ///usb连接,原来叫收银机模式
        ///</remarks > 
        public bool terminalOnUsb(string strInSerialPort)
        {
            // USB and UART go to separate native calls here, so the caller picks one, unlike the
            // exchange constructors, which send both for one port name.
            return DLLProgram.RetailerSettingManager_terminalOnUsb(intPtrRetailerSettingManager,strInSerialPort);
        }

        ///<summary >指定UART支付目的终端</summary >
        ///<param name="strInSerialPort">传入UART串口号名称</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >支付目的终端，UART连接,原来叫收银机模式</remarks > 
        public bool terminalOnUart(string strInSerialPort)
        {
            return DLLProgram.RetailerSettingManager_terminalOnUart(intPtrRetailerSettingManager, strInSerialPort);
        }

        ///<summary >启用蓝牙连接目的终端</summary >
        ///<param name="strInBtMac">传入MAC地址</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        ///指定支付目的终端，蓝牙连接
        ///</remarks > 
        private bool terminalOnBluetooth(string strInBtMac)
        {
            return DLLProgram.RetailerSettingManager_terminalOnBluetooth(intPtrRetailerSettingManager, strInBtMac);
        }

        ///<summary >
        ///指定支付目的终端(按类型优先级自动选择),目前Android和Linux支持，
        ///strInServiceType大小写不区分，"Auto" POS直交蓝牙视频服务RSA Serre，其他类型请远程调用。
        ///</summary >
        ///<param name="strInServiceType">传入服务类型</param >
        ///<param name="strInSN">传入终端SN</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >指定支付目的终端(按类型优先级自动选择)
        /// 目前Android和Linux支持，
        /// strInServiceType大小写不区分，
        /// "Auto" POS直交蓝牙视频服务RSA Serre，
        /// 其他类型请远程调用。
        /// </remarks >
        public bool terminalTargetByType(string strInServiceType, string strInSN)
        {
            // Both strings are forwarded unchanged; this wrapper does no case folding or checking
            // of its own.
            return DLLProgram.RetailerSettingManager_terminalTargetByType(intPtrRetailerSettingManager, strInServiceType, strInSN);
        }

        ///<summary >
        ///chooseRememberStrategy  修改字符参数生效策略
        ///</summary >
        ///<param name="strInStrategy">传入参数生效策略类型</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        ///chooseRememberStrategy  修改字符参数生效策略
        ///strInStrategy ONCE     一次生效,相当于_terminal
        ///              SERVICE 按terminal生效,为保证向下兼容,仅SINGLE和SERVICE生效
        ///              SINGLE  按echo的串号生效
        ///              TEMP    按设备SN临时生效
        ///              ALWAYS  按设备SN永久生效
        ///              DEFAULT 全局永久默认参数,相当于 /etc/T-SmartPayer/params/default.ini
        ///本参数不需每次调用,下次进程启动时会自动载入
        ///记忆参数文件在/etc/T-SmartPayer/params
        ///设备SN的记忆参数文件名为<设备SN>.ini,全局永久默认参数文件名为default.ini
        ///程序运行时会自动生成文件名为Handle.ini的本次进程参数模板
        ///临时生效参数在/tmp/T-SmartPayer/params目录下,本参数影响功能较多,注意选用.
        ///</remarks >
        public bool chooseRememberStrategy(string strInStrategy)
        {
            // The strategy text is forwarded unchanged, with no check here against the names
            // listed above.
            return DLLProgram.RetailerSettingManager_chooseRememberStrategy(intPtrRetailerSettingManager, strInStrategy);
        }

        ///<summary >
        ///按设备清除记忆参数(保留本次参数)
        ///</summary >
        ///<param name="strInSN">传入终端SN</param >
        ///<return >true 表示成功 false 失败</return >
        /// <remarks >
        ///按设备清除记忆参数
        ///delDeviceAcessList功能中调用此函数
        ///</remarks >
        public bool clearRememberOption(string strInSN)
        {
            // Three clearRememberOption overloads share this name and are chosen at compile time
            // by argument type: a string SN, a ServiceTypes value or a ServiceCategory value, each
            // going to its own native call.
            return DLLProgram.RetailerSettingManager_clearRememberOption(intPtrRetailerSettingManager, strInSN);
        }

        ///<summary >
        ///按设备服务清除记忆参数(保留本次参数)
        ///</summary >
        ///<param name="serviceType">传入服务类型</param >
        ///<return >true 表示成功 false 失败</return >
        /// <remarks >
        ///按设备服务清除记忆参数
        ///</remarks >
        public bool clearRememberOption(ServiceTypes serviceType)
        {
            return DLLProgram.RetailerSettingManager_clearRememberOptionBySerivceType(intPtrRetailerSettingManager, serviceType);
        }

        ///<summary >
        ///按设备服务清除记忆参数(保留本次参数)
        ///</summary >
        ///<param name="serviceCategory">传入服务子分类类型</param >
        ///<return >true 表示成功 false 失败</return >
        /// <remarks >
        ///按设备服务子分类清除记忆参数
        /// 目前仅支持SERVICE_CATEGORY_LAN/SERVICE_CATEGORY_USB/SERVICE_CATEGORY_BT/SERVICE_CATEGORY_VIDEO
        /// 在linux,win9x,android下可用
        ///</remarks >
        public bool clearRememberOption(ServiceCategory serviceCategory)
        {
            return DLLProgram.RetailerSettingManager_clearRememberOptionBySerivceCategory(intPtrRetailerSettingManager, serviceCategory);
        }

        ///<summary >添加白名单列表</summary >
        ///<param name="snList">传入白名单列表</param >
        ///<return >true 表示成功 false 失败</return >
        /// <remarks >
        /// TCP下按实际Service,Android/Linux仅交易目的终端
        /// 使用之前先尝试调用无序链表，如果不成功，再尝试调用有序链表
        /// 2.9 版本更改了该项功能，20171102之前安装了TSMartPayer的客户清先卸载应用程序，再使用2.9版本
        /// </remarks >
        public bool addDeviceAcessList(List<WhiteDeviceInfo> snList)
        {
            // The list is copied into a fixed 100-entry array, taking only the sn of each entry,
            // and size is the list count; three entries send the 100-slot array with 3. More than
            // 100 entries make the loop throw IndexOutOfRangeException, and a null list throws
            // NullReferenceException at snList.Count.
            WhiteDeviceInfo[] device = new WhiteDeviceInfo[100];
            int size = 0;
            size = snList.Count;
            for (int i = 0; i < snList.Count; i++)
            {
                device[i].sn = snList[i].sn;
            }
            return DLLProgram.RetailerSettingManager_addDeviceAcessList2(intPtrRetailerSettingManager, device, size);
        }

        ///<summary >添加白名单列表</summary >
        ///<param name="WhiteList">传入白名单列表数组</param >
        ///<param name="nCount">传入数组个数</param >
        ///<return >true 表示成功 false 失败</return >
        /// <remarks >
        ///TCP下按实际Service,Android/Linux仅交易目的终端
        /// 使用之前先尝试调用无序链表，如果不成功，再尝试调用有序链表
        ///2.9 版本更改了该项功能，20171102之前安装了TSMartPayer的客户清先卸载应用程序，再使用2.9版本
        ///</remarks >
        public bool addDeviceAcessList(WhiteDeviceInfo[] WhiteList, int nCount)
        {
            // Array and count are forwarded unchanged; nCount, not WhiteList.Length, is what the
            // native call is given.
            return DLLProgram.RetailerSettingManager_addDeviceAcessList2(intPtrRetailerSettingManager, WhiteList, nCount);
        }

        ///<summary >删除白名单列表</summary >
        ///<param name="snList">传入白名单列表</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        ///TCP下按实际Service
        /// Android/Linux仅交易目的终端
        /// 使用之前先尝试调用无序链表，如果不成功，再尝试调用有序链表
        /// 2.9 版本更改了该项功能，20171102之前安装了TSMartPayer的客户清先卸载应用程序，再使用2.9版本
        /// </remarks >
        public bool delDeviceAcessList(List<WhiteDeviceInfo> snList)
        {
            // Same copy as the add overload, except that whole entries are copied rather than just
            // sn; the 100-entry limit, the count rule and the null behaviour are the same.
            WhiteDeviceInfo[] device = new WhiteDeviceInfo[100];
            int size = 0;
            size = snList.Count;
            for (int i = 0; i < snList.Count; i++)
            {
                device[i] = snList[i];
            }
            return DLLProgram.RetailerSettingManager_delDeviceAcessList2(intPtrRetailerSettingManager, device, size);
        }

        ///<summary >删除白名单列表</summary >
        ///<param name="WhiteList">传入白名单列表数组</param >
        ///<param name="nCount">传入数组个数</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        ///TCP下按实际Service
        /// Android/Linux仅交易目的终端
        /// 使用之前先尝试调用无序链表，如果不成功，再尝试调用有序链表
        /// 2.9 版本更改了该项功能，20171102之前安装了TSMartPayer的客户清先卸载应用程序，再使用2.9版本
        /// </remarks >
        public bool delDeviceAcessList(WhiteDeviceInfo[] WhiteList, int nCount)
        {
            // Forwards the array and nCount unchanged, as the add overload does.
            return DLLProgram.RetailerSettingManager_delDeviceAcessList2(intPtrRetailerSettingManager, WhiteList, nCount);
        }

        ///<summary >早期android支付宝需要打开记忆选项,真实支付必须关闭记忆选项菜单,默认开启记忆选项</summary >
        ///<param name="isShow">是否显示</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        /// 微信没有此需求,除演示调试外,禁止使用此菜单
        /// 仅在android有效,实际应用必须关闭记忆参数菜单
        ///</remarks >
        public bool isShowRememrberOption(bool isShow)
        {
            // Only the flag is forwarded, and it applies to the shared handle.
            return DLLProgram.RetailerSettingManager_isShowRememrberOption(intPtrRetailerSettingManager, isShow);
        }

        ///<summary >显示配置菜单,默认不显示</summary >
        ///<param name="isShow">是否显示</param >
        ///<return >true 表示成功 false 失败</return >
        ///<remarks >
        ///开发调试用
        ///</remarks >
        public bool isShowSettingOption(bool isShow)
        {
            return DLLProgram.RetailerSettingManager_isShowSettingOption(intPtrRetailerSettingManager, isShow);
        }

    }
}
