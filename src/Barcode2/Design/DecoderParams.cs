/*
 * Holds a set of barcode decoder settings: one DisabledEnabled switch per symbology and, for most
 * of them, a nested object of options for that symbology. The constructor builds every option
 * object up front. Each *Params property returns that same instance, so callers change options by
 * setting properties on the returned object rather than by assigning a new one. The switches and
 * the option objects are separate fields, and no setter in this class reads or changes another
 * setting. A switch can be disabled while its option object still holds non-default values.
 * Nothing is validated or checked for consistency between settings.
 */
using System;

namespace Symbol.Barcode2.Design
{

	//*****************************************************************************
	//
	// Class: DecoderParams
	//
	// 
	//*****************************************************************************
	public class DecoderParams
	{

		//*****************************************************************************
		// Class: dpUPCE0
		//*****************************************************************************
		public class dpUPCE0
		{
			/// <summary>
			/// ReportCheckDigit and ConvertToUPCA start false and Preamble starts at
			/// Preambles.Default. A fresh dpUPCE0 therefore does not report the check digit, unlike
			/// a fresh dpUPCA.
			/// </summary>
			private bool m_bReportCheckDigit;
			private Preambles m_Preamble = Preambles.Default;
			private bool m_bConvertToUPCA;

			public bool ReportCheckDigit
			{
				get
				{
					return m_bReportCheckDigit;
				}
				set
				{
					m_bReportCheckDigit = value;
				}
			}

			public Preambles Preamble
			{
				get
				{
					return m_Preamble;
				}
				set
				{
					m_Preamble = value;
				}
			}

			/// <summary>
			/// A plain stored flag. It is not tied to the UPCA switch in DecoderParams, so it can
			/// be true while UPCA is disabled.
			/// </summary>
			public bool ConvertToUPCA
			{
				get
				{
					return m_bConvertToUPCA;
				}
				set
				{
					m_bConvertToUPCA = value;
				}
			}
		}

		//*****************************************************************************
		// Class: dpUPCA
		//*****************************************************************************
		public class dpUPCA
		{
			/// <summary>
			/// Starts true. This is the only ReportCheckDigit in this file whose initial value is
			/// true; every other one starts false.
			/// </summary>
			private bool m_bReportCheckDigit = true;
			private Preambles m_Preamble = Preambles.Default;

			public bool ReportCheckDigit
			{
				get
				{
					return m_bReportCheckDigit;
				}
				set
				{
					m_bReportCheckDigit = value;
				}
			}

			public Preambles Preamble
			{
				get
				{
					return m_Preamble;
				}
				set
				{
					m_Preamble = value;
				}
			}
		}

		//*****************************************************************************
		// Class: dpMSI
		//*****************************************************************************
		public class dpMSI
		{
			/// <summary>
			/// ReportCheckDigit starts false and Redundancy starts true. The check-digit count and
			/// scheme start at their enums' Default members.
			/// </summary>
			private bool m_bReportCheckDigit;
			private bool m_bRedundancy = true;
			private CheckDigitCounts m_CheckDigitCount = CheckDigitCounts.Default;
			private CheckDigitSchemes m_CheckDigitScheme = CheckDigitSchemes.Default;

			public bool Redundancy
			{
				get
				{
					return m_bRedundancy;
				}
				set
				{
					m_bRedundancy = value;
				}
			}

			/// <summary>
			/// Count and scheme are stored separately and never checked against each other, so any
			/// combination of the two values is accepted.
			/// </summary>
			public CheckDigitCounts CheckDigitCount
			{	
				get
				{ 
					return m_CheckDigitCount; 
				}
				set
				{ 
					m_CheckDigitCount = value;
				}
			}

			public CheckDigitSchemes CheckDigitScheme
			{	
				get
				{ 
					return m_CheckDigitScheme; 
				}
				set
				{ 
					m_CheckDigitScheme = value;
				}
			}

