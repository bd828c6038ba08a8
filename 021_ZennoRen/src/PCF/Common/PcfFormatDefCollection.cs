/*
 * Stores PcfFormatDef items as XML. ToXml writes the collection's own persisted properties and
 * then one child element per item, and FromXml rebuilds the list from those children in document
 * order.
 */
using ZennoRen.NLib.Common;

#region [PROTECTED]... NameSpaces
using System;
using System.Windows.Forms;
using System.Xml;
#endregion

namespace ZennoRen.PCF.Common
{
	// Define parameters for HQ, ETAQ, NPSHQ - characteristics for given number of respectively for selected dia ranges.

	class PcfFormatDefCollection : PcfBaseCollection<PcfFormatDef>, IXmlIOCollection
	{
		#region constructor
		//*******************************************************************************************
		//
		// Constructor                             
		public PcfFormatDefCollection()
			: base()

		{
		}
		#endregion

		#region XML I/O
		//***************************************************************************************
		//
		// public methods                        

		#region IXmlIOCollection Members
		public void ToXml(XmlElement xElement, string childElementName)
		{
			try {
				XmlLib.WriteObjectToXmlElement(this, xElement);
				foreach (PcfFormatDef pcfFormatDef in this) {
					pcfFormatDef.ToXml(XmlLib.AddChildElement(xElement, childElementName));
				}
			}
			catch (PcfPumpException) {
				throw;
			}
			catch (System.Exception x) {
				throw new PcfPumpException(x);
			}
		}

		public void FromXml(XmlElement xElement, string childElementName)
		{
			try {
				// Clearing comes before the null check, so a null element leaves an empty
				// collection rather than the old items.
				this.Clear();
				if (xElement == null) {
					// Objektstruktur higelangt..
					return;
				}

				XmlLib.InitObjectFromXmlElement(this, xElement);

				// The XPath selects only direct children with the given name. Each one becomes a
				// new item created with calculation case None and then filled from its XML.
				foreach (XmlElement xChildElement in xElement.SelectNodes(string.Format("./{0}", childElementName))) {
					PcfFormatDef pcfFormatDef = new PcfFormatDef(PcfCalculationCase.None);

					
					pcfFormatDef.FromXml(xChildElement);
					this.Add(pcfFormatDef);
				}
				
			}
			catch (PcfPumpException) {
				throw;
			}
			catch (System.Exception x) {
				throw new PcfPumpException(x);
			}
		}
		#endregion Public Methods

		#endregion XML I/O
	}

}
