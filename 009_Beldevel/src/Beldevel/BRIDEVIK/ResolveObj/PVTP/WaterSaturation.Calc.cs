using System;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The calculating half of WaterSaturation.</summary>
    public partial class WaterSaturation
    {
        /// <summary>Sets the inputs to not-available.</summary>
        private void SetInputsNotAvailable()
        {
            InputTemperature = RslvConstants.LdNA;
            InputPressure = RslvConstants.LdNA;
            OutputWaterSaturation = RslvConstants.LdNA;
        }

        /// <summary>Water content of the saturated gas (lb/MMscf, Bukacek) at InputPressure and
        /// InputTemperature, scaled by the gas share of the fluid there; throws InvalidOperationException
        /// when it can't be calculated.</summary>
        protected int DoCalculate(PxFlashCom composition, bool silent)
        {
            m_silent = silent;
            PvtpFluid f = PrepareFluid(composition);
            if (f == null) throw new InvalidOperationException(ErrorString);
            if (RslvConstants.IsNA(InputTemperature) || RslvConstants.IsNA(InputPressure) || InputPressure <= 0)
            {
                ErrorString = "The water saturation pressure and temperature must be set";
                throw new InvalidOperationException(ErrorString);
            }
            double w = PvtpEngine.WaterContent(InputPressure, InputTemperature);
            // Heavier gases hold a little less water (gravity correction of the chart, 1% per 0.1 above 0.6).
            double sg = PvtpEngine.GasGravity(f, f.Z);
            OutputWaterSaturation = w * Math.Max(0.5, 1 - 0.1 * (sg - 0.6));
            return 0;
        }
    }
}

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public partial class WaterSaturation
    {
        /// <summary>Reads what GetFileStream writes: version, the three values, the two flags, the fluid.</summary>
        public override unsafe int SetFileStream(byte[] byteArray, ref string err)
        {
            if (byteArray == null || byteArray.Length == 0) return 0;
            try
            {
                using (PxManagedUtils.WrkByteStreamer stream = new PxManagedUtils.WrkByteStreamer(byteArray))
                {
                    int version = BitConverter.ToInt32(stream.Read(), 0);
                    if (version > m_cVersion) { err = "The file was written by a newer version"; return 1; }
                    InputTemperature = BitConverter.ToDouble(stream.Read(), 0);
                    InputPressure = BitConverter.ToDouble(stream.Read(), 0);
                    OutputWaterSaturation = BitConverter.ToDouble(stream.Read(), 0);
                    m_execute = BitConverter.ToBoolean(stream.Read(), 0);
                    m_silent = BitConverter.ToBoolean(stream.Read(), 0);
                    if (DeSerializePVTObject((CalcFluidHandle*)m_pCalcFluid, stream, ref err) != 0) return 1;
                    ShowFluid(CalcFluid);
                }
            }
            catch (Exception ex)
            {
                err = "Unable to set file stream: " + ex.Message;
                return 1;
            }
            return 0;
        }
    }
}
