namespace ZennoRen.PCF.Common
{
    using System;
    using System.Xml;
    using ZennoRen.NLib.Common;

    /// <summary>
    /// Defines a range calculation.
    /// </summary>
    internal class PcfRangeCalculation : PcfBase, IXmlIO, IXmlIOStorage
    {
        // constants
        public const string SupportedRootElementNameList = "RangeCalculation";
        /// <summary>
        /// Root element name and file version must match the literals passed to XmlLib in the file
        /// and string methods.
        /// </summary>
        public const string CurrentRootElementName = "RangeCalculation";
        public const string SupportedFileVersionList = "1.0";
        public const string CurrentFileVersion = "1.0";

        // private fields
        private bool m_ChangeMade = false;
        /// <summary>
        /// Tells whether the document is new or came from an XML file; HasChanges and the window
        /// captions depend on it.
        /// </summary>
        private PcfDataProviderType m_DataProviderType;
        private string m_DataProviderName = "";
        private string m_ApplicationInfo = "";
        private string m_LastEditDateString = "";
        private string m_LastEditUserName = "";
        private string m_LastEditComputerName = "";
        /// <summary>
        /// The Cur* fields keep the previous last-edit values so a failed save can put them back
        /// through RestoreCurrentLastEditInfo.
        /// </summary>
        private string m_CurLastEditDateString = "";
        private string m_CurLastEditUserName = "";
        private string m_CurLastEditComputerName = "";

        /// <summary>
        /// Never null after construction; SetRcConfig rejects null.
        /// </summary>
        private PcfRcConfig m_RcConfig;
        /// <summary>
        /// Starts as the base calculation unit configuration; SetUnitConfigRangeCalc only accepts a
        /// RangeCalculation type.
        /// </summary>
        private UnitConfig m_UnitConfigRangeCalc;

        private PcfRangeChartCollection m_RangeCharts = new PcfRangeChartCollection();

        /// <summary>
        /// Creates a new instance of the <see cref="PcfRangeCalculation"/> class.
        /// </summary>
        /// <param name="applicationInfo">A free defineable information text, related to a human readable part, that is to be stored along with the point data.</param>
        public PcfRangeCalculation(string applicationInfo)
        {
            // parameter passing
            this.ApplicationInfo = applicationInfo;
            
            // default initialized
            this.m_RcConfig = new PcfRcConfig(applicationInfo);

            // range chart units from base calculation unit configuration
            this.m_UnitConfigRangeCalc = PcfSystem.GetBaseUnitConfigCalcData();
        }

        /// <summary>
        /// Clears the <see cref="HasChanges"/> property to default state.
        /// </summary>
        public void ClearChangeMade()
        {
            // check and set
            this.m_ChangeMade = false;
        }

        /// <summary>
        /// Sets the <see cref="HasChanges"/> property to a specific state.
        /// </summary>
        public void SetChangeMade()
        {
            // check and set
            this.m_ChangeMade = true;
        }

        /// <summary>
        /// Gets a value indicating has changes.
        /// </summary>
        public bool HasChanges
        {
            // A new document always counts as changed, even when nothing was edited, so it is
            // still offered for saving.
            get
            {
                // return
                return this.m_ChangeMade | this.IsNewData;
            }
        }

        /// <summary>
        /// Gets the window caption text.
        /// </summary>
        public string WindowCaption
        {
            get
            {
                // local variables
                string tR = "WindowCaption ?";

                // check
                switch (this.DataProviderType)
                {
                    // Any other provider type keeps the "WindowCaption ?" placeholder text.
                    case PcfDataProviderType.NewData:
                        tR = "New Range Calculation";
                        break;
                    case PcfDataProviderType.XmlFile:
                        // The short caption shows only the file name, while WindowCaptionLong
                        // shows the full path.
                        tR = System.IO.Path.GetFileName(this.DataProviderName);
                        break;
                }

                // return
                return tR;
            }
        }

