/*
 * Encodes values with ConvertTypeToByteArr, which fills pValueCurrent, and decodes bytes placed in
 * pValueFactoryDefault with ConvertByteArrToType, checking the byte layout of each attribute type.
 */
using Symbol.Barcode2;
using Xunit;
using RSMAttrib = Symbol.Barcode2.RemoteScanner.RemoteScannerConfig.RSMAttrib;

namespace Symbol.Barcode2.Tests
{
	/// <summary>
	/// The conversions between attribute values and the bytes sent to and read from the driver.
	/// </summary>
	public class RSMAttribTests
	{
		/// <summary>
		/// Only pAttribType is set before conversion, so the type alone chooses the layout.
		/// </summary>
		static byte[] Encode(ATTRIB_TYPE type, object value)
		{
			RSMAttrib attrib = new RSMAttrib();
			attrib.pAttribType = type;
			attrib.ConvertTypeToByteArr(value);
			return attrib.pValueCurrent;
		}

		static object Decode(ATTRIB_TYPE type, byte[] bytes)
		{
			RSMAttrib attrib = new RSMAttrib();
			attrib.pAttribType = type;
			attrib.pValueFactoryDefault = bytes;
			return attrib.ConvertByteArrToType(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
		}

		[Fact]
		public void ScalarValuesConvertBothWays()
		{
			Assert.Equal(new byte[] { 7 }, Encode(ATTRIB_TYPE.BYTE, (byte)7));
			Assert.Equal((byte)7, Decode(ATTRIB_TYPE.BYTE, new byte[] { 7 }));

			Assert.Equal(new byte[] { 1 }, Encode(ATTRIB_TYPE.FLAG, true));
			Assert.Equal(new byte[] { 0 }, Encode(ATTRIB_TYPE.FLAG, false));
			// Any nonzero byte decodes as true, here 2.
			Assert.Equal(true, Decode(ATTRIB_TYPE.FLAG, new byte[] { 2 }));
			Assert.Equal(false, Decode(ATTRIB_TYPE.FLAG, new byte[] { 0 }));
		}

		[Fact]
		public void UshortIsLowByteFirstBelowAndAbove255()
		{
			Assert.Equal(new byte[] { 0xC8, 0x00 }, Encode(ATTRIB_TYPE.USHORT, (ushort)200));
			// The low byte comes first: 300 is 0x012C, which gives 0x2C and then 0x01.
			Assert.Equal(new byte[] { 0x2C, 0x01 }, Encode(ATTRIB_TYPE.USHORT, (ushort)300));
			Assert.Equal(new byte[] { 0x34, 0x12 }, Encode(ATTRIB_TYPE.USHORT, (ushort)0x1234));
			Assert.Equal((ushort)300, Decode(ATTRIB_TYPE.USHORT, new byte[] { 0x2C, 0x01 }));
			// The largest ushort survives a round trip.
			Assert.Equal((ushort)65535, Decode(ATTRIB_TYPE.USHORT, Encode(ATTRIB_TYPE.USHORT, (ushort)65535)));
		}

		[Fact]
		public void StringIsUtf16AndArrayIsCopied()
		{
			// Each character takes two bytes, low byte first, so A becomes 0x41 0x00.
			Assert.Equal(new byte[] { 0x41, 0x00, 0x42, 0x00 }, Encode(ATTRIB_TYPE.STRING, "AB"));
			Assert.Equal("AB", Decode(ATTRIB_TYPE.STRING, new byte[] { 0x41, 0x00, 0x42, 0x00 }));

			byte[] address = { 1, 2, 3 };
			byte[] sent = Encode(ATTRIB_TYPE.ARRAY, address);
			// Changing the source after encoding leaves the encoded bytes as they were, so ARRAY
			// keeps its own copy.
			address[0] = 9;
			Assert.Equal(new byte[] { 1, 2, 3 }, sent);
		}
	}
}
