/*
 * Keeps a list of PcfHydraulicKey items and moves it to and from XML. ToXml writes the
 * collection's own persisted members, then one HydraulicKey child per item in list order. FromXml
 * clears the list, reads those members back and rebuilds one item per direct HydraulicKey child.
 * The file and string methods delegate to XmlLib with the current root name, version and UTF-16
 * encoding, and report failures through their return value and errInfo. The element methods report
 * failures as PcfHydraulicKeyException.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;


namespace ZennoRen.PCF.Common
{
    //============================================================================================================================================
    internal class PcfHydraulicKeyCollection : PcfBaseCollection<PcfHydraulicKey>, IXmlIO, IXmlIOStorage
    //============================================================================================================================================
    {

        /// <summary>
        /// Tag for each key's child element. ToXml and FromXml both use it, so saved items are
        /// found again on load.
        /// </summary>
        private const string ChildElementName = "HydraulicKey";

        /// <summary>
        /// Of these four constants, the shown methods pass only the Current ones to XmlLib.
        /// </summary>
        public const string SupportedRootElementNameList = "HydraulicKeys";
        public const string CurrentRootElementName = "HydraulicKeys";
        public const string SupportedFileVersionList = "1.0";
        public const string CurrentFileVersion = "1.0";

        public PcfHydraulicKeyCollection()
        {
        }


        //--- IXmlIO members: ------------------------------------------------------------------------------------------------
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // Serialize "local" properties
                XmlLib.WriteObjectToXmlElement(this, xElement);

                foreach (PcfHydraulicKey item in this)
                {
                    item.ToXml(XmlLib.AddChildElement(xElement, PcfHydraulicKeyCollection.ChildElementName));
                }
            }
            catch (PcfHydraulicKeyException) { throw; }
            catch (Exception e) { throw new PcfHydraulicKeyException(e); }
        }

        public void FromXml(XmlElement xElement)
        {
            try
            {
                // Clearing comes before the null check, so a null element leaves the collection
                // empty.
                this.Clear();
                if (xElement == null) return;
                // Deserialize "local" properties
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // The "./" path selects only direct children named HydraulicKey and skips any that
                // are nested deeper.
                XmlNodeList childElements = xElement.SelectNodes(String.Format("./{0}", PcfHydraulicKeyCollection.ChildElementName));
                foreach (XmlElement childElement in childElements)
                {
                    // Each key is built with category None and then takes its state from its child
                    // element.
                    PcfHydraulicKey node = new PcfHydraulicKey(PcfPumpHydraulicCategory.None);
                    node.FromXml(childElement);
                    this.Add(node);
                }
            }
            catch (PcfHydraulicKeyException) { throw; }
            catch (Exception e) { throw new PcfHydraulicKeyException(e); }
        }


        //--- IXmlIOStorage members: -----------------------------------------------------------------------------------------
        public bool ToXmlFile(string fileSpec, bool saveCompressed, ErrorInfo errInfo)
        {
            // UTF-16 is passed as the encoding name along with the current root and version
            // constants. The result and any error details come back through the return value and
            // errInfo.
            return XmlLib.ToXmlFile(this, fileSpec, PcfHydraulicKeyCollection.CurrentRootElementName, "UTF-16", PcfHydraulicKeyCollection.CurrentFileVersion, saveCompressed, errInfo);
        }

        public bool FromXmlFile(string fileSpec, ErrorInfo errInfo)
        {
            return XmlLib.FromXmlFile(this, fileSpec, PcfHydraulicKeyCollection.CurrentRootElementName, PcfHydraulicKeyCollection.CurrentFileVersion, null, errInfo);
        }

        public string ToXmlString(ErrorInfo errInfo)
        {
            return XmlLib.ToXmlString(this, PcfHydraulicKeyCollection.CurrentRootElementName, "UTF-16", PcfHydraulicKeyCollection.CurrentFileVersion, errInfo);
        }

        public bool FromXmlString(string serializedXmlString, ErrorInfo errInfo)
        {
            return XmlLib.FromXmlString(this, serializedXmlString, PcfHydraulicKeyCollection.CurrentRootElementName, PcfHydraulicKeyCollection.CurrentFileVersion, errInfo);
        }
    }
}
