/*
 * Reads and writes scanner attributes through three SCNAPI32.dll calls, passing each request in an
 * 84-byte unmanaged block laid out by hand. The block holds 84 at offset 0, a fixed 16 at offset
 * 4, the attribute number at 8 and its type at 12; small values sit inline from offset 20, while
 * string and array values live in a separate buffer whose address goes at offset 24 and whose
 * length goes at 20. GetAttrib makes a first call to learn the type and length, and for strings
 * and arrays a second call fills a buffer of that length. Every method shares the scanner handle
 * and ResourceManager given to the constructor; the latter supplies the text of each
 * OperationFailureException, looked up by the Results name.
 */
using System;
using System.Text;
using System.Resources;
using System.Runtime.InteropServices;

namespace Symbol
{
	namespace Barcode2
	{
        internal class RSMMarshal
        {
            /// <summary>
            /// Passed unchanged to every native call made by this class.
            /// </summary>
            private IntPtr iphScanner;
            /// <summary>
            /// Reset to UNTYPED at the start of each GetAttrib call and replaced by the subtype at
            /// offset 28 only when an array value is fetched, so it describes just the most recent
            /// call.
            /// </summary>
            internal ATTRIB_TYPE m_ArraySubType;
            internal ResourceManager Resource = null;

            [DllImport("SCNAPI32.dll")]
            private static extern uint SCAN_RSMGetSupportedAttributes(IntPtr hScanner, ATTRIB_NUMBER[] lpAttribList, ref uint lpdwAttribCount);

            [DllImport("SCNAPI32.dll")]
            private static extern uint SCAN_RSMGetAttribute(IntPtr hScanner, ATTRIB_VALUE_TYPE eReqType, IntPtr lpAttrib);

            [DllImport("SCNAPI32.dll")]
            private static extern uint SCAN_RSMSetAttribute(IntPtr hScanner, IntPtr lpAttrib);

            internal RSMMarshal(IntPtr hScanner, ResourceManager resource)
            {
                Resource = resource;
                this.iphScanner = hScanner; 
            }

            /// <summary>
            /// Two calls: the first passes a null list so only numAttribs is filled, and
            /// E_SCN_BUFFERTOOSMALL is accepted there as the expected reply; the second, with a
            /// list of that size, must return SUCCESS.
            /// </summary>
            internal ATTRIB_NUMBER[] GetAllAttribs()
            {
                uint numAttribs = 0;
                Results res;
                ATTRIB_NUMBER[] attribList = null;

                res = (Results)SCAN_RSMGetSupportedAttributes(iphScanner, attribList, ref numAttribs);
                if (res != Results.SUCCESS && res != Results.E_SCN_BUFFERTOOSMALL)
                {
                    throw new OperationFailureException("SCAN_RSMGetSupportedAttributes: " + Resource.GetString(res.ToString()), res);
                }

                attribList = new ATTRIB_NUMBER[numAttribs];
                res = (Results)SCAN_RSMGetSupportedAttributes(iphScanner, attribList, ref numAttribs);
                if (res != Results.SUCCESS)
                {
                    throw new OperationFailureException("SCAN_RSMGetSupportedAttributes: " + Resource.GetString(res.ToString()), res);
                }

                return attribList;
            }

