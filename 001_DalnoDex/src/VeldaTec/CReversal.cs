/*
 * Builds one reversal request on a native object created in the constructor. Each setter forwards
 * a single field to its own DLLProgram entry through the intPtrReversal handle, and
 * startAsyncExchange begins the exchange with a callback. Enumerated fields have two overloads,
 * one taking a text code and one taking an enum, and each calls a separate native entry.
 * List-valued fields (sale items, taxes, fees, receipt lines, phone numbers) are copied into fixed
 * 100-slot arrays and sent with the list's count. The array overloads pass the caller's array and
 * count as given. The exchange id and target SN are written into caller-supplied StringBuilder
 * buffers, and the handle is released once by Dispose or the finalizer.
 */
using System;

#pragma warning disable CA1303
#pragma warning disable CA1401
#pragma warning disable CA1822
#pragma warning disable CS1591

namespace VeldaTec
{
    /// <summary>
    /// 冲正实例类
    /// </summary>
    public class CReversal
    {
        /// <summary>
        /// Native reversal handle, passed as the first argument to every call. Dispose sets it to
        /// IntPtr.Zero after releasing it.
        /// </summary>
        public IntPtr intPtrReversal;

        /// <summary>
        /// Makes Dispose(bool) idempotent, so the native destroy runs at most once.
        /// </summary>
        private bool disposed = false;

