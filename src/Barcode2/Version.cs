using System;

namespace Symbol.Barcode2
{
    public class Version
    {
        PInvokes PInvokes;

        internal Version(PInvokes aPInvoke)
        {
            PInvokes = aPInvoke;
        }

        /// <summary>
        /// This property will return the revision of the Barcode2 library.
        /// </summary>
        public String Revision
        {
            get
            {
                // Queried on every read from a 5-byte buffer.
                byte[] cRev = new byte[5];
                PInvokes.GetVersionRevision(out cRev);
                return PInvokes.ConvertBytesToString(ref cRev);
            }
        }

        /// <summary>
        /// This property will return the type of the Barcode2 library.
        /// </summary>
        /// <remarks>NOTE: See reference manual for the DLL type information</remarks>
        public BUILDTYPE BuildType
        {
            get
            {
                return (BUILDTYPE)PInvokes.GetBuildTypeWrapper();
            }
        }
    }
}