        /// <summary>
        /// Gets the long window caption text.
        /// </summary>
        public string WindowCaptionLong
        {
            get
            {
                // local variables
                string tR = "WindowCaptionLong ?";

                // check
                switch (this.DataProviderType)
                {
                    case PcfDataProviderType.NewData:
                        tR = "New Range Calculation";
                        break;
                    case PcfDataProviderType.XmlFile:
                        tR = this.DataProviderName;
                        break;
                }

                // return
                return tR;
            }
        }

        /// <summary>
        /// Gets the <see cref="PcfDataProviderType"/> value.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public PcfDataProviderType DataProviderType
        {
            get
            {
                // return
                return this.m_DataProviderType;
            }

            set
            {
                // check and set
                this.m_DataProviderType = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether <see cref="PcfDataProviderType"/> is <see cref="PcfDataProviderType.NewData"/> or note.
        /// </summary>
        public bool IsNewData
        {
            get
            {
                // return
                return this.DataProviderType == PcfDataProviderType.NewData;
            }
        }

        /// <summary>
        /// Gets the data provider name (e.g. File specification).
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public string DataProviderName
        {
            get
            {
                // return
                return this.m_DataProviderName;
            }

            set
            {
                // check and set
                this.m_DataProviderName = value;
            }
        }

        /// <summary>
        /// Gets or sets the Application Info.
        /// </summary>
        [Persist(WriteEmptyValue = true)]
        public string ApplicationInfo
        {
            get
            {
                // return
                return this.m_ApplicationInfo;
            }

            set
            {
                // check and set
                this.m_ApplicationInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the last edit date string.
        /// </summary>
        [Persist(WriteEmptyValue = true)]
        public string LastEditDateString
        {
            get
            {
                // return
                return this.m_LastEditDateString;
            }

            set
            {
                // check and set
                this.m_LastEditDateString = value;
            }
        }

        /// <summary>
        /// Gets or sets the last edit user name.
        /// </summary>
        [Persist(WriteEmptyValue = true)]
        public string LastEditUserName
        {
            get
            {
                // return
                return this.m_LastEditUserName;
            }

            set
            {
                // check and set
                this.m_LastEditUserName = value;
            }
        }

        /// <summary>
        /// Gets or sets the last edit computer name.
        /// </summary>
        [Persist(WriteEmptyValue = true)]
        public string LastEditComputerName
        {
            get
            {
                // return
                return this.m_LastEditComputerName;
            }

            set
            {
                // check and set
                this.m_LastEditComputerName = value;
            }
        }

        /// <summary>
        /// Gets the last edit info.
        /// </summary>
        public string LastEditInfo
        {
            get
            {
                // return
                return string.Format(" {0} / {1} / {2}", 
                    this.LastEditDateString.Length > 0 ? this.LastEditDateString : "(unknown)",
                    this.LastEditUserName.Length > 0 ? this.LastEditUserName : "unknown",
                    this.LastEditComputerName.Length > 0 ? this.LastEditComputerName : "unknown");
            }
        }

        /// <summary>
        /// Sets the last edit info.
        /// </summary>
        public void SetLastEditInfo(string userName, string computerName)
        {
            // possibly record current values
            this.m_CurLastEditDateString = this.LastEditDateString;
            // Saves the previous values so a failed save can restore them; calling this twice
            // without restoring loses the first values.
            this.m_CurLastEditUserName = this.LastEditUserName;
            this.m_CurLastEditComputerName = this.LastEditComputerName;

            // set new values
            this.LastEditDateString = ConvLib.DateTimeToANSIString(DateTime.Now);
            // The date string is taken from the local clock at the moment of the call.
            this.LastEditUserName = userName;
            this.LastEditComputerName = computerName;
        }

        /// <summary>
        /// Restores the last edit info to last "current" values.
        /// </summary>
        public void RestoreCurrentLastEditInfo()
        {
            // set current values
            this.LastEditDateString = this.m_CurLastEditDateString;
            this.LastEditUserName = this.m_CurLastEditUserName;
            this.LastEditComputerName = this.m_CurLastEditComputerName;
        }

        /// <summary>
        /// Gets the <see cref="PcfRcConfig"/> object.
        /// </summary>
        [PcfDataTreeNode]
        public PcfRcConfig RcConfig
        {
            get
            {
                // return
                return this.m_RcConfig;
            }
        }

        /// <summary>
        /// Sets RcConfig.
        /// </summary>
        /// <param name="rcConfig">The object to be set.</param>
        public void SetRcConfig(PcfRcConfig rcConfig)
        {
            // local variables
            string error;

            // check
            if (rcConfig == null)
            {
                // A null RcConfig would break ToXml and FromXml, which dereference it without a
                // check.
                error = ReflectionLib.GetMethodFullName(1, "Setting RcConfig to null is not allowed by software design.");
                throw new PcfPumpException(error);
            }

            // set
            this.m_RcConfig = rcConfig;
        }

        /// <summary>
        /// Gets the <see cref="PcfRangeChartCollection"/> instance.
        /// </summary>
        [PcfDataTreeNode]
        public PcfRangeChartCollection RangeCharts
        {
            get
            {
                // return
                return this.m_RangeCharts;
            }
        }

        /// <summary>
        /// Gets the <see cref="UnitConfig"/> object for <see cref="PcfRangeCalculation"/> object.
        /// </summary>
        public UnitConfig UnitConfigRangeCalc
        {
            get
            {
                // return
                return this.m_UnitConfigRangeCalc;
            }
        }

        /// <summary>
        /// Sets UnitConfigRangeCalc.
        /// </summary>
        /// <param name="unitConfigRangeCalc">The object to be set.</param>
        public void SetUnitConfigRangeCalc(UnitConfig unitConfigRangeCalc)
        {
            // local variables
            string error;

            // check
            if (unitConfigRangeCalc.UnitConfigType != UnitConfigType.RangeCalculation)
            {
                // Only a RangeCalculation unit configuration is accepted; a null argument throws
                // when its type is read.
                error = ReflectionLib.GetMethodFullName(1, "Implementation violation: The type of the passed unitConfigRangeCalc object is not {0}.", UnitConfigType.RangeCalculation);
                throw new PcfPumpException(error);
            }

            // set
            this.m_UnitConfigRangeCalc = unitConfigRangeCalc;
        }

        /// <summary>
        /// Returns a clone of the object graph implementation.
        /// </summary>
        public PcfRangeCalculation CloneObjectGraph()
        {
            // local variables
            PcfRangeCalculation tR;
            // Cloning goes through XML serialization, so only members that the XML I/O writes
            // reach the copy.
            string xmlString;

            // set properties
            xmlString = XmlLib.ToSerializedXmlString(this, "PcfRangeCalculation", "UTF-16", "0");

            // get/set properties
            tR = new PcfRangeCalculation(this.ApplicationInfo);
            // The copy starts with its constructor defaults and is then filled from the serialized
            // XML.
            XmlLib.FromSerializedXmlString(tR, xmlString);

            // return
            return tR;
        }

        /// <summary>
        /// Stores the current in-memory XML data structure to the specified XML element node.
        /// </summary>
        /// <param name="xElement">The XML element node that should act as the root element for this particular storage process.</param>
        public void ToXml(XmlElement xElement)
        {
            // Sub elements are written in the order RcConfig, RangeCharts, UnitConfigRangeCalc;
            // FromXml finds them by element name.
            try
            {
                // add own attributes
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // add sub elements
                RcConfig.ToXml(XmlLib.AddChildElement(xElement, "RcConfig"));
                RangeCharts.ToXml(XmlLib.AddChildElement(xElement, "RangeCharts"), "RangeChart");
                // Throws, wrapped as PcfPumpException, if no unit configuration was ever assigned.
                UnitConfigRangeCalc.ToXml(XmlLib.AddChildElement(xElement, "UnitConfigRangeCalc"));
            }
            catch (PcfPumpException)
            {
                // do not process already processed exception
                throw;
            }
            catch (Exception ex)
            {
                // process unexpected exception
                throw new PcfPumpException(ex);
            }
        }

        /// <summary>
        /// Restores the in-memory XML data structure from the specified XML element node.
        /// </summary>
        /// <param name="xElement">The XML element node that does act as the root element for this particular restoration process.</param>
        public void FromXml(XmlElement xElement)
        {
            // check for empty node
            if (xElement == null)
            {
                // A missing element leaves every current value unchanged, unlike the collections,
                // which clear first.
                return;
            }

            try
            {
                // init private White Box items (including sub elements)
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // init other sub elements
                RcConfig.FromXml(XmlLib.GetChildElement(xElement, "RcConfig"));
                // The child element name "RangeChart" must match the one ToXml writes, or no
                // charts are read back.
                RangeCharts.FromXml(XmlLib.GetChildElement(xElement, "RangeCharts"), "RangeChart");
                // Sub objects are filled in place, so their existing instances and parent links
                // are kept.
                UnitConfigRangeCalc.FromXml(XmlLib.GetChildElement(xElement, "UnitConfigRangeCalc"));
            }
            catch (PcfPumpException)
            {
                // do not process already processed exception
                throw;
            }
            catch (Exception ex)
            {
                // process unexpected exception
                throw new PcfPumpException(ex);
            }
        }

        /// <summary>
        /// Stores the in-memory data structure to a syntactically correct, serialized string.
        /// </summary>
        /// <param name="fileSpec">The file specification.</param>
        /// <param name="saveCompressed">Provides a fileFormatType flag.</param>
        /// <param name="errInfo">The object instance that receives error specific information, in case the file save was not successful.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public bool ToXmlFile(string fileSpec, bool saveCompressed, ErrorInfo errInfo)
        {
            // set properties
            this.ApplicationInfo = PcfSystem.ApplicationInfo;

            // return
            return XmlLib.ToXmlFile(this, fileSpec, "RangeCalculation", "UTF-16", "1.0", saveCompressed, errInfo);
        }

        /// <summary>
        /// Restores the in-memory data structure from a serialized string.
        /// </summary>
        /// <param name="fileSpec">The path/name of the serialized xml string.</param>
        /// <param name="errInfo">The object instance that receives error specific information, in case the file restore was not successful.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public bool FromXmlFile(string fileSpec, ErrorInfo errInfo)
        {
            // return
            return XmlLib.FromXmlFile(this, fileSpec, "RangeCalculation", "1.0", null, errInfo);
        }

        /// <summary>
        /// Stores the in-memory data structure to a syntactically correct, serialized string.
        /// </summary>
        /// <param name="errInfo">The object instance that receives error specific information, in case the string serialization was not successful.</param>
        /// <returns>The serialized string data when successful, otherwise string.Empty.</returns>
        public string ToXmlString(ErrorInfo errInfo)
        {
            // return
            return XmlLib.ToXmlString(this, "RangeCalculation", "UTF-16", "1.0", errInfo);
        }

        /// <summary>
        /// Restores the in-memory data structure back from its syntactically correct serialized string.
        /// </summary>
        /// <param name="serializedXmlString">The serialized string.</param>
        /// <param name="errInfo">The object instance that receives error specific information, in case the string deserialization was not successful.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public bool FromXmlString(string serializedXmlString, ErrorInfo errInfo)
        {
            // return
            return XmlLib.FromXmlString(this, serializedXmlString, "RangeCalculation", "1.0", errInfo);
        }

        /// <summary>
        /// Creates a new range calculation.
        /// </summary>
        /// <param name="unitConfigRangeCalc">The unit configuration object to be used.</param>
        /// <param name="userName">The current user name.</param>
        /// <param name="computerName">The current computer name.</param>
        /// <returns>The <see cref="PcfRangeCalculation"/> object.</returns>
        public static PcfRangeCalculation CreateNewRangeCalc(UnitConfig unitConfigRangeCalc, string userName, string computerName)
        {
            // local variables
            PcfRangeCalculation tR = new PcfRangeCalculation(PcfSystem.ApplicationInfo);

            // set properties
            tR.DataProviderType = PcfDataProviderType.NewData;
            // A new document has no file yet; WindowCaption shows the "New Range Calculation" text
            // instead.
            tR.DataProviderName = "";
            tR.LastEditDateString = ConvLib.DateTimeToANSIString(DateTime.Now);
            tR.LastEditUserName = userName;
            tR.LastEditComputerName = computerName;
            // Throws when the unit configuration is not of the RangeCalculation type.
            tR.SetUnitConfigRangeCalc(unitConfigRangeCalc);

            // return
            return tR;
        }

        /// <summary>
        /// Duplicates a range calculation.
        /// </summary>
        /// <param name="sourceRangeCalc">The source range calc object to be duplicated.</param>
        /// <param name="userName">The current user name.</param>
        /// <param name="computerName">The current computer name.</param>
        /// <returns>The duplicated <see cref="PcfRangeCalculation"/> object.</returns>
        public static PcfRangeCalculation DuplicateRangeCalc(PcfRangeCalculation sourceRangeCalc, string userName, string computerName)
        {
            // local variables
            PcfRangeCalculation tR = sourceRangeCalc.CloneObjectGraph();

            // set properties
            tR.DataProviderType = PcfDataProviderType.NewData;
            // The copy is marked as new and detached from the source file, so the first save must
            // choose a file name.
            tR.DataProviderName = "";
            tR.LastEditDateString = ConvLib.DateTimeToANSIString(DateTime.Now);
            tR.LastEditUserName = userName;
            tR.LastEditComputerName = computerName;

            // return
            return tR;
        }

        /// <summary>
        /// Opens a <see cref="PcfRangeCalculation"/> object from an .rangecalc input file.
        /// </summary>
        /// <param name="fileSpec">The .rangecalc file specification.</param>
        /// <param name="errInfo">The <see cref="ErrorInfo"/> object instance that receives error specific information, in case the file open was not successful.</param>
        /// <returns>The <see cref="PcfRangeCalculation"/> object created from the file specification, or null in case of an error.</returns>
        public static PcfRangeCalculation OpenFromFile(string fileSpec, ErrorInfo errInfo)
        {
            // local variables
            PcfRangeCalculation tR = new PcfRangeCalculation("");

            // check
            if (tR.FromXmlFile(fileSpec, errInfo))
            {
                // Provider type and name are set after loading, so the file path always comes from
                // the path actually opened, not from stored attributes.
                tR.DataProviderType = PcfDataProviderType.XmlFile;
                tR.DataProviderName = fileSpec;
            }
            else
            {
                // A failed load returns null; the error details are left in errInfo.
                tR = null;
            }

            // return
            return tR;
        }

        /// <summary>
        /// Saves a <see cref="PcfRangeCalculation"/> object to an .rangecalc output file.
        /// </summary>
        /// <param name="fileSpec">The .rangecalc file specification.</param>
        /// <param name="rangeCalc">The rangecalc data object.</param>
        /// <param name="userName">The current user name.</param>
        /// <param name="computerName">The current computer name.</param>
        /// <param name="saveCompressed">Provide a file save format flag.</param>
        /// <param name="errInfo">The <see cref="ErrorInfo"/> object instance that receives error specific information, in case the file save was not successful.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool SaveToFile(string fileSpec, PcfRangeCalculation rangeCalc, string userName, string computerName, bool saveCompressed, ErrorInfo errInfo)
        {
            // local variables
            PcfDataProviderType curDataProviderType = rangeCalc.DataProviderType;
            // The current provider values are remembered so the document can be restored if
            // writing fails.
            string curDataProviderName = rangeCalc.DataProviderName;

            // set properties
            rangeCalc.DataProviderType = PcfDataProviderType.XmlFile;
            rangeCalc.DataProviderName = fileSpec;
            // Last-edit info is stamped before writing so the file contains the new user, computer
            // and date.
            rangeCalc.SetLastEditInfo(userName, computerName);

            // process
            if (rangeCalc.ToXmlFile(fileSpec, saveCompressed, errInfo))
            {
                // set properties
                rangeCalc.ClearChangeMade();

                // return
                return true;
            }
            else
            {
                // restore properties
                rangeCalc.DataProviderType = curDataProviderType;
                // On failure the document returns to its earlier state; the change flag stays as
                // it was, so it is still marked as changed.
                rangeCalc.DataProviderName = curDataProviderName;
                rangeCalc.RestoreCurrentLastEditInfo();

                // return
                return false;
            }
        }
    }
}
