/*
 * List-backed indexer of range wrappers. `addRange` wraps each native pointer in insertion order
 * and accepts duplicates and null pointers.
 */
using PVTPPlantForms;
using System.Collections.Generic;
using System.Reflection;
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    [DefaultMember("Item")]
    public class PVTInputRangeCollection : InputDataIndexer<PVTInputRange>
    {
        public PVTInputRangeCollection()
        {
            _data = new List<PVTInputRange>();
        }
        public unsafe void addRange(dmj* pData)
        {
            _data.Add(new PVTInputRange(pData));
        }
    }
}
