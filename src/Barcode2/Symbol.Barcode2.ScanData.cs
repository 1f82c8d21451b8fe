using System;

namespace Symbol.Barcode2
{
	/// <summary>
	/// ScanData Object passed to the BarcodeReader ScanEvent
	/// </summary>
	public class ScanData : IDisposable
	{
		#region Internal Members

    internal uint m_uAllocSize = 0;
		internal uint m_uRequestId = 0;
		internal uint m_uLength = 0;
		internal bool m_bMultiPart = false;
		internal byte[] m_ScanBytes;
		internal string m_sScanText = "";
		internal string m_sSource = "";
		internal DateTime m_TimeStamp = DateTime.Now;
		internal DecoderTypes m_dtDecoderType;
		internal int m_nBufferSize;
		internal ScanDataFormats m_ReaderDataType;
    internal AuxiliaryData m_AuxiliaryData;

    internal uint m_OffsetDataBuff = 0;
		internal uint puStatus = 0;
    internal bool pbText = true;
    internal uint puNumRemaining = 0;
    internal AUX_FORMATS m_AuxDataFormat = AUX_FORMATS.NO_DATA;
    internal uint puOffsetAuxDataBuff = 0;
    internal uint puAuxDataLength = 0;
		internal Results m_resResults;
		#endregion Internal Members

		#region Public Info

		/// <summary>
		/// Returns the length of scan data.
		/// </summary>
		public Int32 Length
		{
			// Unchecked uint-to-int cast. A length above int.MaxValue comes out negative.
			get{return (int)m_uLength;}
		}

		/// <summary>
		/// Returns true if this ScanData type is text based
		/// </summary>
		public bool IsText
		{
			get{ return (m_ReaderDataType == ScanDataFormats.Text);}
		}

    /// <summary>
    /// Returns true if this ScanData is allocated.
    /// </summary>
    public bool IsAllocated
    {
      // Depends only on m_uLength. A zero-length scan, including one after Reset, counts as not
      // allocated.
      get {return (m_uLength != 0);}
    }

		/// <summary>
		/// Returns the configured buffer size for this scan data
		/// </summary>
		public Int32 BufferSize
		{
			get{return m_nBufferSize;}
		}

		/// <summary>
		/// Returns the scan data in text format.
		/// </summary>
		public string Text
		{
			// Throws InvalidDataTypeException for binary data, as ToString does.
			get{return ToString();}
		}

		/// <summary>
		/// Returns the Type of decode as a string in the form "0x01"
		/// </summary>
		public string TypeHex
		{
			// X2 pads to at least two hex digits. A decoder value of 10 gives "0x0A" and 300 gives
			// "0x12C".
			get{return ("0x" + ((int)m_dtDecoderType).ToString("X2"));}
		}
		#endregion Public Info

		#region Public Properties

		internal object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// MemberwiseClone copies only references, so this also clones AuxiliaryData. Otherwise
		/// Reset on one copy would clear the other's auxiliary fields. That clone is shallow too:
		/// both copies still share byte arrays, the image stream and the bitmap. Reset on either
		/// one disposes the shared bitmap.
		/// </summary>
		internal ScanData Copy()
		{
			ScanData ret = (ScanData)this.Clone();
			// Needs m_AuxiliaryData to be non-null. Every constructor shown sets it.
			ret.m_AuxiliaryData = (AuxiliaryData)this.m_AuxiliaryData.Clone();
			return ret;
		}

		/// <summary>
		/// Returns the native data of the scan event as a byte array.
		/// </summary>
		public Byte[] RawData
		{
			get
			{
				// Raw bytes can only be read from non-text data. Text scans must use Text.
				if(IsText)
					throw new InvalidDataTypeException();
				return m_ScanBytes;
			}
		}

    /// <summary>
    /// Returns the source or channel that generated the scan event
    /// </summary>
    public string Source
    {
      get { return m_sSource; }
    }

    /// <summary>
    /// Returns the timestamp of the received scan event.
    /// </summary>
    public DateTime TimeStamp
    {
      get { return m_TimeStamp; }
    }

