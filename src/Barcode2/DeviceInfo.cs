using System;
using System.Text;

namespace Symbol.Barcode2
{
    public partial class DeviceInfo
    {
        /// <summary>
        /// Set by Barcode2.DeviceInfo; forced to DOCCAP_1 when document capture is supported but
        /// reports version 0.
        /// </summary>
        internal DOCCAP_VERSION pDocumentCapture;
        private String pFirmwareVersion;
        private byte[] pHardwareVersion = new byte[2];
        private PInvokes PInvokes;
        private String pSerialNumber;
        /// <summary>
        /// All values are read once, here. GetDeviceInfo writes straight into the internal fields of
        /// this object.
        /// </summary>
        internal DeviceInfo(PInvokes aPInvoke)
        {
            PInvokes = aPInvoke;
            // retrieve data from the reader.
            PInvokes.GetDeviceInfo(this);
        }

        /// <summary>
        /// This property will return the document capture version number.
        /// DOCCAP_VERSION_NON_SPECIFIC (0) : Document cpature version cannot be determined with this scanner.
        /// DOCCAP_VERSION_1(1): Document capture version 1 type of decoding is enabled.
        /// DOCCAP_VERSION_2(2): Document capture version 2 type of decoding is enabled.
        /// DOCCAP_VERSION_NONE(-1): Document capture is not supported on this scanner.
        /// </summary>
        /// <remarks>NOTE: See reference manual for current scanner</remarks>
        public DOCCAP_VERSION DocCapVersion
        {
            get
            {
                return pDocumentCapture;
            }
        }

        /// <summary>
        /// This property return the current firmware revision set in this device.
        /// </summary>
        /// <remarks>This property is typically available only when the device
        /// is asynchronously reading or doing a buffered scan.  If this is the
        /// situation, this property will return the firmware version number or
        /// an exception will be thrown.</remarks>
        public String FirmwareVersion
        {
            get
            {
                // Looked up from the device only while the field is null.
                if (pFirmwareVersion == null)
                {
                    //Since firmware version seems to remain the same, only look it up once.
                    if (!GetFirmwareVersion())
                    {
                        throw new OperationFailureException(" SCAN_GetFirmwareVersion: " + PInvokes.Resource.GetString("E_SCN_EVENTNOTSET"), Results.E_SCN_EVENTNOTSET);
                    }
                }
                return pFirmwareVersion;
            }
        }

        private bool GetFirmwareVersion()
        {
            int i;
            UInt32 u_ifirmwareVer = 0;
            pFirmwareVersion = "";
            Results iResult = PInvokes.GetFirmwareVersion(out u_ifirmwareVer);
            // Only a result of 0 decodes the version. The four listed failures return false and
            // leave the field null; any other result returns true with the empty string set above.
            if ((int)iResult == 0)
            {
                /* Firmware version has 6 nibbles.	There can be 3 ASCII or 3 decimal
                 digits that combine in the foll ways...
                 111	111	=	ASCII or numeric.
                 000	111	=	ASCII only
                 111	000	=	numeric only	*/
                
                byte iFirmwareVersHigh = (byte)(u_ifirmwareVer >> 8);
                // The value is split into two bytes. For example, 0x1234 gives a high byte of 0x12
                // and a low byte of 0x34.
                byte iFirmwareVersLow = (byte)(u_ifirmwareVer & 0x00FF);
                bool IsAscii;
                // The first character is taken as ASCII when the top nibble of the high byte is
                // 0x0 or 0x7.
                IsAscii = ((iFirmwareVersHigh & 0xF0) == 0x00) | ((iFirmwareVersHigh & 0xF0) == 0x70);
                //For each of the 6 digits...
                //if MSB is 0 then it is ASCII only.
                //if MSB is 1 then it is a combination of ASCII and Numeric or Numeric Only, need to check further
                for (i = 0; i < 6; i++)
                {
                    if (IsAscii)
                    {
                        //Construct only ASCII String here
                        //construct first 3 chars from iFirmwareVersHigh
                        //construct last 3 chars from iFirmwareVersLow
                        //Firmware version has 6 nibbles.  This ASCII String will have 6 chars in it.	
                        if (i < 3)
                        {
                            pFirmwareVersion = pFirmwareVersion + ((char)(iFirmwareVersHigh & 0xF)).ToString();
                        }
                        else
                        {
                            pFirmwareVersion = pFirmwareVersion + ((char)(iFirmwareVersLow & 0xF)).ToString();
                        }
                    }
                    //Construct Digits - they will be combined with
                    //ASCII (for any 3 chars from the above)  
                    
                    else if (i < 3)
                    {
                        //get digits from the high parameter [which is a byte]
                        pFirmwareVersion = pFirmwareVersion + ((char)(((iFirmwareVersHigh & 0xF).ToString())[0])).ToString();
                    }
                    else
                    {
                        //get digits from the low parameter [which is a byte]
                        pFirmwareVersion = pFirmwareVersion + ((char)(((iFirmwareVersLow & 0xF).ToString())[0])).ToString();
                    }
                    //Next digits to check is MSB of iFirmwareVersHigh
                    if (i < 3)
                    {
                        // Each step shifts the byte left by one bit, and its new top bit decides
                        // how the next character is read.
                        iFirmwareVersHigh <<= 1;
                    }
                    //and MSB of iFirmwareVersLow
                    else
                    {
                        iFirmwareVersLow <<= 1;
                    }
                    //Check MSB of current byte
                    if (i < 3)
                    {
                        IsAscii = ((iFirmwareVersHigh & 0x80) == 0);
                    }//Check MSB of current byte
                    else
                    {
                        IsAscii = ((iFirmwareVersLow & 0x80) == 0);
                    }
                }
            }
            else if ((iResult == Results.E_SCN_NOTSUPPORTED) ||
              (iResult == Results.E_SCN_EVENTNOTSET) ||
              (iResult == Results.E_SCN_ALREADYINUSE) ||
              (iResult == Results.E_SCN_DEVICEFAILURE))
            {
                // Cleared again, so the next read of FirmwareVersion asks the device once more.
                pFirmwareVersion = null;
                return false;
            }
          
            return true;
        }


