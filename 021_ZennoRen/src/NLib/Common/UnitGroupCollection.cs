/*
 * A string-keyed collection of UnitGroup items that can be looked up by a UnitGroupName's key and
 * saved to or loaded from XML, with one child element per group. Errors during XML work surface as
 * UnitSystemException: those already of that type pass through, and all others are wrapped.
 */
using System;
using System.Xml;
namespace ZennoRen.NLib.Common
{
	internal class UnitGroupCollection : CollectionBaseT<string, UnitGroup>, IXmlIOCollection
	{
		public UnitGroupCollection()
		{
		}
		public void Add(UnitGroup unitGroup)
		{
			base.Add(unitGroup);
		}
		public UnitGroup FindUnitGroup(UnitGroupName unitGroupName)
		{
			// A null name or an absent key gives null rather than the indexer's
			// KeyNotFoundException.
			if (unitGroupName == null || !Contains(unitGroupName.Key))
			{
				return null;
			}
			return this[unitGroupName.Key];
		}
		public bool UnitGroupExists(UnitGroupName unitGroupName)
		{
			return this.FindUnitGroup(unitGroupName) != null;
		}
        #region IXmlIOCollection
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (UnitGroup unitGroup in this)
                {
                    unitGroup.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (UnitSystemException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new UnitSystemException(ex);
            }
        }

        public void FromXml(System.Xml.XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing first means a null element leaves the collection empty rather than
                // keeping the old groups.
                this.Clear();
                if (xElement == null)
                {
                    return;
                }
                XmlLib.InitObjectFromXmlElement(this, xElement);
                foreach (XmlElement childElement in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    UnitGroup unitGroup = new UnitGroup(UnitGroupName.None);
                    unitGroup.FromXml(childElement);
                    // The group is added only after FromXml because its key is read when it is
                    // added; a duplicate key makes Add throw, and that exception ends up wrapped.
                    this.Add(unitGroup);
                }
            }
            catch (UnitSystemException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new UnitSystemException(ex);
            }
        }
        #endregion IXmlIO
    }
}
