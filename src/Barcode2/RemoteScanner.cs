using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Windows.Forms;
using System.Resources;

namespace Symbol.Barcode2
{
    /// <summary>
    /// Class encapsulates all remote scanning capabilities
    /// </summary>
    public class RemoteScanner
    {
        /// <summary>
        /// Gives remote scanning access for one barcode handle. The configuration object is created
        /// on first use of Config and kept for the life of this instance, together with its cached
        /// defaults.
        /// </summary>
        internal RemoteScannerConfig pConfig;
        internal IntPtr ipBarcodeHandle;
        internal PInvokes Pinvoke;
        internal RemoteScanner(PInvokes pi)
        {
            // IntPtr is a value type, so this copies the handle. A later change to
            // pi.ipBarcodeHandle does not reach this instance, and every call from here uses the
            // copy.
            ipBarcodeHandle = pi.ipBarcodeHandle;
            Pinvoke = pi;
        }
        /// <summary>
        /// Gets property of type RemoteScannerConfig
        /// which exposes all remote scanning attributes.
        /// </summary>       
        public RemoteScannerConfig Config
        {
            get
            {
                // Created on first access and then reused. Creating it asks the scanner for its
                // supported attributes, so the first access always makes a device call. The
                // resource manager passed here is the one the attributes later use for exception
                // messages through the marshal.
                if (null == pConfig)
                    pConfig = new RemoteScannerConfig(this.ipBarcodeHandle, this.Pinvoke.Resource);
                return pConfig;
            }
        }
        /// <summary>
        /// Instructs remote scanner to do scan feedback.
        /// </summary>
        public void DoRemoteFeedback()
        {
            // Builds the feedback request from the settings in Config.RemoteFeedback. Going
            // through Config means the first call may construct the configuration and query the
            // scanner first. Settings never assigned stay zero, and the wave file stays an empty
            // string.
            FEEDBACK_PARAMS rFeedbackParameters = new FEEDBACK_PARAMS();
            rFeedbackParameters.dwBeepFrequency = this.Config.RemoteFeedback.pnBeepFrequency;
            // The enum values are passed to the native structure as their underlying numbers, with
            // no check that they are defined members.
            rFeedbackParameters.dwBeepPattern = (UInt32)this.Config.RemoteFeedback.peBeepPattern;
            rFeedbackParameters.dwBeepTime = this.Config.RemoteFeedback.pnBeepTime;
            rFeedbackParameters.dwLedPattern = (UInt32)this.Config.RemoteFeedback.peLEDPattern;
            rFeedbackParameters.dwLedTime = this.Config.RemoteFeedback.pnLEDTime;
            rFeedbackParameters.szWaveFile = this.Config.RemoteFeedback.psWaveFile;
            // Both size fields carry the full unmanaged size of the structure, so it is declared
            // fully allocated and fully used. Marshal.SizeOf on the boxed struct gives its
            // marshalled size, not its managed size.
            rFeedbackParameters.StructInfo.dwAllocated = (UInt32)Marshal.SizeOf(rFeedbackParameters);
            rFeedbackParameters.StructInfo.dwUsed = (UInt32)Marshal.SizeOf(rFeedbackParameters);

            // The structure is passed by reference together with the handle captured in the
            // constructor.
            this.Pinvoke.DoRemoteFeedback(this.ipBarcodeHandle, ref rFeedbackParameters);
        }
        /// <summary>
        /// The RemoteScannerConfig Class is to be used for remote scanner configuration.
        /// Created by the RemoteScanner Class.
        /// </summary>
        public class RemoteScannerConfig
        {
            /// <summary>
            /// Owns one object per remote scanner attribute, all sharing one RSMMarshal bound to
            /// the handle. The objects are created once in the constructor, and each property
            /// always returns the same instance, so cached default values last as long as this
            /// config.
            /// </summary>
            RSMMarshal pMarshal;
            RemoteFeedbackConfig pRemoteFeedback;
            ModelNumberClass pModelNumber;
            SerialNumberClass pSerialNumber;
            DateofManufactureClass pDateofManufacture;
            DateofServiceClass pDateofService;
            BluetoothAddressClass pBluetoothAddress;
            BluetoothAuthenticationClass pBluetoothAuthentication;
            BluetoothEncryptionClass pBluetoothEncryption;
            BluetoothPINCodeClass pBluetoothPINCode;
            ReconnectAttemptsClass pReconnectAttempts;
            BeeponReconnectAttemptClass pBeeponReconnectAttempt;
            HIDAutoReconnectClass pHIDAutoReconnect;
            BluetoothFriendlyNameClass pBluetoothFriendlyName;
            PINCodeTypeClass pPINCodeType;
            BluetoothInquiryModeClass pBluetoothInquiryMode;
            MemsEnableClass pMemsEnable;
            ProximityEnableClass pProximityEnable;
            ProximityDistanceClass pProximityDistance;
            PagingEnableClass pPagingEnable;
            PagingBeepSequenceClass pPagingBeepSequence;
            LowBatteryIndicationEnableClass pLowBatteryIndicationEnable;
            ScantriggerWakeupEnableClass pScantriggerWakeupEnable;
            BluetoothAutoReconnectClass pBluetoothAutoReconnect;
            LowBatteryIndicationCycleClass pLowBatteryIndicationCycle;
            PreferredWirelessHostClass pPreferredWirelessHost;
            PagingActivateClass pPagingActivate;
            FirmwareVersionClass pFirmwareVersion;
            DeviceClassClass pDeviceClass;
            BatteryStatusClass pBatteryStatus;
            BatteryCapacityClass pBatteryCapacity;
            BatteryIDClass pBatteryID;
            HardwareVersionClass pHardwareVersion;
            ScanlineWidthClass pScanlineWidth;
            BluetoothDisconnectClass pBluetoothDisconnect;
            BluetoothUnPairClass pBluetoothUnPair;
            GoodScansDelayClass pGoodScansDelay;
            ProximityContinuousEnableClass pProximityContinuousEnable;
            ExclusiveCode128EnableClass pExclusiveCode128Enable;
            DisableGoodDecodeLEDBeepClass pDisableGoodDecodeLEDBeep;
            ForcePairingSaveClass pForcePairingSave;
            ArrayList parrAllAttribs;
            ArrayList parSupportedAttribs;
            /// <summary>
            /// The marshal must be created before any attribute, because each attribute constructor
            /// stores it. The constructor builds every attribute and then queries support, so every
            /// attribute exists whether or not the scanner reports it.
            /// </summary>
            internal RemoteScannerConfig(IntPtr ipHandle,ResourceManager resource)
            {
                pMarshal = new RSMMarshal(ipHandle, resource);
                // The order of the Add calls below sets the order of SupportedAttribs. Every
                // attribute receives the same RSMMarshal, so they all reach the scanner through
                // one handle and one resource manager.
                parrAllAttribs = new ArrayList();
                pModelNumber = new ModelNumberClass(pMarshal);
                parrAllAttribs.Add(pModelNumber);
                pSerialNumber = new SerialNumberClass(pMarshal);
                parrAllAttribs.Add(pSerialNumber);
                pDateofManufacture = new DateofManufactureClass(pMarshal);
                parrAllAttribs.Add(pDateofManufacture);
                pDateofService = new DateofServiceClass(pMarshal);
                parrAllAttribs.Add(pDateofService);
                pBluetoothAddress = new BluetoothAddressClass(pMarshal);
                parrAllAttribs.Add(pBluetoothAddress);
                pBluetoothAuthentication = new BluetoothAuthenticationClass(pMarshal);
                parrAllAttribs.Add(pBluetoothAuthentication);
                pBluetoothEncryption = new BluetoothEncryptionClass(pMarshal);
                parrAllAttribs.Add(pBluetoothEncryption);
                pBluetoothPINCode = new BluetoothPINCodeClass(pMarshal);
                parrAllAttribs.Add(pBluetoothPINCode);
                pReconnectAttempts = new ReconnectAttemptsClass(pMarshal);
                parrAllAttribs.Add(pReconnectAttempts);
                pBeeponReconnectAttempt = new BeeponReconnectAttemptClass(pMarshal);
                parrAllAttribs.Add(pBeeponReconnectAttempt);
                pHIDAutoReconnect = new HIDAutoReconnectClass(pMarshal);
                parrAllAttribs.Add(pHIDAutoReconnect);
                pBluetoothFriendlyName = new BluetoothFriendlyNameClass(pMarshal);
                parrAllAttribs.Add(pBluetoothFriendlyName);
                pPINCodeType = new PINCodeTypeClass(pMarshal);
                parrAllAttribs.Add(pPINCodeType);
                pBluetoothInquiryMode = new BluetoothInquiryModeClass(pMarshal);
                parrAllAttribs.Add(pBluetoothInquiryMode);
                pMemsEnable = new MemsEnableClass(pMarshal);
                parrAllAttribs.Add(pMemsEnable);
                pProximityEnable = new ProximityEnableClass(pMarshal);
                parrAllAttribs.Add(pProximityEnable);
                pProximityDistance = new ProximityDistanceClass(pMarshal);
                parrAllAttribs.Add(pProximityDistance);
                pPagingEnable = new PagingEnableClass(pMarshal);
                parrAllAttribs.Add(pPagingEnable);
                pPagingBeepSequence = new PagingBeepSequenceClass(pMarshal);
                parrAllAttribs.Add(pPagingBeepSequence);
                pLowBatteryIndicationEnable = new LowBatteryIndicationEnableClass(pMarshal);
                parrAllAttribs.Add(pLowBatteryIndicationEnable);
                pScantriggerWakeupEnable = new ScantriggerWakeupEnableClass(pMarshal);
                parrAllAttribs.Add(pScantriggerWakeupEnable);
                pBluetoothAutoReconnect = new BluetoothAutoReconnectClass(pMarshal);
                parrAllAttribs.Add(pBluetoothAutoReconnect);
                pLowBatteryIndicationCycle = new LowBatteryIndicationCycleClass(pMarshal);
                parrAllAttribs.Add(pLowBatteryIndicationCycle);
                pPreferredWirelessHost = new PreferredWirelessHostClass(pMarshal);
                parrAllAttribs.Add(pPreferredWirelessHost);
                pPagingActivate = new PagingActivateClass(pMarshal);
                parrAllAttribs.Add(pPagingActivate);
                pFirmwareVersion = new FirmwareVersionClass(pMarshal);
                parrAllAttribs.Add(pFirmwareVersion);
                pDeviceClass = new DeviceClassClass(pMarshal);
                parrAllAttribs.Add(pDeviceClass);
                pBatteryStatus = new BatteryStatusClass(pMarshal);
                parrAllAttribs.Add(pBatteryStatus);
                pBatteryCapacity = new BatteryCapacityClass(pMarshal);
                parrAllAttribs.Add(pBatteryCapacity);
                pBatteryID = new BatteryIDClass(pMarshal);
                parrAllAttribs.Add(pBatteryID);
                pHardwareVersion = new HardwareVersionClass(pMarshal);
                parrAllAttribs.Add(pHardwareVersion);
                pScanlineWidth = new ScanlineWidthClass(pMarshal);
                parrAllAttribs.Add(pScanlineWidth);
                pBluetoothDisconnect = new BluetoothDisconnectClass(pMarshal);
                parrAllAttribs.Add(pBluetoothDisconnect);
                pBluetoothUnPair = new BluetoothUnPairClass(pMarshal);
                parrAllAttribs.Add(pBluetoothUnPair);
                pGoodScansDelay = new GoodScansDelayClass(pMarshal);
                parrAllAttribs.Add(pGoodScansDelay);
                pProximityContinuousEnable = new ProximityContinuousEnableClass(pMarshal);
                parrAllAttribs.Add(pProximityContinuousEnable);
                pExclusiveCode128Enable = new ExclusiveCode128EnableClass(pMarshal);
                parrAllAttribs.Add(pExclusiveCode128Enable);
                pDisableGoodDecodeLEDBeep = new DisableGoodDecodeLEDBeepClass(pMarshal);
                parrAllAttribs.Add(pDisableGoodDecodeLEDBeep);
                pForcePairingSave = new ForcePairingSaveClass(pMarshal);
                parrAllAttribs.Add(pForcePairingSave);
                // This call must stay after the last Add. Only attributes already in
                // parrAllAttribs get their IsSupported flag set and can appear in
                // SupportedAttribs. Because of this call, constructing the config always makes a
                // call to the scanner.
                GetSupportedAttributes();
            }
            /// <summary>
            /// Gets property of type RemoteFeedbackConfig
            /// which exposes all properties for configuring
            /// and executing remote scan feedback
            /// </summary>
            public RemoteFeedbackConfig RemoteFeedback
            {
                get
                {
                    // Created on first access with all times, frequencies and patterns at zero and
                    // an empty wave file. The same instance is kept afterwards, so settings
                    // persist across DoRemoteFeedback calls.
                    if (null == pRemoteFeedback)
                        pRemoteFeedback = new RemoteFeedbackConfig();

                    return pRemoteFeedback;
                }
            }
            internal void GetSupportedAttributes()
            {
                // The ArrayList constructor needs a non-null collection and throws
                // ArgumentNullException on null. Duplicate entries in the reported list do no
                // harm, because each known attribute is tested only once.
                ArrayList parrSupportedAttribs = new ArrayList(pMarshal.GetAllAttribs());
                // The list is rebuilt from scratch, so running this again replaces the supported
                // list rather than adding to it.
                parSupportedAttribs = new ArrayList();
                // Marks each known attribute as supported or not from the list the scanner
                // reports. ArrayList.Contains compares boxed values with Equals, so an entry
                // matches only when it is an ATTRIB_NUMBER with the same value; a number of any
                // other type never matches. Attributes missing from the list still exist as
                // objects and can be called, but their IsSupported is false.
                for (int nIndex = 0; nIndex < parrAllAttribs.Count; nIndex++)
                {
                    ((RSMAttrib)parrAllAttribs[nIndex]).pbIsSupported = parrSupportedAttribs.Contains(((RSMAttrib)parrAllAttribs[nIndex]).AttribNumber);
                    if (((RSMAttrib)parrAllAttribs[nIndex]).pbIsSupported)
                    {
                        parSupportedAttribs.Add((RSMAttrib)parrAllAttribs[nIndex]);
                    }
                }
            }
            /// <summary>
            /// Gets an array of type RemoteScannerConfig.RSMAttrib[] that contains
            /// array of RSM attributes supported by the RSM firmware
            /// </summary>
            public RSMAttrib[] SupportedAttribs
            {
                get
                {
                    // ToArray returns a new RSMAttrib[] on every call. Its elements are the same
                    // attribute objects this config holds, in constructor order, and it is empty
                    // when the scanner reports none.
                    return (RSMAttrib[])parSupportedAttribs.ToArray(typeof(RSMAttrib));
                }
            }
            /// <summary>
            /// Gets property of type ModelNumberClass
            /// </summary>
            public ModelNumberClass ModelNumber
            {
                get
                {
                    return pModelNumber;
                }
            }
            /// <summary>
            /// Gets property of type SerialNumberClass
            /// </summary>
            public SerialNumberClass SerialNumber
            {
                get
                {
                    return pSerialNumber;
                }
            }
            /// <summary>
            /// Gets property of type DateofManufactureClass
            /// </summary>
            public DateofManufactureClass DateofManufacture
            {
                get
                {
                    return pDateofManufacture;
                }
            }
            /// <summary>
            /// Gets property of type DateofServiceClass
            /// </summary>
            public DateofServiceClass DateofService
            {
                get
                {
                    return pDateofService;
                }
            }
            /// <summary>
            /// Gets property of type BluetoothAddressClass
            /// </summary>
            public BluetoothAddressClass BluetoothAddress
            {
                get
                {
                    return pBluetoothAddress;
                }
            }
            /// <summary>
            /// Gets property of type BluetoothAuthenticationClass
            /// </summary>
            public BluetoothAuthenticationClass BluetoothAuthentication
            {
                get
                {
                    return pBluetoothAuthentication;
                }
            }
            /// <summary>
            /// Gets property of type BluetoothEncryptionClass
            /// </summary>
            public BluetoothEncryptionClass BluetoothEncryption
            {
                get
                {
                    return pBluetoothEncryption;
                }
            }
            /// <summary>
            /// Gets property of type BluetoothPINCodeClass
            /// </summary>
            public BluetoothPINCodeClass BluetoothPINCode
            {
                get
                {
                    return pBluetoothPINCode;
                }
            }
            /// <summary>
            /// Gets property of type ReconnectAttemptsClass
            /// </summary>
            public ReconnectAttemptsClass ReconnectAttempts
            {
                get
                {
                    return pReconnectAttempts;
                }
            }
            /// <summary>
            /// Gets property of type BeeponReconnectAttemptClass
            /// </summary>
            public BeeponReconnectAttemptClass BeeponReconnectAttempt
            {
                get
                {
                    return pBeeponReconnectAttempt;
                }
            }
            /// <summary>
            /// Gets property of type HIDAutoReconnectClass
            /// </summary>
            public HIDAutoReconnectClass HIDAutoReconnect
            {
                get
                {
                    return pHIDAutoReconnect;
                }
            }
            /// <summary>
            /// Gets property of type BluetoothFriendlyNameClass
            /// </summary>
            public BluetoothFriendlyNameClass BluetoothFriendlyName
            {
                get
                {
                    return pBluetoothFriendlyName;
                }
            }
            /// <summary>
            /// Gets property of type PINCodeTypeClass
            /// </summary>
            public PINCodeTypeClass PINCodeType
            {
                get
                {
                    return pPINCodeType;
                }
            }
            /// <summary>
            /// Gets property of type BluetoothInquiryModeClass
            /// </summary>
            public BluetoothInquiryModeClass BluetoothInquiryMode
            {
                get
                {
                    return pBluetoothInquiryMode;
                }
            }
            /// <summary>
            /// Gets property of type MemsEnableClass
            /// </summary>
            public MemsEnableClass MemsEnable
            {
                get
                {
                    return pMemsEnable;
                }
            }
            /// <summary>
            /// Gets property of type ProximityEnableClass
            /// </summary>
            public ProximityEnableClass ProximityEnable
            {
                get
                {
                    return pProximityEnable;
                }
            }
            /// <summary>
            /// Gets property of type ProximityDistanceClass
            /// </summary>
            public ProximityDistanceClass ProximityDistance
            {
                get
                {
                    return pProximityDistance;
                }
            }
            /// <summary>
            /// Gets property of type PagingEnableClass
            /// </summary>
            public PagingEnableClass PagingEnable
            {
                get
                {
                    return pPagingEnable;
                }
            }
            /// <summary>
            /// Gets property of type PagingBeepSequenceClass
            /// </summary>
            public PagingBeepSequenceClass PagingBeepSequence
            {
                get
                {
                    return pPagingBeepSequence;
                }
            }
            /// <summary>
            /// Gets property of type LowBatteryIndicationEnableClass
            /// </summary>
            public LowBatteryIndicationEnableClass LowBatteryIndicationEnable
            {
                get
                {
                    return pLowBatteryIndicationEnable;
                }
            }
            /// <summary>
            /// Gets property of type ScantriggerWakeupEnableClass
            /// </summary>
            public ScantriggerWakeupEnableClass ScantriggerWakeupEnable
            {
                get
                {
                    return pScantriggerWakeupEnable;
                }
            }
            /// <summary>
            /// Gets property of type BluetoothAutoReconnectClass
            /// </summary>
            public BluetoothAutoReconnectClass BluetoothAutoReconnect
            {
                get
                {
                    return pBluetoothAutoReconnect;
                }
            }
            /// <summary>
            /// Gets property of type LowBatteryIndicationCycleClass
            /// </summary>
            public LowBatteryIndicationCycleClass LowBatteryIndicationCycle
            {
                get
                {
                    return pLowBatteryIndicationCycle;
                }
            }
            /// <summary>
            /// Gets property of type PreferredWirelessHostClass
            /// </summary>
            public PreferredWirelessHostClass PreferredWirelessHost
            {
                get
                {
                    return pPreferredWirelessHost;
                }
            }
            /// <summary>
            /// Gets property of type PagingActivateClass
            /// </summary>
            public PagingActivateClass PagingActivate
            {
                get
                {
                    return pPagingActivate;
                }
            }
            /// <summary>
            /// Gets property of type FirmwareVersionClass
            /// </summary>
            public FirmwareVersionClass FirmwareVersion
            {
                get
                {
                    return pFirmwareVersion;
                }
            }
            /// <summary>
            /// Gets property of type DeviceClassClass
            /// </summary>
            public DeviceClassClass DeviceClass
            {
                get
                {
                    return pDeviceClass;
                }
            }
            /// <summary>
            /// Gets property of type BatteryStatusClass
            /// </summary>
            public BatteryStatusClass BatteryStatus
            {
                get
                {
                    return pBatteryStatus;
                }
            }
            /// <summary>
            /// Gets property of type BatteryCapacityClass
            /// </summary>
            public BatteryCapacityClass BatteryCapacity
            {
                get
                {
                    return pBatteryCapacity;
                }
            }
            /// <summary>
            /// Gets property of type BatteryIDClass
            /// </summary>
            public BatteryIDClass BatteryID
            {
                get
                {
                    return pBatteryID;
                }
            }
            /// <summary>
            /// Gets property of type HardwareVersionClass
            /// </summary>
            public HardwareVersionClass HardwareVersion
            {
                get
                {
                    return pHardwareVersion;
                }
            }
            /// <summary>
            /// Gets property of type ScanlineWidthClass
            /// </summary>
            public ScanlineWidthClass ScanlineWidth
            {
                get
                {
                    return pScanlineWidth;
                }
            }
            /// <summary>
            /// Gets property of type BluetoothDisconnectClass
            /// </summary>
            public BluetoothDisconnectClass BluetoothDisconnect
            {
                get
                {
                    return pBluetoothDisconnect;
                }
            }
            /// <summary>
            /// Gets property of type BluetoothUnPairClass
            /// </summary>
            public BluetoothUnPairClass BluetoothUnPair
            {
                get
                {
                    return pBluetoothUnPair;
                }
            }
            /// <summary>
            /// Gets property of type GoodScansDelayClass
            /// </summary>
            public GoodScansDelayClass GoodScansDelay
            {
                get
                {
                    return pGoodScansDelay;
                }
            }
            /// <summary>
            /// Gets property of type ProximityContinuousEnableClass
            /// </summary>
            public ProximityContinuousEnableClass ProximityContinuousEnable
            {
                get
                {
                    return pProximityContinuousEnable;
                }
            }
            /// <summary>
            /// Gets property of type ExclusiveCode128EnableClass
            /// </summary>
            public ExclusiveCode128EnableClass ExclusiveCode128Enable
            {
                get
                {
                    return pExclusiveCode128Enable;
                }
            }
            /// <summary>
            /// Gets property of type DisableGoodDecodeLEDBeepClass
            /// </summary>
            public DisableGoodDecodeLEDBeepClass DisableGoodDecodeLEDBeep
            {
                get
                {
                    return pDisableGoodDecodeLEDBeep;
                }
            }
            /// <summary>
            /// Gets property of type ForcePairingSaveClass
            /// </summary>
            public ForcePairingSaveClass ForcePairingSave
            {
                get
                {
                    return pForcePairingSave;
                }
            }            
            /// <summary>
            /// Remote scanning attribute container. It is generic class for a remote scanning attribute.
            /// To be derived appropriately by its subtypes for different types of IN and/or OUT parameters.
            /// Typically contains the current value for the attribute, Factory default value
            /// and custom default value.Gets/Sets it as appropriate.Uses RSMMarshal class to send the values
            /// RSM(remote scanner Firmware).     
            /// </summary>
            public class RSMAttrib
            {
                /// <summary>
                /// Base class for every attribute. It keeps one raw byte buffer per value kind:
                /// current, factory default and custom default. Derived classes set pAttribType,
                /// pAttribNumber and pMarshal in their constructors and convert the buffers to
                /// their own public types. pbIsSupported is set only by GetSupportedAttributes.
                /// </summary>
                internal bool pbIsSupported;
                internal ATTRIB_NUMBER pAttribNumber;
                internal ATTRIB_TYPE pAttribType;
                internal byte[] pValueCurrent;
                internal byte[] pValueFactoryDefault;
                internal byte[] pValueCustomDefault;                
                internal RSMMarshal pMarshal;
                internal ATTRIB_TYPE pAttribSubType;
                internal RSMAttrib()
                {                   
                   // UNTYPED here means the subtype has not been learned yet. The first read
                   // through GetRSMAttributeValue replaces it with the subtype the marshal
                   // reports.
                   this.pAttribSubType = ATTRIB_TYPE.UNTYPED;
                }
                /// <summary>
                /// Gets property of type bool to know if
                /// the attribute is supported by RSM Firmware
                /// </summary>
                public bool IsSupported
                {
                    get
                    {
                        // Reflects the list the scanner reported when the config was built. It is
                        // not refreshed on later reads or writes.
                        return pbIsSupported;
                    }
                }
                /// <summary>
                /// Gets property of type ATTRIB_NUMBER
                /// corresponding to Attributenumber of the attribute
                /// </summary>
                public ATTRIB_NUMBER AttribNumber
                {
                    get
                    {
                        return pAttribNumber;
                    }
                }
                /// <summary>
                /// Gets property of type ATTRIB_TYPE corresponding to
                /// the value type of the Attribute supported by remote scanner attributes manager.
                /// This is not the ATTRIB_SUBTYPE.It is the type for raw IN/OUT values for the attribute.
                /// For treating it as OUT this value shuld be passed to the structure as INOUT.
                /// SetAttrib -INOUT,BYTE/USHORT/ARRAY are allowed
                /// GetAttrib -BYTE/USHORT/ARRAY are meaningfull
                /// CheckAttrib -Not supported by firmware                  
                /// </summary>
                public ATTRIB_TYPE AttribType
                {
                    get
                    {
                        return pAttribType;
                    }
                }
                /// <summary>
                /// Reads one of the three value kinds from the scanner, keeps the raw bytes in the
                /// matching buffer and returns them decoded. Every call goes to the scanner;
                /// caching of the defaults is done in the attribute classes. Any value kind other
                /// than CURRENT and CUSTOM_DEFAULT is stored as the factory default.
                /// </summary>
                internal object GetRSMAttributeValue(ATTRIB_VALUE_TYPE eATTRIBValueType)
                {
                    if (eATTRIBValueType == ATTRIB_VALUE_TYPE.CURRENT)
                        pValueCurrent = pMarshal.GetAttrib(pAttribNumber, eATTRIBValueType);
                    else if (eATTRIBValueType == ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT)
                        pValueCustomDefault = pMarshal.GetAttrib(pAttribNumber, eATTRIBValueType);
                    else
                        pValueFactoryDefault = pMarshal.GetAttrib(pAttribNumber, eATTRIBValueType);