        /// <summary>
        /// This property return the current hardware revision of this device.
        /// </summary>
        public String HardwareVersion
        {
            get
            {
                // Queried on every read. pHardwareVersion changes only on success, giving
                // major.minor, for example bytes {2, 5} give "2.5".
                if (GetHardwareVersion())
                {
                    return this.pHardwareVersion[0] + "." + this.pHardwareVersion[1];
                }
                else
                {
                    throw new OperationFailureException("SCAN_GetHardwareVersion: " + PInvokes.Resource.GetString("E_SCN_DEVICEIOFAILED"), Results.E_SCN_DEVICEIOFAILED);
                }
            }
        }

        private bool GetHardwareVersion()
        {
            bool retVal = false;
            byte[] Version = new byte[2];
            Results iResult = PInvokes.GetHardwareVersionWrapper(Version);
            if ((int)iResult == 0)
            {
                this.pHardwareVersion = Version;
                retVal = true;
            }
            return retVal;
        }


        /// <summary>
        /// This property return the time on the device.
        /// </summary>
        public DateTime DeviceTime
        {
            get
            {
                GetDeviceTime();
                return PInvokes.pDeviceTime.ToDateTime();
            }
        }

        private void GetDeviceTime()
        {
            System.Runtime.InteropServices.GCHandle gch;
            gch = System.Runtime.InteropServices.GCHandle.Alloc(PInvokes.pDeviceTime, System.Runtime.InteropServices.GCHandleType.Pinned);
            try
            {
                PInvokes.GetDeviceTimeWrapper(gch.AddrOfPinnedObject());
                // The handle pins a boxed copy of the struct, so the time the driver wrote is copied
                // back from it.
                PInvokes.pDeviceTime = (SYSTEMTIME)gch.Target;
            }
            finally
            {
                gch.Free();
            }
        }

        /// <summary>
        /// This property return a UUID string for this device.
        /// </summary>
        /// <remarks>This property is typically available when the device
        /// is asynchronously reading or doing a buffered scan.</remarks>
        public String SerialNumber
        {
            get
            {
                if (pSerialNumber == null)
                {
                    //Since UUID  SerialNumber remains the same, only look it up once.
                    if (!GetSerialNumber())
                    {
                        throw new OperationFailureException("SCAN_GetSerialNumber: " + PInvokes.Resource.GetString("E_SCN_EVENTNOTSET"),
                                                            Results.E_SCN_EVENTNOTSET);
                    }
                }
                return pSerialNumber;
            }
        }

        private Boolean GetSerialNumber()
        {
            Boolean bGotUUIDSerialNumber = false;
            Results iResult = Results.E_SCN_MAX_SCANERROR;
            pSerialNumber = null;
            IntPtr ipSernu = IntPtr.Zero;
            // The UUID form is tried first. The native string is released whether or not the call
            // reported success.
            iResult = PInvokes.SCAN_GetSerialNumber(PInvokes.BarcodeHandle, out ipSernu);
            if ((iResult == Results.SUCCESS) && (ipSernu != IntPtr.Zero))
            {
                //If we get a valid ipSerNu, use this now.  Otherwise use this.pSerialNumber 
                // so that method returns this.pSerialNumber...
                pSerialNumber = PInvokes.ConvertIntPtrToStringUni(ipSernu);
                PInvokes.SCAN_DeallocateBuffer_W(ipSernu); //Save memory in client
                bGotUUIDSerialNumber = true;
            }
            else if (ipSernu != IntPtr.Zero)
            {
                PInvokes.SCAN_DeallocateBuffer_W(ipSernu); //Save memory in client
            }

            if (!bGotUUIDSerialNumber)
            {
                // Fallback: a zeroed 64-byte unmanaged buffer is handed to the driver, and its
                // contents are converted to text.
                Byte[] pBytes = new Byte[64];
                IntPtr pxBytes = IntPtr.Zero;
                pxBytes = System.Runtime.InteropServices.Marshal.AllocHGlobal(64);
                System.Runtime.InteropServices.Marshal.Copy(pBytes, 0, pxBytes, 64);
                bGotUUIDSerialNumber = false;
                Results iResult2 = PInvokes.GetSerialNumberWrapper(ref pxBytes);
                if ((int)iResult2 == 0)
                {
                    pBytes = new Byte[64];
                    System.Runtime.InteropServices.Marshal.Copy(pxBytes, pBytes, 0, 64);
                    pSerialNumber = PInvokes.ConvertBytesToString(ref pBytes);
                    bGotUUIDSerialNumber = true;
                }
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pxBytes);
            }
            return bGotUUIDSerialNumber;
        }
    }
}
