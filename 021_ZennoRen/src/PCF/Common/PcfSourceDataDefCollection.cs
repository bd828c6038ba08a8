/*
 * Holds source data definitions and persists them as XML, writing each definition as a child
 * element whose name the caller supplies. Reading clears the collection first, then rebuilds one
 * definition for each matching direct child.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  internal class PcfSourceDataDefCollection : PcfBaseCollection<PcfSourceDataDef>, IXmlIOCollection
	{
		#region constructor
		public PcfSourceDataDefCollection()
		{
		}
		#endregion constructor

		#region IXmlRepoObject Members

		public void ToXml(XmlElement xElement, string childElementName)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);

        foreach (PcfSourceDataDef SourceDataDef in this)
        {
          SourceDataDef.ToXml(XmlLib.AddChildElement(xElement, childElementName));
        }
      }
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
		}

		public void FromXml(XmlElement xElement, string childElementName)
    {
      try
      {
        // Clearing before the null check means a missing element leaves an empty collection rather
        // than the old contents.
        Clear();
        if (xElement == null) return;
        
        XmlLib.InitObjectFromXmlElement(this, xElement);
        
        // The pattern "./name" selects only direct children with that name, so nested elements
        // with the same name are skipped.
        XmlNodeList SourceDataDefElementList = xElement.SelectNodes(String.Format("./{0}", childElementName));
        foreach (XmlElement SourceDataDefElement in SourceDataDefElementList)
				{ 
					// Each definition is created with type None before its stored values are
					// applied from the element.
					PcfSourceDataDef SourceDataDef = new PcfSourceDataDef(PcfSourceDataDefType.None); // for importing old data use none as type
					SourceDataDef.FromXml(SourceDataDefElement);
          Add(SourceDataDef);
        }
      }
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
		}

    #endregion

  }
}
