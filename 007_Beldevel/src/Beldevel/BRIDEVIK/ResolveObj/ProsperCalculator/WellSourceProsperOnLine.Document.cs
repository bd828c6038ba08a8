using System;
using PxManagedUtils;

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
        /// The model file to import, kept in the model (at most 259 characters).
        /// </summary>
        internal unsafe string SourceFile
        {
            get { return new string(nativeCalc->SourceFile); }
            set
            {
                byte[] name = System.Text.Encoding.Default.GetBytes(value);
                int n = Math.Min(name.Length, 259);
                for (int i = 0; i < n; i++)
                    nativeCalc->SourceFile[i] = (sbyte)name[i];
                nativeCalc->SourceFile[n] = 0;
            }
        }

        /// <summary>
        /// Writes the version, then the imported model: the well the import read and the name of the file it came from.
        /// </summary>
        public override unsafe int GetFileStream(ref byte[] byteArray, ref string err)
        {
            var stm = new WrkByteStreamer();
            try
            {
                NativeDocument w = nativeCalc->Well;
                stm.Write(BitConverter.GetBytes(GiVersion));
                stm.Write(BitConverter.GetBytes(w.Loaded));
                foreach (double d in new[] { w.Depth, w.Diameter, w.Roughness, w.SurfaceTemperature, w.GeothermalGradient })
                    stm.Write(BitConverter.GetBytes(d));
                stm.Write(BitConverter.GetBytes(w.Points));
                stm.Write(SourceFile);
                stm.ToByteArray(ref byteArray);
            }
            catch (Exception e)
            {
                err = "Unable to write the online well source: " + e.Message;
                return 1;
            }
            finally
            {
                stm.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Reads back what GetFileStream writes, in the same order.
        /// </summary>
        public override unsafe int SetFileStream(byte[] byteArray, ref string err)
        {
            var stm = new WrkByteStreamer(byteArray);
            try
            {
                int version = BitConverter.ToInt32(stm.Read(), 0);
                NativeDocument w = new NativeDocument { Loaded = BitConverter.ToInt32(stm.Read(), 0) };
                w.Depth = BitConverter.ToDouble(stm.Read(), 0);
                w.Diameter = BitConverter.ToDouble(stm.Read(), 0);
                w.Roughness = BitConverter.ToDouble(stm.Read(), 0);
                w.SurfaceTemperature = BitConverter.ToDouble(stm.Read(), 0);
                w.GeothermalGradient = BitConverter.ToDouble(stm.Read(), 0);
                w.Points = BitConverter.ToInt32(stm.Read(), 0);
                string file = string.Empty;
                stm.Read(ref file);
                SourceFile = file;
                nativeCalc->Well = w;
            }
            catch (Exception e)
            {
                err = "Unable to read the online well source: " + e.Message;
                return 1;
            }
            finally
            {
                stm.Dispose();
            }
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
    internal static class OnLineWellSourceHelp
    {
        internal static int TopicID;
    }
}
