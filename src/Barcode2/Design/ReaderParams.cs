/*
 * Holds reader hardware settings as a fixed tree. A ReaderParams owns one ReaderSpecificClass,
 * which owns one LaserSpecificClass and one ImagerSpecificClass, and the imager owns a Rectangle
 * for the viewfinder position. Each level builds its children in its constructor and exposes them
 * only through get-only properties. The whole tree therefore exists and holds no null links from
 * the moment a ReaderParams is created, and callers change it by setting properties on the objects
 * they get back. Laser and imager settings are separate fields even where the names match, such as
 * AimType, BeamTimer or LinearSecurityLevel, so a value set on one is not seen on the other.
 */
using Symbol.Barcode2;

namespace Symbol.Barcode2.Design
{
	//*****************************************************************************
	//
	// Class: ReaderParams
	//
	// 
	//*****************************************************************************
	public class ReaderParams
	{
		/// <summary>
		/// Assigned once in the constructor and never replaced, because ReaderSpecific has no
		/// setter.
		/// </summary>
		private ReaderSpecificClass m_rsReaderSpecific;

		//*****************************************************************************
		//
		// Method: ReaderParams Constructor
		//
		// 
		//*****************************************************************************
		public ReaderParams()
		{
			// Creating this here is what lets ReaderSpecific, and everything beneath it, be used
			// right after new ReaderParams() without null checks.
			m_rsReaderSpecific = new ReaderSpecificClass();
		}

		//*****************************************************************************
		//
		// Property: ReaderSpecific
		//
		// 
		//*****************************************************************************
		public ReaderSpecificClass ReaderSpecific
		{
			// Returns the same instance on every call, so changes made through it persist in this
			// ReaderParams.
			get { return m_rsReaderSpecific; }
		}

		//*****************************************************************************
		// Class: ReaderSpecificClass
		//*****************************************************************************
		public class ReaderSpecificClass
		{
			/// <summary>
			/// Both blocks always exist. Nothing in these classes picks one over the other, so a
			/// caller may fill in either or both.
			/// </summary>
			private LaserSpecificClass m_lsLaserSpecific;
			private ImagerSpecificClass m_isImagerSpecific;

			//*****************************************************************************
			//
			// Method: ReaderSpecificClass Constructor
			//
			// 
			//*****************************************************************************
			public ReaderSpecificClass()
			{
				// Both children are created together; removing either line would make the matching
				// get-only property return null.
				m_lsLaserSpecific = new LaserSpecificClass();
				m_isImagerSpecific = new ImagerSpecificClass();
			}

			//*****************************************************************************
			//
			// Property: LaserSpecific
			//
			// 
			//*****************************************************************************
			public LaserSpecificClass LaserSpecific
			{
				// Same object on every read; set properties on it rather than expecting a
				// replacement.
				get	{ return m_lsLaserSpecific; }
			}

			//*****************************************************************************
			//
			// Property: ImagerSpecific
			//
			// 
			//*****************************************************************************
			public ImagerSpecificClass ImagerSpecific
			{
				get { return m_isImagerSpecific; }
			}
		}

		//*****************************************************************************
		// Class: LaserSpecificClass
		//*****************************************************************************
		public class LaserSpecificClass
		{
			/// <summary>
			/// Enum-typed settings start at their named default members. The int settings
			/// AimDuration, BeamTimer, PointerTimer and RasterHeight start at -1. The setters never
			/// range-check, so any int, zero or negative included, is stored as given.
			/// </summary>
			private AIM_TYPE m_AimType = AIM_TYPE.AIM_TYPE_DEFAULT;
			private int m_nAimDuration = -1;
			private AIM_MODE m_AimMode = AIM_MODE.AIM_MODE_DEFAULT;
			private BEAM_WIDTH m_BeamWidth = BEAM_WIDTH.DEFAULT;
			private RASTER_MODE m_RasterMode = RASTER_MODE.RASTER_MODE_DEFAULT;
			private int m_nBeamTimer = -1;
			/// <summary>
			/// Despite the m_b prefix, these four hold DisabledEnabled values, not bool, and each
			/// starts at DisabledEnabled.Default.
			/// </summary>
			private DisabledEnabled m_bControlScanLed = DisabledEnabled.Default;
			private DisabledEnabled m_bScanLedLogicLevel = DisabledEnabled.Default;
			private DisabledEnabled m_bKlasseEinsEnable = DisabledEnabled.Default;
			private DisabledEnabled m_bBidirRedundancy = DisabledEnabled.Default;
			private LINEAR_SECURITY_LEVEL m_LinearSecurityLevel = LINEAR_SECURITY_LEVEL.SECURITY_DEFAULT;
			private int m_nPointerTimer = -1;
			private int m_nRasterHeight = -1;
			private DBP_MODE m_DBPMode = DBP_MODE.DBP_DEFAULT;
			

