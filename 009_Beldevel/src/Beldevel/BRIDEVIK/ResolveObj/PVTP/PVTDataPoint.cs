/*
 * Exposes the minimum and maximum of one native data point through `Module1` helpers, returning NA
 * for either when the pointer is null.
 */
using PVTPPlantForms;
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public class PVTDataPoint : baseDataPoint
    {
        /// <summary>
        /// The pointer is only stored, never freed here, so it must stay valid for as long as the
        /// properties are read.
        /// </summary>
        private unsafe dmk* value;
        public unsafe PVTDataPoint(dmk* pData)
        {
            value = pData;
        }
        public unsafe override double MinimumValue
        {
            get
            {
                dmk* ptr = value;
                return (ptr == null) ? RslvConstants.LdNA : Module1.DataPointMinimum(ptr);
            }
        }
        public unsafe override double MaximumValue
        {
            get
            {
                dmk* ptr = value;
                return (ptr == null) ? RslvConstants.LdNA : Module1.DataPointMaximum(ptr);
            }
        }
    }
}
