using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	/// <summary>
	/// Collection of PcfPumpStageSerie.
	/// </summary>
	internal sealed class PcfPumpStageSerieCollection : PcfBaseCollection<PcfPumpStageSerie>, IXmlIOCollection
	{
		/// <summary>
		/// constructor
		/// </summary>
		public PcfPumpStageSerieCollection()
		{
		}
		/// <summary>
		/// Sorts the collection
		/// </summary>
		public void Sort()
		{
            // The helper takes true; the order it gives is defined in SortPumpStageSerieHelper.
            Sort(new SortPumpStageSerieHelper(true));
		}
		/// <summary>
		/// calculates the total number of stages
		/// </summary>
		public int NumberOfStages
		{
			get
			{
				int numberOfStages = 0;
				foreach (PcfPumpStageSerie stageSerie in this)
				{
					numberOfStages += stageSerie.NumberOfStages;
				}
				return numberOfStages;
			}
		}
        /// <summary>
        /// Serializes the object to an XmlElement
        /// </summary>
        /// <param name="xElement"></param>
        /// <param name="childElementName"></param>
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfPumpStageSerie stageSerie in this)
                {
                    // One child element is written per series, in the current collection order.
                    stageSerie.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
			}
			catch (PcfPumpException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new PcfPumpException(ex);
			}
        }
        /// <summary>
        /// Serializes the object from an XmlElement
        /// </summary>
        /// <param name="xElement"></param>
        /// <param name="childElementName"></param>
        public void FromXml(XmlElement xElement, string childElementName)
        {
			try
			{
				// Cleared before the null check, so loading a missing element leaves an empty
				// collection rather than stale entries.
				this.Clear();
				if (xElement == null)
				{
					return;
				}
				XmlLib.InitObjectFromXmlElement(this, xElement);
				foreach (XmlElement xChild in xElement.SelectNodes(string.Format("./{0}", childElementName)))
				{
					PcfPumpStageSerie stageSerie = new PcfPumpStageSerie();
					stageSerie.FromXml(xChild);
					this.Add(stageSerie);
				}
                // Sorted after loading, so the order on disk does not decide the order in memory.
                this.Sort();
			}
			catch (PcfPumpException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new PcfPumpException(ex);
			}
        }
	}
}
