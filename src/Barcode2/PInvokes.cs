/*
 * Wraps the native scanner API and a few core OS calls so the rest of the namespace can open a
 * scanner, enable it, read labels and query its settings without handling native memory. Open
 * stores the scanner handle in ipBarcodeHandle, and the members that take no handle argument, such
 * as Enable, Flush, the soft-trigger calls, ReadLabelWait, InitEvent, WaitEvent and the firmware,
 * time, serial and device-info queries, act on that stored handle, so Open must succeed first.
 * Many wrappers turn a non-zero result into an OperationFailureException whose text the resource
 * manager looks up by the result's enum name, while others return the raw result for the caller to
 * check. A read fills a native scan buffer from AllocateScanBuffer, and UnMarshalBufferToScanData
 * then unpacks it into a ScanData, including any auxiliary barcode or image data. Two four-byte
 * native blocks made in the constructor are shared by InitEvent and WaitEvent for the driver's
 * event ioctls.
 */
namespace Symbol.Barcode2
{
	using System;
	using System.Text;
	using System.IO;
	using System.Windows.Forms;
	using System.Collections;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Resources;
	using Microsoft.Win32;

	/// <summary>
	/// The PInvokes class is intended to wrap a simple C# method around each SCNAPI32.DLL
	/// method. The PInvokes class will not pass back native data structures, and should not 
	/// be accessed by the end user, but runs under the hood of the Symbol.Barcode2
	/// namespace.
	/// </summary>
	internal class PInvokes
	{
		/// <summary>
		/// Scanner handle set by Open and used by the wrappers that act on the open scanner without
		/// taking a handle argument; it stays zero until Open succeeds.
		/// </summary>
		internal nint ipBarcodeHandle= System.IntPtr.Zero;
		

		//the following are offsets into structures used in this API
		private int DwordSize=4;
		/// <summary>
		/// Size of the StructInfo header, counted first in the odwOffsetAuxDataBuff and odwType
		/// offsets below; WaitEvent and GetScanStatus also start dwUsed at this same value, 8.
		/// </summary>
		private int StructInfoSize=8;
		private int WcharSize=2;
		/// <summary>
		/// Step used when UnMarshalBufferToScanData copies scan bytes one at a time.
		/// </summary>
		private int ByteSize=1;

		/// <summary>
		/// Four zeroed bytes that InitEvent passes to IOCTL_GET_EVENT as both input and output
		/// buffer, and that WaitEvent then sends as input to IOCTL_WAIT_EVENT, so whatever the
		/// driver writes here during InitEvent is what WaitEvent passes on.
		/// </summary>
		private nint m_ipdwHandle=System.IntPtr.Zero;
		/// <summary>
		/// Receives the byte count the driver reports from the SCAN_Ioctl calls in InitEvent and
		/// WaitEvent.
		/// </summary>
		nint m_ipActualOut = System.IntPtr.Zero;
		/// <summary>
		/// Keyed by a Results enum name, or by an ERROR_ key for the event helpers, to build the
		/// text of thrown exceptions.
		/// </summary>
		internal System.Resources.ResourceManager Resource;

		/// <summary>
		/// Initializes a new PInvokes() object
		/// </summary>
		internal PInvokes(System.Resources.ResourceManager resource)
		{
			Resource = resource;
			ipBarcodeHandle			= System.IntPtr.Zero;
			// Both shared native blocks are allocated once here and cleared byte by byte, because
			// AllocHGlobal does not zero the memory it returns.
			m_ipActualOut=System.Runtime.InteropServices.Marshal.AllocHGlobal(DwordSize);
			for (int i=0; i<DwordSize;i++)
			{
				System.Runtime.InteropServices.Marshal.WriteByte(m_ipActualOut,i,(byte)0);
			}

			m_ipdwHandle=System.Runtime.InteropServices.Marshal.AllocHGlobal(DwordSize);
			for(int i = 0; i < DwordSize; i++)
			{
				System.Runtime.InteropServices.Marshal.WriteByte(m_ipdwHandle, i, (byte) 0);
			}
		}

		/// <summary>
		/// Byte offset into the native scan buffer built from the size fields: 8 + 17*4 + 32*2 =
		/// 140, that is the header, seventeen DWORDs and a 32-character wide string.
		/// </summary>
		internal int odwOffsetAuxDataBuff 
		{
			get
			{
				return this.StructInfoSize+17*DwordSize+32*WcharSize;
			}
		}
		/// <summary>
		/// Byte offset of the decoder type in the native scan buffer: 8 + 6*4 = 32;
		/// UnMarshalBufferToScanData reads a 32-bit value here.
		/// </summary>
		internal int odwType 
		{
			get
			{
				return this.StructInfoSize+6*DwordSize;
			}
		}
		/// <summary>
		/// Starts device enumeration; any non-zero result throws, so on return ipFindHandle holds a
		/// live find handle that is passed to FindNext and finally to FindClose.
		/// </summary>
		internal Results FindFirst(ref SCAN_FINDINFO findInfo,ref nint ipFindHandle)
		{
			Results res= SCAN_FindFirst_W(ref findInfo,ref ipFindHandle);
			if(res !=0)
			{
				throw new OperationFailureException("SCAN_FindFirst : "+this.Resource.GetString(res.ToString()),res);
			}
			return res;
		}

		/// <summary>
		/// E_SCN_NOMOREITEMS is returned rather than thrown, so an enumeration loop keeps calling
		/// until it sees that value; every other failure throws.
		/// </summary>
		internal Results FindNext(ref SCAN_FINDINFO findInfo, nint ipFindHandle)
		{
			Results res = SCAN_FindNext_W(ref findInfo, ipFindHandle);
			if((res != 0) && (res != Results.E_SCN_NOMOREITEMS))
			{
				throw new OperationFailureException("SCAN_FindNext : "+this.Resource.GetString(res.ToString()),res);
				
			}
			return res;
		}

		/// <summary>
		/// Ends the enumeration started by FindFirst; a non-zero result throws.
		/// </summary>
		internal Results FindClose(nint ipFindHandle)
		{
			Results res = SCAN_FindClose(ipFindHandle);
			if (res != 0)
			{
				throw new OperationFailureException("SCAN_FindClose : "+this.Resource.GetString(res.ToString()),res);
			}
			return res;
		}

		/// <summary>
		/// The version data comes back in clsVersionInfo, so nothing is returned; any non-zero
		/// result throws.
		/// </summary>
		internal void GetVersionInfo(ref SCAN_VERSION_INFO clsVersionInfo, nint ipScanHandle)
		{
			Results res =  SCAN_GetVersionInfo(ipScanHandle, ref clsVersionInfo);
			if(res !=0)
			{
				throw new OperationFailureException("SCAN_GetVersionInfo: "+this.Resource.GetString(res.ToString()),res);
			}
		}

