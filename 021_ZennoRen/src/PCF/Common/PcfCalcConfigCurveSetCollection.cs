/*
 * Stores the calc-config curve sets used in a pump performance calculation and finds, checks and
 * deletes them by their curve-set type. Sort picks its sort key from the calculation case. ToXml
 * writes the collection's own persisted members and then one child element per item. FromXml
 * clears the collection and reads that same layout back. CloneObjectGraph runs both steps through
 * a UTF-16 string into a fresh collection, so the clone holds newly built items rather than the
 * source's objects. Errors in either direction reach the caller as PcfPumpException.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    //==================================================================================================================
    /// <summary>
    /// Used for Pump Performance Calculation (PPC)
    /// </summary>
    internal class PcfCalcConfigCurveSetCollection : PcfBaseCollection<PcfCalcConfigCurveSet>, IXmlIOCollection
    {
        //--------------------
        // Constructors
        //
        //
        // Default
        //
        public PcfCalcConfigCurveSetCollection()
        {
        }


        //--------------------
        // Public Methods
        //
        //
        // Sort()
        //
        public void Sort(PcfCalculationCase calculationCase)
        {
            // A collection with zero or one item is already in order, so the early return skips
            // the key lookup and the base sort.
            if (Count <= 1)
            {
                return;
            }

            // Each case sorts on one property, passed by name to the base Sort with ascending set
            // to false. Diameters 210, 250 and 230, for example, come out as 250, 230, 210.
            switch (calculationCase)
            {
                // Both design cases vary the trimmed diameter, so they share the D2ExecBU key.
                case PcfCalculationCase.Design_FixDFullSpeed_CalcDTrim:
                case PcfCalculationCase.Design_FixDFullDTrim_CalcSpeed:

                    Sort(LinqLib.GetName<PcfCalcConfigCurveSet>(p => p.D2ExecBU), false);

                    break;

                case PcfCalculationCase.Conv_nSpeed_1D2Full_1D2Trim:

                    Sort(LinqLib.GetName<PcfCalcConfigCurveSet>(p => p.PumpSpeed), false);

                    break;

                case PcfCalculationCase.Conv_1Speed_nD2Full:

                    Sort(LinqLib.GetName<PcfCalcConfigCurveSet>(p => p.D2FullBU), false);

                    break;

                case PcfCalculationCase.Conv_1Speed_1D2Full_nD2Trim:

                    Sort(LinqLib.GetName<PcfCalcConfigCurveSet>(p => p.D2ExecBU), false);

                    break;

                // Any other case, including values added to the enum later, leaves the order as it
                // is.
                default:
                    break;
            }
        }


        //
        // Find()
        //
        public PcfCalcConfigCurveSet Find(PcfCalcConfigCurveSetType calcConfigCurveSetType)
        {
            // Returns the first match in the current order, or null. Any later items of the same
            // type are not reached.
            foreach (PcfCalcConfigCurveSet pcfCalcConfigCurveSet in this)
            {
                if (pcfCalcConfigCurveSet.CalcConfigCurveSetType == calcConfigCurveSetType)
                {
                    return pcfCalcConfigCurveSet;
                }
            }

            return null;
        }

        //
        // Delete()
        //
        public void Delete(PcfCalcConfigCurveSetType calcConfigCurveSetType)
        {
            // Matches are gathered first and removed afterwards, because removing inside the
            // foreach would change the collection while it is being enumerated. Every item of the
            // given type is removed, not just the first.
            List<PcfCalcConfigCurveSet> deleteList = new List<PcfCalcConfigCurveSet>();
            foreach (PcfCalcConfigCurveSet pcfCalcConfigCurveSet in this)
            {
                if (pcfCalcConfigCurveSet.CalcConfigCurveSetType == calcConfigCurveSetType)
                {
                    deleteList.Add(pcfCalcConfigCurveSet);
                }
            }

            foreach (PcfCalcConfigCurveSet deleteElement in deleteList)
            {
                Remove(deleteElement);
            }
        }



        //
        // Exists()
        //
        public bool Exists(PcfCalcConfigCurveSetType calcConfigCurveSetType)
        {
            foreach (PcfCalcConfigCurveSet pcfCalcConfigCurveSet in this)
            {
                if (pcfCalcConfigCurveSet.CalcConfigCurveSetType == calcConfigCurveSetType)
                {
                    return true;
                }
            }

            return false;
        }

        //
        // CloneObjectGraph()
        //
        public PcfCalcConfigCurveSetCollection CloneObjectGraph()
        {
            // The root and child names and the encoding must match what
            // FromSerializedXmlCollectionString expects. The child name "CalcConfigCurveSet" is
            // repeated two lines below.
            string serializedXml = XmlLib.ToSerializedXmlCollectionString(this, "CalcConfigCurveSets", "CalcConfigCurveSet", "UTF-16", "0");

            PcfCalcConfigCurveSetCollection clonedCollection = new PcfCalcConfigCurveSetCollection();

            XmlLib.FromSerializedXmlCollectionString(clonedCollection, serializedXml, "CalcConfigCurveSet");

            return clonedCollection;
        }



        //--------------------
        // Implementation of IXmlIOCollection 
        //
        //
        // ToXml()
        //
        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (PcfCalcConfigCurveSet pcfCalcConfigCurveSet in this)
                {
                    pcfCalcConfigCurveSet.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (PcfPumpException)
            {
                // A PcfPumpException is rethrown unchanged so that it is not wrapped a second time
                // by the general handler.
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }

        //
        // FromXml()
        //
        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing happens before the null check, so a null element leaves the collection
                // empty instead of unchanged.
                Clear();

                if (xElement == null)
                {
                    return;
                }
                XmlLib.InitObjectFromXmlElement(this, xElement);
                foreach (XmlElement xmlElement in xElement.SelectNodes(string.Format("./{0}", childElementName)))
                {
                    // Each item starts with type None and is then filled from its own element. It
                    // is added only after its FromXml succeeds, so a failing element stops the
                    // loop without adding a half-read item.
                    PcfCalcConfigCurveSet pcfCalcConfigCurveSet = new PcfCalcConfigCurveSet(PcfCalcConfigCurveSetType.None);
                    pcfCalcConfigCurveSet.FromXml(xmlElement);

                    Add(pcfCalcConfigCurveSet);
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
    }
}