                    // m_ArraySubType belongs to the one marshal shared by every attribute of this
                    // config. It is copied right after this attribute's own GetAttrib call, before
                    // a read through another attribute can replace it, so the subtype stays tied
                    // to this attribute's latest read.
                    this.pAttribSubType = this.pMarshal.m_ArraySubType;
                    return ConvertByteArrToType(eATTRIBValueType);
                }
                /// <summary>
                /// Encodes first and then sends pValueCurrent, so the buffer holds exactly the
                /// bytes being written. pValueCurrent already holds the new bytes when SetAttrib
                /// runs, whether or not that call returns normally. Only the current value is ever
                /// written; the defaults are read-only from this side.
                /// </summary>
                internal void SetRSMAttributeValue(object AttribValue)
                {
                    ConvertTypeToByteArr(AttribValue);
                    pMarshal.SetAttrib(pAttribNumber, pValueCurrent);
                }
                /// <summary>
                /// Decodes the stored raw buffer for the requested value kind according to
                /// pAttribType. In every case a value kind other than CURRENT and FACTORY_DEFAULT
                /// falls through to the custom default buffer, which matches how
                /// GetRSMAttributeValue stores them.
                /// </summary>
                internal object ConvertByteArrToType(ATTRIB_VALUE_TYPE attribValueType)
                {
                    switch (pAttribType)
                    {
                        case ATTRIB_TYPE.UNTYPED:
                            {
                                // Returns the stored array itself, not a copy, so a caller that
                                // changes it also changes the buffer this attribute holds.
                                if (attribValueType == ATTRIB_VALUE_TYPE.CURRENT)
                                    return pValueCurrent;
                                if (attribValueType == ATTRIB_VALUE_TYPE.FACTORY_DEFAULT)
                                    return pValueFactoryDefault;
                                return pValueCustomDefault;
                            }
                        case ATTRIB_TYPE.BYTE:
                        case ATTRIB_TYPE.ACTION:
                            {
                                // Only the first byte is used; an empty buffer throws
                                // IndexOutOfRangeException. ACTION shares this decoding with BYTE.
                                if (attribValueType == ATTRIB_VALUE_TYPE.CURRENT)
                                    return pValueCurrent[0];
                                if (attribValueType == ATTRIB_VALUE_TYPE.FACTORY_DEFAULT)
                                    return pValueFactoryDefault[0];
                                return pValueCustomDefault[0];
                            }
                        case ATTRIB_TYPE.STRING:
                            {
                                // The whole buffer is decoded as UTF-16 little-endian. The
                                // attribute classes trim trailing white-space from the result
                                // afterwards.
                                if (attribValueType == ATTRIB_VALUE_TYPE.CURRENT)
                                    return Encoding.Unicode.GetString(pValueCurrent, 0, pValueCurrent.Length);
                                if (attribValueType == ATTRIB_VALUE_TYPE.FACTORY_DEFAULT)
                                    return Encoding.Unicode.GetString(pValueFactoryDefault, 0, pValueFactoryDefault.Length);
                                return Encoding.Unicode.GetString(pValueCustomDefault, 0, pValueCustomDefault.Length);
                            }
                        case ATTRIB_TYPE.CHAR:
                            {
                                if (attribValueType == ATTRIB_VALUE_TYPE.CURRENT)
                                    return Convert.ToChar((object)pValueCurrent);
                                if (attribValueType == ATTRIB_VALUE_TYPE.FACTORY_DEFAULT)
                                    return Convert.ToChar((object)pValueFactoryDefault);
                                return Convert.ToChar((object)pValueCustomDefault);
                            }
                        case ATTRIB_TYPE.FLAG:
                            {
                                // Any non-zero byte reads as true and zero reads as false; only
                                // the first byte counts.
                                if (attribValueType == ATTRIB_VALUE_TYPE.CURRENT)
                                    return Convert.ToBoolean(pValueCurrent[0]);
                                if (attribValueType == ATTRIB_VALUE_TYPE.FACTORY_DEFAULT)
                                    return Convert.ToBoolean(pValueFactoryDefault[0]);
                                return Convert.ToBoolean(pValueCustomDefault[0]);
                            }
                        case ATTRIB_TYPE.USHORT:
                            {
                                // USHORT buffers are read low byte first. Element 1 is formatted
                                // as the two high hex digits and element 0 as the two low ones,
                                // then the text is parsed in base 16, so { 0x2C, 0x01 } gives
                                // "012C", which is 300. The buffer needs at least two bytes; a
                                // shorter one throws IndexOutOfRangeException, and bytes after the
                                // second are ignored. The result is a boxed UInt16, which the
                                // USHORT attribute classes unbox directly.
                                if (attribValueType == ATTRIB_VALUE_TYPE.CURRENT)
                                    return Convert.ToUInt16(pValueCurrent[1].ToString("X2") + pValueCurrent[0].ToString("X2"), 16);
                                else if (attribValueType == ATTRIB_VALUE_TYPE.FACTORY_DEFAULT)
                                    return Convert.ToUInt16(pValueFactoryDefault[1].ToString("X2") + pValueFactoryDefault[0].ToString("X2"), 16);
                                else
                                    return Convert.ToUInt16(pValueCustomDefault[1].ToString("X2") + pValueCustomDefault[0].ToString("X2"), 16);
                            }
                        // ARRAY, and any type without its own case, returns the raw stored array
                        // as UNTYPED does. That array is the buffer itself, not a copy.
                        default:
                            {
                                if (attribValueType == ATTRIB_VALUE_TYPE.CURRENT)
                                    return pValueCurrent;
                                if (attribValueType == ATTRIB_VALUE_TYPE.FACTORY_DEFAULT)
                                    return pValueFactoryDefault;
                                return pValueCustomDefault;
                            }
                    }
                }
                /// <summary>
                /// Encodes a value into pValueCurrent according to pAttribType, ready for
                /// SetRSMAttributeValue to send. Every case unboxes or casts rather than converts,
                /// so the boxed value must match the attribute type exactly. Types without a case
                /// here, CHAR among them, leave pValueCurrent as it was before the call.
                /// </summary>
                internal void ConvertTypeToByteArr(object AttribValue)
                {
                    switch (pAttribType)
                    {
                        case ATTRIB_TYPE.UNTYPED:
                        case ATTRIB_TYPE.ARRAY:
                            {
                                // Clone copies the caller's array, so later changes to it do not
                                // alter the bytes held in pValueCurrent. The value must be a
                                // byte[]: any other type throws InvalidCastException, and null
                                // throws NullReferenceException.
                                pValueCurrent = (byte[])((byte[])AttribValue).Clone();
                                break;
                            }
                        case ATTRIB_TYPE.BYTE:
                        case ATTRIB_TYPE.ACTION:
                            {
                                // Unboxing needs a boxed byte; a boxed int throws
                                // InvalidCastException. ACTION attributes are written exactly like
                                // BYTE ones, as a single byte.
                                pValueCurrent = new byte[1] { (byte)AttribValue };
                                break;
                            }
                        case ATTRIB_TYPE.STRING:
                            {
                                // Strings go to the scanner as UTF-16 little-endian, two bytes per
                                // character, which matches the decoding in ConvertByteArrToType.
                                // "AB" becomes { 0x41, 0x00, 0x42, 0x00 }. A null string throws
                                // ArgumentNullException before anything is sent.
                                pValueCurrent = Encoding.Unicode.GetBytes((string)AttribValue);
                                break;
                            }
                        case ATTRIB_TYPE.FLAG:
                            {
                                // True is sent as 1 and false as 0, always as a one-byte buffer.
                                pValueCurrent = new byte[1] { Convert.ToByte((bool)AttribValue) };
                                break;
                            }
                        case ATTRIB_TYPE.USHORT:
                            {
                                String strTemp;
                                // Unboxing to ushort needs a boxed ushort exactly; a boxed int
                                // throws InvalidCastException. This is why ReconnectAttempts casts
                                // to ushort before calling SetRSMAttributeValue.
                                if ((ushort)AttribValue <= 255)
                                {
                                    // Values from 0 to 255 fit in the low byte, so the buffer is
                                    // that byte followed by a zero high byte; 200 becomes { 0xC8,
                                    // 0x00 }. Both branches always produce exactly two bytes, low
                                    // byte first, the same order ConvertByteArrToType reads back.
                                    pValueCurrent = new byte[2] { Convert.ToByte((UInt16)(AttribValue)), (byte)0x00 };
                                    break;
                                }
                                else
                                {
                                    // "X2" only sets a minimum width, so any value above 255
                                    // formats to three or four hex digits and never fewer. The
                                    // Substring arithmetic on the next line depends on that.
                                    strTemp = ((UInt16)AttribValue).ToString("X2");
                                    // Splits the hex text into bytes with the low byte first: the
                                    // last two hex digits become element 0 and the leading digits
                                    // become element 1. For 300 the text is "12C", which gives {
                                    // 0x2C, 0x01 }. For 0x1234 the text is "1234", which gives {
                                    // 0x34, 0x12 }. Length / 2 takes one leading digit from
                                    // three-digit text and two from four-digit text, so in both
                                    // cases element 1 receives exactly the high byte.
                                    pValueCurrent = new byte[2] { Byte.Parse(strTemp.Substring(strTemp.Length - 2, 2), NumberStyles.HexNumber),  
                                            Byte.Parse(strTemp.Substring(0, strTemp.Length / 2), NumberStyles.HexNumber)};
                                    break;
                                }

                            }
                    }
                }
            }
            /// <summary>
            /// Model number of the remote scanner.
            /// </summary>
            public class ModelNumberClass : RSMAttrib
            {
                /// <summary>
                /// STRING attribute that is read-only here. For the two defaults, an empty string
                /// stands for "not read yet". The current value is read from the scanner on every
                /// access.
                /// </summary>
                internal string psValueCurrent = string.Empty;
                internal string psValueFactoryDefault = string.Empty;
                internal string psValueCustomDefault = string.Empty;
                internal ModelNumberClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.STRING;
                    this.pAttribNumber = ATTRIB_NUMBER.MODEL_NUMBER;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Model number of the remote scanner.
                /// </summary>
                public string CurrentValue
                {
                    get
                    {
                        // Always read from the scanner. TrimEnd(null) strips trailing white-space
                        // characters from the decoded UTF-16 text.
                        psValueCurrent = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        psValueCurrent = psValueCurrent.TrimEnd(null);
                        return psValueCurrent;
                    }
                }
                /// <summary>
                /// Model number of the remote scanner.
                /// </summary>
                public string FactoryDefaultValue
                {
                    get
                    {
                        // An empty string means "not read yet", so a default that is empty after
                        // trimming is fetched again on every access. Once a non-empty value has
                        // been read, it is kept for the life of this object.
                        if (string.Empty == psValueFactoryDefault || psValueFactoryDefault == null)
                        {
                            psValueFactoryDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            psValueFactoryDefault = psValueFactoryDefault.TrimEnd(null);
                        }
                        return psValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Model number of the remote scanner.
                /// </summary>
                public string CustomDefaultValue
                {
                    get
                    {
                        // Same caching as the factory default. A write elsewhere to this attribute
                        // does not refresh the cached text.
                        if (string.Empty == psValueCustomDefault || psValueCustomDefault == null)
                        {
                            psValueCustomDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            psValueCustomDefault = psValueCustomDefault.TrimEnd(null);
                        }
                        return psValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Serial number of the remote scanner.
            /// </summary>
            public class SerialNumberClass : RSMAttrib
            {
                /// <summary>
                /// STRING attribute that is read-only here, with the same read, trim and caching
                /// rules as ModelNumberClass.
                /// </summary>
                internal string psValueCurrent = string.Empty;
                internal string psValueFactoryDefault = string.Empty;
                internal string psValueCustomDefault = string.Empty;
                internal SerialNumberClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.STRING;
                    this.pAttribNumber = ATTRIB_NUMBER.SERIAL_NUMBER;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Serial number of the remote scanner.
                /// </summary>
                public string CurrentValue
                {
                    get
                    {
                        // Always a fresh read from the scanner, trimmed of trailing white-space.
                        psValueCurrent = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        psValueCurrent = psValueCurrent.TrimEnd(null);
                        return psValueCurrent;
                    }
                }
                /// <summary>
                /// Serial number of the remote scanner.
                /// </summary>
                public string FactoryDefaultValue
                {
                    get
                    {
                        // Fetched until it reads as non-empty, and cached from then on.
                        if (string.Empty == psValueFactoryDefault || psValueFactoryDefault == null)
                        {
                            psValueFactoryDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            psValueFactoryDefault = psValueFactoryDefault.TrimEnd(null);
                        }
                        return psValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Serial number of the remote scanner.
                /// </summary>
                public string CustomDefaultValue
                {
                    get
                    {
                        if (string.Empty == psValueCustomDefault || psValueCustomDefault == null)
                        {
                            psValueCustomDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            psValueCustomDefault = psValueCustomDefault.TrimEnd(null);
                        }
                        return psValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Property will enable/disable decode LED/Beep in all modes.
            /// When disabled, 1 short beep on CSU will be sent on good decode.
            /// </summary>
            public class DisableGoodDecodeLEDBeepClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written as one byte, where non-zero reads as
                /// true. Each Read flag starts true and is cleared after the first fetch, so each
                /// default is fetched once per instance, including a false result, unlike the
                /// string attributes.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal DisableGoodDecodeLEDBeepClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.DISABLE_GOOD_DECODE_LED_BEEP;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Property will enable/disable decode LED/Beep in all modes.
                /// When disabled, 1 short beep on CSU will be sent on good decode.
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        // Always a fresh read. The unboxing cast relies on the FLAG decoding
                        // returning a bool.
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        // Sent as 1 or 0. pbValueCurrent is assigned only after the write returns,
                        // so a throwing write leaves it unchanged. The getter re-reads instead of
                        // using this field.
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// Property will enable/disable decode LED/Beep in all modes.
                /// When disabled, 1 short beep on CSU will be sent on good decode.
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        // Fetched on first access only. Later writes to CurrentValue do not
                        // refresh the cached default.
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Property will enable/disable decode LED/Beep in all modes.
                /// When disabled, 1 short beep on CSU will be sent on good decode.
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        // Fetched on first access only and never refreshed, including after
                        // writes.
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Property will enable/disable continuous proximity distance reporting
            /// </summary>
            public class ProximityContinuousEnableClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written. The current value is always read from
                /// the scanner, and each default is fetched once and then cached.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal ProximityContinuousEnableClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.PROXIMITY_CONTINUOUS_EN;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Property will enable/disable continuous proximity distance reporting
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        // A fresh read on every access, decoded from the first byte.
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        // Sends 1 for true and 0 for false. The field is updated only after the
                        // write returns.
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// Property will enable/disable continuous proximity distance reporting
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        // Fetched once; the Read flag, not the value, marks it as already read.
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Property will enable/disable continuous proximity distance reporting
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        // Fetched once and kept for the life of this object.
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Enable/disable exclusive Code128 (Code128 labels only in hard trigger mode).
            /// In Sto Mode, all other labels other tan Code128 will be removed FIFO.
            /// This will provision for, concatenation of Code128 labels. 
            /// </summary>
            public class ExclusiveCode128EnableClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written, following the same one-byte encoding
                /// and default caching as the other flag attributes.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal ExclusiveCode128EnableClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.EXCLUSIVE_CODE128_EN;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Enable/disable exclusive Code128 (Code128 labels only in hard trigger mode).
                /// In Sto Mode, all other labels other tan Code128 will be removed FIFO.
                /// This will provision for, concatenation of Code128 labels. 
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// Enable/disable exclusive Code128 (Code128 labels only in hard trigger mode).
                /// In Sto Mode, all other labels other tan Code128 will be removed FIFO.
                /// This will provision for, concatenation of Code128 labels. 
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        // Cached after the first fetch, so the scanner is asked only once per
                        // instance.
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Enable/disable exclusive Code128 (Code128 labels only in hard trigger mode).
                /// In Sto Mode, all other labels other tan Code128 will be removed FIFO.
                /// This will provision for, concatenation of Code128 labels. 
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Good Scans Delay.Applies only to autodiscrimination and autodiscrimination and multiple symbols mode.(x10ms)
            /// only available for hard trigger and MSI hard trigger. Cannot be used with STO mode.
            /// </summary>
            public class GoodScansDelayClass : RSMAttrib
            {
                /// <summary>
                /// BYTE attribute that is read and written. The value is the first byte of the
                /// buffer, 0 to 255, and is sent as a single byte.
                /// </summary>
                internal Byte m_nValueCurrent;
                internal Byte m_nValueFactoryDefault;
                internal Byte m_nValueCustomDefault;
                bool pbValueFactoryRead = true;
                bool pbValueCustomRead = true;
                internal GoodScansDelayClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.BYTE;
                    this.pAttribNumber = ATTRIB_NUMBER.GOOD_SCANS_DELAY;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Good Scans Delay.Applies only to autodiscrimination and autodiscrimination and multiple symbols mode.(x10ms)
                /// only available for hard trigger and MSI hard trigger. Cannot be used with STO mode.
                /// </summary>
                public Byte CurrentValue
                {
                    get
                    {
                        // Always a fresh read. The unboxing cast relies on the BYTE decoding
                        // returning a boxed byte.
                        m_nValueCurrent = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return m_nValueCurrent;
                    }
                    set
                    {
                        // Any byte from 0 to 255 is sent as given. Unlike ReconnectAttempts, this
                        // side performs no range check.
                        SetRSMAttributeValue(value);
                        m_nValueCurrent = value;
                    }
                }
                /// <summary>
                /// Good Scans Delay.Applies only to autodiscrimination and autodiscrimination and multiple symbols mode.(x10ms)
                /// only available for hard trigger and MSI hard trigger. Cannot be used with STO mode.
                /// </summary>
                public Byte FactoryDefaultValue
                {
                    get
                    {
                        // Fetched on first access and cached. Later writes do not refresh it.
                        if (pbValueFactoryRead)
                        {
                            m_nValueFactoryDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }
                        return m_nValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Good Scans Delay.Applies only to autodiscrimination and autodiscrimination and multiple symbols mode.(x10ms)
                /// only available for hard trigger and MSI hard trigger. Cannot be used with STO mode.
                /// </summary>
                public Byte CustomDefaultValue
                {
                    get
                    {
                        // Fetched on first access and cached for the life of this object.
                        if (pbValueCustomRead)
                        {
                            m_nValueCustomDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }
                        return m_nValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Program the scanner to work on param. The scanner must be Unpaired from the
            /// host before it can start advertising with the new friendly name.
            /// </summary>
            public class BluetoothUnPairClass : RSMAttrib
            {
                /// <summary>
                /// ACTION attribute that is write-only. Assigning CurrentValue sends one byte, and
                /// pnValueCurrent only records the last byte sent. There is no getter, so that byte
                /// is never read back.
                /// </summary>
                internal byte pnValueCurrent;
                internal BluetoothUnPairClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.ACTION;
                    this.pAttribNumber = ATTRIB_NUMBER.BT_UNPAIR;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Program the scanner to work on param. The scanner must be Unpaired from the
                /// host before it can start advertising with the new friendly name.
                /// </summary>
                public byte CurrentValue
                {
                    set
                    {
                        // Every assignment sends the byte again, even when it equals the previous
                        // one.
                        SetRSMAttributeValue(value);
                        pnValueCurrent = value;
                    }
                }
            }
            /// <summary>
            /// Property returns/sets non-Volatile scanline (for Diode only).
            /// Requires reboot
            /// </summary>
            public class ScanlineWidthClass : RSMAttrib
            {
                /// <summary>
                /// BYTE attribute that is read and written, as a single byte. The defaults are
                /// fetched once per instance.
                /// </summary>
                internal byte m_nValueCurrent;
                internal byte m_nValueFactoryDefault;
                internal byte m_nValueCustomDefault;
                bool pbValueFactoryRead = true;
                bool pbValueCustomRead = true;
                internal ScanlineWidthClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.BYTE;
                    this.pAttribNumber = ATTRIB_NUMBER.SCANLINE_WIDTH;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Property returns/sets non-Volatile scanline (for Diode only).
                /// Requires reboot
                /// </summary>
                public byte CurrentValue
                {
                    get
                    {
                        m_nValueCurrent = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return m_nValueCurrent;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        m_nValueCurrent = value;
                    }
                }
                /// <summary>
                /// Property returns/sets non-Volatile scanline (for Diode only).
                /// Requires reboot
                /// </summary>
                public byte FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            m_nValueFactoryDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }
                        return m_nValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Property returns/sets non-Volatile scanline (for Diode only).
                /// Requires reboot
                /// </summary>
                public byte CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            m_nValueCustomDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }
                        return m_nValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Performs a disconnection from the Bluetooth host.
            /// </summary>
            public class BluetoothDisconnectClass : RSMAttrib
            {
                /// <summary>
                /// ACTION attribute that is write-only, like BluetoothUnPairClass. Each assignment
                /// sends one byte.
                /// </summary>
                internal byte pnValueCurrent;
                internal BluetoothDisconnectClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.ACTION;
                    this.pAttribNumber = ATTRIB_NUMBER.BT_DISCONNECT;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Performs a disconnection from the Bluetooth host.
                /// </summary>
                public byte CurrentValue
                {
                    set
                    {
                        // The byte is sent on every assignment. The field only records what was
                        // last sent.
                        SetRSMAttributeValue(value);
                        pnValueCurrent = value;
                    }
                }
            }
            /// <summary>
            /// Hardware revision.
            /// </summary>
            public class HardwareVersionClass : RSMAttrib
            {
                /// <summary>
                /// BYTE attribute that is read-only here. The current value is read on every
                /// access, and the defaults once.
                /// </summary>
                internal byte m_nValueCurrent;
                internal byte m_nValueFactoryDefault;
                internal byte m_nValueCustomDefault;
                bool pbValueFactoryRead = true;
                bool pbValueCustomRead = true;
                internal HardwareVersionClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.BYTE;
                    this.pAttribNumber = ATTRIB_NUMBER.HARDWARE_VERSION;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Hardware revision.
                /// </summary>
                public byte CurrentValue
                {
                    get
                    {
                        // Always a fresh read of the first byte of the buffer.
                        m_nValueCurrent = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return m_nValueCurrent;
                    }
                }
                /// <summary>
                /// Hardware revision.
                /// </summary>
                public byte FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            m_nValueFactoryDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }
                        return m_nValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Hardware revision.
                /// </summary>
                public byte CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            m_nValueCustomDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }
                        return m_nValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Actual status of the battery. Danger value is: LOW=0x80 and CRITICAL=0x90.
            /// The percent value is a combination of the voltage and the capacity (mAh);
            /// Indicator function of battery_id and battery_capacity.
            /// </summary>
            public class BatteryStatusClass : RSMAttrib
            {
                /// <summary>
                /// BYTE attribute that is read-only here. The current value is re-read on every
                /// access, so it follows the battery. The raw byte is returned as is; the LOW and
                /// CRITICAL values in the summary are not tested on this side.
                /// </summary>
                internal byte pnValueCurrent;
                internal byte pnValueFactoryDefault;
                internal byte pnValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal BatteryStatusClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.BYTE;
                    this.pAttribNumber = ATTRIB_NUMBER.BATTERY_STATUS;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Actual status of the battery. Danger value is: LOW=0x80 and CRITICAL=0x90.
                /// The percent value is a combination of the voltage and the capacity (mAh);
                /// Indicator function of battery_id and battery_capacity.
                /// </summary>
                public byte CurrentValue
                {
                    get
                    {
                        // A fresh read each time. The raw byte is returned without interpretation.
                        pnValueCurrent = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pnValueCurrent; ;
                    }
                }
                /// <summary>
                /// Actual status of the battery. Danger value is: LOW=0x80 and CRITICAL=0x90.
                /// The percent value is a combination of the voltage and the capacity (mAh);
                /// Indicator function of battery_id and battery_capacity.
                /// </summary>
                public byte FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pnValueFactoryDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pnValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Actual status of the battery. Danger value is: LOW=0x80 and CRITICAL=0x90.
                /// The percent value is a combination of the voltage and the capacity (mAh);
                /// Indicator function of battery_id and battery_capacity.
                /// </summary>
                public byte CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pnValueCustomDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pnValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// The capacity of the battery in mAh. This attribute will only work if the
            /// battery_id is set to 1. For an accurate measure, spec on the basic usage.
            /// </summary>
            public class BatteryCapacityClass : RSMAttrib
            {
                /// <summary>
                /// USHORT attribute that is read-only here. Two bytes, low byte first, are widened
                /// to int, so every result lies between 0 and 65535. The defaults are fetched once
                /// per instance.
                /// </summary>
                internal ushort pnValueCurrent;
                internal ushort pnValueFactoryDefault;
                internal ushort pnValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal BatteryCapacityClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.USHORT;
                    this.pAttribNumber = ATTRIB_NUMBER.BATTERY_CAPACITY;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// The capacity of the battery in mAh. This attribute will only work if the
                /// battery_id is set to 1. For an accurate measure, spec on the basic usage.
                /// </summary>
                public int CurrentValue
                {
                    get
                    {
                        // The unboxing cast relies on the USHORT decoding returning a boxed
                        // UInt16. For example, the bytes { 0xB0, 0x04 } give "04B0", which is
                        // 1200.
                        pnValueCurrent = (UInt16)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pnValueCurrent; ;
                    }
                }
                /// <summary>
                /// The capacity of the battery in mAh. This attribute will only work if the
                /// battery_id is set to 1. For an accurate measure, spec on the basic usage.
                /// </summary>
                public int FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pnValueFactoryDefault = (ushort)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pnValueFactoryDefault;
                    }
                }
                /// <summary>
                /// The capacity of the battery in mAh. This attribute will only work if the
                /// battery_id is set to 1. For an accurate measure, spec on the basic usage.
                /// </summary>
                public int CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pnValueCustomDefault = (ushort)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pnValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Identifier of the battery type.
            /// </summary>
            public class BatteryIDClass : RSMAttrib
            {
                /// <summary>
                /// BYTE attribute that is read-only here. The current value is read on every
                /// access, and the defaults once.
                /// </summary>
                internal byte pnValueCurrent;
                internal byte pnValueFactoryDefault;
                internal byte pnValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal BatteryIDClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.BYTE;
                    this.pAttribNumber = ATTRIB_NUMBER.BATTERY_ID;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Identifier of the battery type.
                /// </summary>
                public byte CurrentValue
                {
                    get
                    {
                        pnValueCurrent = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pnValueCurrent;
                    }
                }
                /// <summary>
                /// Identifier of the battery type.
                /// </summary>
                public byte FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pnValueFactoryDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pnValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Identifier of the battery type.
                /// </summary>
                public byte CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pnValueCustomDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pnValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// This attribute has a binary format that must be respected. The total
            /// length is 4 bytes but for the string descriptor needed to display
            /// the device class a maximum of 6 bytes is needed, including the string size 
            /// and type information.
            /// </summary>
            public class DeviceClassClass : RSMAttrib
            {
                /// <summary>
                /// STRING attribute that is read-only here. The bytes are decoded as UTF-16 text
                /// and trimmed, and the defaults are cached once they read as non-empty.
                /// </summary>
                internal string psValueCurrent = string.Empty;
                internal string psValueFactoryDefault = string.Empty;
                internal string psValueCustomDefault = string.Empty;
                internal DeviceClassClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.STRING;
                    this.pAttribNumber = ATTRIB_NUMBER.DEVICE_CLASS;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// This attribute has a binary format that must be respected. The total
                /// length is 4 bytes but for the string descriptor needed to display
                /// the device class a maximum of 6 bytes is needed, including the string size 
                /// and type information.
                /// </summary>
                public string CurrentValue
                {
                    get
                    {
                        // Always a fresh read, trimmed of trailing white-space.
                        psValueCurrent = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        psValueCurrent = psValueCurrent.TrimEnd(null);
                        return psValueCurrent; ;
                    }
                }
                /// <summary>
                /// This attribute has a binary format that must be respected. The total
                /// length is 4 bytes but for the string descriptor needed to display
                /// the device class a maximum of 6 bytes is needed, including the string size 
                /// and type information.
                /// </summary>
                public string FactoryDefaultValue
                {
                    get
                    {
                        if (string.Empty == psValueFactoryDefault || psValueFactoryDefault == null)
                        {
                            psValueFactoryDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            psValueFactoryDefault = psValueFactoryDefault.TrimEnd(null);
                        }
                        return psValueFactoryDefault;
                    }
                }
                /// <summary>
                /// This attribute has a binary format that must be respected. The total
                /// length is 4 bytes but for the string descriptor needed to display
                /// the device class a maximum of 6 bytes is needed, including the string size 
                /// and type information.
                /// </summary>
                public string CustomDefaultValue
                {
                    get
                    {
                        if (string.Empty == psValueCustomDefault || psValueCustomDefault == null)
                        {
                            psValueCustomDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            psValueCustomDefault = psValueCustomDefault.TrimEnd(null);
                        }
                        return psValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// This attribute has a format that is standard to all versions of the
            /// RSM. The first five bytes are used to identify the string and are the
            /// same for all devices. If this information is removed from the string
            /// the string will not function properly. The remaining bytes are unique
            /// for each RSM. The five initial bytes contain the following data:
            /// TYPE (integer) = 4 
            /// SIZE (integer) = 22 – This size describes the total size in bytes of the
            /// string including the five bytes of identifier. 
            /// </summary>
            public class FirmwareVersionClass : RSMAttrib
            {
                /// <summary>
                /// STRING attribute that is read-only here, decoded as UTF-16 and trimmed. The
                /// defaults are cached once non-empty.
                /// </summary>
                internal string psValueCurrent = string.Empty;
                internal string psValueFactoryDefault = string.Empty;
                internal string psValueCustomDefault = string.Empty;
                internal FirmwareVersionClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.STRING;
                    this.pAttribNumber = ATTRIB_NUMBER.FIRM_VERSION;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// This attribute has a format that is standard to all versions of the
                /// RSM. The first five bytes are used to identify the string and are the
                /// same for all devices. If this information is removed from the string
                /// the string will not function properly. The remaining bytes are unique
                /// for each RSM. The five initial bytes contain the following data:
                /// TYPE (integer) = 4 
                /// SIZE (integer) = 22 – This size describes the total size in bytes of the
                /// string including the five bytes of identifier. 
                /// </summary>
                public string CurrentValue
                {
                    get
                    {
                        // A fresh read on every access.
                        psValueCurrent = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        psValueCurrent = psValueCurrent.TrimEnd(null);
                        return psValueCurrent; ;
                    }
                }
                /// <summary>
                /// This attribute has a format that is standard to all versions of the
                /// RSM. The first five bytes are used to identify the string and are the
                /// same for all devices. If this information is removed from the string
                /// the string will not function properly. The remaining bytes are unique
                /// for each RSM. The five initial bytes contain the following data:
                /// TYPE (integer) = 4 
                /// SIZE (integer) = 22 – This size describes the total size in bytes of the
                /// string including the five bytes of identifier. 
                /// </summary>
                public string FactoryDefaultValue
                {
                    get
                    {
                        if (string.Empty == psValueFactoryDefault || psValueFactoryDefault == null)
                        {
                            psValueFactoryDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            psValueFactoryDefault = psValueFactoryDefault.TrimEnd(null);
                        }
                        return psValueFactoryDefault;
                    }
                }
                /// <summary>
                /// This attribute has a format that is standard to all versions of the
                /// RSM. The first five bytes are used to identify the string and are the
                /// same for all devices. If this information is removed from the string
                /// the string will not function properly. The remaining bytes are unique
                /// for each RSM. The five initial bytes contain the following data:
                /// TYPE (integer) = 4 
                /// SIZE (integer) = 22 – This size describes the total size in bytes of the
                /// string including the five bytes of identifier. 
                /// </summary>
                public string CustomDefaultValue
                {
                    get
                    {
                        if (string.Empty == psValueCustomDefault || psValueCustomDefault == null)
                        {
                            psValueCustomDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            psValueCustomDefault = psValueCustomDefault.TrimEnd(null);
                        }
                        return psValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// This attribute has a binary format that must be respected.The total
            /// length is 15 bytes 
            /// </summary>
            public class DateofManufactureClass : RSMAttrib
            {
                /// <summary>
                /// STRING attribute that is read-only here, decoded as UTF-16 and trimmed. The
                /// defaults are cached once they read as non-empty.
                /// </summary>
                internal String psValueCurrent = string.Empty;
                internal String psValueFactoryDefault = string.Empty;
                internal String psValueCustomDefault = string.Empty;
                internal DateofManufactureClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.STRING;
                    this.pAttribNumber = ATTRIB_NUMBER.DATE_OF_MANUFACTURE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The total
                /// length is 15 bytes 
                /// </summary>
                public string CurrentValue
                {
                    get
                    {
                        psValueCurrent = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        psValueCurrent = psValueCurrent.TrimEnd(null);
                        return psValueCurrent; ;
                    }
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The total
                /// length is 15 bytes 
                /// </summary>
                public string FactoryDefaultValue
                {
                    get
                    {
                        if (string.Empty == psValueFactoryDefault || psValueFactoryDefault == null)
                        {
                            psValueFactoryDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            psValueFactoryDefault = psValueFactoryDefault.TrimEnd(null);
                        }
                        return psValueFactoryDefault;
                    }
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The total
                /// length is 15 bytes 
                /// </summary>
                public string CustomDefaultValue
                {
                    get
                    {
                        if (string.Empty == psValueCustomDefault || psValueCustomDefault == null)
                        {
                            psValueCustomDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            psValueCustomDefault = psValueCustomDefault.TrimEnd(null);
                        }
                        return psValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// This attribute has a binary format that must be respected.The total
            /// length is 15 bytes 
            /// </summary>
            public class DateofServiceClass : RSMAttrib
            {
                /// <summary>
                /// Same rules as DateofManufactureClass: read-only, UTF-16 decoded, trimmed, and
                /// defaults cached once non-empty.
                /// </summary>
                internal string psValueCurrent = String.Empty;
                internal string psValueFactoryDefault = String.Empty;
                internal string psValueCustomDefault = String.Empty;
                internal DateofServiceClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.STRING;
                    this.pAttribNumber = ATTRIB_NUMBER.DATE_OF_SERVICE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The total
                /// length is 15 bytes 
                /// </summary>
                public string CurrentValue
                {
                    get
                    {
                        psValueCurrent = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        psValueCurrent = psValueCurrent.TrimEnd(null);
                        return psValueCurrent; ;
                    }
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The total
                /// length is 15 bytes 
                /// </summary>
                public string FactoryDefaultValue
                {
                    get
                    {
                        if (string.Empty == psValueFactoryDefault || psValueFactoryDefault == null)
                        {
                            psValueFactoryDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            psValueFactoryDefault = psValueFactoryDefault.TrimEnd(null);
                        }
                        return psValueFactoryDefault;
                    }
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The total
                /// length is 15 bytes 
                /// </summary>
                public string CustomDefaultValue
                {
                    get
                    {
                        if (string.Empty == psValueCustomDefault || psValueCustomDefault == null)
                        {
                            psValueCustomDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            psValueCustomDefault = psValueCustomDefault.TrimEnd(null);
                        }
                        return psValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// This attribute has a binary format that must be respected.The new
            /// address will be stored in non-volatile memory. A device reboot or
            /// power cycle is required to make the new address active.for scanners
            /// manufactured after Feb. 1, 2006 use 'LSB' to 'MSB' format. ie 
            /// if address 00a07d10364e, type in 4e36107da000
            /// </summary>
            public class BluetoothAddressClass : RSMAttrib
            {
                /// <summary>
                /// ARRAY attribute that is read-only here. The scanner's bytes are exposed both as
                /// raw arrays and as hex strings built from them. The three string fields also
                /// serve as the "not read yet" marks for the defaults.
                /// </summary>
                internal String psValueCurrent = String.Empty;
                internal String psValueFactoryDefault = String.Empty;
                internal String psValueCustomDefault = String.Empty;
                internal BluetoothAddressClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.ARRAY;
                    this.pAttribNumber = ATTRIB_NUMBER.BT_ADDR;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The new
                /// address will be stored in non-volatile memory. A device reboot or
                /// power cycle is required to make the new address active.for scanners
                /// manufactured after Feb. 1, 2006 use 'LSB' to 'MSB' format. ie 
                /// if address 00a07d10364e, type in 4e36107da000
                /// </summary>
                public string CurrentValue
                {
                    get
                    {
                        // Each byte becomes two uppercase hex digits in buffer order, so { 0x4E,
                        // 0x36, 0x10 } gives "4E3610". No separators and no reordering are
                        // applied. The cast relies on the ARRAY decoding returning the raw byte
                        // array.
                        this.pValueCurrent = (byte[])GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        // The string is emptied first because += appends. Without this, every read
                        // would add to the text from the previous read.
                        psValueCurrent = String.Empty;
                        for (int nIndex = 0; nIndex < this.pValueCurrent.Length; nIndex++)
                            psValueCurrent += pValueCurrent[nIndex].ToString("X2");
                        return psValueCurrent; ;
                    }
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The new
                /// address will be stored in non-volatile memory. A device reboot or
                /// power cycle is required to make the new address active.for scanners
                /// manufactured after Feb. 1, 2006 use 'LSB' to 'MSB' format. ie 
                /// if address 00a07d10364e, type in 4e36107da000
                /// </summary>
                public string FactoryDefaultValue
                {
                    get
                    {
                        // Appends without clearing, which gives the right text only because this
                        // branch runs while the string is still empty. RawFactoryDefaultValue uses
                        // the same test, so reading either property fills the cache for both. An
                        // empty buffer leaves the string empty, so the next access reads again.
                        if (String.Empty == psValueFactoryDefault || psValueFactoryDefault == null)
                        {
                            this.pValueFactoryDefault = (byte[])GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            for (int nIndex = 0; nIndex < this.pValueFactoryDefault.Length; nIndex++)
                                psValueFactoryDefault += pValueFactoryDefault[nIndex].ToString("X2");
                        }
                        return psValueFactoryDefault;
                    }
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The new
                /// address will be stored in non-volatile memory. A device reboot or
                /// power cycle is required to make the new address active.for scanners
                /// manufactured after Feb. 1, 2006 use 'LSB' to 'MSB' format. ie 
                /// if address 00a07d10364e, type in 4e36107da000
                /// </summary>
                public string CustomDefaultValue
                {
                    get
                    {
                        // Same pattern as the factory default: the hex string is the "already
                        // read" mark shared with RawCustomDefaultValue. After a non-empty read,
                        // neither property contacts the scanner again.
                        if (String.Empty == psValueCustomDefault || psValueCustomDefault == null)
                        {
                            this.pValueCustomDefault = (byte[])GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            for (int nIndex = 0; nIndex < this.pValueCustomDefault.Length; nIndex++)
                                psValueCustomDefault += pValueCustomDefault[nIndex].ToString("X2");
                        }
                        return psValueCustomDefault;
                    }
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The new
                /// address will be stored in non-volatile memory. A device reboot or
                /// power cycle is required to make the new address active.for scanners
                /// manufactured after Feb. 1, 2006 use 'LSB' to 'MSB' format. ie 
                /// if address 00a07d10364e, type in 4e36107da000
                /// </summary>
                public Byte[] RawCurrentValue
                {
                    get
                    {
                        // Also rebuilds psValueCurrent so that the string and raw forms match
                        // after this read. The array returned is the stored buffer itself, so
                        // changing it changes pValueCurrent.
                        this.pValueCurrent = (byte[])GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        psValueCurrent = String.Empty;
                        for (int nIndex = 0; nIndex < this.pValueCurrent.Length; nIndex++)
                            psValueCurrent += pValueCurrent[nIndex].ToString("X2");
                        return pValueCurrent;
                    }
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The new
                /// address will be stored in non-volatile memory. A device reboot or
                /// power cycle is required to make the new address active.for scanners
                /// manufactured after Feb. 1, 2006 use 'LSB' to 'MSB' format. ie 
                /// if address 00a07d10364e, type in 4e36107da000
                /// </summary>
                public Byte[] RawFactoryDefaultValue
                {
                    get
                    {
                        // Skips the read when FactoryDefaultValue has already filled the string,
                        // and returns the buffer kept from that read. Changes a caller makes to
                        // the returned array show in later calls, while the cached hex string
                        // keeps the original bytes.
                        if (String.Empty == psValueFactoryDefault || psValueFactoryDefault == null)
                        {
                            this.pValueFactoryDefault = (byte[])GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            for (int nIndex = 0; nIndex < this.pValueFactoryDefault.Length; nIndex++)
                                psValueFactoryDefault += pValueFactoryDefault[nIndex].ToString("X2");
                        }
                        return pValueFactoryDefault;
                    }
                }
                /// <summary>
                /// This attribute has a binary format that must be respected.The new
                /// address will be stored in non-volatile memory. A device reboot or
                /// power cycle is required to make the new address active.for scanners
                /// manufactured after Feb. 1, 2006 use 'LSB' to 'MSB' format. ie 
                /// if address 00a07d10364e, type in 4e36107da000
                /// </summary>
                public Byte[] RawCustomDefaultValue
                {
                    get
                    {
                        // Same as the factory default: the read is skipped once the hex string is
                        // filled, and the returned array is the cached buffer itself.
                        if (String.Empty == psValueCustomDefault || psValueCustomDefault == null)
                        {
                            this.pValueCustomDefault = (Byte[])GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            for (int nIndex = 0; nIndex < this.pValueCustomDefault.Length; nIndex++)
                                psValueCustomDefault += pValueCustomDefault[nIndex].ToString("X2");
                        }
                        return pValueCustomDefault;
                    }
                }
                /// <summary>
                /// Gets a property of type ATTRIB_TYPE indicating
                /// the not IN/OUT subtype (ARRAY/USHORT/BYTE)
                /// </summary>
                public ATTRIB_TYPE AttribSubType
                {
                    get
                    {
                        // UNTYPED is what the RSMAttrib constructor sets, and it means no read has
                        // happened yet. The subtype is therefore learned by reading the current
                        // value once. That read also replaces pValueCurrent with fresh bytes from
                        // the scanner.
                        if(this.pAttribSubType == ATTRIB_TYPE.UNTYPED)
                            this.pValueCurrent = (byte[])GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return this.pAttribSubType;
                    }
                }

            }
            /// <summary>
            /// Defines the behaviour of the device to automatically reconnect after the
            /// bluetooth connection is lost. For more information look at the
            /// BLUETOOTH_AUTO_RECON option that can be used with the Enhanced HID
            /// COM Scanning API.
            /// </summary>
            public class BluetoothAutoReconnectClass : RSMAttrib
            {
                /// <summary>
                /// BYTE attribute that is read and written as a single byte. The defaults are
                /// fetched once per instance.
                /// </summary>
                internal byte pnValueCurrent;
                internal byte pnValueFactoryDefault;
                internal byte pnValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal BluetoothAutoReconnectClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.BYTE;
                    this.pAttribNumber = ATTRIB_NUMBER.BLUETOOTH_AUTO_RECON;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Defines the behaviour of the device to automatically reconnect after the
                /// bluetooth connection is lost. For more information look at the
                /// BLUETOOTH_AUTO_RECON option that can be used with the Enhanced HID
                /// COM Scanning API.
                /// </summary>
                public byte CurrentValue
                {
                    get
                    {
                        pnValueCurrent = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pnValueCurrent; ;
                    }
                    set
                    {
                        // Any byte is sent as given. The field is updated only after the write
                        // returns.
                        SetRSMAttributeValue(value);
                        pnValueCurrent = value;
                    }
                }
                /// <summary>
                /// Defines the behaviour of the device to automatically reconnect after the
                /// bluetooth connection is lost. For more information look at the
                /// BLUETOOTH_AUTO_RECON option that can be used with the Enhanced HID
                /// COM Scanning API.
                /// </summary>
                public byte FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pnValueFactoryDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pnValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Defines the behaviour of the device to automatically reconnect after the
                /// bluetooth connection is lost. For more information look at the
                /// BLUETOOTH_AUTO_RECON option that can be used with the Enhanced HID
                /// COM Scanning API.
                /// </summary>
                public byte CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pnValueCustomDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pnValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Defines the device to play an acoustic sequence during the reconnection
            /// process. Update version to 1.05.00 is required for this feature. For more
            /// information look at the BEEP_ON_RECONN_ATTEMPT option that can be used
            /// with the Enhanced HID COM Scanning API.
            /// </summary>
            public class BeeponReconnectAttemptClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written as one byte, with each default fetched
                /// once per instance.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal BeeponReconnectAttemptClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.BEEP_ON_RECON_ATTEMPT;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Defines the device to play an acoustic sequence during the reconnection
                /// process. Update version to 1.05.00 is required for this feature. For more
                /// information look at the BEEP_ON_RECONN_ATTEMPT option that can be used
                /// with the Enhanced HID COM Scanning API.
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// Defines the device to play an acoustic sequence during the reconnection
                /// process. Update version to 1.05.00 is required for this feature. For more
                /// information look at the BEEP_ON_RECONN_ATTEMPT option that can be used
                /// with the Enhanced HID COM Scanning API.
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Defines the device to play an acoustic sequence during the reconnection
                /// process. Update version to 1.05.00 is required for this feature. For more
                /// information look at the BEEP_ON_RECONN_ATTEMPT option that can be used
                /// with the Enhanced HID COM Scanning API.
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Is a ASCII string for the Bluetooth package.
            /// </summary>
            public class BluetoothFriendlyNameClass : RSMAttrib
            {
                /// <summary>
                /// STRING attribute that is read and written. Values are sent as UTF-16 and read
                /// back decoded and trimmed, so the text returned can differ from the text assigned
                /// by its trailing white-space.
                /// </summary>
                internal String psValueCurrent = String.Empty;
                internal String psValueFactoryDefault = String.Empty;
                internal String psValueCustomDefault = String.Empty;
                internal BluetoothFriendlyNameClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.STRING;
                    this.pAttribNumber = ATTRIB_NUMBER.BT_FRIENDLY_NAME;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Is a ASCII string for the Bluetooth package.
                /// </summary>
                public string CurrentValue
                {
                    get
                    {
                        psValueCurrent = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        psValueCurrent = psValueCurrent.TrimEnd(null);
                        return psValueCurrent;
                    }
                    set
                    {
                        // A null value throws ArgumentNullException during encoding, before
                        // anything is sent. psValueCurrent keeps the untrimmed text as given, but
                        // the getter never returns it without reading again.
                        SetRSMAttributeValue(value);
                        psValueCurrent = value;
                    }
                }
                /// <summary>
                /// Is a ASCII string for the Bluetooth package.
                /// </summary>
                public string FactoryDefaultValue
                {
                    get
                    {
                        if (String.Empty == psValueFactoryDefault || psValueFactoryDefault == null)
                        {
                            psValueFactoryDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            psValueFactoryDefault = psValueFactoryDefault.TrimEnd(null);
                        }
                        return psValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Is a ASCII string for the Bluetooth package.
                /// </summary>
                public string CustomDefaultValue
                {
                    get
                    {
                        if (String.Empty == psValueCustomDefault || psValueCustomDefault == null)
                        {
                            psValueCustomDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            psValueCustomDefault = psValueCustomDefault.TrimEnd(null);
                        }
                        return psValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Defines the Inquiry Mode on Bluetooth. FALSE means the scanner will not
            /// be discoverable by any Bluetooth host. TRUE means the scanner will answer
            /// the inquiry of any host.
            /// </summary>
            public class BluetoothInquiryModeClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written. True is sent as 1, and any non-zero
                /// byte reads back as true.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal BluetoothInquiryModeClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.BT_INQUIRY_MODE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Defines the Inquiry Mode on Bluetooth. FALSE means the scanner will not
                /// be discoverable by any Bluetooth host. TRUE means the scanner will answer
                /// the inquiry of any host.
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        // The field is updated only after the write returns, so a failed write
                        // leaves it unchanged.
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// Defines the Inquiry Mode on Bluetooth. FALSE means the scanner will not
                /// be discoverable by any Bluetooth host. TRUE means the scanner will answer
                /// the inquiry of any host.
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }
                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Defines the Inquiry Mode on Bluetooth. FALSE means the scanner will not
                /// be discoverable by any Bluetooth host. TRUE means the scanner will answer
                /// the inquiry of any host.
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// This is the authentication PIN of the Bluetooth module in the RSM. This
            /// PIN may be used by an external Bluetooth host to make the pairing.
            /// </summary>
            public class BluetoothPINCodeClass : RSMAttrib
            {
                /// <summary>
                /// STRING attribute that is read and written, with the same UTF-16 encoding and
                /// trimming as the other string attributes. The defaults are cached once they read
                /// as non-empty.
                /// </summary>
                internal String psValueCurrent = String.Empty;
                internal String psValueFactoryDefault = String.Empty;
                internal String psValueCustomDefault = String.Empty;
                internal BluetoothPINCodeClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.STRING;
                    this.pAttribNumber = ATTRIB_NUMBER.BT_PINCODE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// This is the authentication PIN of the Bluetooth module in the RSM. This
                /// PIN may be used by an external Bluetooth host to make the pairing.
                /// </summary>
                public string CurrentValue
                {
                    get
                    {
                        // Always a fresh read, decoded as UTF-16 and trimmed of trailing
                        // white-space.
                        psValueCurrent = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        psValueCurrent = psValueCurrent.TrimEnd(null);
                        return psValueCurrent; ;
                    }
                    set
                    {
                        // Encoded as UTF-16, two bytes per character, so a four-digit PIN is sent
                        // as eight bytes. A null value throws ArgumentNullException before any
                        // write.
                        SetRSMAttributeValue(value);
                        psValueCurrent = value;
                    }
                }
                /// <summary>
                /// This is the authentication PIN of the Bluetooth module in the RSM. This
                /// PIN may be used by an external Bluetooth host to make the pairing.
                /// </summary>
                public string FactoryDefaultValue
                {
                    get
                    {
                        // Fetched again while it reads as empty, and kept once it is non-empty.
                        if (String.Empty == psValueFactoryDefault || psValueFactoryDefault == null)
                        {
                            psValueFactoryDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            psValueFactoryDefault = psValueFactoryDefault.TrimEnd(null);
                        }
                        return psValueFactoryDefault;
                    }
                }
                /// <summary>
                /// This is the authentication PIN of the Bluetooth module in the RSM. This
                /// PIN may be used by an external Bluetooth host to make the pairing.
                /// </summary>
                public string CustomDefaultValue
                {
                    get
                    {
                        if (String.Empty == psValueCustomDefault || psValueCustomDefault == null)
                        {
                            psValueCustomDefault = (string)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            psValueCustomDefault = psValueCustomDefault.TrimEnd(null);
                        }
                        return psValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// This attribute and the &quot;Reconnect period” attribute can be use to define
            /// for how long the device stops connecting to the host which entered the pair
            /// mode and allow a connection by any host to establish. The Reconnect
            /// Period attribute defines the time in seconds. So if this attribute is set to
            /// 3 times and the Reconnect Period attribute is set to 2 seconds, the device
            /// allows a connection by any host after 6 seconds. For more information look
            /// at the RECONNECT_ATTEMPTS option that can be used with the Enhanced
            /// HID COM Scanning API.
            /// </summary>
            public class ReconnectAttemptsClass : RSMAttrib
            {
                /// <summary>
                /// USHORT attribute exposed as int. Reads go through the low-byte-first decoding,
                /// and writes are range-checked to 0..65535 before being encoded as two bytes.
                /// </summary>
                internal UInt16 m_nValueCurrent;
                internal UInt16 m_nValueFactoryDefault;
                internal UInt16 m_nValueCustomDefault;
                bool pbValueFactoryRead = true;
                bool pbValueCustomRead = true;
                internal ReconnectAttemptsClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.USHORT;
                    this.pAttribNumber = ATTRIB_NUMBER.RECONNECT_ATTEMPTS;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// This attribute and the &quot;Reconnect period” attribute can be use to define
                /// for how long the device stops connecting to the host which entered the pair
                /// mode and allow a connection by any host to establish. The Reconnect
                /// Period attribute defines the time in seconds. So if this attribute is set to
                /// 3 times and the Reconnect Period attribute is set to 2 seconds, the device
                /// allows a connection by any host after 6 seconds. For more information look
                /// at the RECONNECT_ATTEMPTS option that can be used with the Enhanced
                /// HID COM Scanning API.
                /// </summary>
                public int CurrentValue
                {
                    get
                    {
                        // Always read from the scanner. The bytes { 0x03, 0x00 } give 3, and {
                        // 0x2C, 0x01 } give 300.
                        m_nValueCurrent = (UInt16)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return m_nValueCurrent;
                    }
                    set
                    {
                        // The range check has to come before the cast: outside a checked context
                        // an int cast to ushort wraps without error, so 65536 would be sent as 0
                        // and -1 as 65535. A value outside 0..65535 throws InvalidUsageException
                        // with the INVALID_RSMATTRIB_RANGE resource text, and nothing is sent to
                        // the scanner.
                        if (value < 0 || value > 65535)
                            throw (new InvalidUsageException(this.pMarshal.Resource.GetString("INVALID_RSMATTRIB_RANGE")));
                        // The cast makes the boxed argument a ushort, which the USHORT branch of
                        // ConvertTypeToByteArr requires when it unboxes. m_nValueCurrent is set
                        // only after the write returns.
                        SetRSMAttributeValue((ushort)value);
                        m_nValueCurrent = (ushort)value;
                    }
                }
                /// <summary>
                /// This attribute and the &quot;Reconnect period” attribute can be use to define
                /// for how long the device stops connecting to the host which entered the pair
                /// mode and allow a connection by any host to establish. The Reconnect
                /// Period attribute defines the time in seconds. So if this attribute is set to
                /// 3 times and the Reconnect Period attribute is set to 2 seconds, the device
                /// allows a connection by any host after 6 seconds. For more information look
                /// at the RECONNECT_ATTEMPTS option that can be used with the Enhanced
                /// HID COM Scanning API.
                /// </summary>
                public int FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            m_nValueFactoryDefault = (ushort)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }
                        return m_nValueFactoryDefault;
                    }
                }
                /// <summary>
                /// This attribute and the &quot;Reconnect period” attribute can be use to define
                /// for how long the device stops connecting to the host which entered the pair
                /// mode and allow a connection by any host to establish. The Reconnect
                /// Period attribute defines the time in seconds. So if this attribute is set to
                /// 3 times and the Reconnect Period attribute is set to 2 seconds, the device
                /// allows a connection by any host after 6 seconds. For more information look
                /// at the RECONNECT_ATTEMPTS option that can be used with the Enhanced
                /// HID COM Scanning API.
                /// </summary>
                public int CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            m_nValueCustomDefault = (ushort)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }
                        return m_nValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Determines the behaviour of the scanner to automatically reconnect via
            /// Bluetooth HID to the last host that established a connection. A major
            /// scanner firmware version 2.xx or 1.07.xx is required to use this feature.
            /// </summary>
            public class HIDAutoReconnectClass : RSMAttrib
            {
                /// <summary>
                /// BYTE attribute that is read and written as a single byte. The defaults are
                /// cached after the first fetch.
                /// </summary>
                internal byte m_nValueCurrent;
                internal byte m_nValueFactoryDefault;
                internal byte m_nValueCustomDefault;
                bool pbValueFactoryRead = true;
                bool pbValueCustomRead = true;
                internal HIDAutoReconnectClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.BYTE;
                    this.pAttribNumber = ATTRIB_NUMBER.HID_AUTO_RECON;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Determines the behaviour of the scanner to automatically reconnect via
                /// Bluetooth HID to the last host that established a connection. A major
                /// scanner firmware version 2.xx or 1.07.xx is required to use this feature.
                /// </summary>
                public byte CurrentValue
                {
                    get
                    {
                        m_nValueCurrent = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return m_nValueCurrent;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        m_nValueCurrent = value;
                    }
                }
                /// <summary>
                /// Determines the behaviour of the scanner to automatically reconnect via
                /// Bluetooth HID to the last host that established a connection. A major
                /// scanner firmware version 2.xx or 1.07.xx is required to use this feature.
                /// </summary>
                public byte FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            m_nValueFactoryDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }
                        return m_nValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Determines the behaviour of the scanner to automatically reconnect via
                /// Bluetooth HID to the last host that established a connection. A major
                /// scanner firmware version 2.xx or 1.07.xx is required to use this feature.
                /// </summary>
                public byte CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            m_nValueCustomDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }
                        return m_nValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Low Battery Indication Cycle
            /// </summary>
            public class LowBatteryIndicationCycleClass : RSMAttrib
            {
                /// <summary>
                /// BYTE attribute that is read and written. Any byte is passed through, and the
                /// defaults are fetched once.
                /// </summary>
                internal byte m_nValueCurrent;
                internal byte m_nValueFactoryDefault;
                internal byte m_nValueCustomDefault;
                bool pbValueFactoryRead = true;
                bool pbValueCustomRead = true;
                internal LowBatteryIndicationCycleClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.BYTE;
                    this.pAttribNumber = ATTRIB_NUMBER.LOW_BATTERY_IND_CYCLE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Low Battery Indication Cycle
                /// </summary>
                public byte CurrentValue
                {
                    get
                    {
                        m_nValueCurrent = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return m_nValueCurrent;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        m_nValueCurrent = value;
                    }
                }
                /// <summary>
                /// Low Battery Indication Cycle
                /// </summary>
                public byte FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            m_nValueFactoryDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }
                        return m_nValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Low Battery Indication Cycle
                /// </summary>
                public byte CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            m_nValueCustomDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }
                        return m_nValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Enables/Disables low battery indication at set intervals and upon barcode scanning.
            /// Enables/Disables all paging and low battery tones.
            /// </summary>
            public class LowBatteryIndicationEnableClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written as one byte. The defaults are fetched
                /// once per instance.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal LowBatteryIndicationEnableClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.LOW_BATTERY_IND_EN;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Enables/Disables low battery indication at set intervals and upon barcode scanning.
                /// Enables/Disables all paging and low battery tones.
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// Enables/Disables low battery indication at set intervals and upon barcode scanning.
                /// Enables/Disables all paging and low battery tones.
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Enables/Disables low battery indication at set intervals and upon barcode scanning.
                /// Enables/Disables all paging and low battery tones.
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// When disabled, scantrigger will not wake up scanner or start scanning.
            /// </summary>
            public class ScantriggerWakeupEnableClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written. True is sent as 1 and false as 0; the
                /// defaults are cached.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal ScantriggerWakeupEnableClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.SCAN_TRIG_WAKEUP_EN;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// When disabled, scantrigger will not wake up scanner or start scanning.
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// When disabled, scantrigger will not wake up scanner or start scanning.
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// When disabled, scantrigger will not wake up scanner or start scanning.
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Enables/Disables all paging tones.
            /// </summary>
            public class PagingEnableClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written, with the defaults fetched once and
                /// never refreshed.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal PagingEnableClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.PAGING_ENABLE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Enables/Disables all paging tones.
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// Enables/Disables all paging tones.
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Enables/Disables all paging tones.
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Paging Beep Sequence Enables/Disables all paging tones.
            /// </summary>
            public class PagingBeepSequenceClass : RSMAttrib
            {
                /// <summary>
                /// BYTE attribute that is read and written. Any byte from 0 to 255 is sent as
                /// given, and the defaults are cached.
                /// </summary>
                internal byte m_nValueCurrent;
                internal byte m_nValueFactoryDefault;
                internal byte m_nValueCustomDefault;
                bool pbValueFactoryRead = true;
                bool pbValueCustomRead = true;
                internal PagingBeepSequenceClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.BYTE;
                    this.pAttribNumber = ATTRIB_NUMBER.PAGING_BEEP_SEQ;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Paging Beep Sequence Enables/Disables all paging tones.
                /// </summary>
                public byte CurrentValue
                {
                    get
                    {
                        m_nValueCurrent = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return m_nValueCurrent;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        m_nValueCurrent = value;
                    }
                }
                /// <summary>
                /// Paging Beep Sequence Enables/Disables all paging tones.
                /// </summary>
                public byte FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            m_nValueFactoryDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }
                        return m_nValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Paging Beep Sequence Enables/Disables all paging tones.
                /// </summary>
                public byte CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            m_nValueCustomDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }
                        return m_nValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Paging Enable of the Preferred Wireless Host
            /// This attribute reads back the actually stored Preferred
            /// Wireless Host which may be a different value as the value written.
            /// </summary>
            public class PreferredWirelessHostClass : RSMAttrib
            {
                /// <summary>
                /// BYTE attribute that is read and written. Per its summary, the scanner may store
                /// a different value from the one written, so only CurrentValue shows the stored
                /// value.
                /// </summary>
                internal byte m_nValueCurrent;
                internal byte m_nValueFactoryDefault;
                internal byte m_nValueCustomDefault;
                bool pbValueFactoryRead = true;
                bool pbValueCustomRead = true;
                internal PreferredWirelessHostClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.BYTE;
                    this.pAttribNumber = ATTRIB_NUMBER.PREFERRED_WIRELESSHOST;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Paging Enable of the Preferred Wireless Host
                /// This attribute reads back the actually stored Preferred
                /// Wireless Host which may be a different value as the value written.
                /// </summary>
                public byte CurrentValue
                {
                    get
                    {
                        m_nValueCurrent = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return m_nValueCurrent;
                    }
                    set
                    {
                        // m_nValueCurrent keeps the byte as written. CurrentValue never returns
                        // this field without reading the scanner again, so it can return a
                        // different value.
                        SetRSMAttributeValue(value);
                        m_nValueCurrent = value;
                    }
                }
                /// <summary>
                /// Paging Enable of the Preferred Wireless Host
                /// This attribute reads back the actually stored Preferred
                /// Wireless Host which may be a different value as the value written.
                /// </summary>
                public byte FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            m_nValueFactoryDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }
                        return m_nValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Paging Enable of the Preferred Wireless Host
                /// This attribute reads back the actually stored Preferred
                /// Wireless Host which may be a different value as the value written.
                /// </summary>
                public byte CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            m_nValueCustomDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }
                        return m_nValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Distance in rssi with intelligent positioning of 'paging activate'
            /// attribute. If distance is entered in cm, software calculates the
            /// difference in rssi and positions 'paging activate' criteria
            /// accordingly.
            /// </summary>
            public class ProximityDistanceClass : RSMAttrib
            {
                /// <summary>
                /// BYTE attribute that is read and written as a single byte. The defaults are
                /// fetched once per instance.
                /// </summary>
                internal byte m_nValueCurrent;
                internal byte m_nValueFactoryDefault;
                internal byte m_nValueCustomDefault;
                bool pbValueFactoryRead = true;
                bool pbValueCustomRead = true;
                internal ProximityDistanceClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.BYTE;
                    this.pAttribNumber = ATTRIB_NUMBER.PROXIMITY_DISTANCE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Distance in rssi with intelligent positioning of 'paging activate'
                /// attribute. If distance is entered in cm, software calculates the
                /// difference in rssi and positions 'paging activate' criteria
                /// accordingly.
                /// </summary>
                public byte CurrentValue
                {
                    get
                    {
                        m_nValueCurrent = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return m_nValueCurrent;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        m_nValueCurrent = value;
                    }
                }
                /// <summary>
                /// Distance in rssi with intelligent positioning of 'paging activate'
                /// attribute. If distance is entered in cm, software calculates the
                /// difference in rssi and positions 'paging activate' criteria
                /// accordingly.
                /// </summary>
                public byte FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            m_nValueFactoryDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }
                        return m_nValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Distance in rssi with intelligent positioning of 'paging activate'
                /// attribute. If distance is entered in cm, software calculates the
                /// difference in rssi and positions 'paging activate' criteria
                /// accordingly.
                /// </summary>
                public byte CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            m_nValueCustomDefault = (byte)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }
                        return m_nValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Paging Activate Alert will be sent over radio when proximity distance in
            /// RSSI reached.
            /// </summary>
            public class PagingActivateClass : RSMAttrib
            {
                /// <summary>
                /// ACTION attribute that is write-only. Each assignment sends one byte, and
                /// m_nValueCurrent records only the last byte sent.
                /// </summary>
                internal byte m_nValueCurrent;
                internal PagingActivateClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.ACTION;
                    this.pAttribNumber = ATTRIB_NUMBER.PAGING_ACTIVATE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Paging Activate Alert will be sent over radio when proximity distance in
                /// RSSI reached.
                /// </summary>
                public byte CurrentValue
                {
                    set
                    {
                        // Sent again on every assignment. There is no getter, so nothing is read
                        // back.
                        SetRSMAttributeValue(value);
                        m_nValueCurrent = value;
                    }
                }
            }
            /// <summary>
            /// Enables/Disables proximity reporting feature. If enabled, specify distance at
            /// which control messages will be sent
            /// </summary>
            public class ProximityEnableClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written as one byte, with each default fetched
                /// once per instance.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal ProximityEnableClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.PROXIMITY_ENABLE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Enables/Disables proximity reporting feature. If enabled, specify distance at
                /// which control messages will be sent
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// Enables/Disables proximity reporting feature. If enabled, specify distance at
                /// which control messages will be sent
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Enables/Disables proximity reporting feature. If enabled, specify distance at
                /// which control messages will be sent
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Enables/disables the usage of PIN codes for the bonding process. The
            /// PIN code is defined with the BT_PINCODE attribute.
            /// </summary>
            public class PINCodeTypeClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written. True is sent as 1, and the defaults are
                /// fetched once.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                bool pbValueFactoryRead = true;
                bool pbValueCustomRead = true;
                internal PINCodeTypeClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.PIN_CODE_TYPE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Enables/disables the usage of PIN codes for the bonding process. The
                /// PIN code is defined with the BT_PINCODE attribute.
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// Enables/disables the usage of PIN codes for the bonding process. The
                /// PIN code is defined with the BT_PINCODE attribute.
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Enables/disables the usage of PIN codes for the bonding process. The
                /// PIN code is defined with the BT_PINCODE attribute.
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// This function is used to enable/disable the Bluetooth encryption. If the
            /// encryption is disabled the bonding is impossible.
            /// </summary>
            public class BluetoothEncryptionClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written as one byte. The defaults are cached
                /// after the first fetch.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal BluetoothEncryptionClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.BT_ENCRYPTION;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// This function is used to enable/disable the Bluetooth encryption. If the
                /// encryption is disabled the bonding is impossible.
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// This function is used to enable/disable the Bluetooth encryption. If the
                /// encryption is disabled the bonding is impossible.
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// This function is used to enable/disable the Bluetooth encryption. If the
                /// encryption is disabled the bonding is impossible.
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// This function is used to enable/disable the user authentication during a
            /// bonding process initiated by an external Bluetooth host. A pin code must
            /// be specified at the BT_PINCODE attribute.The RSM is the pairing slave.
            /// So the password setup of the RSM will not protect it against another host trying to link it. Only
            /// the connection is protected through this way of bidirectional authentication.
            /// If the external host is not asking for authentication then it can establish the 
            /// connection without user name and password.
            /// </summary>
            public class BluetoothAuthenticationClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written as one byte, with each default fetched
                /// once per instance.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal BluetoothAuthenticationClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.BT_AUTHENTICATION;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// This function is used to enable/disable the user authentication during a
                /// bonding process initiated by an external Bluetooth host. A pin code must
                /// be specified at the BT_PINCODE attribute.The RSM is the pairing slave.
                /// So the password setup of the RSM will not protect it against another host trying to link it. Only
                /// the connection is protected through this way of bidirectional authentication.
                /// If the external host is not asking for authentication then it can establish the 
                /// connection without user name and password.
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// This function is used to enable/disable the user authentication during a
                /// bonding process initiated by an external Bluetooth host. A pin code must
                /// be specified at the BT_PINCODE attribute.The RSM is the pairing slave.
                /// So the password setup of the RSM will not protect it against another host trying to link it. Only
                /// the connection is protected through this way of bidirectional authentication.
                /// If the external host is not asking for authentication then it can establish the 
                /// connection without user name and password.
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// This function is used to enable/disable the user authentication during a
                /// bonding process initiated by an external Bluetooth host. A pin code must
                /// be specified at the BT_PINCODE attribute.The RSM is the pairing slave.
                /// So the password setup of the RSM will not protect it against another host trying to link it. Only
                /// the connection is protected through this way of bidirectional authentication.
                /// If the external host is not asking for authentication then it can establish the 
                /// connection without user name and password.
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// This attribute defines the MEMS enable state. When disabled, scanner will
            /// not wake up upon movement and pick up.
            /// </summary>
            public class MemsEnableClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written. The defaults are fetched once and not
                /// refreshed by writes.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal MemsEnableClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.MEMS_ENABLE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// This attribute defines the MEMS enable state. When disabled, scanner will
                /// not wake up upon movement and pick up.
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// This attribute defines the MEMS enable state. When disabled, scanner will
                /// not wake up upon movement and pick up.
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// This attribute defines the MEMS enable state. When disabled, scanner will
                /// not wake up upon movement and pick up.
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
            /// <summary>
            /// Defines whether the pairing is forced to be saved.
            /// </summary>
            public class ForcePairingSaveClass : RSMAttrib
            {
                /// <summary>
                /// FLAG attribute that is read and written as one byte. The defaults are cached
                /// after the first fetch.
                /// </summary>
                internal bool pbValueCurrent;
                internal bool pbValueFactoryDefault;
                internal bool pbValueCustomDefault;
                private bool pbValueFactoryRead = true;
                private bool pbValueCustomRead = true;
                internal ForcePairingSaveClass(RSMMarshal clsMarshal)
                {
                    this.pAttribType = ATTRIB_TYPE.FLAG;
                    this.pAttribNumber = ATTRIB_NUMBER.FORCE_PAIRING_SAVE;
                    this.pMarshal = clsMarshal;
                }
                /// <summary>
                /// Defines whether the pairing is forced to be saved.
                /// </summary>
                public bool CurrentValue
                {
                    get
                    {
                        pbValueCurrent = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CURRENT);
                        return pbValueCurrent; ;
                    }
                    set
                    {
                        SetRSMAttributeValue(value);
                        pbValueCurrent = value;
                    }
                }
                /// <summary>
                /// Defines whether the pairing is forced to be saved.
                /// </summary>
                public bool FactoryDefaultValue
                {
                    get
                    {
                        if (pbValueFactoryRead)
                        {
                            pbValueFactoryDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.FACTORY_DEFAULT);
                            pbValueFactoryRead = false;
                        }

                        return pbValueFactoryDefault;
                    }
                }
                /// <summary>
                /// Defines whether the pairing is forced to be saved.
                /// </summary>
                public bool CustomDefaultValue
                {
                    get
                    {
                        if (pbValueCustomRead)
                        {
                            pbValueCustomDefault = (bool)GetRSMAttributeValue(ATTRIB_VALUE_TYPE.CUSTOM_DEFAULT);
                            pbValueCustomRead = false;
                        }

                        return pbValueCustomDefault;
                    }
                }
            }
        }
        /// <summary>
        /// Contains properties to set up the beep and LED feedback at the
        /// remote scanner when DoremoteFeedback is called.
        /// </summary>
        public class RemoteFeedbackConfig
        {
            /// <summary>
            /// A plain holder of feedback settings. Nothing reaches the scanner until
            /// DoRemoteFeedback copies these values into the native structure. No value is
            /// range-checked here, so each value passes unchanged.
            /// </summary>
            internal UInt32 pnBeepTime;
            internal UInt32 pnBeepFrequency;
            internal UInt32 pnLEDTime;
            internal String psWaveFile;
            internal BEEPPATTERN peBeepPattern;
            internal LEDPATTERN peLEDPattern;
            /// <summary>
            /// Initializes RemoteFeedbackConfig instance.        
            /// </summary>
            public RemoteFeedbackConfig()
            {
                // The wave file starts as an empty string rather than null, while every number and
                // pattern starts at zero.
                psWaveFile = string.Empty;
            }
            /// <summary>
            /// Gets or Sets property of type Uint32 to control 
            /// the duration of beep played at remote scanner during remote feedback.
            /// </summary>
            public UInt32 BeepTime
            {
                get
                {
                    return pnBeepTime;
                }
                set
                {
                    pnBeepTime = value;
                }
            }
            /// <summary>
            /// Gets or Sets property of type Uint32 to control 
            /// the frequency of beep played at remote scanner during remote feedback.
            /// </summary>
            public UInt32 BeepFrequency
            {
                get
                {
                    return pnBeepFrequency;
                }
                set
                {
                    pnBeepFrequency = value;
                }
            }
            /// <summary>
            /// Gets or Sets property of type Uint32 to control 
            /// the duration of LED played at remote scanner during remote feedback.
            /// </summary>
            public UInt32 LEDTime
            {
                get
                {
                    return pnLEDTime;
                }
                set
                {
                    pnLEDTime = value;
                }
            }
            /// <summary>
            /// Gets or Sets property of type string to control 
            /// the wave file played at remote scanner during remote feedback.
            /// </summary>
            public string WaveFile
            {
                get
                {
                    return psWaveFile;
                }
                set
                {
                    // Stores whatever is assigned, null included. DoRemoteFeedback passes it on
                    // unchanged.
                    psWaveFile = value;
                }
            }
            /// <summary>
            /// Gets or Sets property of type BEEPPATTERN to control 
            /// the pattern of beep produced at remote scanner during remote feedback.
            /// </summary>       
            public BEEPPATTERN BeepPattern
            {
                get
                {
                    return peBeepPattern;
                }
                set
                {
                    peBeepPattern = value;
                }
            }
            /// <summary>
            /// Gets or Sets property of type LEDPATTERN to control 
            /// the pattern of LED produced at remote scanner during remote feedback.
            /// </summary>
            public LEDPATTERN LEDPattern
            {
                get
                {
                    return peLEDPattern;
                }
                set
                {
                    peLEDPattern = value;
                }
            }
        }
    }
}