		/// <summary>
		/// The handle is copied into ipBarcodeHandle only after a successful open; on failure the
		/// exception leaves the stored handle as it was.
		/// </summary>
		internal void Open(string sDeviceName, ref nint ipScanHandle)
		{
			Results res=SCAN_Open(sDeviceName, ref ipScanHandle);
			if(res!=0)
			{
				throw new OperationFailureException("SCAN_Open: "+this.Resource.GetString(res.ToString()),res);
			}
			this.ipBarcodeHandle=ipScanHandle;
		}

		/// <summary>
		/// The caller's handle variable is set to zero only after the driver closes it;
		/// ipBarcodeHandle itself is not changed here.
		/// </summary>
		internal void Close(ref nint ipScanHandle)
		{
			Results res= SCAN_Close(ipScanHandle);
			if(res!=0)
			{
			
				throw new OperationFailureException("SCAN_Close: "+this.Resource.GetString(res.ToString()),res);
			}
			ipScanHandle=System.IntPtr.Zero;
		}

		/// <summary>
		/// Acts on the stored handle, so Open has to have succeeded first; a non-zero result
		/// throws.
		/// </summary>
		internal void Enable()
		{
			Results res=SCAN_Enable(this.ipBarcodeHandle);
			if(res!=0)
			{
			
				throw new OperationFailureException("SCAN_Enable: "+this.Resource.GetString(res.ToString()),res);
			}
		}

		/// <summary>
		/// A scanner that was not enabled counts as success, so Disable can be called without
		/// tracking whether Enable ran; every other non-zero result throws.
		/// </summary>
		internal void Disable(nint ipScanHandle)
		{
			Results  res=SCAN_Disable(ipScanHandle);
			switch(res)
			{
				case Results.NOTENABLED :
				case Results.SUCCESS :
					break;
				default :
					throw new OperationFailureException("SCAN_Disable: "+this.Resource.GetString(res.ToString()),res);
			}
		}

		/// <summary>
		/// Returns the driver's result without throwing; the caller decides what a failure means.
		/// </summary>
		internal Results Flush()
		{
			Results rs=SCAN_Flush(this.ipBarcodeHandle);
			return rs;
		}

		/// <summary>
		/// Passes SCAN_PARAMS by reference so the driver fills it in place; the raw result is
		/// returned and nothing is thrown.
		/// </summary>
		internal Results GetScanParameters(nint ipScanHandle,ref SCAN_PARAMS scanParams)
		{
			Results res=SCAN_GetScanParameters_W(ipScanHandle,ref scanParams);
			return res;
		}

		/// <summary>
		/// Same pattern as GetScanParameters, sending the caller's SCAN_PARAMS; the raw result is
		/// returned.
		/// </summary>
		internal Results SetScanParameters(nint ipScanHandle,ref SCAN_PARAMS scanParams)
		{
			Results res=SCAN_SetScanParameters_W(ipScanHandle,ref scanParams);
			return res;
		}

		/// <summary>
		/// Asks the driver for a text or binary buffer of bufferSize bytes and reports in allocSize
		/// the 32-bit value at offset 0 plus the one at offset 8 of the returned block; for example
		/// 4096 and 160 give 4256. A zero pointer throws with the thread's last error as the result
		/// code.
		/// </summary>
		internal nint AllocateScanBuffer(bool bText, int bufferSize, ref uint allocSize)
		{
			System.IntPtr ipScanBuffer = SCAN_AllocateBuffer_W(bText, bufferSize);
			uint dwPreambleSize = 0;
			if(ipScanBuffer.ToInt32() != 0)
			{
				allocSize = 0;
				allocSize = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(ipScanBuffer, 0);
				dwPreambleSize = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(ipScanBuffer, 8);
				allocSize = allocSize + dwPreambleSize;
			}
			else
			{
				throw new OperationFailureException("SCAN_AllocateBuffer_W: ",GetLastError());
			}
			return ipScanBuffer;
		}
		/// <summary>
		/// Frees a buffer from AllocateScanBuffer; a non-zero result throws.
		/// </summary>
		internal void DeallocateScanBuffer(nint ipScanBuffer)
		{
			Results res=SCAN_DeallocateBuffer_W(ipScanBuffer);
			if(res!=0)
			{
				
				throw new OperationFailureException("SCAN_DeallocateBuffer: "+this.Resource.GetString(res.ToString()),res);
			
			}
		}

		internal void GetSoftTrigger(ref uint uTriggerState)
		{
			// Four cleared native bytes carry the trigger state to the driver.
			nint ipTriggerState = System.Runtime.InteropServices.Marshal.AllocHGlobal(this.DwordSize);
			for (int i=0;i<DwordSize;i++)
			{
				System.Runtime.InteropServices.Marshal.WriteByte(ipTriggerState,i,(byte)0);
			}
			// The state is passed through native memory as a DWORD, freed also when the call fails.
			Results res= SCAN_GetSoftTrigger(this.ipBarcodeHandle, ipTriggerState);
			if(res!=0)
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(ipTriggerState);
				throw new OperationFailureException("SCAN_GetSoftTrigger: "+this.Resource.GetString(res.ToString()),res);
				
			}
			// Only after a successful call is the DWORD read back as the trigger state; the block
			// is freed afterwards on this path as well.
			uTriggerState=(uint)System.Runtime.InteropServices.Marshal.ReadInt32(ipTriggerState,0);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(ipTriggerState);
		}

		/// <summary>
		/// Sets the software trigger on the stored handle through a four-byte native block.
		/// </summary>
		internal void SetSoftTrigger(bool bTriggerState)
		{
			nint ipTriggerState = System.Runtime.InteropServices.Marshal.AllocHGlobal(this.DwordSize);
			for (int i=0;i<DwordSize;i++)
			{
				System.Runtime.InteropServices.Marshal.WriteByte(ipTriggerState,i,(byte)0);
			}
			// Convert.ToUInt32 turns true into 1 and false into 0, which is written as the DWORD
			// the driver reads.
			uint dwTriggerState= System.Convert.ToUInt32(bTriggerState);
			System.Runtime.InteropServices.Marshal.WriteInt32(ipTriggerState,(int)dwTriggerState);
			Results res=SCAN_SetSoftTrigger(this.ipBarcodeHandle, ipTriggerState);
			// The block is freed before the result is checked, so the exception path below has
			// nothing left to release.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(ipTriggerState);
			if(res!=0)
			{
				throw new OperationFailureException("SCAN_SetSoftTrigger: "+this.Resource.GetString(res.ToString()),res);
				
			}
		}

		/// <summary>
		/// The calling thread's last error, cast to Results, used as the error code where the
		/// driver hands back no Results value.
		/// </summary>
		[DllImport("COREDLL.dll")]
		static extern Results GetLastError();

		/// <summary>
		/// Waits on the stored handle with the given timeout; only a SUCCESS result unpacks the
		/// buffer into sd, and any other result returns with sd untouched.
		/// </summary>
		internal Results ReadLabelWait(nint ipscanbuff, ref ScanData sd, int timeout)
		{
			Results res = Results.SUCCESS;
			res=SCAN_ReadLabelWait_W(this.ipBarcodeHandle, ipscanbuff, (uint)timeout);
			if(res == 0)
			{
				this.UnMarshalBufferToScanData(ipscanbuff, ref sd);
			}
			return res;
		}
		
