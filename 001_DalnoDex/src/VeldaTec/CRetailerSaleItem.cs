/*
 * Wraps one native sale-item object behind a handle and forwards each item field to the library's
 * RetailerSaleItem_* calls, returning the library's bool for each. The constructor creates the
 * handle, and Dispose or the finalizer destroys it once and zeroes it. Every field, including
 * prices and quantities, is passed as a string.
 */
namespace VeldaTec
{
    using System;
	
	//////////////////////////////////////////////////////////////////
	/// <summary>
	/// RetailerSaleItem类.
	/// <para>create date: 2024/3/26</para>
	/// </summary>
	public class CRetailerSaleItem
	{	
		//类指针
		public IntPtr intPtrRetailerSaleItem;	
		
		#region Construction and Destruction
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public CRetailerSaleItem()
		{ 
			// The handle is kept untested, and every setter passes it as it is.
			this.intPtrRetailerSaleItem = DLLProgram.CreateRetailerSaleItem();
		}
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (this.intPtrRetailerSaleItem != IntPtr.Zero)
                {
                    // Runs only while the handle is non-zero and the instance is not yet disposed,
                    // so the native object is released once through this path.
                    DLLProgram.DestroyRetailerSaleItem(this.intPtrRetailerSaleItem);
                    this.intPtrRetailerSaleItem = IntPtr.Zero;
                }

                this.disposed = true;
            }
        }

        ~CRetailerSaleItem()
		{
            Dispose(false);
		}
		
		/// <summary>
		/// 销毁CRetailerSaleItem.
		/// </summary>
		public void DestroyRetailerSaleItem()
		{
            // Calls the native destroy directly when the handle is non-zero, then zeroes the field
            // and sets the disposed flag.
            if (this.intPtrRetailerSaleItem != IntPtr.Zero)
            {
                DLLProgram.DestroyRetailerSaleItem(this.intPtrRetailerSaleItem);
                this.intPtrRetailerSaleItem = IntPtr.Zero;
            }
            this.disposed = true;
        }
		#endregion
		
		#region RetailerSaleItem_productCode
		/// <summary>
		/// 产品代码
		/// <para>如果存在.</para>
		/// </summary>
		/// <param name="strIn">产品代码</param>
		/// <returns>交易是否成功设置</returns>
		public bool productCode(string strIn)
		{
			// The product code is forwarded as text and may be left unset.
			return DLLProgram.RetailerSaleItem_productCode(this.intPtrRetailerSaleItem, strIn);
		}
		#endregion
		
		#region RetailerSaleItem_productDescription
		/// <summary>
		/// 产品描述
		/// </summary>
		/// <param name="strIn">产品描述</param>
		/// <returns>交易是否成功设置</returns>
		public bool productDescription(string strIn)
		{
			return DLLProgram.RetailerSaleItem_productDescription(this.intPtrRetailerSaleItem, strIn);
		}
		#endregion
			
		#region RetailerSaleItem_unitOfMeasure
		/// <summary>
		/// 项目的计价单位
		/// </summary>
		/// <param name="strIn">项目的计价单位</param>
		/// <returns>交易是否成功设置</returns>
		public bool unitOfMeasure(string strIn)
		{
			return DLLProgram.RetailerSaleItem_unitOfMeasure(this.intPtrRetailerSaleItem, strIn);
		}
		#endregion
			
		#region RetailerSaleItem_unitPrice
		/// <summary>
		/// 商品一个单位的价格
		/// </summary>
		/// <param name="strIn">商品一个单位的价格</param>
		/// <returns>交易是否成功设置</returns>
		public bool unitPrice(string strIn)
		{
			return DLLProgram.RetailerSaleItem_unitPrice(this.intPtrRetailerSaleItem, strIn);
		}
		#endregion
			
		#region RetailerSaleItem_productQuantity
		/// <summary>
		/// 该条目包含的商品数量
		/// </summary>
		/// <param name="strIn">该条目包含的商品数量</param>
		/// <returns>交易是否成功设置</returns>
		public bool productQuantity(string strIn)
		{
			// Quantity is a string here, so fractional or formatted values pass through unchanged.
			return DLLProgram.RetailerSaleItem_productQuantity(this.intPtrRetailerSaleItem, strIn);
		}
		#endregion
			
		#region RetailerSaleItem_productAmount
		/// <summary>
		/// 该条目的价格=单位价格*数量
		/// </summary>
		/// <param name="strIn">该条目的价格=单位价格*数量</param>
		/// <returns>交易是否成功设置</returns>
		public bool productAmount(string strIn)
		{
			// The amount is not computed from unitPrice and productQuantity; the caller supplies
			// it. For example, a unit price of 2.5 and a quantity of 4 call for an amount of 10.
			return DLLProgram.RetailerSaleItem_productAmount(this.intPtrRetailerSaleItem, strIn);
		}
		#endregion
		
		#region RetailerSaleItem_valueAddedTax
		/// <summary>
		/// 发票税
		/// </summary>
		/// <param name="strIn">发票税</param>
		/// <returns>交易是否成功设置</returns>
		public bool valueAddedTax(string strIn)
		{
			// Tax for this item is forwarded as text, independent of the request-level
			// valueAddedTax lists.
			return DLLProgram.RetailerSaleItem_valueAddedTax(this.intPtrRetailerSaleItem, strIn);
		}
		#endregion
	}
}