			public bool ReportCheckDigit
			{	
				get
				{ 
					return m_bReportCheckDigit; 
				}
				set
				{ 
					m_bReportCheckDigit = value;
				}
			}
		}

		//*****************************************************************************
		// Class: dpEAN8
		//*****************************************************************************
		public class dpEAN8
		{
			private bool m_bConvertToEAN13;

			/// <summary>
			/// DefaultValue(false) matches the field's initial false. System.ComponentModel tooling
			/// that compares against it treats an untouched value as the default. No other property
			/// in this file carries this attribute.
			/// </summary>
			[System.ComponentModel.DefaultValue(false)] 
			public bool ConvertToEAN13
			{
				get
				{
					return m_bConvertToEAN13;
				}
				set
				{
					m_bConvertToEAN13 = value;
				}
			}
		}

		//*****************************************************************************
		// Class: dpCODABAR
		//*****************************************************************************
		public class dpCODABAR
		{
			/// <summary>
			/// A compile-time constant tying this option class to DecoderTypes.CODABAR. No other
			/// option class in this file declares such a constant.
			/// </summary>
			internal const DecoderTypes Type = DecoderTypes.CODABAR;
			/// <summary>
			/// Both editing flags start false and Redundancy starts true. The three flags are
			/// independent, so both editing flags may be true at once.
			/// </summary>
			private bool m_bClsiEditing;
			private bool m_bNotisEditing;
			private bool m_bRedundancy = true;
	
			public bool Redundancy
			{
				get
				{ 
					return m_bRedundancy; 
				}
				set
				{ 
					m_bRedundancy = value;
				}
			}

			public bool ClsiEditing
			{	
				get
				{ 
					return m_bClsiEditing; 
				}
				set
				{
					m_bClsiEditing = value;
				}
			}

			public bool NotisEditing
			{	
				get
				{ 
					return m_bNotisEditing; 
				}
				set
				{ 
					m_bNotisEditing = value;
				}
			}
		}

		//*****************************************************************************
		// Class: dpCODE39
		//*****************************************************************************
		public class dpCODE39
		{	
			/// <summary>
			/// Every flag here starts false, Redundancy included. By contrast, Redundancy starts
			/// true in dpMSI, dpCODABAR, dpD2OF5, dpI2OF5 and dpKOREAN_3OF5.
			/// </summary>
			private bool m_bVerifyCheckDigit;
			private bool m_bReportCheckDigit;
			private bool m_bConcatenation;
			private bool m_bFullAscii;
			private bool m_bRedundancy;
			private bool m_bConvertToCode32;
			/// <summary>
			/// Code32Prefix is stored apart from ConvertToCode32. The setters do not couple the
			/// two, so the prefix flag can be true while conversion is off.
			/// </summary>
			private bool m_bCode32Prefix;
		
			//*****************************************************************************
			//
			// Property: VerifyCheckDigit
			//
			// 
			//*****************************************************************************
			public bool VerifyCheckDigit
			{	
				get
				{ 
					return m_bVerifyCheckDigit; 
				}
				set
				{ 
					m_bVerifyCheckDigit = value;
				}
			}
			
			//*****************************************************************************
			//
			// Property: ReportCheckDigit
			//
			// 
			//*****************************************************************************
			public bool ReportCheckDigit
			{	
				get
				{ 
					return m_bReportCheckDigit; 
				}
				set
				{ 
					m_bReportCheckDigit = value;
				}
			}
		
			//*****************************************************************************
			//
			// Property: Concatenation
			//
			// 
			//*****************************************************************************
			public bool Concatenation
			{	
				get
				{ 
					return m_bConcatenation; 
				}
				set
				{ 
					m_bConcatenation = value;
				}
			}
		
			//*****************************************************************************
			//
			// Property: FullAscii
			//
			// 
			//*****************************************************************************
			public bool FullAscii
			{	
				get
				{ 
					return m_bFullAscii; 
				}
				set
				{ 
					m_bFullAscii = value;
				}
			}
		
