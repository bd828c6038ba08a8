/*
 * Manages the native handles behind a PVTP calculation object. Composition loads go to a shared
 * static loader, which gets the native calculator pointer and this object's own fluid pointer.
 * Subscribers are notified through one stored EventHandler. Disposal tears down the native fluid:
 * both Dispose branches end in DisposeUnmanaged, which clears the abort delegate, then destroys
 * and frees the fluid and nulls its pointer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PVTPPlantForms;
using Microsoft.VisualC;
using PxManagedUtils;
using System.Runtime.InteropServices;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public abstract partial class PVTPCalcObj : PVTPDataObj, IAbort, IDisposable
    {
        private unsafe CalcObjectHandle* m_pCalcObj;
        /// <summary>
        /// A single stored delegate, not an event, so assigning UpdateCalc replaces any handler set
        /// before.
        /// </summary>
        private EventHandler m_eUpdateCalc = null;
        private AbortDelegate abortMethod = null;

        protected unsafe FluidHandle* m_pCalcFluid = null;

        protected void updateCalc()
        {
            // The null check makes updateCalc a no-op when no handler is set.
            if (m_eUpdateCalc != null)
                m_eUpdateCalc(this, System.EventArgs.Empty);
        }

        public override int LoadComposition(PxFlashCom composition)
        {
            unsafe
            {
                // The calc object pointer is cast to a PvtCalculatorHandle for the static
                // overload, and the loader's int result is returned unchanged.
                return LoadComposition((PvtCalculatorHandle*)m_pCalcObj, m_pCalcFluid, composition);
            }
        }

        /// <summary>
        /// Event triggered when the calculation parameters need to be updated.
        /// </summary>
        [Browsable(false), WrkBrowseableAttribute(false)]
        public virtual EventHandler UpdateCalc
        {
            get
            {
                return m_eUpdateCalc;
            }
            set
            {
                m_eUpdateCalc = value;
            }
        }

        #region IDisposable Methods
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeUnmanaged();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            // Resources were released on the line above, so the runtime can skip finalizing this
            // object.
            GC.SuppressFinalize(this);
        }
        #endregion

        private void DisposeManaged()
        {
            DisposeUnmanaged();
        }

        private unsafe void DisposeUnmanaged()
        {
            abortMethod = null;
            FluidHandle* calcFluid = m_pCalcFluid;
            if (calcFluid != null)
            {
                // Destroy runs before Delete: first the fluid's native contents are torn down,
                // then its memory block is released. Nulling the field afterwards makes a repeated
                // Dispose skip this block.
                NativeMethods.DestroyFluid(calcFluid);
                NativeMethods.Delete(calcFluid, 56UL);
                m_pCalcFluid = null;
            }
        }
    }
}
