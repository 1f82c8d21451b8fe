/*
 * Interop definitions for the scanner driver: enums that name the numbers it uses for scanner and
 * transport kinds, states, result codes, events and attributes, and sequential structs whose field
 * order and sizes must match the native records byte for byte. Every struct here that has fields,
 * other than STRUCT_INFO itself, begins with a STRUCT_INFO header. Several struct fields are plain
 * uint or int and take their meaning from an enum here, read or written through a cast.
 */
using System.Runtime.InteropServices;

namespace Symbol.Barcode2
{
    //*** ScannerTypes enumeration
    public enum SCANNER_TYPE
    {
        /// <summary>
        /// The scanner types are the single bits 1, 2 and 4; UNKNOWN is 0xFFFFFFF, seven hex digits
        /// or 268435455, so it fits in int without an unchecked cast.
        /// </summary>
        LASER = 1,
        IMAGER = 2,
        CAMERA = 4,
        UNKNOWN = 0xFFFFFFF,
    }

    public enum TRANSPORT_TYPE
    {
        /// <summary>
        /// The transport bits start at 0x00010000, clear of the scanner-type bits, so one of each
        /// can share a value without overlap: SERIAL_SSI | IMAGER is 0x00020002.
        /// </summary>
        INTERNAL = 0x00010000,
        SERIAL_SSI = 0x00020000,
        BLUETOOTH_SSI = 0x00040000,
        UNKNOWN = 0xFFFFFFF,
    }

    //*** ScanWindowTypes enumeration
    public enum SCANTYPES
    {
        Foreground = 0,  //Foreground scan = Trigger stays until decode OR if no decode, until you let go    
        Background = 1,  //Scan continues until decode
        Monitor = 2,     //Scanner available for harvesting fullscreen images through motion image tunneling
    }

    //*** States enumeration
    public enum  States
    {
        /// <summary>
        /// Several names share a number: BT_CONNECTION_STATE_CONNECTED, STOPPED and FIRST are all
        /// 1, and LAST equals ERROR at 7, so FIRST to LAST spans STOPPED through ERROR. With
        /// duplicates, ToString or Enum.GetName may return any of the names for 1 or 7, so compare
        /// values, not names.
        /// </summary>
        BT_CONNECTION_STATE_DISCONNECTED = 0,           
        BT_CONNECTION_STATE_CONNECTED = 1,
        STOPPED = 1,
        IDLE = 2,
        WAITING = 3,
        READY = 4,
        AIMING = 5,
        EMPTY = 6,
        ERROR = 7,
        FIRST = 1,
        LAST = 7
    }

    // -----------------------------------------------------------
    //Scanner driver data types

    //SCANNER DRIVER FUNCTION RETURN VALUES

    public enum Results : int
    {
        /// <summary>
        /// Every code other than SUCCESS is negative once cast to int: 0xA0000001 becomes
        /// -1610612735. A sign test therefore separates success from any failure listed here.
        /// </summary>
        SUCCESS = 0x0,
        /// <summary>
        /// CANCELED shares 0xA000001D with E_SCN_READCANCELLED, and NOTENABLED shares 0xA0000010
        /// with E_SCN_NOTENABLED. C# rejects two case labels of equal value, so a switch may name
        /// only one of each pair.
        /// </summary>
        CANCELED = unchecked((int)0xA000001D),
        NOTENABLED = unchecked((int)0xA0000010),

