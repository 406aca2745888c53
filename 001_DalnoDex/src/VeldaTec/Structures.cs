using System;
using System.Runtime.InteropServices;

namespace VeldaTec
{
	///<Summary>
	///Connection method(one of them)
	///- USB
	///- LAN
	///- UART
	///- Bluetooth
	///</Summary>
	public enum ConnectionMethod
	{
		///<Summary>
		///USB
		///</Summary>
		USB = 1,
		///<Summary>
		///LAN
		///</Summary>
		LAN = 2,
		///<Summary>
		///UART
		///</Summary>
		UART = 3,
		///<Summary>
		///Bluetooth (Not available yet.)
		///</Summary>
		Bluetooth = 4
	}

	///<Summary>
	///Information of discovered terminal.
	///(Refer to the comment of midDalnoDex_DiscoverDevice function to specify the size of array.
	///But, generally 30 is enough.
	///If response.code is 5010, you will lose terminal information.
	///That's because provided array is not enough. Please increase the array size.)
	///</Summary>
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Ansi)]
	public struct DiscoveredTerminalInfo
	{
		///<Summary>
		///Connection method info. If -1, it means no value.
		///- 1 = USB
		///- 2 = LAN
		///- 3 = UART
		///- 4 = Bluetooth (not available yet.)
		///- -1 = no value
		///</Summary>
		public int commtype;
		///<Summary>
		///varchar(64)
		///Serial Number info. There is no value if it is empty.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string sn;
		///<Summary>
		///varchar(16)
		///Serialport info related to commtype value. There is no value if it is empty.
		///- COM1 = Serial port info(COM1, COM2, ...)
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string serialport;
		///<Summary>
		///varchar(32)
		///Address info related to commtype value. There is no value if it is empty.
		///- USB = Device name(DeviceType(Some device types only have a part of these informations.):ProductName(DeviceType:ProductName))
		///- LAN = IP(IP:PORT)
		///- UART = Serialport(COM1)
		///- Bluetooth = Do not have address value
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string address;
		///<Summary>
		///varchar(64)
		///Model info. There is no value if it is empty.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string model;
		///<Summary>
		///varchar(16)
		///Parameters info controlling the model. There is no value if it is empty.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string parameter;
		///<Summary>
		///varchar(8)
		///If "Y", the information is a peripheral.
		///If "N", the information is an authorized terminal (not a peripheral).
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
		public string isPeripheral;
		///<Summary>
		///varchar(8)
		///If "Y", the information is a P2P(Point to Point) Device.
		///If "N", the information is an authorized terminal (not a peripheral).
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
		public string isP2p;
		///<Summary>
		///varchar(32)
		///Property of a peripheral device connected to a connected terminal. There is no value if it is empty.
		///* msgType means if it has peripheral device so this value is always 'EMPTY'.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string msgType;
		///<Summary>
		///varchar(32)
		///Property of a peripheral device connected to a connected terminal. There is no value if it is empty.
		///* authType means if it has peripheral device so this value is always 'EMPTY'.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string authType;
		///<Summary>
		///varchar(32)
		///Property of a peripheral device connected to a connected terminal. There is no value if it is empty.
		///* code means if it has peripheral device so this value is always 'EMPTY'.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string code;
		///<Summary>
		///varchar(32)
		///Property of a peripheral device connected to a connected terminal. There is no value if it is empty.
		///* message means if it has peripheral device so this value is always 'EMPTY'.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string message;
		///<Summary>
		///varchar(8)
		///Property of a peripheral device connected to a connected terminal. There is no value if it is empty.
		///* authStatus means if it has peripheral device so this value is always 'EMPTY'.
		///- N = Authorize is not complete.
		///- Y = Authorized.	
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
		public string authStatus;
        ///<Summary>
        ///varchar(64) (only Unix timestamp)
        ///The time of this discovery information.
        ///If there has been an update, this value will be updated to new one.
        ///</Summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string time;
		///<Summary>
		///varchar(64)
		///Signature value of terminal.
		///If there is no value, it is a peripheral and not an authorized terminal.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string signature;
		///<Summary>
		///varchar(64) (IP:PORT)
		///Get/Set Alias related to Signature
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string aliasName;
		///<Summary>
		///Configuration value for "No" or "any IP".
		///It would be used for Unified Terminal Connection.
		///- Y = means no, or any IP.
		///- N = means that the information doesn't have "No" or "Any IP" configuration.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
		public string isCommuincationDevice;
		///<Summary>
		///It is maximum response time.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string requireResponse;
		///<Summary>
		///Response message's Content-Type
		///It means how the message should be handled. (ex : Text/XML, Application/JSon, ... )
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string contentType;
		///<Summary>
		///Response message's Protocol Version
		///It means how the message should be handled. (ex : 1.0, 1.1)
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string protocolVersion;
	}

	///<Summary>
	///Callback function delegate that is called when midDalnoDex_DiscoverDevice function is run.
	///If there is no discovered device information to return, array would be null.
	///The return value, count, would return the number of array.
	///</Summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void Func_Callback_DiscoverDeviceInfo([MarshalAs(UnmanagedType.LPArray,SizeConst=30)] DiscoveredTerminalInfo[] discoverTerminalInfos, ref int count);

	///<Summary>
	///Callback function delegate that is called when Connection session is requested.
	///If there are more than one service, count will have multiple value.
	///</Summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void Func_Callback_TerminalServiceInfo([MarshalAs(UnmanagedType.LPArray, SizeConst = 1000)] TerminalServiceInfo[] terminalServiceInfo, ref int count);

	///<Summary>
	///enum for card reading channels.
	///</Summary>
	public enum CardDataReadingCode
	{
		TAGC,
		PHYS,
		BRCD,
		MGST,
		CICC,
		DFLE,
		CTLS,
		ECTL,
		CDFL,
		SICC,
		UNKW,
		QRCD,
		OPTC,
		MANU
	}

	///<Summary>
	///enum for attendance/service context codes.
	///</Summary>
	public enum AttendanceContextCode
	{
		ATTD,
		SATT,
		UATT,
		AttendedPOIWithHost = ATTD
	}

	///<Summary>
	///enum for card account types.
	///</Summary>
	public enum CardAccountType3Code
	{
		CTDP, CHCK, CRDT, CURR, CDBT, DFLT, EPRS, HEQL, ISTL, INVS, LCDT, MBNW, MNMK, MNMC, MTGL, RTRM, RVLV, SVNG, STBD, UVRL, PRPD, FLTC, EBTC, EBTF, EBTCS, EBTCW,
		Unknown = -1, Credit = CRDT
	}

	///<Summary>
	///Amount info for Detail
	///</Summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct DetailedAmount
	{
		///<Summary>
		///Amount field value.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string amount;
		///<Summary>
		///Amount field label.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string label;
	}
		
	///<Summary>
	///Amount info for Total
	///</Summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct AmountInfo
	{
		///<Summary>
		///Total amount.
		///</Summary>
		public double amount;

		///<Summary>
		///Total amount label.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string value;
	}


	///<Summary>
	///Action message.
	///</Summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct ActionMessageParam
	{
		///<Summary>
		///Any value of following:
		///- HTML
		///- TEXT
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string format;

		///<Summary>
		///Any value of following:
		///- CSHR
		///- CUST
		///- GUID
		///- IPMA
		///- MERP
		///- PPAD
		///- POIN
		///- PSIG
		///- SAFE
		///- TEPR
		///- TRMN
		///- GPRN
		///- GSOG
		///- WOIN
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string messageDestination;

		///<Summary>
		///Minimum display time.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string minimumDisplayTime;

		///<Summary>
		///Message contents.
		///</Summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20 * 1024)]
		public string messageContent;

		///<Summary>
		///Response request flag.
		///</Summary>
		[MarshalAs(UnmanagedType.I1)]
		public bool responseRequiredFlag;
	}
}
