/*
 * Holds integer control codes, each built by OR-ing a base number with read/write access bits and
 * a scan method value. Every field is static and writable.
 */
namespace Symbol.Barcode2
{
  internal class Constants
  {
    public Constants ()
    {
      //Constructor
    }
    public static int METHOD_BUFFERED = 0;
    public static int METHOD_NEITHER = 0;
    /// <summary>
    /// Static initializers run in declaration order, so a derived code placed above its inputs
    /// would read 0 for them. Both method values are 0, so SCAN_BUFFERED equals SCAN_NEITHER.
    /// </summary>
    public static int SCAN_BUFFERED = -1610612736|METHOD_BUFFERED;
    public static int SCAN_NEITHER  = -1610612736|METHOD_NEITHER;
    public static int FILE_READ    = 16384;
    public static int FILE_WRITE    = 32768;
    public static int FILE_READ_WRITE = FILE_READ|FILE_WRITE;
    
    public static int IOCTL_SCAN = (8192 + 16)|FILE_READ_WRITE|SCAN_BUFFERED;
    public static int IOCTL_GET_EVENT = (8192 + 104)|FILE_READ|SCAN_BUFFERED;
    public static int IOCTL_WAIT_EVENT = (8192 + 108)| FILE_READ_WRITE | SCAN_BUFFERED;
    public static int IOCTL_CANCEL_EVENT = (8192 + 112) | FILE_WRITE | SCAN_NEITHER;
  }
}
