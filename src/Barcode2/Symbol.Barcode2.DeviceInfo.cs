/*
 * Holds what a device supports. Code in the assembly writes the internal p-prefixed fields, and
 * the public properties only read them back. No property has a setter, so outside callers cannot
 * change these values through the properties.
 */
namespace Symbol.Barcode2
{
	/// <summary>
	/// DeviceInfo Provides device support information.
  /// </summary>
  public partial class DeviceInfo
  {		
		/// <summary>
		/// The constructor is internal, so only the assembly can create this rectangle. Each edge
		/// stays 0 until assembly code sets it.
		/// </summary>
		public class ImageDecoderRect
		{
			internal int pnLeft = 0;
			internal int pnTop = 0;
			internal int pnRight = 0;
			internal int pnBottom = 0;

			internal ImageDecoderRect(){}

      public int Left
      {get {return pnLeft;}}
      
      public int Top
      {get {return pnTop;}}
      
      public int Right
      {get {return pnRight;}}
      
      public int Bottom
      {get {return pnBottom;}}
		}

		/// <summary>
		/// No initializer is given, so these arrays and the DPM value stay null or default until
		/// assembly code fills them.
		/// </summary>
		internal BEAM_WIDTH[] pSupportedBeamWidths;
  	internal bool pbIsAimModeSupported = false;
  	internal bool pbIsDirectionSupported = false;
  	internal bool pbIsFeedbackSupported = false;

  	internal ImageFormat[] pSupportedImageFormats;
		/// <summary>
		/// It is created up front, so ImageDecoderMaxRect returns a rectangle of zeros rather than
		/// null before any values are set.
		/// </summary>
		internal DeviceInfo.ImageDecoderRect pImageDecoderMaxRect = new DeviceInfo.ImageDecoderRect();
  	internal DPMCAPABLE pDPMCapable;

  	internal bool pbIsViewfinderSupported = false;
  	internal bool pbIsAdaptiveScanningSupported = false;

    /// <summary>
    /// This returns the stored array itself, so writes to its elements by a caller change what this
    /// object reports.
    /// </summary>
    public BEAM_WIDTH[] SupportedBeamWidths
    {
      get {return pSupportedBeamWidths;}
    }
    
    public bool IsAimModeSupported
    {get {return pbIsAimModeSupported;}}
    
    public bool IsDirectionSupported
    {get {return pbIsDirectionSupported;}}
    
    public bool IsFeedbackSupported
    {get {return pbIsFeedbackSupported;}}
    
    public bool IsViewfinderSupported
    {get {return pbIsViewfinderSupported;}}
    
    public bool IsAdaptiveScanningSupported
    {get {return pbIsAdaptiveScanningSupported;}}
    
    public DeviceInfo.ImageDecoderRect ImageDecoderMaxRect
    {get {return pImageDecoderMaxRect;}}
    
    public DPMCAPABLE DPMCapable
    {get {return pDPMCapable;}}
    
    public ImageFormat[] SupportedImageFormats
    {get {return pSupportedImageFormats;}}
  }
}
