/*
 * Holds scan reporting and feedback settings with fixed starting values, and plain setters that
 * store any value without checks.
 */
using System;
using Symbol.Barcode2;

namespace Symbol.Barcode2.Design
{
	
	//*****************************************************************************
	//
	// Class: ScanParams
	//
	// 
	//*****************************************************************************
	public class ScanParams
	{
		private CodeIdTypes m_CodeIdType = CodeIdTypes.Default;
		private SCANTYPES m_ScanType = SCANTYPES.Default;
		/// <summary>
		/// Beep time and frequency start at 200 and 2670, and LED time at 3000. Zero or negative
		/// values are stored unchanged.
		/// </summary>
		private int m_nBeepTime = 200;
		private int m_nBeepFrequency = 2670;
		private int m_nLedTime = 3000;
		/// <summary>
		/// Starts as an empty string rather than null. The setter stores whatever it is given, null
		/// included.
		/// </summary>
		private String m_sWaveFile = "";

		public CodeIdTypes CodeIdType
		{
			get
			{
				return m_CodeIdType;
			}
			set
			{
				m_CodeIdType = value;
			}
		}

		public SCANTYPES ScanType
		{
			get
			{
				return m_ScanType;
			}
			set
			{
				m_ScanType = value;
			}
		}

		public int BeepTime
		{
			get
			{
				return m_nBeepTime;
			}
			set
			{
				m_nBeepTime = value;
			}
		}

		public int BeepFrequency
		{
			get
			{
				return m_nBeepFrequency;
			}
			set
			{
				m_nBeepFrequency = value;
			}
		}

		public int LedTime
		{
			get
			{
				return m_nLedTime;
			}
			set
			{
				m_nLedTime = value;
			}
		}

		public String WaveFile
		{
			get
			{
				return m_sWaveFile;
			}
			set
			{
				m_sWaveFile = value;
			}
		}
	}
}