            internal byte[] GetAttrib(ATTRIB_NUMBER AttribNumber, ATTRIB_VALUE_TYPE AttribValueType)
            {
                Results salResult;
                short dataLength = 0;
                byte[] bAttribValue = null;
                ATTRIB_TYPE retType;
                m_ArraySubType = ATTRIB_TYPE.UNTYPED;

                int i;

                // Zero-filling means every field not written below, including the inline value and
                // the buffer pointer, starts at zero.
                IntPtr ptrAttribStruct = Marshal.AllocHGlobal(84);
                for (i = 0; i < 84; i++)
                    Marshal.WriteByte(ptrAttribStruct, i, 0);

                IntPtr ptrAttribValue = IntPtr.Zero;

                Marshal.WriteInt32(ptrAttribStruct, 0, 84);
                Marshal.WriteInt32(ptrAttribStruct, 4, 16);
                Marshal.WriteInt32(ptrAttribStruct, 8, (int)AttribNumber);
                // Type is sent as zero and read back from offset 12 after the call to decide how
                // to extract the value.
                Marshal.WriteInt32(ptrAttribStruct, 12, 0);

                salResult = (Results)SCAN_RSMGetAttribute(iphScanner, AttribValueType, ptrAttribStruct);

                // E_SCN_BUFFERTOOSMALL is not an error at this point; it is how a value needing a
                // separate buffer is reported.
                if (salResult != Results.SUCCESS && salResult != Results.E_SCN_BUFFERTOOSMALL)
                {
                    Marshal.FreeHGlobal(ptrAttribStruct);
                    throw new OperationFailureException("SCAN_RSMGetAttribute: " + Resource.GetString(salResult.ToString()), salResult);
                }

                retType = (ATTRIB_TYPE)Marshal.ReadInt32(ptrAttribStruct, 12);
                // Only a STRING or ARRAY reported with E_SCN_BUFFERTOOSMALL takes the buffer path;
                // that reply with any other type falls through to the final else and throws.
                if (salResult == Results.E_SCN_BUFFERTOOSMALL && (retType == ATTRIB_TYPE.STRING || retType == ATTRIB_TYPE.ARRAY))
                {
                    // The length at offset 20 counts characters for strings and bytes for arrays.
                    // For a string length of 6, a 12-byte buffer is allocated but only 10 bytes
                    // are returned, dropping the last two-byte character, which matches SetAttrib
                    // counting an added two-byte zero terminator.
                    dataLength = Marshal.ReadInt16(ptrAttribStruct, 20);
                    if (retType == ATTRIB_TYPE.STRING)
                    {
                        ptrAttribValue = Marshal.AllocHGlobal(dataLength * 2); // unicode
                        for (int j = 0; j < dataLength * 2; j++)
                            Marshal.WriteByte(ptrAttribValue, j, 0);
                        bAttribValue = new byte[(dataLength - 1) * 2]; // unicode
                    }
                    else
                    {
                        ptrAttribValue = Marshal.AllocHGlobal(dataLength);
                        for (int j = 0; j < dataLength; j++)
                            Marshal.WriteByte(ptrAttribValue, j, 0);
                        bAttribValue = new byte[dataLength];
                    }

                    // The whole buffer address is stored at offset 24; the driver writes the
                    // array subtype at 28 after using it.
                    Marshal.WriteIntPtr(ptrAttribStruct, 24, ptrAttribValue);

                    // The second call with the buffer attached must return SUCCESS; both unmanaged
                    // blocks are freed before throwing.
                    salResult = (Results)SCAN_RSMGetAttribute(iphScanner, AttribValueType, ptrAttribStruct);
                    if (salResult != Results.SUCCESS)
                    {
                        Marshal.FreeHGlobal(ptrAttribValue);
                        Marshal.FreeHGlobal(ptrAttribStruct);
                        throw new OperationFailureException("SCAN_RSMGetAttribute: " + Resource.GetString(salResult.ToString()), salResult);
                    }

                    if (retType == ATTRIB_TYPE.STRING)
                    {
                        for (int j = 0; j < (dataLength - 1) * 2; j++)
                        {
                            bAttribValue[j] = Marshal.ReadByte(ptrAttribValue, j);
                        }
                    }
                    else
                    {
                        for (int j = 0; j < dataLength; j++)
                        {
                            bAttribValue[j] = Marshal.ReadByte(ptrAttribValue, j);
                        }
                        // The array subtype is read only after the buffer has been filled by the
                        // second call.
                        m_ArraySubType = (ATTRIB_TYPE)Marshal.ReadInt32(ptrAttribStruct, 28);
                    }
                }
                else if (salResult == Results.SUCCESS)
                {
                    // Inline values: USHORT copies the two bytes at offsets 20 and 21 in memory
                    // order; every other type yields one byte from offset 20.
                    if (retType == ATTRIB_TYPE.USHORT)
                    {
                        bAttribValue = new byte[2];
                        bAttribValue[0] = Marshal.ReadByte(ptrAttribStruct, 20);
                        bAttribValue[1] = Marshal.ReadByte(ptrAttribStruct, 21);
                    }
                    else
                    {
                        bAttribValue = new byte[1];
                        bAttribValue[0] = Marshal.ReadByte(ptrAttribStruct, 20);
                    }
                }
                else
                {
                    Marshal.FreeHGlobal(ptrAttribStruct);
                    throw new OperationFailureException("SCAN_RSMGetAttribute: " + Resource.GetString(salResult.ToString()), salResult);
                }

                // On the inline path ptrAttribValue is still IntPtr.Zero, for which FreeHGlobal
                // does nothing.
                Marshal.FreeHGlobal(ptrAttribValue);
                Marshal.FreeHGlobal(ptrAttribStruct);

                return bAttribValue;
            }

