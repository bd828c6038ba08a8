/*
 * Keyed collection of power loss items that can be sorted by pump speed and written to or read
 * from XML. ToXml stores the collection's own values in the given element and each item as a child
 * element with the caller's name. FromXml reverses this using the same name.
 */
using System;
using System.Xml;
using System.Collections.ObjectModel;

using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
	//===========================================================================================
	/// <summary>
	/// Collection für MPPPowerLossItem.
	/// </summary>
	internal class MPPPowerLossItemCollection : CollectionBaseT<string, MPPPowerLossItem>, IXmlIOCollection
	{
		//-------------------------------------------------------------------------------------

		public MPPPowerLossItemCollection()
		{
		}

		//-------------------------------------------------------------------------------------

		public void Sort_ByPumpSpeed(bool ascending)
		{
			// The lambda yields the property name, so the sort key follows any rename of
			// PumpSpeed.
			this.Sort(LinqLib.GetName((MPPPowerLossItem p) => p.PumpSpeed), ascending);
		}

		//-------------------------------------------------------------------------------------

		public void ToXml(XmlElement xElement, string childElementName)
		{
			try
			{
				// Collection-Properties kommen in das übergebene XmlElemet.

				XmlLib.WriteObjectToXmlElement(this, xElement);

				// Jedes Item kommt als eigenes XmlChild-Element.

				foreach (MPPPowerLossItem item in this)
				{
					item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
				}
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new MPPCalcException(e);
			}
		}

		public void FromXml(XmlElement xElement, string childElementName)
		{
			try
			{
				// The collection is cleared before the null check, so a null element leaves it
				// empty rather than unchanged.
				this.Clear();

				if (xElement == null)
				{
					return;
				}

				// Collection-Properties aus dem übergebenen XmlElemet holen.

				XmlLib.InitObjectFromXmlElement(this, xElement);

				// Jedes Item kommt als eigenes XmlChild-Element.

				string childXPath = String.Format("./{0}", childElementName);

                // Only direct children with the given name are selected, and any other children
                // are ignored.
                XmlNodeList node_list = xElement.SelectNodes(childXPath);
                
                foreach (XmlElement child in node_list)
				{
					// Each item starts with calculation type None, and its FromXml then fills in
					// the stored values.
					MPPPowerLossItem item = new MPPPowerLossItem(MPPPowerLossCalcType.None);
					item.FromXml(child);
					this.Add(item);
				}
			}
			catch (MPPCalcException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new MPPCalcException(e);
			}
		}
		
		//-------------------------------------------------------------------------------------
	}
}