			//*****************************************************************************
			//
			// Property: Redundancy
			//
			// 
			//*****************************************************************************
			public bool Redundancy
			{
				get
				{ 
					return m_bRedundancy; 
				}
				set
				{ 
					m_bRedundancy = value;
				}
			}
		
			//*****************************************************************************
			//
			// Property: ConvertToCode32
			//
			// 
			//*****************************************************************************
			public bool ConvertToCode32
			{
				get
				{ 
					return m_bConvertToCode32; 
				}
				set
				{ 
					m_bConvertToCode32 = value;
				}
			}
		
			//*****************************************************************************
			//
			// Property: Code32Prefix
			//
			// 
			//*****************************************************************************
			public bool Code32Prefix
			{	
				get
				{ 
					return m_bCode32Prefix; 
				}
				set
				{ 
					m_bCode32Prefix = value;
				}
			}
		}

		//*****************************************************************************
		// Class: dpD2OF5
		//*****************************************************************************
		public class dpD2OF5
		{
			/// <summary>
			/// Redundancy starts true; this is the only setting this class holds.
			/// </summary>
			private bool m_bRedundancy = true;
	
			public bool Redundancy
			{
				get
				{ 
					return m_bRedundancy; 
				}
				set
				{ 
					m_bRedundancy = value;
				}
			}
		}

		//*****************************************************************************
		// Class: dpI2OF5
		//*****************************************************************************
		public class dpI2OF5
		{
			/// <summary>
			/// Uses the CheckDigitSchemes enum nested in I2OF5, not the one dpMSI's
			/// CheckDigitScheme uses. Despite the VerifyCheckDigit name, it holds a scheme value,
			/// not a bool.
			/// </summary>
			private I2OF5.CheckDigitSchemes m_VerifyCheckDigit;
			private bool m_bReportCheckDigit;
			/// <summary>
			/// Independent of the EAN13 switch in DecoderParams, which this flag never reads or
			/// sets.
			/// </summary>
			private bool m_bConvertToEAN13;
			private bool m_bRedundancy = true;

			public dpI2OF5()
			{
				// Assigned here rather than in a field initializer. For a new instance the effect
				// is the same: the scheme starts at its Default member.
				m_VerifyCheckDigit = Symbol.Barcode2.Design.I2OF5.CheckDigitSchemes.Default;
			}
			

			public bool Redundancy
			{
				get
				{ 
					return m_bRedundancy; 
				}
				set
				{ 
					m_bRedundancy = value;
				}
			}
			
			public I2OF5.CheckDigitSchemes VerifyCheckDigit
			{
				get
				{
					return m_VerifyCheckDigit;
				}
				set
				{
					m_VerifyCheckDigit = value;
				}
			}
			
			public bool ReportCheckDigit
			{
				get
				{
					return m_bReportCheckDigit;
				}
				set
				{
					m_bReportCheckDigit = value;
				}
			}

			public bool ConvertToEAN13
			{
				get
				{
					return m_bConvertToEAN13;
				}
				set
				{
					m_bConvertToEAN13 = value;
				}
			}
		}

		//*****************************************************************************
		// Class: dpKOREAN_3OF5
		//*****************************************************************************
		public class dpKOREAN_3OF5
		{
			/// <summary>
			/// Redundancy starts true; this is the only setting this class holds.
			/// </summary>
			private bool m_bRedundancy = true;
	
			public bool Redundancy
			{
				get
				{ 
					return m_bRedundancy; 
				}
				set
				{ 
					m_bRedundancy = value;
				}
			}
		}

		//*****************************************************************************
		// Class: dpCODE93
		//*****************************************************************************
		public class dpCODE93
		{
			/// <summary>
			/// Unlike most option classes here, Redundancy starts false.
			/// </summary>
			private bool m_bRedundancy;
	
			public bool Redundancy
			{
				get{ return m_bRedundancy; }
				set{ m_bRedundancy = value; }
			}
		}

