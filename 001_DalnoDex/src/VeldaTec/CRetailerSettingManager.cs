/*
 * Wraps one native retailer-setting object. The constructor creates its handle, and every
 * DLLProgram call gets that handle as its first argument, so all settings made through one
 * instance land on the same native object. Callers enable connection methods, choose LAN, USB or
 * UART links, start and stop discovery with callbacks, pick and clear remember strategies, and
 * edit the device allow-list. The list-based allow-list methods copy the managed list into a fixed
 * array before the native call. getDeviceAcessList reads a native array back into managed structs
 * and then passes the buffer to the native free routine. The handle is released once, by Dispose
 * or by the finalizer.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable CA1303
#pragma warning disable CS1401
#pragma warning disable CS1591

namespace VeldaTec
{
    /// <summary>
    /// 零售商设置管理器
    /// </summary>
    public class CRetailerSettingManager
    {
        /// <summary>
        /// Native handle from CreateRetailerSettingManager, forwarded unchanged to every native
        /// call. Dispose resets it to IntPtr.Zero once it has been released.
        /// </summary>
        public IntPtr intPtrRetailerSettingManager;

        /// <summary>
        /// Guards Dispose(bool) so the native destroy runs at most once across explicit Dispose
        /// calls and the finalizer.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CRetailerSettingManager()
        {
            // The handle is created eagerly, so each instance owns one native object from
            // construction until it is disposed.
            intPtrRetailerSettingManager = DLLProgram.CreateRetailerSettingManager();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit release, suppressing finalization keeps the finalizer from running
            // Dispose(false) a second time later.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not consulted. The only resource is the native handle, and it must
        /// be released both on an explicit Dispose and from the finalizer, because the GC cannot
        /// reclaim native memory.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The zero check skips the destroy call when there is no handle to release.
                if (intPtrRetailerSettingManager != IntPtr.Zero)
                {
                    DLLProgram.DestroyRetailerSettingManager(intPtrRetailerSettingManager);
                    // Clearing the field records that the native object is gone, so nothing later
                    // passes the released handle to a destroy call through Dispose.
                    intPtrRetailerSettingManager = IntPtr.Zero;
                }

                // The flag is set even when the handle was already zero, so repeated Dispose calls
                // do nothing.
                disposed = true;
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~CRetailerSettingManager()
        {
            // The finalizer path passes false but still releases the native handle, since that is
            // unmanaged memory.
            Dispose(false);
        }

        /// <summary>
        /// 销毁零售商设置管理器
        /// </summary>
        public void DestroyRetailerSettingManager()
        {
            Dispose();
        }

        /// <summary>
        /// 使能服务连接方式
        /// </summary>
        /// <param name="nMethod">连接方式</param>
        /// <returns></returns>
        public bool enableConnectMethod(ConnectionMethod nMethod)
        {
            // Returns the native result directly. The enum is marshaled as its underlying integer
            // value.
            return DLLProgram.RetailerSettingManager_enableConnectMethod(intPtrRetailerSettingManager, nMethod);
        }

        /// <summary>
        /// 在局域网上查找到能提供pay-explorer服务的终端设备列表
        /// </summary>
        /// <param name="func">回调函数</param>
        /// <returns></returns>
        public bool startDiscoverServices(ST_DiscoverDeviceInfo_Callback_Func func)
        {
            // The delegate is marshaled to a native function pointer. The caller should keep a
            // reference to it while discovery runs, because the pointer alone does not stop the
            // delegate from being garbage collected.
            return DLLProgram.RetailerSettingManager_startDiscoverServices(intPtrRetailerSettingManager, func);
        }

        /// <summary>
        /// 结束查找操作
        /// </summary>
        /// <returns></returns>
        public bool stopDiscoverServices()
        {
            // Acts on the same native object that startDiscoverServices was called on, through the
            // shared handle.
            return DLLProgram.RetailerSettingManager_stopDiscoverServices(intPtrRetailerSettingManager);
        }

        /// <summary>
        /// 返回本地设备服务列表
        /// </summary>
        /// <param name="func">回调函数</param>
        /// <returns></returns>
        public bool showAllService(ST_TerminalServiceInfo_Callback_Func func)
        {
            // Service entries are delivered through the callback. The bool only reports whether
            // the native call succeeded, and the delegate must stay referenced for as long as it
            // may be invoked.
            return DLLProgram.RetailerSettingManager_showAllService(intPtrRetailerSettingManager, func);
        }

        /// <summary>
        /// 设置会话终端设备，交互协议将在指定SN列表中选择具体设备进行协议交互。
        /// </summary>
        /// <param name="strInSn">设备SN列表</param>
        /// <returns></returns>
        public bool terminal(string strInSn)
        {
            // The SN list goes over as a single string. Any splitting into separate devices
            // happens on the native side, not here.
            return DLLProgram.RetailerSettingManager_terminal(
                intPtrRetailerSettingManager,
                strInSn
            );
        }

        /// <summary>
        /// 指定与哪个servie_id提供的服务通信。
        /// </summary>
        /// <param name="strInServiceId">指定服务。</param>
        /// <param name="strInSn">通信设备。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool serviceDestination(string strInServiceId, string strInSn)
        {
            // Calls the native serviceIdSNDestination entry, which takes both the service id and
            // the device SN.
            return DLLProgram.RetailerSettingManager_serviceIdSNDestination(
                intPtrRetailerSettingManager,
                strInServiceId,
                strInSn
            );
        }

        private bool serviceDestination(string strInServiceId)
        {
            return DLLProgram.RetailerSettingManager_serviceDestination(
                intPtrRetailerSettingManager,
                strInServiceId
            );
        }

        /// <summary>
        /// 终端设备将在LAN网络下与零售商应用通信
        /// </summary>
        /// <param name="strInIp">IP地址。</param>
        /// <param name="strInPort">端口号。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool terminalOnLan(string strInIp, string strInPort)
        {
            // The port is passed as text, so managed code does no numeric or range check on either
            // value.
            return DLLProgram.RetailerSettingManager_terminalOnLan(
                intPtrRetailerSettingManager,
                strInIp, strInPort
            );
        }

        /// <summary>
        /// 终端设备将在USB链接下与零售商应用程序通信
        /// </summary>
        /// <param name="strInSerialPort">串口号。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool terminalOnUsb(string strInSerialPort)
        {
            // USB and UART both take a serial port name but call different native entry points.
            // The method chosen, not the port string, decides the link type.
            return DLLProgram.RetailerSettingManager_terminalOnUsb(
                intPtrRetailerSettingManager,
                strInSerialPort
            );
        }
        /// <summary>
        /// 终端设备将在串口（uart）链接下与零售商应用程序通信
        /// </summary>
        /// <param name="strInSerialPort">串口号。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool terminalOnUart(string strInSerialPort)
        {
            return DLLProgram.RetailerSettingManager_terminalOnUart(
                intPtrRetailerSettingManager,
                strInSerialPort
            );
        }

        private bool terminalOnBluetooth(string strInBtMac)
        {
            return DLLProgram.RetailerSettingManager_terminalOnBluetooth(
                intPtrRetailerSettingManager,
                strInBtMac
            );
        }

        private bool terminalTargetByType(string strInServiceType, string strInSN)
        {
            return DLLProgram.RetailerSettingManager_terminalTargetByType(
                intPtrRetailerSettingManager,
                strInServiceType,
                strInSN
            );
        }

        /// <summary>
        /// 令零售商app选择处理记忆选项策略。提供服务的终端设备将依据设置的策略响应零售商app的连接请求。
        /// </summary>
        /// <param name="strInStrategy">策略列表。
        /// allow_any_no_remember：允许响应任意请求，不记忆
        /// allow_any_have_remember：允许响应任意请求，已记忆
        /// allow_target_no_remember：允许响应目标内请求，不记忆
        /// allow_target_have_remember：允许响应目标内请求，已记忆</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool chooseRememberStrategy(string strInStrategy)
        {
            // The strategy is passed as text, with the four recognized values listed above. The
            // bool result is the only sign of whether the native side accepted it.
            return DLLProgram.RetailerSettingManager_chooseRememberStrategy(
                intPtrRetailerSettingManager,
                strInStrategy
            );
        }

        /// <summary>
        /// 清除上次记忆选项
        /// </summary>
        /// <param name="strInSN">指定终端设备对应的记忆选项</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool clearRememberOption(string strInSN)
        {
            // This overload clears remembered options for one device SN. The overloads below clear
            // them for a service type or a service category instead.
            return DLLProgram.RetailerSettingManager_clearRememberOption(
                intPtrRetailerSettingManager,
                strInSN
            );
        }


        /// <summary>
        /// Overload resolution on the argument type selects the native entry, so passing a
        /// ServiceTypes value clears by type rather than by SN.
        /// </summary>
        public bool clearRememberOption(ServiceTypes serviceType)
        {
            return DLLProgram.RetailerSettingManager_clearRememberOptionBySerivceType(
                intPtrRetailerSettingManager,
                serviceType
            );
        }

        /// <summary>
        /// Same pattern as the other clearRememberOption overloads, scoped to a ServiceCategory
        /// value.
        /// </summary>
        public bool clearRememberOption(ServiceCategory serviceCategory)
        {
            return DLLProgram.RetailerSettingManager_clearRememberOptionBySerivceCategory(
                intPtrRetailerSettingManager,
                serviceCategory
            );
        }


        /// <summary>
        /// 去添加一份白名单
        /// </summary>
        /// <param name="WhiteList">设备列表</param>
        /// <returns></returns>
        public bool addDeviceAcessList(System.Collections.Generic.List<WhiteDeviceInfo> WhiteList)
        {
#pragma warning disable IDE0049
#pragma warning disable IDE0059
            // Fixed 100-slot buffer. Only the first WhiteList.Count slots are filled, and the rest
            // keep their default values.
            WhiteDeviceInfo[] _WhiteList = new WhiteDeviceInfo[100];
#pragma warning restore IDE0059
#pragma warning restore IDE0049
            int _WhiteListCount = 0;

            // A null list throws here, before any native call. The count sent is the list's Count,
            // not the array length: a 3-item list sends the 100-slot array with a count of 3.
            _WhiteListCount = WhiteList.Count;

            for (int i = 0; i < WhiteList.Count; ++i)
            {
                _WhiteList[i] = WhiteList[i];
            }

            // The filled array and the real item count go to the native add call, and its bool is
            // returned unchanged.
            return DLLProgram.RetailerSettingManager_addDeviceAcessList2(
                intPtrRetailerSettingManager,
                _WhiteList,
                _WhiteListCount
            );
        }

        /// <summary>
        /// 去添加一份白名单
        /// </summary>
        /// <param name="WhiteList">白名单列表</param>
        /// <param name="nCount">数量</param>
        /// <returns></returns>
        public bool addDeviceAcessList(WhiteDeviceInfo[] WhiteList, int nCount)
        {
            // Passes the caller's array and count straight through. The caller must keep nCount
            // within the array's length, because nothing here checks it.
            return DLLProgram.RetailerSettingManager_addDeviceAcessList2(
                intPtrRetailerSettingManager,
                WhiteList,
                nCount
            );
        }

        /// <summary>
        /// 去获得白名单
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<WhiteDeviceInfo> getDeviceAcessList()
        {
            // Both outputs start empty, so the test after the native call sees a zero pointer and
            // a zero count if they are never set.
            IntPtr pWhiteList = IntPtr.Zero;
            int listCount = 0;

            // The native call hands back an array through pWhiteList and its length through
            // listCount. That array is later returned to RetailerSettingManager_freeDeviceList.
            bool result = DLLProgram.RetailerSettingManager_getDeviceAcessList4(
                intPtrRetailerSettingManager,
                out pWhiteList,
                ref listCount
            );

            var whiteList = new System.Collections.Generic.List<WhiteDeviceInfo>();
            // A failed call, a count of zero or less, or a null pointer all produce an empty list,
            // never null.
            if (!result || listCount <= 0 || pWhiteList == IntPtr.Zero)
            {
                return whiteList;
            }

            // Marshal.SizeOf gives the unmanaged size of the struct, which is the stride between
            // array entries. For example, with a 40-byte struct, entry 2 is read at offset 80.
            int structSize = Marshal.SizeOf<WhiteDeviceInfo>();
            for (int i = 0; i < listCount; i++)
            {
                // PtrToStructure copies each entry into a managed value, so the list stays usable
                // after the native buffer is freed.
                WhiteDeviceInfo info = Marshal.PtrToStructure<WhiteDeviceInfo>(
                    IntPtr.Add(pWhiteList, i * structSize));
                whiteList.Add(info);
            }
            // The free call has to come after the loop, because the loop reads from this buffer.
            // It receives the same pointer and count that the native getter returned.
            DLLProgram.RetailerSettingManager_freeDeviceList(
                intPtrRetailerSettingManager,
                pWhiteList,
                listCount
            );

            return whiteList;
        }

        /// <summary>
        /// 去删除白名单
        /// </summary>
        /// <param name="WhiteList">白名单列表</param>
        /// <returns></returns>
        public bool delDeviceAcessList(System.Collections.Generic.List<WhiteDeviceInfo> WhiteList)
        {
#pragma warning disable IDE0049
#pragma warning disable IDE0059
            // Mirrors the add path: a 100-slot buffer, with only the first WhiteList.Count entries
            // copied in.
            WhiteDeviceInfo[] _WhiteList = new WhiteDeviceInfo[100];
#pragma warning restore IDE0059
#pragma warning restore IDE0049
            int _WhiteListCount = 0;

            // A null list throws at this Count read, before the native delete call. The count, not
            // the buffer length, tells the native side how many entries are valid.
            _WhiteListCount = WhiteList.Count;

            for (int i = 0; i < WhiteList.Count; ++i)
            {
                _WhiteList[i] = WhiteList[i];
            }

            return DLLProgram.RetailerSettingManager_delDeviceAcessList2(
                intPtrRetailerSettingManager,
                _WhiteList,
                _WhiteListCount
            );
        }

        /// <summary>
        /// 去删除白名单
        /// </summary>
        /// <param name="WhiteList">白名单列表</param>
        /// <param name="nCount">数量</param>
        /// <returns></returns>
        public bool delDeviceAcessList(WhiteDeviceInfo[] WhiteList, int nCount)
        {
            // Array overload of the delete path. nCount must not exceed the array's length.
            return DLLProgram.RetailerSettingManager_delDeviceAcessList2(
                intPtrRetailerSettingManager,
                WhiteList,
                nCount
            );
        }

        /// <summary>
        /// Forwards the flag to the native object and returns the native result unchanged.
        /// </summary>
        public bool isShowRememrberOption(bool isShow)
        {
            return DLLProgram.RetailerSettingManager_isShowRememrberOption(
                intPtrRetailerSettingManager,
                isShow
            );
        }

        /// <summary>
        /// Like isShowRememrberOption, but for the setting option, through its own native entry.
        /// </summary>
        public bool isShowSettingOption(bool isShow)
        {
            return DLLProgram.RetailerSettingManager_isShowSettingOption(
                intPtrRetailerSettingManager,
                isShow
            );
        }
    }
}
