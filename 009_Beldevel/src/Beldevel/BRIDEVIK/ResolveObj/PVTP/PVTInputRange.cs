/*
 * Exposes the validation minimum and maximum of one native input range through `Module1` helpers.
 */
using PVTPPlantForms;
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    public class PVTInputRange : baseInputRange
    {
        private unsafe dmj* pRange;
        public unsafe PVTInputRange(dmj* pData)
        {
            pRange = pData;
        }
        public unsafe override double MinimumValidation
        {
            get
            {
                dmj* ptr = pRange;
                // A null range pointer yields NA rather than a dereference; a non-null pointer
                // must still be valid, because it is only stored.
                return (ptr == null) ? RslvConstants.LdNA : Module1.InputRangeMinimum(ptr);
            }
        }
        public unsafe override double MaximumValidation
        {
            get
            {
                dmj* ptr = pRange;
                return (ptr == null) ? RslvConstants.LdNA : Module1.InputRangeMaximum(ptr);
            }
        }
    }
}
