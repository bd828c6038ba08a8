/*
 * Two enumerations, each marked with a WrkType attribute that carries the enum's name and a
 * comma-separated category string.
 */
namespace Beldevel.BRIDEVIK.ResolveObj
{
    [PxManagedUtils.WrkType("EOSModel", "ResolveDataType,IFMWFDataType")]
    public enum EOSModel
    {
        PR, SRK
    }

    [PxManagedUtils.WrkType("EOSFindComponent", "ResolveDataType,IFMWFDataType")]
    public enum EOSFindComponent
    {
        Water, Methane, CO2, H2S, Ethane, Propane
    }
}