    /// <summary>
    /// Returns the symbologies decoding type of the received scan event.
    /// </summary>
    public DecoderTypes Type
		{
			get {return m_dtDecoderType;}
		}

    /// <summary>
    /// Returns wheather this data is part of a series of muti-part scans, for PDF417 and MicroPDF.
    /// </summary>
    public bool MultiPart
    {
      get { return m_bMultiPart; }
    }

    /// <summary>
    /// Returns an AxuiliaryData structure, containing Aiming or Imager data.
    /// </summary>
    public AuxiliaryData AuxData
    {
      get { return m_AuxiliaryData; }
    }
		#endregion Public Properties

		/// <summary>
		/// Constructor. This constructor is called by the BarcodeReader generated on the ScanEvent.
		/// </summary>
		internal ScanData()
		{
			// Defaults to text data with a text-mode auxiliary part and a buffer size of 0.
			m_AuxiliaryData = new AuxiliaryData(true);
			m_ReaderDataType = ScanDataFormats.Text;
		}

		internal ScanData(ScanDataFormats ReaderDataType, ReaderDataLengths nBufferSize)
		{
			m_nBufferSize = (int)nBufferSize;
			m_ReaderDataType = ReaderDataType;
			
			m_AuxiliaryData = new AuxiliaryData(true);
    }

		internal ScanData(ScanDataFormats ReaderDataType, int nBufferSize)
		{
			m_nBufferSize = nBufferSize;
			m_ReaderDataType = ReaderDataType;
      // The auxiliary part is in text mode only when the reader data is text. This sets which of
      // its Text or RawData will throw.
      m_AuxiliaryData = new AuxiliaryData((bool)(ScanDataFormats.Text == ReaderDataType));
    }

    #region Presettable Params
    public ScanDataFormats ReaderDataType
    {
      get{return m_ReaderDataType;}
      set{m_ReaderDataType = value;}
    }

    public ReaderDataLengths ReaderDataLengths
    {
      get { return (ReaderDataLengths)m_nBufferSize; }
      set { m_nBufferSize = (int)value; }
    }
    #endregion

    public AUX_FORMATS AuxDataFormat
    {get {return m_AuxDataFormat;}}

    public int RequestId
    {
      get { return (int)m_uRequestId; }
      set { m_uRequestId = (uint)value; }
    }
		public Results Result
		{
			get{return m_resResults;}
			set{m_resResults = value;}
		}

    /// <summary>
    /// Puts every field back to its starting state so the object can be reused. The held bitmap is
    /// disposed first. Callers must not keep a bitmap from GetBitmap past this call.
    /// </summary>
    public void Reset()
    {
      m_AuxiliaryData.m_bText = true;
      m_AuxiliaryData.m_sAuxText = "";
      m_AuxiliaryData.m_uAuxLength = 0;
      m_AuxiliaryData.m_AuxBytes = null;
      m_AuxiliaryData.m_ImageStream = null;
      if (m_AuxiliaryData.m_Bitmap != null)
      {
        m_AuxiliaryData.m_Bitmap.Dispose();
        m_AuxiliaryData.m_Bitmap = null;
      }
      m_AuxiliaryData.m_ImageFormat = Config.DecodersClass.DOCCAPClass.ImageFormat.IMAGE_FORMAT_JPEG;
      m_AuxiliaryData.m_nImageHeight = 0;
      m_AuxiliaryData.m_nImageWidth = 0;

      m_bMultiPart = false;
      m_dtDecoderType = (DecoderTypes)0;
      // The buffer size is cleared as well. A reused object needs ReaderDataLengths set again
      // before its next read.
      m_nBufferSize = 0;
      m_OffsetDataBuff = 0;
      m_ReaderDataType = ScanDataFormats.Text;
      m_resResults = Results.SUCCESS;
      m_ScanBytes = null;
      m_sScanText = "";
      m_sSource = "";
      // The timestamp restarts at the time of the reset, not the time of the next scan.
      m_TimeStamp = DateTime.Now;
      m_uAllocSize = 0;
      m_uLength = 0;
      m_uRequestId = 0;
      pbText = true;
      puAuxDataLength = 0;
      m_AuxDataFormat = AUX_FORMATS.NO_DATA;
      puNumRemaining = 0;
      puOffsetAuxDataBuff = 0;
      puStatus = 0;
    }

