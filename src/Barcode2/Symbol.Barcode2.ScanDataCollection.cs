/*
 * Holds ScanData items in a private list. Assembly code adds, removes and clears items, and
 * outside code can only count, enumerate or read the first item. Clone copies only the reference
 * to the list.
 */
using System.Collections;
using System.Collections.Generic;


namespace Symbol.Barcode2
{
	public class ScanDataCollection : IEnumerable<ScanData>
	{
    private List<ScanData> _items;
    
    internal ScanDataCollection()
		{
      _items = new List<ScanData>();
		}

    internal void Clear()
		{
      _items.Clear();
		}

    /// <summary>
    /// MemberwiseClone copies the _items reference, so the clone and the original share one list
    /// and see each other's Add, Remove and Clear.
    /// </summary>
    internal object Clone()
		{
			return MemberwiseClone();
		}

    internal void Add(ScanData item)
    {
      _items.Add(item);
    }

    internal void Remove(int index)
    {
      _items.RemoveAt(index);
    }

    public int Length
    {
      get { return _items.Count; }
    }

    /// <summary>
    /// This walks the live list. Adding or removing items during iteration makes the list's
    /// enumerator throw InvalidOperationException.
    /// </summary>
    public IEnumerator<ScanData> GetEnumerator()
    {
      foreach (ScanData item in _items)
        yield return item;
    }

    IEnumerator<ScanData> IEnumerable<ScanData>.GetEnumerator()
    {
      return GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public ScanData GetFirst
    {
      // This indexes directly, so an empty collection throws ArgumentOutOfRangeException.
      get { return _items[0]; }
    }

    /// <summary>
    /// The first item, or null when the collection is empty.
    /// </summary>
    public ScanData Current
    {
      get
      {
        // The result of MoveNext is ignored, so Current is read even when no item exists.
        IEnumerator<ScanData> xEnumerator = GetEnumerator();
        xEnumerator.MoveNext();
        return xEnumerator.Current;
      }
    }
  }
}
