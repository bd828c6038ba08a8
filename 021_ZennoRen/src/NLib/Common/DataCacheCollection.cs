/*
 * Keyed collection of DataCache objects that can search its entries by a named value and save and
 * restore itself as XML. Find scans the entries in order and returns the first one whose named
 * value equals the given text, ignoring case. ToXml writes the collection's own state into the
 * element, then adds one child element per item. FromXml clears the collection, restores that
 * state and rebuilds one item for each matching child, so both calls must use the same child
 * element name.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ZennoRen.NLib.Common
{
    internal class DataCacheCollection : CollectionBaseT<string, DataCache>, IXmlIOCollection
    {
        public DataCacheCollection() { }

        public DataCacheCollection(IEqualityComparer<string> comparer)
            : base(comparer) {}

        public DataCache Find(string valueName, string existingValue)
        {
            return Find(valueName, existingValue, "");
        }

        /// <summary>
        /// Returns null when no entry matches; when several entries match, the first in enumeration
        /// order wins.
        /// </summary>
        public DataCache Find(string valueName, string existingValue, string emptyValue)
        {
            foreach (DataCache dc in this)
                if (String.Compare(dc.GetVal(valueName, emptyValue),
                                    existingValue, true) == 0)
                    return dc;

            return null;
        }

        #region IXmlIOCollection Members
        public void ToXml(XmlElement xElement, string childElementName)
        {
            // DataCacheException is rethrown as is and any other exception is wrapped in one, so
            // callers only have to catch a single type.
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);

                foreach (DataCache item in this)
                    item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
            }
            catch (DataCacheException) { throw; }
            catch (Exception ex) { throw new DataCacheException(ex); }
        }

        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing happens before the null check, so a null element leaves the collection
                // empty rather than unchanged.
                Clear();
                if (xElement == null) return;

                XmlLib.InitObjectFromXmlElement(this, xElement);

                foreach (XmlElement item in xElement.SelectNodes(
                                                String.Format("./{0}", childElementName)))
                {
                    // Each rebuilt item receives this collection's Comparer, so it uses the same
                    // key comparison.
                    DataCache dataCache = new DataCache(Comparer);
                    dataCache.FromXml(item);
                    this.Add(dataCache);
                }
            }
            catch (DataCacheException) { throw; }
            catch (Exception ex) { throw new DataCacheException(ex); }
        }
        #endregion
    }
} // namespace ZennoRen.NLib.Common
