/*
 * Drives an opened barcode device in three reading modes: a blocking read on the caller's thread,
 * a one-shot asynchronous read on a worker thread, and a buffered read loop on a worker thread
 * that is steered through four native events. The shared pReadingState, written under
 * _ReadThreadLocker, keeps the modes apart, so a start method returns READPENDING while another
 * mode holds the state. ScanBufferStart, Scan and the pause, resume and stop methods follow one
 * handshake: create a ManualResetEvent, wake or start the worker, and block until the worker
 * stores a result field and sets the event. Scan data passes through pGlobalScanData and
 * GlobalScanCollection and reaches OnScan handlers through hidden controls that marshal calls onto
 * the creating thread. A separate status thread turns driver notifications into OnStatus events
 * the same way. Disable and Dispose stop the workers before the device handle is released.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources;

namespace Symbol.Barcode2
{
    /// <summary>
    /// Caller can instantiate this class to interact with a
    ///  barcode scanner.
    /// </summary>
    public class Barcode2 : IDisposable
    {
        #region private_define
        /// <summary>
        /// infinite Win API constant not defined in .NET libraries.
        /// </summary>
        const UInt32 INFINITE = 0xFFFFFFFF;

        /// <summary>
        /// Maximum wait time in ms for a status event.
        /// </summary>
        const int MAX_WAIT = 500;
        #endregion

        #region private_variables
        /// <summary>
        /// Becomes true in Enable right after the native enable and false in Disable after the
        /// native disable. The worker threads test it before raising events. The Version,
        /// RemoteScanner and DeviceInfo getters call Enable when it is false.
        /// </summary>
        private bool pbEnabled;
        /// <summary>
        /// The same manager is handed to Devices and to each PInvokes, so all error texts come from
        /// one resource set. The internal constructor lets the caller choose its base name.
        /// </summary>
        internal ResourceManager Resource;
        /// <summary>
        /// Built in Initialize only after the device handle is open. Enable pushes its reader,
        /// decoder, scanner and interface parts to the device, and SetIsModifiedFlags marks them
        /// dirty again after Disable.
        /// </summary>
        private Config pConfig;
        /// <summary>
        /// Created on first read of Version and then reused.
        /// </summary>
        private Version pVersion;
        /// <summary>
        /// Native-call wrapper, replaced on each Initialize. Every device call in this class goes
        /// through it except the two externs used on the finalizer path.
        /// </summary>
        internal PInvokes PInvokes;
        /// <summary>
        /// Created on first read of RemoteScanner and then reused.
        /// </summary>
        private RemoteScanner pRemoteScanner;
        /// <summary>
        /// Created on first read of DeviceInfo and then reused. The document-capture adjustment in
        /// that getter runs only on that first creation.
        /// </summary>
        private DeviceInfo pDeviceInfo;
        /// <summary>
        /// True while a read is outstanding. ScanWait sets it around its blocking call. The async
        /// thread sets it only after the driver accepts the read. The buffered loop sets it while
        /// buffering and clears it on pause. ScanBufferClear uses it to decide whether to pause
        /// around clearing the driver buffer.
        /// </summary>
        private bool pbIsScanPending;
        /// <summary>
        /// Set when pushing interface parameters fails with the one result code Enable checks for
        /// before the device is enabled. Enable then pushes them again after the native enable and
        /// clears the flag.
        /// </summary>
        private bool pbSetInterfaceParamsAfterEnable;
        /// <summary>
        /// Written under pLockDisableInProgressFlagAccess. While it is true, the async thread
        /// refuses to start a read, and the scan and status threads raise no events.
        /// </summary>
        private bool pbIsDisableInProgress;
        #endregion

        #region protected_variables
        /// <summary>
        /// Static, so one lock is shared by every Barcode2 in the process. It guards writes to
        /// pReadingState and edits of GlobalScanCollection. Reads of pReadingState are not taken
        /// under it.
        /// </summary>
        private static readonly object _ReadThreadLocker = new object();
        /// <summary>
        /// Per-instance lock around the whole Enable sequence. A second caller waits, then returns
        /// at the IsEnabled check.
        /// </summary>
        private readonly object AccessEnablingObject = new object();
        /// <summary>
        /// Stays zero until Initialize opens the device. Close acts only when it is non-zero and
        /// sets it back to zero afterwards.
        /// </summary>
        private IntPtr ipBarcodeHandle = IntPtr.Zero;
        /// <summary>
        /// Native buffer that a single read writes its label into. ReadLabelWait,
        /// SCAN_ReadLabelEvent and UnMarshalBufferToScanData all use this one address. The
        /// finalizer path frees it directly.
        /// </summary>
        internal IntPtr ipScanBufferPointer = IntPtr.Zero;          //Stores the buffer address
        /// <summary>
        /// One reusable ScanData that every read unmarshals into. Callers normally get Copy()
        /// snapshots so the next read cannot overwrite what they hold. The invalid-timeout path of
        /// ScanWait returns this object itself.
        /// </summary>
        internal ScanData pGlobalScanData = new ScanData();
        /// <summary>
        /// Non-zero only while Disable waits for the buffered thread. Every exit of
        /// BufferedScanThread sets it when non-zero, so the wait in CleanUpScanThread can end
        /// before its 500 ms limit.
        /// </summary>
        private IntPtr ipBuffScanDisposeWaitEvent = IntPtr.Zero;    //Shared buffer dispose event
        /// <summary>
        /// Same role for the async thread: non-zero only during Disable, and signaled by
        /// AsyncScanThread on each of its exits while it is set.
        /// </summary>
        private IntPtr ipAsyncScanDisposeWaitEvent = IntPtr.Zero;   //Shared async scan dispose event
        /// <summary>
        /// First handle in the handle array. This event is signaled when there is data available to read.
        /// </summary>
        private IntPtr ipBufferedScanReadEventHandle = IntPtr.Zero;
        /// <summary>
        /// Second handle in the handle array. This event is signaled when thread is to be exited.
        /// </summary>
        private IntPtr ipBufferedScanStopEventHandle = IntPtr.Zero;
        /// <summary>
        /// Third handle in the handle array. This event is signaled when scan buffer is to be paused.
        /// </summary>
        private IntPtr ipBufferedScanPauseEventHandle = IntPtr.Zero;
        /// <summary>
        /// Fourth handle in the handle array. This event is signaled when scan buffer is to be resumed.
        /// </summary>
        private IntPtr ipBufferedScanResumeEventHandle = IntPtr.Zero;
        /// <summary>
        /// Used to sync up with the asyncrhonous scan thread during an ScanCancel method
        /// </summary>
        private IntPtr ipScanCancelWaitEvent = IntPtr.Zero;
        /// <summary>
        /// The slot order is the contract with the buffered loop: data, stop, pause, resume.
        /// WaitForMultipleObjects returns the index of the signaled handle, which the loop reads as
        /// WAIT_OBJECT_0 to WAIT_OBJECT_3. When several handles are signaled at once, the lowest
        /// index is reported, so pending data is handled before a stop.
        /// </summary>
        private IntPtr[] pBufferScanHandles = new IntPtr[4];
        /// <summary>
        /// Field initializers run inside the constructor, so this control's window belongs to the
        /// thread that creates the Barcode2. Control.Invoke then runs OnScan handlers on that
        /// thread, which must keep pumping messages for the call to complete.
        /// </summary>
        private Control OnScanInvokeControl = CreateInvokeControl();    //used to make raised events thread safe
        /// <summary>
        /// Separate control for OnStatus, so disposing one set of handlers leaves the other control
        /// in place until its own cleanup.
        /// </summary>
        private Control OnStatusInvokeControl = CreateInvokeControl();  //used to make raised events thread safe
        /// <summary>
        /// Guards only the writes of pbIsDisableInProgress in Disable. The worker threads read the
        /// flag without it.
        /// </summary>
        private object pLockDisableInProgressFlagAccess = new object();

        /// <summary>
        /// Invoke needs the control's window handle, so it is created with the control, on the
        /// thread that makes the Barcode2.
        /// </summary>
        private static Control CreateInvokeControl()
        {
            Control xControl = new Control();
            xControl.CreateControl();
            return xControl;
        }
        #endregion

        #region constructors
        /// <summary>
        /// Constructor - Creates a barcode object using the default device found in supported
        /// devices array.
        /// </summary>
        public Barcode2()
        {
            // Devices is given this manager before SupportedDevices is read below, so any text
            // Devices needs comes from the same resources.
            Resource = new ResourceManager("Symbol.Barcode2.Resource", this.GetType().Assembly);
            Devices.Resource = Resource;
            if (Devices.SupportedDevices.Length > 0)
            {
                // The first supported device is the default. An empty list throws
                // E_SCN_INVALIDDEVICE and opens nothing.
                Initialize(Devices.SupportedDevices[0].DeviceName);
            }
            else
            {
                // The message joins two resource strings, the generic invalid-device text followed
                // by the text for the result code.
                throw new Symbol.Barcode2.OperationFailureException(Resource.GetString("INVALIDDEVICE") + Resource.GetString("E_SCN_INVALIDDEVICE"),
                    Symbol.Barcode2.Results.E_SCN_INVALIDDEVICE);
            }
        }

        /// <summary>
        /// Constructor - Creates a barcode object associated with the device specified.
        /// </summary>
        /// <param name="DeviceName">Name of scanning device.</param>
        public Barcode2(string DeviceName)
        {
            Resource = new ResourceManager("Symbol.Barcode2.Resource", this.GetType().Assembly);
            Devices.Resource = Resource;
            // The name goes to Initialize as is, without a lookup in SupportedDevices.
            Initialize(DeviceName);
        }

        /// <summary>
        /// Constructor - Creates a barcode object associated with device specified in the argument.
        /// </summary>
        /// <param name="scannerDevice">A Device enumerator will be associated with the 
        /// barcode object.</param>
        public Barcode2(Device scannerDevice)
        {
            Resource = new ResourceManager("Symbol.Barcode2.Resource", this.GetType().Assembly);
            Devices.Resource = Resource;
            // Only the device's name is used. A null Device fails here with NullReferenceException
            // before anything is opened.
            Initialize(scannerDevice.DeviceName);
        }

        /// <summary>
        /// Constructor - Creates a barcode object that is to be associated to a device of type passed in.
        /// </summary>
        /// <param name="deviceType">DeviceType enumeration to specify a specific type of device to be
        /// created.</param>
        public Barcode2(DEVICETYPES deviceType)
        {
            Resource = new ResourceManager("Symbol.Barcode2.Resource", this.GetType().Assembly);
            Devices.Resource = Resource;
            // All device selection for the enum constructors happens in DeviceTypeInit.
            DeviceTypeInit(deviceType);
        }

        /// <summary>
        /// Constructor - Creates a barcode object that shares a common resource file
        /// </summary>
        /// <param name="deviceType">DeviceType enumeration to specify a specific type of device to be
        /// created.</param>
        /// <param name="resourceBaseName">Name of the base resource file</param>
        internal Barcode2(DEVICETYPES deviceType, string resourceBaseName)
        {
            // Same as the public enum constructor except that the resource base name comes from
            // the caller.
            Resource = new ResourceManager(resourceBaseName, this.GetType().Assembly);
            Devices.Resource = Resource;
            DeviceTypeInit(deviceType);
        }
        #endregion

        #region implementation
        /// <summary>
        /// Creates a barcode object that is to be associated to a device of type passed in.
        /// </summary>
        /// <param name="deviceType">DeviceType enumeration to specify a specific type of device to be
        /// created.</param>
        internal void DeviceTypeInit(DEVICETYPES deviceType)
        {
            // UNKNOWN is a usage error and throws InvalidUsageException. A valid type with no
            // matching device throws OperationFailureException further down instead.
            if (deviceType == DEVICETYPES.UNKNOWN)
            {
                throw new Symbol.Barcode2.InvalidUsageException(Resource.GetString("DEVICENOTUNKNOWN"));
            }
            else if (deviceType == DEVICETYPES.FIRSTAVAILABLE)
            {
                // FIRSTAVAILABLE behaves exactly like the parameterless constructor.
                if (Devices.SupportedDevices.Length > 0)
                {
                    Initialize(Devices.SupportedDevices[0].DeviceName);
                }
                else
                {
                    throw new Symbol.Barcode2.OperationFailureException(Resource.GetString("INVALIDDEVICE") + Resource.GetString("E_SCN_INVALIDDEVICE"),
                        Symbol.Barcode2.Results.E_SCN_INVALIDDEVICE);
                }
            }
            else
            {
                // The first supported device whose type matches is opened and the method returns.
                // Later matches are ignored.
                foreach (Device scannerDevice in Devices.SupportedDevices)
                {
                    if (scannerDevice.DeviceType == deviceType)
                    {
                        Initialize(scannerDevice.DeviceName);
                        return;
                    }
                }
                // Reached only when no supported device has the requested type, which includes an
                // empty device list.
                throw new Symbol.Barcode2.OperationFailureException(Resource.GetString("INVALIDDEVICE") + Resource.GetString("E_SCN_INVALIDDEVICE"),
                    Symbol.Barcode2.Results.E_SCN_INVALIDDEVICE);
            }
        }

        /// <summary>
        /// Opens the named device and creates the configuration object.
        /// </summary>
        /// <param name="sDeviceName">Name of scanning device.</param>
        private void Initialize(string sDeviceName)
        {
            // A new wrapper is built per Initialize and given the resource manager for its error
            // texts.
            PInvokes = new PInvokes(Resource);
            // Open fills ipBarcodeHandle by reference. Config is built only after this, and it
            // receives this object, through which the handle and PInvokes are reachable.
            PInvokes.Open(sDeviceName, ref ipBarcodeHandle);
            pConfig = new Config(this);
            // Handler counts and the disposed flag start from zero and false for the newly opened
            // device.
            ScanEventHandlerCount = 0;
            StatusEventHandlerCount = 0;
            bIsDisposed = false;
        }

        /// <summary>
        /// Starts the status thread if it is not running and someone listens for status events.
        /// </summary>
        internal void StartStatusThread()
        {
            // Both conditions must hold: no status thread already running and at least one
            // OnStatus handler. If no handler is attached yet, adding one later starts the thread,
            // provided the device is enabled.
            if (!pbIsStatusThreadRunning && PrivateOnStatus != null)
            {
                // Set before the thread runs, so a second call cannot start another one.
                pbIsStatusThreadRunning = true;
                // A new Thread is a foreground thread by default. It ends when StatusThread's loop
                // stops: no handlers left, a failed wait, event type 0, or m_bExitStatusThread
                // set.
                new Thread(new ThreadStart(StatusThread)).Start();
            }
        }

        /// <summary>
        /// Handle of the opened barcode device.
        /// </summary>
        internal IntPtr BarcodeHandle
        {
            get
            {
                return ipBarcodeHandle;
            }
        }
        #endregion

        #region public_events
        /// <summary>
        /// Called when data is available on a barcode scan.  The thread this function is called
        /// from depends upon the state of the class when OnScan was added. If OnScan is added when
        /// static read mode is in use, the event thread will be the same as caller's thread.  
        /// All other cases, the event function will be called from a worker thread.
        /// </summary>
        public event OnScanHandler OnScan
        {

            add
            {
                // Added to the private event that RaiseOnScanCallback invokes.
                PrivateOnScan += value;
                // The count rises on every add, including a second add of the same delegate.
                // RaiseOnScanCallback, ScanBufferStart and GetScannedData test the count, not the
                // delegate.
                ScanEventHandlerCount++;
                //If scan buffer was started without any callback the add a consumer task thread
                if (pReadingState == ScanState.ScanBufferNoEvent)
                {
                    // Switching a collect-only buffered scan to ScanBuffer makes the running loop
                    // start fetching driver-buffered labels and raising OnScan at its next data
                    // event. Scans collected earlier are still in GlobalScanCollection and go out
                    // with that first batch.
                    lock (_ReadThreadLocker)
                    {
                        //Now State is changed to Buffered Scan with Event
                        pReadingState = ScanState.ScanBuffer;
                    }
                }
            }
            remove
            {
                // Removes the delegate from the private event.
                PrivateOnScan -= value;
                // The count falls on every remove, so each remove must match an earlier add for
                // the count to stay in step with the delegate.
                ScanEventHandlerCount--;
                // While a buffered scan is delivering events, a remove returns the loop to
                // collect-only mode. Scans then pile up in GlobalScanCollection for
                // GetScannedData.
                if (pReadingState == ScanState.ScanBuffer)
                {
                    lock (_ReadThreadLocker)
                    {
                        //State is changed to Buffered Scan without Event
                        pReadingState = ScanState.ScanBufferNoEvent;
                    }
                }
            }
        }

        /// <summary>
        /// Called when an event (e.g. image-captured) notification is sent.  The thread the
        /// function is called from is a worker thread.
        /// </summary>
        public event OnStatusHandler OnStatus
        {
            add
            {
                // Added to the private event that RaiseOnStatusCallback invokes.
                PrivateOnStatus += value;
                StatusEventHandlerCount++;
                // The thread is started here only when the device is already enabled. Otherwise
                // Enable starts it at its end.
                if (pbEnabled)
                {
                    StartStatusThread();
                }
                Thread.Sleep(1); //give status thread a chance to start
            }
            remove
            {
                // The status thread checks PrivateOnStatus at the top of each pass. After the last
                // handler is removed, it ends once its current WaitEvent returns.
                PrivateOnStatus -= value;
                StatusEventHandlerCount--;
                Thread.Sleep(1); //give status thread a chance to start
            }
        }
        #endregion

        #region public_properties
        /// <summary>
        /// Access to the device's configuration.
        /// </summary>
        public Config Config
        {
            // Returned even before Enable. Parts created here are pushed to the device by the Set
            // calls in Enable.
            get
            {
                return pConfig;
            }
        }

        /// <summary>
        /// Access to the device's version information.
        /// </summary>
        public Version Version
        {
            get
            {
                // Reading Version enables the device as a side effect, with every step and failure
                // of Enable.
                if (!pbEnabled)
                {
                    Enable();
                }
                // Built once. Later reads return the cached object even across Disable and Enable.
                if (pVersion == null)
                {
                    pVersion = new Version(PInvokes);
                }
                return pVersion;
            }
        }

        /// <summary>
        /// Provides access to remote scanner.
        /// </summary>
        /// <value>Returns the remote scanner object associated with the scanner.</value>
        public RemoteScanner RemoteScanner
        {
            get
            {
                // Like Version, this getter enables the device first if needed.
                if (!pbEnabled)
                {
                    Enable();
                }

                // Built once and reused.
                if (pRemoteScanner == null)
                {
                    pRemoteScanner = new RemoteScanner(PInvokes);
                }

                return pRemoteScanner;
            }
        }

        /// <summary>
        /// This property will invoke a function that will initialize a DeviceInfo object that
        /// reports hardware/firmware.
        /// </summary>
        public DeviceInfo DeviceInfo
        {
            get
            {
                // Like Version, this getter enables the device first if needed.
                if (!pbEnabled)
                {
                    Enable();
                }

                if (pDeviceInfo == null)
                {
                    // The DeviceInfo constructor queries the device at once through GetDeviceInfo.
                    pDeviceInfo = new DeviceInfo(this.PInvokes);
                    //Make sure document capture enum type set properly
                    if ((pConfig.Decoders.DOCCAP.IsSupported) && ((Int16)pDeviceInfo.DocCapVersion == 0))
                    {
                        // Only on first creation: when the DOCCAP decoder is supported but the
                        // device reported version 0, the internal field is set to DOCCAP_1. A
                        // cached DeviceInfo is not checked again.
                        pDeviceInfo.pDocumentCapture = DOCCAP_VERSION.DOCCAP_1;
                    }
                }
                return pDeviceInfo;
            }
        }
        /// <summary>
        /// Determines if the scanner has been enabled.
        /// </summary>
        /// <value>True if enabled.</value>
        public bool IsEnabled
        {
            get
            {
                return this.pbEnabled;
            }
        }

        /// <summary>
        /// Determines if a barcode scan is pending (i.e. ScanAsync was called without 
        /// OnScan event control).
        /// </summary>
        /// <value>True if scan is pending.</value>
        public bool IsScanPending
        {
            get
            {
                // Also true during a running, unpaused buffered scan, not only during the
                // asynchronous read the summary names.
                return this.pbIsScanPending;
            }
        }
        #endregion

        #region public_methods
        /// <summary>
        /// Synchronous method that performs the following: initializes necessary variables for a
        /// a subsequent scan buffer start/stop, scan, or scan cancel; communicates with the OS
        /// drivers; and updates the device's hardware.
        /// </summary>
        public void Enable()
        {
            // Throws ObjectDisposedException after Dispose, before the lock is taken.
            CheckDisposed();
            // The whole sequence runs under this lock. A caller that waited here finds IsEnabled
            // true and returns without enabling again.
            lock (AccessEnablingObject)
            {
                PInvokes myPInvokes = PInvokes; //Make a local copy.
                //Set Interface settings and Enable
                if (IsEnabled)
                {
                    return;
                }

                //A parse error while setting the interface parameters is
                //remembered so that the parameters are set again once
                //the device has been enabled.
               
                try
                {
                    // Interface parameters are pushed before the native enable, and only when the
                    // interface part exists and has been changed.
                    if (pConfig.pInterface != null)
                    {
                        if (pConfig.Interface.IsModified)
                        {
                            pConfig.Interface.Set();
                        }
                    }
                }
                catch (OperationFailureException e)
                {
                    // Only the single result code written here as a raw number is deferred, and
                    // only while the device is not yet enabled. Any other failure is thrown again
                    // and Enable stops before the native enable.
                    if ((!pbEnabled) && (((Symbol.Barcode2.Results)(-1610612720)) == ((Symbol.Barcode2.Results)e.Result)))
                    {
                        //Mark this as pending to later try setting it after done with enabling.
                        pbSetInterfaceParamsAfterEnable = true;
                    }
                    else
                    {
                        //throw whatever the library throws
                        throw e;
                    }
                }
                

                //Make sure current previewed setting is enabled.
                myPInvokes.Enable();
                // Set right after the native enable. The parts are then pushed in a fixed order:
                // reader, decoders, scanner, then any deferred interface parameters.
                this.pbEnabled = true;

                // Each part is pushed only if it has been created. Parts never touched through
                // Config are skipped.
                if (pConfig.pReader != null)
                {
                    pConfig.Reader.Set();
                }

                if (pConfig.pDecoders != null)
                {
                    pConfig.Decoders.Set();
                }

                if (pConfig.pScanner != null)
                {
                    pConfig.Scanner.Set();
                }
                // Retries the interface parameters deferred by the catch above, now that the
                // device is enabled.
                if (pbSetInterfaceParamsAfterEnable)
                {
                    if (pConfig.pInterface != null)
                    {
                        pConfig.Interface.Set();
                    }
                    // Cleared even when the interface part is missing, so the deferral never
                    // carries over to a later Enable.
                    pbSetInterfaceParamsAfterEnable = false;
                }

                // Create space for reading scans.
                pConfig.AllocateScanDataSpace();
                // Starts the status thread only if OnStatus has handlers and the thread is not
                // already running.
                StartStatusThread();
            }
        }

        /// <summary>
        /// Cancels a pending asynchronous scan.
        /// </summary>
        /// <returns>Result of the cancel request.</returns>
        public Results ScanCancel()
        {
            // Set from the async thread's Results, or E_SCN_READNOTPENDING when no asynchronous
            // read is running.
            Results iResult;
            // Acts only while an asynchronous read thread runs. Otherwise the result is
            // E_SCN_READNOTPENDING, unless a buffered scan with events is running, in which case
            // the check below throws.
            if (pbAsyncScanThreadRunning)
            {
                // The request ID is the one SCAN_ReadLabelEvent returned to the async thread when
                // it submitted the read.
                iResult = PInvokes.CancelRead(ipBarcodeHandle, puAsyncScanRequestID);
                if (iResult == Results.SUCCESS)
                {
                    //Wait for the asynchronous scan thread to finish
                    ipScanCancelWaitEvent = PInvokes.CreateEventWrapper(IntPtr.Zero, 1, 0, null);
                    try
                    {
                        // Waits up to MAX_WAIT (500 ms) for the async thread, which sets this
                        // event after its read completes. The wait returns 0 when the event was
                        // signaled.
                        if (PInvokes.WaitForSingleObject(ipScanCancelWaitEvent, MAX_WAIT) == 0)
                        {
                            PInvokes.ResetEvent(ipScanCancelWaitEvent);
                        }
                    }
                    catch (OperationFailureException)
                    { // time out catch.
                    }
                    // The handle is closed and the field zeroed, so the async thread's later check
                    // skips it. If the thread arrives after this, it sets no event.
                    PInvokes.CloseHandleWrapper(ipScanCancelWaitEvent);
                    ipScanCancelWaitEvent = IntPtr.Zero;
                }
                // E_SCN_READNOTPENDING and SUCCESS both pass. Any other cancel result resets the
                // state to None and throws with the result code.
                if ((iResult != Results.E_SCN_READNOTPENDING) && (iResult != Results.SUCCESS))
                {
                    lock (_ReadThreadLocker)
                    {
                        pReadingState = ScanState.None;
                    }
                    throw new OperationFailureException("SCAN_CancelRead: " + iResult.ToString(), iResult);
                }
            }
            else
            {
                iResult = Results.E_SCN_READNOTPENDING;
            }

            // Checked even when nothing was cancelled. During a buffered scan with events the call
            // throws InvalidRequestException. ScanBufferNoEvent and ScanPaused do not trigger
            // this.
            if (pReadingState == ScanState.ScanBuffer)
            {
                throw new InvalidRequestException(Resource.GetString("CANCEL_DURING_BUFFER"));
            }
            return iResult;
        }

        /// <summary>
        /// Returns the number of scans held in the buffer, or -1 if no buffered scan is running.
        /// </summary>
        public int ScanBufferCount()
        {
            // -1 means no buffered thread is running. Otherwise the result is the driver's count
            // plus the scans already moved into GlobalScanCollection, for example 3 in the driver
            // and 2 collected gives 5.
            if (pBufferedScanThreadRunning)
            {
                UInt32 uCount = 0;
                PInvokes.GetBufferedReadCount(ipBarcodeHandle, ref uCount);
                return (int)uCount + GlobalScanCollection.Length;
            }
            return -1;
        }

        /// <summary>
        /// Clears all scans held in the buffer.
        /// </summary>
        public Results ScanBufferClear()
        {
            Results iResult = Results.SUCCESS;
            if (pBufferedScanThreadRunning)
            {
                // While a read is pending, the buffered scan is paused first, which cancels that
                // read, then cleared and resumed. A scan that is already paused has
                // pbIsScanPending false and is cleared directly.
                if (pbIsScanPending)
                {
                    ScanBufferPause();
                    iResult = PInvokes.ClearBufferedReads(ipBarcodeHandle);
                    ScanBufferResume();
                }
                else
                {
                    iResult = PInvokes.ClearBufferedReads(ipBarcodeHandle);
                }
                // Scans collected on this side but not yet delivered or fetched are dropped as
                // well.
                GlobalScanCollection.Clear();
                return iResult;
            }
            // Returned when no buffered thread is running. Nothing is cleared then.
            return Results.NOBUFFEREDSCANS_PENDING;
        }

        /// <summary>
        /// Synchronous scan that waits until a barcode is read or the timeout expires.
        /// </summary>
        /// <param name="timeout">Timeout in ms, between 1000 and 300000.</param>
        public ScanData ScanWait(int timeout)
        {
            // Works only when no other mode holds the state. Otherwise a fresh ScanData carrying
            // E_SCN_READPENDING is returned and the device is not touched.
            if (pReadingState == ScanState.None)
            {
                // Enabling, pushing all parameters, resetting the shared data and applying the
                // trigger all happen before the timeout check. A timeout of 500 therefore still
                // enables the device before INVALID_TIMEOUT comes back.
                Enable();
                pConfig.SetAllParameters();
                pGlobalScanData.Reset();
                ControlSoftTrigger();
                // Valid range is 1000 to 300000 inclusive. Unlike Scan, 0 is rejected here.
                if ((timeout < 1000) || (timeout > 300000))
                {
                    pGlobalScanData.Result = Results.INVALID_TIMEOUT;
                    return pGlobalScanData;
                }
                pbIsScanPending = true;
                Results iResult = Results.SUCCESS;
                lock (_ReadThreadLocker)
                {
                    // While in ScanWait, the other start methods return READPENDING.
                    pReadingState = ScanState.ScanWait;
                }
                // Blocks the caller's thread inside the driver until a label is read or the
                // timeout expires, and stores the driver result in Result.
                iResult = PInvokes.ReadLabelWait(ipScanBufferPointer, ref pGlobalScanData, timeout);
                pGlobalScanData.Result = iResult;
                lock (_ReadThreadLocker)
                {
                    pReadingState = ScanState.None;
                }
                pbIsScanPending = false;
                // A copy is returned, so the caller's object survives later reads into
                // pGlobalScanData.
                return pGlobalScanData.Copy();
            }

            ScanData xPendingData = new ScanData();
            xPendingData.Result = Results.E_SCN_READPENDING;
            return xPendingData;
        }

        /// <summary>
        /// Starts an asynchronous scan without timeout.
        /// </summary>
        public Results Scan()
        {
            // A timeout of 0 makes the async thread submit its read with no timeout.
            return Scan(0);
        }

        /// <summary>
        /// Adds the delegate to OnScan and starts an asynchronous scan without timeout.
        /// </summary>
        /// <param name="ScanDelegate">Delegate called when the scan completes.</param>
        public Results Scan(OnScanHandler ScanDelegate)
        {
            // A null delegate is rejected before OnScan is touched.
            if (ScanDelegate == null)
            {
                throw new InvalidUsageException(Resource.GetString("INVALIDPARAM"));
            }
            // The handler stays subscribed after the scan completes. Calling this again with the
            // same delegate subscribes it twice, so it runs twice per scan. It is also added when
            // the scan below returns READPENDING.
            OnScan += ScanDelegate;
            return Scan(0);
        }

        /// <summary>
        /// Starts an asynchronous scan.
        /// </summary>
        /// <param name="timeout">Timeout in ms: 0 for none, otherwise between 1000 and 300000.</param>
        public Results Scan(UInt32 timeout)
        {
            // Only when no mode holds the state. Otherwise E_SCN_READPENDING is returned and
            // nothing happens.
            if (pReadingState == ScanState.None)
            {
                Enable();
                pConfig.SetAllParameters();
                // 0 means no timeout. Values from 1 to 999 and above 300000 are rejected, for
                // example 500 gives INVALID_TIMEOUT while 0 and 1000 pass. The device is already
                // enabled and configured by this point.
                if (((timeout != 0) && (timeout < 1000)) || (timeout > 300000))
                {
                    return Results.INVALID_TIMEOUT;
                }
                // Stored for AsyncScanThread, which reads it to work out the read timeout.
                pnAsyncScanTimeout = timeout;
                lock (_ReadThreadLocker)
                {
                    // Set before the thread starts, so later start calls return READPENDING until
                    // the thread sets the state back to None.
                    pReadingState = ScanState.Scan;
                }
                pGlobalScanData.Reset();

                //Wait until the scan thread has submitted the read
                m_hAsyncScanWait = new ManualResetEvent(false);
                // The wait event is created before the thread starts, so every Set the thread
                // makes on its early paths reaches this caller.
                new Thread(new ThreadStart(AsyncScanThread)).Start();
                if (m_hAsyncScanWait != null)
                {
                    // Blocks until the thread has either submitted the read or failed, then drops
                    // the event so the next Scan creates its own.
                    m_hAsyncScanWait.WaitOne();
                    m_hAsyncScanWait.Reset();
                    m_hAsyncScanWait = null;
                }
                // SUCCESS means the read was submitted, not that a label was read. The data comes
                // later through OnScan, or through GetScannedData when no handler is attached.
                return m_AsyncScanResult;
            }
            return Results.E_SCN_READPENDING;
        }

        /// <summary>
        /// Starts a buffered scan, or resumes it if paused.
        /// </summary>
        public Results ScanBufferStart()
        {
            // A buffered scan already running without handlers is not started a second time.
            if ((pReadingState == ScanState.None) || ((pReadingState == ScanState.ScanBufferNoEvent) && !pBufferedScanThreadRunning))
            {
                // Device enabled and all parameters pushed before the state changes.
                Enable();
                pConfig.SetAllParameters();
                pbIsScanPending = true;
                // The handler count at start chooses the mode. With handlers the loop fetches
                // buffered labels and raises OnScan. Without handlers it only collects into
                // GlobalScanCollection.
                if (ScanEventHandlerCount > 0)
                {
                    lock (_ReadThreadLocker)
                    {
                        pReadingState = ScanState.ScanBuffer;
                    }
                }
                else
                {
                    lock (_ReadThreadLocker)
                    {
                        pReadingState = ScanState.ScanBufferNoEvent;
                    }
                }

                //Wait until the buffered scan thread has started
                m_hBufferedScanStartWait = new ManualResetEvent(false);
                // Same handshake as Scan: the event is created first, then the worker starts, and
                // the caller waits for the worker's start result.
                new Thread(new ThreadStart(BufferedScanThread)).Start();
                if (m_hBufferedScanStartWait != null)
                {
                    // Released once StartBufferingReads succeeded or any start step failed.
                    m_hBufferedScanStartWait.WaitOne();
                    m_hBufferedScanStartWait.Reset();
                    m_hBufferedScanStartWait = null;
                }
                // Holds SUCCESS only when the native buffering actually started.
                return m_BufferedScanStartResult;
            }
            // A paused scan is resumed instead of being started again.
            if (pReadingState == ScanState.ScanPaused)
            {
                return ScanBufferResume();
            }
            // Any other state, including a running collect-only scan, returns E_SCN_READPENDING.
            return Results.E_SCN_READPENDING;
        }

        /// <summary>
        /// Returns the scanned data collected when no OnScan handler is attached.
        /// </summary>
        public ScanDataCollection GetScannedData()
        {
            ScanDataCollection xScanCollection = null;
            int iCount = 0;
            int iCopied = 0;
            // -1 or less returns every collected scan, 0 returns null, and a positive value caps
            // how many are returned per call.
            int iMaxCollection = this.Config.MaxScanDataCollection;

            // In the buffered states, data comes from GlobalScanCollection.
            if ((pReadingState == ScanState.ScanBuffer) || (pReadingState == ScanState.ScanPaused) ||
                (pReadingState == ScanState.ScanBufferNoEvent))
            {
                // With OnScan handlers attached nothing is returned, because the loop delivers the
                // data through the event and the result stays null.
                if (ScanEventHandlerCount == 0)
                {
                    if (iMaxCollection <= -1)
                    {
                        iCount = GlobalScanCollection.Length;
                    }
                    else if (iMaxCollection == 0)
                    {
                        return null;
                    }
                    else
                    {
                        // Example: a cap of 2 with 5 collected scans copies the first 2, which are
                        // the oldest, and leaves 3 for the next call.
                        iCount = iMaxCollection;
                    }

                    // Copies are handed out, so clearing or reusing the stored items does not
                    // change what the caller holds.
                    xScanCollection = new ScanDataCollection();
                    foreach (ScanData xScanData in GlobalScanCollection)
                    {
                        xScanCollection.Add(xScanData.Copy());
                        iCopied++;
                        if (iCopied == iCount)
                        {
                            break;
                        }
                    }
                    // Removing index 0 iCopied times drops exactly the items copied, since the
                    // copy loop took them from the front.
                    for (int i = 0; i < iCopied; i++)
                    {
                        // The lock is taken per removal, so the buffered loop can add scans
                        // between removals. Those new scans go to the back of the collection.
                        lock (_ReadThreadLocker)
                        {
                            GlobalScanCollection.Remove(0);
                        }
                    }
                }
            }
            else if (pGlobalScanData.Length > 0)
            {
                // Outside buffered mode, the one scan left by ScanWait or an asynchronous read is
                // returned once. pGlobalScanData is then reset, so a second call returns null.
                xScanCollection = new ScanDataCollection();
                xScanCollection.Add(pGlobalScanData.Copy());
                pGlobalScanData.Reset();
            }
            // Null when nothing was available or when handlers own the data.
            return xScanCollection;
        }

        /// <summary>
        /// Pauses the buffered scan.
        /// </summary>
        public Results ScanBufferPause()
        {
            // Acts only while the buffered thread runs.
            if (pBufferedScanThreadRunning)
            {
                // Created before the pause event is signaled, so the thread's reply cannot arrive
                // before the wait exists.
                m_hBufferedScanPauseWait = new ManualResetEvent(false);
                // Signals slot 2 of the handle array, which the loop handles as WAIT_OBJECT_2.
                PInvokes.SetEvent(ipBufferedScanPauseEventHandle);
                if (m_hBufferedScanPauseWait != null)
                {
                    // Returns once the loop has paused or failed while pausing. In both cases it
                    // sets this event and writes m_BufferedScanPauseResult first.
                    m_hBufferedScanPauseWait.WaitOne();
                    m_hBufferedScanPauseWait.Reset();
                    m_hBufferedScanPauseWait = null;
                }
            }
            else
            {
                // Stored in the shared result field, which is then returned.
                m_BufferedScanPauseResult = Results.NOBUFFEREDSCANS_PENDING;
            }
            return m_BufferedScanPauseResult;
        }

        /// <summary>
        /// Resumes a paused buffered scan.
        /// </summary>
        public Results ScanBufferResume()
        {
            // Acts only while the buffered thread runs.
            if (pBufferedScanThreadRunning)
            {
                m_hBufferedScanResumeWait = new ManualResetEvent(false);
                // Signals slot 3, which the loop handles as WAIT_OBJECT_3.
                PInvokes.SetEvent(ipBufferedScanResumeEventHandle);
                if (m_hBufferedScanResumeWait != null)
                {
                    // The loop sets this event after ResumeBufferingReads succeeds or fails, with
                    // m_BufferedScanResumeResult already written.
                    m_hBufferedScanResumeWait.WaitOne();
                    m_hBufferedScanResumeWait.Reset();
                    m_hBufferedScanResumeWait = null;
                }
            }
            else
            {
                // Stored in the shared result field, which is then returned.
                m_BufferedScanResumeResult = Results.NOBUFFEREDSCANS_PENDING;
            }
            return m_BufferedScanResumeResult;
        }

        /// <summary>
        /// Stops the buffered scan.
        /// </summary>
        public Results ScanBufferStop()
        {
            if (pBufferedScanThreadRunning)
            {
                // A paused scan is resumed first. The loop then issues a new read before it sees
                // the stop, so the CancelRead in the stop branch has a pending read to cancel.
                if (pReadingState == ScanState.ScanPaused)
                {
                    ScanBufferResume();
                }
                m_hBufferedScanStopWait = new ManualResetEvent(false);
                // Signals slot 1, which the loop handles as WAIT_OBJECT_1.
                PInvokes.SetEvent(ipBufferedScanStopEventHandle);
                if (m_hBufferedScanStopWait != null)
                {
                    // Also released by the loop's failure exits, which set this same event.
                    m_hBufferedScanStopWait.WaitOne();
                    m_hBufferedScanStopWait.Reset();
                    m_hBufferedScanStopWait = null;
                }
            }
            else
            {
                // Stored in the shared result field, which is then returned.
                m_BufferedScanStopResult = Results.NOBUFFEREDSCANS_PENDING;
            }
            return m_BufferedScanStopResult;
        }

        /// <summary>
        /// Synchronous method that aborts the following: asynchronous scan (ScanAsync),
        /// and buffered scan calls.  Once this function returns, caller can be guaranteed
        /// that no OnScan events will fire.  Note: that calling Disable is basically
        /// calling Abort and Deinit methods in current Barcode2 library. 
        /// </summary>
        /// <!CAUTION> DO NOT call this function from a OnScan User Event handling routine.
        /// A dead lock occurs if called from OnScan callback function.
        /// </CAUTION>
        public void Disable()
        {
            // Does nothing when the device is not enabled.
            if (IsEnabled)
            {
                lock (pLockDisableInProgressFlagAccess)
                {
                    // Raised first, so a worker that finishes during teardown raises no events and
                    // a new asynchronous read refuses to start.
                    this.pbIsDisableInProgress = true;
                }

                // A temporary event lets CleanUpScanThread wait until the async thread has exited.
                // CleanUpScanThread closes it, and the field is zeroed just after.
                if (pbAsyncScanThreadRunning)
                {
                    ipAsyncScanDisposeWaitEvent = PInvokes.CreateEventWrapper(IntPtr.Zero, 1, 0, null);

                    //Clean up async scan thread
                    CleanUpScanThread(ipAsyncScanDisposeWaitEvent, true);
                    // Zeroed so the thread's later dispose-signal checks skip the closed handle.
                    ipAsyncScanDisposeWaitEvent = IntPtr.Zero;
                }

                // Same teardown for the buffered thread, through ScanBufferStop.
                if (pBufferedScanThreadRunning)
                {
                    ipBuffScanDisposeWaitEvent = PInvokes.CreateEventWrapper(IntPtr.Zero, 1, 0, null);

                    //Clean up buffered scan thread
                    CleanUpScanThread(ipBuffScanDisposeWaitEvent, false);
                    ipBuffScanDisposeWaitEvent = IntPtr.Zero;
                }

                if (pReadingState == ScanState.ScanBufferNoEvent)
                {
                    //Scan buffer was started without any callback. So stop it now
                    ScanBufferStop();
                }


                //De-Allocate scan data space.
                pConfig.DeAllocateScanDataSpace();

                //Make sure current previewed setting is enabled.
                PInvokes.Disable(ipBarcodeHandle);
                // Cleared only after the native disable.
                this.pbEnabled = false;
                // Marks the configuration dirty so the next Enable sends every created part again.
                SetIsModifiedFlags();

                lock (pLockDisableInProgressFlagAccess)
                {
                    // Lowered only when the whole sequence has completed without throwing.
                    this.pbIsDisableInProgress = false;
                }
            }
        }

        /// <summary>
        /// Marks each created configuration part as modified so a later Enable resends it. Parts
        /// never created are skipped.
        /// </summary>
        private void SetIsModifiedFlags()
        {
            //Set all modified flags to true so that upon re-enable 
            //the API can re-load the registry set settings.
            if (pConfig.pScanner != null)
            {
                pConfig.pScanner.pbIsModified = true;
            }

            if (pConfig.pReader != null)
            {
                // Both the imager and the laser sub-objects are marked, whatever the current
                // reader type.
                pConfig.pReader.pReaderSpecific.ImagerSpecific.pbIsModified = true;
                pConfig.pReader.pReaderSpecific.LaserSpecific.pbIsModified = true;
            }

            if (pConfig.pInterface != null)
            {
                // Both interface sub-objects are marked as well.
                pConfig.pInterface.InterfaceSpecific.CamScanSpecific.pbIsModified = true;
                pConfig.pInterface.InterfaceSpecific.SSISpecific.pbIsModified = true;
            }

            if (pConfig.pDecoders != null)
            {
                foreach (Config.DecodersClass.BaseDecoder xDecoder in pConfig.pDecoders.pDecoderList)
                {
                    // List entries whose type name contains UPCEAN are skipped here. The UPCEAN
                    // group is marked once through its own property below.
                    if (xDecoder.ToString().IndexOf("UPCEAN") < 0)
                    {
                        xDecoder.pbIsModified = true;
                    }
                }
                pConfig.pDecoders.UPCEAN.pbIsModified = true;
            }
        }

        /// <summary>
        /// Synchronous method that  uninitializes variables and releases the device handle
        /// </summary>
        private void Close()
        {
            // Acts only on an open handle. Disable runs first so the workers stop before the
            // handle is closed.
            if (ipBarcodeHandle != IntPtr.Zero)
            {
                Disable();

                // Close takes the handle by reference, and the field is set to zero again
                // afterwards.
                PInvokes.Close(ref ipBarcodeHandle);
                ipBarcodeHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Disposes the barcode object.
        /// </summary>
        public void Dispose()
        {
            // The managed path closes the device first, then drops the handlers and disposes both
            // invoke controls.
            Dispose(true);

            CleanUpScanResources();
            CleanUpStatusResources();

            // The finalizer is suppressed, so the native calls are not repeated by Dispose(false).
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Barcode object destructor.
        /// </summary>
        ~Barcode2()
        {
            // The finalizer path frees the scan buffer and closes the handle directly, without
            // Disable. Handlers and invoke controls are left untouched.
            Dispose(false);
        }

        #endregion

        #region scan_threads
        /// <summary>
        /// Raises the OnScan event on the thread of the invoke control.
        /// </summary>
        internal void RaiseOnScanCallback(ScanDataCollection sdColl)
        {
            // The handler count, not the delegate, decides whether OnScan is raised.
            if (ScanEventHandlerCount > 0)
            {
                // Control.Invoke is synchronous, so the worker thread blocks until every handler
                // has returned on the control's thread.
                ControlInvoke(OnScanInvokeControl, PrivateOnScan, new object[] { sdColl });
            }
        }

        /// <summary>
        /// Invokes the delegate through the control, ignoring a control that was already disposed.
        /// </summary>
        internal void ControlInvoke(Control control, Delegate method, params object[] args)
        {
            // Exceptions raised by a handler come back out of Invoke on this worker thread.
            try
            {
                control.Invoke(method, args);
            }
            catch (ObjectDisposedException exDisposed)
            {
                // On ObjectDisposedException the control's Handle is read as a probe. If the read
                // succeeds, the inner throw is caught with exHandle equal to exDisposed and the
                // original exception is thrown again. If the probe fails with another exception
                // type, the original is also thrown again.
                Type xExceptionType = null;
                try
                {
                    IntPtr ipControlHandle = control.Handle;
                    throw exDisposed;
                }
                catch (Exception exHandle)
                {
                    xExceptionType = exHandle.GetType();
                    // The only case that is swallowed is a new ObjectDisposedException from
                    // reading Handle, which shows the control itself has been disposed.
                    if ((exHandle == exDisposed) || (xExceptionType.FullName != "System.ObjectDisposedException"))
                    {
                        throw exDisposed;
                    }
                }
            }
            catch (NullReferenceException exNull)
            {
                // A NullReferenceException is swallowed only when there was no delegate to call.
                // One raised while a handler runs is thrown again.
                if (method != null)
                {
                    throw exNull;
                }
            }
        }

        /// <summary>
        /// Worker thread for an asynchronous scan.
        /// </summary>
        internal void AsyncScanThread()
        {
            // Set before the handshake, so ScanCancel and Disable already see the thread as
            // running while Scan is still blocked.
            pbAsyncScanThreadRunning = true;
            m_AsyncScanResult = Results.SUCCESS;
            IntPtr[] ipWaitHandles = new IntPtr[1];
            IntPtr ipReadEvent = IntPtr.Zero;
            Results iResult = Results.SUCCESS;

            // During Disable the read is refused with DISABLE_IN_PROGRESS. Each early exit below
            // follows the same steps: state to None, a result for Scan, Scan released, Disable
            // signaled, running flag cleared.
            if (pbIsDisableInProgress)
            {
                lock (_ReadThreadLocker)
                {
                    pReadingState = ScanState.None;
                }
                m_AsyncScanResult = Results.DISABLE_IN_PROGRESS;
                if (m_hAsyncScanWait != null)
                {
                    m_hAsyncScanWait.Set();
                }
                if (ipAsyncScanDisposeWaitEvent != IntPtr.Zero)
                {
                    PInvokes.SetEvent(ipAsyncScanDisposeWaitEvent);
                }
                pbAsyncScanThreadRunning = false;
                return;
            }

            try
            {
                // A trigger failure becomes the result Scan returns.
                ControlSoftTrigger();
            }
            catch (OperationFailureException ex)
            {
                lock (_ReadThreadLocker)
                {
                    pReadingState = ScanState.None;
                }
                m_AsyncScanResult = (Results)ex.Result;
                if (m_hAsyncScanWait != null)
                {
                    m_hAsyncScanWait.Set();
                }
                if (ipAsyncScanDisposeWaitEvent != IntPtr.Zero)
                {
                    PInvokes.SetEvent(ipAsyncScanDisposeWaitEvent);
                }
                pbAsyncScanThreadRunning = false;
                return;
            }

            //The read timeout is the larger of the requested timeout and the beam timer
            UInt32 uTimeout = pnAsyncScanTimeout;
            UInt32 uBeamTimer = 0;
            UInt32 uReadTimeout = 0;
            if (pnAsyncScanTimeout != 0)
            {
                switch (pConfig.Reader.ReaderType)
                {
                    case READER_TYPES.READER_TYPE_IMAGER:
                        uBeamTimer = pConfig.Reader.ReaderSpecific.ImagerSpecific.BeamTimer;
                        break;
                    case READER_TYPES.READER_TYPE_LASER:
                        uBeamTimer = pConfig.Reader.ReaderSpecific.LaserSpecific.BeamTimer;
                        break;
                    default:
                        uBeamTimer = uTimeout;
                        break;
                }
                // Example: 2000 ms requested with an imager beam timer of 5000 gives 5000, and
                // 8000 requested gives 8000. For any other reader type the beam timer equals the
                // timeout, so the timeout is used.
                if (uTimeout > uBeamTimer)
                {
                    uReadTimeout = uTimeout;
                }
                else
                {
                    uReadTimeout = uBeamTimer;
                }
            }
            else
            {
                uReadTimeout = 0;
            }

            // A new event is created for each asynchronous read. A zero handle means creation
            // failed.
            ipReadEvent = PInvokes.CreateEventWrapper(IntPtr.Zero, 1, 0, null);
            if (ipReadEvent == IntPtr.Zero)
            {
                lock (_ReadThreadLocker)
                {
                    pReadingState = ScanState.None;
                }
                m_AsyncScanResult = Results.CREATEEVENT_FAILED;
                if (m_hAsyncScanWait != null)
                {
                    m_hAsyncScanWait.Set();
                }
                if (ipAsyncScanDisposeWaitEvent != IntPtr.Zero)
                {
                    PInvokes.SetEvent(ipAsyncScanDisposeWaitEvent);
                }
                pbAsyncScanThreadRunning = false;
                return;
            }

            ipWaitHandles[0] = ipReadEvent;
            // The driver signals ipReadEvent when the read completes, and returns the request ID
            // that ScanCancel passes to CancelRead.
            iResult = PInvokes.SCAN_ReadLabelEvent(ipScanBufferPointer, ipReadEvent, uReadTimeout, ref puAsyncScanRequestID);
            if (iResult != Results.SUCCESS)
            {
                lock (_ReadThreadLocker)
                {
                    pReadingState = ScanState.None;
                }
                m_AsyncScanResult = iResult;
                if (m_hAsyncScanWait != null)
                {
                    m_hAsyncScanWait.Set();
                }
                if (ipAsyncScanDisposeWaitEvent != IntPtr.Zero)
                {
                    PInvokes.SetEvent(ipAsyncScanDisposeWaitEvent);
                }
                pbAsyncScanThreadRunning = false;
                return;
            }

            // Marked pending only after the driver has accepted the read.
            pbIsScanPending = true;
            //Read submitted, let the caller go on
            if (m_hAsyncScanWait != null)
            {
                // Scan returns SUCCESS from this point, while this thread keeps waiting for the
                // read to finish.
                m_hAsyncScanWait.Set();
            }

            // Waits with no timeout on the single read event. A cancelled read also finishes here,
            // with Result CANCELED, which is why the event is filtered below.
            UInt32 uWaitResult = PInvokes.WaitForMultipleObjects((UInt32)ipWaitHandles.Length, ipWaitHandles, false, INFINITE);
            if ((WaitResult)uWaitResult == WaitResult.WAIT_OBJECT_0)
            {
                ScanDataCollection xScanCollection = new ScanDataCollection();
                pGlobalScanData.Reset();
                // The completed label is copied out of the native buffer into the shared ScanData.
                PInvokes.UnMarshalBufferToScanData(ipScanBufferPointer, ref pGlobalScanData);
                lock (_ReadThreadLocker)
                {
                    // The state is None before OnScan is raised, so Scan called from inside a
                    // handler is not turned away with READPENDING.
                    pReadingState = ScanState.None;
                }
                xScanCollection.Add(pGlobalScanData.Copy());
                pbIsScanPending = false;
                PInvokes.ResetEvent(ipReadEvent);
                PInvokes.CloseHandleWrapper(ipReadEvent);
                // Cleared before ScanCancel is signaled, so when ScanCancel returns the thread no
                // longer counts as running.
                pbAsyncScanThreadRunning = false;
                if (ipScanCancelWaitEvent != IntPtr.Zero)
                {
                    // Releases a ScanCancel waiting on this thread, if one created the event.
                    PInvokes.SetEvent(ipScanCancelWaitEvent);
                }
                // No event for a cancelled read, or when the device is disabled or being disabled.
                // The data stays in pGlobalScanData for GetScannedData in those cases.
                if ((pGlobalScanData.Result != Results.CANCELED) && pbEnabled && !pbIsDisableInProgress)
                {
                    RaiseOnScanCallback(xScanCollection);
                }
            }
            else
            {
                // On a failed wait no event is raised and Scan has already returned SUCCESS. The
                // error goes no further than the local variable.
                PInvokes.CloseHandleWrapper(ipReadEvent);
                lock (_ReadThreadLocker)
                {
                    pReadingState = ScanState.None;
                }
                iResult = PInvokes.GetLastErrorWrapper();
                pbIsScanPending = false;
                pbAsyncScanThreadRunning = false;
            }

            // Signals Disable after both the completed and the failed wait.
            if (ipAsyncScanDisposeWaitEvent != IntPtr.Zero)
            {
                PInvokes.SetEvent(ipAsyncScanDisposeWaitEvent);
            }
        }

        /// <summary>
        /// Worker thread for a buffered scan.
        /// </summary>
        internal void BufferedScanThread()
        {
            // Set first, so ScanBufferPause, ScanBufferResume, ScanBufferStop and ScanBufferCount
            // see a running scan while ScanBufferStart is still blocked.
            pBufferedScanThreadRunning = true;
            // All four results start as SUCCESS. Branches overwrite a field only on failure, so a
            // successful pause or stop returns SUCCESS.
            m_BufferedScanStartResult = Results.SUCCESS;
            m_BufferedScanStopResult = Results.SUCCESS;
            m_BufferedScanPauseResult = Results.SUCCESS;
            m_BufferedScanResumeResult = Results.SUCCESS;
            // A new collection per start. Undelivered scans from an earlier buffered run do not
            // carry over.
            GlobalScanCollection = new ScanDataCollection();

            BUFFERED_READ_PARAMS xReadParams = new BUFFERED_READ_PARAMS();
            // The driver is asked for text data only when the configured scan data format is Text.
            xReadParams.bText = (pConfig.pScanDataFormat == ScanDataFormats.Text) ? 1 : 0;
            xReadParams.StructInfo.dwAllocated = (UInt32)Marshal.SizeOf(xReadParams);
            xReadParams.StructInfo.dwUsed = 16;
            // The loop runs while this is true. Only the stop branch clears it.
            pBufferedScanThread = true;
            // One slot per data event is kept for the label just read, so the driver is asked for
            // at most one fewer. For example, MaxScanDataCollection 5 gives at most 4 driver
            // labels plus the current one.
            int iMaxLabels = this.Config.MaxScanDataCollection - 1;
            Results iResult = Results.SUCCESS;
            UInt32 uWaitResult;
            UInt32 uBufferSize;
            UInt32 uLabelCount;
            ScanDataCollection xScanCollection;

            // Each of the four events is created only when its field is zero. On a failure, the
            // events created so far are closed, the state is reset, and ScanBufferStart is
            // released with CREATEEVENT_FAILED.
            if (ipBufferedScanReadEventHandle == IntPtr.Zero)
            {
                ipBufferedScanReadEventHandle = PInvokes.CreateEventWrapper(IntPtr.Zero, 1, 0, null);
                if (ipBufferedScanReadEventHandle == IntPtr.Zero)
                {
                    lock (_ReadThreadLocker)
                    {
                        pReadingState = ScanState.None;
                    }
                    CleanupBufferThreadEvents();
                    m_BufferedScanStartResult = Results.CREATEEVENT_FAILED;
                    pbIsScanPending = false;
                    if (m_hBufferedScanStartWait != null)
                    {
                        m_hBufferedScanStartWait.Set();
                    }
                    if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                    {
                        PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                    }
                    pBufferedScanThreadRunning = false;
                    return;
                }
                // The slot index must match the order the loop's switch expects.
                pBufferScanHandles[0] = ipBufferedScanReadEventHandle;
            }

            if (ipBufferedScanStopEventHandle == IntPtr.Zero)
            {
                ipBufferedScanStopEventHandle = PInvokes.CreateEventWrapper(IntPtr.Zero, 1, 0, null);
                if (ipBufferedScanStopEventHandle == IntPtr.Zero)
                {
                    lock (_ReadThreadLocker)
                    {
                        pReadingState = ScanState.None;
                    }
                    CleanupBufferThreadEvents();
                    m_BufferedScanStartResult = Results.CREATEEVENT_FAILED;
                    pbIsScanPending = false;
                    if (m_hBufferedScanStartWait != null)
                    {
                        m_hBufferedScanStartWait.Set();
                    }
                    if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                    {
                        PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                    }
                    pBufferedScanThreadRunning = false;
                    return;
                }
                pBufferScanHandles[1] = ipBufferedScanStopEventHandle;
            }

            if (ipBufferedScanPauseEventHandle == IntPtr.Zero)
            {
                ipBufferedScanPauseEventHandle = PInvokes.CreateEventWrapper(IntPtr.Zero, 1, 0, null);
                if (ipBufferedScanPauseEventHandle == IntPtr.Zero)
                {
                    lock (_ReadThreadLocker)
                    {
                        pReadingState = ScanState.None;
                    }
                    CleanupBufferThreadEvents();
                    m_BufferedScanStartResult = Results.CREATEEVENT_FAILED;
                    pbIsScanPending = false;
                    if (m_hBufferedScanStartWait != null)
                    {
                        m_hBufferedScanStartWait.Set();
                    }
                    if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                    {
                        PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                    }
                    pBufferedScanThreadRunning = false;
                    return;
                }
                pBufferScanHandles[2] = ipBufferedScanPauseEventHandle;
            }

            if (ipBufferedScanResumeEventHandle == IntPtr.Zero)
            {
                ipBufferedScanResumeEventHandle = PInvokes.CreateEventWrapper(IntPtr.Zero, 1, 0, null);
                if (ipBufferedScanResumeEventHandle == IntPtr.Zero)
                {
                    lock (_ReadThreadLocker)
                    {
                        pReadingState = ScanState.None;
                    }
                    CleanupBufferThreadEvents();
                    m_BufferedScanStartResult = Results.CREATEEVENT_FAILED;
                    pbIsScanPending = false;
                    if (m_hBufferedScanStartWait != null)
                    {
                        m_hBufferedScanStartWait.Set();
                    }
                    if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                    {
                        PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                    }
                    pBufferedScanThreadRunning = false;
                    return;
                }
                pBufferScanHandles[3] = ipBufferedScanResumeEventHandle;
            }

            try
            {
                // A trigger failure during start closes the events and becomes ScanBufferStart's
                // result.
                ControlSoftTrigger();
            }
            catch (OperationFailureException ex)
            {
                lock (_ReadThreadLocker)
                {
                    pReadingState = ScanState.None;
                }
                CleanupBufferThreadEvents();
                m_BufferedScanStartResult = (Results)ex.Result;
                pbIsScanPending = false;
                if (m_hBufferedScanStartWait != null)
                {
                    m_hBufferedScanStartWait.Set();
                }
                if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                {
                    PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                }
                pBufferedScanThreadRunning = false;
                return;
            }

            // Native buffering starts only after all four events exist and the trigger is set.
            iResult = PInvokes.StartBufferingReads(ipBarcodeHandle, ref xReadParams);
            if (iResult != Results.SUCCESS)
            {
                lock (_ReadThreadLocker)
                {
                    pReadingState = ScanState.None;
                }
                CleanupBufferThreadEvents();
                m_BufferedScanStartResult = iResult;
                pbIsScanPending = false;
                if (m_hBufferedScanStartWait != null)
                {
                    m_hBufferedScanStartWait.Set();
                }
                if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                {
                    PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                }
                pBufferedScanThreadRunning = false;
                return;
            }

            // Pending from here until a pause, stop or failure.
            pbIsScanPending = true;
            //Buffering started, let the caller go on
            if (m_hBufferedScanStartWait != null)
            {
                // ScanBufferStart returns SUCCESS only once buffering has actually started.
                m_hBufferedScanStartWait.Set();
            }

            // Runs until a stop clears pBufferedScanThread. A failure inside the loop ends the
            // thread as the start failures do: state None, events closed, waiters released.
            while (pBufferedScanThread)
            {
                // While paused no read is issued, and the thread just waits for resume or stop.
                if (pReadingState != ScanState.ScanPaused)
                {
                    // The trigger mode is applied again before each read.
                    ControlSoftTrigger();
                    // Each read has no timeout and signals slot 0 on completion. A new read is
                    // issued on the next pass.
                    iResult = PInvokes.SCAN_ReadLabelEvent(ipScanBufferPointer, ipBufferedScanReadEventHandle, 0, ref puBufferedScanRequestID);
                    // A failed read inside the loop releases ScanBufferStop's waiter, not the
                    // start waiter, and leaves the result fields untouched.
                    if (iResult != Results.SUCCESS)
                    {
                        lock (_ReadThreadLocker)
                        {
                            pReadingState = ScanState.None;
                        }
                        CleanupBufferThreadEvents();
                        pbIsScanPending = false;
                        if (m_hBufferedScanStopWait != null)
                        {
                            m_hBufferedScanStopWait.Set();
                        }
                        if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                        {
                            PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                        }
                        pBufferedScanThreadRunning = false;
                        return;
                    }
                }

                // Blocks until one of the four handles is signaled. The lowest signaled index is
                // the one handled.
                uWaitResult = PInvokes.WaitForMultipleObjects((UInt32)pBufferScanHandles.Length, pBufferScanHandles, false, INFINITE);
                switch ((WaitResult)uWaitResult)
                {
                    case WaitResult.WAIT_OBJECT_0:
                        //Data is available
                        pGlobalScanData.Reset();
                        // Zeroed so the driver query below reports fresh size and count values.
                        uBufferSize = 0;
                        uLabelCount = 0;
                        xScanCollection = new ScanDataCollection();
                        // The label just read is collected in every mode. In collect-only mode
                        // nothing more happens for this event.
                        PInvokes.UnMarshalBufferToScanData(ipScanBufferPointer, ref pGlobalScanData);
                        lock (_ReadThreadLocker)
                        {
                            GlobalScanCollection.Add(pGlobalScanData.Copy());
                        }
                        // In evented mode, other labels the driver buffered meanwhile are fetched
                        // too, and everything collected is delivered in one batch.
                        if (pReadingState != ScanState.ScanBufferNoEvent)
                        {
                            // With a zero buffer this call only reports the needed size and the
                            // label count, which GetPendingScans then uses to allocate.
                            iResult = PInvokes.GetBufferedReads(ipBarcodeHandle, IntPtr.Zero, ref uBufferSize, ref uLabelCount);
                            // E_SCN_READNOTPENDING is tolerated. Any other failure ends the
                            // thread.
                            if ((iResult != Results.SUCCESS) && (iResult != Results.E_SCN_READNOTPENDING))
                            {
                                lock (_ReadThreadLocker)
                                {
                                    pReadingState = ScanState.None;
                                }
                                CleanupBufferThreadEvents();
                                pbIsScanPending = false;
                                if (m_hBufferedScanStopWait != null)
                                {
                                    m_hBufferedScanStopWait.Set();
                                }
                                if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                                {
                                    PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                                }
                                pBufferedScanThreadRunning = false;
                                return;
                            }
                            if (uLabelCount > 0)
                            {
                                // The cap applies only for a positive MaxScanDataCollection. For
                                // example, a value of 1 makes iMaxLabels 0, the count becomes 0,
                                // and no driver labels are fetched.
                                if ((this.Config.MaxScanDataCollection > 0) && (uLabelCount > iMaxLabels) && (iMaxLabels >= 0))
                                {
                                    uLabelCount = (UInt32)iMaxLabels;
                                }
                                if (uLabelCount != 0)
                                {
                                    try
                                    {
                                        GetPendingScans(ref GlobalScanCollection, uBufferSize, uLabelCount);
                                    }
                                    catch (OperationFailureException)
                                    {
                                        // GetPendingScans has already reset the state and closed
                                        // the events before throwing, so only the waiters are
                                        // released here.
                                        pbIsScanPending = false;
                                        if (m_hBufferedScanStopWait != null)
                                        {
                                            m_hBufferedScanStopWait.Set();
                                        }
                                        if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                                        {
                                            PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                                        }
                                        pBufferedScanThreadRunning = false;
                                        return;
                                    }
                                }
                            }
                            // All collected scans go out in one OnScan call. When
                            // MaxScanDataCollection is 0 no event is raised, but the collection is
                            // still cleared, so those scans are dropped.
                            if ((ScanEventHandlerCount > 0) && (GlobalScanCollection.Length > 0))
                            {
                                foreach (ScanData xScanData in GlobalScanCollection)
                                {
                                    xScanCollection.Add(xScanData.Copy());
                                }
                                if ((this.Config.MaxScanDataCollection != 0) && pbEnabled && !pbIsDisableInProgress)
                                {
                                    RaiseOnScanCallback(xScanCollection);
                                }
                                lock (_ReadThreadLocker)
                                {
                                    GlobalScanCollection.Clear();
                                }
                            }
                        }
                        // Data events must be reset by hand before the next read can signal again.
                        PInvokes.ResetEvent(ipBufferedScanReadEventHandle);
                        break;

                    case WaitResult.WAIT_OBJECT_1:
                        //Stop requested
                        iResult = PInvokes.CancelRead(ipBarcodeHandle, puBufferedScanRequestID);
                        if (iResult != Results.SUCCESS)
                        {
                            lock (_ReadThreadLocker)
                            {
                                pReadingState = ScanState.None;
                            }
                            CleanupBufferThreadEvents();
                            m_BufferedScanStopResult = iResult;
                            pbIsScanPending = false;
                            if (m_hBufferedScanStopWait != null)
                            {
                                m_hBufferedScanStopWait.Set();
                            }
                            if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                            {
                                PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                            }
                            pBufferedScanThreadRunning = false;
                            return;
                        }
                        iResult = PInvokes.StopBufferingReads(ipBarcodeHandle);
                        if (iResult != Results.SUCCESS)
                        {
                            lock (_ReadThreadLocker)
                            {
                                pReadingState = ScanState.None;
                            }
                            CleanupBufferThreadEvents();
                            m_BufferedScanStopResult = iResult;
                            pbIsScanPending = false;
                            if (m_hBufferedScanStopWait != null)
                            {
                                m_hBufferedScanStopWait.Set();
                            }
                            if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                            {
                                PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                            }
                            pBufferedScanThreadRunning = false;
                            return;
                        }
                        if (GlobalScanCollection != null)
                        {
                            GlobalScanCollection.Clear();
                        }
                        pGlobalScanData.Reset();
                        // After a stop the collection is null until the next ScanBufferStart.
                        // GetScannedData does not touch it then, because the state is None.
                        GlobalScanCollection = null;
                        // Clearing the loop flag ends the while loop. The cleanup after the loop
                        // then closes the events and releases ScanBufferStop.
                        pBufferedScanThread = false;
                        PInvokes.ResetEvent(ipBufferedScanStopEventHandle);
                        lock (_ReadThreadLocker)
                        {
                            pReadingState = ScanState.None;
                        }
                        pbIsScanPending = false;
                        break;

                    case WaitResult.WAIT_OBJECT_2:
                        //Pause requested
                        if (pReadingState != ScanState.ScanPaused)
                        {
                            iResult = PInvokes.CancelRead(ipBarcodeHandle, puBufferedScanRequestID);
                            if (iResult != Results.SUCCESS)
                            {
                                lock (_ReadThreadLocker)
                                {
                                    pReadingState = ScanState.None;
                                }
                                CleanupBufferThreadEvents();
                                m_BufferedScanPauseResult = iResult;
                                pbIsScanPending = false;
                                if (m_hBufferedScanPauseWait != null)
                                {
                                    m_hBufferedScanPauseWait.Set();
                                }
                                if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                                {
                                    PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                                }
                                pBufferedScanThreadRunning = false;
                                return;
                            }
                        }
                        iResult = PInvokes.PauseBufferingReads(ipBarcodeHandle);
                        if (iResult != Results.SUCCESS)
                        {
                            lock (_ReadThreadLocker)
                            {
                                pReadingState = ScanState.None;
                            }
                            CleanupBufferThreadEvents();
                            m_BufferedScanPauseResult = iResult;
                            pbIsScanPending = false;
                            if (m_hBufferedScanPauseWait != null)
                            {
                                m_hBufferedScanPauseWait.Set();
                            }
                            if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                            {
                                PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                            }
                            pBufferedScanThreadRunning = false;
                            return;
                        }
                        // The read event is reset too, so a completion signaled just before the
                        // pause is not processed after resuming.
                        PInvokes.ResetEvent(ipBufferedScanPauseEventHandle);
                        PInvokes.ResetEvent(ipBufferedScanReadEventHandle);
                        lock (_ReadThreadLocker)
                        {
                            pReadingState = ScanState.ScanPaused;
                        }
                        // Not pending while paused, so ScanBufferClear clears directly in this
                        // state.
                        pbIsScanPending = false;
                        if (m_hBufferedScanPauseWait != null)
                        {
                            m_hBufferedScanPauseWait.Set();
                        }
                        break;

                    case WaitResult.WAIT_OBJECT_3:
                        //Resume requested
                        iResult = PInvokes.ResumeBufferingReads(ipBarcodeHandle);
                        if (iResult != Results.SUCCESS)
                        {
                            lock (_ReadThreadLocker)
                            {
                                pReadingState = ScanState.None;
                            }
                            CleanupBufferThreadEvents();
                            m_BufferedScanResumeResult = iResult;
                            pbIsScanPending = false;
                            if (m_hBufferedScanResumeWait != null)
                            {
                                m_hBufferedScanResumeWait.Set();
                            }
                            if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
                            {
                                PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
                            }
                            pBufferedScanThreadRunning = false;
                            return;
                        }
                        PInvokes.ResetEvent(ipBufferedScanResumeEventHandle);
                        lock (_ReadThreadLocker)
                        {
                            pReadingState = ScanState.ScanBuffer;
                        }
                        // Pending again until the next pause or stop.
                        pbIsScanPending = true;
                        if (m_hBufferedScanResumeWait != null)
                        {
                            m_hBufferedScanResumeWait.Set();
                        }
                        break;

                    default:
                        // A failed wait is recorded and the loop goes round again.
                        iResult = PInvokes.GetLastErrorWrapper();
                        break;
                }
            }

            // Normal exit after a stop: events closed, state None, running flag cleared.
            CleanupBufferThreadEvents();
            lock (_ReadThreadLocker)
            {
                pReadingState = ScanState.None;
            }
            pbIsScanPending = false;
            pBufferedScanThreadRunning = false;
            // ScanBufferStop returns only now, once the events are closed and the thread counts as
            // stopped, so a new buffered scan cannot meet this one's events.
            if (m_hBufferedScanStopWait != null)
            {
                m_hBufferedScanStopWait.Set();
            }
            // Signals Disable's wait, if Disable created the event.
            if (ipBuffScanDisposeWaitEvent != IntPtr.Zero)
            {
                PInvokes.SetEvent(ipBuffScanDisposeWaitEvent);
            }
        }

        /// <summary>
        /// Sets the soft trigger according to the configured trigger mode.
        /// </summary>
        private void ControlSoftTrigger()
        {
            // HARD turns the soft trigger off and SOFT_ALWAYS turns it on. Any other mode leaves
            // the trigger as it is.
            switch (this.Config.TriggerMode)
            {
                case TRIGGERMODES.HARD:
                    PInvokes.SetSoftTrigger(false);
                    break;
                case TRIGGERMODES.SOFT_ALWAYS:
                    PInvokes.SetSoftTrigger(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Worker thread that waits for status notifications and raises OnStatus.
        /// </summary>
        private void StatusThread()
        {
            // Already set by StartStatusThread before this thread was started.
            pbIsStatusThreadRunning = true;
            EventTypes xEventType = EventTypes.STATE_CHANGE;
            States xState = States.BT_CONNECTION_STATE_CONNECTED;
            string sText = string.Empty;
            SCAN_STATUS xScanStatus = new SCAN_STATUS();
            DOCCAP_STATE xDocCapState = DOCCAP_STATE.NOT_AVAILABLE;
            Results iResult = Results.SUCCESS;

            // InitEvent runs only once per thread lifetime. E_SCN_INVALIDIOCTRL with a last error
            // of E_SCN_ALREADYINUSE still counts as success, though the flag stays false. Any
            // other failure skips the loop, so the thread ends at once.
            if (!StatusNotificationInitialized)
            {
                iResult = PInvokes.InitEvent();
                if (iResult == Results.SUCCESS)
                {
                    StatusNotificationInitialized = true;
                }
                else if ((iResult == Results.E_SCN_INVALIDIOCTRL) && (PInvokes.GetLastErrorWrapper() == Results.E_SCN_ALREADYINUSE))
                {
                    iResult = Results.SUCCESS;
                }
            }

            // The loop stops when a notification's event type is 0, a wait fails, no handlers are
            // left, or disposal sets m_bExitStatusThread.
            while (((int)xEventType != 0) && (iResult == Results.SUCCESS) && (PrivateOnStatus != null) && !m_bExitStatusThread)
            {
                // Reset each pass, so a state not listed below is reported as Unknown.
                sText = "Unknown";
                // Blocks until the driver posts a notification. False ends the thread.
                if (!PInvokes.WaitEvent(ref xScanStatus))
                {
                    break;
                }
                xEventType = (EventTypes)xScanStatus.dwEventType;
                xState = (States)xScanStatus.dwState;

                switch (xEventType)
                {
                    case EventTypes.ERROR:
                        sText = "Event Error";
                        break;
                    case EventTypes.STATE_CHANGE:
                        switch (xState)
                        {
                            case States.BT_CONNECTION_STATE_CONNECTED:
                                sText = "State = Stopped";
                                break;
                            case States.IDLE:
                                sText = "State = Idle";
                                break;
                            case States.WAITING:
                                sText = "State = Waiting";
                                break;
                            case States.READY:
                                sText = "State = Ready";
                                break;
                            case States.AIMING:
                                sText = "State = Aiming";
                                break;
                            case States.EMPTY:
                                sText = "State = Gas Tank Empty";
                                break;
                        }
                        break;
                    case EventTypes.ACTIVITY:
                        sText = "Activity";
                        break;
                    case EventTypes.IMAGE_CAPTURE:
                        sText = "Image Capture";
                        break;
                    case EventTypes.IMAGE_ERROR:
                        sText = "Image Error";
                        break;
                    case EventTypes.SEQUENCE_START:
                        sText = "Sequence Start";
                        break;
                    case EventTypes.SEQUENCE_CONTINUE:
                        sText = "Sequence Continue";
                        break;
                    case EventTypes.SEQUENCE_FAIL:
                        sText = "Sequence Fail";
                        break;
                    case EventTypes.SEQUENCE_ERROR:
                        sText = "Sequence Error";
                        break;
                    case EventTypes.SEQUENCE_DUPLICATE:
                        sText = "Sequence Duplicate";
                        break;
                    case EventTypes.SEQUENCE_INVALID:
                        sText = "Sequence Invalid";
                        break;
                    case EventTypes.BT_CONNECTION_STATE_CHANGE:
                        switch (xState)
                        {
                            case States.BT_CONNECTION_STATE_DISCONNECTED:
                                sText = "State = Bluetooth Scanner disconnected";
                                break;
                            case States.BT_CONNECTION_STATE_CONNECTED:
                                sText = "State = Bluetooth Scanner connected";
                                break;
                        }
                        break;
                    case EventTypes.ERROR_READ_BUFFER_FULL:
                        sText = "Buffer Full";
                        break;
                    // Unlisted event types raise nothing. The thread sleeps 100 ms and waits
                    // again.
                    default:
                        Thread.Sleep(100);
                        continue;
                }

                // For raw event type 1 a fresh status is fetched to read the document-capture
                // state. Otherwise xDocCapState keeps the value from an earlier pass.
                if (xScanStatus.dwEventType == 1)
                {
                    xScanStatus = new SCAN_STATUS();
                    if (PInvokes.GetScanStatus(ref xScanStatus))
                    {
                        xDocCapState = xScanStatus.dwDocCapState;
                    }
                }

                // No status events while disabled or during Disable, although the notification is
                // still consumed.
                if (pbEnabled && !pbIsDisableInProgress)
                {
                    RaiseOnStatusCallback(new StatusData(xEventType, xState, xDocCapState, sText));
                }
            }

            // Resets the flags so a later StartStatusThread can run a new thread, which calls
            // InitEvent again.
            m_bExitStatusThread = false;
            pbIsStatusThreadRunning = false;
            StatusNotificationInitialized = false;
        }

        /// <summary>
        /// Raises the OnStatus event on the thread of the invoke control.
        /// </summary>
        private void RaiseOnStatusCallback(StatusData statusData)
        {
            // Skipped when the last handler was removed while this notification was being waited
            // for.
            if (PrivateOnStatus != null)
            {
                ControlInvoke(OnStatusInvokeControl, PrivateOnStatus, new object[] { statusData });
            }
        }

        /// <summary>
        /// Closes all events used by the buffered scan thread.
        /// </summary>
        private void CleanupBufferThreadEvents()
        {
            // Each handle is reset, closed, and zeroed in both the field and its array slot. A
            // second call does nothing for fields that are already zero.
            if (ipBufferedScanReadEventHandle != IntPtr.Zero)
            {
                PInvokes.ResetEvent(ipBufferedScanReadEventHandle);
                PInvokes.CloseHandleWrapper(ipBufferedScanReadEventHandle);
                pBufferScanHandles[0] = IntPtr.Zero;
                ipBufferedScanReadEventHandle = IntPtr.Zero;
            }
            if (ipBufferedScanStopEventHandle != IntPtr.Zero)
            {
                PInvokes.ResetEvent(ipBufferedScanStopEventHandle);
                PInvokes.CloseHandleWrapper(ipBufferedScanStopEventHandle);
                pBufferScanHandles[1] = IntPtr.Zero;
                ipBufferedScanStopEventHandle = IntPtr.Zero;
            }
            if (ipBufferedScanPauseEventHandle != IntPtr.Zero)
            {
                PInvokes.ResetEvent(ipBufferedScanPauseEventHandle);
                PInvokes.CloseHandleWrapper(ipBufferedScanPauseEventHandle);
                pBufferScanHandles[2] = IntPtr.Zero;
                ipBufferedScanPauseEventHandle = IntPtr.Zero;
            }
            if (ipBufferedScanResumeEventHandle != IntPtr.Zero)
            {
                PInvokes.ResetEvent(ipBufferedScanResumeEventHandle);
                PInvokes.CloseHandleWrapper(ipBufferedScanResumeEventHandle);
                pBufferScanHandles[3] = IntPtr.Zero;
                ipBufferedScanResumeEventHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reads the buffered labels from the driver into the collection.
        /// </summary>
        private void GetPendingScans(ref ScanDataCollection ScanColl, UInt32 BufferSize, UInt32 LabelCount)
        {
            // Allocated at the size the driver reported and filled with zeros byte by byte.
            IntPtr ipBuffer = Marshal.AllocHGlobal((int)BufferSize);
            for (int i = 0; i < BufferSize; i++)
            {
                Marshal.WriteByte(ipBuffer, i, 0);
            }

            // The second call fills the buffer. Size and count are passed by reference and may be
            // updated.
            Results iResult = PInvokes.GetBufferedReads(ipBarcodeHandle, ipBuffer, ref BufferSize, ref LabelCount);
            // On failure, the state is reset, the buffer freed and the events closed before
            // throwing, so the loop's catch only has to release the waiters.
            if (iResult != Results.SUCCESS)
            {
                lock (_ReadThreadLocker)
                {
                    pReadingState = ScanState.None;
                }
                Marshal.FreeHGlobal(ipBuffer);
                CleanupBufferThreadEvents();
                throw new OperationFailureException("SCAN_GetBufferedReads: " + Resource.GetString(iResult.ToString()), iResult);
            }

            //The buffer holds one pointer per label
            int iOffset = 0;
            for (int iLabel = 0; iLabel < LabelCount; iLabel++)
            {
                pGlobalScanData.Reset();
                // Each entry is read as a 32-bit address and the offset moves 4 bytes per label.
                // For example, 3 labels read offsets 0, 4 and 8.
                int iLabelAddress = Marshal.ReadInt32(ipBuffer, iOffset);
                IntPtr ipLabel = new IntPtr(iLabelAddress);
                iOffset += 4;
                // Each label goes through the shared ScanData and is stored as a copy, so the next
                // label does not overwrite it.
                PInvokes.UnMarshalBufferToScanData(ipLabel, ref pGlobalScanData);
                lock (_ReadThreadLocker)
                {
                    ScanColl.Add(pGlobalScanData.Copy());
                }
            }
            // Only the pointer table is freed here. The memory the entries point to is not
            // released by this method.
            Marshal.FreeHGlobal(ipBuffer);
        }
        #endregion

        #region private_methods
        /// <summary>
        /// Cancels the read or stops the buffer, then waits up to 500 ms for the thread's dispose
        /// signal and closes the event. OperationFailureException from the wait is swallowed.
        /// </summary>
        private void CleanUpScanThread(IntPtr EventPointer, bool AsyncScan)
        {
            if (AsyncScan)
            {
                // ScanCancel can throw for a failed cancel, and that exception leaves Disable.
                ScanCancel();
            }
            else
            {
                ScanBufferStop();
            }
            try
            {
                PInvokes.WaitForSingleObject(EventPointer, MAX_WAIT);
            }
            catch (OperationFailureException)
            { // time out catch.
            }
            PInvokes.ResetEvent(EventPointer);
            PInvokes.CloseHandleWrapper(EventPointer);
        }

        private void CleanUpScanResources()
        {
            if (ScanEventHandlerCount > 0)
            {
                // Each handler is removed through the public remove accessor, so
                // ScanEventHandlerCount falls with it. The field is then nulled.
                foreach (Delegate temp in PrivateOnScan.GetInvocationList())
                {
                    OnScanHandler RemovedCallback = ((OnScanHandler)temp);
                    this.OnScan -= RemovedCallback;
                }
                this.PrivateOnScan = null;
            }
            //destroy the invoke control since we're done with it
            this.OnScanInvokeControl.Dispose();
        }

        private void CleanUpStatusResources()
        {
            if (StatusEventHandlerCount > 0)
            {
                // Removing the status handlers lets the status thread's loop condition end it
                // after its current wait.
                foreach (Delegate temp in PrivateOnStatus.GetInvocationList())
                {
                    OnStatusHandler RemovedCallback = ((OnStatusHandler)temp);
                    this.OnStatus -= RemovedCallback;
                }
                this.PrivateOnStatus = null;
            }
            //destroy the invoke control since we're done with it
            this.OnStatusInvokeControl.Dispose();
        }

        /// <summary>
        /// bDisposing is false only when called from the finalizer.
        /// </summary>
        private void Dispose(bool bDisposing)
        {
            //If object is being finalized, wrapup in a hurry
            if (!bDisposing)
            {
                //Free up allocated buffer
                SCAN_DeallocateBuffer_W(ipScanBufferPointer);

                //Release handle to barcode decoder
                SCAN_Close(ipBarcodeHandle);
            }
            //Signal the status thread to exit
            this.m_bExitStatusThread = true;

            // Only the managed path runs Close, which disables the device before PInvokes closes
            // the handle.
            if (bDisposing)
            {
                Close();
            }
            // Buffered-scan events are closed on both paths.
            CleanupBufferThreadEvents();
            // From now on CheckDisposed makes Enable throw, which also blocks the scan start
            // methods.
            bIsDisposed = true;

        }

        private void CheckDisposed()
        {
            if (bIsDisposed)
            {
                throw new ObjectDisposedException("");
            }
        }
        #endregion

        #region private_variables
        /// <summary>
        /// True once InitEvent succeeded. StatusThread clears it on exit.
        /// </summary>
        private bool StatusNotificationInitialized = false;
        /// <summary>
        /// Set by StartStatusThread before the thread starts and cleared when StatusThread ends.
        /// </summary>
        internal bool pbIsStatusThreadRunning = false;
        private bool bIsDisposed = false;
        #endregion

        #region public delegate definitions for call backs
        /// <summary>
        /// Called when data is available on a barcode symbol scan.
        /// </summary>
        /// <param name="scancollection">A collection that contains the scan data.</param>
        public delegate void OnScanHandler(ScanDataCollection scancollection);

        /// <summary>
        /// Called when an event (e.g. image captured) notification is sent..
        /// </summary>
        /// <param name="statusdata">A StatusData structure that contains status event data.</param>
        public delegate void OnStatusHandler(StatusData statusdata);
        #endregion

        #region global_scan_specific_variables

        /// <summary>
        /// True while AsyncScanThread runs. ScanCancel and Disable test it.
        /// </summary>
        private bool pbAsyncScanThreadRunning;
        /// <summary>
        /// True while BufferedScanThread runs. The pause, resume, stop, clear and count methods
        /// test it.
        /// </summary>
        private bool pBufferedScanThreadRunning;
        /// <summary>
        /// Loop condition of BufferedScanThread, separate from the running flag. Only the stop
        /// branch clears it.
        /// </summary>
        private bool pBufferedScanThread;
        /// <summary>
        /// Shared mode state: None, ScanWait, Scan, ScanBuffer, ScanBufferNoEvent or ScanPaused.
        /// Writes are taken under _ReadThreadLocker.
        /// </summary>
        private ScanState pReadingState;
        /// <summary>
        /// Request ID of the outstanding asynchronous read, used by ScanCancel.
        /// </summary>
        private UInt32 puAsyncScanRequestID;
        /// <summary>
        /// Request ID of the buffered loop's current read, used by its stop and pause branches.
        /// </summary>
        private UInt32 puBufferedScanRequestID;
        private UInt32 pnAsyncScanTimeout;
        /// <summary>
        /// Scans collected by the buffered loop. It is new on each start and null after a stop.
        /// </summary>
        private ScanDataCollection GlobalScanCollection;
        /// <summary>
        /// Exists only while Scan waits for its thread's handshake.
        /// </summary>
        internal ManualResetEvent m_hAsyncScanWait;
        internal Results m_AsyncScanResult;
        internal ManualResetEvent m_hBufferedScanStartWait;
        internal ManualResetEvent m_hBufferedScanStopWait;
        internal ManualResetEvent m_hBufferedScanPauseWait;
        internal ManualResetEvent m_hBufferedScanResumeWait;
        internal Results m_BufferedScanStartResult;
        internal Results m_BufferedScanStopResult;
        internal Results m_BufferedScanPauseResult;
        internal Results m_BufferedScanResumeResult;
        internal bool m_bExitStatusThread = false;
        /// <summary>
        /// Counts of adds minus removes for OnScan and OnStatus. Initialize resets them to 0.
        /// </summary>
        private int ScanEventHandlerCount = 0;
        private int StatusEventHandlerCount = 0;

        // All extern methods
        [DllImport("SCNAPI32.dll")]
        private static extern Results SCAN_Close(IntPtr hReader);

        /// <summary>
        /// Both externs are called only from the finalizer path of Dispose, where the PInvokes
        /// wrapper is not used.
        /// </summary>
        [DllImport("SCNAPI32.dll")]
        private static extern Results SCAN_DeallocateBuffer_W(IntPtr pScanBuffer);
        #endregion

        #region global_scan_specific_events
        /// <summary>
        /// Called when barcode scan occurs - caller need not subscribe to this.
        /// </summary>
        private event OnScanHandler PrivateOnScan;

        /// <summary>
        /// Called when status event occurs - caller need not subscribe to this.
        /// </summary>
        private event OnStatusHandler PrivateOnStatus;
        #endregion
    }
}