		/// <summary>
		/// Used by ResetEvent and SetEvent with an EventAction; a zero return is treated as
		/// failure.
		/// </summary>
		[DllImport("Coredll.dll", SetLastError=true)]
		static extern int EventModify(nint hEvent, EventAction action);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_RegisterScanMessage(nint hScanner, nint hWnd, uint uiMessage);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_ReadLabelEvent_W(nint  hScanner, nint lpScanBuffer, nint hEvent, uint dwTimeOut, ref uint lpdwRequestID );

		/// <summary>
		/// Starts a read on the stored handle tied to ipEventHandle; the driver returns a request
		/// id through nRequestid, and the raw result is returned without throwing.
		/// </summary>
		internal Results SCAN_ReadLabelEvent(nint ipscanbuff, nint ipEventHandle, uint nTimeout, ref uint nRequestid)
		{
			Results res = Results.SUCCESS;
			res=SCAN_ReadLabelEvent_W(this.ipBarcodeHandle, ipscanbuff, ipEventHandle, nTimeout, ref nRequestid);
			return res;
		}        

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_StartBufferingReads(nint hScanner, ref BUFFERED_READ_PARAMS lpBufferedReadParams);

		/// <summary>
		/// Forwards the buffered-read settings by reference and returns the raw result.
		/// </summary>
		internal Results StartBufferingReads(nint hScanner, ref BUFFERED_READ_PARAMS lpBufferedReadParams)
		{
			Results res = Results.SUCCESS;
			res = SCAN_StartBufferingReads(hScanner,ref lpBufferedReadParams);
			return res;
		}

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_PauseBufferingReads(nint hScanner);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_ResumeBufferingReads(nint hScanner);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_StopBufferingReads(nint hScanner);

		/// <summary>
		/// Returns the raw result of stopping buffered reads on the given handle.
		/// </summary>
		internal Results StopBufferingReads(nint hScanner)
		{
			Results res = Results.SUCCESS;
			res = SCAN_StopBufferingReads(hScanner);
			return res;
		}

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetBufferedReads(nint hScanner, nint lpBuffer, ref uint lpdwBufferSize, ref uint lpdwLabelCount);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_ClearBufferedReads(nint hScanner);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetBufferedReadCount(nint hScanner, ref uint lpdwLabelCount);

		/// <summary>
		/// Reports the managed structure's marshalled size in dwAllocated before the call, then
		/// returns the raw result.
		/// </summary>
		internal Results GetSupportedDecoders(nint ipBarcodeHandle, ref DECODER_LIST DecoderList)
		{
			DecoderList.StructInfo.dwAllocated = (uint)System.Runtime.InteropServices.Marshal.SizeOf(DecoderList);
			Results res=SCAN_GetSupportedDecoders(ipBarcodeHandle, ref DecoderList);
			return res;
		}

		/// <summary>
		/// Passes DecoderList exactly as the caller prepared it and returns the raw result.
		/// </summary>
		internal Results GetEnabledDecoders(nint ipBarcodeHandle, ref DECODER_LIST DecoderList)
		{
			Results res=SCAN_GetEnabledDecoders(ipBarcodeHandle, ref DecoderList);
			return res;
		}

		/// <summary>
		/// Unlike the get calls, a non-zero result here throws; on success SUCCESS is returned.
		/// </summary>
		internal Results SetEnabledDecoders(nint ipBarcodeHandle, ref DECODER_LIST DecoderList)
		{
			Results res=SCAN_SetEnabledDecoders(ipBarcodeHandle, ref DecoderList);
			if(res!=0)
			{
				throw new OperationFailureException("SCAN_SetEnabledDecoders: "+this.Resource.GetString(res.ToString()),res);
				
			}
			return res;	
		}

		/// <summary>
		/// pDecoder and pDecoderParameters point to native memory the caller owns; a non-zero
		/// result throws.
		/// </summary>
		internal Results GetDecoderParams(nint ipBarcodeHandle, nint pDecoder, nint pDecoderParameters)
		{
			Results res=SCAN_GetDecoderParams(ipBarcodeHandle, pDecoder, pDecoderParameters);
			if(res != 0)
			{
				throw new OperationFailureException("SCAN_GetDecoderParams: "+this.Resource.GetString(res.ToString()),res);
				
			}
			return res;
		}

		/// <summary>
		/// Forwards the native pointers and returns the raw result without throwing.
		/// </summary>
		internal Results SetDecoderParameters(nint ipBarcodeHandle, nint ipDecoder, nint DecoderParams)
		{
			Results res=SCAN_SetDecoderParams(ipBarcodeHandle, ipDecoder, DecoderParams);
			return res;
		}

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetSupportedDecoders(nint hReader, ref DECODER_LIST pPtr);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetEnabledDecoders(nint hReader, ref DECODER_LIST pPtr);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_SetEnabledDecoders(nint hReader, ref DECODER_LIST pPtr);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetScanParameters_W(nint hReader, ref SCAN_PARAMS pScanParameters);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_SetScanParameters_W(nint hReader, ref SCAN_PARAMS pScanParameters);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetDecoderParams(nint hReader, nint pDecoder, nint pDecoderParameters);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_SetDecoderParams(nint hReader, nint pDecoder,nint pDecoderParameters);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetUPCEANParams(nint hReader, ref UPC_EAN_PARAMS pUPCEANParameters);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_SetUPCEANParams(nint hReader, ref UPC_EAN_PARAMS pUPCEANParameters);

		/// <summary>
		/// dwAllocated is set from the marshalled size of UPC_EAN_PARAMS before the call, as it
		/// also is in GetUPCEANParameters; the raw result is returned.
		/// </summary>
		internal Results SetUPCEANParameters(nint ipBarcodeHandle, ref UPC_EAN_PARAMS clsUPCEANParams)
		{
			clsUPCEANParams.StructInfo.dwAllocated = (uint)Marshal.SizeOf(typeof(UPC_EAN_PARAMS));
			Results res=SCAN_SetUPCEANParams(ipBarcodeHandle, ref clsUPCEANParams);
			return res;
		}

		/// <summary>
		/// Same header setup as SetUPCEANParameters, then the driver fills clsUPCEANParams in
		/// place.
		/// </summary>
		internal Results GetUPCEANParameters(nint ipBarcodeHandle, ref UPC_EAN_PARAMS clsUPCEANParams)
		{
			clsUPCEANParams.StructInfo.dwAllocated = (uint)Marshal.SizeOf(typeof(UPC_EAN_PARAMS));
			Results res=SCAN_GetUPCEANParams(ipBarcodeHandle, ref clsUPCEANParams);
			return res;
		}

