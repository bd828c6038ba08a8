using System;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	/// <summary>
	/// Collection class for LegendBox objects in one pump curve diagram
	/// </summary>
	internal class PcfLegendBoxCollection : CollectionBaseT<string, PcfLegendBox>, IXmlIOCollection, IClipboardObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PcfLegendBoxCollection()
		{ }
		/// <summary>
		/// Returns a clone of the selected legendBoxes from this LegendBoxCollection as new collection
		/// The items in the new collection may use the same Keys as in this collection.
		/// </summary>
		/// <param name="selectedLegendBoxes">Contains list of selected legendBoxes which should be cloned</param>
		/// <param name="preserveCollectionKeys">If false new collection item keys are assigned during insertion</param>
		/// <returns>New legendBox collection containing the selected and cloned legendBoxes</returns>
		public PcfLegendBoxCollection GetClonedSelection(SelectedObjectCollection selectedLegendBoxes, bool preserveCollectionKeys)
		{
			// The new collection starts empty, so keys only collide if preserveCollectionKeys
			// copies keys that are already unique in this collection.
			PcfLegendBoxCollection collection = new PcfLegendBoxCollection();

			foreach (PcfLegendBox item in selectedLegendBoxes)
			{
				// Every selected item must belong to this collection; the first foreign item
				// aborts the whole clone with an exception, and no partial collection is returned.
				if (this.Contains(item.Key))
				{
					PcfLegendBox clone = item.CloneObjectGraph();
					// Without this the clone keeps whatever key CloneObjectGraph gave it, and Add
					// may assign a new one.
					if (preserveCollectionKeys)
						clone.Key = item.Key;
					collection.Add(clone);
				}
				else
					throw new PcfPumpException(ReflectionLib.GetMethodFullName(1,
						"Missmachted association of selected legendBox list with LegendBoxCollection:" +
						"\nThe selected LegendBox is not a member of the LegendBoxCollection to be used as clone source."));
			}
			// The freshly built copy is marked clean so that adding the clones does not count as a
			// user change.
			collection.ClearDirty();
			return collection;
		}
		//----------------------------------------------------------------------------------------------
		#region IXmlIOCollection Members 

		/// <summary>
		/// Serializes the LegendBoxCollection to XMl (see xIface for description)
		/// </summary>
		/// <param name="xElement">Description see IIXmlExportCollection Interface</param>
		/// <param name="childElementName">Description see IIXmlExportCollection Interface</param>
		public void ToXml(XmlElement xElement, string childElementName)
		{
			try
			{
				// Collection-level persisted members are written first, then one child element per
				// item, in enumeration order.
				XmlLib.WriteObjectToXmlElement(this, xElement);
				foreach (PcfLegendBox item in this)
				{
					item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
				}
			}
			catch (PcfPumpException) { throw; }
			catch (System.Exception ex) { throw new PcfPumpException(ex); }
		}
		//----------------------------------------------------------------------------------------------
		/// <summary>
		/// Serializes the LegendBoxCollection from XMl (see xIface for description)
		/// </summary>
		/// <param name="xElement">Description see IIXmlImportCollection Interface</param>
		/// <param name="childElementName">Description see IIXmlImportCollection Interface</param>
		public void FromXml(XmlElement xElement, string childElementName)
		{
			try
			{
				// Clearing happens before the null check, so a missing element leaves the
				// collection empty rather than holding stale items.
				this.Clear();					// List is Reset before re-read....

				if (xElement == null)
					return;

				XmlLib.InitObjectFromXmlElement(this, xElement);
				// Only direct children with the given name are read; other or nested elements are
				// ignored.
				foreach (XmlElement xElementChild in xElement.SelectNodes(string.Format("./{0}", childElementName)))
				{
					PcfLegendBox item = new PcfLegendBox();
					item.FromXml(xElementChild);
					this.Add(item);
				}
			}
			catch (PcfPumpException) { throw; }
			catch (System.Exception ex) { throw new PcfPumpException(ex); }
		}
		#endregion

		#region IClipboardObject Members

		/// <summary>
		/// Creates a string containing the serialized xml representation of this PcfLegendBoxCollection as the root
		/// xml element "LegendBoxes" with xml encoding "UTF-16".
		/// </summary>
		/// <param name="errInfo">Used to add errors during serialization</param>
		/// <returns>Xml serialized string or null on errors</returns>
		public string ToClipboardString(ErrorInfo errInfo)
		{
			// The root and item names must match those used in FromClipboardString, or a paste
			// finds no items.
			return XmlLib.ToXmlCollectionString(this, "LegendBoxes", "LegendBox", "UTF-16",
         "0", errInfo);
		}
		/// <summary>
		/// Initializes this PcfLegendBoxCollection from a string, which contains the serialized xml for a LegendBoxCollection.
		/// No encoding must be specified.
		/// The first element must be a root element named "LegendBoxes", with a child-element per collection item.
		/// </summary>
		/// <param name="serializedXmlString">String containing valid serialized xml string representing "LegendBoxCollection"</param>
		/// <param name="errInfo">Used to add errors during operation</param>
		/// <returns>True if operation succeeded</returns>
		public bool FromClipboardString(string serializedXmlString, ErrorInfo errInfo)
		{
			// An empty clipboard string is reported through errInfo and returns false without
			// touching the current items.
			if (String.IsNullOrEmpty(serializedXmlString))
			{
				if (errInfo != null)
					errInfo.AddError("serializedXmlString is null or empty.");
				return false;
			}
			return XmlLib.FromXmlCollectionString(this, serializedXmlString, "LegendBoxes", "LegendBox", 
				"0", errInfo);
		}
		/// <summary>
		/// Returns a cloned copy of this LegendBoxCollection, i.e. a duplicate LegendBoxCollection with copies of all (wanted)
		/// sub-objects. Any object linkages to target objects in this imported points collection are NOT added in the duplicate.
		/// </summary>
		/// <returns>Cloned copy of this collection object</returns>
		public IClipboardObject CloneObjectGraph()
		{
			// Cloning goes through an XML round trip, so only persisted state reaches the copy;
			// anything not written by ToXml is lost.
			string serializedString = XmlLib.ToSerializedXmlCollectionString(this, 
         "LegendBoxes", "LegendBox", "UTF-16", "0");
			PcfLegendBoxCollection cloneLegendBoxCollection = new PcfLegendBoxCollection();
			XmlLib.FromSerializedXmlCollectionString(cloneLegendBoxCollection, serializedString, "LegendBox");
			return cloneLegendBoxCollection;
		}
		#endregion
	}
}//end namespace
