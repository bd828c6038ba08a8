namespace ZennoRen.PCF.Common
{
  internal interface IPcfDataItemValueProvider
  {
    /// <summary>
    /// Builds a value string for a data item under the given unit configuration.
    /// </summary>
    string GetProviderValueString(PcfDataItem dataItem, NLib.Common.UnitConfig unitConfig, int fixRoundingByVariable);
  }

  /// <summary>
  /// Exposes an object link together with visibility flags; IsObjectLink is read-only.
  /// </summary>
  internal interface IPcfObjectLinkSource
  {
    PcfObjectLink ObjectLink { get; set; }
    bool Visible { get; set; }
    bool ShowHidden { get; set; }
    bool IsObjectLink { get; }
  }
}
