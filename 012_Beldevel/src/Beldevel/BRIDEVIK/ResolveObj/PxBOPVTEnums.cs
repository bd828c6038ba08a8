namespace Beldevel.BRIDEVIK.ResolveObj
{
    /// <summary>Fluid type of a black-oil PVT object (the list order of NewPVTForm's combo).</summary>
    public enum PxBOPVTContext
    {
        Undefined = -1,
        Oil = 0,
        Gas = 1,
        Condensate = 2
    }

    /// <summary>Fluid type argument of the Initialise workflow method.</summary>
    [PxManagedUtils.WrkType("BOPVTType", "ResolveDataType,IFMWFDataType")]
    public enum BOPVTType
    {
        Gas,
        Oil,
        Condensate
    }
}