		//*****************************************************************************
		// Class: dpCODE128
		//*****************************************************************************
		public class dpCODE128
		{
			/// <summary>
			/// Redundancy starts false, while EAN128, ISBT128 and Other128 all start true. Each of
			/// the four can be set without regard to the others.
			/// </summary>
			private bool m_bRedundancy;
			private bool m_bEAN128 = true;
			private bool m_bISBT128 = true;
			private bool m_bOther128 = true;
			

			public bool Redundancy
			{
				get{ return m_bRedundancy; }
				set{ m_bRedundancy = value; }
			}
	
			public bool EAN128
			{
				get{ return m_bEAN128; }
				set{ m_bEAN128 = value; }
			}
	
			public bool ISBT128
			{
				get{ return m_bISBT128; }
				set{ m_bISBT128 = value; }
			}
	
			public bool Other128
			{
				get{ return m_bOther128; }
				set{ m_bOther128 = value; }
			}
		}

		//*****************************************************************************
		// Class: dpPDF417
		//*****************************************************************************
		public class dpPDF417
		{
		}

		/// <summary>
		/// Disabled/Enabled for all decoders
		/// </summary>
		private DisabledEnabled m_UPCE0 = DisabledEnabled.Default;
		/// <summary>
		/// Every switch, EAN13 included, starts at DisabledEnabled.Default rather than an explicit
		/// Enabled or Disabled value.
		/// </summary>
		private DisabledEnabled m_UPCA = DisabledEnabled.Default;
		private DisabledEnabled m_EAN8 = DisabledEnabled.Default;
		private DisabledEnabled m_EAN13 = DisabledEnabled.Default;
		private DisabledEnabled m_CODABAR = DisabledEnabled.Default;
		private DisabledEnabled m_MSI = DisabledEnabled.Default;
		private DisabledEnabled m_CODE39 = DisabledEnabled.Default;
		private DisabledEnabled m_CODE93 = DisabledEnabled.Default;
		private DisabledEnabled m_CODE128 = DisabledEnabled.Default;
		private DisabledEnabled m_D2OF5 = DisabledEnabled.Default;
		private DisabledEnabled m_I2OF5 = DisabledEnabled.Default;
		private DisabledEnabled m_KOREAN_3OF5 = DisabledEnabled.Default;

		/// <summary>
		/// Decoder specific settings.
		/// </summary>
		private dpUPCE0 m_dpUPCE0;
		/// <summary>
		/// Each reference is assigned once in the constructor and has no setter, so none is null
		/// after construction. Every holder of a returned reference shares the same object.
		/// </summary>
		private dpUPCA m_dpUPCA;
		private dpEAN8 m_dpEAN8;
		private dpCODABAR m_dpCODABAR;
		private dpMSI m_dpMSI;
		private dpCODE39 m_dpCODE39;
		private dpCODE93 m_dpCODE93;
		private dpCODE128 m_dpCODE128;
		private dpD2OF5 m_dpD2OF5;
		private dpI2OF5 m_dpI2OF5;
		private dpKOREAN_3OF5 m_dpKOREAN_3OF5;

		//*****************************************************************************
		//
		// Method: DecoderParams Constructor
		//
		// 
		//*****************************************************************************
		public DecoderParams()
		{
			// The option objects are built here so the get-only *Params properties can hand them
			// out without a null check. Dropping any line would make the matching getter return
			// null.
			m_dpUPCE0 = new dpUPCE0();
			m_dpUPCA = new dpUPCA();
			m_dpEAN8 = new dpEAN8();
			m_dpCODABAR = new dpCODABAR();
			m_dpMSI = new dpMSI();
			m_dpCODE39 = new dpCODE39();
			m_dpCODE93 = new dpCODE93();
			m_dpCODE128 = new dpCODE128();
			m_dpD2OF5 = new dpD2OF5();
			m_dpI2OF5 = new dpI2OF5();
			m_dpKOREAN_3OF5 = new dpKOREAN_3OF5();
		}
		