		/// <summary>
		/// Returns the text value of the buffer content.
		/// </summary>
		/// <returns>String containing scan data</returns>
		public override string ToString()
		{
			if(IsText)
				return m_sScanText;
			throw new InvalidDataTypeException();
		}

		#region Auxiliary Data Subclass
		/// <summary>
		/// Auxiliary Data object, contains data from Auxiliary info like Imager or Aiming
		/// </summary>
#region Public Class AuxiliaryData
		public class AuxiliaryData
		{
			internal byte[] m_AuxBytes;
			internal uint m_uAuxLength = 0;
			internal string m_sAuxText = "";
			internal bool m_bText = false;

			internal System.IO.MemoryStream m_ImageStream;
			internal Config.DecodersClass.DOCCAPClass.ImageFormat m_ImageFormat = Config.DecodersClass.DOCCAPClass.ImageFormat.IMAGE_FORMAT_JPEG;
			internal int m_nImageHeight = 0;
			internal int m_nImageWidth = 0;
			internal System.Drawing.Bitmap m_Bitmap;

      /// <summary>
      /// bText fixes which accessors work. In text mode Text returns and RawData throws; otherwise
      /// the reverse.
      /// </summary>
      internal AuxiliaryData(bool bText)
      {
        m_bText = bText;
      }

			internal object Clone()
			{
				return MemberwiseClone();
			}

			/// <summary>
			/// Returns the text value of the buffer content.
			/// </summary>
			/// <returns>String containing scan data</returns>
			public string Text
			{
				get{return ToString();}
			}

			/// <summary>
			/// Returns the raw bytes of the auxiliary data when requested.
			/// </summary>
      public byte[] RawData
      {
        get
        {
          if (m_bText)
            throw new InvalidDataTypeException();

          return m_AuxBytes;
        }
      }

			/// <summary>
			/// Returns the length of auxiliary data.
			/// </summary>
			public Int32 Length
			{
				get{return (int)m_uAuxLength;} 
			}

			/// <summary>
			/// Returns a string object containing the auxiliary scan as text
			/// </summary>
			/// <returns>A text string.</returns>
			public override string ToString()
      {
        if (m_bText)
          return m_sAuxText;

        throw new InvalidDataTypeException();
			}

      /// <summary>
      /// Returns the image stream associated with this scan
      /// </summary>
      public System.IO.MemoryStream ImageStream
		  {
			  get {return m_ImageStream;}
		  }

      /// <summary>
      /// Returns the image format associated with this scan
      /// </summary>
		  public Symbol.Barcode2.Config.DecodersClass.DOCCAPClass.ImageFormat ImageFormat
		  {
			  get {return m_ImageFormat;}
		  }

      /// <summary>
      /// Returns the image height associated with this scan
      /// </summary>
      public Int32 ImageHeight
		  {
			  get {return m_nImageHeight;}
		  }
  
      /// <summary>
      /// Returns the image width associated with this scan
      /// </summary>
      public Int32 ImageWidth
		  {
			  get {return m_nImageWidth;}
		  }

		  public System.Drawing.Bitmap GetBitmap()
		  {
        return m_Bitmap;
		  }
		}
#endregion


		#endregion Auxiliary Data Subclass


		#region IDisposable Members
    
		/// <summary>
		/// Runs only if Dispose was never called.
		/// </summary>
		~ScanData()
		{
			Dispose(false);
		}

    public void Dispose()
		{
			// Repeated calls do nothing. The finalizer is suppressed only on the first call.
			if(!m_bDisposed)
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		private void Dispose(bool disposing)
		{
			if(IsAllocated)
			{
			}
			// Dispose releases the bitmap as Reset does; from the finalizer the bitmap is left to
			// its own finalizer.
			if(disposing && m_AuxiliaryData.m_Bitmap != null)
			{
				m_AuxiliaryData.m_Bitmap.Dispose();
				m_AuxiliaryData.m_Bitmap = null;
			}
			m_bDisposed = true;
		}
		private bool m_bDisposed;
		#endregion
	}
}