            /// <summary>
            /// Unlike GetAttrib, the type is not read back from the driver; NumberToType supplies
            /// it, so an attribute missing from that table is sent as UNTYPED and takes the
            /// single-byte default branch.
            /// </summary>
            internal void SetAttrib(ATTRIB_NUMBER AttribNumber, byte[] AttribValue)
            {
                Results salResult = Results.SUCCESS;
                short dataLength = 0;
                byte[] bAttr;
                int i;

                IntPtr ptrAttribStruct = Marshal.AllocHGlobal(84);
                for (i = 0; i < 84; i++)
                    Marshal.WriteByte(ptrAttribStruct, i, 0);

                IntPtr ptrAttribValue = IntPtr.Zero;
                
                Marshal.WriteInt32(ptrAttribStruct, 0, 84);
                Marshal.WriteInt32(ptrAttribStruct, 4, 16);
                Marshal.WriteInt32(ptrAttribStruct, 8, (int)AttribNumber);
                ATTRIB_TYPE aType = NumberToType(AttribNumber);
                Marshal.WriteInt32(ptrAttribStruct, 12, (int)aType);

                switch (aType)
                {
                    case ATTRIB_TYPE.STRING:
                        // Input is taken as two-byte characters with no terminator: for 8 input
                        // bytes, dataLength becomes 10, offset 20 gets 5 characters, and the
                        // 10-byte buffer holds the 8 bytes followed by two zero bytes.
                        bAttr = (byte[])AttribValue.Clone();
                        dataLength = (short)bAttr.Length;
                        dataLength += 2; // UNICODE \0 will be added at the end of string.
                        Marshal.WriteInt32(ptrAttribStruct, 20, dataLength / 2); // unicode

                        ptrAttribValue = Marshal.AllocHGlobal(dataLength);
                        for (i = 0; i < dataLength; i++)
                            Marshal.WriteByte(ptrAttribValue, i, 0);
                        Marshal.Copy(bAttr, 0, ptrAttribValue, dataLength - 2);
                        // unicode \0
						Marshal.WriteByte(ptrAttribValue, dataLength-2, (byte)0);
						Marshal.WriteByte(ptrAttribValue, dataLength-1, (byte)0);
                        Marshal.WriteIntPtr(ptrAttribStruct, 24, ptrAttribValue);

                        break;

                    // Arrays carry no terminator; offset 20 gets the byte count and the buffer
                    // holds exactly the input bytes.
                    case ATTRIB_TYPE.ARRAY:
                        bAttr = (byte[])AttribValue.Clone();
                        dataLength = (short)bAttr.Length;
                        Marshal.WriteInt32(ptrAttribStruct, 20, dataLength);

                        ptrAttribValue = Marshal.AllocHGlobal(dataLength);
                        for (i = 0; i < dataLength; i++)
                            Marshal.WriteByte(ptrAttribValue, i, 0);
                        Marshal.Copy(bAttr, 0, ptrAttribValue, dataLength);
                        Marshal.WriteIntPtr(ptrAttribStruct, 24, ptrAttribValue);

                        break;

                    // USHORT needs at least two input bytes, copied as they are to offsets 20 and
                    // 21.
                    case ATTRIB_TYPE.USHORT:
                        bAttr = (byte[])AttribValue.Clone();
                        Marshal.WriteByte(ptrAttribStruct, 20, bAttr[0]);
                        Marshal.WriteByte(ptrAttribStruct, 21, bAttr[1]);
                         break;

                    default:
                        // Every other type, ACTION included, sends only the first input byte, so
                        // at least one byte must be supplied.
                        bAttr = (byte[])AttribValue.Clone();
                        Marshal.WriteByte(ptrAttribStruct, 20, bAttr[0]);
                        break;
                }

                // Both blocks are freed whether the call succeeds or fails; on failure the Results
                // code is carried in the exception.
                salResult = (Results)SCAN_RSMSetAttribute(iphScanner, ptrAttribStruct);

                if (salResult != Results.SUCCESS)
                {
                    Marshal.FreeHGlobal(ptrAttribValue);
                    Marshal.FreeHGlobal(ptrAttribStruct);
                    throw new OperationFailureException("SCAN_RSMSetAttribute: " + Resource.GetString(salResult.ToString()), salResult);
                }

                Marshal.FreeHGlobal(ptrAttribValue);
                Marshal.FreeHGlobal(ptrAttribStruct);
            }

