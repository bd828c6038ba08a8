using Beldevel.BRIDEVIK.ResolveObj.PxMathLib;
using Calculators007Engines;

namespace Beldevel.BRIDEVIK.ResolveObj.ErosionCalculator
{
    public partial class ErosionCalculator
    {
        /// <summary>
        /// Creates the calculator with its 160-byte data block and the input and output objects over it.
        /// </summary>
        public unsafe ErosionCalculator()
        {
            nativeErosionData = Module1.AllocBlock<NativeErosionDataBlock>();
            _ErosionIn = new ErosionInput(nativeErosionData);
            _ErosionOut = new ErosionOutput(nativeErosionData);
            _ErosionOut.dataSet = new DataSet(DataSetLaunchContext.MicroServer, DataSetPreset.BasicData, ResourceStrings.GetString(16503));
        }

        /// <summary>
        /// Checks the inputs and calculates the erosion rate, the loss over the life and the impact angle; the result
        /// row (impact angle, erosion rate, water level slope) goes into the output data set. 0 on success, else 1.
        /// </summary>
        unsafe internal int Evaluate(bool calculate, ref string err)
        {
            double angle;
            if (ErosionEngine.Run(nativeErosionData, ref err, out angle) != 0)
                return 1;
            ErosionProfileResult row = new ErosionProfileResult { impar = angle, ErosionRate = ErosionOut.ERTE, WaterLevelSlope = ErosionIn.WLDH };
            DataSet ds = ErosionOut.dataSet;
            ds.ClearTables();
            DataSetTable t1 = new DataSetTable(ResourceStrings.GetString(16504), 15566, string.Empty, ds);
            DataSetTable t2 = new DataSetTable(ResourceStrings.GetString(16505), 15567, string.Empty, ds);
            DataSetTable t3 = new DataSetTable(ResourceStrings.GetString(16506), 15563, string.Empty, ds);
            t1.data.Add(row.impar);
            t2.data.Add(row.ErosionRate);
            t3.data.Add(row.WaterLevelSlope);
            ds.AddTable(t1);
            ds.AddTable(t2);
            ds.AddTable(t3);
            return 0;
        }
    }
}
