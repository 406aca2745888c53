/*
 * Wraps one native reconciliation request behind a handle and forwards each setting to the
 * library's matching Reconciliation_* call. The constructor gets the handle, and every setter
 * passes that handle with one value and returns the library's bool unchanged. startAsyncExchange
 * then hands the prepared request and a callback to the library. Most fields have two forms, a
 * string-name overload and a typed enum overload, and the List overloads copy into a fixed array
 * before forwarding. Dispose or the finalizer destroys the handle once and zeroes it, so any call
 * made after disposal forwards IntPtr.Zero.
 */
namespace VeldaTec
{
    using System;
    using System.Collections.Generic;
    using System.Text;
	
	//////////////////////////////////////////////////////////////////
	/// <summary>
	/// Reconciliation类.
	/// <para>create date: 2024/3/26</para>
	/// </summary>
	public class CReconciliation
	{	
		//类指针
		public IntPtr intPtrReconciliation;	
		
		#region Construction and Destruction
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public CReconciliation()
		{ 
			// The returned handle is stored as it is and never tested here, so every later call
			// passes whatever value was put in this field.
			this.intPtrReconciliation = DLLProgram.CreateReconciliation();
		}
        /// <summary>
        /// Lets Dispose(bool) release the native object only once per instance, whether the call
        /// comes from Dispose() or from the finalizer.
        /// </summary>
        private bool disposed = false;

        public void Dispose()
        {
            // Explicit release path: it shares the same logic as the finalizer.
            Dispose(true);
            // The handle is already gone at this point, so removing the instance from the
            // finalization queue avoids a second, empty pass through Dispose(false).
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release logic shared by Dispose() and the finalizer. The disposing argument is never
        /// read: the only resource held is the native handle, which has to be freed on both paths,
        /// and the class has no other fields to clean up.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // A repeated Dispose() finds disposed already true and does nothing. For example, two
            // calls destroy the native object on the first call only.
            if (!this.disposed)
            {
                // A zero handle means there is nothing to destroy, so the native destroy call is
                // skipped instead of being given zero.
                if (this.intPtrReconciliation != IntPtr.Zero)
                {
                    DLLProgram.DestroyReconciliation(this.intPtrReconciliation);
                    // Clearing the field means setters called after disposal pass IntPtr.Zero
                    // rather than the address of a destroyed object.
                    this.intPtrReconciliation = IntPtr.Zero;
                }

                // Set even when the handle was already zero, so this block runs at most once per
                // instance.
                this.disposed = true;
            }
        }

        ~CReconciliation()
		{
            // Runs only when Dispose() was never called, because Dispose() suppresses
            // finalization. The native object is then freed on the finalizer thread, whenever
            // garbage collection reaches the instance.
            Dispose(false);
		}
		
		/// <summary>
		/// 销毁CReconciliation.
		/// </summary>
		public void DestroyReconciliation()
		{
            // Releases the handle through Dispose, so the field and the disposed flag are updated
            // and a later Dispose or the finalizer does not destroy it again.
            Dispose();
        }
		#endregion
		
		#region Reconciliation_InitParameters
		/// <summary>
		///初始化参数
		/// </summary>
		public void Reconciliation_InitParameters()
		{
            // Only the handle is passed. The wrapper itself keeps no parameter state, so any
            // defaults come from the library.
            DLLProgram.Reconciliation_InitParameters(this.intPtrReconciliation);
        }	
		#endregion
		
		#region Reconciliation_DestroyParameters
		/// <summary>
		///销毁参数
		/// </summary>
		public void  Reconciliation_DestroyParameters()
		{
            // Only the handle is passed, and the field is left untouched. The wrapper's handle
            // therefore still needs Dispose afterwards.
            DLLProgram.Reconciliation_DestroyParameters(this.intPtrReconciliation);
        }	
		#endregion
		
		
		#region Reconciliation_startAsyncExchange
		/// <summary>
		/// 开始异步交易
		/// </summary>
		/// <param name="func">返回执行结果的回调函数</param>
		/// <returns>交易是否成功开始</returns>
		public bool startAsyncExchange(ST_Reconciliation_Callback_Func func) 
		{
            // Returns as soon as the library reports whether the exchange started; the result
            // arrives later through func. This wrapper does not store func, so only the caller's
            // own reference keeps the delegate alive while the exchange runs.
            return DLLProgram.Reconciliation_startAsyncExchange(this.intPtrReconciliation, func);
        }
		#endregion
		
		#region Reconciliation_exchangeIdentification
		/// <summary>
		/// 同步交易标识
		/// </summary>
		/// <param name="strOut">获取的交易标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool exchangeIdentification(StringBuilder strOut)
		{
			// The identifier is written into the caller's StringBuilder instead of being returned.
			// The bool only reports whether the library succeeded, and this method never creates a
			// builder of its own.
			return DLLProgram.Reconciliation_exchangeIdentification(this.intPtrReconciliation, strOut);
		}
		#endregion
			
		#region Reconciliation_targetSN
		/// <summary>
		/// 交易执行的目标设备
		/// </summary>
		/// <param name="strOut">获取的执行交易的sn</param>
		/// <returns>交易是否成功设置</returns>
		public bool targetSN(StringBuilder strOut)
		{
			// Same output pattern as exchangeIdentification: the serial number of the executing
			// device lands in strOut, not in the return value.
			return DLLProgram.Reconciliation_targetSN(this.intPtrReconciliation, strOut);
		}
		#endregion


