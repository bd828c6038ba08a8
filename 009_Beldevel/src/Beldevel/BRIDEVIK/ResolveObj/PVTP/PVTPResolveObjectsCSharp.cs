/*
 * Wraps native flash-calculation and path-to-surface handles in managed objects and releases them
 * on disposal. FlashCalcObjectResults deletes each of its two stream pointers, then nulls it, so a
 * repeated Dispose frees nothing more. PVTFlashCalcObject stores pressure and temperature, checks
 * both against lower bounds, and forwards composition loads to PVTPCalcObj's static loader with
 * its own calculator and feed-fluid pointers. PathToSurfaceFixedPointObj keeps the native
 * path-to-surface calculator it was given and a child flash object that it creates and disposes.
 * Its Calculate runs preparation and then the native calculation, returning 0 for success and 1
 * for failure.
 */
using System;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using PVTPPlantForms;
using PxManagedUtils;
using Microsoft.VisualC;
using System.Runtime.InteropServices;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public partial class FlashCalcObjectResults: FlashCalculatorResults, IDisposable
    {
        unsafe private NativeDataHandle* m_pFlashFluid;
        unsafe private EquilibriumFluidHandle* m_pEquilFluid;
        /// <summary>
        /// Internal, so other code in the assembly can set the streams. Whatever is stored here
        /// gets deleted by DisposeUnmanaged, so it must not also be freed elsewhere.
        /// </summary>
        unsafe internal StreamHandle* pFirstStream = null;
        unsafe internal StreamHandle* pSecondStream = null;

        #region IDisposable Methods
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches reach DisposeUnmanaged; the flag only decides whether the path goes
            // through DisposeManaged.
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeUnmanaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        private void DisposeManaged()
        {
            DisposeUnmanaged();
        }

        private unsafe void DisposeUnmanaged()
        {
            // The steps are copy to a local, test for null, delete, then null the field. A second
            // Dispose sees null in both fields and deletes nothing.
            StreamHandle* firstStream = pFirstStream;
            if (firstStream != null)
            {
                NativeMethods.Delete(firstStream, 2000UL);
                pFirstStream = null;
            }
            StreamHandle* secondStream = pSecondStream;
            if (secondStream != null)
            {
                NativeMethods.Delete(secondStream, 2000UL);
                pSecondStream = null;
            }
        }
    }

    public partial class PVTFlashCalcObject: FlashCalculator, IDisposable
    {
        unsafe public NativeDataHandle* m_pCalcObj;
        unsafe private FluidHandle* m_pFeedFluid;
        unsafe private EquilibriumFluidHandle* m_pEquilFluid;
        private FlashCalcObjectResults m_results;
        private double m_pressure;
        private double m_temperature;
        /// <summary>
        /// Static, so one counter is shared by every instance; it starts at 1.
        /// </summary>
        internal static int _pointCount = 1;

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
                ReleaseNativeMemory();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        private void DisposeManaged()
        {
            ReleaseNativeMemory();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ValidateInputs()
        {
            // Pressure must be available and not below -14.6. The test is written as !(x < limit),
            // so -14.6 itself passes and -15 fails.
            bool pressureValid = !RslvConstants.IsNA(Pressure) && !(Pressure < -14.6);
            // Temperature uses the same pattern with a floor of -400: -400 passes and -400.1
            // fails.
            bool temperatureValid = !RslvConstants.IsNA(Temperature) && !(Temperature < -400);
            // Both checks must hold, so a single invalid value makes the whole input invalid.
            if (pressureValid && temperatureValid)
                return true;
            return false;
        }

        public virtual int LoadComposition(PxFlashCom composition)
        {
            unsafe
            {
                // Calls the static loader on PVTPCalcObj. The native calc object pointer is cast
                // to the calculator handle type, and the feed fluid is the target.
                return PVTPCalcObj.LoadComposition((PvtCalculatorHandle*)m_pCalcObj, m_pFeedFluid, composition);
            }
        }

        /// <summary>
        /// Factory equivalent to calling the parameterless constructor.
        /// </summary>
        public static PVTFlashCalcObject CreateInstance()
        {
            return new PVTFlashCalcObject();
        }

        public virtual double Pressure
        {
            get
            {
                return m_pressure;
            }
            set
            {
                m_pressure = value;
            }
        }
        public virtual double Temperature
        {
            get
            {
                return m_temperature;
            }
            set
            {
                m_temperature = value;
            }
        }
        /// <summary>
        /// Read-only; returns m_results typed as its base class, and the value is null until the
        /// field is assigned.
        /// </summary>
        public virtual FlashCalculatorResults Results
        {
            get
            {
                return m_results;
            }
        }
    }

    public partial class PathToSurfaceFixedPointObj : PathToSurfaceFixedPoint, IDisposable
    {
        private unsafe PathToSurfaceHandle* m_attachedPathToSurface;
        private PVTFlashCalcObject m_feedFluidCalcObj;

        #region Ctor
        private void Initialize()
        {
            // Creates a fresh child flash object, then targets the first surface unit (index 0)
            // and the mixture phase.
            m_feedFluidCalcObj = new PVTFlashCalcObject();
            TargetPlantUnitType = EquipmentType.Surface;
            TargetPlantUnitIndex = 0;
            TargetPhase = FluidType.Mixture;
        }

        unsafe public PathToSurfaceFixedPointObj(PathToSurfaceHandle* pCalculator)
            : base()
        {
            m_attachedPathToSurface = pCalculator;
            // Cleared here, then replaced by Initialize on the next line, so after construction
            // the field holds a new flash object.
            m_feedFluidCalcObj = null;
            Initialize();
        }
        #endregion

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
            GC.SuppressFinalize(this);
        }
        #endregion

        private void DisposeManaged()
        {
            DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
            // Only the child flash object is disposed; the path-to-surface pointer passed to the
            // constructor is left untouched.
            PVTFlashCalcObject feedFluidCalcObj = m_feedFluidCalcObj;
            if (feedFluidCalcObj != null)
            {
                feedFluidCalcObj.Dispose();
            }
        }

        unsafe public override int Calculate()
        {
            // Reset first, so either early return leaves the success flag false.
            m_calculationSuccessful = false;
            // Either failure returns 1 without setting the flag; a native result of 0 counts as
            // failure.
            if (!PrepareCalculation())
                return 1;
            if (NativeMethods.CalculatePathToSurface(m_attachedPathToSurface) == 0)
                return 1;
            m_calculationSuccessful = true;
            return 0;
        }
    }
}