        E_SCN_OPENINGACTIVEKEY = unchecked((int)0xA0000001),
        E_SCN_READINGACTIVEKEY = unchecked((int)0xA0000002),
        E_SCN_OPENINGPARAMKEY = unchecked((int)0xA0000003),
        E_SCN_READINGPARAMKEY = unchecked((int)0xA0000004),
        E_SCN_NOTENOUGHMEMORY = unchecked((int)0xA0000005),
        E_SCN_INVALIDDVCCONTEXT = unchecked((int)0xA0000006),
        E_SCN_INVALIDOPENCONTEXT = unchecked((int)0xA0000007),
        E_SCN_NOTINITIALIZED = unchecked((int)0xA0000008),
        E_SCN_CANTLOADDEVICE = unchecked((int)0xA0000009),
        E_SCN_INVALIDDEVICE = unchecked((int)0xA000000A),
        E_SCN_DEVICEFAILURE = unchecked((int)0xA000000B),
        E_SCN_CANTSTARTDEVICE = unchecked((int)0xA000000C),
        E_SCN_CANTGETDEFAULTS = unchecked((int)0xA000000D),
        E_SCN_NOTSTARTED = unchecked((int)0xA000000E),
        E_SCN_ALREADYSTARTED = unchecked((int)0xA000000F),
        E_SCN_NOTENABLED = unchecked((int)0xA0000010),
        E_SCN_ALREADYENABLED = unchecked((int)0xA0000011),
        E_SCN_INVALIDIOCTRL = unchecked((int)0xA0000012),
        E_SCN_NULLPTR = unchecked((int)0xA0000013),
        E_SCN_INVALIDARG = unchecked((int)0xA0000014),
        E_SCN_BUFFERSIZEIN = unchecked((int)0xA0000015),
        E_SCN_BUFFERSIZEOUT = unchecked((int)0xA0000016),
        E_SCN_STRUCTSIZE = unchecked((int)0xA0000017),
        E_SCN_MISSINGFIELD = unchecked((int)0xA0000018),
        E_SCN_INVALIDHANDLE = unchecked((int)0xA0000019),
        E_SCN_INVALIDPARAM = unchecked((int)0xA000001A),
        E_SCN_CREATEEVENT = unchecked((int)0xA000001B),
        E_SCN_CREATETHREAD = unchecked((int)0xA000001C),
        E_SCN_READCANCELLED = unchecked((int)0xA000001D),
        E_SCN_READTIMEOUT = unchecked((int)0xA000001E),                
        E_SCN_READNOTPENDING = unchecked((int)0xA000001F),
        /// <summary>
        /// PENDING shares 0xA000001F with E_SCN_READNOTPENDING, so a result of that number matches
        /// both names.
        /// </summary>
        PENDING = unchecked((int)0xA000001F),
        E_SCN_READPENDING = unchecked((int)0xA0000020),
        E_SCN_BUFFERTOOSMALL = unchecked((int)0xA0000021),
        E_SCN_INVALIDSCANBUFFER = unchecked((int)0xA0000022),
        E_SCN_READINCOMPATIBLE = unchecked((int)0xA0000023),
        E_SCN_NOFEEDBACK = unchecked((int)0xA0000024),
        E_SCN_NOTSUPPORTED = unchecked((int)0xA0000026),
        E_SCN_WRONGSTATE = unchecked((int)0xA0000027),
        E_SCN_NOMOREITEMS = unchecked((int)0xA0000028),
        E_SCN_CANTOPENREGKEY = unchecked((int)0xA0000029),
        E_SCN_CANTREADREGVAL = unchecked((int)0xA000002A),
        E_SCN_EXCEPTION      = unchecked((int)0xA000002B),
        E_SCN_WIN32ERROR     = unchecked((int)0xA000002C),
        E_SCN_ALREADYINUSE   = unchecked((int)0xA000002D),
        E_SCN_NOTINUSE       = unchecked((int)0xA000002E),
        E_SCN_CANTLOADDECODERDLL = unchecked((int)0xA000002F),
        E_SCN_INVALIDDECODERDLL  = unchecked((int)0xA0000030),
        E_SCN_INVALIDSYMBOL      = unchecked((int)0xA0000031),
        E_SCN_INVALIDLICENSE     = unchecked((int)0xA0000032),
        E_SCN_NOTINSEQUENCE      = unchecked((int)0xA0000033),
        E_SCN_DUPLICATESYMBOL    = unchecked((int)0xA0000034),
        E_SCN_CANTLOADHALDLL     = unchecked((int)0xA0000035),
        E_SCN_INVALIDHALDLL      = unchecked((int)0xA0000036),
        E_SCN_CANTLOADCOMPRESSIONDLL = unchecked((int)0xA0000037),
        E_SCN_I2CFAILURE         = unchecked((int)0xA0000038),
        E_SCN_DEVICEDISABLED     = unchecked((int)0xA0000039),
        E_SCN_RSMATTRIBINVALID   = unchecked((int)0xA000003a),
        E_SCN_INVALIDRESPONSE    = unchecked((int)0xA000003b),
        E_SCN_MISSING_CONFIG = unchecked((int)0xA000003c),
        E_SCN_EVENTNOTSET = unchecked((int)0xA000003d),
        E_SCN_DEVICEIOFAILED = unchecked((int)0xA000003e),
        /// <summary>
        /// The E_SCN_ codes run from 0xA0000001 up to this one with no gaps except 0xA0000025,
        /// which no member uses.
        /// </summary>
        E_SCN_MAX_SCANERROR = unchecked((int)0xA000003f),
        /// <summary>
        /// These two sit above the E_SCN_ block, at 0xA0000050 and 0xA0000051; the last two use a
        /// separate 0xFFFF0000 range, which is also negative as int.
        /// </summary>
        INVALID_TIMEOUT          = unchecked((int)0xA0000050),
        NOBUFFEREDSCANS_PENDING  = unchecked((int)0xA0000051),
        CREATEEVENT_FAILED   = unchecked((int)0xFFFF0001),
        DISABLE_IN_PROGRESS  = unchecked((int)0xFFFF0002),
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct STRUCT_INFO
    {
        /// <summary>
        /// An eight-byte header of two 32-bit counts. The note that BUFFERED_READ_PARAMS has a
        /// dwUsed of 16 adds up as these 8 bytes plus its bText and dwReserved at 4 bytes each, so
        /// dwUsed includes the header.
        /// </summary>
        internal uint dwAllocated;
        internal uint dwUsed;
    }


