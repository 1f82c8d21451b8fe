using System;

namespace Symbol
{
	namespace Barcode2
	{
        /// <summary>
        /// To call unimplemented function.
        /// </summary>
        public class UnimplementedFunctionException : Exception
        {
            internal UnimplementedFunctionException(String sMessage)
                : base(sMessage)
            { }
        }
		
		/// <summary>
		/// Size of marshal struct is incorrect when calling SCAN_RSMGetAttribute.
		/// RSMMarshal error.
		/// </summary>
		public class WrongMarshalSizeException : Exception
		{
			internal WrongMarshalSizeException(String sMessage)
				: base(sMessage)
			{}
		}

		/// <summary>
		/// Failure from the scanner API.
		/// </summary>
		public class OperationFailureException : Exception
		{
			int m_nResults;
			/// <summary>
			/// Keeps the driver result code so callers can inspect it through Result.
			/// </summary>
			internal OperationFailureException( String sMessage, Results resResults )
				: base (sMessage)
			{
				m_nResults = (int)resResults;
			}

			/// <summary>
			/// Takes a raw code for results that may not be values of the Results enum.
			/// </summary>
			internal OperationFailureException( String sMessage, int nResults )
				: base (sMessage)
			{
				m_nResults = nResults;
			}

			public int Result
			{
				get
				{
					return m_nResults;
				}
			}
		}

		/// <summary>
		/// Invalid usage.
		/// </summary>
		public class InvalidUsageException : Exception
		{
			internal InvalidUsageException()
			{}
			internal InvalidUsageException( String sMessage )
				: base(sMessage)
			{}
		}
		/// <summary>
		/// Invalid data type for setting/getting attribute.
		/// </summary>
		public class InvalidDataTypeException : InvalidUsageException
		{
			internal InvalidDataTypeException()
			{}
			internal InvalidDataTypeException( String sMessage )
				: base(sMessage)
			{}
		}

		/// <summary>
		/// Request is invalid.
		/// </summary>
		public class InvalidRequestException : InvalidUsageException
		{
			internal InvalidRequestException()
			{}
			internal InvalidRequestException( String sMessage )
				: base(sMessage)
			{}
		}

		/// <summary>
		/// Invalid indexer to access array type attribute.
		/// </summary>
		public class InvalidIndexerException : InvalidUsageException
		{
			internal InvalidIndexerException()
			{}
			internal InvalidIndexerException( String sMessage )
				: base(sMessage)
			{}
		}

        /// <summary>
        /// DesignCF .dll error related to debug mode usage
	    /// </summary>
        public class DebugModeException : Exception
        {
            int num;

            /// <summary>
            /// debugInfo is kept unchanged and exposed through DebugResult.
            /// </summary>
            internal DebugModeException(String sMessage,int debugInfo)
                : base(sMessage)
            {
                num = debugInfo;
            }
            public int DebugResult
            {
                get
                {
                    return num;
                }
            }
        }

        /// <summary>
        /// Not supported specific functionality compared to designMobile API.
        /// </summary>
        public class DebugModeUnsupportedEnumValue : DebugModeException
        {
            internal DebugModeUnsupportedEnumValue(String sMessage, int debugInfo)
                : base(sMessage,debugInfo)
            {
            }
        }

	}
}