		/// <summary>
		/// A zero return from EventModify throws a plain Exception with a resource message, so it
		/// carries no Results code.
		/// </summary>
		internal void ResetEvent(nint hEvent)
		{
			if (PInvokes.EventModify(hEvent, EventAction.EVENT_RESET)==0)
			{
				throw new System.Exception("ResetEvent : " + this.Resource.GetString("ERROR_RESETEVENT"));
			}
		}

		/// <summary>
		/// Same failure rule as ResetEvent, using the ERROR_SETEVENT message.
		/// </summary>
		internal void SetEvent(nint hEvent)
		{
			if (PInvokes.EventModify(hEvent, EventAction.EVENT_SET) == 0)
			{
				throw new System.Exception("SetEvent : " + this.Resource.GetString("ERROR_SETEVENT"));
			}
		}

		/// <summary>
		/// The flags are passed as uint, with non-zero meaning true; a zero handle from CreateEvent
		/// throws instead of being returned.
		/// </summary>
		internal nint CreateEventWrapper(nint hEvent, uint bManualReset, uint bInitialState, string sName)
		{
			nint hNewEvent;
			hNewEvent = PInvokes.CreateEvent(hEvent, bManualReset, bInitialState, sName);
			if (hNewEvent == 0)
			{
				throw new System.Exception("CreateEvent : " + this.Resource.GetString("ERROR_CREATEEVENT"));
			}
			return hNewEvent;
		}

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_CancelRead(nint hReader, uint dwRequestId);
		/// <summary>
		/// Cancels the read with the given request id and returns the raw result.
		/// </summary>
		internal Results CancelRead(nint hReader, uint dwRequestId)
		{
			Results res=Results.SUCCESS;
			res=PInvokes.SCAN_CancelRead(hReader, dwRequestId);
			return res;
		}

		[DllImport("SCNAPI32.dll")]
		internal static extern Results SCAN_DeallocateBuffer_W(nint pScanBuffer);
		/// <summary>
		/// lpdwBufferSize and lpdwLabelCount go in and come back by reference; the raw result is
		/// returned.
		/// </summary>
		internal Results GetBufferedReads(nint hScanner,  nint lpBuffer,  ref uint lpdwBufferSize,  ref uint lpdwLabelCount)
		{
			Results res=Results.SUCCESS;
			res=PInvokes.SCAN_GetBufferedReads(hScanner, lpBuffer, ref lpdwBufferSize, ref lpdwLabelCount);
			return res;
		}

		/// <summary>
		/// The label count comes back by reference; nothing is thrown.
		/// </summary>
		internal Results GetBufferedReadCount(nint hScanner,  ref uint lpdwLabelCount )
		{
			Results res=Results.SUCCESS;
			res=PInvokes.SCAN_GetBufferedReadCount(hScanner, ref lpdwLabelCount);
			return res;
		}

		/// <summary>
		/// Returns the raw result of pausing buffered reads.
		/// </summary>
		internal Results PauseBufferingReads(nint hScanner )
		{
			Results res=Results.SUCCESS;
			res=PInvokes.SCAN_PauseBufferingReads(hScanner);
			return res;
		}

		/// <summary>
		/// Returns the raw result of resuming buffered reads.
		/// </summary>
		internal Results ResumeBufferingReads(nint hScanner )
		{
			Results res=Results.SUCCESS;
			res=PInvokes.SCAN_ResumeBufferingReads(hScanner);
			return res;
		}



		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetInterfaceParams(nint hReader,nint pInterfaceParams);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_SetInterfaceParams(nint hReader,nint pInterfaceParams);

		/// <summary>
		/// Interface and reader parameters travel through native blocks the caller allocates and
		/// fills; these four wrappers only forward the pointers and return the raw result.
		/// </summary>
		internal Results GetInterfaceParams(nint hReader,nint pInterfaceParams)
		{
			Results res=Results.SUCCESS;
			res=PInvokes.SCAN_GetInterfaceParams(hReader,pInterfaceParams);
			return res;
		}

		internal Results SetInterfaceParams(nint hReader,nint pInterfaceParams)
		{
			Results res=Results.SUCCESS;
			res=PInvokes.SCAN_SetInterfaceParams(hReader,pInterfaceParams);
			return res;
		}

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetReaderParams(nint hReader,nint pReaderParameters);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_SetReaderParams(nint hReader,nint pReaderParameters);

		internal Results GetReaderParams(nint hReader,nint pReaderParameters)
		{
			Results res=Results.SUCCESS;
			res=PInvokes.SCAN_GetReaderParams(hReader,pReaderParameters);
			return res;
		}

		internal Results SetReaderParams(nint hReader,nint pReaderParameters)
		{
			Results res=Results.SUCCESS;
			res=PInvokes.SCAN_SetReaderParams(hReader,pReaderParameters);
			return res;
		}

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_DoRemoteFeedback(nint hScanner, ref FEEDBACK_PARAMS lpFeedbackParams);

		/// <summary>
		/// Sends the feedback settings by reference; any non-zero result throws.
		/// </summary>
		internal void DoRemoteFeedback(nint hReader,ref FEEDBACK_PARAMS pFeedbackParameters)
		{
			Results res=Results.SUCCESS;
			res=PInvokes.SCAN_DoRemoteFeedback(hReader,ref pFeedbackParameters);
			if(res !=0)
			{
				throw new OperationFailureException("SCAN_DoRemoteFeedback: "+this.Resource.GetString(res.ToString()),res);
			}
		}

		[DllImport("SCNAPI32.dll", CharSet=CharSet.Unicode)]
		static extern nint SCAN_AllocateBuffer_W(bool bText,int nSize);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetVersionInfo(nint hReader, ref SCAN_VERSION_INFO pVerInfo);

		[DllImport("SCNAPI32.dll", EntryPoint="SCAN_GetDeviceInfo")]
		static extern Results SCAN_GetDeviceInfo(nint hReader, nint pDevInfo);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetVersionRevision(byte[] lpRevision, uint dwSize);

		[DllImport("SCNAPI32.dll")]
		static extern uint SCAN_GetBuildType();

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetFirmwareVersion(nint hReader, ref uint lpdwFirmwareVersion);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetHardwareVersion(nint hReader, byte[] lpVersion);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetDeviceTime(nint hReader, nint lpSystemTime);

		/// <summary>
		/// Hands back a UTF-16 string that the driver allocates; the caller frees it with
		/// SCAN_DeallocateBuffer_W.
		/// </summary>
		[DllImport("SCNAPI32.dll")]
		internal static extern Results SCAN_GetSerialNumber(nint hReader, out nint lpSerialNumber);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetSerialNumberBytes(nint hReader, nint lpBuffer, uint dwSize);

		/// <summary>
		/// Holds the device time that DeviceInfo last read from the driver.
		/// </summary>
		internal SYSTEMTIME pDeviceTime = new SYSTEMTIME();

		/// <summary>
		/// Read-only view of the handle stored by Open.
		/// </summary>
		internal nint BarcodeHandle
		{
			get
			{
				return ipBarcodeHandle;
			}
		}

