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
}
