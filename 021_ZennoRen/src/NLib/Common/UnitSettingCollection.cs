using System.Xml;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Collection of user specific unit settings per unit group
    /// </summary>
    class UnitSettingCollection : CollectionBaseT<string, UnitSetting>, IXmlIOCollection
    {
        #region *** Construction ***

        /// <summary>
        /// Constructor
        /// </summary>
        public UnitSettingCollection()
        {
        }

        #endregion
        #region *** Methods ***

        /// <summary>
        /// Adds a new UnitSetting class into the collection
        /// </summary>
        public UnitSetting Add(UnitSetting unitSetting)
        {
            // The base collection key for a setting is not shown here, but FindUnitSetting looks
            // settings up by unitGroupName.Key.
            base.Add(unitSetting);
            return unitSetting;
        }

        /// <summary>
        /// Removes a UnitSetting class from the collection (for special cases only - this doesn't remove created objects)
        /// </summary>
        public bool Remove(UnitSetting unitSetting)
        {
            return base.Remove(unitSetting);
        }

        /// <summary>
        /// Finds a unit group in the collection being a member of the collection and otherwise null
        /// </summary>
        public UnitSetting FindUnitSetting(UnitGroupName unitGroupName)
        {
            // A missing or empty group gives null instead of the indexer throwing.
            if (UnitGroupName.IsNullOrEmpty(unitGroupName) || !Contains(unitGroupName.Key))
                return null;

            return base[unitGroupName.Key];
        }

        /// <summary>
        /// Checks whether unit setting exists
        /// </summary>
        public bool UnitSettingExists(UnitGroupName unitGroupName)
        {
            return (FindUnitSetting(unitGroupName) != null);
        }
        #endregion
        #region *** Serialization ***

        /// <summary>
        /// Adds subitems to an existing XmlElement item according to the XmlIO interface
        /// </summary>
        /// <param name="xElement">parent XmlElement item</param>
        /// <param name="childElementName">name of the element for each child item</param>
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // The collection's own properties are written onto the parent element, and each
                // setting gets its own child element.
                XmlLib.WriteObjectToXmlElement(this, xElement);

                foreach (UnitSetting unitSetting in this)
                {
                    // serialize the member objects
                    unitSetting.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (UnitSystemException)
            {
                // UnitSystemException passes through unchanged while any other error is wrapped,
                // so callers only see UnitSystemException.
                throw;
            }
            catch (System.Exception ex)
            {
                throw new UnitSystemException(ex);
            }
        }

        /// <summary>
        /// Reads subitems from a provided Xml node according to the XmlIO interface
        /// </summary>
        /// <param name="xElement">parent XmlElement item</param>
        /// <param name="childElementName">name of the element for each child item</param>
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // The collection is cleared before the null check, so a null element leaves the
                // collection empty rather than unchanged.
                Clear();

                if (xElement == null)
                    return;

                XmlLib.InitObjectFromXmlElement(this, xElement);

                // Only direct children with the given name are read, and in document order.
                foreach (XmlElement xChildElement in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    // The placeholder names are replaced by FromXml before the item is added, so
                    // the key comes from the loaded data.
                    UnitSetting unitSetting = new UnitSetting(UnitGroupName.None, UnitClassName.None, UnitSign.None);
                    unitSetting.FromXml(xChildElement);
                    Add(unitSetting);
                }
            }
            catch (UnitSystemException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new UnitSystemException(ex);
            }
        }

        #endregion
    }
}
