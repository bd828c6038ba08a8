using System;
using System.Xml;

namespace ZennoRen.NLib.Common
{
    internal class FrameItemCollection : CollectionBaseT<string, FrameItem>, IXmlIOCollection
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of an empty frame item collection.
        /// </summary>
        public FrameItemCollection()
            : base()
        {
        }

        #endregion

        #region IXmlIO Members

        /// <summary>
        /// Writes data fields into given XmlElement.
        /// </summary>
        /// <param name="xElement">an XmlElement to write to</param>
        public void ToXml(XmlElement xElement, string childElementName)
        {
            // Any failure while writing leaves as a FrameSystemException; one already of that type
            // is rethrown unchanged so it is not wrapped twice.
            try
            {
                // write attributes
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // write child items
                foreach (FrameItem item in this)
                {
                    item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (FrameSystemException)
            {
                throw;
            }
            catch (Exception err)
            {
                throw new FrameSystemException(err);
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
                    // Items start with type None and take their real state from their own XML
                    // element.
                    FrameItem item = new FrameItem(FrameItemType.None);
                    item.FromXml(xe);
                    // Add uses the item key; two child elements with the same key cannot both be
                    // kept.
                    this.Add(item);
                }
            }
            catch (FrameSystemException)
            {
                throw;
            }
            catch (Exception err)
            {
                throw new FrameSystemException(err);
            }
        }

        #endregion
    }
}
