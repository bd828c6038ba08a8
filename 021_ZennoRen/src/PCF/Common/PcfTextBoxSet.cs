/*
 * Owns a chart's text boxes and handles drawing them, toggling hidden-text display, adding them
 * and deleting linked ones, tree lookup and tree nodes, cloning, and XML I/O. A box linked to a
 * chart object keeps an offset from an anchor point on that object.
 * InitTextBoxOffsetToLinkedObject derives that offset from the box's current world position, and
 * SetTextBoxPosition later adds it back to the object's current anchor, so the box follows the
 * object. Both methods resolve the linked object through the chart's PumpCharacteristic find
 * methods by link type. Both convert base-unit coordinates to world coordinates with the axes of
 * that object's CrdArea.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfTextBoxSet : PcfBase, IXmlIO
    {
        private PcfTextBoxCollection m_TextBoxes = new PcfTextBoxCollection();

        public PcfTextBoxSet()
        {
        }

        public PcfTextBoxCollection TextBoxes
        {
            get { return m_TextBoxes; }
        }

        /// <summary>
        /// TextBase.IsInfoBackColor is a static flag shared by all text drawing. It is turned on
        /// only when allowed and when drawing to the screen, and reset to false after the loop so
        /// it does not carry over into other drawing.
        /// </summary>
        public void Draw(Graphics gfx)
        {
            TextBase.IsInfoBackColor = (TextBase.AllowInfoBackColor && 
                                        CanvasSheet.DrawingDeviceType == DrawingDeviceType.Screen);
            foreach (PcfTextBox item in TextBoxes)
            {
                item.Draw(gfx);
            }
            TextBase.IsInfoBackColor = false;
        }

        public void ShowHiddenObjects(bool showHidden)
        {
            foreach (PcfTextBox item in TextBoxes)
            {
                // Sets the same flag on every box; boxes added later are not affected.
                item.DisplayPropText.ShowHidden = showHidden;
            }
        }

        public void Clear()
        {
            TextBoxes.Clear();
        }

        public PcfTextBox AddTextBox(string text, float worldPosX, float worldPosY, ContentAlignment worldPosAlignment,
                                            string fontName, float fontSizeMM, bool fontBold, float textAngle = 0f)
        {
            PcfTextBox item = new PcfTextBox(text, worldPosX, worldPosY, worldPosAlignment, 
                                                     fontName, fontSizeMM, fontBold, textAngle);
            TextBoxes.Add(item);
            return item;
        }

        /// <summary>
        /// Matches use the link's IsEqualData. Matching boxes are collected first and removed in a
        /// second loop, because standard .NET collections throw when modified while a foreach is
        /// enumerating them. Unlinked boxes are never removed.
        /// </summary>
        public void DeleteLinkedTextBoxes(PcfObjectLink objectLinkToDelete)
        {
            List<PcfTextBox> lstItemsToDelete = new List<PcfTextBox>();

            foreach(PcfTextBox item in TextBoxes)
            {
                if(item.IsObjectLink && item.ObjectLink.IsEqualData(objectLinkToDelete))
                {
                    lstItemsToDelete.Add(item);
                }
            }
            foreach(PcfTextBox item in lstItemsToDelete)
            {
                TextBoxes.Remove(item);
            }
        }

        /// <summary>
        /// Removes every box with IsObjectLink set, using the same collect-then-remove pattern.
        /// Free-standing boxes are kept.
        /// </summary>
        public void DeleteAllLinkedTextBoxes()
        {
            List<PcfTextBox> lstItemsToDelete = new List<PcfTextBox>();

            foreach (PcfTextBox item in TextBoxes)
            {
                if (item.IsObjectLink)
                {
                    lstItemsToDelete.Add(item);
                }
            }
            foreach (PcfTextBox item in lstItemsToDelete)
            {
                TextBoxes.Remove(item);
            }
        }

        public void SetAllTextBoxPositions(PcfPumpPerformanceChart ppc)
        {
            foreach (PcfTextBox textBox in TextBoxes)
            {
                SetTextBoxPosition(ppc, textBox);
            }
        }

        /// <summary>
        /// Returns true when the box has been placed, or needs no placing because it is unlinked or
        /// linked to the Ppc. Returns false when the linked object is not found, has no CrdArea, or
        /// yields no anchor point, or when the link type has no case here. In those cases WorldPosX
        /// and WorldPosY are left unchanged.
        /// </summary>
        public bool SetTextBoxPosition(PcfPumpPerformanceChart ppc, PcfTextBox textBox)
        {
            if ((textBox.ObjectLink == null) || (textBox.ObjectLink.LinkType == PcfObjectLinkType.Ppc))
            {
                return true;
            }
            else if (textBox.ObjectLink.LinkType == PcfObjectLinkType.PumpCurve)
            {
                PcfPumpCurve pumpCurve = ppc.PumpCharacteristic.FindPumpCurve_ByObjectLink(textBox.ObjectLink);
                if ((pumpCurve != null) && (pumpCurve.CrdArea != null))
                {
                    // The anchor position saved on the link chooses which point of the curve the
                    // box follows.
                    XYValue anchorPointInBaseUnit = pumpCurve.GetAnchorPointInBaseUnit(textBox.ObjectLink.ObjectAnchorPos);
                    if (anchorPointInBaseUnit != null)
                    {
                        // Example: the anchor's base-unit X converts to world 40 and OffsetPosX is
                        // 5, so WorldPosX becomes 45. Y is computed the same way on the Y axis.
                        textBox.WorldPosX = pumpCurve.CrdArea.XAx.BaseUnitToWorld(anchorPointInBaseUnit.X) + textBox.OffsetPosX;
                        textBox.WorldPosY = pumpCurve.CrdArea.YAx.BaseUnitToWorld(anchorPointInBaseUnit.Y) + textBox.OffsetPosY;
                        return true;
                    }
                }
                return false;
            }
            else if (textBox.ObjectLink.LinkType == PcfObjectLinkType.PumpCurveSpecificPoint)
            {
                PcfPumpSpecificPoint pumpCurveSpecificPoint = ppc.PumpCharacteristic.FindPumpCurveSpecificPoint_ByObjectLink(textBox.ObjectLink);
                if ((pumpCurveSpecificPoint != null) && (pumpCurveSpecificPoint.CrdArea != null))
                {
                    // Specific points have no anchor choice; the box follows the point's own X and
                    // Y plus the offset.
                    textBox.WorldPosX = pumpCurveSpecificPoint.CrdArea.XAx.BaseUnitToWorld(pumpCurveSpecificPoint.X) + textBox.OffsetPosX;
                    textBox.WorldPosY = pumpCurveSpecificPoint.CrdArea.YAx.BaseUnitToWorld(pumpCurveSpecificPoint.Y) + textBox.OffsetPosY;
                    return true;
                }
                return false;
            }
            else if (textBox.ObjectLink.LinkType == PcfObjectLinkType.CharSpecificPoint)
            {
                PcfPumpSpecificPoint point = ppc.PumpCharacteristic.FindCharSpecificPoint_ByObjectLink(textBox.ObjectLink);
                if ((point != null) && (point.CrdArea != null))
                {
                    textBox.WorldPosX = point.CrdArea.XAx.BaseUnitToWorld(point.X) + textBox.OffsetPosX;
                    textBox.WorldPosY = point.CrdArea.YAx.BaseUnitToWorld(point.Y) + textBox.OffsetPosY;
                    return true;
                }
                return false;
            }
            else if (textBox.ObjectLink.LinkType == PcfObjectLinkType.OpRange)
            {
                PcfOpRange opRange = ppc.PumpCharacteristic.FindOpRange_ByObjectLink(textBox.ObjectLink);
                if ((opRange != null) && (opRange.CrdArea != null))
                {
                    // Op ranges use a stored anchor position, the same way pump curves do.
                    XYValue anchorPointInBaseUnit = opRange.GetAnchorPointInBaseUnit(textBox.ObjectLink.ObjectAnchorPos);
                    if (anchorPointInBaseUnit != null)
                    {
                        textBox.WorldPosX = opRange.CrdArea.XAx.BaseUnitToWorld(anchorPointInBaseUnit.X) + textBox.OffsetPosX;
                        textBox.WorldPosY = opRange.CrdArea.YAx.BaseUnitToWorld(anchorPointInBaseUnit.Y) + textBox.OffsetPosY;
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Inverse of SetTextBoxPosition: offset = box world position − anchor world position.
        /// Example: the box is at world X 45 and the anchor converts to 40, so OffsetPosX becomes
        /// 5, which SetTextBoxPosition adds back. If the linked object or anchor cannot be
        /// resolved, the link and offsets are left untouched.
        /// </summary>
        public void InitTextBoxOffsetToLinkedObject(PcfPumpPerformanceChart ppc, PcfTextBox textBox)
        {
            if ((textBox.ObjectLink == null) || (textBox.ObjectLink.LinkType == PcfObjectLinkType.Ppc))
            {
                // Unlinked and Ppc-linked boxes are placed by WorldPosX and WorldPosY alone, so
                // the offset is zeroed.
                textBox.OffsetPosX = 0;
                textBox.OffsetPosY = 0;
                return;
            }
            else if (textBox.ObjectLink.LinkType == PcfObjectLinkType.PumpCurve)
            {
                PcfPumpCurve pumpCurve = ppc.PumpCharacteristic.FindPumpCurve_ByObjectLink(textBox.ObjectLink);
                if ((pumpCurve != null) && (pumpCurve.CrdArea != null))
                {
                    // The anchor is picked from the box's current world position. If None is
                    // returned, neither the link's anchor nor the offsets change.
                    PcfAnchorPosition anchorPosition =
                        pumpCurve.GetAnchorPosition(textBox.WorldPosX, textBox.WorldPosY);
                    if (anchorPosition != PcfAnchorPosition.None)
                    {
                        XYValue anchorPointInBaseUnit = pumpCurve.GetAnchorPointInBaseUnit(anchorPosition);
                        if (anchorPointInBaseUnit != null)
                        {
                            // The anchor is stored on the link before the offset is computed from
                            // it, so SetTextBoxPosition later reads back the same anchor the
                            // offset was measured from.
                            textBox.ObjectLink.ObjectAnchorPos = anchorPosition;
                            textBox.OffsetPosX = textBox.WorldPosX - pumpCurve.CrdArea.XAx.BaseUnitToWorld(anchorPointInBaseUnit.X);
                            textBox.OffsetPosY = textBox.WorldPosY - pumpCurve.CrdArea.YAx.BaseUnitToWorld(anchorPointInBaseUnit.Y);
                        }
                    }
                }
            }
            else if (textBox.ObjectLink.LinkType == PcfObjectLinkType.PumpCurveSpecificPoint)
            {
                PcfPumpSpecificPoint pumpCurveSpecificPoint = ppc.PumpCharacteristic.FindPumpCurveSpecificPoint_ByObjectLink(textBox.ObjectLink);
                if ((pumpCurveSpecificPoint != null) && (pumpCurveSpecificPoint.CrdArea != null))
                {
                    // Points are tracked by their own coordinates, so any previously stored anchor
                    // position is cleared to None.
                    textBox.ObjectLink.ObjectAnchorPos = PcfAnchorPosition.None;
                    textBox.OffsetPosX = textBox.WorldPosX - pumpCurveSpecificPoint.CrdArea.XAx.BaseUnitToWorld(pumpCurveSpecificPoint.X);
                    textBox.OffsetPosY = textBox.WorldPosY - pumpCurveSpecificPoint.CrdArea.YAx.BaseUnitToWorld(pumpCurveSpecificPoint.Y);
                }
            }
            else if (textBox.ObjectLink.LinkType == PcfObjectLinkType.CharSpecificPoint)
            {
                PcfPumpSpecificPoint pumpSpecificPoint = ppc.PumpCharacteristic.FindCharSpecificPoint_ByObjectLink(textBox.ObjectLink);
                if ((pumpSpecificPoint != null) && (pumpSpecificPoint.CrdArea != null))
                {
                    textBox.ObjectLink.ObjectAnchorPos = PcfAnchorPosition.None;
                    textBox.OffsetPosX = textBox.WorldPosX - pumpSpecificPoint.CrdArea.XAx.BaseUnitToWorld(pumpSpecificPoint.X);
                    textBox.OffsetPosY = textBox.WorldPosY - pumpSpecificPoint.CrdArea.YAx.BaseUnitToWorld(pumpSpecificPoint.Y);
                }
            }
            else if (textBox.ObjectLink.LinkType == PcfObjectLinkType.OpRange)
            {
                PcfOpRange opRange = ppc.PumpCharacteristic.FindOpRange_ByObjectLink(textBox.ObjectLink);
                if ((opRange != null) && (opRange.CrdArea != null))
                {
                    // Same anchor selection as for pump curves, applied to the op range.
                    PcfAnchorPosition anchorPosition = opRange.GetAnchorPosition(textBox.WorldPosX, textBox.WorldPosY);
                    if (anchorPosition != PcfAnchorPosition.None)
                    {
                        XYValue anchorPointInBaseUnit = opRange.GetAnchorPointInBaseUnit(anchorPosition);
                        if (anchorPointInBaseUnit != null)
                        {
                            textBox.ObjectLink.ObjectAnchorPos = anchorPosition;
                            textBox.OffsetPosX = (textBox.WorldPosX - opRange.CrdArea.XAx.BaseUnitToWorld(anchorPointInBaseUnit.X));
                            textBox.OffsetPosY = (textBox.WorldPosY - opRange.CrdArea.YAx.BaseUnitToWorld(anchorPointInBaseUnit.Y));
                        }
                    }
                }
            }
        }

        public override string ObjectName
        {
            get { return "TextBoxes"; }
        }

        /// <summary>
        /// Checks this set's own key first, then asks each text box in order and returns the first
        /// match. Returns null when nothing matches, including when there are no boxes.
        /// </summary>
        public override ITreeObject FindTreeObject(string objectKey)
        {
            if (string.Compare(this.Key, objectKey) == 0)
            {
                return this;
            }
            ITreeObject foundTreeObject = null;
            //search for node in TextBoxes
            foreach (PcfTextBox textBox in TextBoxes)
            {
                foundTreeObject = textBox.FindTreeObject(objectKey);
                if (foundTreeObject != null)
                {
                    return foundTreeObject;
                }
            }
            return foundTreeObject;
        }

        /// <summary>
        /// The set node carries no object identity. Each child node is named by the box's
        /// ObjectName, and the flag is passed through to the boxes unchanged.
        /// </summary>
        public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems_Dummy)
        {
            PcfDataTreeNode dataTreeNode = new PcfDataTreeNode(treeNodeName);
            dataTreeNode.ObjectKey = this.Key;
            dataTreeNode.ObjectCategory = this.ObjectCategory;
            dataTreeNode.ObjectIdentity = null;
            foreach (PcfTextBox textBox in this.TextBoxes)
            { 
                PcfDataTreeNode childTextBoxTreeNode = textBox.CreateDataTreeNode(textBox.ObjectName, includeDataItems_Dummy);
                dataTreeNode.DataTreeNodes.Add(childTextBoxTreeNode);
            }
            return dataTreeNode;
        }

        /// <summary>
        /// Copies by serializing this set to an XML string and loading that string into a new set,
        /// instead of copying references to the boxes.
        /// </summary>
        public PcfTextBoxSet CloneObjectGraph()
        {
            string xml = XmlLib.ToSerializedXmlString(this, "TextBoxSet", "UTF-16", "0");
            PcfTextBoxSet clonedObject = new PcfTextBoxSet();
            XmlLib.FromSerializedXmlString(clonedObject, xml);
            return clonedObject;
        }

        #region IXmlIO Interface Implementation

        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                // The names "TextBoxes" and "TextBox" must match those read in FromXml, or saved
                // boxes will not be found on load.
                this.TextBoxes.ToXml(XmlLib.AddChildElement(xElement, "TextBoxes"), "TextBox");
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }

        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
            {
                // A null element leaves the set unchanged. The text box collection is only
                // replaced when an element is given.
                return;
            }
            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                this.TextBoxes.FromXml(XmlLib.GetChildElement(xElement, "TextBoxes"), "TextBox");
            }
            catch (PcfPumpException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }

        #endregion
    }
}
