using System;
using System.Windows.Forms;

namespace ZennoRen.NLib.Common
{
  /// <summary>
  /// Owns its ImageCursor items and disposes them together with the collection.
  /// </summary>
  internal class ImageCursorCollection : CollectionBaseT<string, ImageCursor>, System.IDisposable
  {
    private bool m_Disposed;

    public ImageCursorCollection() : base()
    {
    }


    /// <summary>
    /// Returns the Cursor object identified by the passed name.
    /// If the cursor could not be found, the system's DefaultCursor
    /// will be returned.
    /// </summary>
    /// <param name="name">The name identifing the cursor.</param>
    /// <returns>The requested cursor or the default cursor if the passed cursor could not be found.</returns>
    public Cursor GetCursor(string name)
    {
      if (!Contains(name))
      {
        // Missing names fall back to the system default cursor instead of throwing.
        return Cursors.Default;
      }
      else
      {
        return this[name].Cursor;
      }
    }


    //--------------------------------------------------------------------------------
    #region IDisposable Members



    protected virtual void Dispose(bool disposing)
    {
      // The flag makes repeated Dispose calls harmless.
      if (!m_Disposed)
      {
        if (disposing)
        {
          // Release the managed resources you added in
          // this derived class here.
          foreach (ImageCursor imgCurDisp in this)
          {
            imgCurDisp.Dispose();
          }
          // Cleared after disposing so that disposed cursors cannot be looked up again.
          Clear();
        }
        // Release the native unmanaged resources you added in
        // this derived class here.
        m_Disposed = true;
      }
    }

    public void Dispose()
    {
      // Dispose(bool disposing) executes in two distinct scenarios.
      // If disposing equals true, the method has been called directly
      // or indirectly by a user's code. Managed and unmanaged resources
      // can be disposed.
      // If disposing equals false, the method has been called by the
      // runtime from inside the finalizer and you should not reference
      // other objects. Only unmanaged resources can be disposed.
      Dispose(true);
      // Take yourself off the Finalization queue
      // to prevent finalization code for this object
      // from executing a second time.
      GC.SuppressFinalize(this);
    }


    /// <summary>
    /// The finalizer passes false, so items are neither disposed nor touched from the finalizer
    /// thread.
    /// </summary>
    ~ImageCursorCollection()
    {
      // Do not re-create Dispose clean-up code here.
      // Calling Dispose(false) is optimal in terms of
      // readability and maintainability.
      Dispose(false);
    }

    
    #endregion


  }//class
}