        // -----------------------------------------------------------
    [StructLayout(LayoutKind.Sequential)]       
    internal struct SCAN_PARAMS 
    {
      internal STRUCT_INFO StructInfo;

      /// <summary>
      /// The code id, scan and feedback types are raw uint, so storing a CodeIdTypes or SCANTYPES
      /// value here needs an explicit cast.
      /// </summary>
      internal uint dwCodeIdType;
      internal uint dwScanType;
      internal uint dwFeedbackType;

      /// <summary>
      /// One four-field group, beep time, beep frequency, LED time and wave file, repeats for
      /// decode, start, intermediate, fatal, nonfatal, activity and read feedback. Because the
      /// layout is sequential, the groups must stay in this order for the native side to find them.
      /// </summary>
      internal uint dwDecodeBeepTime;
      internal uint dwDecodeBeepFrequency;
      internal uint dwDecodeLedTime;
		/// <summary>
		/// ByValTStr with SizeConst 260 embeds the string in the struct as a fixed 260-character
		/// array, not a pointer; a longer path is cut to fit, keeping room for the terminator.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		internal string szWaveFile;

		internal uint dwStartBeepTime;
		internal uint dwStartBeepFrequency;
		internal uint dwStartLedTime;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		internal string szStartWaveFile;

      internal uint dwIntermedBeepTime;
      internal uint dwIntermedBeepFrequency;
      internal uint dwIntermedLedTime;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		internal string szIntermedWaveFile;

      internal uint dwFatalBeepTime;
      internal uint dwFatalBeepFrequency;
      internal uint dwFatalLedTime;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		internal string szFatalWaveFile;

      internal uint dwNonfatalBeepTime;
      internal uint dwNonfatalBeepFrequency;
      internal uint dwNonfatalLedTime;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		internal string szNonfatalWaveFile;

      internal uint dwActivityBeepTime;
      internal uint dwActivityBeepFrequency;
      internal uint dwActivityLedTime;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		internal string szActivityWaveFile;

