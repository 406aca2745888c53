/*
 * Wraps one native refund request behind a handle and forwards each setting to the library's
 * matching Refund_* call. The constructor creates the handle, and each setter passes it along with
 * a single value and returns the library's bool as it is. startAsyncExchange finally sends the
 * prepared request together with a result callback. String and enum overloads cover the same
 * fields, and List overloads copy into a 100-slot array first (300 for sale items). Dispose or
 * the finalizer destroys the handle once and zeroes the field, so later calls forward IntPtr.Zero.
 */
namespace VeldaTec
{
    using System;
    using System.Collections.Generic;
    using System.Text;
	
	//////////////////////////////////////////////////////////////////
	/// <summary>
	/// Refund类.
	/// <para>create date: 2024/3/26</para>
	/// </summary>
	public class CRefund
	{	
		//类指针
		public IntPtr intPtrRefund;	
		
		#region Construction and Destruction
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public CRefund()
		{ 
			// The handle is stored without any test, and every later method passes this exact
			// value.
			this.intPtrRefund = DLLProgram.CreateRefund();
		}
        /// <summary>
        /// Ensures the release block in Dispose(bool) runs only once per instance.
        /// </summary>
        private bool disposed = false;

        public void Dispose()
        {
            // Explicit release, using the same logic the finalizer uses.
            Dispose(true);
            // With the handle already released, finalization is skipped so Dispose(false) does not
            // run a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing is never read, because the native handle must be freed on both paths and the
        /// class holds no other resource.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Calling Dispose() twice destroys the native object on the first call only.
            if (!this.disposed)
            {
                // A zero handle is never handed to the native destroy call.
                if (this.intPtrRefund != IntPtr.Zero)
                {
                    DLLProgram.DestroyRefund(this.intPtrRefund);
                    // After this, setters forward IntPtr.Zero instead of the address of a
                    // destroyed object.
                    this.intPtrRefund = IntPtr.Zero;
                }

                // Set even when the handle was already zero, so this block is entered once at
                // most.
                this.disposed = true;
            }
        }

        ~CRefund()
		{
            // Reached only when Dispose() was not called. The native object is then freed during
            // garbage collection, on the finalizer thread.
            Dispose(false);
		}
		
		/// <summary>
		/// 销毁CRefund.
		/// </summary>
		public void DestroyRefund()
		{
            // Hands the current handle to the native destroy call once, then zeroes the field and
            // sets the disposed flag so Dispose and the finalizer do not destroy it again.
            if (!this.disposed)
            {
                DLLProgram.DestroyRefund(this.intPtrRefund);
                this.intPtrRefund = IntPtr.Zero;
                this.disposed = true;
            }
        }
		#endregion
		
		#region Refund_InitParameters
		/// <summary>
		///初始化参数
		/// </summary>
		public void Refund_InitParameters()
		{
            // Only the handle crosses, and the wrapper holds no parameter state itself.
            DLLProgram.Refund_InitParameters(this.intPtrRefund);
        }	
		#endregion
		
		#region Refund_DestroyParameters
		/// <summary>
		///销毁参数
		/// </summary>
		public void  Refund_DestroyParameters()
		{
            // The field is not changed by this call, so Dispose is still needed for the handle.
            DLLProgram.Refund_DestroyParameters(this.intPtrRefund);
        }	
		#endregion
		
		
		#region Refund_startAsyncExchange
		/// <summary>
		/// 开始异步交易
		/// </summary>
		/// <param name="func">返回执行结果的回调函数</param>
		/// <returns>交易是否成功开始</returns>
		public bool startAsyncExchange(ST_Refund_Callback_Func func) 
		{
            // The bool only says whether the exchange started; the result comes later through
            // func. The wrapper does not store func, so the caller's reference must keep it alive
            // while the refund runs.
            return DLLProgram.Refund_startAsyncExchange(this.intPtrRefund, func);
        }
		#endregion
		
		#region Refund_exchangeIdentification
		/// <summary>
		/// 同步交易标识
		/// </summary>
		/// <param name="strOut">获取的交易标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool exchangeIdentification(StringBuilder strOut)
		{
			// The identifier is written into the caller-supplied builder, and the bool only
			// reports success.
			return DLLProgram.Refund_exchangeIdentification(this.intPtrRefund, strOut);
		}
		#endregion
			
