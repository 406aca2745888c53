/*
 * Keeps one native pre-authorisation-completion handle for the life of the object. The constructor
 * gets the handle from DLLProgram, every public method passes that handle and its arguments to a
 * matching DLLProgram entry, and Dispose or the finalizer releases it. The handle field is the
 * only state the class holds; it stores no parameter values of its own. Callers construct the
 * object, call PreAuthCompletion_InitParameters, set fields and one way of reaching the terminal,
 * and then call startAsyncExchange. Setters that take a List copy it into a fixed 100-slot array
 * before the native call; the array overloads pass the caller's array through unchanged.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace VeldaTec
{
    /// <summary>
    ///    预授权完成调用类.
    /// </summary>
    public class CPreAuthCompletion
    {
        /// <summary>
        ///    预授权完成交易句柄.
        /// </summary>
        public IntPtr intPtrPreAuthCompletion;

        /// <summary>
        /// Set once the handle has been released, so a later Dispose call, explicit or from the
        /// finalizer, does nothing.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        ///    构造函数.
        /// </summary>
        public CPreAuthCompletion()
        {
            // 创建预授权完成句柄
            intPtrPreAuthCompletion = DLLProgram.CreatePreAuthCompletion();
        }

        /// <summary>
        ///    释放资源.
        /// </summary>
        public void Dispose()
        {
            // Releases the native handle now instead of waiting for garbage collection to reach
            // the object.
            Dispose(true);
            // Takes the object off the finalizer queue; after an explicit Dispose the handle is
            // already zero, so the finalizer would have nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///    进行释放资源处理.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Guards against a second release: calling Dispose twice, or Dispose followed by the
            // finalizer, reaches the native destroy call from this method at most once.
            if (!disposed)
            {
                // A zero handle, for example when creation returned IntPtr.Zero, is never passed
                // to the destroy call.
                if (intPtrPreAuthCompletion != IntPtr.Zero)
                {
                    DLLProgram.DestroyPreAuthCompletion(intPtrPreAuthCompletion);
                    // After disposal the field holds IntPtr.Zero, so any setter called later
                    // passes zero rather than the released pointer.
                    intPtrPreAuthCompletion = IntPtr.Zero;
                }

                disposed = true;
            }
        }

        /// <summary>
        ///    析构函数.
        /// </summary>
        ~CPreAuthCompletion()
        {
            // Runs only if Dispose was never called, because Dispose suppresses finalization; the
            // native handle is still released on this path.
            Dispose(false);
        }

        /// <summary>
        ///    手动释放预授权完成交易句柄(建议使用Dispose).
        /// </summary>
        public void DestroyPreAuthCompletion()
        {
            DLLProgram.DestroyPreAuthCompletion(intPtrPreAuthCompletion);
            intPtrPreAuthCompletion = IntPtr.Zero;
            disposed = true;
        }

        /// <summary>
        ///    初始化预授权完成交易参数(应在其他参数设置前调用).
        /// </summary>
        public void PreAuthCompletion_InitParameters()
        {
            // Nothing in this class enforces calling this first. A setter called before it goes
            // straight to the native side with the same handle.
            DLLProgram.PreAuthCompletion_InitParameters(intPtrPreAuthCompletion);
        }

        /// <summary>
        ///    销毁预授权完成交易参数.
        /// </summary>
        public void PreAuthCompletion_DestroyParameters()
        {
            // Acts on the parameters attached to the handle; the handle itself stays alive until
            // Dispose or the finalizer.
            DLLProgram.PreAuthCompletion_DestroyParameters(intPtrPreAuthCompletion);
        }

        /// <summary>
        ///    开始异步交易,结果通过回调函数返回.
        /// </summary>
        /// <param name="func">回调函数指针.</param>
        public bool startAsyncExchange(ST_PreAuthCompletion_Callback_Func func)
        {
            // Returns the native start call's bool unchanged. The class keeps no copy of the
            // fields set earlier, so everything must be set on the handle before this call.
            return DLLProgram.PreAuthCompletion_startAsyncExchange(intPtrPreAuthCompletion, func);
        }

        /// <summary>
        ///    通过句柄获取Exchange的类型和Version信息.
        /// </summary>
        /// <param name="strOut">Exchange的类型和Version信息.</param>
        public bool exchangeIdentification(StringBuilder strOut)
        {
            // The caller creates the StringBuilder and chooses its size; this method only forwards
            // it, and after the call the builder holds whatever the native side wrote.
            return DLLProgram.PreAuthCompletion_exchangeIdentification(intPtrPreAuthCompletion, strOut);
        }

        /// <summary>
        ///    获取目标设备序列号(返回模块产品序列号或设备序列号,在某些异常场景下可能返回空值).
        /// </summary>
        /// <param name="strOut">目标设备序列号.</param>
        public bool targetSN(StringBuilder strOut)
        {
            // Uses the same output-buffer pattern as exchangeIdentification. Because the summary
            // says the value can come back empty, check the builder's length as well as the bool.
            return DLLProgram.PreAuthCompletion_targetSN(intPtrPreAuthCompletion, strOut);
        }

        /// <summary>
        ///    账户类型.
        /// </summary>
        /// <param name="strIn">账户类型.</param>
        public bool accountType(String strIn)
        {
            // This string form calls accountTypeByString; the CardAccountType3Code overload
            // further down calls a different native entry.
            return DLLProgram.PreAuthCompletion_accountTypeByString(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    附加信息.
        /// </summary>
        /// <param name="strInAddtlSaleData">附加信息.</param>
        public bool additionalSaleData(String strInAddtlSaleData)
        {
            // Each of the three additional-sale-data setters has its own native entry, so a value
            // passed here never goes through additionalSaleData1 or additionalSaleData2.
            return DLLProgram.PreAuthCompletion_additionalSaleData(intPtrPreAuthCompletion, strInAddtlSaleData);
        }

        /// <summary>
        ///    附加信息1.
        /// </summary>
        /// <param name="strInAddtlSaleData">附加信息1.</param>
        public bool additionalSaleData1(String strInAddtlSaleData)
        {
            return DLLProgram.PreAuthCompletion_additionalSaleData1(intPtrPreAuthCompletion, strInAddtlSaleData);
        }

        /// <summary>
        ///    附加信息2.
        /// </summary>
        /// <param name="strInAddtlSaleData">附加信息2.</param>
        public bool additionalSaleData2(String strInAddtlSaleData)
        {
            return DLLProgram.PreAuthCompletion_additionalSaleData2(intPtrPreAuthCompletion, strInAddtlSaleData);
        }

        /// <summary>
        ///    账户的地址信息.
        /// </summary>
        /// <param name="strIn">账户的地址信息.</param>
        public bool addressLine(String strIn)
        {
            // Forwarded unchanged; the format of the address is not checked on the managed side.
            return DLLProgram.PreAuthCompletion_addressLine(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    卡品牌.
        /// </summary>
        /// <param name="strIn">卡品牌.</param>
        public bool cardBrand(String strIn)
        {
            return DLLProgram.PreAuthCompletion_cardBrand(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    卡数据输入模式.
        /// </summary>
        /// <param name="strIn">卡数据输入模式.</param>
        public bool cardDataEntryMode(String strIn)
        {
            // This text form calls the ByString native entry; the CardDataReadingCode overload
            // below uses the typed entry.
            return DLLProgram.PreAuthCompletion_cardDataEntryModeByString(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    交易金额附加的现金消费金额.
        /// </summary>
        /// <param name="strIn">交易金额附加的现金消费金额.</param>
        public bool cashback(String strIn)
        {
            // Amounts travel as strings, so no numeric parsing, rounding or range check happens in
            // managed code. The text must already be in a format the native side accepts.
            return DLLProgram.PreAuthCompletion_cashback(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    设置收银员编号.
        /// </summary>
        /// <param name="strIn">收银员编号.</param>
        public bool cashierIdentification(String strIn)
        {
            // Forwarded as given. CPrint has its own cashierIdentification, which is set on its
            // own handle, separate from this one.
            return DLLProgram.PreAuthCompletion_cashierIdentification(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    ISO 4217代码, 参见附录 ActiveCurrencyCode章节,例如，CNY代表人民币.
        /// </summary>
        /// <param name="strIn">ISO 4217代码.</param>
        public bool currency(String strIn)
        {
            // The alphabetic code goes to the ByString native entry; the ISO4217ActiveCurrency
            // overload sends the enum value through a separate typed entry.
            return DLLProgram.PreAuthCompletion_currencyByString(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    信用卡的安全代码.
        /// </summary>
        /// <param name="strIn">信用卡的安全代码.</param>
        public bool cvv2(String strIn)
        {
            // Passed unchanged, with no length or digit check.
            return DLLProgram.PreAuthCompletion_cvv2(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    用户的邮箱地址.
        /// </summary>
        /// <param name="strIn">用户的邮箱地址.</param>
        public bool emailAddress(String strIn)
        {
            return DLLProgram.PreAuthCompletion_emailAddress(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    信用卡到期日YYMM.
        /// </summary>
        /// <param name="strIn">信用卡到期日.</param>
        public bool expiryDate(String strIn)
        {
            // The format is not checked here, so the caller must build the four-character YYMM
            // text.
            return DLLProgram.PreAuthCompletion_expiryDate(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    是否强制联机.
        /// </summary>
        /// <param name="bInFlag">是否强制联机.</param>
        public bool forceOnlineFlag(bool bInFlag)
        {
            // Boolean flags go straight through. Because the class stores no default, skipping
            // this call leaves whatever value the native parameters already hold.
            return DLLProgram.PreAuthCompletion_forceOnlineFlag(intPtrPreAuthCompletion, bInFlag);
        }

        /// <summary>
        ///    交易金额附加的服务费金额.
        /// </summary>
        /// <param name="strIn">交易金额附加的服务费金额.</param>
        public bool gratuity(String strIn)
        {
            // Like cashback, a string amount with no parsing or validation on this side.
            return DLLProgram.PreAuthCompletion_gratuity(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    发票号.
        /// </summary>
        /// <param name="strIn">发票号.</param>
        public bool invoiceNumber(String strIn)
        {
            // Forwarded unchanged.
            return DLLProgram.PreAuthCompletion_invoiceNumber(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    掩码后的卡号.
        /// </summary>
        /// <param name="strIn">掩码后的卡号.</param>
        public bool maskedPAN(String strIn)
        {
            // Uses a native entry separate from pan(); this class never derives the masked number
            // from the full one, or the reverse.
            return DLLProgram.PreAuthCompletion_maskedPAN(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    商户类型码MCC.
        /// </summary>
        /// <param name="strIn">商户类型码MCC.</param>
        public bool merchantCategoryCode(String strIn)
        {
            // The category code is passed as text, so leading zeros are kept as the caller typed
            // them.
            return DLLProgram.PreAuthCompletion_merchantCategoryCode(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    商户识别号（类似于AppKey）.
        /// </summary>
        /// <param name="strIn">商户识别号.</param>
        public bool merchantIdentification(String strIn)
        {
            // Sent as the merchant identifier on this handle; the name is set separately by
            // merchantIdentificationName.
            return DLLProgram.PreAuthCompletion_merchantIdentification(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    商户名称.
        /// </summary>
        /// <param name="strIn">商户名称.</param>
        public bool merchantIdentificationName(String strIn)
        {
            // Independent of merchantIdentification; neither call checks that the other was made.
            return DLLProgram.PreAuthCompletion_merchantIdentificationName(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    原始交易授权码.
        /// </summary>
        /// <param name="strIn">原始交易授权码.</param>
        public bool orgAuthorisationCode(String strIn)
        {
            // The org* setters describe the original transaction this completion refers to. Each
            // calls its own native entry, and none is checked against the others here.
            return DLLProgram.PreAuthCompletion_orgAuthorisationCode(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    原始交易授权交易类型.
        /// </summary>
        /// <param name="strIn">原始交易授权交易类型.</param>
        public bool orgAuthorisationIdentification(String strIn)
        {
            // Forwarded unchanged, like the other org* fields.
            return DLLProgram.PreAuthCompletion_orgAuthorisationIdentification(intPtrPreAuthCompletion, strIn);
        }


        /// <summary>
        ///    原始交易发卡行参考数据.
        /// </summary>
        /// <param name="strIn">原始交易发卡行参考数据.</param>
        public bool orgIssuerReferenceData(String strIn)
        {
            // Forwarded unchanged.
            return DLLProgram.PreAuthCompletion_orgIssuerReferenceData(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    原始交易对应的POI的标识.
        /// </summary>
        /// <param name="strIn">原始交易对应的POI的标识.</param>
        public bool orgPoiIdentificationId(String strIn)
        {
            // Identifies the POI of the original transaction; poiIdentificationId sets the POI for
            // this request separately.
            return DLLProgram.PreAuthCompletion_orgPoiIdentificationId(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    原始交易对应的POI的交易序号.
        /// </summary>
        /// <param name="strIn">原始交易对应的POI的交易序号.</param>
        public bool orgPoiTransactionIdentification(String strIn)
        {
            // Text, not a number, so no numeric range applies in managed code.
            return DLLProgram.PreAuthCompletion_orgPoiTransactionIdentification(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    原始交易对应在POI的日期时间.
        /// </summary>
        /// <param name="strIn">原始交易对应在POI的日期时间.</param>
        public bool orgTransactionDateTime(String strIn)
        {
            // The date-time goes as text, with no parsing or time-zone conversion here.
            return DLLProgram.PreAuthCompletion_orgTransactionDateTime(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    原始交易参考代码例如RRN.
        /// </summary>
        /// <param name="strIn">原始交易参考代码.</param>
        public bool orgTransactionReference(String strIn)
        {
            // The reference is sent as a plain string.
            return DLLProgram.PreAuthCompletion_orgTransactionReference(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    原始Exchange标识.
        /// </summary>
        /// <param name="strIn">原始Exchange标识.</param>
        public bool orgExchangeIdentification(String strIn)
        {
            // Separate from exchangeIdentification, which reads the current exchange's type and
            // version into a buffer instead of setting a value.
            return DLLProgram.PreAuthCompletion_orgExchangeIdentification(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    账户.
        /// </summary>
        /// <param name="strIn">账户.</param>
        public bool pan(String strIn)
        {
            // The full card number is forwarded as an ordinary String.
            return DLLProgram.PreAuthCompletion_pan(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    是否要求部分批准.
        /// </summary>
        /// <param name="bInFlag">是否要求部分批准.</param>
        public bool partialApproval(bool bInFlag)
        {
            // The flag is forwarded as given. The partially approved amount is not computed
            // anywhere in this class.
            return DLLProgram.PreAuthCompletion_partialApproval(intPtrPreAuthCompletion, bInFlag);
        }

        /// <summary>
        ///    POI标识（设备序列号）.
        /// </summary>
        /// <param name="strIn">POI标识.</param>
        public bool poiIdentificationId(String strIn)
        {
            // The POI of the current request, set separately from orgPoiIdentificationId.
            return DLLProgram.PreAuthCompletion_poiIdentificationId(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    邮编.
        /// </summary>
        /// <param name="strIn">邮编.</param>
        public bool postCode(String strIn)
        {
            // Forwarded unchanged.
            return DLLProgram.PreAuthCompletion_postCode(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    设置请求金额.
        /// </summary>
        /// <param name="strIn">请求金额.</param>
        public bool requestedAmount(String strIn)
        {
            // The amount is a string, like cashback and totalAmount; how requestedAmount and
            // totalAmount relate is left to the native side.
            return DLLProgram.PreAuthCompletion_requestedAmount(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    是否电子签名.
        /// </summary>
        /// <param name="bInFlag">是否电子签名.</param>
        public bool requiredESignFlag(bool bInFlag)
        {
            // The flag is forwarded unchanged.
            return DLLProgram.PreAuthCompletion_requiredESignFlag(intPtrPreAuthCompletion, bInFlag);
        }

        /// <summary>
        ///    是否后台静默运行.
        /// </summary>
        /// <param name="bInFlag">是否后台静默运行.</param>
        public bool runInBackground(bool bInFlag)
        {
            // The flag is forwarded unchanged; the class adds no behaviour of its own when the
            // exchange runs in the background.
            return DLLProgram.PreAuthCompletion_runInBackground(intPtrPreAuthCompletion, bInFlag);
        }

        /// <summary>
        ///    冲正是否全额冲正.
        /// </summary>
        /// <param name="bInFlag">冲正是否全额冲正.</param>
        public bool isFullReversal(bool bInFlag)
        {
            // The reversal settings (this flag, reversalReason and reversedAmount) are set on the
            // same completion handle as every other field.
            return DLLProgram.PreAuthCompletion_isFullReversal(intPtrPreAuthCompletion, bInFlag);
        }

        /// <summary>
        ///    冲正原因说明.
        /// </summary>
        /// <param name="strIn">冲正原因说明.</param>
        public bool reversalReason(String strIn)
        {
            // Free text, forwarded unchanged.
            return DLLProgram.PreAuthCompletion_reversalReason(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    冲正金额.
        /// </summary>
        /// <param name="strIn">冲正金额.</param>
        public bool reversedAmount(String strIn)
        {
            // The amount is a string, with no comparison against totalAmount or requestedAmount
            // here.
            return DLLProgram.PreAuthCompletion_reversedAmount(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    名称为AmountType的类型.
        /// </summary>
        /// <param name="strIn">名称为AmountType的类型.</param>
        public bool amountQualifier(String strIn)
        {
            // This text form calls the ByString entry; the TypeOfAmount8Code overload below uses
            // the typed entry.
            return DLLProgram.PreAuthCompletion_amountQualifierByString(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    累积消费总额.
        /// </summary>
        /// <param name="strIn">累积消费总额.</param>
        public bool cumulativeAmount(String strIn)
        {
            // The amount is a string and is not summed or checked here.
            return DLLProgram.PreAuthCompletion_cumulativeAmount(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    token标识.
        /// </summary>
        /// <param name="strIn">token标识.</param>
        public bool tokenIdentification(String strIn)
        {
            // Forwarded unchanged.
            return DLLProgram.PreAuthCompletion_tokenIdentification(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    交易金额.
        /// </summary>
        /// <param name="strIn">交易金额.</param>
        public bool totalAmount(String strIn)
        {
            // The amount is a string; no arithmetic combines it with cashback, gratuity or fees in
            // managed code.
            return DLLProgram.PreAuthCompletion_totalAmount(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    刷卡读取到的磁道1数据（非I类卡可传入56域数据）.
        /// </summary>
        /// <param name="strIn">刷卡读取到的磁道1数据.</param>
        public bool track1(String strIn)
        {
            // Track data is forwarded as raw text; no separator, sentinel or length handling
            // happens here.
            return DLLProgram.PreAuthCompletion_track1(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    刷卡读取到的磁道2数据（非I类卡可传入57域数据）.
        /// </summary>
        /// <param name="strIn">刷卡读取到的磁道2数据.</param>
        public bool track2(String strIn)
        {
            // Handled the same way as track1, through its own native entry.
            return DLLProgram.PreAuthCompletion_track2(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    刷卡读取到的磁道3数据.
        /// </summary>
        /// <param name="strIn">刷卡读取到的磁道3数据.</param>
        public bool track3(String strIn)
        {
            // Handled the same way as track1, through its own native entry.
            return DLLProgram.PreAuthCompletion_track3(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    交易参考.
        /// </summary>
        /// <param name="strIn">交易参考.</param>
        public bool transactionReference(String strIn)
        {
            // Forwarded unchanged.
            return DLLProgram.PreAuthCompletion_transactionReference(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    交易类型.
        /// </summary>
        /// <param name="strIn">交易类型.</param>
        public bool transactionType(String strIn)
        {
            // This text form calls transactionTypeByString; the TransactionType enum overload
            // calls the typed entry.
            return DLLProgram.PreAuthCompletion_transactionTypeByString(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///   卖家商品信息，批量bonus兑换时有效的商品信息数组成员是 retailerSaleItem类型，最大以100为上限，超过抛IndexOutOfRange.
        /// </summary>
        /// <param name="SaleItems">卖家商品信息.</param>
        public bool addSaleItem(List<RetailerSaleItem> SaleItems)
        {
            // 取上限值100
            RetailerSaleItem[] items = new RetailerSaleItem[100];

            // 赋值个数
            int SaleItemsSize = 0;

            // The count comes from the list, not the array, so the native side is told how many of
            // the 100 slots are filled. A null list throws NullReferenceException here, before any
            // native call.
            SaleItemsSize = SaleItems.Count;

            // Copies items in order into slots 0 to Count-1. For example, with 3 items, slots 0-2
            // hold them and slots 3-99 keep default values. With 101 or more items, i reaches 100
            // and IndexOutOfRangeException is thrown, so nothing is sent.
            for (int i = 0; i < SaleItems.Count; i++)
            {
                items[i] = SaleItems[i];
            }

            // The whole 100-slot array goes to the native call together with the count; an empty
            // list sends 100 default slots and a count of 0.
            return DLLProgram.PreAuthCompletion_addSaleItem(intPtrPreAuthCompletion, items, SaleItemsSize);
        }

        /// <summary>
        ///    增值税.
        /// </summary>
        /// <param name="taxList">增值税.</param>
        public bool valueAddedTax(List<DetailedAmount> taxList)
        {
            // 取上限值100
            DetailedAmount[] items = new DetailedAmount[100];

            // 赋值个数
            int tempSize = 0;

            // The same copy-into-100-slots pattern as addSaleItem: a null list fails at Count, and
            // an empty list sends a count of 0.
            tempSize = taxList.Count;

            // A 101st entry throws IndexOutOfRangeException at index 100, before the native call.
            for (int i = 0; i < taxList.Count; i++)
            {
                items[i] = taxList[i];
            }

            return DLLProgram.PreAuthCompletion_valueAddedTax(intPtrPreAuthCompletion, items, tempSize);
        }

        /// <summary>
        ///    费用.
        /// </summary>
        /// <param name="fees">费用.</param>
        public bool fees(List<DetailedAmount> fees)
        {
            // 取上限值100
            DetailedAmount[] items = new DetailedAmount[100];

            // 赋值个数
            int tempSize = 0;

            // The same 100-slot copy as valueAddedTax; only the native entry differs.
            tempSize = fees.Count;

            for (int i = 0; i < fees.Count; i++)
            {
                items[i] = fees[i];
            }

            return DLLProgram.PreAuthCompletion_fees(intPtrPreAuthCompletion, items, tempSize);
        }

        /// <summary>
        ///    和收据构成相关的内容对象,如有，传入具体对象，若构造为空，则传[]，不传null.
        /// </summary>
        /// <param name="receiptConstruct">收据.</param>
        public bool receiptConstruct(List<MsgDisplayCapabilities> receiptConstruct)
        {
            // 取上限值100
            MsgDisplayCapabilities[] items = new MsgDisplayCapabilities[100];

            // 赋值个数
            int tempSize = 0;

            // The summary asks for an empty list rather than null. Null throws here at Count,
            // while an empty list gives a count of 0 and 100 default slots.
            tempSize = receiptConstruct.Count;

            for (int i = 0; i < receiptConstruct.Count; i++)
            {
                items[i] = receiptConstruct[i];
            }

            return DLLProgram.PreAuthCompletion_receiptConstruct(intPtrPreAuthCompletion, items, tempSize);
        }

        /// <summary>
        ///    手机号数组.
        /// </summary>
        /// <param name="mPhoneNo">手机号数组.</param>
        public bool mobilePhone(List<mobilePhoneNumber> mPhoneNo)
        {
            // 取上限值100
            mobilePhoneNumber[] mobilePhone = new mobilePhoneNumber[100];

            // 赋值个数
            int mobilePhoneSize = 0;

            // The same 100-slot copy; for example, 2 numbers fill slots 0-1 and the native call
            // receives a count of 2.
            mobilePhoneSize = mPhoneNo.Count;

            for (int i = 0; i < mPhoneNo.Count; i++)
            {
                mobilePhone[i] = mPhoneNo[i];
            }

            return DLLProgram.PreAuthCompletion_mobilePhone(intPtrPreAuthCompletion, mobilePhone, mobilePhoneSize);
        }

    /// <summary>
    ///    卖家商品信息，批量bonus兑换时有效的商品信息数组成员是 retailerSaleItem类型.
    /// </summary>
    /// <param name="SaleItems">卖家商品信息.</param>
    /// <param name="nCount">个数，最大以100为上限，超过抛IndexOutOfRange.</param>
        public bool addSaleItem(RetailerSaleItem[] SaleItems, int nCount)
        {
            // No copy or bounds check is made. The caller's array and nCount go to the native call
            // as given, and nCount is not compared with the array length or with 100 in this
            // method.
            return DLLProgram.PreAuthCompletion_addSaleItem(intPtrPreAuthCompletion, SaleItems, nCount);
        }

    /// <summary>
    ///    增值税.
    /// </summary>
    /// <param name="taxList">增值税.</param>
    /// <param name="nCount">增值税个数，最大以100为上限，超过抛IndexOutOfRange.</param>
        public bool valueAddedTax(DetailedAmount[] taxList, int nCount)
        {
            // Pass-through like the array form of addSaleItem; the caller keeps nCount within the
            // length of taxList.
            return DLLProgram.PreAuthCompletion_valueAddedTax(intPtrPreAuthCompletion, taxList, nCount);
        }

    /// <summary>
    ///    费用.
    /// </summary>
    /// <param name="fees">费用.</param>
    /// <param name="nCount">费用数，最大以100为上限，超过抛IndexOutOfRange.</param>
        public bool fees(DetailedAmount[] fees, int nCount)
        {
            // Pass-through; the caller keeps nCount within the length of fees.
            return DLLProgram.PreAuthCompletion_fees(intPtrPreAuthCompletion, fees, nCount);
        }

    /// <summary>
    ///    和收据构成相关的内容对象,如有，传入具体对象，若构造为空，则传[]，不传null.
    /// </summary>
    /// <param name="receiptConstruct">收据.</param>
    /// <param name="nCount">相关构成内容数，最大以100为上限，超过抛IndexOutOfRange.</param>
        public bool receiptConstruct(MsgDisplayCapabilities[] receiptConstruct, int nCount)
        {
            // Pass-through; an empty array with nCount 0 matches the empty-list rule in the
            // summary.
            return DLLProgram.PreAuthCompletion_receiptConstruct(intPtrPreAuthCompletion, receiptConstruct, nCount);
        }

    /// <summary>
    ///    手机号数组.
    /// </summary>
    /// <param name="mPhoneNo">手机号数组.</param>
    /// <param name="nCount">手机号数组个数，最大以100为上限，超过抛IndexOutOfRange.</param>
        public bool mobilePhone(mobilePhoneNumber[] mPhoneNo, int nCount)
        {
            // Pass-through; nCount tells the native side how many leading entries of mPhoneNo to
            // use.
            return DLLProgram.PreAuthCompletion_mobilePhone(intPtrPreAuthCompletion, mPhoneNo, nCount);
        }

        /// <summary>
        ///    ISO 4217代码, 参见附录 ActiveCurrencyCode章节.
        /// </summary>
        /// <param name="Ccy">ISO 4217代码.</param>
        public bool currency(ISO4217ActiveCurrency Ccy)
        {
            // The typed counterpart of currency(String); the enum value goes through a separate
            // native entry.
            return DLLProgram.PreAuthCompletion_currency(intPtrPreAuthCompletion, Ccy);
        }

        /// <summary>
        ///    账户类型.
        /// </summary>
        /// <param name="AcctTp">账户类型.</param>
        public bool accountType(CardAccountType3Code AcctTp)
        {
            // The typed counterpart of accountType(String).
            return DLLProgram.PreAuthCompletion_accountType(intPtrPreAuthCompletion, AcctTp);
        }

        /// <summary>
        ///    交易类型.
        /// </summary>
        /// <param name="TxTp">交易类型.</param>
        public bool transactionType(TransactionType TxTp)
        {
            // The typed counterpart of transactionType(String).
            return DLLProgram.PreAuthCompletion_transactionType(intPtrPreAuthCompletion, TxTp);
        }

        /// <summary>
        ///    名称为AmountType的类型.
        /// </summary>
        /// <param name="AmtQlfr">名称为AmountType的类型.</param>
        public bool amountQualifier(TypeOfAmount8Code AmtQlfr)
        {
            // The typed counterpart of amountQualifier(String).
            return DLLProgram.PreAuthCompletion_amountQualifier(intPtrPreAuthCompletion, AmtQlfr);
        }

        /// <summary>
        ///    冲正类型 默认 发起的冲正指令和主交易使用同一类型.
        /// </summary>
        /// <param name="reconciliationType">冲正类型 默认 发起的冲正指令和主交易使用同一类型.</param>
        public bool reconciliationType(ReconciliationType1Code reconciliationType)
        {
            // The enum form; reconciliationType(String) further down calls the ByString entry.
            return DLLProgram.PreAuthCompletion_reconciliationType(intPtrPreAuthCompletion, reconciliationType);
        }

        /// <summary>
        ///    卡数据输入模式.
        /// </summary>
        /// <param name="cardDataEntryMode">卡数据输入模式.</param>
        public bool cardDataEntryMode(CardDataReadingCode cardDataEntryMode)
        {
            // The typed counterpart of cardDataEntryMode(String).
            return DLLProgram.PreAuthCompletion_cardDataEntryMode(intPtrPreAuthCompletion, cardDataEntryMode);
        }

        /// <summary>
        ///    PED的时间策略.
        /// </summary>
        /// <param name="attendanceContext">PED的时间策略.</param>
        public bool attendanceContext(AttendanceContextCode attendanceContext)
        {
            // The enum form; the String overload that follows uses attendanceContextByString.
            return DLLProgram.PreAuthCompletion_attendanceContext(intPtrPreAuthCompletion, attendanceContext);
        }

        /// <summary>
        ///    PED的时间策略.
        /// </summary>
        /// <param name="strIn">PED的时间策略.</param>
        public bool attendanceContext(String strIn)
        {
            // The text counterpart of the AttendanceContextCode overload.
            return DLLProgram.PreAuthCompletion_attendanceContextByString(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    POS操作员密码（管理员密码）.
        /// </summary>
        /// <param name="strIn">POS操作员密码（管理员密码）.</param>
        public bool acquireManagerPwd(String strIn)
        {
            // Forwarded as an ordinary String, like the other text fields.
            return DLLProgram.PreAuthCompletion_acquireManagerPwd(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    收费类型.
        /// </summary>
        /// <param name="strIn">收费类型.</param>
        public bool additionalService(String strIn)
        {
            return DLLProgram.PreAuthCompletion_additionalService(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    账户关联参考.
        /// </summary>
        /// <param name="strIn">账户关联参考.</param>
        public bool accountReference(String strIn)
        {
            return DLLProgram.PreAuthCompletion_accountReference(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    冲正类型 默认 发起的冲正指令和主交易使用同一类型.
        /// </summary>
        /// <param name="strIn">冲正类型 默认 发起的冲正指令和主交易使用同一类型.</param>
        public bool reconciliationType(String strIn)
        {
            // The text counterpart of the ReconciliationType1Code overload.
            return DLLProgram.PreAuthCompletion_reconciliationTypeByString(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    收单发行机构标识.
        /// </summary>
        /// <param name="strIn">收单发行机构标识.</param>
        public bool acquirerIdentification(String strIn)
        {
            return DLLProgram.PreAuthCompletion_acquirerIdentification(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    POI冲正标识.
        /// </summary>
        /// <param name="strIn">POI冲正标识.</param>
        public bool poiReconciliationIdentification(String strIn)
        {
            return DLLProgram.PreAuthCompletion_poiReconciliationIdentification(intPtrPreAuthCompletion, strIn);
        }

        /// <summary>
        ///    设置需要通讯的终端设备(model默认为环境变量的JSON).
        /// </summary>
        /// <param name="strInSn">需要通讯的终端设备.</param>
        public bool terminal(String strInSn)
        {
            // Selects the target terminal by serial number. Each of serviceDestination,
            // terminalOnLan, terminalOnUsb and terminalOnUart calls its own native entry, and this
            // class does not track which of them were used.
            return DLLProgram.PreAuthCompletion_terminal(intPtrPreAuthCompletion, strInSn);
        }

        /// <summary>
        ///    通过serviceId和终端的SN获取Exchange模块的IP和Port.
        /// </summary>
        /// <param name="strInServiceId">通过ServiceId获取Exchange模块(模块相应ServiceId已在控制台后台配置过,模块运行后才能获取).</param>
        /// <param name="strInSn">通过SN获取Exchange模块(模块相应SN已在控制台后台配置过,且模块运行后才能获取).</param>
        public bool serviceDestination(String strInServiceId, String strInSn)
        {
            // The two-argument overload calls the serviceIdSNDestination native entry; the
            // one-argument form below calls serviceDestination.
            return DLLProgram.PreAuthCompletion_serviceIdSNDestination(intPtrPreAuthCompletion, strInServiceId, strInSn);
        }

        /// <summary>
        ///    根据serviceId获取Exchange模块.
        /// </summary>
        /// <param name="strInServiceId">通过ServiceId获取Exchange模块(模块相应ServiceId已在控制台后台配置过,模块运行后才能获取).</param>
        public bool serviceDestination(String strInServiceId)
        {
            // Looks the module up by service identifier only.
            return DLLProgram.PreAuthCompletion_serviceDestination(intPtrPreAuthCompletion, strInServiceId);
        }

        /// <summary>
        ///    指定使用PrileNex_Exchange模块连接支付模块.
        /// </summary>
        /// <param name="strInIp">Ip地址.</param>
        /// <param name="strInPort">Port端口号.</param>
        public bool terminalOnLan(String strInIp, String strInPort)
        {
            // The port is passed as a string, with no numeric parsing or range check here.
            return DLLProgram.PreAuthCompletion_terminalOnLan(intPtrPreAuthCompletion, strInIp, strInPort);
        }

        /// <summary>
        ///    指定使用PrileNex_Exchange_Lite模块连接支付模块 注 传入AL模块运行在mac电脑上的大写串口编号.
        /// </summary>
        /// <param name="strInSerialPort">串口编号.</param>
        public bool terminalOnUsb(String strInSerialPort)
        {
            // Per the summary, the letter case of the serial-port name depends on the host OS. The
            // string is forwarded without changing its case.
            return DLLProgram.PreAuthCompletion_terminalOnUsb(intPtrPreAuthCompletion, strInSerialPort);
        }

        /// <summary>
        ///    指定使用PrileNex_Exchange_Lite模块连接支付模块 注 传入AL模块运行在windows电脑上的小写串口编号.
        /// </summary>
        /// <param name="strInSerialPort">串口编号.</param>
        public bool terminalOnUart(String strInSerialPort)
        {
            // Forwarded as given; the caller supplies the case the summary asks for.
            return DLLProgram.PreAuthCompletion_terminalOnUart(intPtrPreAuthCompletion, strInSerialPort);
        }

        /// <summary>
        ///    指定使用PrileNex_Exchange_Lite模块连接支付模块.
        /// </summary>
        /// <param name="strInBtMac">Mac地址.</param>
        private bool terminalOnBluetooth(String strInBtMac)
        {
            return DLLProgram.PreAuthCompletion_terminalOnBluetooth(intPtrPreAuthCompletion, strInBtMac);
        }
    }
}
