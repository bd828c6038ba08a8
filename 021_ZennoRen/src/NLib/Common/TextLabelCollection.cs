/*
 * Collection of TextLabel objects that saves and restores itself as XML. ToXml writes the
 * collection's own state and then one child element per label. FromXml clears the collection,
 * restores that state and rebuilds a label for each child with the given name.
 */
using System;
using System.Xml;

namespace ZennoRen.NLib.Common
{
    internal class TextLabelCollection : CollectionBaseT<string, TextLabel>, IXmlIOCollection
    {
        public TextLabelCollection()
        { }

        #region IXmlIOCollection Members
        public void ToXml(XmlElement xElement, string childElementName)
        {
            // TextException propagates unchanged; any other exception is wrapped in a
            // GraphicsException.
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);

                foreach (TextLabel item in this)
                    item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
            }
            catch (TextException) { throw; }
            catch (Exception ex) { throw new GraphicsException(ex); }
        }

        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing happens before the null check, so a null element yields an empty
                // collection.
                Clear();
                if (xElement == null) return;

                XmlLib.InitObjectFromXmlElement(this, xElement);

                foreach (XmlElement item in xElement.SelectNodes(
                                                String.Format("./{0}", childElementName)))
                {
                    TextLabel textLabel = new TextLabel();
                    textLabel.FromXml(item);
                    this.Add(textLabel);
                }
            }
            catch (TextException) { throw; }
            catch (Exception ex) { throw new GraphicsException(ex); }
        }
        #endregion
    }
} // namespace ZennoRen.NLib.Common
