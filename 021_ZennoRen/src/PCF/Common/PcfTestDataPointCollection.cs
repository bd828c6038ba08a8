/*
 * A collection of pump test points with sort helpers and XML persistence. Sort_ByRefIsoFlowNpsh
 * groups points whose reference flows lie within a relative tolerance and stamps each point with
 * its group's flow as "Ref_IsoFlow". It then orders the groups by that flow and each group by
 * NPSH, and refills this collection in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Serialization;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	internal class PcfTestDataPointCollection : PcfBaseCollection<PcfTestDataPoint>, IXmlIOCollection
	{
    /// <summary>
    /// Set only on the temporary group collections built while sorting, where it holds the flow of
    /// the point that started the group.
    /// </summary>
    internal double RefIsoFlowSort; // temporary available for later manipulations (not persisted)

		#region constructor
		public PcfTestDataPointCollection()
		{
		}
		#endregion constructor

    #region additional methods
		public void Sort_ByRefFlow()
		{
      // The property name is taken from the lambda, so renaming RefFlow keeps the sort key in
      // step.
      Sort(LinqLib.GetName<PcfTestDataPoint>(p => p.RefFlow), true); // new standard within Pcf Database
		}

    public void Sort_ByRefNpsh()
    {
      Sort(LinqLib.GetName<PcfTestDataPoint>(p => p.RefNpsh), true); // new standard within Pcf Database
    }

    // 0. establish array of groups with same RefIsoFLow
    // 1. split types into independent groups
    // 2. sort each test group type by Isoflow
    // 3. sort each independent group by Npsh ascending (is fixed as some low flow tests have higher Npsh)
    public void Sort_ByRefIsoFlowNpsh(float isoFlowTolerance)
    {
      List<PcfTestDataPointCollection> refCollectionList = new List<PcfTestDataPointCollection>();

      int runCount = this.Count; 
      for (int runIndex = 0; runIndex < runCount; runIndex++)
      {
        bool pointAssigned = false;
        foreach (PcfTestDataPointCollection refCollection in refCollectionList)
        {
          // The tolerance is relative to the group's first flow. With a tolerance of 0.05 and a
          // group started at 100, a flow of 104 gives |1 - 1.04| = 0.04 and joins that group,
          // while 106 gives 0.06 and starts a new group. A point joins the first matching group in
          // creation order, even when a later group is closer.
          if (Math.Abs(1 - (this[runIndex].RefFlow / refCollection.RefIsoFlowSort)) <= isoFlowTolerance)
          {
            // Each point gets the group's starting flow rather than its own, so all members of one
            // group report the same iso flow.
            this[runIndex].TestPointData.SetVal("Ref_IsoFlow", refCollection.RefIsoFlowSort);
            refCollection.Add(this[runIndex]);
            pointAssigned = true;
            
            break; // next testPoint
          }
        }

        if (!pointAssigned)
        {
          PcfTestDataPointCollection newRefCollection = new PcfTestDataPointCollection();
          // The first unmatched point sets the group's reference flow; later points are compared
          // against it and never move it.
          newRefCollection.RefIsoFlowSort = this[runIndex].RefFlow;
          refCollectionList.Add(newRefCollection);
          this[runIndex].TestPointData.SetVal("Ref_IsoFlow", newRefCollection.RefIsoFlowSort);
          newRefCollection.Add(this[runIndex]);
        }
      }

      // 2. sort each testRef group
      refCollectionList.Sort(delegate(PcfTestDataPointCollection g1, PcfTestDataPointCollection g2)
      {
        return g1.RefIsoFlowSort.CompareTo(g2.RefIsoFlowSort);
      });

      // clear sourceCollection, shift back sorted, and sort by Npsh ascending
      this.Clear();

      // This collection was emptied above. The points survive in the groups and are added back
      // group by group, lowest starting flow first, each group ordered by RefNpsh.
      foreach (PcfTestDataPointCollection refCollection in refCollectionList)
      {
        refCollection.Sort_ByRefNpsh();

        foreach (PcfTestDataPoint testPoint in refCollection)
        {
          this.Add(testPoint);
        }
      }
    }
    #endregion additional methods

    #region IXmlRepoObject Members

    public void ToXml(XmlElement xElement, string childElementName)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);

        foreach (PcfTestDataPoint testPoint in this)
        {
          testPoint.ToXml(XmlLib.AddChildElement(xElement, childElementName));
        }
      }
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
		}

		public void FromXml(XmlElement xElement, string childElementName)
    {
      try
      {
        Clear();
        if (xElement == null) return;
        
        XmlLib.InitObjectFromXmlElement(this, xElement);
        
        XmlNodeList testPointElementList = xElement.SelectNodes(String.Format("./{0}", childElementName));
        foreach (XmlElement testPointElement in testPointElementList)
        {
          // Each point starts with an empty name and its own case-insensitive data cache, so value
          // lookups such as "Ref_IsoFlow" ignore letter case.
          PcfTestDataPoint testPoint = new PcfTestDataPoint("",new DataCache(StringComparer.OrdinalIgnoreCase));
          testPoint.FromXml(testPointElement);
          Add(testPoint);
        }
      }
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
    }

    #endregion
	}
}