		/// <summary>
		/// Setting this switch leaves UPCE0Params untouched; the options stay as they were,
		/// whichever value the switch takes.
		/// </summary>
		public DisabledEnabled UPCE0
		{
			get
			{
				return m_UPCE0;
			}
			set
			{
				m_UPCE0 = value;
			}
		}
		
		/// <summary>
		/// Get-only. A call such as UPCE0Params.ConvertToUPCA = true edits this DecoderParams in
		/// place, and two reads return the same object.
		/// </summary>
		public dpUPCE0 UPCE0Params
		{
			get
			{
				return m_dpUPCE0;
			}
		}

		public DisabledEnabled UPCA
		{
			get
			{
				return m_UPCA;
			}
			set
			{
				m_UPCA = value;
			}
		}
		
		public dpUPCA UPCAParams
		{
			get
			{
				return m_dpUPCA;
			}
		}

		public DisabledEnabled EAN8
		{
			get
			{
				return m_EAN8;
			}
			set
			{
				m_EAN8 = value;
			}
		}
		
		public dpEAN8 EAN8Params
		{
			get
			{
				return m_dpEAN8;
			}
		}

		/// <summary>
		/// EAN13 has only this switch; no EAN13Params exists. The ConvertToEAN13 flags in
		/// EAN8Params and I2OF5Params do not change it.
		/// </summary>
		public DisabledEnabled EAN13
		{	
			get
			{ 
				return m_EAN13; 
			}
			set
			{ 
				m_EAN13 = value;
			}
		}

		public DisabledEnabled CODABAR
		{
			get
			{ 
				return m_CODABAR; 
			}
			set
			{ 
				m_CODABAR = value;
			}
		}

		public dpCODABAR CODABARParams
		{
			get
			{
				return m_dpCODABAR;
			}
		}

		public DisabledEnabled MSI
		{
			get
			{ 
				return m_MSI; 
			}
			set
			{ 
				m_MSI = value;
			}
		}
		
		public dpMSI MSIParams
		{
			get
			{
				return m_dpMSI;
			}
		}
		
		public DisabledEnabled CODE39
	    {
			get
			{ 
				return m_CODE39; 
			}
			set
			{ 
				m_CODE39 = value;
			}
		}

		public dpCODE39 CODE39Params
		{
			get
			{
				return m_dpCODE39;
			}
		}

		public DisabledEnabled D2OF5
		{
			get
			{ 
				return m_D2OF5; 
			}
			set
			{ 
				m_D2OF5 = value;
			}
		}

		public dpD2OF5 D2OF5Params
		{
			get
			{
				return m_dpD2OF5;
			}
		}

		public DisabledEnabled I2OF5
		{
			get
			{ 
				return m_I2OF5; 
			}
			set
			{ 
				m_I2OF5 = value;
			}
		}

		public dpI2OF5 I2OF5Params
		{
			get
			{
				return m_dpI2OF5;
			}
		}

		public DisabledEnabled CODE93
		{
			get
			{ 
				return m_CODE93; 
			}
			set
			{ 
				m_CODE93 = value;
			}
		}

		public dpCODE93 CODE93Params
		{
			get
			{
				return m_dpCODE93;
			}
		}

		public DisabledEnabled CODE128
		{
			get
			{ 
				return m_CODE128; 
			}
			set
			{ 
				m_CODE128 = value;
			}
		}

		public dpCODE128 CODE128Params
		{
			get
			{
				return m_dpCODE128;
			}
		}

		public DisabledEnabled KOREAN_3OF5
		{
			get
			{ 
				return m_KOREAN_3OF5; 
			}
			set
			{ 
				m_KOREAN_3OF5 = value;
			}
		}

		public dpKOREAN_3OF5 KOREAN_3OF5Params
		{
			get
			{
				return m_dpKOREAN_3OF5;
			}
		}
	}
}
