/*
 * Holds the settings for a calculation over several design points: a calculation case that is
 * checked against the fixed MultipleDesignPoints mode, one design data set per point (design point
 * settings plus fluid properties), and the curve sets derived from them. CreateCalcConfigCurveSets
 * rebuilds the curve sets from the design data sets. After pump curve sets are loaded,
 * InitCalcConfigDesignPoint_ObjectIdentities links each design point to its curve set by Guid, and
 * the resulting identity name then appears in the tree node names. Validation messages and the
 * display tree both number the design points from 1. XML persistence writes the design data sets
 * and the curve sets under fixed child element names and reads them back in the same order.
 */
using System;
using System.Xml;
using System.Text;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfCalcConfigMultipleDesignPoints : PcfBase, IXmlIO
    {
        #region private member variables ..................................................................
        /// <summary>
        /// Written only through the SelectedCalculationCase setter, which checks the case against
        /// this class's mode first.
        /// </summary>
        private PcfCalculationCase m_SelectedCalculationCase;
        /// <summary>
        /// Both collections are created together with the object and have no setters, so FromXml
        /// and every caller work on the same instances.
        /// </summary>
        private PcfCalcConfigDesignDataSetCollection m_DesignDataSets = new PcfCalcConfigDesignDataSetCollection();
        private PcfCalcConfigCurveSetCollection      m_CalcConfigCurveSets  = new PcfCalcConfigCurveSetCollection();
        #endregion private member variables ..................................................................

        #region constructors ....................................................................
        public PcfCalcConfigMultipleDesignPoints()
        {
        }
        #endregion constructors ...................................................................

        #region public methods ............................................................................
        /// <summary>
        /// gets the calculation mode
        /// </summary>
        public PcfCalculationMode CalculationMode
        {
            get { return PcfCalculationMode.MultipleDesignPoints; }
        }

        [Persist(IsXmlAttribute=true)]
        public PcfCalculationCase SelectedCalculationCase
        {
            get { return this.m_SelectedCalculationCase; }
            set
            {
                // The value is stored only after VerifyCalculationCase returns for the
                // MultipleDesignPoints mode, so an exception thrown there keeps the previous case.
                PcfCalcConfig.VerifyCalculationCase(value, this.CalculationMode);
                this.m_SelectedCalculationCase = value;
            }
        }

        [PcfDataTreeNode]
        public PcfCalcConfigDesignDataSetCollection DesignDataSets
        {
            get { return this.m_DesignDataSets; }
        }
        public PcfCalcConfigCurveSetCollection CalcConfigCurveSets
        {
            get { return this.m_CalcConfigCurveSets; }
        }

        /// <summary>
        /// creates curve sets according to design points
        /// </summary>
        public void CreateCalcConfigCurveSets()
        {
            // The existing DesignPoint curve set is looked up before Clear so that its D2FullBU
            // and TrimD2FullPercent can be copied into the rebuilt sets. After Clear it would no
            // longer be found.
            PcfCalcConfigCurveSet loadedCurveSet = this.CalcConfigCurveSets.Find(PcfCalcConfigCurveSetType.DesignPoint);
            this.CalcConfigCurveSets.Clear();

            PcfCalcConfigCurveSet newCurveSet;
            // Adds one DesignPoint curve set per design data set. For example, three design data
            // sets give three new sets, each with the D2FullBU and TrimD2FullPercent of the one
            // set found before. With no design data sets the collection stays empty and the case
            // is never checked.
            foreach (PcfCalcConfigDesignDataSet designData in this.DesignDataSets)
            {
                if (this.SelectedCalculationCase == PcfCalculationCase.MultipleDesign_FixDFullDTrim_CalcMultipleSpeeds)
                {
                    newCurveSet = new PcfCalcConfigCurveSet(PcfCalcConfigCurveSetType.DesignPoint);
                    this.CalcConfigCurveSets.Add(newCurveSet);

                    if (loadedCurveSet != null)
                    {
                        newCurveSet.D2FullBU          = loadedCurveSet.D2FullBU;
                        newCurveSet.TrimD2FullPercent = loadedCurveSet.TrimD2FullPercent;
                    }
                }
                else
                {
                    // Any other case throws on the first design data set, which happens after the
                    // curve sets were cleared, so they are left empty.
                    throw new PcfSystemException(ReflectionLib.GetMethodFullName(1, "CalculationCase = {0} for MultipleDesignPoints calculations not supported.", this.SelectedCalculationCase));
                }
            }
        }

        /// <summary>
        /// initilizes the calc config curve set object identities corresponding to loaded curve sets
        /// </summary>
        /// <param name="charCurveSets"></param>
        public void InitCalcConfigDesignPoint_ObjectIdentities(PcfPumpCurveSetCollection charCurveSets)
        {
            // Without design data sets there is nothing to link, so the loaded curve sets are not
            // scanned.
            if (this.DesignDataSets.Count == 0)
            {
                return;
            }

            foreach (PcfPumpCurveSet curveSet in charCurveSets)
            {
                // find target pump design of curve set, assigned by Guid
                PcfCalcConfigDesignDataSet designSet = this.DesignDataSets.Find_ByCurveSetGuid(curveSet.ObjectGuid);
                // Curve sets whose Guid matches no design data set are skipped. A match copies the
                // curve set's identity and name into that design point, and CreateDataTreeNode
                // later uses that name in the node label.
                if (designSet != null)
                {
                    designSet.CalcConfigDesignPoint.SetObjectIdentity(curveSet.GetObjectIdentity(), curveSet.ObjectName);
                }
            }
        }
        public bool CheckData(ref string dataInfo)
        {
            StringBuilder sb = new StringBuilder(80);

            // An empty list yields a single message and a false result. Otherwise both checks
            // below run for each design point, and each can add its own block of messages.
            if (this.DesignDataSets.Count == 0.0)
            {
                sb.AppendFormat("No Design Points defined<NL>");
            }
            else
            {
                for (int i = 0; i < this.DesignDataSets.Count; i++)
                {
                    string info = "";
                    PcfCalcConfigDesignPoint calcConfigDesignPoint = this.DesignDataSets[i].CalcConfigDesignPoint;
                    if (!calcConfigDesignPoint.CheckData(ref info))
                    {
                        // Design points are numbered from 1, so index 0 is reported as "Design
                        // Point 1". The "<NL>" marker is appended as literal text.
                        sb.AppendFormat("Check settings of Design Point {0}:<NL>", i + 1);
                        sb.AppendFormat("{0}<NL>", info);
                    }

                    PcfFluidProperties fluidProperties = this.DesignDataSets[i].FluidProperties;
                    if (!fluidProperties.CheckData(ref info))
                    {
                        sb.AppendFormat("Check settings of Design Point {0} Fluid Properties:<NL>", i + 1);
                        sb.AppendFormat("{0}<NL>", info);
                    }
                }
            }

            dataInfo = sb.ToString();
            // True only when no check appended anything.
            return (dataInfo.Length == 0);
        }

        public override string ObjectName
        {
            get
            {
                return "Multiple Design Points Calculation Settings";
            }
        }

        public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
        {
            PcfDataTreeNode dataTreeNode = new PcfDataTreeNode(treeNodeName);
            dataTreeNode.ObjectKey         = this.Key;
            dataTreeNode.ObjectCategory    = this.ObjectCategory;
            dataTreeNode.ObjectIdentity    = this.GetObjectIdentity();

            for (int i = 0; i < this.DesignDataSets.Count; i++)
            {
                // For example, the second design point with the identity name X gets "Design Point
                // 2 => X", and without an identity name it gets just "Design Point 2".
                string nodeName                    = DesignDataSets[i].CalcConfigDesignPoint.ObjectIdentityObjectName.Length > 0 ? 
                                                     string.Format("Design Point {0} => {1}", i + 1, DesignDataSets[i].CalcConfigDesignPoint.ObjectIdentityObjectName) : 
                                                     string.Format("Design Point {0}", i + 1);
                PcfDataTreeNode designPointTreeNode= DesignDataSets[i].CalcConfigDesignPoint.CreateDataTreeNode(nodeName, includeDataItems);

                // This node is built only to get its data items, so its name is never shown. Its
                // items are regrouped to CC_DesignPoint and moved under the design point node, and
                // the node itself is then dropped.
                PcfDataTreeNode fluidPropertiesTreeNode = DesignDataSets[i].FluidProperties.CreateDataTreeNode("dummy", includeDataItems);
                foreach (PcfDataItem dataItem in fluidPropertiesTreeNode.DataItems)
                {
                    dataItem.DataItemGroup = PcfDataItemGroup.CC_DesignPoint;
                    designPointTreeNode.DataItems.Add(dataItem);
                }

                dataTreeNode.DataTreeNodes.Add(designPointTreeNode);
            }
            return dataTreeNode;
        }

        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                // Design data sets are written before curve sets. FromXml reads the same element
                // and item names, so the two methods must change together.
                this.DesignDataSets.ToXml(XmlLib.AddChildElement(xElement, "DesignDataSets"), "DesignDataSet");
                this.CalcConfigCurveSets.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigCurveSets"), "CalcConfigCurveSet");
            }
            catch (PcfSystemException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfSystemException(ex);
            }
        }

        public void FromXml(XmlElement xElement)
        {
            // A null element returns before the try block and leaves all current settings
            // unchanged.
            if (xElement == null)
            {
                return;
            }

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                this.DesignDataSets.FromXml(XmlLib.GetChildElement(xElement, "DesignDataSets"), "DesignDataSet");
                this.CalcConfigCurveSets.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigCurveSets"), "CalcConfigCurveSet");
            }
            catch (PcfSystemException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfSystemException(ex);
            }
        }
        #endregion public methods ............................................................................
    }
}