            /// <summary>
            /// Fixed table that SetAttrib uses to fill the type field; any attribute not listed
            /// gives UNTYPED.
            /// </summary>
            internal ATTRIB_TYPE NumberToType(ATTRIB_NUMBER AttrNum)
            {
                switch (AttrNum)
                {
                    case ATTRIB_NUMBER.MODEL_NUMBER: return ATTRIB_TYPE.STRING;
                    case ATTRIB_NUMBER.SERIAL_NUMBER: return ATTRIB_TYPE.STRING;
                    case ATTRIB_NUMBER.DATE_OF_MANUFACTURE: return ATTRIB_TYPE.STRING;
                    case ATTRIB_NUMBER.DATE_OF_SERVICE: return ATTRIB_TYPE.STRING;
                    case ATTRIB_NUMBER.BT_ADDR: return ATTRIB_TYPE.ARRAY;
                    case ATTRIB_NUMBER.BT_AUTHENTICATION: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.BT_ENCRYPTION: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.BT_PINCODE: return ATTRIB_TYPE.STRING;
                    case ATTRIB_NUMBER.RECONNECT_ATTEMPTS: return ATTRIB_TYPE.USHORT;
                    case ATTRIB_NUMBER.BEEP_ON_RECON_ATTEMPT: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.HID_AUTO_RECON: return ATTRIB_TYPE.BYTE;
                    case ATTRIB_NUMBER.BT_FRIENDLY_NAME: return ATTRIB_TYPE.STRING;
                    case ATTRIB_NUMBER.PIN_CODE_TYPE: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.BT_INQUIRY_MODE: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.MEMS_ENABLE: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.PROXIMITY_ENABLE: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.PROXIMITY_DISTANCE: return ATTRIB_TYPE.BYTE;
                    case ATTRIB_NUMBER.PAGING_ENABLE: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.PAGING_BEEP_SEQ: return ATTRIB_TYPE.BYTE;
                    case ATTRIB_NUMBER.LOW_BATTERY_IND_EN: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.SCAN_TRIG_WAKEUP_EN: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.BLUETOOTH_AUTO_RECON: return ATTRIB_TYPE.BYTE;
                    case ATTRIB_NUMBER.LOW_BATTERY_IND_CYCLE: return ATTRIB_TYPE.BYTE;
                    case ATTRIB_NUMBER.PAGING_ACTIVATE: return ATTRIB_TYPE.ACTION;
                    case ATTRIB_NUMBER.FIRM_VERSION: return ATTRIB_TYPE.STRING;
                    case ATTRIB_NUMBER.DEVICE_CLASS: return ATTRIB_TYPE.STRING;
                    case ATTRIB_NUMBER.HARDWARE_VERSION: return ATTRIB_TYPE.BYTE;
                    case ATTRIB_NUMBER.PREFERRED_WIRELESSHOST: return ATTRIB_TYPE.BYTE;
                    case ATTRIB_NUMBER.SCANLINE_WIDTH: return ATTRIB_TYPE.BYTE;
                    case ATTRIB_NUMBER.BT_DISCONNECT: return ATTRIB_TYPE.ACTION;
                    case ATTRIB_NUMBER.BT_UNPAIR: return ATTRIB_TYPE.ACTION;
                    case ATTRIB_NUMBER.EXCLUSIVE_CODE128_EN: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.PROXIMITY_CONTINUOUS_EN: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.GOOD_SCANS_DELAY: return ATTRIB_TYPE.BYTE;
                    case ATTRIB_NUMBER.DISABLE_GOOD_DECODE_LED_BEEP: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.FORCE_PAIRING_SAVE: return ATTRIB_TYPE.FLAG;
                    case ATTRIB_NUMBER.BATTERY_STATUS: return ATTRIB_TYPE.BYTE;
                    case ATTRIB_NUMBER.BATTERY_CAPACITY: return ATTRIB_TYPE.USHORT;
                    case ATTRIB_NUMBER.BATTERY_ID: return ATTRIB_TYPE.BYTE;
                    default : return ATTRIB_TYPE.UNTYPED;
                }
            }
        }
    }
}
