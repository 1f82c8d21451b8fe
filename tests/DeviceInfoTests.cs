using System;
using Xunit;

namespace Symbol.Barcode2.Tests
{
	/// <summary>
	/// Version and device information, as each simulated scanner describes itself.
	/// </summary>
	public class DeviceInfoTests
	{
		[Fact]
		public void VersionComesFromTheDriver()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				Assert.Matches(@"^\d+\.\d+$", scanner.Version.Revision);
				Assert.Equal(BUILDTYPE.RELEASE, scanner.Version.BuildType);
				Assert.True(scanner.IsEnabled);
			}
		}

		[Fact]
		public void ImagerReportsItsCapabilities()
		{
			using (Barcode2 scanner = new Barcode2(DEVICETYPES.INTERNAL_IMAGER1))
			{
				DeviceInfo info = scanner.DeviceInfo;
				Assert.Equal(new[] { BEAM_WIDTH.NORMAL }, info.SupportedBeamWidths);
				Assert.True(info.IsAimModeSupported);
				Assert.False(info.IsDirectionSupported);
				Assert.Equal(new[] { ImageFormat.IMAGE_FORMAT_JPEG }, info.SupportedImageFormats);
				Assert.Equal(1280, info.ImageDecoderMaxRect.Right);
				Assert.Equal(960, info.ImageDecoderMaxRect.Bottom);
				Assert.Equal(DPMCAPABLE.DPM_CAPABLE, info.DPMCapable);
				Assert.True(info.IsViewfinderSupported);
				// The driver reports 0; document capture is supported, so it reads as version 1.
				Assert.Equal(DOCCAP_VERSION.DOCCAP_1, info.DocCapVersion);
				Assert.Equal("3.2", info.HardwareVersion);
				// Firmware 0x0312: all six characters read through the ASCII branch.
				Assert.Equal("\u0003\u0006\u000C\u0002\u0004\u0008", info.FirmwareVersion);
				Assert.Equal("5f1c2a7e-0b3d-4c61-9e2a-7d4b8c0f1a23", info.SerialNumber);
				// The device's own clock, which counts whole milliseconds.
				DateTime deviceTime = info.DeviceTime;
				Assert.True(Math.Abs((deviceTime - DateTime.Now).TotalSeconds) < 5);
				Assert.Equal(0, deviceTime.Ticks % TimeSpan.TicksPerMillisecond);
			}
		}

		[Fact]
		public void LaserReportsItsCapabilities()
		{
			using (Barcode2 scanner = new Barcode2(DEVICETYPES.BT_LASER1))
			{
				DeviceInfo info = scanner.DeviceInfo;
				Assert.Equal(new[] { BEAM_WIDTH.NORMAL, BEAM_WIDTH.NARROW, BEAM_WIDTH.WIDE }, info.SupportedBeamWidths);
				Assert.True(info.IsDirectionSupported);
				Assert.True(info.IsFeedbackSupported);
				Assert.True(info.IsAdaptiveScanningSupported);
				Assert.Null(info.SupportedImageFormats);
				Assert.Equal(DPMCAPABLE.DPM_NOT_CAPABLE, info.DPMCapable);
				Assert.Equal(DOCCAP_VERSION.DOCCAP_NONE, info.DocCapVersion);
				Assert.Equal("2.1", info.HardwareVersion);
				// Firmware 0xF261: all six characters read through the numeric branch.
				Assert.Equal("248124", info.FirmwareVersion);
				// SCAN_GetSerialNumber is refused; the 64-byte form answers.
				Assert.Equal("BTL0471123", info.SerialNumber);
			}
		}
	}
}
