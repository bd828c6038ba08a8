/*
 * A typed PcfBaseCollection of PcfDataItem that adds no members of its own.
 */
namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// contains PcfDataItem
    /// </summary>
    internal class PcfDataItemCollection: PcfBaseCollection<PcfDataItem>
    {

        public PcfDataItemCollection()
        {
        }
    }
}