		#region Reconciliation_accountTypeByString
		/// <summary>
		/// 账户类型
		/// <para>Debit---Debit account </para>
		/// <para>Credit--Credit account </para>
		/// </summary>
		/// <param name="strIn">账户类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool accountType(string strIn) {
            // The account type name, such as Debit or Credit, goes to the library as text. The
            // wrapper does no validation, so the library decides whether the name is accepted and
            // reports it through the bool.
            return DLLProgram.Reconciliation_accountTypeByString(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_additionalSaleData
		/// <summary>
		/// 附加销售数据
		/// </summary>
		/// <param name="strInAddtlSaleData">附加销售数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool additionalSaleData(string strInAddtlSaleData)
		{
			// One of three parallel free-text slots: additionalSaleData, additionalSaleData1 and
			// additionalSaleData2. Each is forwarded to its own native entry point.
			return DLLProgram.Reconciliation_additionalSaleData(this.intPtrReconciliation, strInAddtlSaleData);
		}
		#endregion
		
		#region Reconciliation_additionalSaleData1
		/// <summary>
		/// 附加销售数据1
		/// </summary>
		/// <param name="strInAddtlSaleData">附加销售数据1</param>
		/// <returns>交易是否成功设置</returns>
		public bool additionalSaleData1(string strInAddtlSaleData)
		{
			return DLLProgram.Reconciliation_additionalSaleData1(this.intPtrReconciliation, strInAddtlSaleData);
		}
		#endregion
		
		#region Reconciliation_additionalSaleData2
		/// <summary>
		/// 附加销售数据2
		/// </summary>
		/// <param name="strInAddtlSaleData">附加销售数据2</param>
		/// <returns>交易是否成功设置</returns>
		public bool additionalSaleData2(string strInAddtlSaleData)
		{
			return DLLProgram.Reconciliation_additionalSaleData2(this.intPtrReconciliation, strInAddtlSaleData);
		}
		#endregion
		
		#region Reconciliation_addressLine
		/// <summary>
		/// 地址
		/// </summary>
		/// <param name="strIn">地址</param>
		/// <returns>交易是否成功设置</returns>
		public bool addressLine(string strIn)
		{
			// Address text is passed as given, with no trimming or length check on this side.
			return DLLProgram.Reconciliation_addressLine(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_cardBrand
		/// <summary>
		/// 卡品牌
		/// </summary>
		/// <param name="strIn">卡品牌</param>
		/// <returns>交易是否成功设置</returns>
		public bool cardBrand(string strIn)
		{
			// Card brand exists only as free text; no enum overload is offered for it.
			return DLLProgram.Reconciliation_cardBrand(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_cardDataEntryModeByString
		/// <summary>
		/// 卡输入模式
		/// <para>Chip ---芯片</para>
		/// <para>Contactless---非接</para>
		/// <para>Fallback---降级非接</para>
		/// <para>Key---键盘手输方式</para>
		/// <para>Magnetic---磁条</para>
		/// <para>Unknown---磁条读卡片没读出卡信息,但又不能判断是属于主动取消还是读卡异常,由收银台自己决定降级键盘输入还是取消交易</para>
		/// </summary>
		/// <param name="strIn">读卡类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool cardDataEntryMode(string strIn) {
            // Either this method or the CardDataReadingCode overload sets the entry mode. This one
            // passes the mode name, such as Chip or Magnetic, as text.
            return DLLProgram.Reconciliation_cardDataEntryModeByString(this.intPtrReconciliation, strIn);
		}
		#endregion
				
		#region Reconciliation_cashback
		/// <summary>
		/// 返现
		/// </summary>
		/// <param name="strIn">返现金额</param>
		/// <returns>交易是否成功设置</returns>
		public bool cashback(string strIn)
		{
			// Every amount in this class is a string, so the caller chooses the number format. No
			// conversion or rounding happens in the wrapper.
			return DLLProgram.Reconciliation_cashback(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_cashierIdentification
		/// <summary>
		/// 出纳员标识
		/// </summary>
		/// <param name="strIn">出纳员标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool cashierIdentification(string strIn)
		{
			return DLLProgram.Reconciliation_cashierIdentification(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_currencyByString
		/// <summary>
		/// 货币
		/// <para>[EUR, Euro Member Countries]</para>
		/// <para>[JPY, Japan]</para>
		/// <para>[USD, United States Of America (The)]</para>
		/// <para>全部参考ISO-4217标准</para>
		/// </summary>
		/// <param name="strIn">货币</param>
		/// <returns>交易是否成功设置</returns>
		public bool currency(string strIn) {
            // Passes the currency name as text, while currency(ISO4217ActiveCurrency) passes a
            // typed value to a separate native entry point.
            return DLLProgram.Reconciliation_currencyByString(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_cvv2
		/// <summary>
		/// 卡验证码
		/// </summary>
		/// <param name="strIn">卡验证码</param>
		/// <returns>交易是否成功设置</returns>
		public bool cvv2(string strIn)
		{
			// The card verification code is forwarded like any other string, and this object keeps
			// no copy of it after the call.
			return DLLProgram.Reconciliation_cvv2(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_emailAddress
		/// <summary>
		/// 电子邮件
		/// </summary>
		/// <param name="strIn">电子邮件</param>
		/// <returns>交易是否成功设置</returns>
		public bool emailAddress(string strIn)
		{
			return DLLProgram.Reconciliation_emailAddress(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_expiryDate
		/// <summary>
		/// 过期时间
		/// <para>格式：MMYY</para>
		/// </summary>
		/// <param name="strIn">过期时间MMYY</param>
		/// <returns>交易是否成功设置</returns>
		public bool expiryDate(string strIn)
		{
			// Expects four characters, month first and then a two-digit year. The format is not
			// checked before forwarding.
			return DLLProgram.Reconciliation_expiryDate(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_forceOnlineFlag
		/// <summary>
		/// 强制在线
		/// <para>目前指刷脸，卡通道，签名需要强转在线的情形，后面可扩展</para>
		/// </summary>
		/// <param name="bInFlag">是否强制在线</param>
		/// <returns>交易是否成功设置</returns>
		public bool forceOnlineFlag(bool bInFlag)
		{
			// Flags go through as the managed bool with no default applied here, so the library
			// decides what an unset flag means.
			return DLLProgram.Reconciliation_forceOnlineFlag(this.intPtrReconciliation, bInFlag);
		}
		#endregion
		
		#region Reconciliation_gratuity
		/// <summary>
		/// 小费
		/// </summary>
		/// <param name="strIn">小费</param>
		/// <returns>交易是否成功设置</returns>
		public bool gratuity(string strIn)
		{
			// Gratuity is a separate amount field. The wrapper never adds it to requestedAmount or
			// totalAmount.
			return DLLProgram.Reconciliation_gratuity(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_invoiceNumber
		/// <summary>
		/// 发票号
		/// </summary>
		/// <param name="strIn">发票号</param>
		/// <returns>交易是否成功设置</returns>
		public bool invoiceNumber(string strIn)
		{
			return DLLProgram.Reconciliation_invoiceNumber(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_maskedPAN
		/// <summary>
		/// 脱敏卡号
		/// </summary>
		/// <param name="strIn">脱敏卡号</param>
		/// <returns>交易是否成功设置</returns>
		public bool maskedPAN(string strIn)
		{
			// The masked card number is a field of its own. The wrapper does no masking and is not
			// fed from pan.
			return DLLProgram.Reconciliation_maskedPAN(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_merchantCategoryCode
		/// <summary>
		/// 商户分类码
		/// </summary>
		/// <param name="strIn">商户分类码</param>
		/// <returns>交易是否成功设置</returns>
		public bool merchantCategoryCode(string strIn)
		{
			return DLLProgram.Reconciliation_merchantCategoryCode(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_merchantIdentification
		/// <summary>
		/// 商户标识
		/// </summary>
		/// <param name="strIn">商户标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool merchantIdentification(string strIn)
		{
			return DLLProgram.Reconciliation_merchantIdentification(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_merchantIdentificationName
		/// <summary>
		/// 商户名称
		/// </summary>
		/// <param name="strIn">商户名称</param>
		/// <returns>交易是否成功设置</returns>
		public bool merchantIdentificationName(string strIn)
		{
			return DLLProgram.Reconciliation_merchantIdentificationName(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_orgAuthorisationCode
		/// <summary>
		/// 授权码
		/// </summary>
		/// <param name="strIn">授权码</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgAuthorisationCode(string strIn)
		{
			// The org* setters each carry one piece of data about the original transaction as its
			// own string, through its own native call. Setting one leaves the others to the
			// caller.
			return DLLProgram.Reconciliation_orgAuthorisationCode(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_orgAuthorisationIdentification
		/// <summary>
		/// 授权标识
		/// </summary>
		/// <param name="strIn">授权标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgAuthorisationIdentification(string strIn)
		{
			return DLLProgram.Reconciliation_orgAuthorisationIdentification(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_orgIssuerReferenceData
		/// <summary>
		/// Org发卡方参考数据
		/// </summary>
		/// <param name="strIn">Org发卡方参考数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgIssuerReferenceData(string strIn)
		{
			return DLLProgram.Reconciliation_orgIssuerReferenceData(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_orgPoiIdentificationId
		/// <summary>
		/// Org Poi标识
		/// </summary>
		/// <param name="strIn">Org Poi标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgPoiIdentificationId(string strIn)
		{
			return DLLProgram.Reconciliation_orgPoiIdentificationId(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_orgPoiTransactionIdentification
		/// <summary>
		/// Org Poi交易标识
		/// </summary>
		/// <param name="strIn">Org Poi交易标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgPoiTransactionIdentification(string strIn)
		{
			return DLLProgram.Reconciliation_orgPoiTransactionIdentification(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_orgTransactionDateTime
		/// <summary>
		/// Org交易时间
		/// </summary>
		/// <param name="strIn">Org交易时间</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgTransactionDateTime(string strIn)
		{
			// The original date-time travels as plain text, with no parsing or format check on
			// this side.
			return DLLProgram.Reconciliation_orgTransactionDateTime(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_orgTransactionReference
		/// <summary>
		/// Org交易标识
		/// </summary>
		/// <param name="strIn">Org交易标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgTransactionReference(string strIn)
		{
			return DLLProgram.Reconciliation_orgTransactionReference(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_orgExchangeIdentification
		/// <summary>
		/// Org交易唯一标识
		/// </summary>
		/// <param name="strIn">Org交易唯一标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgExchangeIdentification(string strIn)
		{
			return DLLProgram.Reconciliation_orgExchangeIdentification(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_pan
		/// <summary>
		/// 卡号
		/// </summary>
		/// <param name="strIn">卡号</param>
		/// <returns>交易是否成功设置</returns>
		public bool pan(string strIn)
		{
			// The full card number is forwarded exactly as received. maskedPAN is not derived from
			// it.
			return DLLProgram.Reconciliation_pan(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_partialApproval
		/// <summary>
		/// 部分批准标志
		/// </summary>
		/// <param name="bInFlag">部分批准标志</param>
		/// <returns>交易是否成功设置</returns>
		public bool partialApproval(bool bInFlag)
		{
			return DLLProgram.Reconciliation_partialApproval(this.intPtrReconciliation, bInFlag);
		}
		#endregion
		
		#region Reconciliation_poiIdentificationId
		/// <summary>
		/// Poi标识
		/// </summary>
		/// <param name="strIn">Poi标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool poiIdentificationId(string strIn)
		{
			return DLLProgram.Reconciliation_poiIdentificationId(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_postCode
		/// <summary>
		///邮政编码
		/// </summary>
		/// <param name="strIn">邮政编码</param>
		/// <returns>交易是否成功设置</returns>
		public bool postCode(string strIn)
		{
			return DLLProgram.Reconciliation_postCode(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_requestedAmount
		/// <summary>
		/// 交易金额
		/// </summary>
		/// <param name="strIn">交易金额</param>
		/// <returns>交易是否成功设置</returns>
		public bool requestedAmount(string strIn)
		{
			// requestedAmount, totalAmount, cumulativeAmount, reversedAmount and cashback are
			// independent setters, and none of them is computed from another here.
			return DLLProgram.Reconciliation_requestedAmount(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_requiredESignFlag
		/// <summary>
		/// 电子签名标志
		/// </summary>
		/// <param name="bInFlag">电子签名标志</param>
		/// <returns>交易是否成功设置</returns>
		public bool requiredESignFlag(bool bInFlag)
		{
			return DLLProgram.Reconciliation_requiredESignFlag(this.intPtrReconciliation, bInFlag);
		}
		#endregion
		
		#region Reconciliation_runInBackground
		/// <summary>
		/// 作为后台任务执行
		/// </summary>
		/// <param name="bInFlag">是否作为后台任务执行交易</param>
		/// <returns>交易是否成功设置</returns>
		public bool runInBackground(bool bInFlag)
		{
			// Sets a flag on the request only. Starting the exchange is still done by
			// startAsyncExchange.
			return DLLProgram.Reconciliation_runInBackground(this.intPtrReconciliation, bInFlag);
		}
		#endregion
		
		#region Reconciliation_isFullReversal
		/// <summary>
		/// 全额冲账标志
		/// </summary>
		/// <param name="bInFlag">全额冲账标志</param>
		/// <returns>交易是否成功设置</returns>
		public bool isFullReversal(bool bInFlag)
		{
			// The full-reversal flag does not fill in or clear reversedAmount, which is set
			// separately.
			return DLLProgram.Reconciliation_isFullReversal(this.intPtrReconciliation, bInFlag);
		}
		#endregion
		
		#region Reconciliation_reversalReason
		/// <summary>
		/// 冲销原因
		/// </summary>
		/// <param name="strIn">冲销原因</param>
		/// <returns>交易是否成功设置</returns>
		public bool reversalReason(string strIn)
		{
			return DLLProgram.Reconciliation_reversalReason(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_reversedAmount
		/// <summary>
		/// 撤销金额
		/// </summary>
		/// <param name="strIn">撤销金额</param>
		/// <returns>交易是否成功设置</returns>
		public bool reversedAmount(string strIn)
		{
			// The reversed amount is forwarded without being compared to requestedAmount.
			return DLLProgram.Reconciliation_reversedAmount(this.intPtrReconciliation, strIn);
		}
		#endregion		
			
		#region Reconciliation_amountQualifierByString
		/// <summary>
		/// 金额限定符
		/// <para>ApproximateAmount---Approximate;.</para>
		/// <para>LimitAmount---Limit; </para>
		/// <para>RequestedAmount---Requested; </para>
		/// <para>ReservedAmount---Reserved; </para>
		/// <para>ToBeConfirmedAmount--ToBeConfirmed;.</para>
		/// </summary>
		/// <param name="strIn">金额限定符</param>
		/// <returns>交易是否成功设置</returns>
		public bool amountQualifier(string strIn) {
            // String form of the qualifier, with names such as RequestedAmount. The
            // TypeOfAmount8Code overload reaches a different native entry point.
            return DLLProgram.Reconciliation_amountQualifierByString(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_cumulativeAmount
		/// <summary>
		/// 累计金额
		/// </summary>
		/// <param name="strIn">累计金额</param>
		/// <returns>交易是否成功设置</returns>
		public bool cumulativeAmount(string strIn)
		{
			return DLLProgram.Reconciliation_cumulativeAmount(this.intPtrReconciliation, strIn);
		}
		#endregion
			
		#region Reconciliation_tokenIdentification
		/// <summary>
		/// 标记标识
		/// </summary>
		/// <param name="strIn">标记标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool tokenIdentification(string strIn)
		{
			return DLLProgram.Reconciliation_tokenIdentification(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_totalAmount
		/// <summary>
		///总金额
		/// </summary>
		/// <param name="strIn">总金额</param>
		/// <returns>交易是否成功设置</returns>
		public bool totalAmount(string strIn)
		{
			// Total amount as text. Nothing here checks it against the sale items, taxes or fees.
			return DLLProgram.Reconciliation_totalAmount(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_track1
		/// <summary>
		/// 磁道1数据
		/// </summary>
		/// <param name="strIn">磁道1数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool track1(string strIn)
		{
			// Each of the three track setters forwards one raw track string to its own native
			// call.
			return DLLProgram.Reconciliation_track1(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_track2
		/// <summary>
		/// 磁道2数据
		/// </summary>
		/// <param name="strIn">磁道2数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool track2(string strIn)
		{
			return DLLProgram.Reconciliation_track2(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_track3
		/// <summary>
		/// 磁道3数据
		/// </summary>
		/// <param name="strIn">磁道3数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool track3(string strIn)
		{
			return DLLProgram.Reconciliation_track3(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_transactionReference
		/// <summary>
		/// 交易标识
		/// </summary>
		/// <param name="strIn">交易标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool transactionReference(string strIn)
		{
			return DLLProgram.Reconciliation_transactionReference(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_transactionTypeByString
		/// <summary>
		/// 交易类型
		/// <para>Payment---Payment</para>
		/// <para>Reversal---Reversal</para>
		/// </summary>
		/// <param name="strIn">交易类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool transactionType(string strIn) {
            // String form with names such as Payment or Reversal. transactionType(TransactionType)
            // is the typed alternative.
            return DLLProgram.Reconciliation_transactionTypeByString(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_addSaleItem
		/// <summary>
		/// 本次消费具体商品信息. 品名,单位,单价,数量,金额等.
		/// </summary>
		/// <param name="SaleItems">本次消费具体商品信息. 品名,单位,单价,数量,金额等.</param>
		/// <returns>交易是否成功设置</returns>
		public bool addSaleItem(List<RetailerSaleItem> SaleItems)
		{
			// A fixed buffer of 300 slots, the cap the array overload documents, so the list must
			// hold at most 300 items; a longer list makes the copy throw IndexOutOfRangeException
			// before anything is sent. Slots past the list's count keep their default values.
			RetailerSaleItem[] data = new RetailerSaleItem[300];
			int nCount = 0;
					
			// nCount, not the buffer length, tells the library how many entries are real. For
			// example, a list of 3 sends the 300-slot buffer with nCount 3, and an empty list
			// sends nCount 0. A null list throws NullReferenceException here.
			nCount = SaleItems.Count;
			// Copies by position, so the library receives the items in list order.
			for (int i = 0; i < SaleItems.Count; i++)
            {
                data[i] = SaleItems[i];
            }
		    // Only the buffer and the count reach the library; the List itself is not kept.
		    bool bRet = DLLProgram.Reconciliation_addSaleItem(this.intPtrReconciliation, data, nCount);
        

			// The library's verdict is returned without any interpretation.
			return bRet;
		}
		#endregion
		
		#region Reconciliation_valueAddedTax
		/// <summary>
		/// 增值税数据
		/// </summary>
		/// <param name="taxList">增值税数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool valueAddedTax(List<DetailedAmount> taxList)
		{
			// Same copy pattern as addSaleItem: at most 100 entries fit, nCount carries the real
			// count, and a null list throws at Count.
			DetailedAmount[] data = new DetailedAmount[100];
			int nCount = 0;
					
			nCount = taxList.Count;
			for (int i = 0; i < taxList.Count; i++)
            {
                data[i] = taxList[i];
            }
		    // Tax entries and fee entries share the DetailedAmount type but go to separate native
		    // setters, so one list never reaches the other field.
		    bool bRet = DLLProgram.Reconciliation_valueAddedTax(this.intPtrReconciliation, data, nCount);
        

			return bRet;
		}
		#endregion
		
		#region Reconciliation_fees
		/// <summary>
		/// 费用数据
		/// </summary>
		/// <param name="fees">费用数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool fees(List<DetailedAmount> fees)
		{
			// Same 100-slot copy as valueAddedTax, forwarded to the fees setter instead.
			DetailedAmount[] data = new DetailedAmount[100];
			int nCount = 0;
					
			nCount = fees.Count;
			for (int i = 0; i < fees.Count; i++)
            {
                data[i] = fees[i];
            }
		    bool bRet = DLLProgram.Reconciliation_fees(this.intPtrReconciliation, data, nCount);
        

			return bRet;
		}
		#endregion
		
		#region Reconciliation_receiptConstruct
		/// <summary>
		/// 凭密结构数据
		/// </summary>
		/// <param name="receiptConstruct">凭密结构数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool receiptConstruct(List<MsgDisplayCapabilities> receiptConstruct)
		{
			// Same 100-slot copy, applied to MsgDisplayCapabilities entries.
			MsgDisplayCapabilities[] data = new MsgDisplayCapabilities[100];
			int nCount = 0;
					
			nCount = receiptConstruct.Count;
			for (int i = 0; i < receiptConstruct.Count; i++)
            {
                data[i] = receiptConstruct[i];
            }
		    bool bRet = DLLProgram.Reconciliation_receiptConstruct(this.intPtrReconciliation, data, nCount);
        

			return bRet;
		}
		#endregion
		
		#region Reconciliation_mobilePhone
		/// <summary>
		/// 手机号数据
		/// </summary>
		/// <param name="mPhoneNo">手机号数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool mobilePhone(List<mobilePhoneNumber> mPhoneNo)
		{
			// Same 100-slot copy, applied to phone numbers. An empty list still forwards the whole
			// buffer, with nCount 0.
			mobilePhoneNumber[] data = new mobilePhoneNumber[100];
			int nCount = 0;
					
			nCount = mPhoneNo.Count;
			for (int i = 0; i < mPhoneNo.Count; i++)
            {
                data[i] = mPhoneNo[i];
            }
		    bool bRet = DLLProgram.Reconciliation_mobilePhone(this.intPtrReconciliation, data, nCount);
        

			return bRet;
		}
		#endregion
		
		#region Reconciliation_addSaleItem
		/// <summary>
		/// 本次消费具体商品信息. 品名,单位,单价,数量,金额等
		/// </summary>
		/// <param name="SaleItems">本次消费具体商品信息. 品名,单位,单价,数量,金额等</param>
		/// <param name="nCount">SaleItems数组长度(必须小于等于300)</param>
		/// <returns>交易是否成功设置</returns>
		public bool addSaleItem(RetailerSaleItem[] SaleItems,int nCount)
		{
			// Array form: the caller's array goes through without a copy. nCount must not exceed
			// the array's length or the documented cap of 300, because both values are forwarded
			// unchanged.
			return DLLProgram.Reconciliation_addSaleItem(this.intPtrReconciliation, SaleItems, nCount);
		}
		#endregion
		
		#region Reconciliation_valueAddedTax
		/// <summary>
		/// 增值税数据
		/// </summary>
		/// <param name="taxList">增值税数据</param>
		/// <param name="nCount">taxList数组长度(必须小于等于10)</param>
		/// <returns>交易是否成功设置</returns>
		public bool valueAddedTax(DetailedAmount[] taxList,int nCount)
		{
			// Array form with no copy. nCount must stay within the array's length and the
			// documented cap of 10.
			return DLLProgram.Reconciliation_valueAddedTax(this.intPtrReconciliation, taxList, nCount);
		}
		#endregion
		
		#region Reconciliation_fees
		/// <summary>
		/// 费用数据
		/// </summary>
		/// <param name="fees">费用数据</param>
		/// <param name="nCount">fees数组长度(必须小于等于10)</param>
		/// <returns>交易是否成功设置</returns>
		public bool fees(DetailedAmount[] fees,int nCount)
		{
			// Array form of fees, with the same rules: no copy, and nCount within the array's
			// length and the cap of 10.
			return DLLProgram.Reconciliation_fees(this.intPtrReconciliation, fees, nCount);
		}
		#endregion
		
		#region Reconciliation_receiptConstruct
		/// <summary>
		/// 凭密结构数据
		/// </summary>
		/// <param name="receiptConstruct">凭密结构数据</param>
		/// <param name="nCount">receiptConstruct数组长度(必须小于等于10)</param>
		/// <returns>交易是否成功设置</returns>
		public bool receiptConstruct(MsgDisplayCapabilities[] receiptConstruct,int nCount)
		{
			// Array form, forwarded unchanged, with nCount capped at 10 by the documented limit.
			return DLLProgram.Reconciliation_receiptConstruct(this.intPtrReconciliation, receiptConstruct, nCount);
		}
		#endregion
		
		#region Reconciliation_mobilePhone
		/// <summary>
		/// 手机号数据
		/// </summary>
		/// <param name="mPhoneNo">手机号数据</param>
		/// <param name="nCount">mPhoneNo数组长度(必须小于等于10)</param>
		/// <returns>交易是否成功设置</returns>
		public bool mobilePhone(mobilePhoneNumber[] mPhoneNo,int nCount)
		{
			// Array form of mobilePhone. nCount goes through unchecked and must fit both the array
			// and the cap of 10.
			return DLLProgram.Reconciliation_mobilePhone(this.intPtrReconciliation, mPhoneNo, nCount);
		}
		#endregion
		
		#region Reconciliation_currency
		/// <summary>
		/// 货币
		/// <para>Euro---[EUR, Euro Member Countries]</para>
		/// <para>Japanese yen---[JPY, Japan]</para>
		/// <para>United States dollar---[USD, United States Of America (The)]</para>
		/// <para>全部参考ISO-4217标准</para>
		/// </summary>
		/// <param name="Ccy">ISO4217ActiveCurrency,货币</param>
		/// <returns>交易是否成功设置</returns>
		public bool currency(ISO4217ActiveCurrency Ccy)
		{
			// Typed currency, the alternative to currency(string), sent through its own native
			// entry point.
			return DLLProgram.Reconciliation_currency(this.intPtrReconciliation, Ccy);
		}
		#endregion
		
	
		#region Reconciliation_accountType
		/// <summary>
		/// 银行账户类型
		/// <para>DebitCard--用于储蓄或支票账户的卡.</para>
		/// <para>CreditCard--信用卡账户.在此配置，交易具有即时结算的可能性</para>
		/// <para>ChargeCard--收费卡账户。在此设置中，将慷慨地予以宽恕，交易的即时解决是可能的</para>
		/// </summary>
		/// <param name="AcctTp">CardAccountType3Code,银行账户类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool accountType(CardAccountType3Code AcctTp)
		{
			// The typed names (DebitCard, CreditCard, ChargeCard) differ from the string
			// overload's Debit and Credit, so a name from one form cannot be reused in the other.
			return DLLProgram.Reconciliation_accountType(this.intPtrReconciliation, AcctTp);
		}
		#endregion
		
			
		#region Reconciliation_transactionType
		/// <summary>
		/// 交易类型
		/// <para>Payment</para>
		/// <para>Reversal</para>
		/// </summary>
		/// <param name="TxTp">TransactionType,交易类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool transactionType(TransactionType TxTp)
		{
			// Typed alternative to transactionType(string), sent through its own native entry
			// point.
			return DLLProgram.Reconciliation_transactionType(this.intPtrReconciliation, TxTp);
		}
		#endregion
		

		#region Reconciliation_amountQualifier
		/// <summary>
		/// 金额限定符
		/// <para>Approximate---Approximate</para>
		/// <para>Limit--Limit</para>
		/// <para>Requested--Requested</para>
		/// <para>Reserved--Reserved</para>
		/// <para>ToBeConfirmed--ToBeConfirmed</para>
		/// </summary>
		/// <param name="AmtQlfr">TypeOfAmount8Code,金额限定符</param>
		/// <returns>交易是否成功设置</returns>
		public bool amountQualifier(TypeOfAmount8Code AmtQlfr)
		{
			// This enum's names are Requested, Limit and so on, while the string overload uses
			// RequestedAmount and similar names. Match the form to the overload you call.
			return DLLProgram.Reconciliation_amountQualifier(this.intPtrReconciliation, AmtQlfr);
		}
		#endregion
		
		#region Reconciliation_reconciliationType
		/// <summary>
		/// 对账类型
		/// <para>Closure---轧账</para>
		/// <para>Preparation---准备</para>
		/// <para>Verification---检验</para>
		/// </summary>
		/// <param name="reconciliationType">ReconciliationType1Code,对账类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool reconciliationType(ReconciliationType1Code reconciliationType)
		{
			// Typed reconciliation type, for example Closure. reconciliationType(string) takes the
			// same names as text.
			return DLLProgram.Reconciliation_reconciliationType(this.intPtrReconciliation, reconciliationType);
		}
		#endregion
		
		#region Reconciliation_cardEntryMode
		/// <summary>
		/// 卡输入模式
		/// <para>Chip---芯片</para>
		/// <para>Contactless---非接</para>
		/// <para>Fallback---降级非接</para>
		/// <para>Key---键盘手输方式</para>
		/// <para>Magnetic---磁条</para>
		/// <para>Unknown---磁条读卡片没读出卡信息,但又不能判断是属于主动取消还是读卡异常,由收银台自己决定降级键盘输入还是取消交易</para>
		/// </summary>
		/// <param name="cardDataEntryMode">CardDataReadingCode,读卡类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool cardDataEntryMode(CardDataReadingCode cardDataEntryMode)
		{
			// Typed entry mode, using the same mode names as the string overload.
			return DLLProgram.Reconciliation_cardDataEntryMode(this.intPtrReconciliation, cardDataEntryMode);
		}
		#endregion
		
		#region reconciliation_attendanceContextCode
		/// <summary>
		/// 用户使用场景
		/// <para>Attended--感应持卡人参与环境</para>
		/// <para>Unattended--非收款员参与的环境</para>
		/// </summary>
		/// <param name="attendanceContext">AttendanceContextCode,用户使用场景</param>
		/// <returns>交易是否成功设置</returns>
		public bool attendanceContext(AttendanceContextCode attendanceContext)
		{
			// Typed attendance context; the string overload that follows passes Attended or
			// Unattended as text.
			return DLLProgram.Reconciliation_attendanceContext(this.intPtrReconciliation, attendanceContext);
		}
		#endregion
		

		#region Reconciliation_attendanceContextByString
		/// <summary>
		/// 用户使用场景
		/// <para>Attended--感应持卡人参与环境</para>
		/// <para>Unattended--非收款员参与的环境</para>
		/// </summary>
		/// <param name="strIn">用户使用场景</param>
		/// <returns>交易是否成功设置</returns>
		public bool attendanceContext(string strIn) {
            // String form of the attendance context, checked only by the library.
            return DLLProgram.Reconciliation_attendanceContextByString(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_acquireManagerPwd
		/// <summary>
		/// 获取管理员密码
		/// </summary>
		/// <param name="strIn">管理员密码</param>
		/// <returns>交易是否成功设置</returns>
		public bool acquireManagerPwd(string strIn)
		{
			// The manager password is forwarded as text, and the wrapper keeps no copy of it.
			return DLLProgram.Reconciliation_acquireManagerPwd(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_additionalService
		/// <summary>
		/// 'FullService': 全业务交易. 
		/// <para>'MerchandiseReturn':国内退货交易. </para>
		/// <para>'Recovery':充正交易.</para>
		/// <para>'Reprint' :重打印交易</para> 
		/// <para>'Void':撤销交易.</para> 
		/// <para>'OfflineBatchClose':脱机批结算.</para>
		/// <para>'OnLinePayment':二维码在线支付交易. 目前只预留</para>
		/// <para>'OfflinePayment':二维码脱机支付交易</para> 
		/// <para>'Reservation':预授权交易</para> 
		/// <para>'ReservationBrush':预授权交易(刷卡)</para>
		/// <para>'ReservationScanCode':预授权交易(扫码)</para> 
		/// <para>'ReservationCancellation':预授权撤销交易.</para>
		/// <para>'ReservationCancellationBrush':预授权撤销交易(刷卡)</para> 
		/// <para>'ReservationCancellationScanCode':预授权撤销交易(扫码)</para> 
		/// <para>'ReservationCompletion':预授权完成(入账请求).</para>
		/// <para>'ReservationCompletionBrush':预授权完成(入账请求)(刷卡)</para>
		/// <para>'ReservationCompletionScanCode':预授权完成(入账请求)(扫码)</para> 
		/// <para>'ReservationCompletionCancellation':预授权完成撤销.</para> 
		/// <para>'ReservationCompletionCancellationBrush':预授权完成撤销(刷卡)</para>
		/// <para>'ReservationCompletionCancellationScanCode':预授权完成撤销(扫码)</para>
		/// <para>'SignIn':签到. </para>
		/// <para>'GetSettle':结算数据</para>
		/// <para>'GetConfig':配置数据.</para>
		/// <para>'GetStatus' :得到状态</para>
		/// <para>'SignOut':签退. </para>
		/// <para>'BankAuthenticationCode' : 通联二维码鉴权</para>
		/// <para>'Debit':二次消费</para>
		/// <para>'Refundment' : 二次退货</para>
		/// <para>'DownQrcode':下载二维码</para>
		/// <para>'Scanning'  : 扫一扫处理</para>
		/// <para>'BankAuthenticationCode':  通联二维码鉴权</para>
		/// <para>'ScanMerchantInformation': 扫描商户信息码</para>
		/// <para>'PrintMerchantCode':   打印商户条码</para>
		/// <para>'DownGeneralCharacter ':   下载通用字符</para>
		/// </summary>
		/// <param name="strIn">附加服务类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool additionalService(string strIn)
		{
			// The service name goes through as text. The wrapper does not check it against the
			// names listed above.
			return DLLProgram.Reconciliation_additionalService(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_accountReference
		/// <summary>
		/// 账户参考信息
		/// </summary>
		/// <param name="strIn">账户参考信息</param>
		/// <returns>交易是否成功设置</returns>
		public bool accountReference(string strIn)
		{
			return DLLProgram.Reconciliation_accountReference(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_reconciliationTypeByString
		/// <summary>
		/// reconciliation类型
		/// <para>Closure---轧账</para>
		/// <para>Preparation---准备</para>
		/// <para>Verification---检验</para>
		/// </summary>
		/// <param name="strIn">reconciliation类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool reconciliationType(string strIn) {
            // String twin of reconciliationType(ReconciliationType1Code), taking names such as
            // Closure or Verification.
            return DLLProgram.Reconciliation_reconciliationTypeByString(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_acquirerIdentification
		/// <summary>
		/// 交易 Acquirer 标识
		/// </summary>
		/// <param name="strIn">交易 Acquirer 标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool acquirerIdentification(string strIn)
		{
			return DLLProgram.Reconciliation_acquirerIdentification(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		#region Reconciliation_poiReconciliationIdentification
		/// <summary>
		/// POI对账标识
		/// </summary>
		/// <param name="strIn">POI对账标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool poiReconciliationIdentification(string strIn)
		{
			// The POI reconciliation identifier is forwarded unchanged as a string.
			return DLLProgram.Reconciliation_poiReconciliationIdentification(this.intPtrReconciliation, strIn);
		}
		#endregion
		
		
		#region Reconciliation_terminal
		/// <summary>
		/// 设置交易执行终端 USB/RS232
		/// </summary>
		/// <param name="strInSn">机器序列号</param>
		/// <returns>交易是否成功设置</returns>
		public bool terminal(string strInSn)
        {
            // Selects the target by serial number. terminalOnLan, terminalOnUsb, terminalOnUart,
            // serviceDestination and terminalOnBluetooth select a target in other ways, each
            // through its own native call.
            return DLLProgram.Reconciliation_terminal(this.intPtrReconciliation, strInSn);
        }
		#endregion
		
		#region Reconciliation_serviceIdSNDestination
		/// <summary>
		/// 设置交易执行终端
		/// </summary>
		/// <param name="strInServiceId">服务id</param>
		/// <param name="strInSn">机器序列号</param>
		/// <returns>交易是否成功设置</returns>
		public bool serviceDestination(string strInServiceId, string strInSn)
        {
            // Selects the target by service id and serial number together, in one native call.
            return DLLProgram.Reconciliation_serviceIdSNDestination(this.intPtrReconciliation, strInServiceId, strInSn);
        }
		/// <summary>
		/// 设置交易执行终端(扫码枪)
		/// </summary>
		/// <param name="strInServiceId">服务id</param>
		/// <returns>交易是否成功设置</returns>
		public bool serviceDestination(string strInServiceId)
        {
            // The one-argument overload calls a different native function; it is not the
            // two-argument call with an empty serial.
            return DLLProgram.Reconciliation_serviceDestination(this.intPtrReconciliation, strInServiceId);
        }
		#endregion
			
		#region Reconciliation_terminalOnLan
		/// <summary>
		/// 设置交易执行终端 Lan
		/// </summary>
		/// <param name="strInIp">终端IP</param>
		/// <param name="strInPort">终端通信端口</param>
		/// <returns>交易是否成功设置</returns>
		public bool terminalOnLan(string strInIp, string strInPort)
        {
            // IP and port both travel as strings, and the port is not parsed here.
            return DLLProgram.Reconciliation_terminalOnLan(this.intPtrReconciliation, strInIp, strInPort);
        }
		#endregion
		
		#region Reconciliation_terminalOnUsb
		/// <summary>
		/// 设置交易执行终端 USB
		/// </summary>
		/// <param name="strInSerialPort">选择串口号</param>
		/// <returns>交易是否成功设置</returns>
		public bool terminalOnUsb(string strInSerialPort)
        {
            // The USB target is named by a serial port string, forwarded unchanged.
            return DLLProgram.Reconciliation_terminalOnUsb(this.intPtrReconciliation, strInSerialPort);
        }
		#endregion
			
		#region Reconciliation_terminalOnUart
		/// <summary>
		/// 设置交易执行终端 Uart
		/// </summary>
		/// <param name="strInSerialPort">选择串口号</param>
		/// <returns>交易是否成功设置</returns>
		public bool terminalOnUart(string strInSerialPort)
        {
            // Takes the same argument as terminalOnUsb but makes a distinct native call.
            return DLLProgram.Reconciliation_terminalOnUart(this.intPtrReconciliation, strInSerialPort);
        }
		#endregion
		
		#region Reconciliation_terminalOnBluetooth
		/// <summary>
		/// 设置交易执行终端 蓝牙
		/// </summary>
		/// <param name="strInBtMac">当前蓝牙MAC地址</param>
		/// <returns>交易是否成功设置</returns>
		bool terminalOnBluetooth(string strInBtMac)
        {
            // Declared without an access modifier, so it is private to this class.
            return DLLProgram.Reconciliation_terminalOnBluetooth(this.intPtrReconciliation, strInBtMac);
        }
		#endregion
	}
}
