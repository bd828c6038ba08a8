/*
 * Wraps a lump/delump setting as a resolve calculation object with one outlet port typed
 * PxFlashCom. The delump integer is the only state that is saved. GetFileStream writes a version
 * block and then delump, and SetFileStream reads the two blocks back in the same order. DataServer
 * exposes delump by reference, and Edit opens LumpingForm on this object. The host stores a
 * callback through SetResolveCallback, and GetOutput hands back outObj. Dispose(true) releases
 * outObj and the native bitmap, while Dispose(false) frees only the bitmap.
 */
using System;
using System.IO;
using Beldevel.BRIDEVIK.ResolveObj;
using PxManagedUtils;
using PxFlashMgd;

namespace Beldevel.BRIDEVIK.ResolveObj
{
	/// <summary>
	/// Summary description for CompositionLump.
	/// </summary>
	[PxManagedUtils.WrkType("Comp-Lump-Delump", "ResolveCalcObject,ResolveObject")]
    public partial class CompositionLump : Beldevel.BRIDEVIK.ResolveObj.RslvDataObj, IDisposable
	{
        /// <summary>
        /// GetFileStream writes this as the first block of every saved stream.
        /// </summary>
        protected static int GiVersion = 1;

         /// <summary>
         /// SetResolveCallback stores this together with the handle passed alongside it.
         /// </summary>
         internal ResolveCB resolveCallback;
         internal IntPtr callbackHandle;	
         protected PxFlashCom outObj ;
         /// <summary>
         /// Native bitmap pointer; it is freed through Module1.DeleteBitmap and then reset to null,
         /// so a second release does nothing.
         /// </summary>
         protected unsafe BgrPixel *m_hBitmap;
         public int delump;

         /// <summary>
         /// Compares this assembly's public key, byte by byte, with the key of the assembly whose
         /// code called this method. Keys of different length, or both empty, give false; e.g. keys
         /// {1,2,3} and {1,2,4} stop at i = 2 with false.
         /// </summary>
         internal bool HasMatchingPublicKey()
         {
             bool lResult = true;
             byte[] b1 = this.GetType().Assembly.GetName().GetPublicKey();
             byte[] b2 = System.Reflection.Assembly.GetCallingAssembly().GetName().GetPublicKey();
             // Checking the lengths first keeps b2[i] in range, and requiring a non-zero length
             // makes two assemblies without keys count as a mismatch.
             if ((b1.Length == b2.Length) && (b1.Length != 0))
             {
                 for (int i = 0; i < b1.Length; i++)
                 {
                     if (b1[i] != b2[i])
                     {
                         lResult = false;
                         break;
                     }
                 }
             }
             else
             {
                 lResult = false;
             }
             return lResult;
         }

         protected override void SetPorts()
         {
             //------------------------
             // Outlet (up to 1)
             //------------------------
             Ports.Add(new ResolveObjPort("Stream Out",
             typeof(PxFlashCom), 1, 1));
         }

         private void ReleaseInterfaces()
         {
             if (outObj != null)
             {
                 ((IDisposable)outObj).Dispose() ;
             }
             // The bitmap is freed after the outlet object here, and Dispose(false) reaches it
             // directly, so both dispose paths free it.
             DeleteBitmap();
         }

         private unsafe void DeleteBitmap()
         {

             if (m_hBitmap != null)
             {
                 Module1.DeleteBitmap(m_hBitmap);
                 m_hBitmap = null;
             }
         }

        #region PROPERTIES

        // ---------------------------------------------------
        [System.ComponentModel.Category("Calculation Inputs")]
        [System.ComponentModel.Description("Lump or delump when the calculation is called")]
        public int Delump
        {
            get { return delump; }
            set { delump = value; }
        }
        #endregion
        public override int CreateUnitControls(PxUnits unitSys)
        {
            return 0;
        }
        public override int Edit(IntPtr wnd, bool bEditable)
        {
            // Opens the dialog modally on this object; the window handle and the edit flag are not
            // used, and 0 is returned whatever the user does.
            LumpingForm sessionForm = new LumpingForm(this, unitSystem);
            sessionForm.ShowDialog();
            return 0;
        }
        public override int DataServer(Beldevel.BRIDEVIK.ResolveObj.RslvOpenServerData dsObj)
        {
            // Passes delump by reference so the data server can read or overwrite it under
            // variable id 12140 in this object's context.
            return dsObj.ds(ResourceStrings.GetString(37428),
             ref delump,
            new Beldevel.BRIDEVIK.ResolveObj.RslvOpenServerVarID(ContextId, 12140));
        }
        public override int SetFileStream(byte[] byteArray, ref string err)
        {
            // Each Read returns the next block written by GetFileStream; the first block, the
            // version, is read only to move past it, so delump must be the second block.
            WrkByteStreamer bs = new WrkByteStreamer(byteArray) ;
            try
            {
                int lTotalBloks = BitConverter.ToInt32(bs.Read(), 0);
                delump = BitConverter.ToInt32(bs.Read(), 0);

            }
            catch (Exception r)
            {
                // A read or conversion failure, such as a block shorter than four bytes, returns 1
                // with the message appended to the resource text; delump keeps its old value if
                // the failure came before it was assigned.
                err = ResourceStrings.GetString(37391) + r.Message;
                return 1;
            }
            return 0;
        }
        #region outputs
        public override int GetFileStream(ref byte[] byteArray, ref string err)
        {
            WrkByteStreamer stream = new WrkByteStreamer() ;
            Exception ex = null;
            try
            {
                // store 
                int i = stream.Write(BitConverter.GetBytes(GiVersion));

                // The block order must match SetFileStream: version first, then delump.
                i = stream.Write(BitConverter.GetBytes(delump));

                stream.ToByteArray(ref byteArray);
            }
            catch (Exception exS)
            {
                ex = exS;
                err = ResourceStrings.GetString(37631) + ex.Message;
                // On failure byteArray is left as it was and 1 is returned.
                return 1;
            }

            if (stream is System.IDisposable)
                ((System.IDisposable)(stream)).Dispose();

            return 0;
        }
        #endregion
        public override int ReadXml(string file)
        {
            return 0;
        }
        public override int WriteXml(string file)
        {
            return 0;
        }
        #region RESOLVE BINDINGS
        public override int SetResolveCallback(ResolveCB cb, IntPtr handle)
        {
            // A later call replaces the stored callback and handle pair.
            resolveCallback = cb;
            callbackHandle = handle;
            return 0;
        }

        public override WrkTimestepData GetResults()
        {
            // This object produces no timestep results; its output goes only through GetOutput.
            return null;
        }

        public override object GetOutput()
        {
            return outObj;
        }

        public override Type OutputType
        {
            get { return typeof(PxFlashCom); }
        }
        #endregion
        protected virtual void Dispose(bool disposing)
        {
            // With disposing true, ReleaseInterfaces releases both outObj and the bitmap; with
            // false only the native bitmap is freed, since other managed objects may already have
            // been finalized.
            if (disposing == true)
            {
                // Release objects we were handed references for
                // If we are being disposed, we do the same as the Finalize,
                // but we also have the option to release the objects we cached
                ReleaseInterfaces();
            }
            else
            {
                // Release unmanaged resources like file handles and GDI objects
                // (these have to be released even if Dispose wasn't called)
                DeleteBitmap();
            }
        }
        public sealed override void Dispose()
        {
            //Do not re-order without re-evaluation
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
