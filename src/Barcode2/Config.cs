/*
 * Holds the settings of one opened scanner as four lazily loaded groups (reader, decoders,
 * scanner, interface) plus three options kept only locally, and writes back only what changed.
 * Each group reads its block from the driver when first created and keeps the values in
 * native-layout structs. Its setters go through Change, which sets a per-group modified flag only
 * when a value actually differs. SetAllParameters calls Set on each created group, and each Set
 * clears its flags after its send returns without throwing. Most blocks are marshaled through
 * Call, and failed driver results become OperationFailureException through Check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Symbol.Barcode2
{
	/// <summary>
	/// Configuration of one opened scanner. Reader, Decoders, Scanner and Interface are read from
	/// the driver on first use; a setter that changes a value marks its group modified, and
	/// Barcode2 sends the modified groups on enable and before each read.
	/// </summary>
	public class Config
	{
		/// <summary>
		/// Owner that supplies the driver handle, the PInvokes wrapper and the scan buffer pointer,
		/// which this class allocates and frees.
		/// </summary>
		private Barcode2 pBarcode;
		/// <summary>
		/// Null until the matching property is first read; Barcode2 tests them to skip groups
		/// nobody touched.
		/// </summary>
		internal ReaderClass pReader;
		internal DecodersClass pDecoders;
		internal ScannerClass pScanner;
		internal InterfaceClass pInterface;
		/// <summary>
		/// Read by AllocateScanDataSpace to choose between a text and a binary buffer.
		/// </summary>
		internal ScanDataFormats pScanDataFormat = ScanDataFormats.Text;
		private TRIGGERMODES pTriggerMode = TRIGGERMODES.HARD;
		private int pnMaxScanDataCollection = -1;

		internal Config(Barcode2 barcode)
		{
			pBarcode = barcode;
		}

		public ReaderClass Reader
		{
			get
			{
				// Creating the group reads the reader block from the driver, so the first access
				// can throw OperationFailureException; later accesses return the cached object
				// without a driver call.
				if (pReader == null)
				{
					pReader = new ReaderClass(this);
				}
				return pReader;
			}
		}

		public DecodersClass Decoders
		{
			get
			{
				// The first access reads the supported and enabled decoder lists and every
				// decoder's own block, so it makes several driver calls and can throw.
				if (pDecoders == null)
				{
					pDecoders = new DecodersClass(this);
				}
				return pDecoders;
			}
		}

		public ScannerClass Scanner
		{
			get
			{
				// The first access reads the scan parameters from the driver and can throw.
				if (pScanner == null)
				{
					pScanner = new ScannerClass(this);
				}
				return pScanner;
			}
		}

		public InterfaceClass Interface
		{
			get
			{
				// The first access reads the interface block from the driver and can throw.
				if (pInterface == null)
				{
					pInterface = new InterfaceClass(this);
				}
				return pInterface;
			}
		}

		/// <summary>
		/// HARD by default. Each ScanWait applies it: HARD turns the soft trigger off, SOFT_ALWAYS
		/// turns it on.
		/// </summary>
		public TRIGGERMODES TriggerMode
		{
			get { return pTriggerMode; }
			set { pTriggerMode = value; }
		}

		/// <summary>
		/// Most labels handed out at once during buffered reading, by one GetScannedData call or
		/// one OnScan collection: -1 (the default) or below means no limit, 0 hands out none.
		/// </summary>
		public int MaxScanDataCollection
		{
			get { return pnMaxScanDataCollection; }
			set { pnMaxScanDataCollection = value; }
		}

		/// <summary>
		/// Text by default. Changing it while the scan buffer is allocated reallocates the buffer
		/// in the new format.
		/// </summary>
		public ScanDataFormats ScanDataFormat
		{
			get { return pScanDataFormat; }
			set
			{
				// An unchanged value returns early, so assigning the current format never touches
				// the buffer.
				if (value != pScanDataFormat)
				{
					pScanDataFormat = value;
					// With no buffer allocated yet, only the field changes, and the next
					// AllocateScanDataSpace picks up the new format.
					if (pBarcode.ipScanBufferPointer != IntPtr.Zero)
					{
						// The old buffer is freed and the pointer reset to zero before the new one
						// is made, so whatever the old buffer held does not carry over.
						DeAllocateScanDataSpace();
						AllocateScanDataSpace();
					}
				}
			}
		}

		/// <summary>
		/// Sends every created group that has been modified.
		/// </summary>
		internal void SetAllParameters()
		{
			// A group that was never accessed stays null and is skipped, so settings nobody
			// touched are not written back. The order is reader, decoders, scanner, interface. An
			// exception from one group stops the groups after it, and their flags stay set for the
			// next call.
			if (pReader != null)
			{
				pReader.Set();
			}
			if (pDecoders != null)
			{
				pDecoders.Set();
			}
			if (pScanner != null)
			{
				pScanner.Set();
			}
			if (pInterface != null)
			{
				pInterface.Set();
			}
		}

		/// <summary>
		/// Has the driver allocate the scan buffer, text or binary as ScanDataFormat says, large
		/// enough for the longest label.
		/// </summary>
		internal void AllocateScanDataSpace()
		{
			uint uAllocSize = 0;
			// The pointer is stored on the owner, where ScanDataFormat and DeAllocateScanDataSpace
			// compare it with zero to tell whether a buffer exists.
			pBarcode.ipScanBufferPointer = PInvokes.AllocateScanBuffer(pScanDataFormat == ScanDataFormats.Text,
				(int)ReaderDataLengths.MaximumLabel, ref uAllocSize);
		}

		internal void DeAllocateScanDataSpace()
		{
			// A zero pointer means nothing is allocated, so a second call frees nothing.
			if (pBarcode.ipScanBufferPointer != IntPtr.Zero)
			{
				PInvokes.DeallocateScanBuffer(pBarcode.ipScanBufferPointer);
				// Resetting to zero keeps later tests of the pointer from treating the freed
				// buffer as live.
				pBarcode.ipScanBufferPointer = IntPtr.Zero;
			}
		}

		private PInvokes PInvokes
		{
			// Read through the owner on each use rather than cached, so every driver call uses the
			// owner's current wrapper.
			get { return pBarcode.PInvokes; }
		}

		private nint Handle
		{
			// Likewise fetched on each use, so calls always go to the owner's current handle.
			get { return pBarcode.BarcodeHandle; }
		}

		/// <summary>
		/// Throws, as PInvokes does, when a driver call failed.
		/// </summary>
		private void Check(string sFunction, Results res)
		{
			// The message is the function name followed by the text that the PInvokes resource
			// table holds under the result's enum name, for example "SCAN_GetReaderParams: " plus
			// that text. The raw result also travels in the exception.
			if (res != Results.SUCCESS)
			{
				throw new OperationFailureException(sFunction + ": " + PInvokes.Resource.GetString(res.ToString()), res);
			}
		}

		/// <summary>
		/// Marshals xParams into a native block, fills in the STRUCT_INFO it starts with, hands the
		/// block to the driver call and, when the call succeeds, reads the block back into xParams.
		/// </summary>
		private Results Call<T>(ref T xParams, Func<nint, Results> call) where T : struct
		{
			// Marshal.SizeOf gives the unmanaged size of T, which the driver is told as both the
			// allocated and the used size.
			int nSize = Marshal.SizeOf(typeof(T));
			nint ipBlock = Marshal.AllocHGlobal(nSize);
			try
			{
				// fDeleteOld is false because the block comes fresh from AllocHGlobal and holds no
				// earlier structure to free.
				Marshal.StructureToPtr(xParams, ipBlock, false);
				// The header is written after marshaling, so it carries the real size even when
				// xParams arrives zeroed, as a new() struct does. T must begin with a STRUCT_INFO
				// made of two 32-bit fields, or these writes land in other fields.
				Marshal.WriteInt32(ipBlock, 0, nSize);	// STRUCT_INFO.dwAllocated
				Marshal.WriteInt32(ipBlock, 4, nSize);	// STRUCT_INFO.dwUsed
				Results res = call(ipBlock);
				// On failure xParams keeps the caller's values, so a refused call leaves the
				// managed copy as it was.
				if (res == Results.SUCCESS)
				{
					xParams = (T)Marshal.PtrToStructure(ipBlock, typeof(T));
				}
				return res;
			}
			finally
			{
				// Freed in every case, so the pointer handed to call is valid only for the
				// duration of the call.
				Marshal.FreeHGlobal(ipBlock);
			}
		}

		/// <summary>
		/// Stores value and marks the group modified, unless the field already holds it.
		/// </summary>
		private static void Change<T>(ref T field, T value, ref bool pbIsModified)
		{
			// EqualityComparer compares enums, numbers and strings by value, so assigning the
			// value a field already holds leaves the flag alone. Once set, the flag stays set
			// until the group's Set clears it.
			if (!EqualityComparer<T>.Default.Equals(field, value))
			{
				field = value;
				pbIsModified = true;
			}
		}

		/// <summary>
		/// The same for a BOOL field, kept as 0 or 1.
		/// </summary>
		private static void Change(ref int field, bool value, ref bool pbIsModified)
		{
			// Mapping true to 1 means that a driver value such as 2, which the getter reads as
			// true, becomes 1 and marks the group when it is set to true again.
			Change(ref field, value ? 1 : 0, ref pbIsModified);
		}

		#region Reader
		/// <summary>
		/// Reader parameters: the reader type the driver reports, and the laser and imager settings,
		/// sent together as one block.
		/// </summary>
		public class ReaderClass
		{
			private Config pConfig;
			/// <summary>
			/// Read once from the driver and echoed back unchanged on every Set; there is no
			/// setter.
			/// </summary>
			private READER_TYPES pReaderType;
			internal ReaderSpecificClass pReaderSpecific;

			internal ReaderClass(Config config)
			{
				pConfig = config;
				READER_PARAMS xParams = new READER_PARAMS();
				// The lambda binds the driver function to this handle so Call can stay generic. A
				// failure throws out of the Reader getter before pReader is assigned, so the next
				// access tries again.
				config.Check("SCAN_GetReaderParams", config.Call(ref xParams, ip => config.PInvokes.GetReaderParams(config.Handle, ip)));
				pReaderType = (READER_TYPES)xParams.dwReaderType;
				// The laser and imager settings become separate objects, each with its own
				// modified flag.
				pReaderSpecific = new ReaderSpecificClass(xParams.Laser, xParams.Imager);
			}

			public READER_TYPES ReaderType
			{
				get { return pReaderType; }
			}

			public ReaderSpecificClass ReaderSpecific
			{
				get { return pReaderSpecific; }
			}

			/// <summary>
			/// Sends the reader parameters if the laser or imager settings were modified.
			/// </summary>
			public void Set()
			{
				LaserSpecificClass xLaser = pReaderSpecific.LaserSpecific;
				ImagerSpecificClass xImager = pReaderSpecific.ImagerSpecific;
				// VFPosition keeps its own flag, so a change to the rectangle alone still causes a
				// send. Both halves are sent together because the driver takes them as one block.
				if (xLaser.pbIsModified || xImager.pbIsModified || xImager.VFPosition.pbIsModified)
				{
					// A new block is built for each send; its StructInfo is filled in by Call.
					READER_PARAMS xParams = new READER_PARAMS();
					xParams.dwReaderType = (uint)pReaderType;
					xParams.Laser = xLaser.pParams;
					// Reading Params copies the current rectangle into the imager struct before
					// the struct is returned.
					xParams.Imager = xImager.Params;
					Config xConfig = pConfig;
					xConfig.Check("SCAN_SetReaderParams", xConfig.Call(ref xParams, ip => xConfig.PInvokes.SetReaderParams(xConfig.Handle, ip)));
					// The flags are cleared only after Check returns, so a refused send keeps them
					// set and the next Set tries again.
					xLaser.pbIsModified = false;
					xImager.pbIsModified = false;
					xImager.VFPosition.pbIsModified = false;
				}
			}

			public class ReaderSpecificClass
			{
				internal ReaderSpecificClass(LASER_SPECIFIC xLaser, IMAGER_SPECIFIC xImager)
				{
					LaserSpecific = new LaserSpecificClass(xLaser);
					ImagerSpecific = new ImagerSpecificClass(xImager);
				}

				public LaserSpecificClass LaserSpecific { get; }

				public ImagerSpecificClass ImagerSpecific { get; }
			}

			public class LaserSpecificClass
			{
				/// <summary>
				/// Held by value. Setters change this copy, and Set copies it into the outgoing
				/// block.
				/// </summary>
				internal LASER_SPECIFIC pParams;
				internal bool pbIsModified;

				internal LaserSpecificClass(LASER_SPECIFIC xParams)
				{
					pParams = xParams;
				}

				/// <summary>
				/// Every setter in this class goes through Change, so only a real change marks the
				/// laser settings for sending.
				/// </summary>
				public AIM_TYPE AimType
				{
					get { return pParams.dwAimType; }
					set { Change(ref pParams.dwAimType, value, ref pbIsModified); }
				}

				public uint AimDuration
				{
					get { return pParams.dwAimDuration; }
					set { Change(ref pParams.dwAimDuration, value, ref pbIsModified); }
				}

				public AIM_MODE AimMode
				{
					get { return pParams.dwAimMode; }
					set { Change(ref pParams.dwAimMode, value, ref pbIsModified); }
				}

				public BEAM_WIDTH BeamWidth
				{
					get { return pParams.dwBeamWidth; }
					set { Change(ref pParams.dwBeamWidth, value, ref pbIsModified); }
				}

				public RASTER_MODE RasterMode
				{
					get { return pParams.dwRasterMode; }
					set { Change(ref pParams.dwRasterMode, value, ref pbIsModified); }
				}

				/// <summary>
				/// In ms; an asynchronous read with a timeout lasts at least this long.
				/// </summary>
				public uint BeamTimer
				{
					get { return pParams.dwBeamTimer; }
					set { Change(ref pParams.dwBeamTimer, value, ref pbIsModified); }
				}

				public bool ControlScanLed
				{
					// BOOL fields are stored as ints, and each getter treats any nonzero value as
					// true.
					get { return pParams.bControlScanLed != 0; }
					set { Change(ref pParams.bControlScanLed, value, ref pbIsModified); }
				}

				public bool ScanLedLogicLevel
				{
					get { return pParams.bScanLedLogicLevel != 0; }
					set { Change(ref pParams.bScanLedLogicLevel, value, ref pbIsModified); }
				}

				public bool KlasseEinsEnable
				{
					get { return pParams.bKlasseEinsEnable != 0; }
					set { Change(ref pParams.bKlasseEinsEnable, value, ref pbIsModified); }
				}

				public bool BidirRedundancy
				{
					get { return pParams.bBidirRedundancy != 0; }
					set { Change(ref pParams.bBidirRedundancy, value, ref pbIsModified); }
				}

				public LINEAR_SECURITY_LEVEL LinearSecurityLevel
				{
					get { return pParams.dwLinearSecurityLevel; }
					set { Change(ref pParams.dwLinearSecurityLevel, value, ref pbIsModified); }
				}

				public uint PointerTimer
				{
					get { return pParams.dwPointerTimer; }
					set { Change(ref pParams.dwPointerTimer, value, ref pbIsModified); }
				}

				public uint RasterHeight
				{
					get { return pParams.dwRasterHeight; }
					set { Change(ref pParams.dwRasterHeight, value, ref pbIsModified); }
				}

				public DBP_MODE DBPMode
				{
					get { return pParams.dwDBPMode; }
					set { Change(ref pParams.dwDBPMode, value, ref pbIsModified); }
				}
			}

			public class ImagerSpecificClass
			{
				/// <summary>
				/// Private, unlike the laser copy, because Set reads it through Params so that the
				/// rectangle is merged in first.
				/// </summary>
				private IMAGER_SPECIFIC pParams;
				internal bool pbIsModified;

				internal ImagerSpecificClass(IMAGER_SPECIFIC xParams)
				{
					pParams = xParams;
					// The rectangle is copied field by field into a separate object the caller can
					// edit, and Params copies it back.
					VFPosition = new Rectangle();
					VFPosition.Left = xParams.rcVFPosition.left;
					VFPosition.Top = xParams.rcVFPosition.top;
					VFPosition.Right = xParams.rcVFPosition.right;
					VFPosition.Bottom = xParams.rcVFPosition.bottom;
					// The flag is cleared after the four assignments, whatever they did to it, so
					// a freshly read group starts unmodified.
					VFPosition.pbIsModified = false;
				}

				/// <summary>
				/// The settings as sent to the driver, with the current VFPosition.
				/// </summary>
				internal IMAGER_SPECIFIC Params
				{
					get
					{
						// The rectangle is written into the stored struct itself, so the private
						// copy matches VFPosition before it is returned by value.
						pParams.rcVFPosition.left = VFPosition.Left;
						pParams.rcVFPosition.top = VFPosition.Top;
						pParams.rcVFPosition.right = VFPosition.Right;
						pParams.rcVFPosition.bottom = VFPosition.Bottom;
						return pParams;
					}
				}

				/// <summary>
				/// As with the laser settings, every setter goes through Change on this group's
				/// flag; VFPosition is the one member tracked separately.
				/// </summary>
				public AIM_TYPE AimType
				{
					get { return pParams.dwAimType; }
					set { Change(ref pParams.dwAimType, value, ref pbIsModified); }
				}

				public uint AimDuration
				{
					get { return pParams.dwAimDuration; }
					set { Change(ref pParams.dwAimDuration, value, ref pbIsModified); }
				}

				public AIM_MODE AimMode
				{
					get { return pParams.dwAimMode; }
					set { Change(ref pParams.dwAimMode, value, ref pbIsModified); }
				}

				/// <summary>
				/// In ms; an asynchronous read with a timeout lasts at least this long.
				/// </summary>
				public uint BeamTimer
				{
					get { return pParams.dwBeamTimer; }
					set { Change(ref pParams.dwBeamTimer, value, ref pbIsModified); }
				}

				public uint PointerTimer
				{
					get { return pParams.dwPointerTimer; }
					set { Change(ref pParams.dwPointerTimer, value, ref pbIsModified); }
				}

				public uint ImageCaptureTimeout
				{
					get { return pParams.dwImageCaptureTimeout; }
					set { Change(ref pParams.dwImageCaptureTimeout, value, ref pbIsModified); }
				}

				public uint ImageCompressionTimeout
				{
					get { return pParams.dwImageCompressionTimeout; }
					set { Change(ref pParams.dwImageCompressionTimeout, value, ref pbIsModified); }
				}

				public LINEAR_SECURITY_LEVEL LinearSecurityLevel
				{
					get { return pParams.dwLinearSecurityLevel; }
					set { Change(ref pParams.dwLinearSecurityLevel, value, ref pbIsModified); }
				}

				public FOCUS_MODE FocusMode
				{
					get { return pParams.dwFocusMode; }
					set { Change(ref pParams.dwFocusMode, value, ref pbIsModified); }
				}

				public FOCUS_POSITION FocusPosition
				{
					get { return pParams.dwFocusPosition; }
					set { Change(ref pParams.dwFocusPosition, value, ref pbIsModified); }
				}

				public bool PoorQuality1DMode
				{
					get { return pParams.bPoorQuality1DMode != 0; }
					set { Change(ref pParams.bPoorQuality1DMode, value, ref pbIsModified); }
				}

				public PICKLIST_MODE PicklistMode
				{
					get { return pParams.dwPicklistMode; }
					set { Change(ref pParams.dwPicklistMode, value, ref pbIsModified); }
				}

				public DPM_MODE DPMMode
				{
					get { return pParams.dwDPMMode; }
					set { Change(ref pParams.dwDPMMode, value, ref pbIsModified); }
				}

				public ILLUMINATION_MODE IlluminationMode
				{
					get { return pParams.dwIlluminationMode; }
					set { Change(ref pParams.dwIlluminationMode, value, ref pbIsModified); }
				}

				/// <summary>
				/// Viewfinder position; its own modified flag counts for this group.
				/// </summary>
				public Rectangle VFPosition { get; }

				public VIEWFINDER_MODE VFMode
				{
					get { return pParams.dwVFMode; }
					set { Change(ref pParams.dwVFMode, value, ref pbIsModified); }
				}

				public VIEWFINDER_FEEDBACK VFFeedback
				{
					get { return pParams.dwVFFeedback; }
					set { Change(ref pParams.dwVFFeedback, value, ref pbIsModified); }
				}

				public uint VFFeedbackTime
				{
					get { return pParams.dwVFFeedbackTime; }
					set { Change(ref pParams.dwVFFeedbackTime, value, ref pbIsModified); }
				}

				public INVERSE1D_MODE Inverse1DMode
				{
					get { return pParams.dwInverse1DMode; }
					set { Change(ref pParams.dwInverse1DMode, value, ref pbIsModified); }
				}
			}
		}
		#endregion

		#region Decoders
		/// <summary>
		/// The decoders: which are enabled (one list for the driver) and each one's parameters (one
		/// block per decoder).
		/// </summary>
		public class DecodersClass
		{
			private Config pConfig;
			/// <summary>
			/// Every decoder below, UPCEAN included.
			/// </summary>
			internal BaseDecoder[] pDecoderList;

			internal DecodersClass(Config config)
			{
				pConfig = config;
				// Both lists start with a 128-byte array and a STRUCT_INFO sized to the whole
				// struct.
				DECODER_LIST xSupported = NewDecoderList();
				DECODER_LIST xEnabled = NewDecoderList();
				// The supported list is used only for DOCCAP.IsSupported below.
				config.Check("SCAN_GetSupportedDecoders", config.PInvokes.GetSupportedDecoders(config.Handle, ref xSupported));
				config.Check("SCAN_GetEnabledDecoders", config.PInvokes.GetEnabledDecoders(config.Handle, ref xEnabled));
				// Each decoder property is assigned inside the array initializer, so the
				// properties and pDecoderList refer to the same objects. The array's order is the
				// order Set follows when it builds the enabled list and sends parameters.
				pDecoderList = new BaseDecoder[] { CODABAR = new CODABARClass(this), CODE128 = new CODE128Class(this),
					CODE39 = new CODE39Class(this), CODE93 = new CODE93Class(this), D2OF5 = new D2OF5Class(this),
					EAN13 = new EAN13Class(this), EAN8 = new EAN8Class(this), I2OF5 = new I2OF5Class(this),
					KOREAN_3OF5 = new KOREAN_3OF5Class(this), MSI = new MSIClass(this), UPCA = new UPCAClass(this),
					UPCE0 = new UPCE0Class(this), DOCCAP = new DOCCAPClass(this), UPCEAN = new UPCEANClass(this) };
				foreach (BaseDecoder xDecoder in pDecoderList)
				{
					// pbEnabled is assigned directly rather than through Change, so loading marks
					// nothing modified. UPCEAN's type 0 is looked up too; it counts as enabled
					// only if the driver's list holds a 0.
					xDecoder.pbEnabled = Contains(xEnabled, xDecoder.pDecoderType);
					// Reads each decoder's own block. The base Transfer does nothing, so EAN13 and
					// DOCCAP make no call here, while UPCEAN uses its own driver function.
					xDecoder.Transfer(false);
				}
				// Only DOCCAP records support; the other decoders are built whether or not the
				// scanner supports them.
				DOCCAP.pbIsSupported = Contains(xSupported, DecoderTypes.DOCCAP);
			}

			public CODABARClass CODABAR { get; }
			public CODE128Class CODE128 { get; }
			public CODE39Class CODE39 { get; }
			public CODE93Class CODE93 { get; }
			public D2OF5Class D2OF5 { get; }
			public EAN13Class EAN13 { get; }
			public EAN8Class EAN8 { get; }
			public I2OF5Class I2OF5 { get; }
			public KOREAN_3OF5Class KOREAN_3OF5 { get; }
			public MSIClass MSI { get; }
			public UPCAClass UPCA { get; }
			public UPCE0Class UPCE0 { get; }
			public DOCCAPClass DOCCAP { get; }
			public UPCEANClass UPCEAN { get; }

			/// <summary>
			/// If any decoder was modified, sends the enabled list and then the parameters of each
			/// modified decoder.
			/// </summary>
			public void Set()
			{
				// A change to any one decoder resends the whole enabled list, because enabling is
				// a single list covering every decoder.
				if (Array.Exists(pDecoderList, xDecoder => xDecoder.pbIsModified))
				{
					DECODER_LIST xEnabled = NewDecoderList();
					foreach (BaseDecoder xDecoder in pDecoderList)
					{
						// Type 0 is skipped, so UPCEAN never enters the list. For example, with
						// only CODE128 and EAN13 enabled, byList gets their two ids in array
						// order, CODE128 first, and dwDecoderCount ends at 2.
						if (xDecoder.pbEnabled && xDecoder.pDecoderType != 0)
						{
							// At most 13 ids are written, since UPCEAN is skipped, which fits well
							// within the 128-byte array.
							xEnabled.byList[xEnabled.dwDecoderCount++] = (byte)xDecoder.pDecoderType;
						}
					}
					pConfig.PInvokes.SetEnabledDecoders(pConfig.Handle, ref xEnabled);
					foreach (BaseDecoder xDecoder in pDecoderList)
					{
						// Only modified decoders send their parameter block. Because Enabled and
						// the parameters share one flag, a decoder changed only in Enabled also
						// resends its unchanged block.
						if (xDecoder.pbIsModified)
						{
							xDecoder.Transfer(true);
							// Cleared after Transfer returns. If a send throws, this decoder and
							// those after it keep their flags, and the enabled list has already
							// been sent.
							xDecoder.pbIsModified = false;
						}
					}
				}
			}

			private static DECODER_LIST NewDecoderList()
			{
				DECODER_LIST xList = new DECODER_LIST();
				xList.byList = new byte[128];
				// Allocated and used are both the full struct size, as Call sets them for the
				// other blocks.
				xList.StructInfo.dwAllocated = (uint)Marshal.SizeOf(typeof(DECODER_LIST));
				xList.StructInfo.dwUsed = xList.StructInfo.dwAllocated;
				return xList;
			}

			private static bool Contains(DECODER_LIST xList, DecoderTypes decoderType)
			{
				// Only the first dwDecoderCount bytes are searched, so bytes beyond the count
				// never match, and a count of 0 finds nothing.
				return Array.IndexOf(xList.byList, (byte)decoderType, 0, (int)xList.dwDecoderCount) >= 0;
			}

			/// <summary>
			/// What every decoder has: whether it is enabled, and whether it was modified since it
			/// was last sent.
			/// </summary>
			public class BaseDecoder
			{
				internal DecodersClass pDecoders;
				/// <summary>
				/// The decoder's id in the driver's lists; 0 for UPCEAN, which is no decoder of its
				/// own, so its Enabled is never sent.
				/// </summary>
				internal DecoderTypes pDecoderType;
				/// <summary>
				/// Set from the driver's enabled list at load and afterwards by the Enabled setter.
				/// </summary>
				internal bool pbEnabled;
				internal bool pbIsModified;

				internal BaseDecoder(DecodersClass decoders, DecoderTypes decoderType)
				{
					pDecoders = decoders;
					pDecoderType = decoderType;
				}

				public bool Enabled
				{
					get { return pbEnabled; }
					// This uses the same flag as the parameters, so toggling Enabled away and back
					// between sends leaves the flag set even though the value ends where it
					// started.
					set { Change(ref pbEnabled, value, ref pbIsModified); }
				}

				/// <summary>
				/// Reads (bSet false) or sends (bSet true) the decoder's own parameters; a decoder
				/// without any has nothing to transfer.
				/// </summary>
				internal virtual void Transfer(bool bSet)
				{
				}

				/// <summary>
				/// Transfers one decoder's parameter block; the driver is told which decoder through a
				/// pointer to a byte holding its id.
				/// </summary>
				internal void TransferBlock<T>(ref T xParams, bool bSet) where T : struct
				{
					Config xConfig = pDecoders.pConfig;
					// The driver takes the id through a pointer rather than by value, so a
					// one-byte block is allocated for the call.
					nint ipDecoder = Marshal.AllocHGlobal(1);
					try
					{
						Marshal.WriteByte(ipDecoder, (byte)pDecoderType);
						// Call adds the STRUCT_INFO header and, on success, reads the block back
						// into xParams, so after a set pParams holds what the driver returned.
						Results res = xConfig.Call(ref xParams, ip => bSet
							? xConfig.PInvokes.SetDecoderParameters(xConfig.Handle, ipDecoder, ip)
							: xConfig.PInvokes.GetDecoderParams(xConfig.Handle, ipDecoder, ip));
						// The function named in the message follows the direction; for example, a
						// failed read reports SCAN_GetDecoderParams.
						xConfig.Check(bSet ? "SCAN_SetDecoderParams" : "SCAN_GetDecoderParams", res);
					}
					finally
					{
						Marshal.FreeHGlobal(ipDecoder);
					}
				}
			}

			public class CODABARClass : BaseDecoder
			{
				private CODABAR_PARAMS pParams;

				internal CODABARClass(DecodersClass decoders) : base(decoders, DecoderTypes.CODABAR)
				{
				}

				internal override void Transfer(bool bSet)
				{
					// The stored block is passed by ref, so a read fills pParams in place. Every
					// decoder class with parameters follows this pattern.
					TransferBlock(ref pParams, bSet);
				}

				public bool Redundancy
				{
					get { return pParams.bRedundancy != 0; }
					set { Change(ref pParams.bRedundancy, value, ref pbIsModified); }
				}

				public bool ClsiEditing
				{
					get { return pParams.bClsiEditing != 0; }
					set { Change(ref pParams.bClsiEditing, value, ref pbIsModified); }
				}

				public bool NotisEditing
				{
					get { return pParams.bNotisEditing != 0; }
					set { Change(ref pParams.bNotisEditing, value, ref pbIsModified); }
				}
			}

			public class CODE128Class : BaseDecoder
			{
				private CODE128_PARAMS pParams;

				internal CODE128Class(DecodersClass decoders) : base(decoders, DecoderTypes.CODE128)
				{
				}

				internal override void Transfer(bool bSet)
				{
					TransferBlock(ref pParams, bSet);
				}

				public bool Redundancy
				{
					get { return pParams.bRedundancy != 0; }
					set { Change(ref pParams.bRedundancy, value, ref pbIsModified); }
				}

				public bool EAN128
				{
					get { return pParams.bEAN128 != 0; }
					set { Change(ref pParams.bEAN128, value, ref pbIsModified); }
				}

				public bool ISBT128
				{
					get { return pParams.bISBT128 != 0; }
					set { Change(ref pParams.bISBT128, value, ref pbIsModified); }
				}

				public bool Other128
				{
					get { return pParams.bOther128 != 0; }
					set { Change(ref pParams.bOther128, value, ref pbIsModified); }
				}
			}

			public class CODE39Class : BaseDecoder
			{
				private CODE39_PARAMS pParams;

				internal CODE39Class(DecodersClass decoders) : base(decoders, DecoderTypes.CODE39)
				{
				}

				internal override void Transfer(bool bSet)
				{
					TransferBlock(ref pParams, bSet);
				}

				public bool Redundancy
				{
					get { return pParams.bRedundancy != 0; }
					set { Change(ref pParams.bRedundancy, value, ref pbIsModified); }
				}

				public bool VerifyCheckDigit
				{
					get { return pParams.bVerifyCheckDigit != 0; }
					set { Change(ref pParams.bVerifyCheckDigit, value, ref pbIsModified); }
				}

				public bool ReportCheckDigit
				{
					get { return pParams.bReportCheckDigit != 0; }
					set { Change(ref pParams.bReportCheckDigit, value, ref pbIsModified); }
				}

				public bool Concatenation
				{
					get { return pParams.bConcatenation != 0; }
					set { Change(ref pParams.bConcatenation, value, ref pbIsModified); }
				}

				public bool FullAscii
				{
					get { return pParams.bFullAscii != 0; }
					set { Change(ref pParams.bFullAscii, value, ref pbIsModified); }
				}

				public bool ConvertToCode32
				{
					get { return pParams.bConvertToCode32 != 0; }
					set { Change(ref pParams.bConvertToCode32, value, ref pbIsModified); }
				}

				public bool Code32Prefix
				{
					get { return pParams.bCode32Prefix != 0; }
					set { Change(ref pParams.bCode32Prefix, value, ref pbIsModified); }
				}
			}

			public class CODE93Class : BaseDecoder
			{
				private REDUNDANCY_PARAMS pParams;

				internal CODE93Class(DecodersClass decoders) : base(decoders, DecoderTypes.CODE93)
				{
				}

				internal override void Transfer(bool bSet)
				{
					TransferBlock(ref pParams, bSet);
				}

				public bool Redundancy
				{
					get { return pParams.bRedundancy != 0; }
					set { Change(ref pParams.bRedundancy, value, ref pbIsModified); }
				}
			}

			public class D2OF5Class : BaseDecoder
			{
				private REDUNDANCY_PARAMS pParams;

				internal D2OF5Class(DecodersClass decoders) : base(decoders, DecoderTypes.D2OF5)
				{
				}

				internal override void Transfer(bool bSet)
				{
					TransferBlock(ref pParams, bSet);
				}

				public bool Redundancy
				{
					get { return pParams.bRedundancy != 0; }
					set { Change(ref pParams.bRedundancy, value, ref pbIsModified); }
				}
			}

			/// <summary>
			/// EAN13 has no parameter block, so only its Enabled state is ever sent.
			/// </summary>
			public class EAN13Class : BaseDecoder
			{
				internal EAN13Class(DecodersClass decoders) : base(decoders, DecoderTypes.EAN13)
				{
				}
			}

			public class EAN8Class : BaseDecoder
			{
				private EAN8_PARAMS pParams;

				internal EAN8Class(DecodersClass decoders) : base(decoders, DecoderTypes.EAN8)
				{
				}

				internal override void Transfer(bool bSet)
				{
					TransferBlock(ref pParams, bSet);
				}

				public bool ConvertToEAN13
				{
					get { return pParams.bConvertToEAN13 != 0; }
					set { Change(ref pParams.bConvertToEAN13, value, ref pbIsModified); }
				}
			}

			public class I2OF5Class : BaseDecoder
			{
				private I2OF5_PARAMS pParams;

				internal I2OF5Class(DecodersClass decoders) : base(decoders, DecoderTypes.I2OF5)
				{
				}

				internal override void Transfer(bool bSet)
				{
					TransferBlock(ref pParams, bSet);
				}

				public bool Redundancy
				{
					get { return pParams.bRedundancy != 0; }
					set { Change(ref pParams.bRedundancy, value, ref pbIsModified); }
				}

				public I2OF5.CheckDigitSchemes VerifyCheckDigit
				{
					get { return pParams.dwVerifyCheckDigit; }
					set { Change(ref pParams.dwVerifyCheckDigit, value, ref pbIsModified); }
				}

				public bool ReportCheckDigit
				{
					get { return pParams.bReportCheckDigit != 0; }
					set { Change(ref pParams.bReportCheckDigit, value, ref pbIsModified); }
				}

				public bool ConvertToEAN13
				{
					get { return pParams.bConvertToEAN13 != 0; }
					set { Change(ref pParams.bConvertToEAN13, value, ref pbIsModified); }
				}
			}

			public class KOREAN_3OF5Class : BaseDecoder
			{
				private REDUNDANCY_PARAMS pParams;

				internal KOREAN_3OF5Class(DecodersClass decoders) : base(decoders, DecoderTypes.KOREAN_3OF5)
				{
				}

				internal override void Transfer(bool bSet)
				{
					TransferBlock(ref pParams, bSet);
				}

				public bool Redundancy
				{
					get { return pParams.bRedundancy != 0; }
					set { Change(ref pParams.bRedundancy, value, ref pbIsModified); }
				}
			}

			public class MSIClass : BaseDecoder
			{
				private MSI_PARAMS pParams;

				internal MSIClass(DecodersClass decoders) : base(decoders, DecoderTypes.MSI)
				{
				}

				internal override void Transfer(bool bSet)
				{
					TransferBlock(ref pParams, bSet);
				}

				public bool Redundancy
				{
					get { return pParams.bRedundancy != 0; }
					set { Change(ref pParams.bRedundancy, value, ref pbIsModified); }
				}

				public CheckDigitCounts CheckDigits
				{
					get { return pParams.dwCheckDigits; }
					set { Change(ref pParams.dwCheckDigits, value, ref pbIsModified); }
				}

				public CheckDigitSchemes CheckDigitScheme
				{
					get { return pParams.dwCheckDigitScheme; }
					set { Change(ref pParams.dwCheckDigitScheme, value, ref pbIsModified); }
				}

				public bool ReportCheckDigit
				{
					get { return pParams.bReportCheckDigit != 0; }
					set { Change(ref pParams.bReportCheckDigit, value, ref pbIsModified); }
				}
			}

			public class UPCAClass : BaseDecoder
			{
				private UPCA_PARAMS pParams;

				internal UPCAClass(DecodersClass decoders) : base(decoders, DecoderTypes.UPCA)
				{
				}

				internal override void Transfer(bool bSet)
				{
					TransferBlock(ref pParams, bSet);
				}

				public bool ReportCheckDigit
				{
					get { return pParams.bReportCheckDigit != 0; }
					set { Change(ref pParams.bReportCheckDigit, value, ref pbIsModified); }
				}

				public Preambles Preamble
				{
					get { return pParams.dwPreamble; }
					set { Change(ref pParams.dwPreamble, value, ref pbIsModified); }
				}
			}

			public class UPCE0Class : BaseDecoder
			{
				private UPCE0_PARAMS pParams;

				internal UPCE0Class(DecodersClass decoders) : base(decoders, DecoderTypes.UPCE0)
				{
				}

				internal override void Transfer(bool bSet)
				{
					TransferBlock(ref pParams, bSet);
				}

				public bool ReportCheckDigit
				{
					get { return pParams.bReportCheckDigit != 0; }
					set { Change(ref pParams.bReportCheckDigit, value, ref pbIsModified); }
				}

				public Preambles Preamble
				{
					get { return pParams.dwPreamble; }
					set { Change(ref pParams.dwPreamble, value, ref pbIsModified); }
				}

				public bool ConvertToUPCA
				{
					get { return pParams.bConvertToUPCA != 0; }
					set { Change(ref pParams.bConvertToUPCA, value, ref pbIsModified); }
				}
			}

			/// <summary>
			/// Document capture: whether the scanner supports it, and the formats of the images it
			/// delivers.
			/// </summary>
			public class DOCCAPClass : BaseDecoder
			{
				/// <summary>
				/// Set once by DecodersClass from the supported list. DOCCAP's Enabled state is
				/// still sent like that of any other decoder.
				/// </summary>
				internal bool pbIsSupported;

				internal DOCCAPClass(DecodersClass decoders) : base(decoders, DecoderTypes.DOCCAP)
				{
				}

				/// <summary>
				/// True when DOCCAP is among the decoders the scanner supports.
				/// </summary>
				public bool IsSupported
				{
					get { return pbIsSupported; }
				}

				public enum ImageFormat
				{
					IMAGE_FORMAT_JPEG = 1
				};
			}

			/// <summary>
			/// The parameters shared by the UPC and EAN decoders. Its type name contains "UPCEAN",
			/// which Barcode2 looks for in ToString to tell it from the real decoders.
			/// </summary>
			public class UPCEANClass : BaseDecoder
			{
				private UPC_EAN_PARAMS pParams;

				/// <summary>
				/// Type 0 keeps this object out of the enabled list in Set, while it stays in
				/// pDecoderList for the modified check and for Transfer.
				/// </summary>
				internal UPCEANClass(DecodersClass decoders) : base(decoders, 0)
				{
				}

				internal override void Transfer(bool bSet)
				{
					Config xConfig = pDecoders.pConfig;
					// The struct goes to the driver by ref rather than through Call, and only
					// dwUsed is written here.
					pParams.StructInfo.dwUsed = (uint)Marshal.SizeOf(typeof(UPC_EAN_PARAMS));
					if (bSet)
					{
						// UPCEAN sends through its own driver function, with no decoder id.
						xConfig.Check("SCAN_SetUPCEANParams", xConfig.PInvokes.SetUPCEANParameters(xConfig.Handle, ref pParams));
					}
					else
					{
						xConfig.Check("SCAN_GetUPCEANParams", xConfig.PInvokes.GetUPCEANParameters(xConfig.Handle, ref pParams));
					}
				}
			}
		}
		#endregion

		#region Scanner
		/// <summary>
		/// Scan parameters: what the scanner does on a decode, the scan type and the code ids.
		/// </summary>
		public class ScannerClass
		{
			private Config pConfig;
			/// <summary>
			/// Filled in full by the constructor. Setters change this copy, and Set writes it back.
			/// </summary>
			private SCAN_PARAMS pParams;
			internal bool pbIsModified;

			internal ScannerClass(Config config)
			{
				pConfig = config;
				// Reading in the constructor means a failure throws out of the Scanner getter and
				// pScanner stays null.
				Transfer(false);
			}

			/// <summary>
			/// Sends the scan parameters if they were modified.
			/// </summary>
			public void Set()
			{
				if (pbIsModified)
				{
					Transfer(true);
					// Not reached if Transfer throws, so the flag survives a refused send.
					pbIsModified = false;
				}
			}

			private void Transfer(bool bSet)
			{
				// The header is rewritten before every call in both directions, so whatever the
				// previous call left in it is not what gets sent.
				pParams.StructInfo.dwAllocated = (uint)Marshal.SizeOf(typeof(SCAN_PARAMS));
				pParams.StructInfo.dwUsed = pParams.StructInfo.dwAllocated;
				if (bSet)
				{
					pConfig.Check("SCAN_SetScanParameters", pConfig.PInvokes.SetScanParameters(pConfig.Handle, ref pParams));
				}
				else
				{
					pConfig.Check("SCAN_GetScanParameters", pConfig.PInvokes.GetScanParameters(pConfig.Handle, ref pParams));
				}
			}

			public uint DecodeBeepFrequency
			{
				get { return pParams.dwDecodeBeepFrequency; }
				set { Change(ref pParams.dwDecodeBeepFrequency, value, ref pbIsModified); }
			}

			public uint DecodeBeepTime
			{
				get { return pParams.dwDecodeBeepTime; }
				set { Change(ref pParams.dwDecodeBeepTime, value, ref pbIsModified); }
			}

			public uint DecodeLedTime
			{
				get { return pParams.dwDecodeLedTime; }
				set { Change(ref pParams.dwDecodeLedTime, value, ref pbIsModified); }
			}

			/// <summary>
			/// Sound played on a decode; the driver keeps at most 259 characters.
			/// </summary>
			public string DecodeWaveFile
			{
				get { return pParams.szWaveFile; }
				// Strings are compared by value, so assigning an equal string does not mark the
				// group.
				set { Change(ref pParams.szWaveFile, value, ref pbIsModified); }
			}

			public SCANTYPES ScanType
			{
				get { return (SCANTYPES)pParams.dwScanType; }
				// Enum values are stored as uint. The getter's cast accepts any number the driver
				// returned, including one with no named member.
				set { Change(ref pParams.dwScanType, (uint)value, ref pbIsModified); }
			}

			public CodeIdTypes CodeIdType
			{
				get { return (CodeIdTypes)pParams.dwCodeIdType; }
				set { Change(ref pParams.dwCodeIdType, (uint)value, ref pbIsModified); }
			}
		}
		#endregion

		#region Interface
		/// <summary>
		/// Interface parameters, sent as one block. The driver refuses them until the scanner is
		/// enabled: Barcode2.Enable then sends them again once it has enabled the scanner.
		/// </summary>
		public class InterfaceClass
		{
			private Config pConfig;

			internal InterfaceClass(Config config)
			{
				pConfig = config;
				INTERFACE_PARAMS xParams = new INTERFACE_PARAMS();
				config.Check("SCAN_GetInterfaceParams", config.Call(ref xParams, ip => config.PInvokes.GetInterfaceParams(config.Handle, ip)));
				// Only the two fields wrapped below are kept from the block read here.
				InterfaceSpecific = new InterfaceSpecificClass(xParams);
			}

			public InterfaceSpecificClass InterfaceSpecific { get; }

			public bool IsModified
			{
				// True if either half changed; Set uses it to decide whether to send.
				get { return InterfaceSpecific.CamScanSpecific.pbIsModified || InterfaceSpecific.SSISpecific.pbIsModified; }
			}

			/// <summary>
			/// Sends the interface parameters if they were modified. When the driver refuses them it
			/// throws OperationFailureException with the driver's result, and they stay modified.
			/// </summary>
			public void Set()
			{
				if (IsModified)
				{
					// Apart from StructInfo, which Call fills in, these two values are the whole
					// block.
					INTERFACE_PARAMS xParams = new INTERFACE_PARAMS();
					xParams.dwCamScanConnectionTimeout = InterfaceSpecific.CamScanSpecific.ConnectionTimeout;
					xParams.dwSSIBaudRate = InterfaceSpecific.SSISpecific.BaudRate;
					Config xConfig = pConfig;
					xConfig.Check("SCAN_SetInterfaceParams", xConfig.Call(ref xParams, ip => xConfig.PInvokes.SetInterfaceParams(xConfig.Handle, ip)));
					// Because this runs only after Check returns, a value set before the scanner
					// is enabled remains pending for the resend.
					InterfaceSpecific.CamScanSpecific.pbIsModified = false;
					InterfaceSpecific.SSISpecific.pbIsModified = false;
				}
			}

			public class InterfaceSpecificClass
			{
				internal InterfaceSpecificClass(INTERFACE_PARAMS xParams)
				{
					CamScanSpecific = new CamScanSpecificClass(xParams.dwCamScanConnectionTimeout);
					SSISpecific = new SSISpecificClass(xParams.dwSSIBaudRate);
				}

				public CamScanSpecificClass CamScanSpecific { get; }

				public SSISpecificClass SSISpecific { get; }
			}

			public class CamScanSpecificClass
			{
				private uint pnConnectionTimeout;
				internal bool pbIsModified;

				internal CamScanSpecificClass(uint nConnectionTimeout)
				{
					// Stored without Change, so a freshly read value is not pending.
					pnConnectionTimeout = nConnectionTimeout;
				}

				/// <summary>
				/// Passed to the driver as it is.
				/// </summary>
				public uint ConnectionTimeout
				{
					get { return pnConnectionTimeout; }
					set { Change(ref pnConnectionTimeout, value, ref pbIsModified); }
				}
			}

			public class SSISpecificClass
			{
				private uint pnBaudRate;
				internal bool pbIsModified;

				internal SSISpecificClass(uint nBaudRate)
				{
					// Stored without Change, so a freshly read value is not pending.
					pnBaudRate = nBaudRate;
				}

				/// <summary>
				/// Passed to the driver as it is.
				/// </summary>
				public uint BaudRate
				{
					get { return pnBaudRate; }
					set { Change(ref pnBaudRate, value, ref pbIsModified); }
				}
			}
		}
		#endregion
	}

	#region Native layouts
	/// <summary>
	/// Reader parameters block: the reader type at offset 8, then the laser and the imager
	/// settings one after the other. Every BOOL is an int.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct READER_PARAMS
	{
		/// <summary>
		/// Sequential layout puts StructInfo's two 32-bit fields first, and Call overwrites them at
		/// offsets 0 and 4.
		/// </summary>
		public STRUCT_INFO StructInfo;
		public uint dwReaderType;
		public LASER_SPECIFIC Laser;
		public IMAGER_SPECIFIC Imager;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct LASER_SPECIFIC
	{
		/// <summary>
		/// Field order must match the driver's layout exactly, because Marshal copies by position.
		/// The enums here marshal as their underlying integer type.
		/// </summary>
		public AIM_TYPE dwAimType;
		public uint dwAimDuration;
		public AIM_MODE dwAimMode;
		public BEAM_WIDTH dwBeamWidth;
		public RASTER_MODE dwRasterMode;
		public uint dwBeamTimer;
		public int bControlScanLed;
		public int bScanLedLogicLevel;
		public int bKlasseEinsEnable;
		public int bBidirRedundancy;
		public LINEAR_SECURITY_LEVEL dwLinearSecurityLevel;
		public uint dwPointerTimer;
		public uint dwRasterHeight;
		public DBP_MODE dwDBPMode;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct IMAGER_SPECIFIC
	{
		public AIM_TYPE dwAimType;
		public uint dwAimDuration;
		public AIM_MODE dwAimMode;
		public uint dwBeamTimer;
		public uint dwPointerTimer;
		public uint dwImageCaptureTimeout;
		public uint dwImageCompressionTimeout;
		public LINEAR_SECURITY_LEVEL dwLinearSecurityLevel;
		public FOCUS_MODE dwFocusMode;
		public FOCUS_POSITION dwFocusPosition;
		public int bPoorQuality1DMode;
		public PICKLIST_MODE dwPicklistMode;
		public DPM_MODE dwDPMMode;
		public ILLUMINATION_MODE dwIlluminationMode;
		/// <summary>
		/// Copied to and from the VFPosition rectangle by ImagerSpecificClass.
		/// </summary>
		public RECT rcVFPosition;
		public VIEWFINDER_MODE dwVFMode;
		public VIEWFINDER_FEEDBACK dwVFFeedback;
		public uint dwVFFeedbackTime;
		public INVERSE1D_MODE dwInverse1DMode;
	}

	/// <summary>
	/// Decoder parameter blocks, one per decoder with parameters; CODE93, D2OF5 and KOREAN_3OF5
	/// share this one.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct REDUNDANCY_PARAMS
	{
		public STRUCT_INFO StructInfo;
		/// <summary>
		/// BOOL stored as an int, written as 0 or 1 by Change.
		/// </summary>
		public int bRedundancy;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct CODABAR_PARAMS
	{
		public STRUCT_INFO StructInfo;
		public int bRedundancy;
		public int bClsiEditing;
		public int bNotisEditing;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct CODE128_PARAMS
	{
		public STRUCT_INFO StructInfo;
		public int bRedundancy;
		public int bEAN128;
		public int bISBT128;
		public int bOther128;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct CODE39_PARAMS
	{
		public STRUCT_INFO StructInfo;
		public int bRedundancy;
		public int bVerifyCheckDigit;
		public int bReportCheckDigit;
		public int bConcatenation;
		public int bFullAscii;
		public int bConvertToCode32;
		public int bCode32Prefix;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct EAN8_PARAMS
	{
		public STRUCT_INFO StructInfo;
		public int bConvertToEAN13;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct I2OF5_PARAMS
	{
		public STRUCT_INFO StructInfo;
		public int bRedundancy;
		/// <summary>
		/// An enum rather than a BOOL, exposed directly through I2OF5Class.VerifyCheckDigit.
		/// </summary>
		public I2OF5.CheckDigitSchemes dwVerifyCheckDigit;
		public int bReportCheckDigit;
		public int bConvertToEAN13;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct MSI_PARAMS
	{
		public STRUCT_INFO StructInfo;
		public int bRedundancy;
		public CheckDigitCounts dwCheckDigits;
		public CheckDigitSchemes dwCheckDigitScheme;
		public int bReportCheckDigit;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct UPCA_PARAMS
	{
		public STRUCT_INFO StructInfo;
		public int bReportCheckDigit;
		public Preambles dwPreamble;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct UPCE0_PARAMS
	{
		public STRUCT_INFO StructInfo;
		public int bReportCheckDigit;
		public Preambles dwPreamble;
		public int bConvertToUPCA;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct INTERFACE_PARAMS
	{
		/// <summary>
		/// Call writes the size of this whole struct into StructInfo before each get or set.
		/// </summary>
		public STRUCT_INFO StructInfo;
		public uint dwCamScanConnectionTimeout;
		public uint dwSSIBaudRate;
	}
	#endregion
}
