using System;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
    public partial class WellSourceProsperOnLine
    {
        /// <summary>
        /// Creates the in-memory well model and the sections shown in the property grid over it.
        /// </summary>
        public unsafe WellSourceProsperOnLine()
        {
            nativeCalc = Module1.AllocBlock<NativeModel>();
            _Options = new WellOptions(&nativeCalc->Options);
            blackOilPvt = new BlackOilPvt(&nativeCalc->BlackOil);
            heatCapacities = new SpecificHeatCapacities(&nativeCalc->HeatCapacities);
            surfaceEquipment = new SurfaceEquipment(&nativeCalc->SurfaceEquipment);
            enthalpySurfaceEquipment = new EnthalpySurfaceEquipment(&nativeCalc->EnthalpySurfaceEquipment);
            gauges = new Gauges(&nativeCalc->Gauges);
            geothermalGradient = new GeothermalGradient(&nativeCalc->Geothermal);
            environment = new Environment(&nativeCalc->Environment);
        }

        /// <summary>
        /// Hands the imported model to the calculator's document; 1 with err when no model has been imported.
        /// </summary>
        public unsafe int LoadProsperDocument(IntPtr doc, ref string err)
        {
            if (nativeCalc == null || nativeCalc->Well.Loaded == 0)
            {
                err = "No well model has been imported into the online well source.";
                return 1;
            }
            *(NativeDocument*)doc.ToPointer() = nativeCalc->Well;
            return 0;
        }

        /// <summary>
        /// Takes the model of another online well source (the WellSourceData connection); it lives in native memory,
        /// which the field-by-field copy of the base passes over.
        /// </summary>
        public override unsafe void DeepCopy(object objFrom)
        {
            WellSourceProsperOnLine from = objFrom as WellSourceProsperOnLine;
            if (from == null || from.nativeCalc == null || nativeCalc == null)
            {
                base.DeepCopy(objFrom);
                return;
            }
            *nativeCalc = *from.nativeCalc;
        }

        /// <summary>
        /// Frees the model and the gas interface buffer once.
        /// </summary>
        private unsafe void CleanupUnmanaged()
        {
            if (_disposed)
                return;
            if (nativeCalc != null)
                Marshal_Free(nativeCalc);
            if (m_pNativeGasInterface != null)
                Module1.auvx(m_pNativeGasInterface);
            nativeCalc = null;
            m_pNativeGasInterface = null;
            _disposed = true;
        }

        private static unsafe void Marshal_Free(NativeModel* p)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)p);
        }
    }

    /// <summary>
    /// Help topic of the online well source's editor.
    /// </summary>
    internal static class Global_Section1
    {
        internal static int TopicID;
    }
}