        internal uint dwReadBeepTime;       
        internal uint dwReadBeepFrequency;  
        internal uint dwReadLedTime;        
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		internal string szReadWaveFile;
	}

	public enum LEDPATTERN
	{
		/// <summary>
		/// Values up to 0x0040 are distinct single bits, one per LED. From 0x0080 on the values are
		/// numbered patterns, not bits: 0x0080 | LED_PATTERN_DECODE gives 0x0081, the value of
		/// LED_PATTERN_PULSE_GREEN, so OR-ing a pattern with an LED bit yields another member.
		/// </summary>
		LED_PATTERN_DECODE = 0x0001,
		LED_PATTERN_LED1 = 0x0002,
		LED_PATTERN_LED2 = 0x0004,
		LED_PATTERN_LED3 = 0x0008,
		LED_PATTERN_LED4 = 0x0010,
		LED_PATTERN_LED5 = 0x0020,
		LED_PATTERN_LED6 = 0x0040,

		LED_PATTERN_BLACK = 0x0080,
		LED_PATTERN_PULSE_GREEN = 0x0081,
		LED_PATTERN_PULSE_YELLOW = 0x0082,
		LED_PATTERN_PULSE_RED = 0x0083,
		LED_PATTERN_GREEN = 0x0084,
		LED_PATTERN_YELLOW = 0x0085,
		LED_PATTERN_RED = 0x0086,
		LED_PATTERN_ALT_GB = 0x0087, //* two alternated patterns: Green - Black
		LED_PATTERN_ALT_YB = 0x0088, //* Yellow - Black                           
		LED_PATTERN_ALT_RB = 0x0089, //* Red - Black                              
		LED_PATTERN_ALT_GY = 0x008a, //* Green - Yellow                           
		LED_PATTERN_ALT_YR = 0x008b, //* Yellow - Red                             
		LED_PATTERN_ALT_RG = 0x008c, //* Red - Green                              
		LED_PATTERN_ALT_RYG = 0x008d, //* Red,Yellow,Green                        
		LED_PATTERN_ALT_GYB = 0x008e, //* Green,Yellow,Black                      
		LED_PATTERN_ALT_YRG = 0x008f, //* Yellow,Red,Green                        
		LED_PATTERN_ALT_RGB = 0x0090, //* Red,Green,Black                         
		LED_PATTERN_ALT_RYGB = 0x0091 //* Red,Yellow,Green,Black                 
	};

    [StructLayout(LayoutKind.Sequential)]
    internal struct SCAN_STATUS 
    {
      /// <summary>
      /// The header is followed by four 32-bit fields and then the DOCCAP_STATE field, 28 bytes in
      /// all; the fields must stay in this order.
      /// </summary>
      internal STRUCT_INFO StructInfo;
      internal uint dwEventType;
      internal uint dwState;
      internal uint dwKlasseEinsTimeUsed;
      internal uint dwKlasseEinsTimeLeft;
      internal DOCCAP_STATE dwDocCapState;
    }

    [StructLayout(LayoutKind.Sequential)]       
    internal struct SCAN_VERSION_INFO
    {
    /// <summary>
    /// The explicit MarshalAs(Struct) on the header gives the same layout as the other structs,
    /// which embed STRUCT_INFO without it; six 32-bit version numbers follow, 32 bytes in all.
    /// </summary>
    [MarshalAs(UnmanagedType.Struct)]
      public STRUCT_INFO StructInfo;
      public uint dwHardwareVersion;
      public uint dwDecoderVersion;
      public uint dwPddVersion;
      public uint dwMddVersion;
      public uint dwCAPIVersion;
      public uint dwDecoderBuildVersion;
    };

    // Wait result values
    internal enum WaitResult : uint
    {
      /// <summary>
      /// These are the Win32 wait results: WAIT_OBJECT_0 plus n means the nth handle of a multiple
      /// wait was signalled, and the names here cover up to seven handles. WAIT_ABANDONED is 0x80
      /// and WAIT_TIMEOUT is 0x102.
      /// </summary>
      WAIT_OBJECT_0 = 0,
      WAIT_OBJECT_1 = 1,
      WAIT_OBJECT_2 = 2,
      WAIT_OBJECT_3 = 3,
      WAIT_OBJECT_4 = 4,
      WAIT_OBJECT_5 = 5,
      WAIT_OBJECT_6 = 6,

