using System;
using System.Xml;
using System.Text;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    // ***************************************************************************
    /// <summary>
    /// Summary description for PcfPumpCharacteristicGeneralInfo.
    /// A <see cref="PcfPumpCharacteristic"/> object contains one single GeneralInfo object.
    /// </summary>
    // ***************************************************************************
    internal class PcfPumpCharacteristicGeneralInfo : PcfBase, IXmlIO
    {
        //--------------------------------------------------------------------------
        // Constructor
        //--------------------------------------------------------------------------
        public PcfPumpCharacteristicGeneralInfo()
        {
        }
        //--------------------------------------------------------------------------
        private string m_DisplayTitle = "";     // if not defined: use objName
        private string m_PumpSize = "";
        private double m_NozzleSizeSuction = 0.0;
        private double m_NozzleSizeDischarge = 0.0;
        private PcfWearRingClearance m_WearRingClearance = PcfWearRingClearance.Standard;
        private double m_MaxSolidSize = 0.0;
        private double m_AliasNq = 0.0;
        private string m_FirstIssueDate = "";
        private string m_DrawingNo = "";
        private string m_FirstEditorName = "";
        private PcfPumpDesign m_PumpDesign = PcfPumpDesign.Radial;
        private PcfPumpStyle m_PumpStyle;
        private string m_Description = "";
        //--------------------------------------------------------------------------

        /// <summary>
        /// "Optional text to rename the pump 'Display Object Title'."
        /// </summary>
        [Persist(WriteEmptyValue = true)]
        public string DisplayTitle
        {
            // WriteEmptyValue makes an empty title persist too, so an empty title survives a save
            // and load rather than being skipped.
            get { return m_DisplayTitle; }
            set { m_DisplayTitle = value; }     // Gets/ sets the Object unique Name
        }


        /// <summary>
        /// "Size of the pump, used for chart titles"
        /// </summary>
        [Persist]
        public string PumpSize
        {
            get { return m_PumpSize; }
            set { m_PumpSize = value; }
        }


        /// <summary>
        /// Gets and sets the size of the suction nozzle
        /// 
        /// "Suction nozzle size as in drawing.
        /// <para>
        /// <b>This public property is persistant and will be saved to xml file when calling <see cref="ToXml"/>.</b>
        /// </para>
        /// </summary>
        [Persist]
        public double NozzleSizeSuction
        {
            get { return m_NozzleSizeSuction; }
            set { m_NozzleSizeSuction = value; }
        }

        /// <summary>
        /// Gets and sets the size of the discharge nozzle
        /// 
        /// "Discharge nozzle size as in drawing.
        /// <para>
        /// <b>This public property is persistant and will be saved to xml file when calling <see cref="ToXml"/>.</b>
        /// </para>
        /// </summary>
        [Persist]
        public double NozzleSizeDischarge
        {
            get { return m_NozzleSizeDischarge; }
            set { m_NozzleSizeDischarge = value; }
        }



        /// <summary>
        /// Gets and sets the size of the pump's <see cref="PcfWearRingClearance"/>
        /// 
        /// "From Pump Specification: Tiny/ Narrow/ Standard/ Spacious."
        /// <para>
        /// <b>This public property is persistant and will be saved to xml file when calling <see cref="ToXml"/>.</b>
        /// </para>
        /// </summary>
        [Persist]
        public PcfWearRingClearance WearRingClearance
        {
            get { return m_WearRingClearance; }
            set { m_WearRingClearance = value; }
        }


        /// <summary>
        /// "Maximum Solid Size [mm]".
        /// </summary>
        [Persist]
        public double MaxSolidSize
        {
            get { return m_MaxSolidSize; }
            set { m_MaxSolidSize = value; }
        }


        /// <summary>
        /// "Specific Speed, ns(m, m³/s) - US value, e.g. 25".
        /// </summary>
        [Persist]
        public double AliasNq
        {
            get { return m_AliasNq; }
            set { m_AliasNq = value; }
        }


        /// <summary>
        /// "First Issue Date which will be displayed in the GEP as created".
        /// </summary>
        [Persist]
        public string FirstIssueDate
        {
            get { return m_FirstIssueDate; }
            set { m_FirstIssueDate = value; }
        }


        /// <summary>
        /// "Drawing number in the footer of the GEP".
        /// </summary>
        [Persist]
        public string DrawingNo
        {
            get { return m_DrawingNo; }
            set { m_DrawingNo = value; }
        }


        /// <summary>
        /// "First Editor's name in the footer of the GEP".
        /// </summary>
        [Persist]
        public string FirstEditorName
        {
            get { return m_FirstEditorName; }
            set { m_FirstEditorName = value; }
        }

        /// <summary>
        /// "Setting for Pump style (ISO pump etc.)".
        /// </summary>
        [Persist]
        public PcfPumpDesign PumpDesign
        {
            get { return m_PumpDesign; }
            set { m_PumpDesign = value; }
        }

        /// <summary>
        /// Pump style like legacy, etc.
        /// From WAC: R&amp;D, product range
        /// </summary>
        [Persist]
        public PcfPumpStyle PumpStyle
        {
            get { return m_PumpStyle; }
            set { m_PumpStyle = value; }
        }



        /// <summary>
        /// "Enter any additional information here e.g. The pump name and/ or target application".
        /// </summary>
        [Persist]
        public string Description
        {
            get { return m_Description; }               // Gets/ sets the description
            set { m_Description = value; }
        }
        //--------------------------------------------------------------------------
        public void AppendDescriptionText(string descriptionText, string separator)
        {
            var sb = new StringBuilder();
            // If a description already exists, the new text is added after it, separated by two
            // copies of the separator. For example, "A" + "B" with "\n" gives "A\n\nB".
            if (Description.Length > 0)
                sb.AppendFormat("{0}{1}{1}", Description, separator);

            // An empty description yields just the new text, with no leading separator.
            sb.Append(descriptionText);
            Description = sb.ToString();
        }

        //--------------------------------------------------------------------------
        public bool ConvertDimensionUnits(UnitConfig oldUnitConfig, UnitConfig newUnitConfig, ErrorInfo errInfo)
        {
            // The ratio of the new to the old base-unit factor. For example, going from a factor
            // of 1 to 1000 multiplies every length by 1000.
            var scaleFact = newUnitConfig.UnitSettingDimension.BaseUnitFact / oldUnitConfig.UnitSettingDimension.BaseUnitFact;
            NozzleSizeSuction *= scaleFact;
            NozzleSizeDischarge *= scaleFact;
            // Only the nozzle sizes and the solid size are lengths. AliasNq and the text fields
            // are not converted.
            MaxSolidSize *= scaleFact;
            // Always reports success.
            return true;
        }

        //--------------------------------------------------------------------------
        public override string ObjectName
        {
            get
            {
                // A fixed name, since a characteristic holds only one GeneralInfo.
                return "General Info";
            }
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
                // All Persist members are written as child elements of xElement. FromXml reads the
                // same names back.
                XmlLib.WriteObjectToXmlElement(this, xElement);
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
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfPumpException(ex);
            }
        }
    }

} // End of namespace
