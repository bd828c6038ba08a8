/*
 * Describes one measurement unit: its sign, a linear conversion to the base unit, rounding,
 * captions and filter tags, saved to and loaded from XML through Persist-marked properties. A
 * value converts to the base unit as (value - UnitValShift) / BaseUnitFact, and back as base *
 * BaseUnitFact + UnitValShift. A unit knows its owning UnitClass only after SetParentUnitClass,
 * which CaptionText and ParentUnitClassName depend on. The event args carry a UnitClass together
 * with a flag telling whether a currency year changed.
 */
using System;
using System.Linq;
using System.Xml;

namespace ZennoRen.NLib.Common
	{
    internal sealed class UnitClassChangedEventArgs : EventArgs
        {
        private UnitClass m_UnitClass;
        private bool m_CurrencyYearChanged;

        public UnitClassChangedEventArgs(UnitClass unitClass, bool currencyYearChanged)
            {
            this.m_UnitClass = unitClass;
            this.m_CurrencyYearChanged = currencyYearChanged;
            }

        public UnitClass UnitClass
            {
            get
                {
                return (this.m_UnitClass);
                }
            }

        public bool CurrencyYearChanged
            {
            get
                {
                return (this.m_CurrencyYearChanged);
                }
            }
        }

    internal class Unit : ICollectionBaseTKey<string>, IXmlIO
        {
        /// <summary>
        /// This stays null until SetParentUnitClass is called. CloneShallow copies the reference,
        /// so a clone points at the same class until it is reassigned.
        /// </summary>
        UnitClass m_ParentUnitClass = null;
        UnitSign m_UnitSign = UnitSign.None;
        bool m_IsBaseUnit = false;
        /// <summary>
        /// With the default factor of 1 and shift of 0, unit values equal base-unit values. A
        /// factor of 0 or less makes Visible false.
        /// </summary>
        double m_BaseUnitFact = 1.0d;
        string m_BaseUnitFactList = "";
        int m_Round = 0;
        double m_UnitValShift = 0;
        string m_Description = "";
        string m_SpecificCaption = "";
        string m_SpecificUnitSignText = "";
        string m_FilterNameList = "";
        /// <summary>
        /// Unlike the settings above, this flag has no Persist attribute.
        /// </summary>
        bool m_IsCurUnit = false;

        /// <summary>
        /// Creates a unit whose conversion is the identity (factor 1, shift 0) with rounding 0.
        /// </summary>
        internal Unit(UnitSign unitSign)
            : this(unitSign, 1.0d, 0.0d, 0)
            {
            }

        public Unit(UnitSign unitSign, double baseUnitFact, double unitValShift, int round)
            {
            this.UnitSign = unitSign;
            this.BaseUnitFact = baseUnitFact;
            this.UnitValShift = unitValShift;
            this.Round = round;
            }

        public UnitClass ParentUnitClass
            {
            get
                {
                return this.m_ParentUnitClass;
                }
            }

        public void SetParentUnitClass(UnitClass parentUnitClass)
            {
            this.m_ParentUnitClass = parentUnitClass;
            }

        /// <summary>
        /// Reads the parent directly, so using it before SetParentUnitClass throws
        /// NullReferenceException.
        /// </summary>
        public UnitClassName ParentUnitClassName
            {
            get
                {
                return (m_ParentUnitClass.UnitClassName);
                }
            }

        /// <summary>
        /// The collection key is the sign's Key. Assigning a key replaces the sign with
        /// UnitSign.FromString(value), so Key and UnitSign are two views of the same field.
        /// </summary>
        public string Key
            {
            get
                {
                return this.m_UnitSign.Key;
                }
            set
                {
                this.m_UnitSign = UnitSign.FromString(value);
                }
            }

        [Persist(IsXmlAttribute = true)]
        public UnitSign UnitSign
            {
            get
                {
                return (this.m_UnitSign);
                }
            set
                {
                this.m_UnitSign = value;
                }
            }

        [Persist(IsXmlAttribute = true)]
        public double BaseUnitFact
            {
            get
                {
                return (this.m_BaseUnitFact);
                }
            set
                {
                this.m_BaseUnitFact = value;
                }
            }

        [Persist(IsXmlAttribute = true)]
        public string BaseUnitFactList
            {
            get
                {
                return (this.m_BaseUnitFactList);
                }
            set
                {
                this.m_BaseUnitFactList = value;
                }
            }

        [Persist(IsXmlAttribute = true)]
        public bool IsBaseUnit
            {
            get
                {
                return (this.m_IsBaseUnit);
                }
            set
                {
                this.m_IsBaseUnit = value;
                }
            }

        [Persist(IsXmlAttribute = true)]
        public int Round
            {
            get
                {
                return (this.m_Round);
                }
            set
                {
                this.m_Round = value;
                }
            }

        [Persist(IsXmlAttribute = true)]
        public double UnitValShift
            {
            get
                {
                return (this.m_UnitValShift);
                }
            set
                {
                this.m_UnitValShift = value;
                }
            }

        /// <summary>
        /// Falls back to the sign text when no description is stored, so an assigned empty string
        /// reads back as the sign.
        /// </summary>
        [Persist(IsXmlAttribute = true)]
        public string Description
            {
            get
                {
                if (this.m_Description.Length > 0)
                    {
                    return (this.m_Description);
                    }
                return (this.UnitSign.ToString());
                }
            set
                {
                this.m_Description = value;
                }
            }

        [Persist(IsXmlAttribute = true)]
        public string SpecificCaption
            {
            get
                {
                return (this.m_SpecificCaption);
                }
            set
                {
                this.m_SpecificCaption = value;
                }
            }

        [Persist(IsXmlAttribute = true)]
        public string SpecificUnitSignText
            {
            get
                {
                return (this.m_SpecificUnitSignText);
                }
            set
                {
                this.m_SpecificUnitSignText = value;
                }
            }

        [Persist(IsXmlAttribute = true)]
        public string FilterNameList
            {
            get
                {
                return (this.m_FilterNameList);
                }
            set
                {
                this.m_FilterNameList = value;
                }
            }

        /// <summary>
        /// Splits the semicolon-separated list and compares entries case-insensitively with ordinal
        /// rules, so "Plot;Table" matches "table". Entries are not trimmed, so "Plot; Table" does
        /// not match "Table". An empty list matches nothing.
        /// </summary>
        public bool HasFilterName(string filterName)
            {
            if (m_FilterNameList.Length > 0)
                {
                string[] filterNameArray = m_FilterNameList.Split(';');
                return (filterNameArray.Contains(filterName, StringComparer.OrdinalIgnoreCase));
                }
            return (false);
            }

        public bool IsCurUnit
            {
            get
                {
                return (this.m_IsCurUnit);
                }
            set
                {
                this.m_IsCurUnit = value;
                }
            }

        public bool IsNonDim
            {
            get
                {
                return (UnitSign.IsEqual(this.UnitSign, UnitSign.NonDim));
                }
            }

        /// <summary>
        /// Uses SpecificCaption when it is set, otherwise the parent class caption, otherwise a
        /// "???" placeholder. Each choice is followed by the bracketed sign from UnitSignTextB. For
        /// example, caption "Width" with sign text "mm" gives "Width [mm]".
        /// </summary>
        public string CaptionText
            {
            get
                {
                if (this.SpecificCaption.Length > 0)
                    {
                    return (String.Format("{0} {1}", this.SpecificCaption, this.UnitSignTextB));
                    }
                if (this.ParentUnitClass != null)
                    {
                    return (String.Format("{0} {1}", this.ParentUnitClass.CaptionText, this.UnitSignTextB));
                    }
                return (String.Format("??? {0}", this.UnitSignTextB));
                }
            }

        public string UnitSignTextB
            {
            get
                {
                if (this.SpecificUnitSignText.Length <= 0)
                    {
                    return (String.Format("[{0}]", this.UnitSign));
                    }
                return (String.Format("[{0}]", this.SpecificUnitSignText));
                }
            }

        /// <summary>
        /// Unbracketed form of UnitSignTextB, with the same preference for SpecificUnitSignText
        /// over the sign.
        /// </summary>
        public string UnitSignText
            {
            get
                {
                if (this.SpecificUnitSignText.Length <= 0)
                    {
                    return (this.UnitSign.ToString());
                    }
                return (this.SpecificUnitSignText);
                }
            }

        public bool Visible
            {
            get
                {
                // Einheiten mit unsichtbaren Umrechnungsfaktoren werden nicht angezeigt.
                return (this.BaseUnitFact > 0.0d);
                }
            }

        /// <summary>
        /// This is the inverse of GetUnitValue. With BaseUnitFact 1.8 and UnitValShift 32, the
        /// value 212 gives (212 - 32) / 1.8 = 100 base units, and GetUnitValue(100) gives 100 * 1.8
        /// + 32 = 212. With a factor of 0, the double division yields infinity or NaN instead of
        /// throwing.
        /// </summary>
        public double GetBaseUnitValue(double valueInUnits)
            {
            return ((valueInUnits - UnitValShift) / BaseUnitFact);
            }

        public double GetUnitValue(double valueInBaseUnit)
            {
            return ((valueInBaseUnit * BaseUnitFact) + UnitValShift);
            }

        public override string ToString()
            {
            return (this.UnitSign.ToString());
            }

        /// <summary>
        /// ConvLib.MkString formats the value using this unit's Round, and the sign text is
        /// appended after a space. When formatString contains "{0}", that text is inserted at the
        /// placeholder; otherwise formatString is ignored. A format that also uses "{1}" or a
        /// higher index makes String.Format throw FormatException, because only one argument is
        /// supplied.
        /// </summary>
        public string ToStringUnitSignText(string formatString, double valueInUnits)
            {
            if ((formatString.Length > 0) && formatString.Contains("{0}"))
                {
                return (String.Format(formatString, String.Format("{0} {1}", ConvLib.MkString(valueInUnits, this.Round), this.UnitSignText)));
                }
            return (String.Format("{0} {1}", ConvLib.MkString(valueInUnits, this.Round), this.UnitSignText));
            }

        /// <summary>
        /// Erzeugt ein neues Unit-Objekt mit gleichen Daten, auf das dann
        /// z.B. die Methode SetParentUnitClass angewendet werden kann.
        /// </summary>
        /// <returns></returns>
        public Unit CloneShallow()
            {
            // MemberwiseClone copies every field, including the parent reference. Call
            // SetParentUnitClass on the copy to attach it to a different class.
            return ((Unit)this.MemberwiseClone());
            }

        #region IXmlIO-Members

        /// <summary>
        /// A UnitSystemException passes through unchanged and any other failure is wrapped in one,
        /// so callers only need to catch that type.
        /// </summary>
        public void ToXml(XmlElement xElement)
            {
            try
                {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                }
            catch (UnitSystemException)
                {
                throw;
                }
            catch (Exception ex)
                {
                throw new UnitSystemException(ex);
                }
            }

        /// <summary>
        /// A null element leaves the unit unchanged. Otherwise exceptions are turned into
        /// UnitSystemException in the same way as in ToXml.
        /// </summary>
        public void FromXml(XmlElement xElement)
            {
            if (xElement == null)
                {
                return;
                }
            try
                {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                }
            catch (UnitSystemException)
                {
                throw;
                }
            catch (Exception ex)
                {
                throw new UnitSystemException(ex);
                }
            }

        #endregion
        }
	}