        public CReversal()
        {
            // Each instance creates and owns exactly one native reversal object.
            intPtrReversal = DLLProgram.CreateReversal();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose keeps the finalizer from
            // repeating the release.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is ignored, because the only resource is the native handle, and it
        /// must be freed on both the explicit and the finalizer paths.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Skips the native destroy when the handle is already zero.
                if (intPtrReversal != IntPtr.Zero)
                {
                    DLLProgram.DestroyReversal(intPtrReversal);
                    // Clearing the field means later Dispose calls have nothing left to destroy.
                    intPtrReversal = IntPtr.Zero;
                }

                // Set after the release attempt, so every later Dispose returns at once.
                disposed = true;
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~CReversal()
        {
            // Finalizer path: it still frees the native object, since the GC cannot reclaim it.
            Dispose(false);
        }

        /// <summary>
        /// 销毁冲正实例对象
        /// </summary>
        public void DestroyReversal()
        {
            DLLProgram.DestroyReversal(intPtrReversal);
            intPtrReversal = IntPtr.Zero;
        }

        /// <summary>
        /// 清空或重新初始化冲正所有参数
        /// </summary>
        public void Reversal_InitParameters()
        {
            // Resets the native parameter set. Calling it before the setters starts a fresh
            // request when one instance is reused.
            DLLProgram.Reversal_InitParameters(intPtrReversal);
        }

        /// <summary>
        /// 清空冲正所有参数
        /// </summary>
        public void Reversal_DestroyParameters()
        {
            // Clears the parameters but does not touch intPtrReversal or the disposed flag, so
            // Dispose is still needed to release the handle.
            DLLProgram.Reversal_DestroyParameters(intPtrReversal);
        }

        /// <summary>
        /// 启动冲正异步交互协议
        /// </summary>
        /// <param name="func">冲正实例回调函数地址</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool startAsyncExchange(ST_Reversal_Callback_Func func)
        {
            // Starts the exchange with the fields set on this handle so far. The bool reports only
            // whether the start succeeded. Keep the delegate referenced while the native side may
            // call it, because the marshaled pointer does not keep it alive.
            return DLLProgram.Reversal_startAsyncExchange(intPtrReversal, func);
        }

        /// <summary>
        /// 获取冲正交互消息的唯一标识。
        /// </summary>
        /// <param name="strOut">输出：唯一标识：字符串长度最大为 64 字符(带结束符)</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool exchangeIdentification(System.Text.StringBuilder strOut)
        {
            // The native side writes into the builder's buffer, which is sized from its capacity.
            // Give it a capacity of at least 64, for example new StringBuilder(64), so the
            // identifier and its terminator fit.
            return DLLProgram.Reversal_exchangeIdentification(
                intPtrReversal,
                strOut
            );
        }

        /// <summary>
        /// 获取冲正消息目的的SN号。
        /// </summary>
        /// <param name="strOut">输出：目的地SN号。字符串长度最大为 64 字符(带结束符)</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool targetSN(System.Text.StringBuilder strOut)
        {
            // Same buffer rule as exchangeIdentification: the builder needs room for up to 64
            // characters including the terminator.
            return DLLProgram.Reversal_targetSN(
                intPtrReversal,
                strOut
            );
        }

        /// <summary>
        /// 配置账户类型的扩展。。
        /// </summary>
        /// <param name="strIn">输入：账户类型字符串。
        /// checking：支票
        /// savings：储蓄
        /// corporate：公司
        /// securities：证券
        /// creditCard：信用卡
        /// unknown：未知
        /// </param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool accountType(string strIn)
        {
            // Text form of the account type, which calls the ByString native entry. The string is
            // not checked here, so an unlisted value is judged only by the native return. The
            // CardAccountType3Code overload takes an enum instead.
            return DLLProgram.Reversal_accountTypeByString(
                intPtrReversal,
                strIn
            );
        }


        /// <summary>
        /// 配置附加销售数据。
        /// </summary>
        /// <param name="strInAddtlSaleData">输入：附加销售数据。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool additionalSaleData(string strInAddtlSaleData)
        {
            // Each of the three additional sale data methods calls its own native entry, so they
            // set separate values.
            return DLLProgram.Reversal_additionalSaleData(
                intPtrReversal,
                strInAddtlSaleData
            );
        }

        /// <summary>
        /// 配置附加销售数据1。
        /// </summary>
        /// <param name="strInAddtlSaleData">输入：附加销售数据。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool additionalSaleData1(string strInAddtlSaleData)
        {
            // Second additional sale data value, sent through its own native entry independently
            // of the other two.
            return DLLProgram.Reversal_additionalSaleData1(
                intPtrReversal,
                strInAddtlSaleData
            );
        }

        /// <summary>
        /// 配置附加销售数据2。
        /// </summary>
        /// <param name="strInAddtlSaleData">输入：附加销售数据。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool additionalSaleData2(string strInAddtlSaleData)
        {
            // Third additional sale data value, with the same pass-through behavior.
            return DLLProgram.Reversal_additionalSaleData2(
                intPtrReversal,
                strInAddtlSaleData
            );
        }

        /// <summary>
        /// 配置地址详细行信息。
        /// </summary>
        /// <param name="strIn">输入：地址详细行信息</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool addressLine(string strIn)
        {
            // Text is forwarded as given, with no length or format check in managed code.
            return DLLProgram.Reversal_addressLine(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置卡品牌信息。
        /// </summary>
        /// <param name="strIn">输入：卡品牌信息</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool cardBrand(string strIn)
        {
            // Forwarded unchanged. The bool is the native result.
            return DLLProgram.Reversal_cardBrand(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置卡数据输入模式。
        /// </summary>
        /// <param name="strIn">输入：卡数据输入模式。
        /// cmd：命令
        /// ftor：工厂
        /// mail：邮箱
        /// mant：手动
        /// magn:磁条
        /// phon：手机
        /// wlnk：无链接
        /// othe：其他
        /// unkn：未知
        /// </param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool cardDataEntryMode(string strIn)
        {
            // Text form of the entry mode, using the codes listed above. The CardDataReadingCode
            // overload calls a different native entry for the same setting.
            return DLLProgram.Reversal_cardDataEntryModeByString(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置后退款金额 (此参数只有卡支付服务器返回后才意义)。
        /// </summary>
        /// <param name="strIn">输入：后退款金额。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool cashback(string strIn)
        {
            // Amounts are passed as text, so nothing here parses, rounds or validates them. Their
            // accepted format is decided natively. The same holds for gratuity, requestedAmount,
            // reversedAmount, cumulativeAmount and totalAmount.
            return DLLProgram.Reversal_cashback(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置收银员身份。
        /// </summary>
        /// <param name="strIn">输入：收银员身份。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool cashierIdentification(string strIn)
        {
            // Forwarded as given to the cashier identification entry of this reversal.
            return DLLProgram.Reversal_cashierIdentification(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置货币类型。
        /// </summary>
        /// <param name="strIn">输入：货币类型。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool currency(string strIn)
        {
            // Text currency code via the ByString entry. The ISO4217ActiveCurrency overload passes
            // an enum value instead.
            return DLLProgram.Reversal_currencyByString(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置cvv2
        /// </summary>
        /// <param name="strIn">输入：cvv2。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool cvv2(string strIn)
        {
            // Forwarded unchanged to the native entry.
            return DLLProgram.Reversal_cvv2(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置邮箱详细信息。
        /// </summary>
        /// <param name="strIn">输入：邮箱详细信息。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool emailAddress(string strIn)
        {
            // Text is forwarded as given.
            return DLLProgram.Reversal_emailAddress(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置过期时间信息。
        /// </summary>
        /// <param name="strIn">输入：过期时间信息。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool expiryDate(string strIn)
        {
            // Expiry text is sent as given. Its format is whatever the native side accepts.
            return DLLProgram.Reversal_expiryDate(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置是否强制联网
        /// </summary>
        /// <param name="bInFlag">输入：true：强制联网,false：非强制联网。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool forceOnlineFlag(bool bInFlag)
        {
            // The managed bool is forwarded as is. Marshaling follows the P/Invoke declaration in
            // DLLProgram.
            return DLLProgram.Reversal_forceOnlineFlag(
                intPtrReversal,
                bInFlag
            );
        }

        /// <summary>
        /// 配置给相关人才红利金额(比如司机或搬运工等)
        /// </summary>
        /// <param name="strIn">输入：金额。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool gratuity(string strIn)
        {
            // Amount text, handled like the other amount setters with no managed parsing.
            return DLLProgram.Reversal_gratuity(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置发票
        /// </summary>
        /// <param name="strIn">输入：发票号。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool invoiceNumber(string strIn)
        {
            // Invoice number text, forwarded unchanged.
            return DLLProgram.Reversal_invoiceNumber(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置隐藏的账户ID(457875XXXXXX6896)。
        /// </summary>
        /// <param name="strIn">输入：隐藏的账户ID。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool maskedPAN(string strIn)
        {
            // The masked form is set separately from the full PAN set through pan, and each uses
            // its own native entry.
            return DLLProgram.Reversal_maskedPAN(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置交易加盟店分类码。
        /// </summary>
        /// <param name="strIn">输入：交易加盟店分类码。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool merchantCategoryCode(string strIn)
        {
            // Code text is forwarded without any managed length check.
            return DLLProgram.Reversal_merchantCategoryCode(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置商家账户唯一标识。
        /// </summary>
        /// <param name="strIn">输入：商家账户唯一标识。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool merchantIdentification(string strIn)
        {
            // Forwarded to the merchant identification entry. merchantIdentificationName sets the
            // name separately.
            return DLLProgram.Reversal_merchantIdentification(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置商家账户名称。
        /// </summary>
        /// <param name="strIn">输入：商家账户名称。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool merchantIdentificationName(string strIn)
        {
            // Name text, kept separate from the merchant identifier.
            return DLLProgram.Reversal_merchantIdentificationName(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置原始交易的授权码。
        /// </summary>
        /// <param name="strIn">输入：原始交易的授权码。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool orgAuthorisationCode(string strIn)
        {
            // The org-prefixed methods describe the original transaction being reversed. They are
            // separate from current-transaction values such as poiIdentificationId and
            // transactionReference.
            return DLLProgram.Reversal_orgAuthorisationCode(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置原始交易的授权机构的ID
        /// </summary>
        /// <param name="strIn">输入：原始交易的授权机构的ID。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool orgAuthorisationIdentification(string strIn)
        {
            // Original-transaction authoriser id, forwarded unchanged.
            return DLLProgram.Reversal_orgAuthorisationIdentification(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置原始交易证书ID。
        /// </summary>
        /// <param name="strIn">输入：原始交易证书ID。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool orgIssuerReferenceData(string strIn)
        {
            // Original-transaction issuer reference, forwarded unchanged.
            return DLLProgram.Reversal_orgIssuerReferenceData(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置原始交易的POI设备的ID。
        /// </summary>
        /// <param name="strIn">输入：原始交易的POI设备ID。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool orgPoiIdentificationId(string strIn)
        {
            // Original POI id. poiIdentificationId sets the current POI id separately.
            return DLLProgram.Reversal_orgPoiIdentificationId(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置原始POI交易号。
        /// </summary>
        /// <param name="strIn">输入：原始POI交易号。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool orgPoiTransactionIdentification(string strIn)
        {
            // Original POI transaction id, forwarded unchanged.
            return DLLProgram.Reversal_orgPoiTransactionIdentification(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置配置原始交易日期时间信息。
        /// </summary>
        /// <param name="strIn">输入：原始交易日期时间信息。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool orgTransactionDateTime(string strIn)
        {
            // Date-time text is sent as given, with no managed parsing.
            return DLLProgram.Reversal_orgTransactionDateTime(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置原始交易参考号。
        /// </summary>
        /// <param name="strIn">输入：原始交易参考号。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool orgTransactionReference(string strIn)
        {
            // Original transaction reference, separate from transactionReference.
            return DLLProgram.Reversal_orgTransactionReference(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置原始交易唯一标识
        /// </summary>
        /// <param name="strIn">输入：原始交易唯一标识。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool orgExchangeIdentification(string strIn)
        {
            // Original exchange id text, separate from the id exchangeIdentification reads back.
            return DLLProgram.Reversal_orgExchangeIdentification(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 导致这个操作到其它系统而被当作万用账户，个人账户授权号码，或企业发行的总策划书等用于 反向冲正。该账户必须完全雕刻，通常是不可能检索的标记卡片或直接键。
        /// </summary>
        /// <param name="strIn">输入：账户ID。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool pan(string strIn)
        {
            // Full account number text, forwarded unchanged.
            return DLLProgram.Reversal_pan(
                intPtrReversal,
                strIn
            );
        }
        /// <summary>
        /// 配置冲正过程中是否部分冲正。
        /// </summary>
        /// <param name="bInFlag">输入：true：是,false：否。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool partialApproval(bool bInFlag)
        {
            // partialApproval and isFullReversal are separate native settings. No managed code
            // keeps them consistent with each other.
            return DLLProgram.Reversal_partialApproval(
                intPtrReversal,
                bInFlag
            );
        }

        /// <summary>
        /// 配置POI设备的ID。
        /// </summary>
        /// <param name="strIn">输入：POI设备的ID。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool poiIdentificationId(string strIn)
        {
            // Current POI device id, separate from orgPoiIdentificationId.
            return DLLProgram.Reversal_poiIdentificationId(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置邮政编码。
        /// </summary>
        /// <param name="strIn">输入：邮政编码。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool postCode(string strIn)
        {
            // Forwarded unchanged.
            return DLLProgram.Reversal_postCode(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置请求金额，通常表示金额不含小费。
        /// </summary>
        /// <param name="strIn">输入：请求金额。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool requestedAmount(string strIn)
        {
            // Amount text forwarded unchanged, independent of totalAmount and reversedAmount.
            return DLLProgram.Reversal_requestedAmount(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置是否需要数字签名。
        /// </summary>
        /// <param name="bInFlag">输入：true：需要,false：不需要。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool requiredESignFlag(bool bInFlag)
        {
            // Flag forwarded unchanged.
            return DLLProgram.Reversal_requiredESignFlag(
                intPtrReversal,
                bInFlag
            );
        }

        /// <summary>
        /// 配置是否后台执行冲正。
        /// </summary>
        /// <param name="bInFlag">输入：true：后台执行,false：前台执行。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool runInBackground(bool bInFlag)
        {
            // Flag forwarded unchanged.
            return DLLProgram.Reversal_runInBackground(
                intPtrReversal,
                bInFlag
            );
        }

        /// <summary>
        /// 配置冲正点单是否为完全冲正。
        /// </summary>
        /// <param name="bInFlag">输入：true：完全冲正,false：部分冲正。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool isFullReversal(bool bInFlag)
        {
            // Stored independently of partialApproval.
            return DLLProgram.Reversal_isFullReversal(
                intPtrReversal,
                bInFlag
            );
        }

        /// <summary>
        /// 配置冲正原因。
        /// </summary>
        /// <param name="strIn">输入：冲正原因。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool reversalReason(string strIn)
        {
            // Reason text, forwarded unchanged.
            return DLLProgram.Reversal_reversalReason(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置冲正金额。
        /// </summary>
        /// <param name="strIn">输入：冲正金额。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool reversedAmount(string strIn)
        {
            // Amount text, set independently of requestedAmount and totalAmount.
            return DLLProgram.Reversal_reversedAmount(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置量。定义了已填充的金额字段。不是所有的交易类型要求 填充这个字段。
        /// </summary>
        /// <param name="strIn">输入：量。定义了已填充的金额字段。不是所有的交易类型要求 填充这个字段。
        /// Authorised：授权
        /// Cumulative：累计
        /// OriginalAmount：原始金额
        /// RequestedAmount：请求金额
        /// Total：总计
        /// </param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool amountQualifier(string strIn)
        {
            // Text form, using the values listed above. The TypeOfAmount8Code overload calls a
            // separate native entry.
            return DLLProgram.Reversal_amountQualifierByString(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置累计的金额。
        /// </summary>
        /// <param name="strIn">输入：累计的金额。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool cumulativeAmount(string strIn)
        {
            // Amount text, forwarded unchanged.
            return DLLProgram.Reversal_cumulativeAmount(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置表示令牌持有人账户信息的标识。
        /// </summary>
        /// <param name="strIn">输入：账户信息的标识。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool tokenIdentification(string strIn)
        {
            // Token text, forwarded unchanged.
            return DLLProgram.Reversal_tokenIdentification(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置交易的总金额。
        /// </summary>
        /// <param name="strIn">输入：交易的的总金额。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool totalAmount(string strIn)
        {
            // Amount text. Nothing here checks it against the other amount fields.
            return DLLProgram.Reversal_totalAmount(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置磁道1。
        /// </summary>
        /// <param name="strIn">输入：磁道1。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool track1(string strIn)
        {
            // Each of the three track setters calls its own native entry, so each track is set
            // separately.
            return DLLProgram.Reversal_track1(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置磁道2。
        /// </summary>
        /// <param name="strIn">输入：磁道2。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool track2(string strIn)
        {
            // Second track value, set through its own entry.
            return DLLProgram.Reversal_track2(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置磁道3。
        /// </summary>
        /// <param name="strIn">输入：磁道3。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool track3(string strIn)
        {
            // Third track value, set through its own entry.
            return DLLProgram.Reversal_track3(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置交易唯一标识。
        /// </summary>
        /// <param name="strIn">输入：交易唯一标识。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool transactionReference(string strIn)
        {
            // Current transaction reference, distinct from orgTransactionReference.
            return DLLProgram.Reversal_transactionReference(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置交易类型。
        /// </summary>
        /// <param name="strIn">输入：交易类型。
        /// Authorisation：授权
        /// Balance：余额
        /// LoyaltyTransaction：忠诚度交易
        /// MerchantToCardPaymentReversal：商户到卡支付冲正
        /// Payment：支付
        /// Reversal：反转
        /// StatusRequest：状态请求
        /// </param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool transactionType(string strIn)
        {
            // Text form of the transaction type via the ByString entry. The TransactionType
            // overload takes an enum.
            return DLLProgram.Reversal_transactionTypeByString(
                intPtrReversal,
                strIn
            );
        }

        /// <summary>
        /// 配置销售项。
        /// </summary>
        /// <param name="SaleItems">销售项列表</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool addSaleItem(System.Collections.Generic.List<RetailerSaleItem> SaleItems)
        {
#pragma warning disable IDE0049
#pragma warning disable IDE0059
            // Fixed 100-slot buffer. Only the first SaleItems.Count slots are filled, and the rest
            // keep default values.
            RetailerSaleItem[] _SaleItems = new RetailerSaleItem[100];
#pragma warning restore IDE0059
#pragma warning restore IDE0049
            int _SaleItemsCount = 0;

            // A null list throws here, before any native call. The count sent is the list's Count,
            // so 2 items means a count of 2 alongside the 100-slot array.
            _SaleItemsCount = SaleItems.Count;

            for (int i = 0; i < SaleItems.Count; ++i)
            {
                _SaleItems[i] = SaleItems[i];
            }

            // Sends the buffer and the real item count in one native call.
            return DLLProgram.Reversal_addSaleItem(
                intPtrReversal,
                _SaleItems,
                _SaleItemsCount
            );
        }

        /// <summary>
        /// 配置增值税信息
        /// </summary>
        /// <param name="taxList">销售税列表</param>
        /// <returns></returns>
        public bool valueAddedTax(System.Collections.Generic.List<DetailedAmount> taxList)
        {
#pragma warning disable IDE0049
#pragma warning disable IDE0059
            // Same copy pattern as addSaleItem, with a 100-slot DetailedAmount buffer filled up to
            // taxList.Count.
            DetailedAmount[] _taxList = new DetailedAmount[100];
#pragma warning restore IDE0059
#pragma warning restore IDE0049
            int _taxListCount = 0;

            // A null taxList throws here. The count tells the native call how many leading slots
            // are valid.
            _taxListCount = taxList.Count;

            for (int i = 0; i < taxList.Count; ++i)
            {
                _taxList[i] = taxList[i];
            }

            // Tax entries go to the value-added tax entry, while fees use a separate entry with
            // the same element type.
            return DLLProgram.Reversal_valueAddedTax(
                intPtrReversal,
                _taxList,
                _taxListCount
            );
        }

        /// <summary>
        /// terminal提供服务费信息
        /// </summary>
        /// <param name="fees">服务费列表</param>
        /// <returns></returns>
        public bool fees(System.Collections.Generic.List<DetailedAmount> fees)
        {
#pragma warning disable IDE0049
#pragma warning disable IDE0059
            // Same buffer pattern for fees, filled up to fees.Count.
            DetailedAmount[] _fees = new DetailedAmount[100];
#pragma warning restore IDE0059
#pragma warning restore IDE0049
            int _feesCount = 0;

            // A null fees list throws at this read, before the native call.
            _feesCount = fees.Count;

            for (int i = 0; i < fees.Count; ++i)
            {
                _fees[i] = fees[i];
            }

            return DLLProgram.Reversal_fees(
                intPtrReversal,
                _fees,
                _feesCount
            );
        }

        /// <summary>
        /// 配置terminal设备打印相关信息
        /// </summary>
        /// <param name="receiptConstruct">设备打印相关信息列表</param>
        /// <returns></returns>
        public bool receiptConstruct(System.Collections.Generic.List<MsgDisplayCapabilities> receiptConstruct)
        {
#pragma warning disable IDE0049
#pragma warning disable IDE0059
            // Same buffer pattern for receipt entries, filled up to receiptConstruct.Count.
            MsgDisplayCapabilities[] _receiptConstruct = new MsgDisplayCapabilities[100];
#pragma warning restore IDE0059
#pragma warning restore IDE0049
            int _receiptConstructCount = 0;

            // A null list throws here. Only the list's Count is sent as the entry count.
            _receiptConstructCount = receiptConstruct.Count;

            for (int i = 0; i < receiptConstruct.Count; ++i)
            {
                _receiptConstruct[i] = receiptConstruct[i];
            }

            return DLLProgram.Reversal_receiptConstruct(
                intPtrReversal,
                _receiptConstruct,
                _receiptConstructCount
            );
        }

        /// <summary>
        /// terminal 指定来电话显号码做为交易参考。
        /// </summary>
        /// <param name="mPhoneNo">来电号码列表</param>
        /// <returns></returns>
        public bool mobilePhone(System.Collections.Generic.List<mobilePhoneNumber> mPhoneNo)
        {
#pragma warning disable IDE0049
#pragma warning disable IDE0059
            // Same buffer pattern for phone numbers, filled up to mPhoneNo.Count.
            mobilePhoneNumber[] _mPhoneNo = new mobilePhoneNumber[100];
#pragma warning restore IDE0059
#pragma warning restore IDE0049
            int _mPhoneNoCount = 0;

            // A null list throws here, before the native call is reached.
            _mPhoneNoCount = mPhoneNo.Count;

            for (int i = 0; i < mPhoneNo.Count; ++i)
            {
                _mPhoneNo[i] = mPhoneNo[i];
            }

            return DLLProgram.Reversal_mobilePhone(
                intPtrReversal,
                _mPhoneNo,
                _mPhoneNoCount
            );
        }

        /// <summary>
        /// 配置销售项。
        /// </summary>
        /// <param name="SaleItems">销售项列表</param>
        /// <param name="nCount">销售数量</param>
        /// <returns></returns>
        public bool addSaleItem(RetailerSaleItem[] SaleItems, int nCount)
        {
            // Array overload with no copying. The caller must keep nCount within the array length,
            // because it is not checked here.
            return DLLProgram.Reversal_addSaleItem(
                intPtrReversal,
                SaleItems,
                nCount
            );
        }

        /// <summary>
        /// 配置增值税信息
        /// </summary>
        /// <param name="taxList">销售税列表</param>
        /// <param name="nCount">销售税数量</param>
        /// <returns></returns>
        public bool valueAddedTax(DetailedAmount[] taxList, int nCount)
        {
            // Passes the caller's array and count straight through.
            return DLLProgram.Reversal_valueAddedTax(
                intPtrReversal,
                taxList,
                nCount
            );
        }

        /// <summary>
        /// terminal提供服务费信息
        /// </summary>
        /// <param name="fees">服务费列表</param>
        /// <param name="nCount">服务费数量</param>
        /// <returns></returns>
        public bool fees(DetailedAmount[] fees, int nCount)
        {
            // Passes the caller's array and count straight through.
            return DLLProgram.Reversal_fees(
                intPtrReversal,
                fees,
                nCount
            );
        }

        /// <summary>
        /// 配置terminal设备打印相关信息
        /// </summary>
        /// <param name="receiptConstruct">设备打印相关信息列表</param>
        /// <param name="nCount">打印相关信息数量</param>
        /// <returns></returns>
        public bool receiptConstruct(MsgDisplayCapabilities[] receiptConstruct, int nCount)
        {
            // Passes the caller's array and count straight through.
            return DLLProgram.Reversal_receiptConstruct(
                intPtrReversal,
                receiptConstruct,
                nCount
            );
        }

        /// <summary>
        /// terminal 指定来电话显号码做为交易参考。
        /// </summary>
        /// <param name="mPhoneNo">来电号码列表</param>
        /// <param name="nCount">来电号码数量</param>
        /// <returns></returns>
        public bool mobilePhone(mobilePhoneNumber[] mPhoneNo, int nCount)
        {
            // Passes the caller's array and count straight through.
            return DLLProgram.Reversal_mobilePhone(
                intPtrReversal,
                mPhoneNo,
                nCount
            );
        }

        /// <summary>
        /// 配置货币类型。
        /// </summary>
        /// <param name="Ccy">货币类型</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool currency(
            ISO4217ActiveCurrency Ccy
        )
        {
            // Enum form of currency. It sets the same setting as the string overload, but through
            // a separate native entry.
            return DLLProgram.Reversal_currency(intPtrReversal, Ccy);
        }


        /// <summary>
        /// 配置账户类型。
        /// </summary>
        /// <param name="AcctTp">账户类型</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool accountType(
            CardAccountType3Code AcctTp
        )
        {
            // Enum form of the account type, the counterpart of the string overload.
            return DLLProgram.Reversal_accountType(intPtrReversal, AcctTp);
        }

        /// <summary>
        /// 配置交易类型。
        /// </summary>
        /// <param name="TxTp">交易类型</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool transactionType(
            TransactionType TxTp
        )
        {
            // Enum form of the transaction type.
            return DLLProgram.Reversal_transactionType(intPtrReversal, TxTp);
        }

        /// <summary>
        /// 配置量。定义了已填充的金额字段。不是所有的交易类型要求 填充这个字段。
        /// </summary>
        /// <param name="AmtQlfr">量</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool amountQualifier(
            TypeOfAmount8Code AmtQlfr
        )
        {
            // Enum form of the amount qualifier.
            return DLLProgram.Reversal_amountQualifier(intPtrReversal, AmtQlfr);
        }

        /// <summary>
        /// 配置对账类型。
        /// </summary>
        /// <param name="reconciliationType">对账类型</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool reconciliationType(
            ReconciliationType1Code reconciliationType
        )
        {
            // Enum form of the reconciliation type. The string overload accepts the codes listed
            // for it.
            return DLLProgram.Reversal_reconciliationType(intPtrReversal, reconciliationType);
        }

        /// <summary>
        /// 配置卡数据输入模式。
        /// </summary>
        /// <param name="cardDataEntryMode">卡数据输入模式</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool cardDataEntryMode(
            CardDataReadingCode cardDataEntryMode
        )
        {
            // Enum form of the card data entry mode.
            return DLLProgram.Reversal_cardDataEntryMode(intPtrReversal, cardDataEntryMode);
        }

        /// <summary>
        /// 配置尝试上下文。
        /// </summary>
        /// <param name="attendanceContext">尝试上下文</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool attendanceContext(
            AttendanceContextCode attendanceContext
        )
        {
            // Enum form of the attendance context.
            return DLLProgram.Reversal_attendanceContext(intPtrReversal, attendanceContext);
        }

        /// <summary>
        /// 配置尝试上下文。
        /// </summary>
        /// <param name="strIn">输入：尝试上下文：
        /// IfItem：不可预见付款
        /// Other：其他
        /// Periodical：周期
        /// PreAuth：预授权
        /// Recurring：反复出现
        /// Retry：重试
        /// Shipment：运输
        /// Standing：长期
        /// Unscheduled：不定期
        /// </param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool attendanceContext(string strIn)
        {
            // Text form via the ByString entry, using the values listed above.
            return DLLProgram.Reversal_attendanceContextByString(
                intPtrReversal,
                strIn);
        }

        /// <summary>
        /// 配置获取管理密码的条件。
        /// </summary>
        /// <param name="strIn">输入：获取管理密码的条件。</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool acquireManagerPwd(string strIn)
        {
            // Condition text, forwarded unchanged.
            return DLLProgram.Reversal_acquireManagerPwd(
                intPtrReversal, strIn);
        }

        /// <summary>
        /// 配置令零售商app一次性请求打折或积分服务。
        /// </summary>
        /// <param name="strIn">输入：打折或积分服务ID：
        /// discount_basic：基本折扣；
        /// discount_premium：额外折扣；
        /// rewardpoints_basic：基本积分；
        /// rewardpoints_compose：复合积分；
        /// </param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool additionalService(string strIn)
        {
            // Service id text, using the ids listed above, forwarded unchanged.
            return DLLProgram.Reversal_additionalService(
                intPtrReversal, strIn);
        }

        /// <summary>
        /// 配置账户参考。
        /// </summary>
        /// <param name="strIn">输入：账户参考</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool accountReference(string strIn)
        {
            // Forwarded unchanged.
            return DLLProgram.Reversal_accountReference(
                intPtrReversal, strIn);
        }

        /// <summary>
        /// 配置对账类型。
        /// </summary>
        /// <param name="strIn">输入：对账类型：
        /// no_reconciliation：不对账；
        /// must_reconciliation_after_target:交易完成后必须进行对账；
        /// request_reconciliation_after_target：交易完成后请求对账；
        /// default：默认对账；
        /// </param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool reconciliationType(string strIn)
        {
            // Text form via the ByString entry, using the codes listed above.
            return DLLProgram.Reversal_reconciliationTypeByString(
                intPtrReversal, strIn);
        }

        /// <summary>
        /// 配置应答者唯一标识。
        /// </summary>
        /// <param name="strIn">输入：应答者唯一标识</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool acquirerIdentification(string strIn)
        {
            // Forwarded unchanged.
            return DLLProgram.Reversal_acquirerIdentification(
                intPtrReversal, strIn);
        }

        /// <summary>
        /// 配置POI对账标识。
        /// </summary>
        /// <param name="strIn">输入：POI对账标识</param>
        /// <returns>函数执行结果。TRUE：完成指定；FALSE：执行失败。</returns>
        public bool poiReconciliationIdentification(string strIn)
        {
            // Forwarded unchanged.
            return DLLProgram.Reversal_poiReconciliationIdentification(
                intPtrReversal, strIn);
        }

        /// <summary>
        /// 设置会话终端设备，交互协议将在指定SN列表中选择具体设备进行协议交互。
        /// </summary>
        /// <param name="strInSn">输入：设备SN列表。</param>
        /// <returns></returns>
        public bool terminal(string strInSn)
        {
            // Selects the devices for this reversal on its own handle, separately from any
            // retailer-setting manager.
            return DLLProgram.Reversal_terminal(
                intPtrReversal, strInSn);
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
            return DLLProgram.Reversal_serviceIdSNDestination(
                intPtrReversal,
                strInServiceId,
                strInSn
            );
        }

        /// <summary>
        /// This overload names only a service id, with no device, and calls a separate native
        /// entry.
        /// </summary>
        public bool serviceDestination(string strInServiceId)
        {
            return DLLProgram.Reversal_serviceDestination(
                intPtrReversal,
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
            // The port is text, so no numeric check happens here.
            return DLLProgram.Reversal_terminalOnLan(
                intPtrReversal,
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
            // USB and UART both take a port name but call different native entries, so the method
            // chosen selects the link type.
            return DLLProgram.Reversal_terminalOnUsb(
                intPtrReversal,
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
            return DLLProgram.Reversal_terminalOnUart(
                intPtrReversal,
                strInSerialPort
            );
        }

        private bool terminalOnBluetooth(string strInBtMac)
        {
            return DLLProgram.Reversal_terminalOnBluetooth(
                intPtrReversal,
                strInBtMac
            );
        }
    }
}
