using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Symbol.Barcode2.Tests
{
	/// <summary>
	/// The stand-in's label file: each test starts a file of its own, so labels one test leaves
	/// unread never reach the next.
	/// </summary>
	static class Labels
	{
		static string sPath;

		/// <summary>
		/// Points the stand-in at a new, empty label file.
		/// </summary>
		public static void Begin()
		{
			sPath = Path.Combine(Path.GetTempPath(), "barcode2-labels-" + Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(sPath, "");
			Environment.SetEnvironmentVariable("SCANNER_LABELS", sPath);
		}

		/// <summary>
		/// Appends one label line: a DecoderTypes name, a space, the data.
		/// </summary>
		public static void Add(string sLine)
		{
			File.AppendAllText(sPath, sLine + "\n");
		}

		/// <summary>
		/// Pumps this thread's messages, where OnScan and OnStatus arrive, until the condition
		/// holds or the time is up.
		/// </summary>
		public static bool PumpUntil(Func<bool> condition, int nMilliseconds = 5000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(nMilliseconds);
			while (!condition())
			{
				if (DateTime.Now > end)
				{
					return false;
				}
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}
	}
}
