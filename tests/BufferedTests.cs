/*
 * Exercises buffered reading, where labels appended through Labels are decoded into a buffer and
 * handed out either in collections through OnScan or by polling GetScannedData. Each test opens
 * its Barcode2 in a using block, so it is disposed even when an assertion fails. Because OnScan
 * arrives on this thread's messages, the tests wait with Labels.PumpUntil rather than sleeping.
 * The remaining cases check multi-part labels, the binary data format and document capture images.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Symbol.Barcode2.Tests
{
	/// <summary>
	/// Buffered reading; multi-part, document-capture and binary labels.
	/// </summary>
	public class BufferedTests
	{
		public BufferedTests()
		{
			// xUnit makes a new instance for each test, so every test starts with an empty label
			// file and never sees labels a previous one left unread.
			Labels.Begin();
		}

		[Fact]
		public void BufferedScanDeliversLabelsInOrderInBoundedCollections()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				// Caps each delivered collection at two labels, so the six labels need at least
				// three OnScan calls; sizes records the length of each call.
				scanner.Config.MaxScanDataCollection = 2;
				List<string> texts = new List<string>();
				List<int> sizes = new List<int>();
				scanner.OnScan += delegate (ScanDataCollection collection)
				{
					sizes.Add(collection.Length);
					texts.AddRange(collection.Select(d => d.Text));
				};
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferStart());
				for (int i = 1; i <= 6; i++)
					Labels.Add("CODE39 L" + i);
				// Waits up to the default five seconds; PumpUntil returns false on timeout, which
				// fails the assertion.
				Assert.True(Labels.PumpUntil(() => texts.Count == 6));
				Assert.Equal(new[] { "L1", "L2", "L3", "L4", "L5", "L6" }, texts);
				// Every collection holds one or two labels: never more than the cap and never
				// empty.
				Assert.All(sizes, n => Assert.InRange(n, 1, 2));
				// While a buffered read runs, ScanCancel throws instead of returning a result
				// code.
				Assert.Throws<InvalidRequestException>(() => scanner.ScanCancel());

				Assert.Equal(Results.SUCCESS, scanner.ScanBufferStop());
				// After stopping, the count is -1, which marks that no buffered read is active,
				// unlike the 0 of a running but empty buffer.
				Assert.Equal(-1, scanner.ScanBufferCount());
				Assert.Equal(Results.NOBUFFEREDSCANS_PENDING, scanner.ScanBufferPause());
				Assert.Equal(Results.NOBUFFEREDSCANS_PENDING, scanner.ScanBufferResume());
				Assert.Equal(Results.NOBUFFEREDSCANS_PENDING, scanner.ScanBufferStop());
			}
		}

		[Fact]
		public void WithoutHandlerGetScannedDataHandsOutTheOldestLabels()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferStart());
				// A second start while buffering is refused, and the first keeps running, as the
				// labels below show.
				Assert.Equal(Results.E_SCN_READPENDING, scanner.ScanBufferStart());
				for (int i = 1; i <= 4; i++)
					Labels.Add("CODE39 G" + i);
				// With no OnScan subscriber the labels stay queued, so the count climbs to four.
				Assert.True(Labels.PumpUntil(() => scanner.ScanBufferCount() == 4));
				// A limit of 0 makes GetScannedData return null even though four labels are
				// waiting.
				scanner.Config.MaxScanDataCollection = 0;
				Assert.Null(scanner.GetScannedData());
				// With a limit of 1 only the oldest label, G1, comes out, and the count drops from
				// 4 to 3.
				scanner.Config.MaxScanDataCollection = 1;
				ScanDataCollection first = scanner.GetScannedData();
				Assert.Equal(new[] { "G1" }, first.Select(d => d.Text).ToArray());
				Assert.Same(first.GetFirst, first.Current);
				Assert.True(Labels.PumpUntil(() => scanner.ScanBufferCount() == 3));
				// A negative limit takes whatever is waiting; polling collects the remaining G2,
				// G3 and G4 in order.
				scanner.Config.MaxScanDataCollection = -1;
				List<string> rest = new List<string>();
				Assert.True(Labels.PumpUntil(() =>
				{
					ScanDataCollection collection = scanner.GetScannedData();
					if (collection != null)
						rest.AddRange(collection.Select(d => d.Text));
					return rest.Count == 3;
				}));
				Assert.Equal(new[] { "G2", "G3", "G4" }, rest);
				// The count is 0 here, not -1, because buffering is still running, just empty.
				Assert.Equal(0, scanner.ScanBufferCount());
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferStop());
			}
		}

		[Fact]
		public void PauseHoldsReadingUntilResumeOrStart()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				List<string> texts = new List<string>();
				scanner.OnScan += delegate (ScanDataCollection collection) { texts.AddRange(collection.Select(d => d.Text)); };
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferStart());
				// Pausing ends the pending read, so IsScanPending turns false.
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferPause());
				Assert.False(scanner.IsScanPending);
				Labels.Add("CODE39 P1");
				// The 500 ms wait is expected to run out, because a paused buffer reads no label.
				Assert.False(Labels.PumpUntil(() => texts.Count > 0, 500));
				// Start on a paused buffer resumes it, so P1, which was added while paused, is
				// delivered now.
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferStart());
				Assert.True(Labels.PumpUntil(() => texts.Count == 1));
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferPause());
				// Resume restarts reading just as Start did above, and P2 then arrives after P1.
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferResume());
				Labels.Add("CODE39 P2");
				Assert.True(Labels.PumpUntil(() => texts.Count == 2));
				Assert.Equal(new[] { "P1", "P2" }, texts);
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferStop());
			}
		}

		[Fact]
		public void ClearEmptiesTheDriverAndTheLibrary()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferStart());
				for (int i = 1; i <= 3; i++)
					Labels.Add("CODE39 C" + i);
				Assert.True(Labels.PumpUntil(() => scanner.ScanBufferCount() == 3));
				// Clear drops the three labels, so the count is 0 and GetScannedData returns an
				// empty collection rather than null.
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferClear());
				Assert.Equal(0, scanner.ScanBufferCount());
				Assert.Empty(scanner.GetScannedData());
				Assert.Equal(Results.SUCCESS, scanner.ScanBufferStop());
				// With buffering stopped there is nothing to clear.
				Assert.Equal(Results.NOBUFFEREDSCANS_PENDING, scanner.ScanBufferClear());
			}
		}

		[Fact]
		public void MultiPartLabelCarriesItsPartsAsText()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				// Parts are split at ||: the first part becomes Text, and the rest, joined with no
				// separator, become AuxData; here 12345 and XY give the 7-character 12345XY.
				Labels.Add("EAN13 9780201379624||12345||XY");
				ScanData data = scanner.ScanWait(5000);
				Assert.True(data.MultiPart);
				Assert.Equal(AUX_FORMATS.BARCODE_DATA, data.AuxDataFormat);
				Assert.Equal("9780201379624", data.Text);
				Assert.Equal("12345XY", data.AuxData.Text);
				Assert.Equal(7, data.AuxData.Length);
			}
		}

		[Fact]
		public void BinaryFormatGivesBytes()
		{
			using (Barcode2 scanner = new Barcode2())
			{
				// In binary format Text throws, and the assertion compares only the first Length
				// bytes of RawData.
				scanner.Config.ScanDataFormat = ScanDataFormats.Binary;
				Labels.Add("CODE128 AB-9||Z");
				ScanData data = scanner.ScanWait(5000);
				Assert.False(data.IsText);
				Assert.Equal(4, data.Length);
				Assert.Equal(Encoding.ASCII.GetBytes("AB-9"), data.RawData.Take(data.Length).ToArray());
				Assert.Throws<InvalidDataTypeException>(() => data.Text);
				// The part after || arrives as AuxData bytes, here the single byte of Z.
				Assert.Equal(new byte[] { (byte)'Z' }, data.AuxData.RawData);
			}
		}

		[Fact]
		public void DocumentCaptureLabelCarriesItsImage()
		{
			// Writes a 40 by 24 JPEG to the temp folder; the label names that file after @@, and
			// it comes back as the label's image data.
			string sImage = Path.Combine(Path.GetTempPath(), "barcode2-form.jpg");
			using (Bitmap page = new Bitmap(40, 24))
				page.Save(sImage, System.Drawing.Imaging.ImageFormat.Jpeg);
			using (Barcode2 scanner = new Barcode2(DEVICETYPES.INTERNAL_IMAGER1))
			{
				scanner.Config.Decoders.DOCCAP.Enabled = true;
				Labels.Add("DOCCAP FORM-7@@" + sImage);
				ScanData data = scanner.ScanWait(5000);
				Assert.Equal(DecoderTypes.DOCCAP, data.Type);
				Assert.Equal(AUX_FORMATS.IMAGE_DATA, data.AuxDataFormat);
				Assert.Equal(Config.DecodersClass.DOCCAPClass.ImageFormat.IMAGE_FORMAT_JPEG, data.AuxData.ImageFormat);
				Assert.Equal(40, data.AuxData.ImageWidth);
				Assert.Equal(24, data.AuxData.ImageHeight);
				// The image stream has the same length as the file, and GetBitmap decodes it back
				// to 40 by 24.
				Assert.Equal(new FileInfo(sImage).Length, data.AuxData.ImageStream.Length);
				Assert.Equal(new Size(40, 24), data.AuxData.GetBitmap().Size);
			}
		}
	}
}
