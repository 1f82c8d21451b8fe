using System;

namespace Symbol.Barcode2
{
	#region Datatypes
	/// <summary>
	/// SYSTEMTIME Struct
	/// </summary>
	struct SYSTEMTIME 
	{
		/// <summary>
		/// Field order follows the Win32 SYSTEMTIME layout of eight 16-bit values; keep it when
		/// changing this struct.
		/// </summary>
		public UInt16 wYear;
		public UInt16 wMonth;
		public UInt16 wDayOfWeek;
		public UInt16 wDay;
		public UInt16 wHour;
		public UInt16 wMinute;
		public UInt16 wSecond;
		public UInt16 wMilliseconds;
    
		/// <summary>
		/// wDayOfWeek is ignored. The DateTime constructor throws ArgumentOutOfRangeException for
		/// out-of-range fields, so a struct with month or day still zero cannot convert. The result
		/// has Kind Unspecified.
		/// </summary>
		public DateTime ToDateTime()
		{
			return new DateTime(wYear, wMonth, wDay, wHour, wMinute, wSecond, wMilliseconds);
		}
	};

	/// <summary>
	/// Rectangle provides the coordinates of the visible rectangle.
	/// The pixel values are relative to the imager's barcode capture viewfinder.
	/// Pay attention that they are not necessarily relative to the display\application
	/// coordinate system.
	/// </summary>
	public class Rectangle
	{
		// Left coordinate.
		private int pLeft;
		// Top coordinate.
		private int pTop;
		// Right coordinate.
		private int pRight;
		// Bottom coordinate.
		private int pBottom;
		/// <summary>
		/// Set only when a setter changes a value; assigning the current value leaves it unchanged.
		/// </summary>
		internal bool pbIsModified;

		/// <summary>
		/// Construction
		/// </summary>
		internal Rectangle() 
		{
			pLeft=0;
			pTop=0;
			pRight=0;
			pBottom=0;
			pbIsModified = false;
		}


		/// <summary>
		/// Get or set left coordinate
		/// </summary>
		public int Left
		{
			get
			{
				return pLeft;
			}
			set
			{
				if (value!=pLeft)
				{
					pLeft = value;
					pbIsModified = true;
				}
			}
		}


		/// <summary>
		/// Get or set top coordinate
		/// </summary>
		public int Top
		{
			get
			{
				return pTop;
			}
			set
			{
				if (value!=pTop)
				{
					pTop = value;
					pbIsModified = true;
				}
			}
		}


		/// <summary>
		/// Get or set right coordinate
		/// </summary>
		public int Right
		{
			get
			{
				return pRight;
			}
			set
			{
				if (value!=pRight)
				{
					pRight = value;
					pbIsModified = true;
				}
			}
		}


		/// <summary>
		/// Get or set bottom coordinate
		/// </summary>
		public int Bottom
		{
			get
			{
				return pBottom;
			}
			set
			{
				if (value!=pBottom)
				{
					pBottom=value;
					pbIsModified = true;
				}
			}
		}

	} // Rectangle Class

	/// <summary>
	/// Options is a helper class
	/// </summary>
	public class Options
	{
		// flag to determine if debugging mode should be enabled or not
		private static bool m_bDebugMode = false;

		/// <summary>
		/// Static, so one switch is shared by every caller in the process.
		/// </summary>
		public static bool DebugMode
		{
			get
			{
				return m_bDebugMode;
			}
			set
			{
				m_bDebugMode = value;
			}
		}
	}

	/// <summary>
	/// Stopwatch is a time-measuring class
	/// </summary>
	public class Stopwatch
	{
		private DateTime dt;
		

		public void start()
		{
			this.dt = DateTime.Now;
		}

		/// <summary>
		/// If stop runs before start, dt still holds DateTime.MinValue and the span covers all the
		/// time since then. DateTime.Now follows clock changes, so a span can come out negative.
		/// </summary>
		public TimeSpan stop()
		{
			DateTime dt2 = DateTime.Now;
			TimeSpan span = dt2.Subtract(this.dt);
			return span;
		}
	}
	#endregion
}
