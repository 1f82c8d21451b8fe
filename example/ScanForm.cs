/*
 * Builds a window that lists each scanned label as its type and text and shows the latest status
 * text in a label below the list. The designer component is configured in the constructor and
 * hooked to the OnScan and OnStatus events, whose handlers write straight into the two controls.
 * It is enabled on Load and disabled on FormClosed.
 */
using System;
using System.Windows.Forms;
using Symbol.Barcode2;
using Symbol.Barcode2.Design;

namespace Symbol.Barcode2.Example
{
	/// <summary>
	/// Lists each label the scanner reads and shows the last status, using the designer
	/// component as an application would.
	/// </summary>
	public class ScanForm : Form
	{
		private Symbol.Barcode2.Design.Barcode2 pBarcode = new Symbol.Barcode2.Design.Barcode2();
		private ListBox pLabels = new ListBox();
		private Label pStatus = new Label();

		public ScanForm()
		{
			Text = "Barcode2 example";
			Width = 420;
			Height = 320;
			pStatus.Dock = DockStyle.Bottom;
			pStatus.Text = "Status: -";
			pLabels.Dock = DockStyle.Fill;
			Controls.Add(pLabels);
			Controls.Add(pStatus);

			pBarcode.DeviceType = DEVICETYPES.FIRSTAVAILABLE;
			pBarcode.Config.DecoderParameters.CODE128 = DisabledEnabled.Enabled;
			pBarcode.OnScan += delegate (ScanDataCollection collection)
			{
				foreach (ScanData data in collection)
				{
					pLabels.Items.Add(data.Type + ": " + data.Text);
				}
			};
			pBarcode.OnStatus += delegate (StatusData status) { pStatus.Text = "Status: " + status.Text; };
			// Enabling in Load and disabling in FormClosed tie the scanner's active period to the
			// form being shown.
			Load += delegate { pBarcode.EnableScanner = true; };
			FormClosed += delegate { pBarcode.EnableScanner = false; };
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new ScanForm());
		}
	}
}
