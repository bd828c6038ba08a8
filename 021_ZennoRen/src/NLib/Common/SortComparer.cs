using System;
using System.Collections.Generic;

namespace ZennoRen.NLib.Common
{
  /// <summary>
  /// Wraps IComparable ordering so the direction can be chosen; results are normalized to -1, 0 or
  /// 1.
  /// </summary>
  internal class SortComparer<T> : System.Collections.Generic.IComparer<T> where T : System.IComparable<T>
  {
    private bool m_SortAscending = true;

    /// <summary>
    /// Creates a new instance to sort object of type T in ascending order (default).
    /// </summary>
    /// <param name="sortAscending">Pass false to sort in decending order.</param>
    public SortComparer(bool sortAscending)
    {
      m_SortAscending = sortAscending;
    }

    #region IComparer<T> Members

    int IComparer<T>.Compare(T x, T y)
    {
      if (m_SortAscending)
      {
        if (x.CompareTo(y) > 0)
        {
          return 1;
        }
        else if (x.CompareTo(y) < 0)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }//if ascending
      else
      {
        // Descending order is the ascending result negated; CompareTo is called on x, so a null x
        // throws.
        if (x.CompareTo(y) < 0)
        {
          return 1;
        }
        else if (x.CompareTo(y) > 0)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }//if descending
    }

    #endregion
  }//class
}
