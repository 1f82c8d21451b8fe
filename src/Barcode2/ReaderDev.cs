using System.Runtime.InteropServices;

namespace Symbol.Barcode2
{
	// mirror of C++ structure RECT
	[StructLayout(LayoutKind.Sequential)]       // Specifies the physical layout of the members of each instance of this structure in memory
	internal struct RECT
	{
		/// <summary>
		/// Field order matches the Win32 RECT, so it can be passed straight to native code.
		/// </summary>
		internal int left;
		internal int top;
		internal int right;
		internal int bottom;
	}
	/// <summary>
	/// Mirrors the design-time enum of the same name, which adds 255 for Default; the values below
	/// must stay in step.
	/// </summary>
	public enum RASTER_MODE
	{
		RASTER_MODE_NONE = 0,
		RASTER_MODE_OPEN_ALWAYS = 1,
		RASTER_MODE_SMART = 2
	};

	public enum VIEWFINDER_MODE
	{
		VIEWFINDER_MODE_DISABLED = 0,
		VIEWFINDER_MODE_ENABLED,
		VIEWFINDER_MODE_STATIC_RETICLE,
		VIEWFINDER_MODE_DYNAMIC_RETICLE
	};

	public enum VIEWFINDER_FEEDBACK
	{
		VIEWFINDER_FEEDBACK_DISABLED = 0,
		VIEWFINDER_FEEDBACK_ENABLED,
		VIEWFINDER_FEEDBACK_RETICLE
	};
	/// <summary>
	/// Same values as the design-time enum, without its Default.
	/// </summary>
	public enum PICKLIST_MODE
	{
		PICKLIST_DISABLED = 0,
		PICKLIST_HARDWARE_RETICLE,
		PICKLIST_SOFTWARE_RETICLE
	};

	/// <summary>
	/// The runtime twins below carry the values of the design-time enums of the same names, less
	/// their Default member; Design.Barcode2 converts between them by number.
	/// </summary>
	public enum AIM_TYPE
	{
		AIM_TYPE_TRIGGER = 0,
		AIM_TYPE_TIMED_HOLD = 1,
		AIM_TYPE_TIMED_RELEASE = 2,
		AIM_TYPE_PRESS_AND_RELEASE = 3,
		AIM_TYPE_PRESENTATION = 4
	};

	public enum AIM_MODE
	{
		AIM_MODE_NONE = 0,
		AIM_MODE_DOT = 1,
		AIM_MODE_SLAB = 2,
		AIM_MODE_RETICLE = 3
	};

	/// <summary>
	/// NARROW and WIDE are also the bits of the supported beam widths the driver reports.
	/// </summary>
	public enum BEAM_WIDTH
	{
		NORMAL = 0,
		NARROW = 1,
		WIDE = 2
	};

	public enum DBP_MODE
	{
		DBP_NORMAL = 0,
		DBP_COMPOSITE = 1
	};

	public enum DPM_MODE
	{
		DPM_MODE_DISABLED = 0,
		DPM_MODE_ENABLED = 1
	};

	public enum ILLUMINATION_MODE
	{
		ILLUMINATION_AUTO = 0,
		ILLUMINATION_ALWAYS_OFF = 1,
		ILLUMINATION_ALWAYS_ON = 2
	};

	public enum INVERSE1D_MODE
	{
		INVERSE_DISABLE = 0,
		INVERSE_ENABLE = 1,
		INVERSE_AUTO = 2
	};

	public enum FOCUS_MODE
	{
		FOCUS_MODE_FIXED = 0,
		FOCUS_MODE_AUTO = 1
	};

	public enum FOCUS_POSITION
	{
		FOCUS_POSITION_FAR = 0,
		FOCUS_POSITION_NEAR = 1
	};
}
