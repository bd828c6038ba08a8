/*
 * Keyed collection of secondary operating points that also offers display settings applying to all
 * points at once. Each ...All property reads its value from the first point only and falls back to
 * a fixed default when the collection is empty. Setting one writes the value to every point
 * present. ToXml and FromXml store the collection's own values in the given element and each point
 * as a named child element.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
    //===========================================================================================
    /// <summary>
    /// Collection für MPPSecondaryOpPoint.
    /// </summary>
    internal class MPPSecondaryOpPointCollection : CollectionBaseT<string, MPPSecondaryOpPoint>, IXmlIOCollection
    {
        //-------------------------------------------------------------------------------------

        public MPPSecondaryOpPointCollection()
        {
        }

        //-------------------------------------------------------------------------------------

        public Color BorderColorAll
        {
            get
            {
                // If the points differ, only the first point's color is reported. An empty
                // collection reports black.
                if (this.Count > 0)
                {
                    return this.Items[0].Color;
                }
                else
                {
                    return Color.Black;
                }
            }

            set
            {
                // On an empty collection this does nothing, so the getter keeps returning its
                // default until points are added.
                foreach (MPPSecondaryOpPoint point in this)
                {
                    point.Color = value;
                }
            }
        }

        public Color FillColorAll
        {
            get
            {
                if (this.Count > 0)
                {
                    return this.Items[0].FillColor;
                }
                else
                {
                    // The empty-case defaults are light gray fill, pen width 0.3, solid dash, the
                    // CircleCrossFill symbol and size 8.
                    return Color.LightGray;
                }
            }

            set
            {
                // This applies only to the points present now. Points added later keep their own
                // fill color.
                foreach (MPPSecondaryOpPoint point in this)
                {
                    point.FillColor = value;
                }
            }

        }

        public float BorderPenWidthAll
        {
            get
            {
                if (this.Count > 0)
                {
                    return this.Items[0].PenWidth;
                }
                else
                {
                    return 0.3f;
                }
            }

            set
            {
                foreach (MPPSecondaryOpPoint point in this)
                {
                    point.PenWidth = value;
                }
            }
        }

        public DashStyle BorderDashStyleAll
        {
            get
            {
                if (this.Count > 0)
                {
                    return this.Items[0].DashStyle;
                }
                else
                {
                    return DashStyle.Solid;
                }
            }

            set
            {
                foreach (MPPSecondaryOpPoint point in this)
                {
                    point.DashStyle = value;
                }
            }
        }

        public SymbolShape SymbolShapeAll
        {
            get
            {
                if (this.Count > 0)
                {
                    return this.Items[0].SymbolShape;
                }
                else
                {
                    return SymbolShape.CircleCrossFill;
                }
            }

            set
            {
                foreach (MPPSecondaryOpPoint point in this)
                {
                    point.SymbolShape = value;
                }
            }
        }

        public float SymbolSizeAll
        {
            get
            {
                if (this.Count > 0)
                {
                    return this.Items[0].Size;
                }
                else
                {
                    return 8;
                }
            }

            set
            {
                foreach (MPPSecondaryOpPoint point in this)
                {
                    point.Size = value;
                }
            }
        }

        //-------------------------------------------------------------------------------------

        public void ToXml(System.Xml.XmlElement xElement, string childElementName)
        {
            try
            {
                // Collection-Properties kommen in das übergebene XmlElemet.

                XmlLib.WriteObjectToXmlElement(this, xElement);

                // Jedes Item kommt als eigenes XmlChild-Element.

                foreach (MPPSecondaryOpPoint item in this)
                {
                    // Child elements are written in the collection's current order.
                    item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (MPPCalcException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Any error other than MPPCalcException is wrapped, so both methods report
                // failures as MPPCalcException.
                throw new MPPCalcException(e);
            }
        }

        public void FromXml(System.Xml.XmlElement xElement, string childElementName)
        {
            try
            {
                // The collection is cleared first, so a null element leaves it empty.
                this.Clear();

                if (xElement == null)
                {
                    return;
                }

                // Collection-Properties aus dem übergebenen XmlElemet holen.

                XmlLib.InitObjectFromXmlElement(this, xElement);

                // Jedes Item kommt als eigenes XmlChild-Element.

                string childXPath = String.Format("./{0}", childElementName);

                // Only direct children named childElementName are read, and other children are
                // ignored.
                System.Xml.XmlNodeList node_list = xElement.SelectNodes(childXPath);

                foreach (System.Xml.XmlElement child in node_list)
                {
                    // Each point is created with its default values, which its FromXml then
                    // replaces with what the element holds.
                    MPPSecondaryOpPoint item = new MPPSecondaryOpPoint();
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