      WAIT_TIMEOUT = 258,
      /// <summary>
      /// The uint base lets WAIT_FAILED hold 0xFFFFFFFF without an unchecked cast, unlike the
      /// int-based Results.
      /// </summary>
      WAIT_FAILED = 0xFFFFFFFF,
      WAIT_ABANDONED = 128
    };
    
    [StructLayout(LayoutKind.Sequential)]       // Specifies the physical layout of         
    internal struct SCAN_FINDINFO
    {
		[MarshalAs(UnmanagedType.Struct)]
      public STRUCT_INFO StructInfo;
		/// <summary>
		/// The device and port names are fixed six-character arrays, so at most five characters fit
		/// with the terminator; the friendly name and registry path get 260 each.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
		public string szDeviceName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
		public string szPortName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szFriendlyName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szRegistryBasePath;
      public uint dwDeviceType;
      public uint dwDeviceModel;
    }


    [StructLayout(LayoutKind.Sequential)]       // Specifies the physical layout of         
    public struct SIGNATURE
    {
      /// <summary>
      /// Nesting lets this enum share the name ImageFormat and the value 0x0001 with the top-level
      /// enum without a clash; the struct itself has no fields.
      /// </summary>
      public enum ImageFormat
      {
          IMAGE_FORMAT_JPEG = 0x0001           //* JPEG              
      };
    }

    /// <summary>
    /// Only this struct sets CharSet.Unicode, so szSource is an inline array of 32 UTF-16
    /// characters, or 64 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]       //* Specifies the physical layout of the members of each instance of this structure in memory
    internal struct SCAN_BUFFER
    {
      internal STRUCT_INFO StructInfo;
      /// <summary>
      /// The struct holds no label bytes itself; this field and the next two give a size, an offset
      /// and a length that locate them.
      /// </summary>
      internal uint dwDataBuffSize;
      internal uint dwOffsetDataBuff;
      internal uint dwDataLength;
      internal uint dwTimeout;
      internal uint dwStatus;

      internal int bText;                          //* TEXT when TRUE, BINARY WE when FALSE
      /// <summary>
      /// LABELTYPE names no members, so its value prints as a bare number; a cast to DecoderTypes
      /// gives it a name.
      /// </summary>
      internal LABELTYPE dwLabelType;              //* code type
      internal uint dwRequestID;
      internal SYSTEMTIME TimeStamp;               //* time scan took place
      internal uint dwDirection;

      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
      internal string szSource;

      internal int blsMultiPart;             //* TRUE when part of multipart data         

      internal uint dwScanID;                //* scan ID number                           
      internal uint dwBarcodeID;             //* barcode number (only used when dwScanID is zero)
      internal uint dwNumRemaining;          //* number of waiting scans                  

      internal uint dwOffsetAuxDataBuff;     //* Aux data offset                          
      internal uint dwAuxDataLength;         //* Aux data length                          
      internal uint dwAuxDataFormat;         //* Aux data SCAN_AUXDATA_FORMAT type        
    }

	/// <summary>
	/// The implicit values are Scan 1, ScanWait 2, ScanBuffer 3, ScanBufferNoEvent 4 and ScanPaused
	/// 5.
	/// </summary>
	internal enum    ScanState
	{
		None = 0,
		Scan,
		ScanWait,
		ScanBuffer,
		ScanBufferNoEvent,
		ScanPaused,
	};

