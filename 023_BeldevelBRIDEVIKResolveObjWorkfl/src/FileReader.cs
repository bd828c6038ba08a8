/*
 * Wraps a TextReader in a disposable object tagged with a WrkType attribute; disposing it,
 * directly or through the finalizer, closes the wrapped reader when one is set.
 */
using System;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj.WorkflowFileAndPath
{
    [WrkType("File reader", "ResolveDataType,IFMWFDataType,IVMWFDataType")]
    public class FileReader : IDisposable
    {
        public System.IO.TextReader Reader;
        public FileReader()
        {
        }
        public FileReader(System.IO.TextReader _rd)
        {
            Reader = _rd;
        }
        ~FileReader()
        {
            this.Dispose(false);
        }
        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose the finalizer is skipped, because Dispose(true) has
            // already run.
            GC.SuppressFinalize(this);
        }
        protected void Dispose(bool disposing)
        {
            if (this.Reader == null)
            {
                return;
            }

            // The disposing flag is not read, and any exception from Close is swallowed, so
            // disposal never throws.
            try
            {
                this.Reader.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
