/*
 * Describes one series of pump stages: a sequence number, a stage count starting at 1, D2Executed
 * and a hydraulic data name. All four are persisted as XML attributes through XmlLib, and errors
 * other than PcfPumpException are wrapped in one. SortPumpStageSerieHelper is a comparer that
 * orders series by SerieSequenceNo, ascending or descending depending on its constructor argument.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal sealed class PcfPumpStageSerie : PcfBase, IXmlIO
    {
        private int m_SerieSequenceNo = 0;
        /// <summary>
        /// A newly created series has one stage until NumberOfStages is set or loaded from XML.
        /// </summary>
        private int m_NumberOfStages = 1;

        private double m_D2Executed = 0.0;
        private string m_HydraulicDataName = "";

        public PcfPumpStageSerie()
        {
        }

        [Persist(IsXmlAttribute = true)]
        public int SerieSequenceNo
        {
            get { return m_SerieSequenceNo; }
            set { m_SerieSequenceNo = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public int NumberOfStages
        {
            get { return m_NumberOfStages; }
            set { m_NumberOfStages = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public double D2Executed
        {
            get { return m_D2Executed; }
            set { m_D2Executed = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public string HydraulicDataName
        {
            get { return m_HydraulicDataName; }
            set { m_HydraulicDataName = value; }
        }

        #region IXmlIO Interface Implementation

        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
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

        public void FromXml(XmlElement xElement)
        {
            // A null element leaves all four properties at their current values.
            if (xElement == null)
            {
                return;
            }
            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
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

        #endregion
    }

    internal class SortPumpStageSerieHelper : IComparer<PcfPumpStageSerie>
    {
        private Boolean m_sortAscending = true;

        public SortPumpStageSerieHelper(bool sortAscending)
        {
            m_sortAscending = sortAscending;
        }

        /// <summary>
        /// Equal sequence numbers give 0 in both directions. With numbers 2 and 5, ascending
        /// returns -1 (2 first) and descending returns 1 (5 first). Only SerieSequenceNo is
        /// consulted.
        /// </summary>
        public int Compare(PcfPumpStageSerie obj1, PcfPumpStageSerie obj2)
        {
            if (obj1.SerieSequenceNo == obj2.SerieSequenceNo) return 0;
            if (m_sortAscending)
            {
                if (obj1.SerieSequenceNo < obj2.SerieSequenceNo) return -1;
                return 1;
            }
            else
            {
                if (obj1.SerieSequenceNo < obj2.SerieSequenceNo) return 1;
                return -1;
            }
        }
    }
}
