/*
 * Covers listing and opening scanners, reading a label with ScanWait or with Scan and OnScan,
 * cancelling, status events and thread shutdown. ScanWait blocks and returns the ScanData. Scan
 * returns at once, and the label arrives later through OnScan on the thread that created the
 * Barcode2, which is why the tests pump with Labels.PumpUntil. Only one read may be pending at a
 * time, and short timeouts such as 500 ms return INVALID_TIMEOUT.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Symbol.Barcode2.Tests
{
	/// <summary>
	/// Listing and opening the scanners, reading with a wait and asynchronously, status events.
	/// </summary>
	public class ReadTests
	{
		public ReadTests()
		{
			// Gives each test an empty label file.
			Labels.Begin();
		}

		[Fact]
		public void SupportedDevicesListsBothScanners()
		{
			Device[] devices = Devices.SupportedDevices;
			// The order is fixed, imager first and then laser, which is why index 1 below is the
			// laser.
			Assert.Equal(new[] { DEVICETYPES.INTERNAL_IMAGER1, DEVICETYPES.BT_LASER1 }, devices.Select(d => d.DeviceType).ToArray());
			Assert.All(devices, d => Assert.False(string.IsNullOrEmpty(d.DeviceName)));
			Assert.All(devices, d => Assert.False(string.IsNullOrEmpty(d.FriendlyName)));
		}

		[Fact]
		public void EachConstructorOpensTheScannerItNames()
		{
			Device laser = Devices.SupportedDevices[1];
			using (Barcode2 first = new Barcode2())
				Assert.Equal(READER_TYPES.READER_TYPE_IMAGER, first.Config.Reader.ReaderType);
			using (Barcode2 byName = new Barcode2(laser.DeviceName))
				Assert.Equal(READER_TYPES.READER_TYPE_LASER, byName.Config.Reader.ReaderType);
			using (Barcode2 byDevice = new Barcode2(laser))
				Assert.Equal(READER_TYPES.READER_TYPE_LASER, byDevice.Config.Reader.ReaderType);
			using (Barcode2 byType = new Barcode2(DEVICETYPES.BT_LASER1))
				Assert.Equal(READER_TYPES.READER_TYPE_LASER, byType.Config.Reader.ReaderType);
		}

		[Fact]
		public void OpeningAnUnknownOrMissingScannerFails()
		{
			// UNKNOWN is rejected as misuse, while a real type that no device matches fails with
			// E_SCN_INVALIDDEVICE; an unmatched name also fails to open.
			Assert.Throws<InvalidUsageException>(() => new Barcode2(DEVICETYPES.UNKNOWN));
			OperationFailureException missing = Assert.Throws<OperationFailureException>(() => new Barcode2(DEVICETYPES.SERIAL_CAMERA1));
			Assert.Equal((int)Results.E_SCN_INVALIDDEVICE, missing.Result);
			Assert.Throws<OperationFailureException>(() => new Barcode2("NONE9:"));
		}

		[Fact]
		public void ScanWaitReturnsTheNextLabel()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				Labels.Add("EAN13 5901234123457");
				ScanData data = scanner.ScanWait(5000);
				Assert.Equal(Results.SUCCESS, data.Result);
				Assert.Equal("5901234123457", data.Text);
				Assert.Equal(DecoderTypes.EAN13, data.Type);
				// ScanWait leaves the scanner enabled.
				Assert.True(scanner.IsEnabled);
			}
		}

		[Fact]
		public void ScanWaitTimesOutAndRejectsShortTimeouts()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				DateTime start = DateTime.Now;
				Assert.Equal(Results.E_SCN_READTIMEOUT, scanner.ScanWait(1000).Result);
				// Confirms the call really waited, allowing 100 ms below the full second.
				Assert.True(DateTime.Now - start >= TimeSpan.FromMilliseconds(900));
				Assert.Equal(Results.INVALID_TIMEOUT, scanner.ScanWait(500).Result);
			}
		}

		[Fact]
		public void ScanDeliversOnScanOnTheCreatingThread()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				// This is the test thread, which created the Barcode2; the handler must run on it.
				int nThread = Environment.CurrentManagedThreadId;
				List<string> texts = new List<string>();
				int nHandlerThread = 0;
				scanner.OnScan += delegate (ScanDataCollection collection)
				{
					nHandlerThread = Environment.CurrentManagedThreadId;
					texts.AddRange(collection.Select(d => d.Text));
				};
				Assert.Equal(Results.SUCCESS, scanner.Scan());
				// Scan returns before any label exists, and the read stays pending until OnScan
				// runs.
				Assert.True(scanner.IsScanPending);
				Labels.Add("CODE128 ABC-123");
				Assert.True(Labels.PumpUntil(() => texts.Count > 0));
				Assert.Equal(new[] { "ABC-123" }, texts);
				Assert.Equal(nThread, nHandlerThread);
				// One label ends the read, and no new read starts on its own.
				Assert.False(scanner.IsScanPending);
			}
		}

		[Fact]
		public void ScanWithHandlerSubscribesIt()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				string sText = null;
				Assert.Equal(Results.SUCCESS, scanner.Scan(delegate (ScanDataCollection collection) { sText = collection.First().Text; }));
				Labels.Add("CODE39 HELLO");
				Assert.True(Labels.PumpUntil(() => sText != null));
				Assert.Equal("HELLO", sText);
				// A null handler is refused with an exception; the cast selects the handler
				// overload over Scan(int).
				Assert.Throws<InvalidUsageException>(() => scanner.Scan((Barcode2.OnScanHandler)null));
			}
		}

		[Fact]
		public void ScanRejectsShortTimeoutsAndASecondRead()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				// A short timeout is refused before any read starts, so the next Scan still
				// succeeds.
				Assert.Equal(Results.INVALID_TIMEOUT, scanner.Scan(500));
				Assert.Equal(Results.SUCCESS, scanner.Scan());
				// While a read is pending, another Scan or a ScanWait returns E_SCN_READPENDING
				// instead of waiting.
				Assert.Equal(Results.E_SCN_READPENDING, scanner.Scan());
				Assert.Equal(Results.E_SCN_READPENDING, scanner.ScanWait(1000).Result);
				Assert.Equal(Results.SUCCESS, scanner.ScanCancel());
			}
		}

		[Fact]
		public void ScanCancelEndsThePendingReadWithoutOnScan()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				int nCalls = 0;
				scanner.OnScan += delegate { nCalls++; };
				// Cancelling with no read pending returns E_SCN_READNOTPENDING.
				Assert.Equal(Results.E_SCN_READNOTPENDING, scanner.ScanCancel());
				Assert.Equal(Results.SUCCESS, scanner.Scan());
				Assert.Equal(Results.SUCCESS, scanner.ScanCancel());
				// No label is added, and the cancelled read must not raise OnScan within 500 ms.
				Assert.False(Labels.PumpUntil(() => nCalls > 0, 500));
				Assert.False(scanner.IsScanPending);
				Assert.Equal(Results.E_SCN_READNOTPENDING, scanner.ScanCancel());
			}
		}

		[Fact]
		public void GetScannedDataHandsOutAReadWithoutHandlerOnce()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				Assert.Equal(Results.SUCCESS, scanner.Scan());
				Labels.Add("UPCA 036000291452");
				// Without a handler, the finished read is kept for GetScannedData, which hands it
				// out once and then returns null.
				Assert.True(Labels.PumpUntil(() => !scanner.IsScanPending));
				ScanDataCollection collection = scanner.GetScannedData();
				Assert.Equal("036000291452", collection.Single().Text);
				Assert.Null(scanner.GetScannedData());
			}
		}

		[Fact]
		public void OnStatusReportsStateChanges()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				List<StatusData> events = new List<StatusData>();
				scanner.OnStatus += delegate (StatusData status) { events.Add(status); };
				// The scanner is already enabled after construction, and calling Enable still
				// reports IDLE through OnStatus.
				scanner.Enable();
				Assert.True(Labels.PumpUntil(() => events.Any(e => e.State == States.IDLE)));
				Assert.Equal(Results.SUCCESS, scanner.Scan());
				Assert.True(Labels.PumpUntil(() => events.Any(e => e.State == States.WAITING)));
				StatusData waiting = events.First(e => e.State == States.WAITING);
				Assert.Equal(EventTypes.STATE_CHANGE, waiting.EventType);
				Assert.Equal("State = Waiting", waiting.Text);
				scanner.ScanCancel();
			}
		}

		[Fact]
		public void DisableAndDisposeEndTheThreads()
		{
			Barcode2 scanner = new Barcode2();
			// With an OnStatus subscriber, the status thread runs once reading starts, and
			// pbIsStatusThreadRunning reports it.
			scanner.OnStatus += delegate { };
			Assert.Equal(Results.SUCCESS, scanner.Scan());
			Assert.True(Labels.PumpUntil(() => scanner.pbIsStatusThreadRunning));
			// Disable ends the pending read, and the status thread stops a little later, which is
			// why the test pumps while it waits.
			scanner.Disable();
			Assert.False(scanner.IsEnabled);
			Assert.False(scanner.IsScanPending);
			Assert.True(Labels.PumpUntil(() => !scanner.pbIsStatusThreadRunning));

			// Enable starts the status thread again, since the subscriber is still attached.
			scanner.Enable();
			Assert.True(Labels.PumpUntil(() => scanner.pbIsStatusThreadRunning));
			scanner.Dispose();
			Assert.True(Labels.PumpUntil(() => !scanner.pbIsStatusThreadRunning));
			// Once disposed, the object cannot be enabled again.
			Assert.Throws<ObjectDisposedException>(() => scanner.Enable());
		}
	}
}
