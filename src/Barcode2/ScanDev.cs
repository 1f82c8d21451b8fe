using System.Runtime.InteropServices;
using Symbol.Barcode2;

namespace Symbol.Barcode2
{
	/// <summary>
	/// HARD is 0, so an unset trigger mode means the hardware trigger.
	/// </summary>
	public enum TRIGGERMODES
	{
		HARD    	= 0,
		SOFT_ONCE  	= 1,
		SOFT_ALWAYS= 2
	};

	public enum UCC
	{
		UCC_NEVER,
		UCC_ALWAYS,
		UCC_AUTO
	};

	/// <summary>
	/// Same members as UCC; keep the two in step when either changes.
	/// </summary>
	public enum UCCLinkMode
	{
		UCC_NEVER,
		UCC_ALWAYS,
		UCC_AUTO
	};

	public enum ScanDataFormats
	{
		Binary = 0,
		Text = 1,
	};

	/// <summary>
	/// Every BOOL here is an int, so field widths match the native four-byte layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct UPC_EAN_PARAMS
	{
		public STRUCT_INFO StructInfo;
		public SecurityLevels dwSecurityLevel;
		public int bSupplemental2;
		public int bSupplemental5;
		/// <summary>
		/// An enum field marshals as int, keeping this offset fixed.
		/// </summary>
		public SupplementalModes dwSupplementalMode;
    
		public uint dwRetryCount;
    
		public int bRandomWeightCheckDigit;
		public int bLinearDecode;
		public int bBookland;
		public int bCoupon;
		public BooklandFormat dwBooklandFormat;
    
		public int bConvertRSSToUPCEAN;
		public COUPON_REPORT_MODES dwCouponReportMode;
	}
	public enum SupplementalModes
	{
		None = 0,
		Always,
		Auto,
		Smart,
		S_378_379,
		S_978_979,
		S_977,
		S_414_419_434_439,
	};
	public enum Preambles
	{
		None = 0,
		System,
		CountryAndSystem
	};
	public enum SecurityLevels
	{
		LEVEL0 = 0,
		LEVEL1 = 1,
		LEVEL2 = 2,
		LEVEL3 = 3
	};
	public enum LINEAR_SECURITY_LEVEL
	{
		SECURITY_REDUNDANCY_AND_LENGTH = 0,
		SECURITY_SHORT_OR_CODABAR = 1,
		SECURITY_ALL_TWICE = 2,
		SECURITY_LONG_AND_SHORT = 3,
		SECURITY_ALL_THRICE = 4
	};
	public enum READER_TYPES
	{
		READER_TYPE_LASER = 0,
		READER_TYPE_IMAGER = 2
	};
	/// <summary>
	/// A label may be up to 7905 bytes; 55 is the default text buffer length.
	/// </summary>
	public enum ReaderDataLengths
	{
		DefaultText = 55,
		MaximumLabel = 7905
	};

	/// <summary>
	/// Same values as the design-time enums of the same names, without their Default.
	/// </summary>
	public enum CodeIdTypes
	{
		None = 0,
		Symbol = 1,
		AIM = 2
	};

	public enum CheckDigitCounts
	{
		One = 0,
		Two = 1
	};

	public enum CheckDigitSchemes
	{
		Mod_11_10 = 0,
		Mod_10_10 = 1
	};

	public struct I2OF5
	{
		public enum CheckDigitSchemes
		{
			None = 0,
			USS,
			OPCC
		};
	}

	public enum BooklandFormat
	{
		ISBN_10 = 0,
		ISBN_13 = 1
	};

	public enum COUPON_REPORT_MODES
	{
		OLD = 0,
		NEW = 1,
		BOTH = 2
	};

	/// <summary>
	/// Decoder ids are single bytes, as DECODER_LIST carries them; the driver reports the id of a
	/// label's symbology in SCAN_BUFFER.dwLabelType.
	/// </summary>
	public enum DecoderTypes
	{
		CODE39 = 1,
		CODABAR = 2,
		CODE128 = 3,
		D2OF5 = 4,
		I2OF5 = 5,
		CODE93 = 6,
		UPCA = 7,
		UPCE0 = 8,
		EAN8 = 9,
		EAN13 = 10,
		MSI = 11,
		KOREAN_3OF5 = 12,
		DOCCAP = 13
	};

	/// <summary>
	/// Label type as the driver writes it; it holds a DecoderTypes id.
	/// </summary>
	internal enum LABELTYPE
	{
	};

	/// <summary>
	/// Sequential layout of the driver's decoder list: a count, then one id byte per decoder.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct DECODER_LIST
	{
		public STRUCT_INFO StructInfo;
		public uint dwDecoderCount;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] byList;
	}

	/// <summary>
	/// Only the struct info and bText are used: dwUsed is 16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct BUFFERED_READ_PARAMS
	{
		public STRUCT_INFO StructInfo;
		public int bText;
		public uint dwReserved;
	}
}
