/*
 * Declares the interop shapes for a native payment library: a sale-item struct made of fixed-width
 * inline strings, cdecl callbacks for results and errors, and a struct pairing the pre-auth
 * completion callbacks.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
	/// <summary>
	/// Structs lay out sequentially by default, so field order here fixes the native layout.
	/// </summary>
	internal struct PaymentNativeSaleItem
	{
		/// <summary>
		/// ByValTStr keeps one slot for the null terminator, so at most 15 characters fit here.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] internal string ProductAmount;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] internal string ProductCode;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] internal string ProductDescription;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] internal string ProductQuantity;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] internal string TaxType;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] internal string UnitOfMeasure;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] internal string UnitPrice;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] internal string ValueAddedTax;
	}

	/// <summary>
	/// Native code may call the delegate only while the managed instance stays referenced.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void PaymentResultCallback(PaymentNativeResult result);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void PaymentErrorCallback(int code, string msg);

	/// <summary>
	/// onError comes before onResult, and native code reads them in that order.
	/// </summary>
	internal struct PreAuthCompletionNativeCallbacks
	{
		public PreAuthCompletionNativeErrorCallback onError;
		public PreAuthCompletionNativeResultCallback onResult;
	}

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void PreAuthCompletionNativeErrorCallback(int code, string msg);
}
