/*
 * Holds one power loss entry: the calculation type, a pump speed and the power loss at that speed.
 * The three properties carry the Persist attribute, and ToXml and FromXml pass the whole object to
 * XmlLib to write or read the element. Both methods let an MPPCalcException through unchanged and
 * wrap any other exception in a new MPPCalcException, so callers only have to catch that one type.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using ZennoRen.PCF.Common;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
    {
    ////////////////////////////////////////////////////////////////////////
    // Power loss calculation methods.

    // -------------------------------------
    // PowerLossItem
    // -------------------------------------

    internal class MPPPowerLossItem : PcfBase, ICollectionBaseTKey<string>, IXmlIO
        {
        //
        // ------------------
        // Constructor
        // ------------------
        //
        public MPPPowerLossItem(MPPPowerLossCalcType powerLossCalcType)
            {
            // The calculation type is the only value set at construction; PumpSpeed and PowerLoss
            // stay at 0.0 until they are assigned or read from XML.
            PowerLossCalcType = powerLossCalcType;
            }

        //
        // ------------------
        // Properties
        // ------------------
        //

        private MPPPowerLossCalcType m_PowerLossCalcType;
        /// <summary>
        /// Of the three persisted properties, only this one sets IsXmlAttribute; PumpSpeed and
        /// PowerLoss use the default Persist settings.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public MPPPowerLossCalcType PowerLossCalcType
            {
            get { return m_PowerLossCalcType;}
            set { m_PowerLossCalcType = value;}
            }

        private double m_PumpSpeed;
        [Persist]
        public double PumpSpeed
            {
            get { return m_PumpSpeed; }
            set { m_PumpSpeed = value; }
            }

        private double m_PowerLoss;
        [Persist]
        public double PowerLoss
            {
            get { return m_PowerLoss; }
            set { m_PowerLoss = value;}
            }

        //
        // ------------------
        // Methods
        // ------------------
        //

        public void ToXml(XmlElement xElement)
            {
            try
                {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                }
            catch (MPPCalcException)
                {
                // A plain rethrow keeps an existing MPPCalcException and its stack trace, so it is
                // not wrapped a second time.
                throw;
                }
            catch (Exception ex)
                {
                // Any other failure is wrapped, with the original exception passed in.
                throw new MPPCalcException(ex);
                }
            }

        public void FromXml(XmlElement xElement)
            {
            // A null element is ignored and all current values are kept; ToXml has no such guard.
            if (xElement == null)
                return;
            try
                {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                }
            catch (MPPCalcException)
                {
                throw;
                }
            catch (Exception ex)
                {
                throw new MPPCalcException(ex);
                }
            }
        }
    }
