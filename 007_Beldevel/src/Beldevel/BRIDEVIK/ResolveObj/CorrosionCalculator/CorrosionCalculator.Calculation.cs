using System;
using Beldevel.BRIDEVIK.ResolveObj.PxMathLib;
using Calculators007Engines;

namespace Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator
{
    public partial class CorrosionCalculator
    {
        /// <summary>
        /// Checks the inputs and calculates the uninhibited and inhibited CO2 corrosion rates and the metal loss;
        /// the three results go into the output data set. 0 on success, else 1 with the message.
        /// </summary>
        internal unsafe int CalculateCorrosionRate(bool calculate, ref string err)
        {
            if (CorrosionEngine.Run(nativeState, ref err) != 0)
                return 1;
            DataSet ds = CorrosionOut.Results;
            ds.ClearTables();
            DataSetTable t1 = new DataSetTable(ResourceStrings.GetString(19201), 15587, string.Empty, ds);
            DataSetTable t2 = new DataSetTable(ResourceStrings.GetString(19321), 15588, string.Empty, ds);
            DataSetTable t3 = new DataSetTable(ResourceStrings.GetString(19313), 15589, string.Empty, ds);
            t1.data.Add(CorrosionOut.UNHRATE);
            t2.data.Add(CorrosionOut.CRSRATE);
            t3.data.Add(CorrosionOut.CRSLVL);
            ds.AddTable(t1);
            ds.AddTable(t2);
            ds.AddTable(t3);
            return 0;
        }
    }
}