		#region Refund_targetSN
		/// <summary>
		/// 交易执行的目标设备
		/// </summary>
		/// <param name="strOut">获取的执行交易的sn</param>
		/// <returns>交易是否成功设置</returns>
		public bool targetSN(StringBuilder strOut)
		{
			// The executing device's serial number is written into strOut, following the same
			// pattern as exchangeIdentification.
			return DLLProgram.Refund_targetSN(this.intPtrRefund, strOut);
		}
		#endregion


		#region Refund_accountTypeByString
		/// <summary>
		/// 账户类型
		/// <para>Debit---Debit account </para>
		/// <para>Credit--Credit account </para>
		/// </summary>
		/// <param name="strIn">账户类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool accountType(string strIn) {
            // Account type as a name such as Debit or Credit. Acceptance is decided by the
            // library, not here.
            return DLLProgram.Refund_accountTypeByString(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_additionalSaleData
		/// <summary>
		/// 附加销售数据
		/// </summary>
		/// <param name="strInAddtlSaleData">附加销售数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool additionalSaleData(string strInAddtlSaleData)
		{
			// additionalSaleData, additionalSaleData1 and additionalSaleData2 are separate
			// free-text slots, each with its own native call.
			return DLLProgram.Refund_additionalSaleData(this.intPtrRefund, strInAddtlSaleData);
		}
		#endregion
		
		#region Refund_additionalSaleData1
		/// <summary>
		/// 附加销售数据1
		/// </summary>
		/// <param name="strInAddtlSaleData">附加销售数据1</param>
		/// <returns>交易是否成功设置</returns>
		public bool additionalSaleData1(string strInAddtlSaleData)
		{
			return DLLProgram.Refund_additionalSaleData1(this.intPtrRefund, strInAddtlSaleData);
		}
		#endregion
		
		#region Refund_additionalSaleData2
		/// <summary>
		/// 附加销售数据2
		/// </summary>
		/// <param name="strInAddtlSaleData">附加销售数据2</param>
		/// <returns>交易是否成功设置</returns>
		public bool additionalSaleData2(string strInAddtlSaleData)
		{
			return DLLProgram.Refund_additionalSaleData2(this.intPtrRefund, strInAddtlSaleData);
		}
		#endregion
		
		#region Refund_addressLine
		/// <summary>
		/// 地址
		/// </summary>
		/// <param name="strIn">地址</param>
		/// <returns>交易是否成功设置</returns>
		public bool addressLine(string strIn)
		{
			return DLLProgram.Refund_addressLine(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_cardBrand
		/// <summary>
		/// 卡品牌
		/// </summary>
		/// <param name="strIn">卡品牌</param>
		/// <returns>交易是否成功设置</returns>
		public bool cardBrand(string strIn)
		{
			// Card brand can only be set as text.
			return DLLProgram.Refund_cardBrand(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_cardDataEntryModeByString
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
            // Entry mode by name, such as Contactless or Key. The CardDataReadingCode overload is
            // the typed alternative.
            return DLLProgram.Refund_cardDataEntryModeByString(this.intPtrRefund, strIn);
		}
		#endregion
				
		#region Refund_cashback
		/// <summary>
		/// 返现
		/// </summary>
		/// <param name="strIn">返现金额</param>
		/// <returns>交易是否成功设置</returns>
		public bool cashback(string strIn)
		{
			// Amounts are strings throughout, so the caller fixes the format. Nothing here
			// converts or rounds them.
			return DLLProgram.Refund_cashback(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_cashierIdentification
		/// <summary>
		/// 出纳员标识
		/// </summary>
		/// <param name="strIn">出纳员标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool cashierIdentification(string strIn)
		{
			return DLLProgram.Refund_cashierIdentification(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_currencyByString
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
            // The currency name goes as text. currency(ISO4217ActiveCurrency) uses a separate
            // native entry point.
            return DLLProgram.Refund_currencyByString(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_cvv2
		/// <summary>
		/// 卡验证码
		/// </summary>
		/// <param name="strIn">卡验证码</param>
		/// <returns>交易是否成功设置</returns>
		public bool cvv2(string strIn)
		{
			// The card verification code is passed straight through, and this object keeps no
			// copy.
			return DLLProgram.Refund_cvv2(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_emailAddress
		/// <summary>
		/// 电子邮件
		/// </summary>
		/// <param name="strIn">电子邮件</param>
		/// <returns>交易是否成功设置</returns>
		public bool emailAddress(string strIn)
		{
			return DLLProgram.Refund_emailAddress(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_expiryDate
		/// <summary>
		/// 过期时间
		/// <para>格式：MMYY</para>
		/// </summary>
		/// <param name="strIn">过期时间MMYY</param>
		/// <returns>交易是否成功设置</returns>
		public bool expiryDate(string strIn)
		{
			// Four characters, month first and then the year. Nothing checks the format before the
			// call.
			return DLLProgram.Refund_expiryDate(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_forceOnlineFlag
		/// <summary>
		/// 强制在线
		/// <para>目前指刷脸，卡通道，签名需要强转在线的情形，后面可扩展</para>
		/// </summary>
		/// <param name="bInFlag">是否强制在线</param>
		/// <returns>交易是否成功设置</returns>
		public bool forceOnlineFlag(bool bInFlag)
		{
			// The bool goes through unchanged, and no default is set on this side.
			return DLLProgram.Refund_forceOnlineFlag(this.intPtrRefund, bInFlag);
		}
		#endregion
		
		#region Refund_gratuity
		/// <summary>
		/// 小费
		/// </summary>
		/// <param name="strIn">小费</param>
		/// <returns>交易是否成功设置</returns>
		public bool gratuity(string strIn)
		{
			// Gratuity is its own amount and is never combined with the other amounts here.
			return DLLProgram.Refund_gratuity(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_invoiceNumber
		/// <summary>
		/// 发票号
		/// </summary>
		/// <param name="strIn">发票号</param>
		/// <returns>交易是否成功设置</returns>
		public bool invoiceNumber(string strIn)
		{
			return DLLProgram.Refund_invoiceNumber(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_maskedPAN
		/// <summary>
		/// 脱敏卡号
		/// </summary>
		/// <param name="strIn">脱敏卡号</param>
		/// <returns>交易是否成功设置</returns>
		public bool maskedPAN(string strIn)
		{
			// The masked card number is forwarded as received. It is independent of pan.
			return DLLProgram.Refund_maskedPAN(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_merchantCategoryCode
		/// <summary>
		/// 商户分类码
		/// </summary>
		/// <param name="strIn">商户分类码</param>
		/// <returns>交易是否成功设置</returns>
		public bool merchantCategoryCode(string strIn)
		{
			return DLLProgram.Refund_merchantCategoryCode(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_merchantIdentification
		/// <summary>
		/// 商户标识
		/// </summary>
		/// <param name="strIn">商户标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool merchantIdentification(string strIn)
		{
			return DLLProgram.Refund_merchantIdentification(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_merchantIdentificationName
		/// <summary>
		/// 商户名称
		/// </summary>
		/// <param name="strIn">商户名称</param>
		/// <returns>交易是否成功设置</returns>
		public bool merchantIdentificationName(string strIn)
		{
			return DLLProgram.Refund_merchantIdentificationName(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_orgAuthorisationCode
		/// <summary>
		/// 授权码
		/// </summary>
		/// <param name="strIn">授权码</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgAuthorisationCode(string strIn)
		{
			// Each org* setter forwards one detail of the original transaction as a separate
			// string, through a separate native call.
			return DLLProgram.Refund_orgAuthorisationCode(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_orgAuthorisationIdentification
		/// <summary>
		/// 授权标识
		/// </summary>
		/// <param name="strIn">授权标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgAuthorisationIdentification(string strIn)
		{
			return DLLProgram.Refund_orgAuthorisationIdentification(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_orgIssuerReferenceData
		/// <summary>
		/// Org发卡方参考数据
		/// </summary>
		/// <param name="strIn">Org发卡方参考数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgIssuerReferenceData(string strIn)
		{
			return DLLProgram.Refund_orgIssuerReferenceData(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_orgPoiIdentificationId
		/// <summary>
		/// Org Poi标识
		/// </summary>
		/// <param name="strIn">Org Poi标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgPoiIdentificationId(string strIn)
		{
			return DLLProgram.Refund_orgPoiIdentificationId(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_orgPoiTransactionIdentification
		/// <summary>
		/// Org Poi交易标识
		/// </summary>
		/// <param name="strIn">Org Poi交易标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgPoiTransactionIdentification(string strIn)
		{
			return DLLProgram.Refund_orgPoiTransactionIdentification(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_orgTransactionDateTime
		/// <summary>
		/// Org交易时间
		/// </summary>
		/// <param name="strIn">Org交易时间</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgTransactionDateTime(string strIn)
		{
			// The original date-time is plain text and is not parsed before forwarding.
			return DLLProgram.Refund_orgTransactionDateTime(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_orgTransactionReference
		/// <summary>
		/// Org交易标识
		/// </summary>
		/// <param name="strIn">Org交易标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgTransactionReference(string strIn)
		{
			return DLLProgram.Refund_orgTransactionReference(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_orgExchangeIdentification
		/// <summary>
		/// Org交易唯一标识
		/// </summary>
		/// <param name="strIn">Org交易唯一标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool orgExchangeIdentification(string strIn)
		{
			return DLLProgram.Refund_orgExchangeIdentification(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_pan
		/// <summary>
		/// 卡号
		/// </summary>
		/// <param name="strIn">卡号</param>
		/// <returns>交易是否成功设置</returns>
		public bool pan(string strIn)
		{
			// The full card number goes unchanged. maskedPAN is never derived from it.
			return DLLProgram.Refund_pan(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_partialApproval
		/// <summary>
		/// 部分批准标志
		/// </summary>
		/// <param name="bInFlag">部分批准标志</param>
		/// <returns>交易是否成功设置</returns>
		public bool partialApproval(bool bInFlag)
		{
			return DLLProgram.Refund_partialApproval(this.intPtrRefund, bInFlag);
		}
		#endregion
		
		#region Refund_poiIdentificationId
		/// <summary>
		/// Poi标识
		/// </summary>
		/// <param name="strIn">Poi标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool poiIdentificationId(string strIn)
		{
			return DLLProgram.Refund_poiIdentificationId(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_postCode
		/// <summary>
		///邮政编码
		/// </summary>
		/// <param name="strIn">邮政编码</param>
		/// <returns>交易是否成功设置</returns>
		public bool postCode(string strIn)
		{
			return DLLProgram.Refund_postCode(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_requestedAmount
		/// <summary>
		/// 交易金额
		/// </summary>
		/// <param name="strIn">交易金额</param>
		/// <returns>交易是否成功设置</returns>
		public bool requestedAmount(string strIn)
		{
			// None of the amount setters (requested, total, cumulative, reversed, cashback) is
			// calculated from another in this class.
			return DLLProgram.Refund_requestedAmount(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_requiredESignFlag
		/// <summary>
		/// 电子签名标志
		/// </summary>
		/// <param name="bInFlag">电子签名标志</param>
		/// <returns>交易是否成功设置</returns>
		public bool requiredESignFlag(bool bInFlag)
		{
			return DLLProgram.Refund_requiredESignFlag(this.intPtrRefund, bInFlag);
		}
		#endregion
		
		#region Refund_runInBackground
		/// <summary>
		/// 作为后台任务执行
		/// </summary>
		/// <param name="bInFlag">是否作为后台任务执行交易</param>
		/// <returns>交易是否成功设置</returns>
		public bool runInBackground(bool bInFlag)
		{
			// Only marks the request. The exchange itself is still started by startAsyncExchange.
			return DLLProgram.Refund_runInBackground(this.intPtrRefund, bInFlag);
		}
		#endregion
		
		#region Refund_isFullReversal
		/// <summary>
		/// 全额冲账标志
		/// </summary>
		/// <param name="bInFlag">全额冲账标志</param>
		/// <returns>交易是否成功设置</returns>
		public bool isFullReversal(bool bInFlag)
		{
			// Setting the full-reversal flag leaves reversedAmount untouched.
			return DLLProgram.Refund_isFullReversal(this.intPtrRefund, bInFlag);
		}
		#endregion
		
		#region Refund_reversalReason
		/// <summary>
		/// 冲销原因
		/// </summary>
		/// <param name="strIn">冲销原因</param>
		/// <returns>交易是否成功设置</returns>
		public bool reversalReason(string strIn)
		{
			return DLLProgram.Refund_reversalReason(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_reversedAmount
		/// <summary>
		/// 撤销金额
		/// </summary>
		/// <param name="strIn">撤销金额</param>
		/// <returns>交易是否成功设置</returns>
		public bool reversedAmount(string strIn)
		{
			return DLLProgram.Refund_reversedAmount(this.intPtrRefund, strIn);
		}
		#endregion		
			
		#region Refund_amountQualifierByString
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
            // String qualifier names carry an Amount suffix, unlike the TypeOfAmount8Code
            // overload's names.
            return DLLProgram.Refund_amountQualifierByString(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_cumulativeAmount
		/// <summary>
		/// 累计金额
		/// </summary>
		/// <param name="strIn">累计金额</param>
		/// <returns>交易是否成功设置</returns>
		public bool cumulativeAmount(string strIn)
		{
			return DLLProgram.Refund_cumulativeAmount(this.intPtrRefund, strIn);
		}
		#endregion
			
		#region Refund_tokenIdentification
		/// <summary>
		/// 标记标识
		/// </summary>
		/// <param name="strIn">标记标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool tokenIdentification(string strIn)
		{
			return DLLProgram.Refund_tokenIdentification(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_totalAmount
		/// <summary>
		///总金额
		/// </summary>
		/// <param name="strIn">总金额</param>
		/// <returns>交易是否成功设置</returns>
		public bool totalAmount(string strIn)
		{
			// The total is not checked against items, taxes or fees.
			return DLLProgram.Refund_totalAmount(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_track1
		/// <summary>
		/// 磁道1数据
		/// </summary>
		/// <param name="strIn">磁道1数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool track1(string strIn)
		{
			// track1, track2 and track3 each forward one raw string to their own native call.
			return DLLProgram.Refund_track1(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_track2
		/// <summary>
		/// 磁道2数据
		/// </summary>
		/// <param name="strIn">磁道2数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool track2(string strIn)
		{
			return DLLProgram.Refund_track2(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_track3
		/// <summary>
		/// 磁道3数据
		/// </summary>
		/// <param name="strIn">磁道3数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool track3(string strIn)
		{
			return DLLProgram.Refund_track3(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_transactionReference
		/// <summary>
		/// 交易标识
		/// </summary>
		/// <param name="strIn">交易标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool transactionReference(string strIn)
		{
			return DLLProgram.Refund_transactionReference(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_transactionTypeByString
		/// <summary>
		/// 交易类型
		/// <para>Payment---Payment</para>
		/// <para>Reversal---Reversal</para>
		/// </summary>
		/// <param name="strIn">交易类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool transactionType(string strIn) {
            // Takes Payment or Reversal as text. The TransactionType overload is the typed form.
            return DLLProgram.Refund_transactionTypeByString(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_addSaleItem
		/// <summary>
		/// 本次消费具体商品信息. 品名,单位,单价,数量,金额等.
		/// </summary>
		/// <param name="SaleItems">本次消费具体商品信息. 品名,单位,单价,数量,金额等.</param>
		/// <returns>交易是否成功设置</returns>
		public bool addSaleItem(List<RetailerSaleItem> SaleItems)
		{
			// A 300-slot buffer, the cap the array overload documents, so the list may hold at most
			// 300 items; a longer list throws IndexOutOfRangeException during the copy, before any
			// native call. Unused slots stay at their defaults.
			RetailerSaleItem[] data = new RetailerSaleItem[300];
			int nCount = 0;
					
			// The count sent is the list's, not the buffer's. For example, 5 items send nCount 5
			// with 300 slots, and a null list throws NullReferenceException here.
			nCount = SaleItems.Count;
			// Copies by index, so the library sees the items in list order.
			for (int i = 0; i < SaleItems.Count; i++)
            {
                data[i] = SaleItems[i];
            }
		    // The List is not retained after this call; only the buffer and count reach the
		    // library.
		    bool bRet = DLLProgram.Refund_addSaleItem(this.intPtrRefund, data, nCount);
        

			return bRet;
		}
		#endregion
		
		#region Refund_valueAddedTax
		/// <summary>
		/// 增值税数据
		/// </summary>
		/// <param name="taxList">增值税数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool valueAddedTax(List<DetailedAmount> taxList)
		{
			// Same copy pattern as addSaleItem, into 100 slots, with nCount carrying the real count.
			DetailedAmount[] data = new DetailedAmount[100];
			int nCount = 0;
					
			nCount = taxList.Count;
			for (int i = 0; i < taxList.Count; i++)
            {
                data[i] = taxList[i];
            }
		    // Taxes and fees share DetailedAmount but reach separate native setters.
		    bool bRet = DLLProgram.Refund_valueAddedTax(this.intPtrRefund, data, nCount);
        

			return bRet;
		}
		#endregion
		
		#region Refund_fees
		/// <summary>
		/// 费用数据
		/// </summary>
		/// <param name="fees">费用数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool fees(List<DetailedAmount> fees)
		{
			// Same 100-slot copy, sent to the fees setter.
			DetailedAmount[] data = new DetailedAmount[100];
			int nCount = 0;
					
			nCount = fees.Count;
			for (int i = 0; i < fees.Count; i++)
            {
                data[i] = fees[i];
            }
		    bool bRet = DLLProgram.Refund_fees(this.intPtrRefund, data, nCount);
        

			return bRet;
		}
		#endregion
		
		#region Refund_receiptConstruct
		/// <summary>
		/// 凭密结构数据
		/// </summary>
		/// <param name="receiptConstruct">凭密结构数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool receiptConstruct(List<MsgDisplayCapabilities> receiptConstruct)
		{
			// Same 100-slot copy for MsgDisplayCapabilities entries.
			MsgDisplayCapabilities[] data = new MsgDisplayCapabilities[100];
			int nCount = 0;
					
			nCount = receiptConstruct.Count;
			for (int i = 0; i < receiptConstruct.Count; i++)
            {
                data[i] = receiptConstruct[i];
            }
		    bool bRet = DLLProgram.Refund_receiptConstruct(this.intPtrRefund, data, nCount);
        

			return bRet;
		}
		#endregion
		
		#region Refund_mobilePhone
		/// <summary>
		/// 手机号数据
		/// </summary>
		/// <param name="mPhoneNo">手机号数据</param>
		/// <returns>交易是否成功设置</returns>
		public bool mobilePhone(List<mobilePhoneNumber> mPhoneNo)
		{
			// Same 100-slot copy for phone numbers. An empty list forwards nCount 0.
			mobilePhoneNumber[] data = new mobilePhoneNumber[100];
			int nCount = 0;
					
			nCount = mPhoneNo.Count;
			for (int i = 0; i < mPhoneNo.Count; i++)
            {
                data[i] = mPhoneNo[i];
            }
		    bool bRet = DLLProgram.Refund_mobilePhone(this.intPtrRefund, data, nCount);
        

			return bRet;
		}
		#endregion
		
		#region Refund_addSaleItem
		/// <summary>
		/// 本次消费具体商品信息. 品名,单位,单价,数量,金额等
		/// </summary>
		/// <param name="SaleItems">本次消费具体商品信息. 品名,单位,单价,数量,金额等</param>
		/// <param name="nCount">SaleItems数组长度(必须小于等于300)</param>
		/// <returns>交易是否成功设置</returns>
		public bool addSaleItem(RetailerSaleItem[] SaleItems,int nCount)
		{
			// Array and count go through without copying. nCount must fit the array's length and
			// the documented cap of 300.
			return DLLProgram.Refund_addSaleItem(this.intPtrRefund, SaleItems, nCount);
		}
		#endregion
		
		#region Refund_valueAddedTax
		/// <summary>
		/// 增值税数据
		/// </summary>
		/// <param name="taxList">增值税数据</param>
		/// <param name="nCount">taxList数组长度(必须小于等于10)</param>
		/// <returns>交易是否成功设置</returns>
		public bool valueAddedTax(DetailedAmount[] taxList,int nCount)
		{
			// nCount is forwarded unchecked and must stay within the array and the documented cap
			// of 10.
			return DLLProgram.Refund_valueAddedTax(this.intPtrRefund, taxList, nCount);
		}
		#endregion
		
		#region Refund_fees
		/// <summary>
		/// 费用数据
		/// </summary>
		/// <param name="fees">费用数据</param>
		/// <param name="nCount">fees数组长度(必须小于等于10)</param>
		/// <returns>交易是否成功设置</returns>
		public bool fees(DetailedAmount[] fees,int nCount)
		{
			// Forwarded without a copy, with nCount at most 10 and no larger than the array.
			return DLLProgram.Refund_fees(this.intPtrRefund, fees, nCount);
		}
		#endregion
		
		#region Refund_receiptConstruct
		/// <summary>
		/// 凭密结构数据
		/// </summary>
		/// <param name="receiptConstruct">凭密结构数据</param>
		/// <param name="nCount">receiptConstruct数组长度(必须小于等于10)</param>
		/// <returns>交易是否成功设置</returns>
		public bool receiptConstruct(MsgDisplayCapabilities[] receiptConstruct,int nCount)
		{
			// Array forwarded as it is, with nCount limited to 10 by the documented cap.
			return DLLProgram.Refund_receiptConstruct(this.intPtrRefund, receiptConstruct, nCount);
		}
		#endregion
		
		#region Refund_mobilePhone
		/// <summary>
		/// 手机号数据
		/// </summary>
		/// <param name="mPhoneNo">手机号数据</param>
		/// <param name="nCount">mPhoneNo数组长度(必须小于等于10)</param>
		/// <returns>交易是否成功设置</returns>
		public bool mobilePhone(mobilePhoneNumber[] mPhoneNo,int nCount)
		{
			// Same array rules as the other array forms: no copy, and nCount within the array and
			// the cap of 10.
			return DLLProgram.Refund_mobilePhone(this.intPtrRefund, mPhoneNo, nCount);
		}
		#endregion
		
		#region Refund_currency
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
			// Typed currency, sent through its own native entry point.
			return DLLProgram.Refund_currency(this.intPtrRefund, Ccy);
		}
		#endregion
		
	
		#region Refund_accountType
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
			// These names (DebitCard, CreditCard, ChargeCard) differ from the string form's Debit
			// and Credit.
			return DLLProgram.Refund_accountType(this.intPtrRefund, AcctTp);
		}
		#endregion
		
			
		#region Refund_transactionType
		/// <summary>
		/// 交易类型
		/// <para>Payment</para>
		/// <para>Reversal</para>
		/// </summary>
		/// <param name="TxTp">TransactionType,交易类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool transactionType(TransactionType TxTp)
		{
			// Typed form of transactionType(string).
			return DLLProgram.Refund_transactionType(this.intPtrRefund, TxTp);
		}
		#endregion
		

		#region Refund_amountQualifier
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
			// Enum names lack the Amount suffix used by the string overload.
			return DLLProgram.Refund_amountQualifier(this.intPtrRefund, AmtQlfr);
		}
		#endregion
		
		#region Refund_reconciliationType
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
			// Typed reconciliation type, with the same names as reconciliationType(string).
			return DLLProgram.Refund_reconciliationType(this.intPtrRefund, reconciliationType);
		}
		#endregion
		
		#region Refund_cardEntryMode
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
			// Typed entry mode, with the same names as the string overload.
			return DLLProgram.Refund_cardDataEntryMode(this.intPtrRefund, cardDataEntryMode);
		}
		#endregion
		
		#region refund_attendanceContextCode
		/// <summary>
		/// 用户使用场景
		/// <para>Attended--感应持卡人参与环境</para>
		/// <para>Unattended--非收款员参与的环境</para>
		/// </summary>
		/// <param name="attendanceContext">AttendanceContextCode,用户使用场景</param>
		/// <returns>交易是否成功设置</returns>
		public bool attendanceContext(AttendanceContextCode attendanceContext)
		{
			// Typed attendance context: Attended or Unattended.
			return DLLProgram.Refund_attendanceContext(this.intPtrRefund, attendanceContext);
		}
		#endregion
		

		#region Refund_attendanceContextByString
		/// <summary>
		/// 用户使用场景
		/// <para>Attended--感应持卡人参与环境</para>
		/// <para>Unattended--非收款员参与的环境</para>
		/// </summary>
		/// <param name="strIn">用户使用场景</param>
		/// <returns>交易是否成功设置</returns>
		public bool attendanceContext(string strIn) {
            return DLLProgram.Refund_attendanceContextByString(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_acquireManagerPwd
		/// <summary>
		/// 获取管理员密码
		/// </summary>
		/// <param name="strIn">管理员密码</param>
		/// <returns>交易是否成功设置</returns>
		public bool acquireManagerPwd(string strIn)
		{
			// Manager password forwarded as text; the wrapper keeps no copy.
			return DLLProgram.Refund_acquireManagerPwd(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_additionalService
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
			// The service name is not checked here against the names listed above.
			return DLLProgram.Refund_additionalService(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_accountReference
		/// <summary>
		/// 账户参考信息
		/// </summary>
		/// <param name="strIn">账户参考信息</param>
		/// <returns>交易是否成功设置</returns>
		public bool accountReference(string strIn)
		{
			return DLLProgram.Refund_accountReference(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_reconciliationTypeByString
		/// <summary>
		/// refund类型
		/// <para>Closure---轧账</para>
		/// <para>Preparation---准备</para>
		/// <para>Verification---检验</para>
		/// </summary>
		/// <param name="strIn">refund类型</param>
		/// <returns>交易是否成功设置</returns>
		public bool reconciliationType(string strIn) {
            // String form of reconciliationType, using the same names as ReconciliationType1Code.
            return DLLProgram.Refund_reconciliationTypeByString(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_acquirerIdentification
		/// <summary>
		/// 交易 Acquirer 标识
		/// </summary>
		/// <param name="strIn">交易 Acquirer 标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool acquirerIdentification(string strIn)
		{
			return DLLProgram.Refund_acquirerIdentification(this.intPtrRefund, strIn);
		}
		#endregion
		
		#region Refund_poiReconciliationIdentification
		/// <summary>
		/// POI对账标识
		/// </summary>
		/// <param name="strIn">POI对账标识</param>
		/// <returns>交易是否成功设置</returns>
		public bool poiReconciliationIdentification(string strIn)
		{
			return DLLProgram.Refund_poiReconciliationIdentification(this.intPtrRefund, strIn);
		}
		#endregion
		
		
		#region Refund_terminal
		/// <summary>
		/// 设置交易执行终端 USB/RS232
		/// </summary>
		/// <param name="strInSn">机器序列号</param>
		/// <returns>交易是否成功设置</returns>
		public bool terminal(string strInSn)
        {
            // Targets the device by serial number. The other terminal and serviceDestination
            // methods pick the target differently, each through its own native call.
            return DLLProgram.Refund_terminal(this.intPtrRefund, strInSn);
        }
		#endregion
		
		#region Refund_serviceIdSNDestination
		/// <summary>
		/// 设置交易执行终端
		/// </summary>
		/// <param name="strInServiceId">服务id</param>
		/// <param name="strInSn">机器序列号</param>
		/// <returns>交易是否成功设置</returns>
		public bool serviceDestination(string strInServiceId, string strInSn)
        {
            // Service id and serial number are sent together in one call.
            return DLLProgram.Refund_serviceIdSNDestination(this.intPtrRefund, strInServiceId, strInSn);
        }
		/// <summary>
		/// 设置交易执行终端(扫码枪)
		/// </summary>
		/// <param name="strInServiceId">服务id</param>
		/// <returns>交易是否成功设置</returns>
		public bool serviceDestination(string strInServiceId)
        {
            // Makes a different native call from the two-argument overload.
            return DLLProgram.Refund_serviceDestination(this.intPtrRefund, strInServiceId);
        }
		#endregion
			
		#region Refund_terminalOnLan
		/// <summary>
		/// 设置交易执行终端 Lan
		/// </summary>
		/// <param name="strInIp">终端IP</param>
		/// <param name="strInPort">终端通信端口</param>
		/// <returns>交易是否成功设置</returns>
		public bool terminalOnLan(string strInIp, string strInPort)
        {
            // IP and port are both strings, and the port is not parsed here.
            return DLLProgram.Refund_terminalOnLan(this.intPtrRefund, strInIp, strInPort);
        }
		#endregion
		
		#region Refund_terminalOnUsb
		/// <summary>
		/// 设置交易执行终端 USB
		/// </summary>
		/// <param name="strInSerialPort">选择串口号</param>
		/// <returns>交易是否成功设置</returns>
		public bool terminalOnUsb(string strInSerialPort)
        {
            // Serial port name forwarded unchanged.
            return DLLProgram.Refund_terminalOnUsb(this.intPtrRefund, strInSerialPort);
        }
		#endregion
			
		#region Refund_terminalOnUart
		/// <summary>
		/// 设置交易执行终端 Uart
		/// </summary>
		/// <param name="strInSerialPort">选择串口号</param>
		/// <returns>交易是否成功设置</returns>
		public bool terminalOnUart(string strInSerialPort)
        {
            // Same argument shape as terminalOnUsb, but a distinct native call.
            return DLLProgram.Refund_terminalOnUart(this.intPtrRefund, strInSerialPort);
        }
		#endregion
		
		#region Refund_terminalOnBluetooth
		/// <summary>
		/// 设置交易执行终端 蓝牙
		/// </summary>
		/// <param name="strInBtMac">当前蓝牙MAC地址</param>
		/// <returns>交易是否成功设置</returns>
		bool terminalOnBluetooth(string strInBtMac)
        {
            // No access modifier, so the method is private to CRefund.
            return DLLProgram.Refund_terminalOnBluetooth(this.intPtrRefund, strInBtMac);
        }
		#endregion
	}
}