		/// <summary>
		/// Five bytes are allocated, and that same length is passed as dwSize; a non-zero result
		/// throws, and ConvertBytesToString can turn the bytes into text.
		/// </summary>
		internal Results GetVersionRevision(out byte[] cRevision)
		{
			cRevision = new byte[5];
			Results res = SCAN_GetVersionRevision(cRevision, (uint)cRevision.Length);
			if(res!=0)
			{
				throw new OperationFailureException("SCAN_GetVersionRevision: "+this.Resource.GetString(res.ToString()),res);
			}
			return res;
		}

		internal uint GetBuildTypeWrapper()
		{
			return SCAN_GetBuildType();
		}

		/// <summary>
		/// uFirmwareVersion starts at 0 so it has a defined value if the call fails; the raw result
		/// is returned, not thrown.
		/// </summary>
		internal Results GetFirmwareVersion(out uint uFirmwareVersion)
		{
			uFirmwareVersion = 0;
			return SCAN_GetFirmwareVersion(this.ipBarcodeHandle, ref uFirmwareVersion);
		}

		/// <summary>
		/// cVersion is passed as given, so the caller decides its size.
		/// </summary>
		internal Results GetHardwareVersionWrapper(byte[] cVersion)
		{
			return SCAN_GetHardwareVersion(this.ipBarcodeHandle, cVersion);
		}

		/// <summary>
		/// ipSystemTime points to native memory the caller allocates; this wrapper only forwards
		/// it.
		/// </summary>
		internal Results GetDeviceTimeWrapper(nint ipSystemTime)
		{
			return SCAN_GetDeviceTime(this.ipBarcodeHandle, ipSystemTime);
		}

		/// <summary>
		/// Fills the 64-byte buffer that ipBuffer points to with the serial number as 8-bit text.
		/// </summary>
		internal Results GetSerialNumberWrapper(ref nint ipBuffer)
		{
			return SCAN_GetSerialNumberBytes(this.ipBarcodeHandle, ipBuffer, 64);
		}

		/// <summary>
		/// Reads a null-terminated UTF-16 string from native memory, such as the one
		/// SCAN_GetSerialNumber hands back.
		/// </summary>
		internal string ConvertIntPtrToStringUni(nint ipString)
		{
			return Marshal.PtrToStringUni(ipString);
		}

		/// <summary>
		/// 8-bit text up to the first zero byte, or the whole array when there is none.
		/// </summary>
		internal string ConvertBytesToString(ref byte[] cBytes)
		{
			// For example the bytes 41 42 00 43 give "AB", because the search stops at the first
			// zero byte.
			int nLength = Array.IndexOf(cBytes, (byte)0);
			if (nLength < 0)
			{
				nLength = cBytes.Length;
			}
			return Encoding.ASCII.GetString(cBytes, 0, nLength);
		}

