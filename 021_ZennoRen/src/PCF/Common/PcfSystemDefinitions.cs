/*
 * Root object for system definitions, which at present hold a collection of pump types. The IXmlIO
 * members write and read the collection under a "PumpTypes" element with one "PumpType" child per
 * item. The IXmlIOStorage members pass file, string and stream input and output to XmlLib. They
 * use the root element name "SystemDefinitions" and file version "1.0" from the constants.
 * Exceptions other than PcfSystemException are wrapped in one.
 */
using System;
using System.Xml;


using ZennoRen.NLib.Common;


namespace ZennoRen.PCF.Common {
  class PcfSystemDefinitions : IXmlIO, IXmlIOStorage {
    private const string SupportedRootElementNameList = "SystemDefinitions";

    private const string CurrentRootElementName = "SystemDefinitions";

    private const string SupportedFileVersionList = "1.0";

    private const string CurrentFileVersion = "1.0";

    /// <summary>
    /// Created once and never replaced, so FromXml fills the same collection instance that callers
    /// may already hold.
    /// </summary>
    private PcfPumpTypeCollection m_PumpTypes = new PcfPumpTypeCollection();

    public PcfSystemDefinitions() {
    }

    public PcfPumpTypeCollection PumpTypes { get { return m_PumpTypes; } }
    #region IXmlIO Members

    public void ToXml(XmlElement xElement) {
      try {
        XmlLib.WriteObjectToXmlElement(this, xElement);

        // The collection is written as a child element after this object's own persisted members.
        PumpTypes.ToXml(XmlLib.AddChildElement(xElement, "PumpTypes"), "PumpType");
      } catch (PcfSystemException) {
        throw;
      } catch (Exception ex) {
        throw new PcfSystemException(ex);
      }
    }

    public void FromXml(XmlElement xElement) {
      if (xElement == null) return;

      try {
        XmlLib.InitObjectFromXmlElement(this, xElement);

        PumpTypes.FromXml(XmlLib.GetChildElement(xElement, "PumpTypes"), "PumpType");
      } catch (PcfSystemException) {
        throw;
      } catch (Exception ex) {
        throw new PcfSystemException(ex);
      }
    }

    #endregion



    #region IXmlIOStorage Members

    public bool ToXmlFile(string fileSpec, bool saveCompressed, ErrorInfo errInfo) {
      // Writes the document with UTF-16 encoding and the current version, and compresses it when
      // saveCompressed is true. The result and any errors come back through the return value and
      // errInfo.
      return XmlLib.ToXmlFile(this, fileSpec, CurrentRootElementName, "UTF-16", CurrentFileVersion, saveCompressed, errInfo);
    }

    public bool FromXmlFile(string fileSpec, ErrorInfo errInfo) {
      // Reads with the same root name and version that ToXmlFile writes.
      return XmlLib.FromXmlFile(this, fileSpec, CurrentRootElementName, CurrentFileVersion, null, errInfo);
    }

    public string ToXmlString(ErrorInfo errInfo) {
      return XmlLib.ToXmlString(this, CurrentRootElementName, "UTF-16", CurrentFileVersion, errInfo);
    }

    public bool FromXmlString(string serializedXmlString, ErrorInfo errInfo) {
      return XmlLib.FromXmlString(this, serializedXmlString, CurrentRootElementName, CurrentFileVersion, errInfo);
    }

    public bool FromXmlStream(System.IO.Stream stream, ErrorInfo errInfo) {
      return XmlLib.FromXmlStream(this, stream, CurrentRootElementName, CurrentFileVersion, "", errInfo);
    }
    #endregion
  }
}
