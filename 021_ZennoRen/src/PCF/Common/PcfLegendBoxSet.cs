using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using ZennoRen.NLib.Common;


namespace ZennoRen.PCF.Common
{
  /// <summary>
  /// This class provides support for a multiple legend boxes (which contain multiple legend box entries) in a pump performance chart (PCF).
  /// </summary>
  //============================================================================================================================================
  internal class PcfLegendBoxSet : PcfBase, IXmlIO
  //============================================================================================================================================
  {

    /// <summary>
    /// Owned by this set; it is never replaced, so callers holding the LegendBoxes reference keep
    /// seeing the current contents.
    /// </summary>
    private PcfLegendBoxCollection m_LegendBoxes = new PcfLegendBoxCollection();
    //--- Constructor: ----------------------------------------------------------------------------------------------------------
    public PcfLegendBoxSet()
    {
    }

    //--- Properties: ----------------------------------------------------------------------------------------------------------
    public PcfLegendBoxCollection LegendBoxes
    {
      get { return m_LegendBoxes; }
    }

    //--- Methods: ----------------------------------------------------------------------------------------------------------
    public void Draw(Graphics gfx)
    {
      foreach (PcfLegendBox legendBox in this.LegendBoxes)
      {
        legendBox.Draw(gfx);
      }
    }

    public void Clear()
    {
      this.LegendBoxes.Clear();
    }

    /// <summary>
    /// Removes only boxes bound to a chart object; free boxes without an object link stay in the
    /// set.
    /// </summary>
    public void DeleteAllLinkedLegendBoxes()
    {
      // Put all linked legend boxes into a list
      List<PcfLegendBox> list = new List<PcfLegendBox>();
      // Linked boxes are collected first and removed in a second pass, because removing from the
      // collection while enumerating it would invalidate the enumerator.
      foreach (PcfLegendBox legendBox in this.LegendBoxes)
      {
        if (legendBox.IsObjectLink) list.Add(legendBox);
      }
      // Now remove them from the legend box collection
      foreach (PcfLegendBox legendBox in list)
      {
        this.LegendBoxes.Remove(legendBox);
      }
    }

    /// <summary>
    /// Boxes that are not linked, or are linked to the chart as a whole, keep their stored world
    /// position.
    /// </summary>
    public void SetAllLegendBoxPositions(PcfPumpPerformanceChart ppc)
    {
      foreach (PcfLegendBox legendBox in this.LegendBoxes)
      {
        this.SetLegendBoxPosition(ppc, legendBox);
      }
    }

    internal void SetLegendBoxPosition(PcfPumpPerformanceChart ppc, PcfLegendBox legendBox)
    {
      // Only boxes linked to a curve, a specific point or an operating range are moved; unlinked
      // and chart-level boxes return unchanged.
      if (!legendBox.IsObjectLink || legendBox.ObjectLink.LinkType == PcfObjectLinkType.Ppc) return;

      // reposition Pump Curve LegendBox
      //--------------------------------
      if (legendBox.ObjectLink.LinkType == PcfObjectLinkType.PumpCurve)
      {
        // char curve sets
        bool done = false;
        // Search order is characteristic curve sets, then the iso eta set, then the system curve
        // set; the first set holding a matching object wins and the rest are skipped.
        foreach (PcfPumpCurveSet curveSet in ppc.PumpCharacteristic.CharCurveSets)
        {
          done = this.pSetPumpCurveLegendBoxPosition(curveSet, legendBox);
          if (done) break;
        }
        // iso eta curve set
        if (!done) done = this.pSetPumpCurveLegendBoxPosition(ppc.PumpCharacteristic.IsoEtaCurveSet, legendBox);
        // system curve set
        if (!done) done = this.pSetPumpCurveLegendBoxPosition(ppc.PumpCharacteristic.SystemCurveSet, legendBox);
      }

      // reposition Pump Curve Point LegendBox
      //--------------------------------------
      else if (legendBox.ObjectLink.LinkType == PcfObjectLinkType.PumpCurveSpecificPoint)
      {
        // char curve sets
        bool done = false;
        // Same search order as for curves, but matching against the specific points of every curve
        // in each set.
        foreach (PcfPumpCurveSet curveSet in ppc.PumpCharacteristic.CharCurveSets)
        {
          done = this.pSetSpecificPointLegendBoxPosition(curveSet, legendBox);
          if (done) break;
        }
        // iso eta curve set
        if (!done) done = this.pSetSpecificPointLegendBoxPosition(ppc.PumpCharacteristic.IsoEtaCurveSet, legendBox);
        // system curve set
        if (!done) done = this.pSetSpecificPointLegendBoxPosition(ppc.PumpCharacteristic.SystemCurveSet, legendBox);
      }

      // reposition OpRange LegendBox
      //-----------------------------
      else if (legendBox.ObjectLink.LinkType == PcfObjectLinkType.OpRange)
      {
        // op range sets
        bool done = false;
        // Operating ranges are looked up only in the characteristic op range sets. If nothing
        // matches, the box keeps its previous position.
        foreach (PcfOpRangeSet opRangeSet in ppc.PumpCharacteristic.CharOpRangeSets)
        {
          done = this.pSetOpRangeLegendBoxPosition(opRangeSet, legendBox);
          if (done) break;
        }
      }
    }

    /// <summary>
    /// Returns true only when a matching curve with a coordinate area yields an anchor point. On
    /// false the caller goes on to the next curve set.
    /// </summary>
    private bool pSetPumpCurveLegendBoxPosition(PcfPumpCurveSet curveSet, PcfLegendBox legendBox)
    {
      // step through all pump curves in the given curve set
      foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
      {
        // A curve without a coordinate area cannot map base units to world units, so it is passed
        // over even if its identity matches.
        if (pumpCurve.GetObjectIdentity().IsEquivalent(legendBox.ObjectLink) && pumpCurve.CrdArea != null)
        {
          // A null anchor point also counts as not found, so the search continues with later
          // curves instead of stopping.
          XYValue anchorPt = pumpCurve.GetAnchorPointInBaseUnit(legendBox.ObjectLink.ObjectAnchorPos);
          if (anchorPt != null)
          {
            // The position is the anchor converted to world units plus the box's stored offset.
            // For example, an anchor at world X 40 with OffsetPosX 5 puts the box at X 45.
            legendBox.WorldPosX = (float)pumpCurve.CrdArea.XAx.BaseUnitToWorld(anchorPt.X) + legendBox.OffsetPosX;
            legendBox.WorldPosY = (float)pumpCurve.CrdArea.YAx.BaseUnitToWorld(anchorPt.Y) + legendBox.OffsetPosY;
            // Item positions follow the box's world position, so they are refreshed after it
            // moves.
            legendBox.RefreshLegendBoxItemPositions();
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// The point's own X and Y serve as the anchor, so no anchor position is looked up here.
    /// </summary>
    private bool pSetSpecificPointLegendBoxPosition(PcfPumpCurveSet curveSet, PcfLegendBox legendBox)
    {
      // step through all pump curves in the given curve set
      foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
      {
        // step through all spec pts of the pump curves in the given curve set
        foreach (PcfPumpSpecificPoint specPt in pumpCurve.SpecificPoints)
        {
          if (specPt.GetObjectIdentity().IsEquivalent(legendBox.ObjectLink) && specPt.CrdArea != null)
          {
            legendBox.WorldPosX = (float)specPt.CrdArea.XAx.BaseUnitToWorld(specPt.X) + legendBox.OffsetPosX;
            legendBox.WorldPosY = (float)specPt.CrdArea.YAx.BaseUnitToWorld(specPt.Y) + legendBox.OffsetPosY;
            legendBox.RefreshLegendBoxItemPositions();
            return true;
          }
        }
      }
      return false;
    }

    private bool pSetOpRangeLegendBoxPosition(PcfOpRangeSet opRangeSet, PcfLegendBox legendBox)
    {
      // step through all op ranges in the given op range set
      foreach (PcfOpRange opRange in opRangeSet.OpRanges)
      {
        if (opRange.GetObjectIdentity().IsEquivalent(legendBox.ObjectLink) && opRange.CrdArea != null)
        {
          XYValue anchorPt = opRange.GetAnchorPointInBaseUnit(legendBox.ObjectLink.ObjectAnchorPos);
          if (anchorPt != null)
          {
            legendBox.WorldPosX = (float)opRange.CrdArea.XAx.BaseUnitToWorld(anchorPt.X) + legendBox.OffsetPosX;
            legendBox.WorldPosY = (float)opRange.CrdArea.YAx.BaseUnitToWorld(anchorPt.Y) + legendBox.OffsetPosY;
            // As in the curve and point cases, item positions are refreshed after the box moves.
            legendBox.RefreshLegendBoxItemPositions();
            return true;
          }
        }
      }
      return false;
    }

    public void SetAllLegendBoxItemSymbols(PcfPumpPerformanceChart ppc)
    {
      foreach (PcfLegendBox legendBox in this.LegendBoxes)
      {
        this.SetLegendBoxItemSymbols(ppc, legendBox);
      }
    }

    /// <summary>
    /// Copies display symbols from the linked chart objects into the box items; items of an
    /// unlinked box are left unchanged.
    /// </summary>
    public void SetLegendBoxItemSymbols(PcfPumpPerformanceChart ppc, PcfLegendBox legendBox)
    {
      if (!legendBox.IsObjectLink) return;

      // step through all legend box items of the given legend box
      foreach (PcfLegendBoxItem legendBoxItem in legendBox.LegendBoxItems)
      {
        // Only items whose linked object defines the symbol properties take their symbol from that
        // object; every other item keeps its own symbol.
        if (legendBoxItem.IsObjectLink && legendBoxItem.ObjectLink.TargetObjectDefinesSymbolProperties)
        {
          // set symbol of LegendBoxItem Pump Curves
          //----------------------------------------
          if (legendBoxItem.ObjectLink.LinkType == PcfObjectLinkType.PumpCurve)
          {
            // char curve sets
            bool done = false;
            // Uses the same search order as positioning: characteristic sets, then the iso eta
            // set, then the system set.
            foreach (PcfPumpCurveSet curveSet in ppc.PumpCharacteristic.CharCurveSets)
            {
              done = this.pSetPumpCurveLegendBoxItemSymbol(curveSet, legendBoxItem);
              if (done) break;
            }
            // iso eta curve set
            if (!done) done = this.pSetPumpCurveLegendBoxItemSymbol(ppc.PumpCharacteristic.IsoEtaCurveSet, legendBoxItem);
            // system curve set
            if (!done) done = this.pSetPumpCurveLegendBoxItemSymbol(ppc.PumpCharacteristic.SystemCurveSet, legendBoxItem);
          }

          // set symbol of LegendBoxItem Pump Curve Points
          //-----------------------------------------------
          else if (legendBoxItem.ObjectLink.LinkType == PcfObjectLinkType.PumpCurveSpecificPoint)
          {
            // char curve sets
            bool done = false;
            foreach (PcfPumpCurveSet curveSet in ppc.PumpCharacteristic.CharCurveSets)
            {
              done = this.pSetSpecificPointLegendBoxItemSymbol(curveSet, legendBoxItem);
              if (done) break;
            }
            // iso eta curve set
            if (!done) done = this.pSetSpecificPointLegendBoxItemSymbol(ppc.PumpCharacteristic.IsoEtaCurveSet, legendBoxItem);
            // system curve set
            if (!done) done = this.pSetSpecificPointLegendBoxItemSymbol(ppc.PumpCharacteristic.SystemCurveSet, legendBoxItem);
          }

          // set symbol of LegendBoxItem OpRange
          //------------------------------------
          else if (legendBoxItem.ObjectLink.LinkType == PcfObjectLinkType.OpRange)
          {
            // op range sets
            bool done = false;
            foreach (PcfOpRangeSet opRangeSet in ppc.PumpCharacteristic.CharOpRangeSets)
            {
              done = this.pSetOpRangeLegendBoxItemSymbol(opRangeSet, legendBoxItem);
              if (done) break;
            }
          }
        }
      }
    }

    private bool pSetPumpCurveLegendBoxItemSymbol(PcfPumpCurveSet curveSet, PcfLegendBoxItem legendBoxItem)
    {
      // step through all pump curves in the given curve set
      foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
      {
        // No coordinate area is needed here, because taking the symbol involves no position
        // conversion.
        if (pumpCurve.GetObjectIdentity().IsEquivalent(legendBoxItem.ObjectLink))
        {
          legendBoxItem.DisplayPropSymbol = pumpCurve.GetLegendBoxItemDisplayPropSymbol();
          return true;
        }
      }
      return false;
    }

    private bool pSetSpecificPointLegendBoxItemSymbol(PcfPumpCurveSet curveSet, PcfLegendBoxItem legendBoxItem)
    {
      // step through all pump curves in the given curve set
      foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
      {
        // step through all spec pts of the pump curves in the given curve set
        foreach (PcfPumpSpecificPoint specPt in pumpCurve.SpecificPoints)
        {
          if (specPt.GetObjectIdentity().IsEquivalent(legendBoxItem.ObjectLink))
          {
            legendBoxItem.DisplayPropSymbol = specPt.GetLegendBoxItemDisplayPropSymbol();
            return true;
          }
        }
      }
      return false;
    }

    private bool pSetOpRangeLegendBoxItemSymbol(PcfOpRangeSet opRangeSet, PcfLegendBoxItem legendBoxItem)
    {
      // step through all Op Ranges in the given Op Range set
      foreach (PcfOpRange opRange in opRangeSet.OpRanges)
      {
        if (opRange.GetObjectIdentity().IsEquivalent(legendBoxItem.ObjectLink))
        {
          legendBoxItem.DisplayPropSymbol = opRange.GetLegendBoxItemDisplayPropSymbol();
          return true;
        }
      }
      return false;
    }
    //--- PcfBase members: ------------------------------------------------------------------------------------------------------
    public override string ObjectName
    {
      get { return "LegendBoxes"; }
    }

    /// <summary>
    /// Depth-first search: first this set's own key, then each box in collection order; the first
    /// non-null hit is returned.
    /// </summary>
    public override ITreeObject FindTreeObject(string objectKey)
    {
      if (string.Compare(this.Key, objectKey) == 0) return this;

      ITreeObject treeObject = null;
      foreach (PcfLegendBox legendBox in this.LegendBoxes)
      {
        treeObject = legendBox.FindTreeObject(objectKey);
        if (treeObject != null) return treeObject;
      }

      return null;
    }

    public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems_Dummy)
    {
      PcfDataTreeNode node = new PcfDataTreeNode(treeNodeName);
      node.ObjectKey = this.Key;
      node.ObjectCategory = this.ObjectCategory;
      // The set itself has no object identity, so its tree node carries only the key and the
      // category.
      node.ObjectIdentity = null;

      // Recursively create treenodes for all contained child objects
      foreach (PcfLegendBox childObject in this.LegendBoxes)
      {
        PcfDataTreeNode childNode = childObject.CreateDataTreeNode(childObject.ObjectName, includeDataItems_Dummy);
        node.DataTreeNodes.Add(childNode);
      }

      return node;
    }


    //--- IXmlIO members: -------------------------------------------------------------------------------------------------------
    public void ToXml(XmlElement xElement)
    {
      // Errors other than PcfPumpException are wrapped in one, so callers only need to catch that
      // type.
      try
      {
        // Serialize "local" properties
        XmlLib.WriteObjectToXmlElement(this, xElement);

        // Serialize object collections
        XmlElement legendBoxesElement = XmlLib.AddChildElement(xElement, "LegendBoxes");
        this.LegendBoxes.ToXml(legendBoxesElement, "LegendBox");
      }
      catch (PcfPumpException) { throw; }
      catch (Exception e) { throw new PcfPumpException(e); }
    }

    public void FromXml(XmlElement xElement)
    {
      // A missing element leaves the current state untouched. This differs from the collections,
      // which clear themselves first.
      if (xElement == null) return;
      try
      {
        XmlLib.InitObjectFromXmlElement(this, xElement);

        XmlElement legendBoxesElement = XmlLib.GetChildElement(xElement, "LegendBoxes");
        this.LegendBoxes.FromXml(legendBoxesElement, "LegendBox");
      }
      catch (PcfPumpException) { throw; }
      catch (Exception e) { throw new PcfPumpException(e); }
    }
  }
}