		/// <summary>
		/// After the decoder signals, call this function to unmarshall the scanbuffer into a scandata object
		/// Destroys previous scandata
		/// </summary>
		/// <param name="ipScanBuffer">The scanbuffer as a nint</param>
		internal void UnMarshalBufferToScanData(System.IntPtr ipScanBuffer, ref ScanData scandata)
		{
			// The buffer header is copied once into a SCAN_BUFFER, so the fields below come from
			// that managed copy while data and aux bytes are read straight from ipScanBuffer.
			SCAN_BUFFER buff = (SCAN_BUFFER) System.Runtime.InteropServices.Marshal.PtrToStructure(ipScanBuffer, typeof(SCAN_BUFFER));

			// copy over all structure members
			scandata.m_nBufferSize = (int)buff.dwDataBuffSize;
			// This offset is counted from the start of the native buffer, not from the end of the
			// header.
			scandata.m_OffsetDataBuff = buff.dwOffsetDataBuff;
			scandata.m_uLength = buff.dwDataLength;
			scandata.puStatus = buff.dwStatus;
			// The driver's status doubles as the read result; the code after the header copy runs
			// only for SUCCESS, so a failed read leaves the earlier text, bytes and aux fields of
			// scandata unchanged.
			scandata.m_resResults = (Results)buff.dwStatus;
			scandata.pbText = Convert.ToBoolean(buff.bText);
			scandata.m_uRequestId = buff.dwRequestID;
			scandata.m_sSource = buff.szSource;
			scandata.m_bMultiPart = Convert.ToBoolean(buff.blsMultiPart);
			scandata.puNumRemaining = buff.dwNumRemaining;
			scandata.puOffsetAuxDataBuff = buff.dwOffsetAuxDataBuff;

			scandata.puAuxDataLength = buff.dwAuxDataLength;

			//  Backwards compatibility with older scanner drivers:
			//  the aux data format is not available on older systems; if not available set format according to
			//  whether single-barcode (all data in data buffer) or multi-barcode (aux data exists)

			// buffer size must be at least 0x98
			if((Results)scandata.m_resResults == Results.SUCCESS)
			{
				// At or above the 0x98 threshold the driver's own format is taken, except
				// uint.MaxValue, which becomes UNKNOWN for a multi-part read and NO_DATA
				// otherwise.
				if(buff.StructInfo.dwUsed >= 0x98)
				{
					if(buff.dwAuxDataFormat == uint.MaxValue)
						if(scandata.m_bMultiPart)
							scandata.m_AuxDataFormat = AUX_FORMATS.UNKNOWN;
						else
							scandata.m_AuxDataFormat = AUX_FORMATS.NO_DATA;
					else
						scandata.m_AuxDataFormat = (AUX_FORMATS) buff.dwAuxDataFormat;
				}
				else
				{
					// Below the threshold a multi-part read is treated as carrying barcode aux
					// data.
					if(scandata.m_bMultiPart)
						scandata.m_AuxDataFormat = AUX_FORMATS.BARCODE_DATA;
					else
						scandata.m_AuxDataFormat = AUX_FORMATS.NO_DATA;
				}

				scandata.m_TimeStamp = buff.TimeStamp.ToDateTime();

				scandata.m_AuxiliaryData.m_bText = Convert.ToBoolean(buff.bText);

				uint trueIndex = scandata.m_OffsetDataBuff;

				// The data start is the buffer address plus dwOffsetDataBuff; for example offset
				// 0x100 on a buffer at 0x2000 gives 0x2100.
				IntPtr ipStart = new IntPtr(trueIndex + ipScanBuffer.ToInt32());
				trueIndex = (uint)(ipStart.ToInt32()+scandata.m_nBufferSize);

				if (scandata.pbText)
				{
					scandata.m_ReaderDataType = ScanDataFormats.Text;
					// Text is read up to the first UTF-16 null, so m_uLength is not used on this
					// path.
					scandata.m_sScanText = System.Runtime.InteropServices.Marshal.PtrToStringUni(ipStart);
				}
				else
				{				
					scandata.m_ReaderDataType = ScanDataFormats.Binary;

					// The byte array is reused across scans and cleared rather than reallocated,
					// unless this scan's buffer size is larger than the array.
					if(scandata.m_ScanBytes == null || scandata.m_ScanBytes.Length < scandata.m_nBufferSize)
					{
						scandata.m_ScanBytes = new byte[scandata.m_nBufferSize];
					}
					else
					{
						for(int j = 0; j < scandata.m_nBufferSize; j++)
							scandata.m_ScanBytes[j] = 0;
					}

					int tempindex = 0;
					// Only m_uLength bytes are copied, so the rest of the cleared region stays
					// zero and callers rely on m_uLength for the data end; a length beyond the
					// array would throw.
					for(int i = 0; i < (uint)scandata.m_uLength; i++)
					{					
						scandata.m_ScanBytes[i] = System.Runtime.InteropServices.Marshal.ReadByte(ipStart,tempindex);
						tempindex+=ByteSize;
					}

					trueIndex = (uint)(ipStart.ToInt32() + tempindex);
				}
			
				// check if aux-data exists
				if(scandata.m_bMultiPart)
				{
					int i = 0;
					// The whole aux block, puAuxDataLength bytes starting puOffsetAuxDataBuff
					// bytes from the buffer start, is copied first, and each format below parses
					// that copy.
					byte[] AuxBuffer = new byte[(uint)scandata.puAuxDataLength];
					trueIndex = scandata.puOffsetAuxDataBuff;
					i = 0;
					for(; i < (uint)scandata.puAuxDataLength; i++)
					{
						AuxBuffer[i] = System.Runtime.InteropServices.Marshal.ReadByte(ipScanBuffer, (int) trueIndex);
						trueIndex +=(uint)ByteSize;
					}

					// always byte for byte raw...no mask aux data yet
					if(scandata.m_AuxDataFormat == AUX_FORMATS.BARCODE_DATA)
					{
						// Each of the puNumRemaining records has a three-byte header, so the
						// payload total is the aux length minus three per record; for example 16
						// bytes with 2 records leaves 10. At zero or below, no aux fields change.
						int variableProtocolBufferLen = (int) scandata.puAuxDataLength - (3 * (int) scandata.puNumRemaining);
						if(variableProtocolBufferLen > 0)
						{
							byte[] variableProtocolBuffer = new byte[variableProtocolBufferLen]; 

							int length = 0;
							int oldLength = 0;
							int variableProtocolIndex = 0;

							for(i = 0; i < (uint)scandata.puNumRemaining; i++)
							{
								// The record length is big-endian in header bytes 1 and 2, and
								// byte 0 is not read; for example 00 00 05 gives 5, the payload
								// starts at oldLength+3, and the next record starts 8 bytes later.
								length = Convert.ToInt32(256 * Convert.ToInt32(AuxBuffer[oldLength + 1]) + Convert.ToInt32(AuxBuffer[oldLength + 2]));

								for(int j = 0; j < length; j++)
								{
									variableProtocolBuffer[variableProtocolIndex++] = (byte) (AuxBuffer[oldLength + 3 + j]);
								}

								oldLength += (length + 3);
							}

							// The joined payload becomes ASCII text when the scan itself was text;
							// otherwise a fresh byte copy is kept.
							if(scandata.IsText)
							{
								string tempS = "";
								tempS = System.Text.Encoding.ASCII.GetString(variableProtocolBuffer,0,variableProtocolBuffer.Length);
								scandata.m_AuxiliaryData.m_sAuxText = tempS;
							}
							else
							{
								scandata.m_AuxiliaryData.m_AuxBytes = new byte[variableProtocolBufferLen];

								for(int j = 0; j < variableProtocolBufferLen; j++)
									scandata.m_AuxiliaryData.m_AuxBytes[j] = variableProtocolBuffer[j];
							}

							scandata.m_AuxiliaryData.m_uAuxLength = (uint)variableProtocolBufferLen;

						}
					}

					else if(scandata.m_AuxDataFormat == AUX_FORMATS.IMAGE_DATA)
					{
						
						// Image layout: byte 0 is the format, bytes 1-2 the height and 3-4 the
						// width, both big-endian, then the image bytes; a block shorter than five
						// bytes gives a negative array size and throws.
						byte[] imageHeight = new byte[2];
						byte[] imageWidth = new byte[2];

						byte[] imageTrueData = new byte[AuxBuffer.Length-5];

						//first byte is image type
						scandata.AuxData.m_ImageFormat = (Config.DecodersClass.DOCCAPClass.ImageFormat)AuxBuffer[0];
				
						//image height
						for(int j = 0; j < imageHeight.Length; j++)
						{
							imageHeight[j] = AuxBuffer[1 +j];
						}
				
						//image width
						for(int j = 0; j < imageWidth.Length; j++)
						{
							imageWidth[j] = AuxBuffer[3+j];
						}
				
						// For example height bytes 01 E0 give 1*256 + 224 = 480.
						scandata.AuxData.m_nImageHeight = imageHeight[0]*256 + imageHeight[1];
						scandata.AuxData.m_nImageWidth = imageWidth[0]*256 + imageWidth[1];
				
						//copy the buffer over
						for(int j = 0; j < imageTrueData.Length; j++)
						{
							imageTrueData[j] = AuxBuffer[5+j];
						}
				
						// The stream over the image bytes stays on AuxData and is what the new
						// Bitmap decodes from; a bitmap left over from an earlier scan is disposed
						// first.
						scandata.AuxData.m_ImageStream = new MemoryStream(imageTrueData);
						scandata.m_AuxiliaryData.m_uAuxLength = (uint)imageTrueData.Length;

						//fill in bitmap field
						if(scandata.AuxData.m_Bitmap != null)
						{
							scandata.AuxData.m_Bitmap.Dispose();
							scandata.AuxData.m_Bitmap = null;
						}

						scandata.AuxData.m_Bitmap = new System.Drawing.Bitmap(scandata.AuxData.m_ImageStream);
					}
					else if(scandata.m_AuxDataFormat != AUX_FORMATS.NO_DATA)
					{
						// Any other format except NO_DATA keeps the aux bytes raw and at their
						// full length.
						scandata.m_AuxiliaryData.m_AuxBytes = new byte[(uint)scandata.puAuxDataLength];
						for(i = 0; i< (uint)scandata.puAuxDataLength; i++)
						{
							scandata.m_AuxiliaryData.m_AuxBytes[i] = AuxBuffer[i];
						}
						scandata.m_AuxiliaryData.m_uAuxLength = scandata.puAuxDataLength;
					}
				}
				else
				{
					// A single-part read resets every aux field and disposes the old bitmap, so
					// nothing from an earlier multi-part scan remains visible.
					scandata.m_AuxiliaryData.m_AuxBytes = null;
					scandata.m_AuxiliaryData.m_sAuxText = "";
					scandata.m_AuxiliaryData.m_ImageStream = null;
					scandata.m_AuxiliaryData.m_ImageFormat = Config.DecodersClass.DOCCAPClass.ImageFormat.IMAGE_FORMAT_JPEG;
					scandata.m_AuxiliaryData.m_nImageHeight = 0;
					scandata.m_AuxiliaryData.m_nImageWidth = 0;
					if(scandata.m_AuxiliaryData.m_Bitmap != null)
					{
						scandata.m_AuxiliaryData.m_Bitmap.Dispose();
					}
					scandata.m_AuxiliaryData.m_Bitmap = null;
					scandata.m_AuxiliaryData.m_uAuxLength = 0;
				}

				uint dwDecoderType = 0;
				// The decoder type is read from the raw buffer at odwType, 32 bytes in, rather
				// than from the copied header.
				dwDecoderType = (uint)Marshal.ReadInt32(ipScanBuffer, odwType);
				scandata.m_dtDecoderType = (DecoderTypes) dwDecoderType;
			}
		}


