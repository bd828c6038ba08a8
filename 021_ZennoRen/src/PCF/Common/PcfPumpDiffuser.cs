using System;
using System.Xml;
using System.Windows.Forms;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    // ***************************************************************************
    /// <summary>
    /// <see cref="PcfBase"/> class for pump diffusers and their properties.
    /// </summary>
    // ***************************************************************************
    internal class PcfPumpDiffuser : PcfBase, IXmlIO
    {
        //--------------------------------------------------------------------------
        // Constructor
        //--------------------------------------------------------------------------
        public PcfPumpDiffuser(UnitSign dimensionUnitSign)
        {
            // All lengths of this diffuser are interpreted in this unit. ChangeDimensions rescales
            // the values but never changes the sign.
            DimensionUnitSign = dimensionUnitSign;
        }
        //--------------------------------------------------------------------------
        private UnitSign m_DimensionUnitSign = UnitSign.None;
        private string m_DisplayTitle = "";     // if not defined: use objName
        private string m_Description = "";      // multiline comment
        private double m_D3 = 0.0;          // Diffuser tip diameter                [mm]
        private double m_Da = 0.0;          // Diffuser outlet diameter             [mm]
        private double m_A3 = 0.0;          // Diffuser inlet width                 [mm]
        private double m_B3 = 0.0;          // Diffuser outlet width                [mm]
        private int m_VaneNumber = 0;       // Diffuser vane number                 [-]
        private double m_VaneAngleInlet = 0.0;  // Diffuser vane inlet angle            [rad]
        private double m_HydraulicLength = 0.0;  // Diffuser hydraulic length               [mm]
        private PcfPumpDiffuserDesign m_DiffuserDesign;  // Diffuser design Vaned, Vanless , Volute 
        //--------------------------------------------------------------------------

        /// <summary>
        /// Unit Sign of all dimensions (D, b1, b2, etc) in <see cref="PcfPumpDiffuser"/> class.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public UnitSign DimensionUnitSign
        {
            get { return m_DimensionUnitSign; }
            set { m_DimensionUnitSign = value;  }
        }

        /// <summary>
        /// "Optional text to rename the diffuser 'Display Object Title'."
        /// </summary>
        [Persist]
        public string DisplayTitle
        {
            get
            {
                // An empty title falls back to ObjectName, so DisplayTitle is never empty and what
                // gets persisted is the effective title.
                if (m_DisplayTitle.Length != 0)
                    return m_DisplayTitle;
                else
                    return ObjectName;
            }
            set { m_DisplayTitle = value; }     // Gets/ sets the Object unique Name
        }


        /// <summary>
        /// "Enter any additional information here, e.g. The diffuser name, and/ or target application.".
        /// </summary>
        [Persist]
        public string Description
        {
            get { return m_Description; }               // Gets/ sets the description
            set { m_Description = value; }
        }

        /// <summary>Diffuser tip diameter</summary>
        [Persist]
        public double D3
        {
            get { return m_D3; }
            set { m_D3 = value; }
        }

        /// <summary>Diffuser outlet diameter</summary>
        [Persist]
        public double Da
        {
            get { return m_Da; }
            set { m_Da = value; }
        }

        /// <summary>Diffuser inlet width [mm]</summary>
        [Persist]
        public double A3
        {
            get { return m_A3; }
            set { m_A3 = value; }
        }

        /// <summary>Diffuser outlet width [mm]</summary>
        [Persist]
        public double B3
        {
            get { return m_B3; }
            set { m_B3 = value; }
        }

        /// <summary>Diffuser vane number</summary>
        [Persist]
        public int VaneNumber
        {
            get { return m_VaneNumber; }
            set { m_VaneNumber = value; }
        }

        /// <summary>Diffuser vane inlet angle</summary>
        [Persist]
        public double VaneAngleInlet
        {
            get { return m_VaneAngleInlet; }
            set { m_VaneAngleInlet = value; }
        }

        /// <summary>Hydraulic length of diffuser outlet</summary>
        [Persist]
        public double HydraulicLength
        {
            get { return m_HydraulicLength; }
            set { m_HydraulicLength = value; }
        }


        [Persist]
        public PcfPumpDiffuserDesign DiffuserDesign
        {
            get { return m_DiffuserDesign; }
            set { m_DiffuserDesign = value; }
        }

        //--------------------------------------------------------------------------
        public override string ObjectName
        {
            get 
            {
                // The name comes from the design enum, e.g. "Vaned Diffuser". Diffusers of the
                // same design therefore share the same ObjectName.
                return string.Format("{0} Diffuser", DiffuserDesign);
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Make a shallow clone
        /// </summary>
        /// <returns></returns>
        public PcfPumpDiffuser CloneShallow(double scaleFact)
        {
            // MemberwiseClone copies all fields, including the unit sign and the design.
            PcfPumpDiffuser obj = (PcfPumpDiffuser)MemberwiseClone();
            // A fresh Key is assigned so the clone does not share the source's identity.
            obj.Key = System.Guid.NewGuid().ToString();
            // Only the clone is scaled, which leaves the source unchanged. A factor of 1 gives a
            // copy of the same size.
            obj.ChangeDimensions(scaleFact);
            return obj;
        }
        //--------------------------------------------------------------------------
        public void ChangeDimensions(double factor)
        {
            // Only D3, Da, A3 and B3 are scaled. VaneNumber and VaneAngleInlet do not depend on
            // length. For example, a factor of 1.1 turns D3 = 200 into 220.
            D3 *= factor;
            Da *= factor;
            A3 *= factor;
            B3 *= factor;
        }
        //--------------------------------------------------------------------------
        public string MkInfoText(double D2Exec)
        {
            // The text has the form "ZLe=<vane number>; Hydr.No: <description>".
            return String.Format("ZLe={0}; Hydr.No: {1}", VaneNumber.ToString(),
                        Description);
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Exports the current object to Xml
        /// 
        /// When overriding this method in derived classes it is neccesary to overload <see cref="FromXml"/> as well
        /// </summary>
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // All members marked Persist are written, with DimensionUnitSign as an attribute.
                // FromXml reads them back from the same element.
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
        //--------------------------------------------------------------------------

        /// <summary>
        /// Imports/Initialise the current Object from an <see cref="XmlElement"/>
        /// 
        /// When overriding this method in derived classes it is neccesary to overload <see cref="ToXml"/> as well
        /// </summary>
        /// <param name="xElement"></param>
        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
                return;

            try
            {
                // Values absent from the element keep their current values.
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (PcfPumpException)
            {
                throw ;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }
    }

} // End of namespace
