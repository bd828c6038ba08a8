/*
 * Exposes native input data as base-typed indexers over validation ranges and data points. The
 * pointer is handed to `SetData` at construction.
 */
using System.Collections.Generic;
using PVTPPlantForms;
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public partial class PVTInputData : baseInputData
    {
        /// <summary>
        /// Starts null and is set by the constructor through `SetData`.
        /// </summary>
        private unsafe NativeSaltMap* pInputData = null;
        private PVTInputRangeCollection inputRanges_ = new PVTInputRangeCollection();
        private PVTInputDataPointCollection inputValues_ = new PVTInputDataPointCollection();
        public unsafe PVTInputData(NativeSaltMap* pData)
        {
            SetData(pData);
        }
        public override InputDataIndexer<baseInputRange> InputRanges
        {
            get
            {
                // Each read builds a new list that upcasts every `PVTInputRange` to its base type.
                // Adding to the returned indexer therefore leaves `inputRanges_` unchanged, and
                // every read costs time in proportion to the count.
                var holder = new List<baseInputRange>();
                foreach (var range in inputRanges_._data)
                    holder.Add(range);

                return new InputDataIndexer<baseInputRange>(holder);
            }
        }

        public override InputDataIndexer<baseDataPoint> InputValues
        {
            get
            {
                // Built afresh on each read, in the same way as `InputRanges`.
                var holder = new List<baseDataPoint>();
                foreach (var value in inputValues_._data)
                    holder.Add(value);

                return new InputDataIndexer<baseDataPoint>(holder);
            }
        }
    }
}
