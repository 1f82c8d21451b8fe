/*
 * Design-time copies of the scanner setting enums, each with an extra Default member at 255, a
 * number no other member here uses. Most have a runtime twin of the same name in Symbol.Barcode2
 * with the same numbers and no Default. A design value therefore converts to its twin by a plain
 * cast, except Default, which casts to a number the runtime enum does not name.
 */
namespace Symbol.Barcode2.Design
{
	public enum CodeIdTypes
	{
		None = 0,
		Symbol = 1,
		AIM = 2,
		Default = 255
	};
	public enum CheckDigitCounts
	{
		One = 0,
		Two = 1,
		Default = 255,
	};

	public enum CheckDigitSchemes
	{
		Mod_11_10 = 0,
		Mod_10_10 = 1,
		Default = 255,
	};

	public enum SCANTYPES
	{
		Foreground = 0,  //Foreground scan = Trigger stays until decode  OR If no decode, until you let go
		Background = 1,  //Scan continues until decode
		Monitor = 2,     //Scanner available for harvesting fullscreen images through motion
		Default = 255
	};
	public enum DisabledEnabled
	{
		Disabled = 0,
		Enabled = 1,
		Default = 255,
	};
	public enum VIEWFINDER_MODE
	{
		VIEWFINDER_MODE_DISABLED = 0,
		VIEWFINDER_MODE_ENABLED = 1,
		VIEWFINDER_MODE_STATIC_RETICLE = 2,
		VIEWFINDER_MODE_DYNAMIC_RETICLE = 3,
		VIEWFINDER_MODE_DEFAULT = 255,
	};

	public enum VIEWFINDER_FEEDBACK
	{
		VIEWFINDER_FEEDBACK_DISABLED = 0,
		VIEWFINDER_FEEDBACK_ENABLED = 1,
		VIEWFINDER_FEEDBACK_RETICLE = 2,
		VIEWFINDER_FEEDBACK_DEFAULT = 255,
	};
	public enum PICKLIST_MODE
	{
		PICKLIST_DISABLED = 0,
		PICKLIST_HARDWARE_RETICLE = 1,
		PICKLIST_SOFTWARE_RETICLE = 2,
		PICKLIST_DEFAULT = 255,
	};

	public enum DPM_MODE
	{
		/// <summary>
		/// ENABLED is listed first, but both values are explicit, so the order of the members does
		/// not change their numbers.
		/// </summary>
		DPM_MODE_ENABLED = 1,
		DPM_MODE_DISABLED = 0,
		DPM_MODE_DEFAULT = 255,
	};

	public enum INVERSE1D_MODE
	{
		INVERSE_DISABLE = 0,
		INVERSE_ENABLE = 1,
		INVERSE_AUTO = 2,
		INVERSE_DEFAULT = 255,
	};

	public enum ILLUMINATION_MODE
	{
		ILLUMINATION_AUTO = 0,
		ILLUMINATION_ALWAYS_OFF = 1,
		ILLUMINATION_ALWAYS_ON = 2,
		ILLUMINATION_DEFAULT = 255,
	};

	public enum AIM_TYPE
	{
		AIM_TYPE_TRIGGER = 0,
		AIM_TYPE_TIMED_HOLD = 1,
		AIM_TYPE_TIMED_RELEASE = 2,
		AIM_TYPE_PRESS_AND_RELEASE = 3,
		AIM_TYPE_PRESENTATION = 4,
		AIM_TYPE_DEFAULT = 255,
	};

	public enum AIM_MODE
	{
		AIM_MODE_NONE = 0,
		AIM_MODE_DOT = 1,
		AIM_MODE_SLAB = 2,
		AIM_MODE_RETICLE = 3,
		AIM_MODE_DEFAULT = 255,
	};

	public enum BEAM_WIDTH
	{
		NORMAL = 0,
		NARROW = 1,
		WIDE = 2,
		DEFAULT = 255
	}

	public enum RASTER_MODE
	{
		RASTER_MODE_NONE = 0,
		RASTER_MODE_OPEN_ALWAYS = 1,
		RASTER_MODE_SMART = 2,
		RASTER_MODE_DEFAULT = 255
	};

	public enum FOCUS_MODE
	{
		FOCUS_MODE_FIXED = 0,
		FOCUS_MODE_AUTO = 1,
		FOCUS_MODE_DEFAULT = 255
	};

	public enum FOCUS_POSITION
	{
		FOCUS_POSITION_FAR = 0,
		FOCUS_POSITION_NEAR = 1,
		FOCUS_POSITION_DEFAULT = 255
	};

	public enum LINEAR_SECURITY_LEVEL
	{
		SECURITY_REDUNDANCY_AND_LENGTH = 0,
		SECURITY_SHORT_OR_CODABAR = 1,
		SECURITY_ALL_TWICE = 2,
		SECURITY_LONG_AND_SHORT = 3,
		SECURITY_ALL_THRICE = 4,
		SECURITY_DEFAULT = 255
	};

	public enum ISBT128_CONCAT_MODE
	{
	    NEVER  = 0,
	    ALWAYS = 1,
	    AUTO   = 2,
		DEFAULT = 255
	};

	public enum DBP_MODE
	{
		DBP_NORMAL = 0,
		DBP_COMPOSITE = 1,
		DBP_DEFAULT = 255
	};

	/// <summary>
	/// The members after None take implicit values, System 1 and CountryAndSystem 2, which match
	/// the runtime Preambles; only Default is given explicitly.
	/// </summary>
	public enum Preambles
	{
		None = 0,
		System,
		CountryAndSystem,
		Default = 255
	};

	/// <summary>
	/// The struct only scopes this nested enum, so I2OF5.CheckDigitSchemes does not clash with the
	/// top-level CheckDigitSchemes, whose members differ.
	/// </summary>
	public struct I2OF5
	{
		public enum CheckDigitSchemes
		{
			None = 0,
			USS,
			OPCC,
			Default = 255
		};
	}

}
