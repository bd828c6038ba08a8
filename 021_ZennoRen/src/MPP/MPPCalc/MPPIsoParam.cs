using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;
using System.Xml;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// Container for Pump Op.Point Parameters
    /// </summary>
    internal sealed class MPPIsoParam : PcfBase,
                                        ZennoRen.NLib.Common.IXmlIO
    {
        #region member variables

        /// <summary>
        /// IsoParamType has no Persist attribute, so the XML round trip does not restore it.
        /// </summary>
        private MPPIsoParamType m_IsoParamType;         // parameter type
        private double m_IsoValue;                      // iso parameter value
        private DashStyle m_DashStyle;                  // DashStyle.Solid, .Dash, etc.
        private float m_PenWidth;                       // in mm
        private bool m_Visible = true;                  // indicates if shown in diagram
        private Color m_Color = Color.Black;            // color of line, text and symbol

        /// <summary>
        /// IsVirtual is not persisted, so a reloaded parameter always counts as user-defined.
        /// </summary>
        private bool m_IsVirtual;                       // means allocated by MPP program (not user)

        #endregion

        #region contructor, get/set

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isoValue">parameter value</param>
        public MPPIsoParam(double isoValue)
        {
            IsoValue = isoValue;
        }

        /// <summary>
        /// Type of pump operation parameters – Speed, InletPress, GLR, QTQTRMin, QTQTRMax, etc.
        /// </summary>
        public MPPIsoParamType IsoParamType
        {
            get { return m_IsoParamType; }
            set { m_IsoParamType = value; }
        }

        /// <summary>
        /// Parameter value.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public double IsoValue
        {
            get { return m_IsoValue; }
            set { m_IsoValue = value; }
        }

        /// <summary>
        /// True if shown in diagram
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        /// <summary>
        /// Color of curve outline, label text and symbol
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// DashStyle.Solid, .Dash, etc.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public DashStyle DashStyle
        {
            get { return m_DashStyle; }
            set { m_DashStyle = value; }
        }

        /// <summary>
        /// Width of line
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public float PenWidth
        {
            get { return m_PenWidth; }
            set { m_PenWidth = value; }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Create shallow clone
        /// </summary>
        public MPPIsoParam CloneShallow()
        {
            // Shallow copy is enough here; the members are value types, Color, and the base class
            // data.
            return (MPPIsoParam)MemberwiseClone();
        }

        /// <summary>
        /// Is virtual, derived automatically by MPP e.g., for re-calculation of liquid flow + GLR from pressure rise + power.
        /// (no iso parameter by user and textbox should have thin, grey letters).
        /// </summary>
        public bool IsVirtual
        {
            get { return m_IsVirtual; }
            set { m_IsVirtual = value; }
        }

        /// <summary>
        /// create user label text of curve with units
        /// </summary>
        public string MkText()
        {
            switch (IsoParamType)
            {
                case MPPIsoParamType.Speed:
                    // Units are fixed in the format strings and do not follow the configured unit
                    // settings.
                    return String.Format("Speed={0}", IsoValue.ToString("#0 rpm"));
                case MPPIsoParamType.InletPress:
                    return String.Format("InletPress={0}", IsoValue.ToString("#0.00 bar"));
                case MPPIsoParamType.GLR:
                    return String.Format("GLR={0}", IsoValue.ToString("#0.00"));
                case MPPIsoParamType.QTQTRMin:
                    return String.Format("QT/QTR Min={0}", IsoValue.ToString("#0.00"));
                case MPPIsoParamType.QTQTRMax:
                    return String.Format("QT/QTR Max={0}", IsoValue.ToString("#0.00"));
                default:
                    // Types with no label text show the enum name.
                    return IsoParamType.ToString();
            }
        }

        #endregion

        #region xml IO

        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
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

        public void FromXml(XmlElement xElement)
        {
            // A missing element leaves the current values unchanged instead of failing.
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

        #endregion
    }

    /// <summary>
    /// Helper Class to sort Iso Param List by IsoValue
    /// </summary>
    internal class SortIsoValueHelper : IComparer<MPPIsoParam>
    {
        bool m_sortAscending = true;

        public SortIsoValueHelper(bool sortAscending)
        {
            m_sortAscending = sortAscending;
        }

        // Compare the iso values of two objects.
        public int Compare(MPPIsoParam obj1, MPPIsoParam obj2)
        {
            // Equal values compare as 0 and the sort is not stable, so parameters with the same
            // value may change order.
            if (obj1.IsoValue == obj2.IsoValue)
            {
                return 0;
            }
            else
            {
                // user wants ascending sort
                if (m_sortAscending == true)
                {
                    // low to high sort
                    if (obj1.IsoValue < obj2.IsoValue)
                    {
                        return -1;
                    }
                    else
                    {
                        // Also reached when either value is NaN, because every comparison with NaN
                        // is false.
                        return 1;
                    }
                }
                else
                {
                    // high to low sort
                    if (obj1.IsoValue < obj2.IsoValue)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
        }
    }
}
