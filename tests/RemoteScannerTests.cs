/*
 * These xUnit tests open a Bluetooth laser and an internal imager through Barcode2, then read and
 * write attributes on RemoteScanner.Config and trigger DoRemoteFeedback. Each test builds its own
 * scanner inside a using block, so it is disposed when the test ends and no state carries between
 * tests. The imager cases check that a device with no remote side gives an empty attribute list
 * and refuses feedback.
 */
using System.Linq;
using Xunit;

namespace Symbol.Barcode2.Tests
{
	/// <summary>
	/// The Bluetooth laser's attributes and remote feedback; the imager is no remote scanner.
	/// </summary>
	public class RemoteScannerTests
	{
		[Fact]
		public void SupportedAttribsAreWhatTheLaserReports()
		{
			using (Barcode2 scanner = new Barcode2(DEVICETYPES.BT_LASER1))
			{
				RemoteScanner.RemoteScannerConfig config = scanner.RemoteScanner.Config;
				RemoteScanner.RemoteScannerConfig.RSMAttrib[] supported = config.SupportedAttribs;
				// The laser is expected to report 35 attributes. MemsEnable and DateofService are
				// outside that set and report IsSupported as false.
				Assert.Equal(35, supported.Length);
				Assert.All(supported, a => Assert.True(a.IsSupported));
				Assert.Contains(supported, a => a.AttribNumber == ATTRIB_NUMBER.RECONNECT_ATTEMPTS);
				Assert.False(config.MemsEnable.IsSupported);
				Assert.False(config.DateofService.IsSupported);
			}
			// A device with no remote scanner still returns an array, but an empty one, so
			// SupportedAttribs is safe to enumerate.
			using (Barcode2 imager = new Barcode2(DEVICETYPES.INTERNAL_IMAGER1))
				Assert.Empty(imager.RemoteScanner.Config.SupportedAttribs);
		}

		[Fact]
		public void AttributesOfEachTypeReadTheirThreeValues()
		{
			using (Barcode2 scanner = new Barcode2(DEVICETYPES.BT_LASER1))
			{
				RemoteScanner.RemoteScannerConfig config = scanner.RemoteScanner.Config;
				// The factory and custom defaults checked here differ from each other, so swapping
				// the two fields would fail the test.
				Assert.Equal("STUB-BTL-200", config.ModelNumber.CurrentValue);
				Assert.Equal("BT Laser", config.BluetoothFriendlyName.FactoryDefaultValue);
				Assert.Equal("Dock Laser", config.BluetoothFriendlyName.CustomDefaultValue);
				Assert.Equal("0C1D2E3F4A5B", config.BluetoothAddress.FactoryDefaultValue);
				Assert.Equal("0C1D2E3F4A5C", config.BluetoothAddress.CustomDefaultValue);
				Assert.Equal((byte)0, config.HIDAutoReconnect.FactoryDefaultValue);
				Assert.Equal((byte)1, config.HIDAutoReconnect.CustomDefaultValue);
				Assert.False(config.BluetoothEncryption.FactoryDefaultValue);
				Assert.True(config.BluetoothEncryption.CustomDefaultValue);
				Assert.Equal(30, config.ReconnectAttempts.FactoryDefaultValue);
				Assert.Equal(60, config.ReconnectAttempts.CustomDefaultValue);
				Assert.Equal(2400, config.BatteryCapacity.CurrentValue);
			}
		}

		[Fact]
		public void SettingCurrentValuesIsReadBack()
		{
			using (Barcode2 scanner = new Barcode2(DEVICETYPES.BT_LASER1))
			{
				RemoteScanner.RemoteScannerConfig config = scanner.RemoteScanner.Config;
				// 1000 is accepted, while the range test below rejects -1 and 65536.
				config.ReconnectAttempts.CurrentValue = 1000;
				Assert.Equal(1000, config.ReconnectAttempts.CurrentValue);
				config.BluetoothFriendlyName.CurrentValue = "Aisle 7";
				Assert.Equal("Aisle 7", config.BluetoothFriendlyName.CurrentValue);
				config.BluetoothAuthentication.CurrentValue = false;
				Assert.False(config.BluetoothAuthentication.CurrentValue);
				config.HIDAutoReconnect.CurrentValue = 2;
				Assert.Equal((byte)2, config.HIDAutoReconnect.CurrentValue);
				// This write is not read back, so it only has to complete without throwing.
				config.PagingActivate.CurrentValue = 1;
			}
		}

		[Fact]
		public void ReconnectAttemptsOutOfRangeSendsNothing()
		{
			using (Barcode2 scanner = new Barcode2(DEVICETYPES.BT_LASER1))
			{
				RemoteScanner.RemoteScannerConfig config = scanner.RemoteScanner.Config;
				// A known value of 5 is set first, so that after both rejected writes, 78 can show
				// the stored value was left unchanged.
				config.ReconnectAttempts.CurrentValue = 5;
				InvalidUsageException e = Assert.Throws<InvalidUsageException>(() => config.ReconnectAttempts.CurrentValue = 65536);
				// The message is compared with the scanner's resource string rather than with
				// literal text.
				Assert.Equal(scanner.Resource.GetString("INVALID_RSMATTRIB_RANGE"), e.Message);
				Assert.Throws<InvalidUsageException>(() => config.ReconnectAttempts.CurrentValue = -1);
				Assert.Equal(5, config.ReconnectAttempts.CurrentValue);
			}
		}

		[Fact]
		public void RemoteFeedbackReachesTheLaserOnly()
		{
			using (Barcode2 scanner = new Barcode2(DEVICETYPES.BT_LASER1))
			{
				RemoteScanner.RemoteFeedbackConfig feedback = scanner.RemoteScanner.Config.RemoteFeedback;
				feedback.BeepTime = 200;
				feedback.BeepPattern = BEEPPATTERN.TWO_SHORT_HIGH;
				feedback.LEDPattern = LEDPATTERN.LED_PATTERN_GREEN;
				// With valid beep and LED settings, this call must complete without an exception.
				scanner.RemoteScanner.DoRemoteFeedback();
				// The laser plays only the patterns it has.
				feedback.LEDPattern = (LEDPATTERN)0x99;
				OperationFailureException refused = Assert.Throws<OperationFailureException>(() => scanner.RemoteScanner.DoRemoteFeedback());
				// Result carries the E_SCN_INVALIDPARAM code as an int.
				Assert.Equal((int)Results.E_SCN_INVALIDPARAM, refused.Result);
			}
			// The imager has no remote scanner, so feedback fails even with default settings.
			using (Barcode2 imager = new Barcode2(DEVICETYPES.INTERNAL_IMAGER1))
				Assert.Throws<OperationFailureException>(() => imager.RemoteScanner.DoRemoteFeedback());
		}
	}
}
