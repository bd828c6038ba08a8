using System;
using PVTPPlantForms;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The calculating half of PVTPCalcObj: the working fluid block and its loading.</summary>
    public abstract partial class PVTPCalcObj
    {
        /// <summary>Message given when a calculation has no composition to work on.</summary>
        public const string NoCompositionMessage = "No composition is connected or loaded";

        protected unsafe PVTPCalcObj()
        {
            m_pCalcFluid = (FluidHandle*)PvtpFluids.Alloc(56UL, null);
        }

        /// <summary>The working fluid, or null when no composition was loaded.</summary>
        protected PvtpFluid CalcFluid
        {
            get { return WorkingFluid; }
        }

        internal override unsafe PvtpFluid WorkingFluid
        {
            get { return PvtpFluids.Get(m_pCalcFluid) as PvtpFluid; }
            set { PvtpFluids.Set(m_pCalcFluid, value); }
        }

        /// <summary>Loads composition into the fluid block; 0 = success, 1 when there is none.</summary>
        internal static unsafe int LoadComposition(PvtCalculatorHandle* calculator, FluidHandle* fluid, PxFlashCom composition)
        {
            PvtpFluid f = PvtpFluids.FromComposition(composition);
            if (f == null || f.Count == 0 || fluid == null) return 1;
            PvtpFluids.Set(fluid, f);
            return 0;
        }

        /// <summary>
        /// Makes the working fluid ready: the composition given (loaded into the fluid), or the one
        /// loaded before. Null with ErrorString set when there is none.
        /// </summary>
        protected PvtpFluid PrepareFluid(PxFlashCom composition)
        {
            ErrorString = string.Empty;
            if (composition != null && LoadComposition(composition) != 0)
            {
                ErrorString = "The composition could not be loaded";
                return null;
            }
            PvtpFluid f = CalcFluid;
            if (f == null) ErrorString = NoCompositionMessage;
            else ShowFluid(f);
            return f;
        }

        internal static unsafe int SerializePVTObject(CalcFluidHandle* fluid, WrkByteStreamer stream, ref string err)
        {
            using (var ms = new System.IO.MemoryStream())
            using (var w = new System.IO.BinaryWriter(ms))
            {
                PvtpFluids.WriteFluid(PvtpFluids.Get(fluid) as PvtpFluid, w);
                stream.Write(ms.ToArray());
            }
            return 0;
        }

        internal static unsafe int DeSerializePVTObject(CalcFluidHandle* fluid, WrkByteStreamer stream, ref string err)
        {
            byte[] bytes = stream.Read();
            if (bytes == null) { err = "The fluid block is missing"; return 1; }
            using (var r = new System.IO.BinaryReader(new System.IO.MemoryStream(bytes)))
                PvtpFluids.Set(fluid, PvtpFluids.ReadFluid(r));
            return 0;
        }
    }
}