		[DllImport("SCNAPI32.dll")]
		static extern uint SCAN_RSMGetSupportedAttributes(nint hScanner, ATTRIB_NUMBER[] lpAttribList, ref uint lpdwAttribCount);

		[DllImport("SCNAPI32.dll")]
		static extern uint SCAN_RSMGetAttribute(nint hScanner, ATTRIB_VALUE_TYPE eReqType, nint lpAttrib);

		[DllImport("SCNAPI32.dll")]
		static extern uint SCAN_RSMSetAttribute(nint hScanner, nint lpAttrib);
        
		[DllImport("SCNAPI32.dll")]
		static extern uint SCAN_GetDeviceInfo(nint hScanner, ref DEVICE_INFO lpDeviceInfo);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetScanStatus(nint hScanner, ref SCAN_STATUS lpScanStatus);

		/// <summary>
		/// A non-zero result throws; otherwise SUCCESS is returned.
		/// </summary>
		internal Results ClearBufferedReads(nint ipBarcodeHandle)
		{
			Results res;
			res = SCAN_ClearBufferedReads(ipBarcodeHandle);

			if(res!=0)
			{
				throw new OperationFailureException("SCAN_ClearBufferedReads: "+this.Resource.GetString(res.ToString()),res);
				
			}
			return res;
		}

		/// <summary>
		/// CloseHandle's return value is discarded.
		/// </summary>
		internal void CloseHandleWrapper(nint hEvent)
		{
			PInvokes.CloseHandle(hEvent);
		}

		internal Results GetLastErrorWrapper()
		{
			Results res;
			res = PInvokes.GetLastError();
			return res;
		}

		[DllImport("Coredll.dll", EntryPoint="WaitForMultipleObjects", SetLastError=true)]
		static extern uint WaitForMultipleObjects_W(uint nCount, nint[] lpHandles, bool fWaitAll, uint dwMilliseconds);

		[DllImport("Coredll.dll", EntryPoint="WaitForSingleObject", SetLastError=true)]
		static extern uint WaitForSingleObject_W(nint lpHandle,uint dwMilliseconds);

		/// <summary>
		/// Returns the raw wait result for the caller to interpret.
		/// </summary>
		internal uint WaitForMultipleObjects(uint nCount, nint[] lpHandles, bool fWaitAll, uint dwMilliseconds)
		{
			uint res;
			res = PInvokes.WaitForMultipleObjects_W(nCount, lpHandles, fWaitAll, dwMilliseconds);
			return res;
		}

		/// <summary>
		/// Timeout, abandoned and failed waits throw with the thread's last error; every other
		/// value, such as a signalled result, is returned as is.
		/// </summary>
		internal uint WaitForSingleObject(nint lpHandle,uint dwMilliseconds)
		{
			uint res;
			res = WaitForSingleObject_W(lpHandle, dwMilliseconds);
			WaitResult waitres = (WaitResult)res;
			switch (waitres)
			{
				case WaitResult.WAIT_TIMEOUT: 
					throw new OperationFailureException("WaitForSingleObject: ",PInvokes.GetLastError());
				case WaitResult.WAIT_ABANDONED : 
					throw new OperationFailureException("WaitForSingleObject: ",PInvokes.GetLastError());
				case WaitResult.WAIT_FAILED : 
					throw new OperationFailureException("WaitForSingleObject: ",PInvokes.GetLastError());
			}
			return res;
		}

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_ReadLabelWait_W(nint hReader,nint lpScanBuffer, uint dwTimeOut);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_FindFirst_W(ref SCAN_FINDINFO ipFindInfo,ref nint iphFindHandle);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_FindNext_W(ref SCAN_FINDINFO ipFindInfo,nint hFindHandle);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_FindClose(nint hFindHandle);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_Open(string sReaderName, ref nint rhReader);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_Close(nint hReader);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_Enable(nint hReader);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_Disable(nint hReader);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_Flush(nint hReader);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_Ioctl(nint hReader, int dwIoctlCode, nint lpvInBuf, uint dwInBufSize, nint lpvOutBuf, uint dwOutBufSize, nint lpdwActualOut);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_GetSoftTrigger(nint hReader, nint pbTriggerState);

		[DllImport("SCNAPI32.dll")]
		static extern Results SCAN_SetSoftTrigger(nint hReader, nint pbTriggerState);

		[DllImport("COREDLL.dll")]
		static extern int SendMessage(
			nint hWnd,int nMsg,nint ipWParam,nint ipLParam);

		//Code to support registry access
		//from compact framework
		[DllImport("CoreDLL.dll", CharSet=CharSet.Unicode)]
		static extern int RegCreateKeyEx(
			nint       hKey,
			string     lpSubKey,
			int     uReserved,
			string      lpClass,
			int        dwOptions,
			int          samDesired,
			string      lpSecurityAttributes,
			out nint   phkResult,
			ref int   lpdwDisposition);

		[DllImport("CoreDLL.dll", CharSet=CharSet.Auto)]
		static extern int RegOpenKeyEx(
			nint       hKey,
			string     lpSubKey,
			int     nlOptions,
			int          samDesired,
			out nint   phkResult);

		[DllImport("CoreDLL.dll", CharSet=CharSet.Auto)]
		static extern int RegSetValueEx(
			nint       hKey,
			string     lpValueName,
			int        uReserved,
			int          uType,
			nint   lpData,
			int         nDataSize);

		[DllImport("CoreDLL.dll", CharSet=CharSet.Auto)]
		static extern int RegQueryValueEx(
			nint  hKey,
			string     lpValueName,
			int        uReserved,
			out int     lpType,
			nint    lpData,
			ref int        lpcbData);

		[DllImport("CoreDLL.dll", CharSet=CharSet.Auto)]
		static extern int RegCloseKey(
			nint   hKey);

		[DllImport("CoreDLL.dll", CharSet=CharSet.Auto)]
		static extern int RegEnumKeyEx(
			nint   hKey,
			uint   dwIndex,
			nint   lpName,
			ref uint   lpcbName,
			uint   uReserved,
			nint   lpClass,
			nint   lpcbClass,
			nint   lpftLastWriteTime);

