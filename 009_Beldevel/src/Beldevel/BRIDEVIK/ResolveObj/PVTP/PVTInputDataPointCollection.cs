/*
 * List-backed indexer of data-point wrappers. `addPoint` wraps each native pointer in insertion
 * order and accepts duplicates and null pointers, and a null pointer later reads as NA.
 */
using PVTPPlantForms;
using System.Collections.Generic;
using System.Reflection;
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    [DefaultMember("Item")]
    public class PVTInputDataPointCollection : InputDataIndexer<PVTDataPoint>
    {
        public PVTInputDataPointCollection()
        {
            _data = new List<PVTDataPoint>();
        }
        public unsafe void addPoint(dmk* pData)
        {
            _data.Add(new PVTDataPoint(pData));
        }
    }
}