    /// <summary>
    /// Device kinds as Devices numbers them: connection, engine and the 1st to 3rd device of that
    /// kind.
    /// </summary>
    public enum DEVICETYPES
    {
        /// <summary>
        /// Each connection kind takes nine values and each engine three within it. Counting
        /// internal, serial and Bluetooth, and laser, imager and camera, from 0, a member is 2 +
        /// 9*connection + 3*engine + (n - 1). For example, SERIAL_IMAGER2 is 2 + 9 + 3 + 1 = 15,
        /// and BT_CAMERA3 is the last at 28.
        /// </summary>
        UNKNOWN = 0,
        FIRSTAVAILABLE = 1,
        INTERNAL_LASER1, INTERNAL_LASER2, INTERNAL_LASER3,
        INTERNAL_IMAGER1, INTERNAL_IMAGER2, INTERNAL_IMAGER3,
        INTERNAL_CAMERA1, INTERNAL_CAMERA2, INTERNAL_CAMERA3,
        SERIAL_LASER1, SERIAL_LASER2, SERIAL_LASER3,
        SERIAL_IMAGER1, SERIAL_IMAGER2, SERIAL_IMAGER3,
        SERIAL_CAMERA1, SERIAL_CAMERA2, SERIAL_CAMERA3,
        BT_LASER1, BT_LASER2, BT_LASER3,
        BT_IMAGER1, BT_IMAGER2, BT_IMAGER3,
        BT_CAMERA1, BT_CAMERA2, BT_CAMERA3
    }

    /// <summary>
    /// Status event types in SCAN_STATUS.dwEventType; none is 0, the value that ends the status
    /// loop.
    /// </summary>
    public enum EventTypes
    {
        /// <summary>
        /// These are numbered 1 to 13 with no gaps.
        /// </summary>
        STATE_CHANGE = 1,
        ERROR = 2,
        ACTIVITY = 3,
        IMAGE_CAPTURE = 4,
        IMAGE_ERROR = 5,
        SEQUENCE_START = 6,
        SEQUENCE_CONTINUE = 7,
        SEQUENCE_FAIL = 8,
        SEQUENCE_ERROR = 9,
        SEQUENCE_DUPLICATE = 10,
        SEQUENCE_INVALID = 11,
        BT_CONNECTION_STATE_CHANGE = 12,
        ERROR_READ_BUFFER_FULL = 13
    }

    /// <summary>
    /// Four bytes, as SCAN_STATUS marshals it.
    /// </summary>
    public enum DOCCAP_STATE : int
    {
        NOT_AVAILABLE = 0
    }

    /// <summary>
    /// -1 no document capture, 0 version not known, 1 and 2 the versions.
    /// </summary>
    public enum DOCCAP_VERSION
    {
        DOCCAP_NONE = -1,
        DOCCAP_NON_SPECIFIC = 0,
        DOCCAP_1 = 1,
        DOCCAP_2 = 2
    }

    /// <summary>
    /// SCAN_BUFFER.dwAuxDataFormat.
    /// </summary>
    public enum AUX_FORMATS
    {
        NO_DATA = 0,
        UNKNOWN = 1,
        BARCODE_DATA = 2,
        IMAGE_DATA = 3
    }

    /// <summary>
    /// Bits of DEVICE_INFO.dwSupportedImageFormats.
    /// </summary>
    public enum ImageFormat
    {
        IMAGE_FORMAT_JPEG = 0x0001
    }

    public enum DPMCAPABLE
    {
        DPM_NOT_CAPABLE = 0,
        DPM_CAPABLE = 1
    }

    public enum BUILDTYPE
    {
        RELEASE = 0,
        DEBUG = 1
    }

    public enum BEEPPATTERN
    {
        ONE_SHORT_HIGH = 0,
        TWO_SHORT_HIGH = 1,
        THREE_SHORT_HIGH = 2,
        ONE_LONG_LOW = 3
    }

    /// <summary>
    /// EventModify actions of the kernel.
    /// </summary>
    internal enum EventAction
    {
        EVENT_PULSE = 1,
        EVENT_RESET = 2,
        EVENT_SET = 3
    }

