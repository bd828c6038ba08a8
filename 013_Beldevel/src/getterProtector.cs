/*
 * Holds a GetParams reference and drops it on Dispose(true) or FreePointers. It does not dispose
 * the object it references.
 */
using System;
using System.Runtime.InteropServices;
using Beldevel.BRIDEVIK.VisualWorkflow;

internal class getterProtector : IDisposable
{
    protected GetParams m_iParams;
    public getterProtector(GetParams iParams)
    {
        m_iParams = iParams;
    }
    void FreePointers()
    {
        this.m_iParams = null;
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // The false path leaves the reference in place.
        if (disposing)
            this.m_iParams = null;
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
