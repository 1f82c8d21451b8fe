/*
 * Windows predefined registry root handles, held as negative ints through unchecked casts.
 */
namespace Symbol.Barcode2
{
  public enum RegKeyHandles
  {
      HKEY_CLASSES_ROOT = unchecked((int)0x80000000),
      HKEY_CURRENT_USER = unchecked((int)0x80000001),
      HKEY_LOCAL_MACHINE = unchecked((int)0x80000002),
      HKEY_USERS = unchecked((int)0x80000003)
  }
}
