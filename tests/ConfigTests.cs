/*
 * Checks that Config changes reach the device by opening a second Barcode2 on the same scanner and
 * reading the settings back. Changes are sent on Enable and again before each read. Interface
 * settings that are refused while the scanner is disabled stay marked as modified until Enable
 * sends them. The Design component copies its own settings onto the Barcode2 it creates when
 * EnableScanner turns true, and is checked for closing from inside OnScan and for disposal.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using DesignBarcode2 = Symbol.Barcode2.Design.Barcode2;
using DisabledEnabled = Symbol.Barcode2.Design.DisabledEnabled;

namespace Symbol.Barcode2.Tests
{
	/// <summary>
	/// Settings reach the scanner; the designer component applies its own and keeps reading.
	/// </summary>
	public class ConfigTests
	{
		public ConfigTests()
		{
			// Gives each test an empty label file before it adds any labels.
			Labels.Begin();
		}

		/// <summary>
		/// A second Barcode2 on the same scanner reads what the scanner now holds.
		/// </summary>
		static T Reread<T>(DEVICETYPES type, System.Func<Config, T> read)
		{
			// The read runs first, and then the using block disposes this second reader, so each
			// call opens and closes its own.
			using (Barcode2 other = new Barcode2(type))
				return read(other.Config);
		}

		[Fact]
		public void ChangesReachTheScannerOnEnableAndBeforeEachRead()
		{
			using (Barcode2 scanner = new Barcode2(DEVICETYPES.INTERNAL_IMAGER1))
			{
				Config config = scanner.Config;
				// Changes settings in the reader, scanner and decoder groups; the Enable, Disable,
				// Enable sequence then sends them, and each one is read back through a second
				// reader.
				config.Reader.ReaderSpecific.ImagerSpecific.BeamTimer = 3100;
				config.Reader.ReaderSpecific.ImagerSpecific.VFPosition.Right = 640;
				config.Scanner.DecodeBeepTime = 170;
				config.Decoders.CODE39.FullAscii = true;
				scanner.Enable();
				scanner.Disable();
				scanner.Enable();
				Assert.Equal(3100u, Reread(DEVICETYPES.INTERNAL_IMAGER1, c => c.Reader.ReaderSpecific.ImagerSpecific.BeamTimer));
				Assert.Equal(640, Reread(DEVICETYPES.INTERNAL_IMAGER1, c => c.Reader.ReaderSpecific.ImagerSpecific.VFPosition.Right));
				Assert.Equal(170u, Reread(DEVICETYPES.INTERNAL_IMAGER1, c => c.Scanner.DecodeBeepTime));
				Assert.True(Reread(DEVICETYPES.INTERNAL_IMAGER1, c => c.Decoders.CODE39.FullAscii));

				// These changes are made without calling Enable; the ScanWait below, which times
				// out after 1000 ms, is what sends them.
				config.Scanner.DecodeBeepTime = 180;
				config.Decoders.CODE39.FullAscii = false;
				Assert.Equal(Results.E_SCN_READTIMEOUT, scanner.ScanWait(1000).Result);
				Assert.Equal(180u, Reread(DEVICETYPES.INTERNAL_IMAGER1, c => c.Scanner.DecodeBeepTime));
				Assert.False(Reread(DEVICETYPES.INTERNAL_IMAGER1, c => c.Decoders.CODE39.FullAscii));
			}
		}

		[Fact]
		public void ADisabledDecoderSkipsItsLabels()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				// With CODE128 off, the CODE128 label is skipped and the wait returns the EAN13
				// label that follows it.
				scanner.Config.Decoders.CODE128.Enabled = false;
				Labels.Add("CODE128 SKIPPED");
				Labels.Add("EAN13 4006381333931");
				ScanData data = scanner.ScanWait(5000);
				Assert.Equal(DecoderTypes.EAN13, data.Type);
				// Reads back through the imager, which the parameterless constructor opens.
				Assert.False(Reread(DEVICETYPES.INTERNAL_IMAGER1, c => c.Decoders.CODE128.Enabled));

				// Turning the decoder back on takes effect before the next ScanWait.
				scanner.Config.Decoders.CODE128.Enabled = true;
				Labels.Add("CODE128 READ");
				Assert.Equal("READ", scanner.ScanWait(5000).Text);
			}
		}

		[Fact]
		public void TriggerModeSetsTheSoftTriggerBeforeReads()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				// 7 is neither 0 nor 1, so the assertions pass only if GetSoftTrigger actually
				// writes the value.
				uint uTrigger = 7;
				// SOFT_ALWAYS gives a soft trigger of 1 and HARD gives 0, applied during the
				// ScanWait that follows; that call's result is not checked.
				scanner.Config.TriggerMode = TRIGGERMODES.SOFT_ALWAYS;
				scanner.ScanWait(1000);
				scanner.PInvokes.GetSoftTrigger(ref uTrigger);
				Assert.Equal(1u, uTrigger);
				scanner.Config.TriggerMode = TRIGGERMODES.HARD;
				scanner.ScanWait(1000);
				scanner.PInvokes.GetSoftTrigger(ref uTrigger);
				Assert.Equal(0u, uTrigger);
			}
		}

		[Fact]
		public void InterfaceSettingsRefusedBeforeEnableAreSentAfterIt()
		{
			using (Barcode2 scanner = new Barcode2(DEVICETYPES.BT_LASER1))
			{
				scanner.Config.Interface.InterfaceSpecific.SSISpecific.BaudRate = 38400;
				// Interface.Set before Enable throws, carrying E_SCN_NOTENABLED in Result.
				OperationFailureException refused = Assert.Throws<OperationFailureException>(() => scanner.Config.Interface.Set());
				Assert.Equal((int)Results.E_SCN_NOTENABLED, refused.Result);
				// The refused change stays marked as modified, so Enable sends it and clears the
				// mark.
				Assert.True(scanner.Config.Interface.IsModified);
				scanner.Enable();
				Assert.False(scanner.Config.Interface.IsModified);
				Assert.Equal(38400u, Reread(DEVICETYPES.BT_LASER1, c => c.Interface.InterfaceSpecific.SSISpecific.BaudRate));
			}
		}

		[Fact]
		public void DesignComponentAppliesItsConfigAndKeepsReading()
		{
			// The component keeps its own settings, separate from Barcode2's Config, and applies
			// them when EnableScanner turns true.
			DesignBarcode2 component = new DesignBarcode2();
			component.DeviceType = DEVICETYPES.INTERNAL_IMAGER1;
			component.Config.DecoderParameters.CODE93 = DisabledEnabled.Disabled;
			component.Config.ReaderParameters.ReaderSpecific.ImagerSpecific.BeamTimer = 2500;
			List<string> texts = new List<string>();
			List<StatusData> states = new List<StatusData>();
			List<object> escaped = new List<object>();
			// Records any exception that escapes on another thread, so the test can show that
			// nothing was thrown after the handler closed the reader.
			System.UnhandledExceptionEventHandler record = (sender, e) => escaped.Add(e.ExceptionObject);
			System.AppDomain.CurrentDomain.UnhandledException += record;
			// The subscriber turns the scanner off itself after the second label.
			component.OnScan += delegate (ScanDataCollection collection)
			{
				texts.Add(collection.First().Text);
				if (texts.Count == 2)
					component.EnableScanner = false;
			};
			component.OnStatus += delegate (StatusData status) { states.Add(status); };

			// Creates the reader and applies CODE93 off and a beam timer of 2500, which the reader
			// from GetBarcode2 then shows.
			component.EnableScanner = true;
			Barcode2 scanner = component.GetBarcode2();
			Assert.False(scanner.Config.Decoders.CODE93.Enabled);
			Assert.Equal(2500u, scanner.Config.Reader.ReaderSpecific.ImagerSpecific.BeamTimer);
			// The CODE93 label is skipped, so only the two CODE39 labels reach OnScan.
			Labels.Add("CODE93 NOT-READ");
			Labels.Add("CODE39 FIRST");
			Labels.Add("CODE39 SECOND");
			Assert.True(Labels.PumpUntil(() => texts.Count == 2));
			Assert.Equal(new[] { "FIRST", "SECOND" }, texts);
			Assert.Contains(states, s => s.State == States.WAITING);
			// Nothing escapes on the reading thread once the subscriber has closed the reader.
			Labels.PumpUntil(() => escaped.Count > 0, 500);
			System.AppDomain.CurrentDomain.UnhandledException -= record;
			Assert.Empty(escaped);
			// Disabling from inside the handler disposed the reader and dropped it from the
			// component.
			Assert.Null(component.GetBarcode2());
			Assert.Throws<System.ObjectDisposedException>(() => scanner.Enable());
			// The component left CODE93 off on the shared imager, and this reader turns it back on
			// for the tests that follow.
			using (Barcode2 other = new Barcode2(DEVICETYPES.INTERNAL_IMAGER1))
			{
				other.Config.Decoders.CODE93.Enabled = true;
				other.Enable();
			}
		}

		[Fact]
		public void DisposingTheDesignComponentClosesItsReader()
		{
			DesignBarcode2 component = new DesignBarcode2();
			component.EnableScanner = true;
			Barcode2 scanner = component.GetBarcode2();
			// Dispose disables the reader and releases it, just as turning EnableScanner off does.
			component.Dispose();
			Assert.False(scanner.IsEnabled);
			Assert.Null(component.GetBarcode2());
		}

		[Fact]
		public void DesignComponentSetsKorean3of5RedundancyFromItsOwnParams()
		{
			DesignBarcode2 component = new DesignBarcode2();
			component.Config.DecoderParameters.KOREAN_3OF5 = DisabledEnabled.Enabled;
			component.Config.DecoderParameters.KOREAN_3OF5Params.Redundancy = false;
			// D2OF5 redundancy is set opposite to KOREAN_3OF5's, so the assertion shows which
			// parameter block the Korean decoder's redundancy is taken from.
			component.Config.DecoderParameters.D2OF5Params.Redundancy = true;
			component.EnableScanner = true;
			try
			{
				Assert.False(component.GetBarcode2().Config.Decoders.KOREAN_3OF5.Redundancy);
			}
			finally
			{
				// Turns the scanner off even when the assertion fails, so the reader does not stay
				// open for later tests.
				component.EnableScanner = false;
			}
		}
	}
}