    /// <summary>
    /// Remote scanner attribute numbers, at offset 8 of the attribute block.
    /// </summary>
    public enum ATTRIB_NUMBER
    {
        /// <summary>
        /// These are numbered 1 to 39 with no gaps.
        /// </summary>
        MODEL_NUMBER = 1,
        SERIAL_NUMBER = 2,
        DATE_OF_MANUFACTURE = 3,
        DATE_OF_SERVICE = 4,
        BT_ADDR = 5,
        BT_AUTHENTICATION = 6,
        BT_ENCRYPTION = 7,
        BT_PINCODE = 8,
        RECONNECT_ATTEMPTS = 9,
        BEEP_ON_RECON_ATTEMPT = 10,
        HID_AUTO_RECON = 11,
        BT_FRIENDLY_NAME = 12,
        PIN_CODE_TYPE = 13,
        BT_INQUIRY_MODE = 14,
        MEMS_ENABLE = 15,
        PROXIMITY_ENABLE = 16,
        PROXIMITY_DISTANCE = 17,
        PAGING_ENABLE = 18,
        PAGING_BEEP_SEQ = 19,
        LOW_BATTERY_IND_EN = 20,
        SCAN_TRIG_WAKEUP_EN = 21,
        BLUETOOTH_AUTO_RECON = 22,
        LOW_BATTERY_IND_CYCLE = 23,
        PAGING_ACTIVATE = 24,
        FIRM_VERSION = 25,
        DEVICE_CLASS = 26,
        HARDWARE_VERSION = 27,
        PREFERRED_WIRELESSHOST = 28,
        SCANLINE_WIDTH = 29,
        BT_DISCONNECT = 30,
        BT_UNPAIR = 31,
        EXCLUSIVE_CODE128_EN = 32,
        PROXIMITY_CONTINUOUS_EN = 33,
        GOOD_SCANS_DELAY = 34,
        DISABLE_GOOD_DECODE_LED_BEEP = 35,
        FORCE_PAIRING_SAVE = 36,
        BATTERY_STATUS = 37,
        BATTERY_CAPACITY = 38,
        BATTERY_ID = 39
    }

    /// <summary>
    /// Value types of remote scanner attributes, at offset 12 of the attribute block; UNTYPED asks
    /// the driver for the real type.
    /// </summary>
    public enum ATTRIB_TYPE
    {
        UNTYPED = 0,
        BYTE = 1,
        CHAR = 2,
        FLAG = 3,
        USHORT = 4,
        STRING = 5,
        ARRAY = 6,
        ACTION = 7
    }

    public enum ATTRIB_VALUE_TYPE
    {
        CURRENT = 0,
        FACTORY_DEFAULT = 1,
        CUSTOM_DEFAULT = 2
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct FEEDBACK_PARAMS
    {
        /// <summary>
        /// One beep, LED and wave-file group like those in SCAN_PARAMS, with beep and LED pattern
        /// fields added; the wave path is again a fixed 260-character inline array.
        /// </summary>
        internal STRUCT_INFO StructInfo;
        internal uint dwBeepTime;
        internal uint dwBeepFrequency;
        internal uint dwBeepPattern;
        internal uint dwLedTime;
        internal uint dwLedPattern;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        internal string szWaveFile;
    }

    /// <summary>
    /// What the scanner supports, as SCAN_GetDeviceInfo fills it; BOOLs are ints.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct DEVICE_INFO
    {
        internal STRUCT_INFO StructInfo;
        /// <summary>
        /// This is a bit set, not a single BEAM_WIDTH value: 3 means both NARROW (1) and WIDE (2),
        /// while NORMAL is 0 and so has no bit of its own.
        /// </summary>
        internal uint dwSupportedBeamWidths;
        internal int bAimMode;
        internal int bDirection;
        internal int bFeedback;
        internal uint dwSupportedImageFormats;
        /// <summary>
        /// The four-int RECT is embedded inline as 16 bytes, not as a pointer.
        /// </summary>
        internal RECT MaxImageRect;
        internal uint dwDPMCapable;
        internal int bViewfinder;
        internal int bAdaptiveScanning;
        internal int dwDocumentCapture;
    }
}
