/*
 * Describes a hydraulic key whose settings are all held as strings in one keyed data cache. Enum
 * properties are parsed back with None as the default, so every property can be read or written
 * regardless of the others. HydraulicCategory selects which settings make up IdentityName, a
 * separator-joined list of name=value pairs. GetIdentityNameValues strips the names from such a
 * string, and GetDataAuthority reads the authority back out of one. When a key is loaded from XML,
 * four-character hydraulic ids are shortened to three characters.
 */
using System;
using System.Xml;
using System.Text;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// Data Type to describe a Pump Calculation Hydraulic Key
    /// </summary>
    internal partial class PcfHydraulicKey : PcfBase, IXmlIO
    {
        /// <summary>
        /// Text to separate items in method IdentityName
        /// </summary>
        public const char IdentityNameSeparator = '¦';

        #region private member variables ....................................................................
        /// <summary>
        /// All key settings live here as strings under their setting names; only Info is kept
        /// outside the cache, so KeyItemList never contains it.
        /// </summary>
        private DataCache   m_KeyDataCache = new DataCache(null);
        private string      m_Info = "";
        #endregion private member variables ..................................................................

        /// <summary>
        /// Constructor
        /// </summary>
        public PcfHydraulicKey(PcfPumpHydraulicCategory hydraulicCategory)
        {
            // Every setting name is seeded with an empty string before AddNewKeyIfMissing is
            // turned off, so later SetVal calls update entries that already exist.
            // HydraulicCategory is assigned last and replaces its empty seed.
            m_KeyDataCache.DataCacheItems.Clear();
            // to be able to initialize properties independently from other key settings
            m_KeyDataCache.SetVal(P.HydraulicCategory.Name,     "");
            m_KeyDataCache.SetVal(P.HydraulicId.Name,           "");
            m_KeyDataCache.SetVal(P.HydraulicVersionNumber.Name,"");
            m_KeyDataCache.SetVal(P.TestNumber.Name,            "");
            m_KeyDataCache.SetVal(P.TestType.Name,              "");
            m_KeyDataCache.SetVal(P.PumpTypeName.Name,          "");
            m_KeyDataCache.SetVal(P.PumpConfiguration.Name,     "");
            m_KeyDataCache.SetVal(P.DataAuthority.Name,         "");
            m_KeyDataCache.AddNewKeyIfMissing = false;          // GetVal returns defaults, see below
            HydraulicCategory = hydraulicCategory;              // define the type of keys to be handled
        }

        #region member properties (implements PcfBase) ....................................................
        /// <summary>
        /// save as xml attribute
        /// </summary>
        [Persist(WriteEmptyValue=true)]
        [PcfDataItem(PcfDataItemGroup.HydrKey, "")]
        public PcfPumpHydraulicCategory HydraulicCategory
        {
            // A stored string is parsed back into the enum, and None is returned when the cache
            // yields no usable value.
            get { return m_KeyDataCache.GetVal<PcfPumpHydraulicCategory>(P.HydraulicCategory.Name, PcfPumpHydraulicCategory.None); }
            set { m_KeyDataCache.SetVal(P.HydraulicCategory.Name, value.ToString()); }
        }

        /// <summary>
        /// save as xml attribute
        /// </summary>
        [PcfDataItem(PcfDataItemGroup.HydrKey, "")]
        [Persist(WriteEmptyValue=true)]
        public String HydraulicId
        {
            get { return m_KeyDataCache.GetVal(P.HydraulicId.Name, ""); }
            // Values are stored through ToString, so assigning null throws NullReferenceException
            // instead of storing an empty id.
            set { m_KeyDataCache.SetVal(P.HydraulicId.Name, value.ToString()); }
        }

        /// <summary>
        /// save as xml attribute
        /// </summary>
        [Persist(WriteEmptyValue=true)]
        [PcfDataItem(PcfDataItemGroup.HydrKey, "")]
        public string HydraulicVersionNumber
        {
            get { return m_KeyDataCache.GetVal(P.HydraulicVersionNumber.Name, ""); }
            set { m_KeyDataCache.SetVal(P.HydraulicVersionNumber.Name, value.ToString()); }
        }

        /// <summary>
        /// save as xml attribute
        /// </summary>
        [Persist(WriteEmptyValue=true)]
        [PcfDataItem(PcfDataItemGroup.HydrKey, "")]
        public string TestNumber
        {
            get { return m_KeyDataCache.GetVal(P.TestNumber.Name, ""); }
            set { m_KeyDataCache.SetVal(P.TestNumber.Name, value.ToString()); }
        }

        /// <summary>
        /// Test Type
        /// </summary>
        [PcfDataItem(PcfDataItemGroup.HydrKey, "")]
        [Persist(WriteEmptyValue=true)]
        public PcfTestType TestType
        {
            get { return m_KeyDataCache.GetVal<PcfTestType>(P.TestType.Name, PcfTestType.None); }
            set { m_KeyDataCache.SetVal(P.TestType.Name, value.ToString()); }
        }

        /// <summary>
        /// save as xml attribute
        /// </summary>
        [PcfDataItem(PcfDataItemGroup.HydrKey, "")]
        [Persist(WriteEmptyValue=true)]
        public String PumpTypeName
        {
            get { return m_KeyDataCache.GetVal(P.PumpTypeName.Name, ""); }
            set { m_KeyDataCache.SetVal(P.PumpTypeName.Name, value.ToString()); }
        }

        /// <summary>
        /// T = top shaft, B = bottom shaft, M = multiple configurations belonging to this shaft, S = single configuration belonging to this shaft
        /// </summary>
        [Persist(WriteEmptyValue=true)]
        [PcfDataItem(PcfDataItemGroup.HydrKey, "")]
        public String PumpConfiguration
        {
            get { return m_KeyDataCache.GetVal(P.PumpConfiguration.Name, ""); }
            set { m_KeyDataCache.SetVal(P.PumpConfiguration.Name, value.ToString()); }
        }

        /// <summary>
        /// Data Authority: MPP for standard, others are Customer specific
        /// </summary>
        [PcfDataItem(PcfDataItemGroup.HydrKey, "DataDomain")]
        [Persist]
        public PcfDataAuthority DataAuthority
        {
            // Unlike the other key settings, this attribute does not ask for empty values to be
            // written.
            get { return m_KeyDataCache.GetVal<PcfDataAuthority>(P.DataAuthority.Name, PcfDataAuthority.None); }
            set { m_KeyDataCache.SetVal(P.DataAuthority.Name, value.ToString()); }
        }

        /// <summary>
        /// info data only
        /// </summary>
        [Persist(WriteEmptyValue=false)]
        public string Info
        {
            get { return m_Info; }
            set { m_Info = value; }
        }

        /// <summary>
        /// gets or sets data items to cache
        /// </summary>
        public string KeyItemList
        {
            // Reads and replaces the cache contents as one string, in the format DataCache
            // defines.
            get { return m_KeyDataCache.GetDataItemList(); }
            set { m_KeyDataCache.SetDataItemList(value); }
        }

        [PcfDataItem(PcfDataItemGroup.HydrKey, "", "Composite values of Hydraulic Key Settings, inclusive settings names")]
        public string IdentityName
        {
            get
            {
                StringBuilder name = new StringBuilder(80);
                // Each category has its own fields and order. BPC uses category, id, version and
                // authority. SPC uses category, pump type, id, version, authority and
                // configuration. TPC uses category, test number, test type and authority. Any
                // other category, None included, gives an empty string.
                if (HydraulicCategory == PcfPumpHydraulicCategory.BPC)
                {
                    name.AppendFormat("{0}={1}{2}", P.HydraulicCategory.Name, this.HydraulicCategory, IdentityNameSeparator);
                    name.AppendFormat("{0}={1}{2}", P.HydraulicId.Name,       this.HydraulicId, IdentityNameSeparator);
                    name.AppendFormat("{0}={1}{2}", P.HydraulicVersionNumber.Name, this.HydraulicVersionNumber, IdentityNameSeparator);
                    name.AppendFormat("{0}={1}{2}", P.DataAuthority.Name,     this.DataAuthority, IdentityNameSeparator);
                }
                else if (HydraulicCategory == PcfPumpHydraulicCategory.SPC)
                {
                    name.AppendFormat("{0}={1}{2}", P.HydraulicCategory.Name, this.HydraulicCategory, IdentityNameSeparator);
                    name.AppendFormat("{0}={1}{2}", P.PumpTypeName.Name,      this.PumpTypeName, IdentityNameSeparator);
                    name.AppendFormat("{0}={1}{2}", P.HydraulicId.Name,       this.HydraulicId, IdentityNameSeparator);
                    name.AppendFormat("{0}={1}{2}", P.HydraulicVersionNumber.Name, this.HydraulicVersionNumber, IdentityNameSeparator);
                    name.AppendFormat("{0}={1}{2}", P.DataAuthority.Name,     this.DataAuthority, IdentityNameSeparator);
                    name.AppendFormat("{0}={1}{2}", P.PumpConfiguration.Name, this.PumpConfiguration, IdentityNameSeparator);
                }
                else if (HydraulicCategory == PcfPumpHydraulicCategory.TPC)
                {
                    name.AppendFormat("{0}={1}{2}", P.HydraulicCategory.Name, this.HydraulicCategory, IdentityNameSeparator);
                    name.AppendFormat("{0}={1}{2}", P.TestNumber.Name,        this.TestNumber, IdentityNameSeparator);
                    name.AppendFormat("{0}={1}{2}", P.TestType.Name,          this.TestType, IdentityNameSeparator);
                    name.AppendFormat("{0}={1}{2}", P.DataAuthority.Name,     this.DataAuthority, IdentityNameSeparator);
                }
                // Each pair is followed by a separator, and Trim removes the trailing one. For
                // example, a BPC key ends with "...=None" rather than "...=None¦".
                return name.ToString().Trim(IdentityNameSeparator);
            }
        }

        [PcfDataItem(PcfDataItemGroup.HydrKey, "", "Composite values of Hydraulic Key Settings, without settings names")]
        public string IdentityNameValues
        {
            get
            {
                string name = GetIdentityNameValues(this.IdentityName);
                return name;
            }
        }

        [PcfDataItem(PcfDataItemGroup.HydrKey, "", "Dot-separated composite values of HydraulicId + HydraulicVersionNumber")]
        public string HydraulicIdentity
        {
            get
            {
                // Joins id and version with a dot, for example "A1" and "2" give "A1.2". An empty
                // version still leaves the dot, as in "A1.".
                string name = string.Format("{0}.{1}", this.HydraulicId, this.HydraulicVersionNumber);
                return name;
            }
        }

        public override string ObjectName
        {
            get
            {
                return "Hydraulic Key";
            }
        }
        #endregion member properties (implements PcfBase) ....................................................

        #region internal methods ....................................................................
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // save hydraulic key strings
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (PcfHydraulicKeyException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfHydraulicKeyException(ex);
            }
        }

        public void FromXml(XmlElement xElement)
        {
            if (xElement == null)
            {
                return;
            }

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);

                // The id is normalized only on load, and a value assigned directly to HydraulicId
                // is kept as given.
                this.pCorrectHydraulicId();
            }
            catch (PcfHydraulicKeyException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PcfHydraulicKeyException(ex);
            }
        }

        private void pCorrectHydraulicId()
        {
            // Only ids of exactly four characters are changed. Every branch removes one character,
            // so the result has three characters and a second pass leaves it unchanged.
            if (this.HydraulicId.Length != 4)
            {
                return;
            }

            if (this.HydraulicId[0] == '0')
            {
                // A leading '0' is dropped, so "0123" becomes "123".
                this.HydraulicId = this.HydraulicId.Remove(0, 1);
                return;
            }

            string NumCodes = "456789";
            if (NumCodes.IndexOf(this.HydraulicId[0]) >= 0)
            {
                // A leading digit from 4 to 9 keeps the first character and drops the second, so
                // "5123" becomes "523".
                this.HydraulicId = this.HydraulicId.Remove(1, 1);
                return;
            }

            // Any other first character is dropped, so "1234" becomes "234" and "A123" becomes
            // "123".
            this.HydraulicId = this.HydraulicId.Remove(0, 1);
        }
        public static PcfDataAuthority GetDataAuthority(string identityName)
        {
            // Looks up the DataAuthority entry in a separator-joined identity name and falls back
            // to None.
            PcfDataAuthority dataAuthorityAsEnum = ListLib.GetValEnum<PcfDataAuthority>(identityName, P.DataAuthority.Name, PcfHydraulicKey.IdentityNameSeparator, PcfDataAuthority.None);
            return dataAuthorityAsEnum;
        }
        /// <summary>
        /// return key values (without key names)
        /// </summary>
        /// <param name="identityName"></param>
        /// <returns>i.e. MPP¦736-8544¦.0¦</returns>
        public static string GetIdentityNameValues(string identityName)
        {
            // An empty string returns at once. A null string would throw on Length.
            if (identityName.Length == 0)
            {
                return "";
            }

            // e.g. identityName = DataAuthority=MPP¦HydraulicId=736-8544¦HydraulicVersionNumber=.0¦
            string[] nvItems = identityName.Split(IdentityNameSeparator);

            StringBuilder newIdentityName = new StringBuilder(80);
            foreach (string nvItem in nvItems)
            {
                // IndexOf returns -1 if not found, else index of '='
                int iEqual = nvItem.IndexOf('=');
                // Only the text after the first '=' is kept, so a value that itself contains '='
                // stays whole.
                if (iEqual >= 0)
                {
                    // item string = right part of equation is the key value
                    newIdentityName.AppendFormat("{0}{1}", nvItem.Substring(iEqual + 1), PcfHydraulicKey.IdentityNameSeparator);
                }
                else
                {
                    // empty item string, add delimiter
                    newIdentityName.AppendFormat("{0}", PcfHydraulicKey.IdentityNameSeparator);
                }
            }
            // Trim also strips separators left by empty values at either end. For example,
            // "a=¦b=X¦c=" becomes "¦X¦¦" and then "X", so the positions of the values are not
            // kept.
            return newIdentityName.ToString().Trim(PcfHydraulicKey.IdentityNameSeparator);
        }
        #endregion internal methods ....................................................................
    }
}
