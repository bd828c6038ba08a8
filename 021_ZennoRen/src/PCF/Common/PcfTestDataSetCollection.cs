/*
 * Holds the test data sets that belong to one PUMPTEST evaluation and keeps each set's
 * ParentTestEvaluation in step: Add and Insert assign it, and Remove and RemoveAt clear it. Sets
 * are found and deleted by curve set GUID using case-sensitive string.Compare. ToXml writes the
 * collection's persisted members and one child per set under a caller-chosen tag. FromXml clears
 * the list and rebuilds it from those children, and both report failures as PcfPumpException.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZennoRen.NLib.Common;


namespace ZennoRen.PCF.Common
{
    //============================================================================================================================================
    internal class PcfTestDataSetCollection : PcfBaseCollection<PcfTestDataSet>, IXmlIOCollection
    //============================================================================================================================================
    {
        /// <summary>
        /// Set once in the constructor and may be null, in which case added sets get a null parent.
        /// </summary>
        private PcfTestEvaluationPUMPTEST m_ParentTestEvaluation;

        public PcfTestDataSetCollection(PcfTestEvaluationPUMPTEST parentTestEvaluation)
        {
            this.m_ParentTestEvaluation = parentTestEvaluation;
        }

        public PcfTestEvaluationPUMPTEST ParentTestEvaluation
        {
            get { return m_ParentTestEvaluation; }
        }

        public PcfTestDataSet Add(PcfTestDataSet testDataSet)
        {
            testDataSet.ParentTestEvaluation = this.m_ParentTestEvaluation;
            base.Add(testDataSet);
            return testDataSet;
        }

        /// <summary>
        /// Assigns the parent in the same way as Add. The base Insert handles the index range.
        /// </summary>
        public PcfTestDataSet Insert(int index, PcfTestDataSet testDataSet)
        {
            testDataSet.ParentTestEvaluation = this.m_ParentTestEvaluation;
            base.Insert(index, testDataSet);
            return testDataSet;
        }

        public bool Remove(PcfTestDataSet testDataSet)
        {
            if (base.Remove(testDataSet))
            {
                testDataSet.ClearParent();
                return true;
            }
            else
                return false;
        }

        public void RemoveAt(int index)
        {
            // An out-of-range index is ignored silently. The parent is cleared while this[index]
            // still refers to the set.
            if (index >= 0 && index < this.Count)
            {
                this[index].ClearParent();
                base.RemoveAt(index);
            }
        }

        /// <summary>
        /// Removes only the first set with a matching GUID and returns at once, so the foreach
        /// never continues over the changed list. With two sets sharing a GUID, one call removes
        /// one of them.
        /// </summary>
        public bool Delete_ByCurveSetGuid(string curveSetGuid)
        {
            foreach (PcfTestDataSet testDataSet in this)
            {
                // string.Compare is case-sensitive here, and two nulls compare equal, so a null
                // argument matches a set whose CurveSetGuid is null.
                if (string.Compare(testDataSet.CurveSetGuid, curveSetGuid) == 0)
                {
                    this.Remove(testDataSet);
                    return true;
                }
            }
            return false;
        }

        public PcfTestDataSet Find_ByCurveSetGuid(string curveSetGuid)
        {
            foreach (PcfTestDataSet testDataSet in this)
            {
                if (string.Compare(testDataSet.CurveSetGuid, curveSetGuid) == 0)
                    return testDataSet;
            }
            return null;
        }


        public override string ObjectName
        {
            get { return "PUMPTEST TestDataSets"; }
        }

        public void ToXml(XmlElement xElement, string childElementName)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);

                foreach (PcfTestDataSet item in this)
                {
                    item.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (PcfPumpException) { throw; }
            catch (Exception e) { throw new PcfPumpException(e); }
        }

        public void FromXml(XmlElement xElement, string childElementName)
        {
            try
            {
                // Clearing comes before the null check, so a null element leaves the collection
                // empty.
                this.Clear();
                if (xElement == null) return;
                XmlLib.InitObjectFromXmlElement(this, xElement);

                XmlNodeList childElements = xElement.SelectNodes(String.Format("./{0}", childElementName));
                foreach (XmlElement childElement in childElements)
                {
                    // Each set is built with PcfTestType.None and filled from its element. Adding
                    // it through Add then sets its parent evaluation.
                    PcfTestDataSet obj = new PcfTestDataSet(PcfTestType.None);
                    obj.FromXml(childElement);
                    this.Add(obj);
                }
            }
            catch (PcfPumpException) { throw; }
            catch (Exception e) { throw new PcfPumpException(e); }
        }
    }
}
