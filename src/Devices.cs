/*
 * Lazily discovers the attached scanners through the PInvokes find calls and caches them as a
 * Device array in a static field, so only the first read of SupportedDevices runs the native
 * search. Each found entry's numeric type code becomes a DEVICETYPES member: its name is built
 * from a bus group, a scanner kind and a running count, then parsed. The nine counters are static
 * shared state that grows with every mapped device, so a device's ordinal depends on the order in
 * which the search reports it.
 */
using System;
using System.Collections;
using System.Resources;

namespace Symbol
{
    namespace Barcode2
    {
		public class Devices
		{
            /// <summary>
            /// Cached result; stays null until a search yields at least one device, so a later read
            /// searches again.
            /// </summary>
            private static Device[] pSupportedDevices = null;

            internal static ResourceManager       Resource       = null;

            /// <summary>
            /// Per-kind ordinals starting at 1; each is incremented after use and never reset, so
            /// the second internal laser found becomes INTERNAL_LASER2.
            /// </summary>
            private static int IntImgCnt    = 1;
            private static int IntLaserCnt  = 1;
            private static int IntCamCnt    = 1;
            private static int SeriImgCnt   = 1;
            private static int SeriLaserCnt = 1;
            private static int SeriCamCnt   = 1;
            private static int BtImgCnt     = 1;
            private static int BtLaserCnt   = 1;
            private static int BtCamCnt     = 1;

			internal Devices()
			{}

			public static Device[] SupportedDevices
			{
				get
				{
					if( pSupportedDevices == null )
					{
						PInvokes pin      = new PInvokes( Resource );
						SCAN_FINDINFO sfi = new SCAN_FINDINFO();
                        sfi.StructInfo.dwAllocated = (uint)System.Runtime.InteropServices.Marshal.SizeOf(sfi);
						sfi.StructInfo.dwUsed      = 8 ;
						IntPtr phDiscovery         = new IntPtr(0);
						Results result;
						ArrayList al = new ArrayList();

						// FindFirst fills sfi and the discovery handle; the loop records the
						// current sfi before FindNext overwrites it, and stops at the first result
						// other than SUCCESS.
						result = pin.FindFirst( ref sfi, ref phDiscovery );
						do
						{
							al.Add( new Device( sfi.szDeviceName,sfi.szFriendlyName,getDeviceType(sfi.dwDeviceType),sfi.szPortName) );
							result = pin.FindNext( ref sfi, phDiscovery );
						}while( result == Results.SUCCESS );

						// The discovery handle is closed once the loop ends, whichever result
						// stopped it.
						pin.FindClose( phDiscovery );
												
						if (al.Count > 0)
						{
							pSupportedDevices = (Device[]) al.ToArray( typeof(Device) );
						}
					}

					return pSupportedDevices;
				}
			}

			/// <summary>
			/// The code picks both the name prefix and the counter to use; for example 0x20002 with
			/// SeriImgCnt at 1 gives SERIAL_IMAGER1 and leaves the counter at 2. Unrecognized codes
			/// map to UNKNOWN without touching any counter.
			/// </summary>
			private static DEVICETYPES getDeviceType(uint device)
			{
				DEVICETYPES deviceType;
				switch (device)
				{
					case 0x10001:
						deviceType = GetDeviceEnum("INTERNAL_LASER" + IntLaserCnt);
						IntLaserCnt++;
						break;
					case 0x10002:
						deviceType = GetDeviceEnum("INTERNAL_IMAGER" + IntImgCnt);
						IntImgCnt++;
						break;
					case 0x10004:
						deviceType = GetDeviceEnum("INTERNAL_CAMERA" + IntCamCnt);
						IntCamCnt++;
						break;
					case 0x20001:
						deviceType = GetDeviceEnum("SERIAL_LASER" + SeriLaserCnt);
						SeriLaserCnt++;
						break;
					case 0x20002:
						deviceType = GetDeviceEnum("SERIAL_IMAGER" + SeriImgCnt);
						SeriImgCnt++;
						break;
					case 0x20004:
						deviceType = GetDeviceEnum("SERIAL_CAMERA" + SeriCamCnt);
						SeriCamCnt++;
						break;
					case 0x40001:
						deviceType = GetDeviceEnum("BT_LASER" + BtLaserCnt);
						BtLaserCnt++;
						break;
					case 0x40002:
						deviceType = GetDeviceEnum("BT_IMAGER" + BtImgCnt);
						BtImgCnt++;
						break;
					case 0x40004:
						deviceType = GetDeviceEnum("BT_CAMERA" + BtCamCnt);
						BtCamCnt++;
						break;
					default:
						deviceType = GetDeviceEnum("UNKNOWN");
						break;
				}
				return deviceType;
			}

			/// <summary>
			/// Case-insensitive parse; a built name that is not a DEVICETYPES member makes
			/// Enum.Parse throw ArgumentException.
			/// </summary>
			private static DEVICETYPES GetDeviceEnum(string dev)
			{
				return (DEVICETYPES)Enum.Parse(typeof(DEVICETYPES), dev, true);
			}
		}
		
		
		/// <summary>
		/// Device contains information about the scanner.
		/// </summary>
		public class Device
		{
			private string m_sDeviceName = "";
			private string m_sFriendlyName = "";
			private string m_sPortName;
                        
			private DEVICETYPES m_DeviceType;

			public string DeviceName
			{
				get
				{
					return m_sDeviceName;
				}
			}

			public string FriendlyName
			{
				get
				{
					return m_sFriendlyName;
				}
			}

			public string PortName
			{
				get
				{
					return m_sPortName;
				}
			}

			public DEVICETYPES DeviceType
			{
				get
				{
					return m_DeviceType;
				}
			}

			internal Device( string sDeviceName, string sFriendlyName, DEVICETYPES nDeviceType, string nPortName )
			{
				m_DeviceType = nDeviceType;
				m_sDeviceName = sDeviceName;
				m_sFriendlyName = sFriendlyName;
				m_sPortName = nPortName;
			}
		}
	}
}
