/*
 * Mirrors a native card acquisition result so unmanaged code can pass it to managed code through a
 * Cdecl callback. Each string is an inline fixed-length character buffer, so the struct has a
 * fixed size. Field order and buffer sizes must match the native layout, because reordering,
 * resizing or adding a field shifts every later offset.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct CardAcquisitionNativeResult
    {
        /// <summary>
        /// The 64 counts characters in the inline buffer, terminator included, and must equal the
        /// native array length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;   // 取引ID

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;    // 会計ID

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification; // カード利用店舗ID

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string response; // レスポンス

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string responseReason;   // レスポンス理由[AuthorisationResponse]

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authRspnReason;   // レスポンス理由[AuthRspnReason]

        /// <summary>
        /// This is the only 256-character buffer, so it must stay sized to its native counterpart.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;    // 追加レスポンス情報

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;  // カード会社取引ID

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionReference; // Transaction Reference

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionDateTime;  // 取引時刻

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiTransactionIdentification; // POI取引ID

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentification;   // 加盟店IDと端末ID

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentificationName;   // 加盟店IDと端末IDの表示名

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiIdentificationId;  // POIIdentification

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string maskedPAN;    // マスキングPAN

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cardBrand;    // カードブランド

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string tokenIdentification;
    };

	/// <summary>
	/// Native code calls this with the struct by value. Any delegate instance handed to native code
	/// must stay referenced for as long as native code may call it.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate void CardAcquisitionNativeResultCallback([In] CardAcquisitionNativeResult result);
}
