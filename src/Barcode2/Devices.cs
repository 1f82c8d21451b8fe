using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Resources;

namespace Symbol.Barcode2
{
    /// <summary>
    /// This class is used to get a list of ALL supported devices on the system.
    /// </summary>
    public class Devices
    {
        /// <summary>
        /// Set by every Barcode2 constructor; the messages below read it, so it must be set before
        /// SupportedDevices is used.
        /// </summary>
        internal static ResourceManager Resource;
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public Devices()
        {
        }

        /// <summary>
        /// This method is used to retrieve the list of devices available on
        /// the system.
        /// </summary>
        public static Device[] SupportedDevices
        {
            get
            {
                bool bStopAdd = false;
                UInt16 iIndex = 0;
                // At most 32 indices are probed; the loop ends once index 32 is reached.
                Device[] lstSupportDevices = new Device[32];
                bStopAdd = false;
                iIndex = 0;
                while (!bStopAdd)
                {
                    try
                    {
                        Results iResult;
                        Byte[] cDes = new Byte[16];
                        IntPtr pxDes = IntPtr.Zero;
                        String sDes = null;
                        UInt32 dwDeviceType = 0;
                        UInt32 dwDeviceRevision = 0;
                        UInt32 dwDeviceCommunication = 0;
                        UInt32 dwDeviceInfo = 0;
                        UInt32 dwDeviceSpecificInfo = 0;
                        IntPtr ptrTemp = IntPtr.Zero;

                        //SCAN_GetDevicePath is a nasty function that must first be queried
                        //as if the system knows nothing of the device name.  Then, you're 
                        //supposed to free all of the memory that it allocates in the first call.
                        //Then, make the call again passing essentially the DeviceName that was 
                        //retrieved from the first call. 

                        //SEE SCAN_GetDevicePath presented on page 58 of Scan API 2.0 Developer's guide
                        //for C++ platforms.  The technique below mimics that for .NET CF

                        iResult = PInvokes.GetDevicePath(iIndex, out ptrTemp);
                        // Any non-zero result ends the walk by throwing; the two branches below
                        // differ only in the code reported.
                        if ((int)iResult == 0)
                        {
                            //IF/ELSE is for deallocating this memory immediately.
                            if (ptrTemp == IntPtr.Zero)
                            {
                                // An index with no path is skipped but still counted, so its slot
                                // in the returned array stays null.
                                iIndex++;
                                bStopAdd = (iIndex == 32);
                            }
                            else
                            {
                                sDes = Marshal.PtrToStringUni(ptrTemp);
                                PInvokes.SCAN_DeallocateBuffer_W(ptrTemp);

                                // Second step of the two-step query: the path string from the
                                // first call is passed back in to get the device details.
                                iResult = PInvokes.GetDevicePathEx(iIndex, sDes, out ptrTemp, out dwDeviceType,
                                                                    out dwDeviceRevision, out dwDeviceCommunication,
                                                                    out dwDeviceInfo, out dwDeviceSpecificInfo);
                                if ((int)iResult == 0)
                                {
                                    PInvokes.GetDeviceDescription((UInt32)dwDeviceType, cDes);
                                    pxDes = PInvokes.ConvertBytesToIntPtr(cDes);
                                    lstSupportDevices[iIndex] = new Device(sDes, Marshal.PtrToStringUni(pxDes), dwDeviceType, dwDeviceRevision, (COMMUNICATION_TYPES)dwDeviceCommunication);
                                    PInvokes.SCAN_DeallocateBuffer_W(ptrTemp);
                                    Marshal.FreeHGlobal(pxDes);
                                }
                                else
                                {
                                    PInvokes.SCAN_DeallocateBuffer_W(ptrTemp);
                                    throw new OperationFailureException("SCAN_GetDevicePathEx: " + Resource.GetString("E_SCN_EVENTNOTSET"),  Results.E_SCN_EVENTNOTSET);
                                }
                                iIndex++;
                                bStopAdd = (iIndex == 32);
                            }
                        }
                        else
                        {
                            bStopAdd = true;
                            //If we succeeded, we shouldn't have to care about these results,
                            //but the device had to return a value in the first place.
                            dwDeviceSpecificInfo = 0;
                            dwDeviceInfo = 0;
                            dwDeviceType = (UInt32)DEVICETYPES.UNKNOWN;
                            dwDeviceRevision = 0;
                            dwDeviceCommunication = (UInt32)Symbol.Barcode2.COMMUNICATION_TYPES.NONE;
                            // Only this one specific code is reported as E_SCN_EVENTNOTSET; any
                            // other code is reported with the last error.
                            if ((((Symbol.Barcode2.Results)(-1610612727)) != ((Symbol.Barcode2.Results)iResult)))
                            {
                                //throw whatever the library throws
                                throw new OperationFailureException("SCAN_GetDevicePath: " + PInvokes.GetLastErrorWrapper(), PInvokes.GetLastErrorWrapper());
                            }
                            else
                            {
                                throw new OperationFailureException("SCAN_GetDevicePath: " + Resource.GetString("E_SCN_EVENTNOTSET"),  Results.E_SCN_EVENTNOTSET);
                            }
                        }
                    }
                    catch (System.EntryPointNotFoundException E_Scan_EntryPointNotFound)
                    {
                        // A missing export in the native library is rethrown as the library's own
                        // exception type with E_SCN_EVENTNOTSET.
                        throw new EntryPointNotFoundException(Resource.GetString("E_SCN_EVENTNOTSET"),
                                                              Results.E_SCN_EVENTNOTSET,
                                                              E_Scan_EntryPointNotFound);
                    }
                }
                // Trimmed to the number of indices probed, null slots included.
                Device[] lstSupportedDevices2 = new Device[iIndex];
                for (int i = 0; i < iIndex; i++)
                {
                    lstSupportedDevices2[i] = lstSupportDevices[i];
                }
                return lstSupportedDevices2;
            }

        }
    }
}