		[DllImport("COREDLL.dll")]
		static extern nint CreateEvent(nint u, uint bManualReset,
			uint bInitialState, string sName);

		/// <summary>
		/// Sends IOCTL_GET_EVENT on the stored handle with m_ipdwHandle as both input and output,
		/// leaving the driver's answer in that block for WaitEvent; the raw result is returned.
		/// </summary>
		internal Results InitEvent()
		{
			Results res = PInvokes.SCAN_Ioctl(this.ipBarcodeHandle, Constants.IOCTL_GET_EVENT, m_ipdwHandle, (uint)this.DwordSize, m_ipdwHandle, (uint)this.DwordSize,m_ipActualOut);
			return res;
		}

		[DllImport("COREDLL.dll")]
		static extern uint EventModify(nint hEvent, int nEventSet);

		[DllImport("COREDLL.dll")]
		static extern uint CloseHandle(nint hEvent);

		[DllImport("COREDLL.dll")]
		static extern nint SetCursor(nint hCursor);

		[DllImport("COREDLL.dll")]
		static extern nint LoadCursor(nint hInstance, nint idCursor);


		internal bool WaitEvent(ref SCAN_STATUS se)
		{

			// dwAllocated gives the driver the full marshalled size, dwUsed starts at 8, equal to
			// StructInfoSize, and the status fields are cleared before the call.
			se.StructInfo.dwAllocated = (uint)Marshal.SizeOf(se);
			se.StructInfo.dwUsed = 8;
			se.dwEventType =0 ;
			se.dwState = 0;
			se.dwDocCapState = DOCCAP_STATE.NOT_AVAILABLE;

			nint iTemppt=Marshal.AllocHGlobal(Marshal.SizeOf(se));
			// The native copy is cleared first and then filled with StructureToPtr, with
			// fDeleteOld false because the block holds no earlier structure.
			for (int i=0; i<Marshal.SizeOf(se);i++)
			{
				Marshal.WriteByte(iTemppt,i,0);
			}
			Marshal.StructureToPtr(se,iTemppt,false);
        
			uint ularguments = (uint)Marshal.SizeOf(se);
        
			// The ioctl sends m_ipdwHandle, as set during InitEvent, and the driver writes the
			// status into the native copy.
			Results res = SCAN_Ioctl(this.ipBarcodeHandle, Constants.IOCTL_WAIT_EVENT, m_ipdwHandle, (uint)DwordSize, iTemppt, ularguments, m_ipActualOut);

			// The status is read back whatever the result, so se can change even when false is
			// returned.
			se= (SCAN_STATUS)Marshal.PtrToStructure(iTemppt,typeof(SCAN_STATUS));
			Marshal.FreeHGlobal(iTemppt);

			if (res != 0)
			{
				return false; //signal event NOT secured.
			}
			else
			{
				return true; //event signaled ok 
			}
		}
		
		/// <summary>
		/// Same header setup as WaitEvent, but the driver fills se by reference with no native
		/// copy; true only for SUCCESS.
		/// </summary>
		internal bool GetScanStatus(ref SCAN_STATUS se)
		{
			se.StructInfo.dwAllocated = (uint)Marshal.SizeOf(se);
			se.StructInfo.dwUsed = 8;
			se.dwEventType =0 ;
			se.dwState = 0;
			se.dwDocCapState = DOCCAP_STATE.NOT_AVAILABLE;

			Results res = SCAN_GetScanStatus(this.ipBarcodeHandle, ref se);

			return (res == Results.SUCCESS);
		}

		internal void GetDeviceInfo(DeviceInfo deviceInfo)
		{
			DEVICE_INFO DI = new DEVICE_INFO();
			// DI starts zero-filled with dwAllocated set to its marshalled size and dwUsed at 8;
			// whatever the call returns, the DI fields are then translated below.
			DI.StructInfo.dwAllocated = (uint)Marshal.SizeOf(DI);
			DI.StructInfo.dwUsed = 8;
			SCAN_GetDeviceInfo(this.ipBarcodeHandle, ref DI);

			ArrayList al = new ArrayList();
			// NORMAL is always listed, and NARROW and WIDE are added when their bits are set; a
			// mask with both bits gives NORMAL, NARROW, WIDE in that order.
			al.Add(BEAM_WIDTH.NORMAL);
			if((DI.dwSupportedBeamWidths & (uint)BEAM_WIDTH.NARROW) == (uint)BEAM_WIDTH.NARROW)
			{
				al.Add(BEAM_WIDTH.NARROW);
			}
			if((DI.dwSupportedBeamWidths & (uint)BEAM_WIDTH.WIDE) == (uint)BEAM_WIDTH.WIDE)
			{
				al.Add(BEAM_WIDTH.WIDE);
			}
			deviceInfo.pSupportedBeamWidths = (BEAM_WIDTH[])al.ToArray(typeof(BEAM_WIDTH));
				
			deviceInfo.pbIsAimModeSupported = Convert.ToBoolean(DI.bAimMode);
			deviceInfo.pbIsDirectionSupported = Convert.ToBoolean(DI.bDirection);
			deviceInfo.pbIsFeedbackSupported = Convert.ToBoolean(DI.bFeedback);

			al = new ArrayList();
			// Only the JPEG bit is checked; when it is clear, pSupportedImageFormats keeps
			// whatever value it had before.
			if((DI.dwSupportedImageFormats & (uint)ImageFormat.IMAGE_FORMAT_JPEG) == (uint)ImageFormat.IMAGE_FORMAT_JPEG)
			{
				al.Add(ImageFormat.IMAGE_FORMAT_JPEG);
			}
			if(al.Count > 0)
			{
				deviceInfo.pSupportedImageFormats = new ImageFormat[al.Count];
				for (int i=0; i<al.Count; i++)
				{
					deviceInfo.pSupportedImageFormats[i] = (ImageFormat)al[i];
				}
			}
			
			// The maximum image rectangle is copied field by field into the managed device info.
			deviceInfo.ImageDecoderMaxRect.pnLeft = DI.MaxImageRect.left;
			deviceInfo.ImageDecoderMaxRect.pnTop = DI.MaxImageRect.top;
			deviceInfo.ImageDecoderMaxRect.pnRight = DI.MaxImageRect.right;
			deviceInfo.ImageDecoderMaxRect.pnBottom = DI.MaxImageRect.bottom;

			// The DPM and document-capture values are cast straight to their enums without a range
			// check.
			deviceInfo.pDPMCapable = (DPMCAPABLE)DI.dwDPMCapable;
			deviceInfo.pbIsViewfinderSupported = Convert.ToBoolean(DI.bViewfinder);
			deviceInfo.pbIsAdaptiveScanningSupported = Convert.ToBoolean(DI.bAdaptiveScanning);
			deviceInfo.pDocumentCapture = (DOCCAP_VERSION)DI.dwDocumentCapture;
		}
	}
}
