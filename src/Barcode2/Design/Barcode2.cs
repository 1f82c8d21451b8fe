/*
 * A component that wraps a barcode reader so that a form can hold its settings and subscribe to
 * its events. The Config object and DeviceType store the settings that are asked for, and
 * EnableScanner opens or closes the real reader. Enabling builds the reader and copies the scan,
 * decoder and reader settings into it, in that order. It then hooks the reader's scan and status
 * callbacks and starts the first read. Each callback is passed on to this component's own OnScan
 * or OnStatus subscribers, and each scan result queues the next read. Settings are copied only
 * when the reader is opened, so later edits to Config wait until the scanner is disabled and
 * enabled again.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;

using Symbol.Barcode2;

namespace Symbol.Barcode2.Design
{	
    /// <summary>
    /// This class exposes the Symbol.Barcode2 class to the user.
    /// </summary>

    public class Barcode2 : System.ComponentModel.Component
    {
        /// <summary>
        /// Read only inside Enable, so changing it while a reader is open has no effect until the
        /// scanner is disabled and enabled again.
        /// </summary>
        private DEVICETYPES pDeviceType;
        /// <summary>
        /// The state that was asked for, not proof that a reader exists: in design mode it can be
        /// true while pBarcode2 stays null.
        /// </summary>
        private bool pbEnableScanner;
        /// <summary>
        /// The open reader, owned by this component; it is non-null only between Enable and
        /// Disable, and Disable both disposes it and clears it.
        /// </summary>
        private Symbol.Barcode2.Barcode2 pBarcode2;

        // barcode delegate and related handles
        public delegate void OnScanEventHandler(ScanDataCollection scanDataCollection);        
        /// <summary>
        /// Private backing event that the public OnScan accessors forward to, so that only this
        /// class raises it; it is null while nobody is subscribed.
        /// </summary>
        private event OnScanEventHandler pOnScan;

        // Status delegate and related handles
        public delegate void OnStatusEventHandler(StatusData statusData);         
        /// <summary>
        /// Backing event for OnStatus, raised only from pBarcode2_OnStatus; it is null while nobody
        /// is subscribed.
        /// </summary>
        private event OnStatusEventHandler pOnStatus;
       
        /// <summary>
        /// Created once in the constructor and never replaced, so every caller of the Config
        /// property edits this same instance in place.
        /// </summary>
        private Config pConfig;

        /// <summary>
        /// Sets defaults only and touches no hardware; no reader exists until EnableScanner is set
        /// to true outside design mode.
        /// </summary>
        public Barcode2()
        {
            pDeviceType = DEVICETYPES.FIRSTAVAILABLE;
            pbEnableScanner = false;
            pBarcode2 = null;
            pConfig = new Config();
        }

        /// <summary>
        /// Gets the Config Scanner Config object.
        /// </summary>
        public Config Config
        {
            // Returns the live instance, not a copy, so edits go straight into the settings that
            // the next Enable will read.
            get 
            {
                return pConfig;
            }
        }

        /// <summary>
        /// Returns null before the first enable, after a disable, and in design mode, so callers
        /// must check it; an instance fetched earlier is disposed once the scanner is disabled.
        /// </summary>
        public Symbol.Barcode2.Barcode2 GetBarcode2()
        {
            return pBarcode2;
        }

        /// <summary>
        /// Occurs when Symbol Barcode2 data is read.
        /// </summary>
        public event OnScanEventHandler OnScan
        {
            // Handlers can be added before or after enabling, because pBarcode2_OnScan reads the
            // backing event each time a scan arrives.
            add
            {
                pOnScan += value;
            }
            remove
            {
                pOnScan -= value;
            }
        }
        /// <summary>
        /// Occurs when Symbol Barcode2 status changes.
        /// </summary>
        public event OnStatusEventHandler OnStatus
        {
            // Works like OnScan: the handler is kept in pOnStatus and is called from
            // pBarcode2_OnStatus whenever the open reader reports a status.
            add
            {
                pOnStatus += value;
            }
            remove
            {
                pOnStatus -= value;
            }
        }
        /// <summary>
        /// Gets/sets the device type to use.
        /// Default is DEVICETYPES.FIRSTAVAILABLE.
        /// </summary>
        public DEVICETYPES DeviceType
        {
            // Returns the stored type, which may differ from the device actually in use if it was
            // changed after enabling.
            get
            {
                return pDeviceType;
            }
            // Only stores the value; the next Enable passes it to the reader constructor.
            set
            {
                pDeviceType = value;
            }
        }

        /// <summary>
        /// Gets/sets whether Symbol Barcode2 scanner is enabled or not.
        /// Default is false.
        /// </summary>
        public bool EnableScanner
        {
            get
            {
                return pbEnableScanner;
            }
            // Acts only when the value changes, so setting true twice opens just one reader and
            // setting false twice disposes nothing the second time.
            set
            {
                if (value != pbEnableScanner)
                {
                    // The flag is stored before the design-mode check, so the designer shows the
                    // new value even though no reader is opened.
                    pbEnableScanner = value;
                    
                    // A sited component in design mode returns here, so placing it on a form in
                    // the designer never opens the hardware.
                    if ((Site != null) && Site.DesignMode)
                        return;

                    // True creates, configures and starts a reader; false disposes the current one
                    // if there is one.
                    if (pbEnableScanner)
                        Enable();
                    else
                        Disable();
                }
            }
        }
        /// <summary>
        /// Opens the reader and applies the settings before subscribing and before the first Scan,
        /// so the first read already uses them. Reader settings come last because their branch
        /// depends on the reader type that the opened device reports. An exception from any step
        /// goes back to the EnableScanner setter's caller.
        /// </summary>
        private void Enable()
        {
            // Opens the reader for the stored device type; the string argument is passed to the
            // reader constructor as it stands.
            pBarcode2 = new Symbol.Barcode2.Barcode2(pDeviceType, "Symbol.Barcode2.Design.Resource");
            SetScanParameters();
            SetDecoderParameters();
            SetReaderParameters();
            // Handlers are attached only after configuration, so no result is passed on before the
            // settings are in place.
            pBarcode2.OnScan += new Symbol.Barcode2.Barcode2.OnScanHandler(pBarcode2_OnScan);
            pBarcode2.OnStatus += new Symbol.Barcode2.Barcode2.OnStatusHandler(pBarcode2_OnStatus);
            // Starts the first read; each later read is requested from pBarcode2_OnScan after the
            // subscribers have run.
            pBarcode2.Scan();
        }

        /// <summary>
        /// Passes the reader's status object on unchanged; with no subscribers the status is
        /// dropped.
        /// </summary>
        private void pBarcode2_OnStatus(StatusData statusData)
        {
            // The check is needed because an event with no subscribers is null, and calling it
            // would throw.
            if (pOnStatus != null)
            pOnStatus(statusData);
            
        }

        /// <summary>
        /// Forwards each scan result to subscribers and then queues another read, which forms the
        /// loop that keeps the reader scanning.
        /// </summary>
        private void pBarcode2_OnScan(ScanDataCollection scanDataCollection)
        {
            // With no subscribers the data is dropped, but the next read is still queued below.
            if (pOnScan != null)
                pOnScan(scanDataCollection);
            // Requests the next read once the subscribers have returned, which keeps the scanner
            // reading continuously. Subscribers always see the current data before the next read
            // is queued. A subscriber that disabled the scanner has already closed the reader.
            if (pBarcode2 != null)
                pBarcode2.Scan();
        }

        /// <summary>
        /// Does nothing when no reader is open, so repeated calls and a Dispose after disabling
        /// have no further effect.
        /// </summary>
        private void Disable()
        {
            if (pBarcode2 != null)
            {
                
                // Disposing closes the reader; its event hookups go with it, so no new reads are
                // queued from it.
                pBarcode2.Dispose();
                // Clearing the field stops pBarcode2_OnScan from queuing another read and makes
                // GetBarcode2 return null.
                pBarcode2 = null;
            }
        }

        /// <summary>
        /// Closes the reader when the owner (a form) disposes the component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the explicit dispose path closes the reader; pbEnableScanner is left as it was.
            if (disposing)
            {
                Disable();
            }
            // The base Component cleanup runs after the reader has been closed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies the reader settings to the laser or imager part of the device settings, depending
        /// on the type the opened reader reports; any other type gets no reader-specific settings.
        /// A setting is copied only when it differs from its marker: the DEFAULT member for enums,
        /// or -1 for numbers. For example, an AimDuration of -1 is skipped and the device keeps its
        /// own value, while 500 is written as the unsigned value 500.
        /// </summary>
        private void SetReaderParameters()
        {
            if (pBarcode2.Config.Reader.ReaderType == Symbol.Barcode2.READER_TYPES.READER_TYPE_LASER)
            {
            
                // An enum cast keeps the underlying number, so each member here maps to the
                // library member that has the same numeric value.
                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.AimType != Symbol.Barcode2.Design.AIM_TYPE.AIM_TYPE_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.AimType = (Symbol.Barcode2.AIM_TYPE)pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.AimType;
                }
            
                // Only -1 means "leave unchanged". Under C#'s default unchecked conversion, any
                // other negative number wraps when cast to UInt32: -2 becomes 4294967294.
                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.AimDuration != -1) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.AimDuration = (System.UInt32)pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.AimDuration;
                }
            
                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.AimMode != Symbol.Barcode2.Design.AIM_MODE.AIM_MODE_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.AimMode = (Symbol.Barcode2.AIM_MODE)pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.AimMode;
                }
            
                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.BeamWidth != Symbol.Barcode2.Design.BEAM_WIDTH.DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.BeamWidth = (Symbol.Barcode2.BEAM_WIDTH)pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.BeamWidth;
                }
            
                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.RasterMode != Symbol.Barcode2.Design.RASTER_MODE.RASTER_MODE_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.RasterMode = (Symbol.Barcode2.RASTER_MODE)pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.RasterMode;
                }
            
                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.BeamTimer != -1) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.BeamTimer = (System.UInt32)pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.BeamTimer;
                }
            
                // For this enum, Convert.ToBoolean gives true when the underlying value is nonzero
                // and false when it is zero; the Default member never reaches it because of the
                // check.
                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.ControlScanLed != Symbol.Barcode2.Design.DisabledEnabled.Default) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.ControlScanLed = Convert.ToBoolean(pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.ControlScanLed);
                }

                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.ScanLedLogicLevel != Symbol.Barcode2.Design.DisabledEnabled.Default) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.ScanLedLogicLevel = Convert.ToBoolean(pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.ScanLedLogicLevel);
                }

                // Handled like the other tri-state laser settings: only a non-Default value is
                // converted to a boolean and written.
                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.KlasseEinsEnable != Symbol.Barcode2.Design.DisabledEnabled.Default) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.KlasseEinsEnable = Convert.ToBoolean(pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.KlasseEinsEnable);
                }

                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.BidirRedundancy != Symbol.Barcode2.Design.DisabledEnabled.Default) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.BidirRedundancy = Convert.ToBoolean(pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.BidirRedundancy);
                }

                // The security level is copied with the same numeric enum cast, and only when it
                // is not SECURITY_DEFAULT.
                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.LinearSecurityLevel != Symbol.Barcode2.Design.LINEAR_SECURITY_LEVEL.SECURITY_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.LinearSecurityLevel = (Symbol.Barcode2.LINEAR_SECURITY_LEVEL)pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.LinearSecurityLevel;
                }

                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.PointerTimer != -1) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.PointerTimer = (System.UInt32)pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.PointerTimer;
                }
            
                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.RasterHeight != -1) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.RasterHeight = (System.UInt32)pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.RasterHeight;                
                }

                // The last laser setting; imager-only settings such as focus and viewfinder are
                // never applied to a laser reader.
                if (pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.DBPMode != Symbol.Barcode2.Design.DBP_MODE.DBP_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.LaserSpecific.DBPMode = (Symbol.Barcode2.DBP_MODE)pConfig.ReaderParameters.ReaderSpecific.LaserSpecific.DBPMode;
                }
            }
            else if (pBarcode2.Config.Reader.ReaderType == Symbol.Barcode2.READER_TYPES.READER_TYPE_IMAGER)
            {
                // The imager branch has its own AimType, AimDuration, AimMode, BeamTimer,
                // PointerTimer and LinearSecurityLevel, read from ImagerSpecific, so laser values
                // set in Config do not carry over.
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.AimType != Symbol.Barcode2.Design.AIM_TYPE.AIM_TYPE_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.AimType = (Symbol.Barcode2.AIM_TYPE)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.AimType;
                }

                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.AimDuration != -1) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.AimDuration = (System.UInt32)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.AimDuration;
                }

                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.AimMode != Symbol.Barcode2.Design.AIM_MODE.AIM_MODE_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.AimMode = (Symbol.Barcode2.AIM_MODE)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.AimMode;
                }
                
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.BeamTimer != -1) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.BeamTimer = (System.UInt32)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.BeamTimer;
                }
            
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.PointerTimer != -1) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.PointerTimer = (System.UInt32)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.PointerTimer;
                }
            
                // The capture and compression timeouts follow the same rule: -1 skips them, and
                // any other value is cast to UInt32.
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.ImageCaptureTimeout != -1) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.ImageCaptureTimeout = (System.UInt32)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.ImageCaptureTimeout;
                }
            
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.ImageCompressionTimeout != -1) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.ImageCompressionTimeout = (System.UInt32)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.ImageCompressionTimeout;
                }

                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.LinearSecurityLevel != Symbol.Barcode2.Design.LINEAR_SECURITY_LEVEL.SECURITY_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.LinearSecurityLevel = (Symbol.Barcode2.LINEAR_SECURITY_LEVEL)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.LinearSecurityLevel;
                }
            
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.FocusMode != Symbol.Barcode2.Design.FOCUS_MODE.FOCUS_MODE_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.FocusMode = (Symbol.Barcode2.FOCUS_MODE)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.FocusMode;
                }
            
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.FocusPosition != Symbol.Barcode2.Design.FOCUS_POSITION.FOCUS_POSITION_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.FocusPosition = (Symbol.Barcode2.FOCUS_POSITION)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.FocusPosition;
                }
            
                // PoorQuality1DMode goes through the same tri-state conversion as the laser
                // boolean settings.
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.PoorQuality1DMode != Symbol.Barcode2.Design.DisabledEnabled.Default) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.PoorQuality1DMode = Convert.ToBoolean(pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.PoorQuality1DMode);
                }
            
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.PicklistMode != Symbol.Barcode2.Design.PICKLIST_MODE.PICKLIST_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.PicklistMode = (Symbol.Barcode2.PICKLIST_MODE)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.PicklistMode;
                }
            
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.DPMMode != Symbol.Barcode2.Design.DPM_MODE.DPM_MODE_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.DPMMode = (Symbol.Barcode2.DPM_MODE)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.DPMMode;
                }
            
                // Illumination mode is written only when it differs from ILLUMINATION_DEFAULT.
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.IlluminationMode != Symbol.Barcode2.Design.ILLUMINATION_MODE.ILLUMINATION_DEFAULT)
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.IlluminationMode = (Symbol.Barcode2.ILLUMINATION_MODE)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.IlluminationMode;
                }
            
                // The viewfinder rectangle is copied only when all four edges are nonzero, and
                // then as a whole; if any one edge is zero, for example Left = 0 with Top = 10,
                // Bottom = 200 and Right = 300, none of the four is written.
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFPosition.Bottom != 0 && pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFPosition.Left != 0 && pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFPosition.Right != 0 && pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFPosition.Top != 0)
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.VFPosition.Bottom = pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFPosition.Bottom;
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.VFPosition.Left = pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFPosition.Left;
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.VFPosition.Right = pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFPosition.Right;
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.VFPosition.Top = pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFPosition.Top;
                }

                // Viewfinder mode and feedback are independent of the rectangle check above, so
                // each can be set even when the rectangle is skipped.
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFMode != Symbol.Barcode2.Design.VIEWFINDER_MODE.VIEWFINDER_MODE_DEFAULT)
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.VFMode = (Symbol.Barcode2.VIEWFINDER_MODE)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFMode;
                }
                
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFFeedback != Symbol.Barcode2.Design.VIEWFINDER_FEEDBACK.VIEWFINDER_FEEDBACK_DEFAULT)
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.VFFeedback = (Symbol.Barcode2.VIEWFINDER_FEEDBACK)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFFeedback;
                }
            
                // The feedback time uses the -1 marker and the same UInt32 cast as the other
                // numeric settings.
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFFeedbackTime != -1) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.VFFeedbackTime = (System.UInt32)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.VFFeedbackTime;
                }
            
                // The last imager setting; like the rest, it is skipped when it is
                // INVERSE_DEFAULT.
                if (pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.Inverse1DMode != Symbol.Barcode2.Design.INVERSE1D_MODE.INVERSE_DEFAULT) 
                {
                    pBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.Inverse1DMode = (Symbol.Barcode2.INVERSE1D_MODE)pConfig.ReaderParameters.ReaderSpecific.ImagerSpecific.Inverse1DMode;
                }
             }
        }

        /// <summary>
        /// Writes the scanner-level settings of the opened reader, and runs first in Enable. Unlike
        /// the reader settings, beep frequency, beep time, LED time and wave file have no "leave
        /// unchanged" marker and are always written; only ScanType and CodeIdType respect a Default
        /// member.
        /// </summary>
        private void SetScanParameters()
        {
                       
            // A negative value wraps when cast to UInt32, because C# converts unchecked by
            // default; for example -1 becomes 4294967295.
            pBarcode2.Config.Scanner.DecodeBeepFrequency = (System.UInt32)pConfig.ScanParameters.BeepFrequency;
            pBarcode2.Config.Scanner.DecodeBeepTime = (System.UInt32)pConfig.ScanParameters.BeepTime;
            pBarcode2.Config.Scanner.DecodeLedTime = (System.UInt32)pConfig.ScanParameters.LedTime;
            // The wave file value is passed as it stands, with no check here.
            pBarcode2.Config.Scanner.DecodeWaveFile = pConfig.ScanParameters.WaveFile;

            // ScanType stays at the device's value unless a non-Default type was chosen.
            if (pConfig.ScanParameters.ScanType != Symbol.Barcode2.Design.SCANTYPES.Default)
            {
                pBarcode2.Config.Scanner.ScanType = (Symbol.Barcode2.SCANTYPES)pConfig.ScanParameters.ScanType;
            }

            // Code ID type follows the same rule as ScanType, mapped by its numeric value.
            if (pConfig.ScanParameters.CodeIdType != CodeIdTypes.Default)
            {
                pBarcode2.Config.Scanner.CodeIdType = (Symbol.Barcode2.CodeIdTypes) pConfig.ScanParameters.CodeIdType;
            }
        }

        /// <summary>
        /// Each decoder is a tri-state. Enabled turns it on and copies its sub-settings, Disabled
        /// only turns it off, and any other value, such as Default, leaves the device untouched.
        /// Sub-settings are copied only in the enabled branch, so a disabled decoder keeps whatever
        /// sub-settings the device already had.
        /// </summary>
        private void SetDecoderParameters()
        {
            // CODABAR, when enabled, gets its NotisEditing, Redundancy and ClsiEditing values
            // copied as they stand, with no default marker.
            if (pConfig.DecoderParameters.CODABAR == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.CODABAR.Enabled = true;
                pBarcode2.Config.Decoders.CODABAR.NotisEditing = pConfig.DecoderParameters.CODABARParams.NotisEditing;
                pBarcode2.Config.Decoders.CODABAR.Redundancy = pConfig.DecoderParameters.CODABARParams.Redundancy;
                pBarcode2.Config.Decoders.CODABAR.ClsiEditing = pConfig.DecoderParameters.CODABARParams.ClsiEditing;
            }
            else if (pConfig.DecoderParameters.CODABAR == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.CODABAR.Enabled = false;
            }

            if (pConfig.DecoderParameters.CODE93 == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.CODE93.Enabled = true;
                pBarcode2.Config.Decoders.CODE93.Redundancy = pConfig.DecoderParameters.CODE93Params.Redundancy;
            }
            else if (pConfig.DecoderParameters.CODE93 == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.CODE93.Enabled = false;
            }

            // The four CODE128 sub-settings are copied unconditionally once the decoder is
            // enabled.
            if (pConfig.DecoderParameters.CODE128 == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.CODE128.Enabled = true;
                pBarcode2.Config.Decoders.CODE128.EAN128 = pConfig.DecoderParameters.CODE128Params.EAN128;
                pBarcode2.Config.Decoders.CODE128.ISBT128 = pConfig.DecoderParameters.CODE128Params.ISBT128;
                pBarcode2.Config.Decoders.CODE128.Other128 = pConfig.DecoderParameters.CODE128Params.Other128;
                pBarcode2.Config.Decoders.CODE128.Redundancy = pConfig.DecoderParameters.CODE128Params.Redundancy;                
            }
            else if (pConfig.DecoderParameters.CODE128 == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.CODE128.Enabled = false;
            }

            // CODE39 copies all seven of its sub-settings when enabled, with no default marker for
            // any of them.
            if (pConfig.DecoderParameters.CODE39 == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.CODE39.Enabled = true;
                pBarcode2.Config.Decoders.CODE39.Code32Prefix = pConfig.DecoderParameters.CODE39Params.Code32Prefix;
                pBarcode2.Config.Decoders.CODE39.Concatenation = pConfig.DecoderParameters.CODE39Params.Concatenation;
                pBarcode2.Config.Decoders.CODE39.ConvertToCode32 = pConfig.DecoderParameters.CODE39Params.ConvertToCode32;
                pBarcode2.Config.Decoders.CODE39.Redundancy = pConfig.DecoderParameters.CODE39Params.Redundancy;
                pBarcode2.Config.Decoders.CODE39.FullAscii = pConfig.DecoderParameters.CODE39Params.FullAscii;
                pBarcode2.Config.Decoders.CODE39.ReportCheckDigit = pConfig.DecoderParameters.CODE39Params.ReportCheckDigit;
                pBarcode2.Config.Decoders.CODE39.VerifyCheckDigit = pConfig.DecoderParameters.CODE39Params.VerifyCheckDigit;                 
            }
            else if (pConfig.DecoderParameters.CODE39 == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.CODE39.Enabled = false;
            }

            if (pConfig.DecoderParameters.D2OF5 == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.D2OF5.Enabled = true;
                pBarcode2.Config.Decoders.D2OF5.Redundancy = pConfig.DecoderParameters.D2OF5Params.Redundancy;                
            }
            else if (pConfig.DecoderParameters.D2OF5 == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.D2OF5.Enabled = false;
            }

            // EAN13 has no sub-settings here; only its Enabled flag is ever written.
            if (pConfig.DecoderParameters.EAN13 == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.EAN13.Enabled = true;                
            }
            else if (pConfig.DecoderParameters.EAN13 == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.EAN13.Enabled = false;
            }
            
            // EAN8 copies its ConvertToEAN13 flag only when the decoder is enabled.
            if (pConfig.DecoderParameters.EAN8 == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.EAN8.Enabled = true;
                pBarcode2.Config.Decoders.EAN8.ConvertToEAN13 = pConfig.DecoderParameters.EAN8Params.ConvertToEAN13;       
            }
            else if (pConfig.DecoderParameters.EAN8 == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.EAN8.Enabled = false;
            }

            if (pConfig.DecoderParameters.I2OF5 == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.I2OF5.Enabled = true;
                // Only the check-digit scheme has a Default marker; the other three I2OF5 settings
                // below are copied as they stand.
                if (pConfig.DecoderParameters.I2OF5Params.VerifyCheckDigit != Symbol.Barcode2.Design.I2OF5.CheckDigitSchemes.Default) 
                {
                    pBarcode2.Config.Decoders.I2OF5.VerifyCheckDigit = (Symbol.Barcode2.I2OF5.CheckDigitSchemes)pConfig.DecoderParameters.I2OF5Params.VerifyCheckDigit;
                }
                pBarcode2.Config.Decoders.I2OF5.ConvertToEAN13 = pConfig.DecoderParameters.I2OF5Params.ConvertToEAN13;
                pBarcode2.Config.Decoders.I2OF5.Redundancy = pConfig.DecoderParameters.I2OF5Params.Redundancy;
                pBarcode2.Config.Decoders.I2OF5.ReportCheckDigit = pConfig.DecoderParameters.I2OF5Params.ReportCheckDigit;                
            }
            else if (pConfig.DecoderParameters.I2OF5 == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.I2OF5.Enabled = false;
            }

            // MSI applies its check-digit count and scheme only when they are not Default, but
            // always writes Redundancy and ReportCheckDigit.
            if (pConfig.DecoderParameters.MSI == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.MSI.Enabled = true;
                if (pConfig.DecoderParameters.MSIParams.CheckDigitCount != CheckDigitCounts.Default)
                {
                    pBarcode2.Config.Decoders.MSI.CheckDigits = (Symbol.Barcode2.CheckDigitCounts)pConfig.DecoderParameters.MSIParams.CheckDigitCount;
                }                
                if (pConfig.DecoderParameters.MSIParams.CheckDigitScheme != CheckDigitSchemes.Default)
                { 
                    pBarcode2.Config.Decoders.MSI.CheckDigitScheme = (Symbol.Barcode2.CheckDigitSchemes)pConfig.DecoderParameters.MSIParams.CheckDigitScheme;
                }
                
                pBarcode2.Config.Decoders.MSI.Redundancy = pConfig.DecoderParameters.MSIParams.Redundancy;
                pBarcode2.Config.Decoders.MSI.ReportCheckDigit = pConfig.DecoderParameters.MSIParams.ReportCheckDigit;
            }
            else if (pConfig.DecoderParameters.MSI == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.MSI.Enabled = false;
            }

            if (pConfig.DecoderParameters.UPCA == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.UPCA.Enabled = true;
                // The preamble keeps the device's value when it is Default; ReportCheckDigit is
                // always written.
                if (pConfig.DecoderParameters.UPCAParams.Preamble != Preambles.Default)
                {
                    pBarcode2.Config.Decoders.UPCA.Preamble = (Symbol.Barcode2.Preambles)pConfig.DecoderParameters.UPCAParams.Preamble;
                }

                pBarcode2.Config.Decoders.UPCA.ReportCheckDigit = pConfig.DecoderParameters.UPCAParams.ReportCheckDigit;                                
            }
            else if (pConfig.DecoderParameters.UPCA == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.UPCA.Enabled = false;
            }

            // UPCE0 works like UPCA, plus an unconditional ConvertToUPCA flag.
            if (pConfig.DecoderParameters.UPCE0 == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.UPCE0.Enabled = true;
                pBarcode2.Config.Decoders.UPCE0.ConvertToUPCA = pConfig.DecoderParameters.UPCE0Params.ConvertToUPCA;
                if (pConfig.DecoderParameters.UPCE0Params.Preamble != Preambles.Default)
                {
                    pBarcode2.Config.Decoders.UPCE0.Preamble = (Symbol.Barcode2.Preambles)pConfig.DecoderParameters.UPCE0Params.Preamble;
                }

                pBarcode2.Config.Decoders.UPCE0.ReportCheckDigit = pConfig.DecoderParameters.UPCE0Params.ReportCheckDigit;                                
            }
            else if (pConfig.DecoderParameters.UPCE0 == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.UPCE0.Enabled = false;
            }

            // KOREAN_3OF5 is the last decoder handled; decoders not listed here are never changed
            // by this component.
            if (pConfig.DecoderParameters.KOREAN_3OF5 == DisabledEnabled.Enabled)
            {
                pBarcode2.Config.Decoders.KOREAN_3OF5.Enabled = true;
                pBarcode2.Config.Decoders.KOREAN_3OF5.Redundancy = pConfig.DecoderParameters.KOREAN_3OF5Params.Redundancy;                
            }
            else if (pConfig.DecoderParameters.KOREAN_3OF5 == DisabledEnabled.Disabled)
            {
                pBarcode2.Config.Decoders.KOREAN_3OF5.Enabled = false;
            }
        }

    }
}
