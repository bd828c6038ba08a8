/*
 * Holds operating-range sets with validation and XML persistence. AllRcConfigOpRanges flattens
 * every range of every set into one list. VerifyData collects problems as <NL>-separated text and
 * returns true when it finds none. ToXml and FromXml write the sets as named child elements and
 * rebuild them from those elements.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	class PcfRcConfigOpRangeSetCollection : PcfBaseCollection<PcfRcConfigOpRangeSet>, IXmlIOCollection
	{
		#region constructor
		//*******************************************************************************************
		//
		// Constructor                             
		public PcfRcConfigOpRangeSetCollection()
		{
		}
		#endregion

		public List<PcfRcConfigOpRange> AllRcConfigOpRanges
		{
			get
			{
				// A new list is built on each read, in set order and then range order; adding to
				// or removing from it does not change the collection.
				List<PcfRcConfigOpRange> lst = new List<PcfRcConfigOpRange>();
				foreach (PcfRcConfigOpRangeSet rangeset in this) {
					foreach (PcfRcConfigOpRange range in rangeset.RcConfigOpRanges) {
						lst.Add(range);
					}
				}
				return lst;
			}
		}

		public bool VerifyData(ref string dataInfo)
		{
			StringBuilder infoBuilder = new StringBuilder(80);

			// One-based position that names a set without a title, since the title cannot identify
			// it.
			int iCounter = 0;
			foreach (PcfRcConfigOpRangeSet rangeSet in this) {
				if (rangeSet.DisplayTitle.Trim().Length == 0) {
					infoBuilder.AppendFormat("Range Set '{0}': No Display Title defined.<NL>", iCounter + 1);
				}
				else if (rangeSet.PumpSpeedNominal <= 0) {
					infoBuilder.AppendFormat("Range Set '{0}': Speed nominal not defined.<NL>", rangeSet.DisplayTitle);
				}
				iCounter++;
			}

			foreach (PcfRcConfigOpRangeSet rangeSetA in this) {
				PcfRcConfigOpRangeCollection list = rangeSetA.RcConfigOpRanges;

				// Self-join on OpRangeName, where the where clause drops each range paired with
				// itself. A name held by two ranges yields both of them, and a name held by three
				// yields each range twice, so a name is listed once per matching pair.
				var duplicates =
					from rcConfigOpRange in list
					join rcConfigOpRange2 in list on rcConfigOpRange.OpRangeName equals rcConfigOpRange2.OpRangeName
					where rcConfigOpRange != rcConfigOpRange2
					select rcConfigOpRange;

				List<PcfRcConfigOpRange> lstDupl = duplicates.ToList<PcfRcConfigOpRange>();

				if (lstDupl.Count > 0) {
					infoBuilder.AppendFormat("Duplicate Range Names in Range Set '{0}':<NL>", rangeSetA.DisplayTitle);
					foreach (PcfRcConfigOpRange item in lstDupl) {
						infoBuilder.AppendFormat("   {0}<NL>", item.OpRangeName);

					}
				}
			}

			dataInfo = infoBuilder.ToString();
			// True only when nothing was appended.
			return dataInfo.Length == 0;
		}

		#region override base members
		public override string ObjectName
		{
			get
			{
				return "Range Sets";
			}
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
				foreach (PcfRcConfigOpRangeSet data in this) {
					data.ToXml(XmlLib.AddChildElement(xElement, childElementName));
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
				// The collection is cleared before the null check, so a missing element empties
				// it.
				this.Clear();
				if (xElement == null) {
					// Objektstruktur higelangt..
					return;
				}

				XmlLib.InitObjectFromXmlElement(this, xElement);
				foreach (XmlElement xChildElement in xElement.SelectNodes(string.Format("./{0}", childElementName))) {
					// Each child starts with set type None before its own FromXml fills it.
					PcfRcConfigOpRangeSet data = new PcfRcConfigOpRangeSet(PcfOpRangeSetType.None);
					data.FromXml(xChildElement);
					this.Add(data);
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
