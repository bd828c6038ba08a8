using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Collections;

namespace ZennoRen.NLib.Common
{
    #region DataCacheItemCollection

    /// <summary>
    /// IMPORTANT: This class asks for exclusive usage, NO ENCAPSULATING. 
    /// So make a deep copy, if necessary.
    /// </summary>
    internal class DataCacheItemCollection : CollectionBaseT<string, DataCacheItem>, IXmlIOCollection
    {
        #region Constants

        /// <summary>
        /// Default separator for functioning as a key-value-pair.
        /// </summary>
        public const char DefaultValueSep = '=';

        #endregion

        #region Member Variables

        char m_ValueSep = DefaultValueSep;

        #endregion

        #region Constructor/Destructor

        public DataCacheItemCollection(char valueSep)
        {
            m_ValueSep = valueSep;
        }

        public DataCacheItemCollection(char valueSep,
            IEqualityComparer<string> comparer)
            : base(comparer)
        {
            m_ValueSep = valueSep;
        }
        #endregion

        #region Properties

        public char ValueSep
        {
            get
            {
                return m_ValueSep;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Every item must share the collection separator; a mismatch throws DataCacheException
        /// before anything is added.
        /// </summary>
        public void Add(DataCacheItem item)
        {
            if (this.ValueSep.CompareTo(item.ValueSep) != 0)
            {
                throw new DataCacheException("ValueSep '{0}' of DataCacheItemCollection does not match ValueSep '{0}' of DataCacheItem to add.");
            }

            base.Add(item);
        }

        public DataCacheItem[] ToArray()
        {
            return base.ToArray();
        }
        #endregion

        #region IXmlIO Members

        /// <summary>
        /// Writes data fields into given XmlElement.
        /// </summary>
        /// <param name="xElement">an XmlElement to write to</param>
        public void ToXml(XmlElement xElement, string childElementName)
        {
            // Failures while writing leave as DataCacheException; one already of that type is
            // rethrown without wrapping.
            try
            {
                // write attributes
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // write child items
                foreach (DataCacheItem item in this)
                {
                    item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (DataCacheException)
            {
                throw;
            }
            catch (Exception err)
            {
                throw new DataCacheException(err);
            }
        }

        /// <summary>
        /// Sets data fields according to values in given XmlElement.
        /// </summary>
        /// <param name="xElement">an instance of an XmlElement</param>
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing comes first, so a null element or a failed read leaves the collection
                // empty or holding only the items read so far.
                this.Clear();

                if (xElement == null)
                    return;

                // read attributes
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // process child items
                foreach (XmlElement xe in xElement.SelectNodes(String.Format("./{0}", childElementName)))
                {
                    // instantiate item
                    DataCacheItem item = new DataCacheItem(this.ValueSep);
                    item.FromXml(xe);
                    this.Add(item);
                }
            }
            catch (DataCacheException)
            {
                throw;
            }
            catch (Exception err)
            {
                throw new DataCacheException(err);
            }
        }

        #endregion
    }

    #endregion
}