			//*****************************************************************************
			//
			// Property: AimType
			//
			// 
			//*****************************************************************************
			public AIM_TYPE AimType
			{
				get	{ return m_AimType; }
		
				set 
				{
					// The inequality test only skips writing an equal value. No change flag or
					// event exists, so the result matches a plain assignment. Every setter in this
					// class and in ImagerSpecificClass follows the same pattern.
					if (value != m_AimType) 
					{
						m_AimType = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: AimDuration
			//
			// 
			//*****************************************************************************
			public int AimDuration
			{
				get { return m_nAimDuration; }
		
				set 
				{
					// Stored exactly as given. Setting it back to -1 restores the starting value,
					// because no other state records that it was changed.
					if (value != m_nAimDuration) 
					{
						m_nAimDuration = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: AimMode
			//
			// 
			//*****************************************************************************
			public AIM_MODE AimMode
			{
				get { return m_AimMode; }
		
				set 
				{
					if (value != m_AimMode) 
					{
						m_AimMode = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: BeamWidth
			//
			// 
			//*****************************************************************************
			public BEAM_WIDTH BeamWidth
			{
				get { return m_BeamWidth; }
		
				set 
				{
					if (value != m_BeamWidth) 
					{
						m_BeamWidth = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: RasterMode
			//
			// 
			//*****************************************************************************
			public RASTER_MODE RasterMode
			{
				get { return m_RasterMode; }
				
				set 
				{
					if (value != m_RasterMode) 
					{
						m_RasterMode = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: BeamTimer
			//
			// 
			//*****************************************************************************
			public int BeamTimer
			{
				get { return m_nBeamTimer; }
				
				set 
				{
					if (value != m_nBeamTimer) 
					{
						m_nBeamTimer = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: ControlScanLed
			//
			// 
			//*****************************************************************************
			public DisabledEnabled ControlScanLed
			{
				// ControlScanLed and ScanLedLogicLevel are independent fields; setting one does
				// not read or alter the other.
				get { return m_bControlScanLed; }

				set 
				{
					if (value != m_bControlScanLed) 
					{
						m_bControlScanLed = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: ScanLedLogicLevel
			//
			// 
			//*****************************************************************************
			public DisabledEnabled ScanLedLogicLevel
			{
				get { return m_bScanLedLogicLevel; }
		
				set 
				{
					if (value != m_bScanLedLogicLevel) 
					{
						m_bScanLedLogicLevel = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: KlasseEinsEnable
			//
			// 
			//*****************************************************************************
			public DisabledEnabled KlasseEinsEnable
            {
				get { return m_bKlasseEinsEnable; }
		
				set 
				{
					if (value != m_bKlasseEinsEnable) 
					{
						m_bKlasseEinsEnable = value;
					}
				}
			}

			//*****************************************************************************
			//
			// Property: BidirRedundancy
			//
			// 
			//*****************************************************************************
			public DisabledEnabled BidirRedundancy
            {
				get { return m_bBidirRedundancy; }
		
				set 
				{
					if (value != m_bBidirRedundancy) 
					{
						m_bBidirRedundancy = value;
					}
				}
			}

			//*****************************************************************************
			//
			// Property: LinearSecurityLevel
			//
			// 
			//*****************************************************************************
			public LINEAR_SECURITY_LEVEL LinearSecurityLevel
			{
				// This level belongs to the laser block only. ImagerSpecific.LinearSecurityLevel
				// is a separate field with its own starting value.
				get { return m_LinearSecurityLevel; }

				set 
				{
					if (value != m_LinearSecurityLevel) 
					{
						m_LinearSecurityLevel = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: PointerTimer
			//
			// 
			//*****************************************************************************
			public int PointerTimer
			{
				get	{ return m_nPointerTimer; }
		
				set 
				{
					if (value != m_nPointerTimer) 
					{
						m_nPointerTimer = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: RasterHeight
			//
			// 
			//*****************************************************************************
			public int RasterHeight
			{
				// RasterHeight is stored apart from RasterMode, so a height can be set whatever
				// mode is chosen.
				get { return m_nRasterHeight; }
		
				set 
				{
					if (value != m_nRasterHeight) 
					{
						m_nRasterHeight = value;
					}
				}
			}

			//*****************************************************************************
			//
			// Property: DBPMode
			//
			// 
			//*****************************************************************************
			public DBP_MODE DBPMode
			{
				get { return m_DBPMode; }
		
				set 
				{
					if (value != m_DBPMode) 
					{
						m_DBPMode = value;
					}
				}
			}
		}

		//*****************************************************************************
		// Class: ImagerSpecificClass
		//*****************************************************************************
		public class ImagerSpecificClass
		{
			/// <summary>
			/// Declared with the nested ReaderParams.Rectangle, which C# name lookup finds before
			/// Symbol.Barcode2.Rectangle. As a result, this position keeps no modified flag and its
			/// setters store values unconditionally.
			/// </summary>
			private Rectangle m_VFPosition;
			private AIM_TYPE m_AimType = AIM_TYPE.AIM_TYPE_DEFAULT;
			/// <summary>
			/// The int settings AimDuration, BeamTimer, PointerTimer, ImageCaptureTimeout,
			/// ImageCompressionTimeout and VFFeedbackTime start at -1. The rest start at their
			/// enums' named default members.
			/// </summary>
			private int m_nAimDuration = -1;
			private AIM_MODE m_AimMode = AIM_MODE.AIM_MODE_DEFAULT;
			private int m_nBeamTimer = -1;
			private int m_nPointerTimer = -1;
			private int m_nImageCaptureTimeout = -1;
			private int m_nImageCompressionTimeout = -1;
			private LINEAR_SECURITY_LEVEL m_LinearSecurityLevel = LINEAR_SECURITY_LEVEL.SECURITY_DEFAULT;
			private FOCUS_MODE m_FocusMode = FOCUS_MODE.FOCUS_MODE_DEFAULT;
			private FOCUS_POSITION m_FocusPosition = FOCUS_POSITION.FOCUS_POSITION_DEFAULT;
			private DisabledEnabled m_bPoorQuality1DMode = DisabledEnabled.Default;
			private PICKLIST_MODE m_nPicklistMode = PICKLIST_MODE.PICKLIST_DEFAULT;
			private DPM_MODE m_DPMMode = DPM_MODE.DPM_MODE_DEFAULT;
			private ILLUMINATION_MODE m_IlluminationMode = ILLUMINATION_MODE.ILLUMINATION_DEFAULT;
			private VIEWFINDER_MODE m_nVFMode = VIEWFINDER_MODE.VIEWFINDER_MODE_DEFAULT;
			private VIEWFINDER_FEEDBACK m_nVFFeedback = VIEWFINDER_FEEDBACK.VIEWFINDER_FEEDBACK_DEFAULT;
			private int m_nVFFeedbackTime = -1;
			private INVERSE1D_MODE m_nInverse1DMode = INVERSE1D_MODE.INVERSE_DEFAULT;

			//*****************************************************************************
			//
			// Method: ImagerSpecificClass Constructor
			//
			// 
			//*****************************************************************************
			public ImagerSpecificClass()
			{
				// Only the viewfinder rectangle needs construction; every other field is a value
				// type set at its declaration. Without this line, VFPosition would return null.
				m_VFPosition = new Rectangle();
			}

			#region Properties
			//*****************************************************************************
			//
			// Property: AimType
			//
			// 
			//*****************************************************************************
			public AIM_TYPE AimType
			{
				get	{ return m_AimType; }
		
				set 
				{
					if (value != m_AimType) 
					{
						m_AimType = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: AimDuration
			//
			// 
			//*****************************************************************************
			public int AimDuration
			{
				get	{ return m_nAimDuration; }
		
				set 
				{
					if (value != m_nAimDuration) 
					{
						m_nAimDuration = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: AimMode
			//
			// 
			//*****************************************************************************
			public AIM_MODE AimMode
			{
				get	{ return m_AimMode; }
		
				set 
				{
					if (value != m_AimMode) 
					{
						m_AimMode = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: BeamTimer
			//
			// 
			//*****************************************************************************
			public int BeamTimer
			{
				get	{ return m_nBeamTimer; }
		
				set 
				{
					if (value != m_nBeamTimer) 
					{
						m_nBeamTimer = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: PointerTimer
			//
			// 
			//*****************************************************************************
			public int PointerTimer
			{
				get { return m_nPointerTimer; }
				
				set 
				{
					if (value != m_nPointerTimer) 
					{
						m_nPointerTimer = value;
					}
				}
			}

			//*****************************************************************************
			//
			// Property: ImageCaptureTimeout
			//
			// 
			//*****************************************************************************
			public int ImageCaptureTimeout
            {
				// Both timeouts accept any int and are stored without relation to each other or to
				// BeamTimer and PointerTimer.
				get	{ return m_nImageCaptureTimeout; }
		
				set 
				{
					if (value != m_nImageCaptureTimeout) 
					{
						m_nImageCaptureTimeout = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: ImageCompressionTimeout
			//
			// 
			//*****************************************************************************
			public int ImageCompressionTimeout
            {
				get	{ return m_nImageCompressionTimeout; }
		
				set 
				{
					if (value != m_nImageCompressionTimeout) 
					{
						m_nImageCompressionTimeout = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: LinearSecurityLevel
			//
			// 
			//*****************************************************************************
			public LINEAR_SECURITY_LEVEL LinearSecurityLevel
			{
				get	{ return m_LinearSecurityLevel; }
		
				set 
				{
					if (value != m_LinearSecurityLevel) 
					{
						m_LinearSecurityLevel = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: FocusMode
			//
			// 
			//*****************************************************************************
			public FOCUS_MODE FocusMode
            {
				// FocusMode and FocusPosition are separate fields. Setting a position leaves the
				// mode as it was, and the reverse also holds.
				get	{ return m_FocusMode; }
		
				set 
				{
					if (value != m_FocusMode) 
					{
						m_FocusMode = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: FocusPosition
			//
			// 
			//*****************************************************************************
			public FOCUS_POSITION FocusPosition
            {
				get	{ return m_FocusPosition; }
		
				set 
				{
					if (value != m_FocusPosition) 
					{
						m_FocusPosition = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: PoorQuality1DMode
			//
			// 
			//*****************************************************************************
			public DisabledEnabled PoorQuality1DMode
            {
				get	{ return m_bPoorQuality1DMode; }
		
				set 
				{
					if (value != m_bPoorQuality1DMode) 
					{
						m_bPoorQuality1DMode = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: PicklistMode
			//
			// 
			//*****************************************************************************
			public PICKLIST_MODE PicklistMode
            {
				// Despite the m_n prefix, this field holds a PICKLIST_MODE enum value, not a
				// number.
				get { return m_nPicklistMode; }
				
				set
				{
					if (value != m_nPicklistMode) 
					{
						m_nPicklistMode = value;
					}
				}
			}

			//*****************************************************************************
			//
			// Property: DPMMode
			//
			// 
			//*****************************************************************************
			public DPM_MODE DPMMode
			{
				get	{ return m_DPMMode; }
		
				set
				{
					if (value != m_DPMMode) 
					{
						m_DPMMode = value;
					}
				}
			}

			//*****************************************************************************
			//
			// Property: IlluminationMode
			//
			// 
			//*****************************************************************************
			public ILLUMINATION_MODE IlluminationMode
			{
				get	{ return m_IlluminationMode; }
		
				set 
				{
					if (value != m_IlluminationMode) 
					{
						m_IlluminationMode = value;
					}
				}
			}

			//*****************************************************************************
			//
			// Property: VFPosition
			//
			// 
			//*****************************************************************************
			public Rectangle VFPosition
			{
				// Get-only. Callers move the viewfinder by setting Left, Top, Right and Bottom on
				// the returned object, and every holder of that reference sees the change.
				get { return m_VFPosition; }
			}
		
			//*****************************************************************************
			//
			// Property: VFMode
			//
			// 
			//*****************************************************************************
			public VIEWFINDER_MODE VFMode
			{
				// VFMode, VFFeedback and VFFeedbackTime are stored independently. A feedback time
				// can be set while feedback is at its default, and nothing ties them together.
				get { return m_nVFMode; }
		
				set
				{
					if (value != m_nVFMode) 
					{
						m_nVFMode = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: VFFeedback
			//
			// 
			//*****************************************************************************
			public VIEWFINDER_FEEDBACK VFFeedback
			{
				get	{ return m_nVFFeedback; }
		
				set 
				{
					if (value != m_nVFFeedback) 
					{
						m_nVFFeedback = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: VFFeedbackTime
			//
			// 
			//*****************************************************************************
			public int VFFeedbackTime
			{
				get	{ return m_nVFFeedbackTime; }
		
				set 
				{
					if (value != m_nVFFeedbackTime) 
					{
						m_nVFFeedbackTime = value;
					}
				}
			}
		
			//*****************************************************************************
			//
			// Property: Inverse1DMode
			//
			// 
			//*****************************************************************************
			public INVERSE1D_MODE Inverse1DMode
			{
				get	{ return m_nInverse1DMode; }
		
				set 
				{
					if (value != m_nInverse1DMode) 
					{
						m_nInverse1DMode = value;
					}
				}
			}
			#endregion
		}

		//*****************************************************************************
		// Class: Rectangle for barcodedll.dll
		//*****************************************************************************
		public class Rectangle
		{
			/// <summary>
			/// Left coordinate.
			/// </summary>
			private int m_nLeft;

			/// <summary>
			/// Top coordinate.
			/// </summary>
			private int m_nTop;

			/// <summary>
			/// Right coordinate.
			/// </summary>
			private int m_nRight;

			/// <summary>
			/// Bottom coordinate.
			/// </summary>
			private int m_nBottom;

			//*****************************************************************************
			//
			// Method: Rectangle Constructor
			//
			// 
			//*****************************************************************************
			public Rectangle()
			{
				// The explicit zeros repeat int's default value, so a new rectangle has Left = Top
				// = Right = Bottom = 0, covering no area.
				m_nLeft = 0;
				m_nTop = 0;
				m_nRight = 0;
				m_nBottom = 0;
			}
		
			//*****************************************************************************
			//
			// Property: Left
			//
			// 
			//*****************************************************************************
			public int Left
			{
				get
				{
					return m_nLeft;
				}
				// No ordering is enforced. Left may exceed Right, or Top exceed Bottom, and each
				// coordinate is stored as given, negative values included.
				set
					{
						m_nLeft = value;
					}
			}
		
			//*****************************************************************************
			//
			// Property: Top
			//
			// 
			//*****************************************************************************
			public int Top
			{
				get
				{
					return m_nTop;
				}
				set
				
				{
					m_nTop = value;
				}
			}
		
			//*****************************************************************************
			//
			// Property: Right
			//
			// 
			//*****************************************************************************
			public int Right
			{
				get
				{
					return m_nRight;
				}
				set
					{
						m_nRight = value;
					}
			}
		
			//*****************************************************************************
			//
			// Property: Bottom
			//
			// 
			//*****************************************************************************
			public int Bottom
			{
				get
				{
					return m_nBottom;
				}
				set
					{
						m_nBottom = value;
					}
			}
		}
	}
}
