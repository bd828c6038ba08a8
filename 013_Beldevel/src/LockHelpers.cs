/*
 * LockContext wraps Monitor on a caller-supplied object. The constructor blocks until the lock is
 * taken, and Unlock or Dispose releases it. The Lock overloads throw an exception built from an
 * HRESULT when they time out, while TryLock returns false. The implicit string conversion returns
 * TemplateLabels.Success when the lock is held and TemplateLabels.Failure, which is null, when it
 * is not, so callers can test the result for null.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

internal struct TemplateLabels
{
    public static string Success = Constants.Empty;
    public static string Failure = null;

    public struct Constants
    {
        public static readonly string Empty = "";
    }
}

/// <summary>
/// Monitor.Exit must run on the thread that entered, so Unlock or Dispose called from another
/// thread throws SynchronizationLockException.
/// </summary>
class LockContext : IDisposable
{
    private Object m_theLock;
    private bool m_bLockTaken;

    public LockContext(Object theLock)
    {
        m_theLock = theLock;
        m_bLockTaken = false;
        // The constructor waits with no time limit, so a new instance holds the lock unless Lock
        // throws.
        Lock();
    }

    private void FreePointers()
    {
        Unlock();
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    public bool HasLock()
    {
        return m_bLockTaken;
    }

    static public implicit operator string(LockContext instance)
    {
        if (instance.m_bLockTaken)
            return TemplateLabels.Success;

        return TemplateLabels.Failure;
    }

    public void Lock(TimeSpan span)
    {
        // If the lock is already held this does nothing, so a second Lock does not enter the
        // monitor again and one Unlock releases it.
        if (!m_bLockTaken)
        {
            // TryEnter sets m_bLockTaken through the ref argument, so the flag reflects the real
            // outcome even if TryEnter throws.
            Monitor.TryEnter(m_theLock, span, ref m_bLockTaken);

            if (!m_bLockTaken)
                throw Marshal.GetExceptionForHR(unchecked((int)0x80070102));
        }
    }

    public void Lock()
    {
        if (!m_bLockTaken)
        {
            // A timeout of -1 means wait indefinitely.
            Monitor.TryEnter(m_theLock, -1, ref m_bLockTaken);

            if (!m_bLockTaken)
                throw Marshal.GetExceptionForHR(unchecked((int)0x80070102));
        }
    }

    public void Lock(int millisecondsTimeout)
    {
        if (!m_bLockTaken)
        {
            Monitor.TryEnter(m_theLock, millisecondsTimeout, ref m_bLockTaken);

            if (!m_bLockTaken)
                throw Marshal.GetExceptionForHR(unchecked((int)0x80070102));
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool TryLock(TimeSpan span)
    {
        // Returns true at once if the lock is already held.
        if (!m_bLockTaken)
        {
            Monitor.TryEnter(m_theLock, span, ref m_bLockTaken);

            if (!m_bLockTaken)
                return false;
        }

        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool TryLock(int millisecondsTimeout)
    {
        if (!m_bLockTaken)
        {
            Monitor.TryEnter(m_theLock, millisecondsTimeout, ref m_bLockTaken);

            if (!m_bLockTaken)
                return false;
        }
        
        return true;
    }

    public void Unlock()
    {
        // The flag check and reset make a repeated Unlock or Dispose a no-op.
        if (m_bLockTaken)
        {
            Monitor.Exit(m_theLock);

            m_bLockTaken = false;
        }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // The false path releases nothing.
        if (disposing)
            Unlock();
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
