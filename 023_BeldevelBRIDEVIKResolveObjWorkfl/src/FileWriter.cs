/*
 * Wraps a TextWriter in a disposable object tagged with a WrkType attribute; disposing it,
 * directly or through the finalizer, closes the wrapped writer when one is set.
 */
using System;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj.WorkflowFileAndPath
{
    [WrkType("File writer", "ResolveDataType,IFMWFDataType,IVMWFDataType")]
    public class FileWriter : IDisposable
    {
        public System.IO.TextWriter Writer;
        public FileWriter()
        {
        }
        public FileWriter(System.IO.TextWriter _wt)
        {
            Writer = _wt;
        }
        ~FileWriter()
        {
            this.Dispose(false);
        }
        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose the finalizer is skipped, because Dispose(true) has
            // already closed the writer.
            GC.SuppressFinalize(this);
        }
        protected void Dispose(bool disposing)
        {
            if (this.Writer == null)
            {
                return;
            }

            // Both dispose paths close the writer in the same way, and any failure from Close is
            // discarded.
            try
            {
                this.Writer.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
