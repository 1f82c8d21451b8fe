namespace Symbol.Barcode2.Design
{
    /// <summary>
    /// This class holds the Barcode2 configurations.
    /// </summary>
    public class Config
    {        
        ReaderParams pReaderParams;
        ScanParams pScanParams;
        DecoderParams pDecoderParams;

        /// <summary>
        /// Internal, so only this assembly creates configurations. Each holder is created once here
        /// and the getters always return the same instances, so edits made through them persist.
        /// </summary>
        internal Config()
        {
            pReaderParams = new ReaderParams();
            pScanParams = new ScanParams();
            pDecoderParams = new DecoderParams();
        }
        /// <summary>
        /// Gets the Barcode2 Scan params.
        /// </summary>
        public ScanParams ScanParameters
        {
            get
            {
                return pScanParams; 
            }
        }
        /// <summary>
        /// Gets the Barcode2 decoder params.
        /// </summary>
        public DecoderParams DecoderParameters
        {
            get
            {
                return pDecoderParams;
            }
        }

        /// <summary>
        /// Gets the Barcode2 reader params.
        /// </summary>
        public ReaderParams ReaderParameters
        {
            get
            {
                return pReaderParams;
            }
        }
        
    }
}
