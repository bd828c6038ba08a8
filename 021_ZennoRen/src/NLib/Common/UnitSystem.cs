/*
 * Holds one shared catalogue of unit classes and unit groups. The UnitSys property builds it once
 * from an embedded XML resource. Loading deserializes both collections and then calls
 * RefreshDependencies, which copies referenced units into classes and attaches classes to groups.
 * Lookups go by group, class and sign names, or by a setting string of the form group|sign or
 * group|class|sign that SplitUnitSettingString parses. Currency units keep one base factor per
 * year, and setting CurrencyYear loads that year's factors and notifies listeners. Change events
 * from every unit class are relayed through the single UnitClassChanged event, and current units
 * can be saved to and restored from an INI section.
 */
using System;
using System.Text;
using System.Xml;
using System.Reflection;
using System.IO;

using ZennoRen.NLib.Common;

namespace ZennoRen.NLib.Common
{
    ///////////////////////////////////////////////////////////////////////////////////
    // Class UnitSystem:
    // UnitSystem provides the basic unit processing functions. It maintains a
    // list of UnitClass objects, where each of them has a list of Unit objects,
    // and a list of UnitGroup objects. Unit objects have information about unit name,
    // unit sign, multiply and divide factor to transform unit values to their
    // respective SI base unit value, etc.
    ///////////////////////////////////////////////////////////////////////////////
    internal sealed class UnitSystem : IXmlIO, IXmlIOStorage
    {
        /// <summary>
        /// IsUnitSignNonDim compares against this sign with String.Compare(string, string), which
        /// is case-sensitive, so "Non-Dim" does not match.
        /// </summary>
        public const string UnitSignNonDim = "non-dim";
        /// <summary>
        /// SplitUnitSettingString uses this separator, and it accepts only strings that split into
        /// exactly two or three non-empty parts.
        /// </summary>
        public const char UnitSettingStringSeparator = '|'; //"<unitGroupName>|<unitSign>" or "<unitGroupName>|<unitClassName>|<unitSign>"

        private const string SupportedRootElementNameList = "UnitSystem";
        /// <summary>
        /// Every file, string and stream read or write below passes this root element name and
        /// CurrentFileVersion to XmlLib.
        /// </summary>
        private const string CurrentRootElementName = "UnitSystem";
        private const string SupportedFileVersionList = "1.0";
        private const string CurrentFileVersion = "1.0";

        /// <summary>
        /// Backing delegate for UnitClassChanged. The custom add and remove accessors replace it by
        /// compare-exchange, and the raising code reads it directly.
        /// </summary>
        UnitClassChangedEventHandler UnitClassChanged_Event;
        /// <summary>
        /// FromXml fills this collection. RefreshDependencies then resolves class references and
        /// the group-to-class links against it.
        /// </summary>
        private UnitClassCollection m_UnitClasses = new UnitClassCollection();
        /// <summary>
        /// FromXml fills the groups, but each group's own UnitClasses list stays unfilled until
        /// RefreshDependencies runs.
        /// </summary>
        private UnitGroupCollection m_UnitGroups = new UnitGroupCollection();
        /// <summary>
        /// Caches the first class flagged IsCurrency, found lazily by CurrencyUnitClass. The setter
        /// can also assign it directly.
        /// </summary>
        UnitClass m_CurrencyUnitClass;
        /// <summary>
        /// Year whose exchange factors are currently loaded into the currency units' BaseUnitFact.
        /// It stays 0 until CurrencyYear is set.
        /// </summary>
        private int m_CurrencyYear;

        //Private C'tor: The single instance is created by the static property UnitSys
        private UnitSystem()
        {
        }

        // ==========================================================
        // Events triggered by UnitSystem
        // ==========================================================
        public event UnitClassChangedEventHandler UnitClassChanged
        {
            // Lock-free subscribe. It reads the current delegate, builds a combined one, and
            // stores it only if the field still holds what was read. If another thread changed the
            // field in between, CompareExchange returns a different value and the loop retries
            // with the fresh delegate, so no concurrent subscription is lost.
            add
            {
                UnitClassChangedEventHandler not_thread_safe_event_bound_variable;
                UnitClassChangedEventHandler thread_safe_event_bound_variable;
                do
                {
                    not_thread_safe_event_bound_variable = UnitClassChanged_Event;
                    thread_safe_event_bound_variable = not_thread_safe_event_bound_variable;
                    thread_safe_event_bound_variable += value;

                } while (System.Threading.Interlocked.CompareExchange<UnitClassChangedEventHandler>(
                          ref UnitClassChanged_Event,
                          thread_safe_event_bound_variable,
                          not_thread_safe_event_bound_variable) !=
                          not_thread_safe_event_bound_variable);
            }
            // Same compare-exchange retry as add, but with the handler removed. Removing a handler
            // that was never added leaves the delegate as it was.
            remove
            {
                UnitClassChangedEventHandler not_thread_safe_event_bound_variable;
                UnitClassChangedEventHandler thread_safe_event_bound_variable;
                do
                {
                    not_thread_safe_event_bound_variable = UnitClassChanged_Event;
                    thread_safe_event_bound_variable = not_thread_safe_event_bound_variable;
                    thread_safe_event_bound_variable -= value;

                } while (System.Threading.Interlocked.CompareExchange<UnitClassChangedEventHandler>(
                          ref UnitClassChanged_Event,
                          thread_safe_event_bound_variable,
                          not_thread_safe_event_bound_variable) !=
                          not_thread_safe_event_bound_variable);
            }
        }

        // ==========================================================
        // Property definitions
        // ==========================================================
        public UnitClassCollection UnitClasses
        {
            // Returns the shared collection itself, not a copy, so changes made through it affect
            // every user of UnitSys.
            get { return m_UnitClasses; }
        }

        internal UnitGroupCollection UnitGroups
        {
            get { return m_UnitGroups; }
        }

        // ==========================================================
        // Public class members
        // ==========================================================
        public UnitClass GetUnitClass(UnitClassName unitClassName)
        {
            // UnitClassExists reports null or empty names as missing, so they reach the exception
            // instead of the Key access.
            if (UnitClassExists(unitClassName))
            {
                return UnitClasses[unitClassName.Key];
            }
            else
            {
                throw new UnitSystemException(ReflectionLib.GetMethodFullName(1, "Cannot find UnitClass '{0}'.",
                    ((unitClassName == null) ? "null" : unitClassName.ToString())));
            }
        }
        public bool UnitClassExists(UnitClassName unitClassName)
        {
            // Guards the Key access below; a null or empty name gives false instead of an
            // exception.
            if (UnitClassName.IsNullOrEmpty(unitClassName))
            {
                return false;
            }
            return UnitClasses.Contains(unitClassName.Key);
        }
        public UnitGroup GetUnitGroup(UnitGroupName unitGroupName)
        {
            if (UnitGroupExists(unitGroupName))
            {
                return UnitGroups[unitGroupName.Key];
            }
            else
            {
                throw new UnitSystemException(ReflectionLib.GetMethodFullName(1, "Cannot find UnitGroup '{0}'.",
                    ((unitGroupName == null) ? "null" : unitGroupName.ToString())));
            }
        }

        /// <summary>
        /// Unlike GetUnitGroup, this returns an empty string for an unknown, null or empty group
        /// name rather than throwing.
        /// </summary>
        public string GetGetUnitGroupCaptionText(UnitGroupName unitGroupName)
        {
            if (UnitGroupExists(unitGroupName))
            {
                return UnitGroups[unitGroupName.Key].CaptionText;
            }
            else
            {
                return "";
            }
        }


        public bool UnitGroupExists(UnitGroupName unitGroupName)
        {
            if (UnitGroupName.IsNullOrEmpty(unitGroupName))
            {
                return false;
            }
            return UnitGroups.Contains(unitGroupName.Key);
        }

        /// <summary>
        /// Resolves a setting string to a Unit. It returns null when the string does not split into
        /// one of the two accepted forms, or when GetUnit finds no group.
        /// </summary>
        public Unit GetUnit_ByUnitSettingString(string unitSettingString, bool defaultToBaseUnit)
        {
            UnitGroupName unitGroupName;
            UnitClassName unitClassName;
            UnitSign unitSign;
            if (SplitUnitSettingString(unitSettingString, out unitGroupName, out unitClassName, out unitSign))
            {
                // The base-unit fallback applies only when the parsed sign is empty while both the
                // group and the class names are set.
                if (unitSign.IsEmpty && (!unitGroupName.IsEmpty) && (!unitClassName.IsEmpty))
                {
                    // With defaultToBaseUnit false, the empty sign is passed on to GetUnit
                    // unchanged.
                    if (defaultToBaseUnit)
                    {
                        return UnitSys.GetBaseUnit(unitGroupName, unitClassName);
                    }
                }
                return this.GetUnit(unitGroupName, unitClassName, unitSign);
            }
            return null;
        }

        public Unit GetUnit(UnitGroupName unitGroupName, UnitClassName unitClassName, UnitSign unitSign)
        {
            // Unlike GetUnitGroup, this path reports an unknown group by returning null rather
            // than throwing.
            UnitGroup unitGroup = UnitGroups.FindUnitGroup(unitGroupName);
            if (unitGroup == null)
            {
                return null;
            }
            return unitGroup.GetUnit(unitClassName, unitSign);
        }

        /// <summary>
        /// Searches only among the classes attached to the group by RefreshDependencies. It gives
        /// null when either the group or the class within it is missing.
        /// </summary>
        public Unit GetBaseUnit(UnitGroupName unitGroupName, UnitClassName unitClassName)
        {
            UnitGroup unitGroup = UnitGroups.FindUnitGroup(unitGroupName);
            if (unitGroup != null)
            {
                UnitClass unitClass = unitGroup.UnitClasses.FindUnitClass(unitClassName);
                if (unitClass == null)
                {
                    return null;
                }
                return unitClass.BaseUnit;
            }
            return null;
        }

        /// <summary>
        /// Throws for an unknown group. How an unknown class or sign within a known group is
        /// handled depends on UnitGroup.GetUnitClass.
        /// </summary>
        public UnitClass GetUnitClass(UnitGroupName unitGroupName, UnitClassName unitClassName, UnitSign unitSign)
        {
            UnitGroup unitGroup = UnitGroups.FindUnitGroup(unitGroupName);
            if (unitGroup != null)
            {
                return unitGroup.GetUnitClass(unitClassName, unitSign);
            }
            else
            {
                throw new UnitSystemException(ReflectionLib.GetMethodFullName(1, "Cannot find UnitGroup '{0}'.",
                    ((unitGroupName == null) ? "null" : unitGroupName.ToString())));
            }
        }

        public bool UnitExists(UnitGroupName unitGroupName, UnitItemDef unitItemDef)
        {
            // Takes the class name and sign from the UnitItemDef and checks them within the given
            // group.
            return UnitExists(unitGroupName, unitItemDef.UnitClassName, unitItemDef.UnitSign);
        }

        public bool UnitExists(UnitGroupName unitGroupName, UnitClassName unitClassName, UnitSign unitSign)
        {
            // Returns false for an unknown group rather than throwing, so it can be used as a
            // guard before GetUnitClass.
            UnitGroup unitGroup = UnitGroups.FindUnitGroup(unitGroupName);
            if (unitGroup == null)
            {
                return false;
            }
            return unitGroup.UnitExists(unitClassName, unitSign);
        }

        public UnitClass CurrencyUnitClass
        {
            get
            {
                // The search runs in UnitClasses order and stops at the first IsCurrency class, so
                // only one currency class is ever used. Assigning null through the setter makes
                // the next get search again.
                if (m_CurrencyUnitClass == null)
                {
                    foreach (UnitClass unitClass in UnitClasses)
                    {
                        if (unitClass.IsCurrency)
                        {
                            m_CurrencyUnitClass = unitClass;
                            break;
                        }
                    }
                }
                if (m_CurrencyUnitClass != null)
                {
                    return m_CurrencyUnitClass;
                }
                // CurrencyYear and every currency method below read this property first, so they
                // all throw UnitSystemException when no class is flagged IsCurrency.
                throw new UnitSystemException("No CurrencyUnitClass available.");
            }
            set
            {
                m_CurrencyUnitClass = value;
            }
        }

        public int CurrencyYear
        {
            get
            {
                return m_CurrencyYear;
            }
            set
            {
                // Read before m_CurrencyYear is assigned, so a missing currency class throws
                // before the year changes.
                UnitClass currUc = CurrencyUnitClass;
                m_CurrencyYear = value;
                foreach (Unit unit in currUc.Units)
                {
                    if (!unit.IsBaseUnit) //Don't touch IsBaseUnit=true, since always BaseFact=1
                    {
                        // Looks up the year as a string key in each unit's BaseUnitFactList. For
                        // example, setting 2015 reads the entry keyed "2015". A year with no entry
                        // sets the factor to 0.0.
                        unit.BaseUnitFact = ListLib.GetValS(unit.BaseUnitFactList, m_CurrencyYear.ToString(), 0.0);
                    }
                }
                // A hidden current unit is replaced by the base unit through SetCurUnit. A visible
                // one is kept, and listeners are told directly, with the currency class and true,
                // so they pick up its new factor.
                if (!currUc.CurUnit.Visible)
                {
                    currUc.SetCurUnit(currUc.BaseUnit);
                }
                else
                {
                    // * Raise the changed event, so that the new curUnit factor will take place after the change.
                    if (UnitClassChanged_Event != null)
                    {
                        UnitClassChanged_Event(this, new UnitClassChangedEventArgs(currUc, true));
                    }
                }
            }
        }

        public double GetCurrencyExchangeFactor(string currencyCode, int dataYear)
        {
            // Read before the CHF test, so even "CHF" throws when there is no currency class.
            UnitClass currUc = CurrencyUnitClass;
            // Case-insensitive, so "chf" also returns 1.0 without consulting the currency class
            // units.
            if (String.Compare("CHF", currencyCode, true) == 0) //CHF to CHF always 1.0
            {
                return 1.0;
            }
            else if (currUc.Units.Contains(currencyCode))
            {
                // A currency code that is not in the class, or a year with no entry, gives 0.0.
                // VerifyCurrencyExchangeFactors relies on this to treat non-positive results as
                // missing.
                return ListLib.GetValS(currUc.Units[currencyCode].BaseUnitFactList, dataYear.ToString(), 0.0);
            }
            else
            {
                return 0.0;
            }
        }

        public Unit GetCurrencyUnit(string currencyCode, int dataYear)
        {
            UnitClass currUc = CurrencyUnitClass;
            if (currUc.Units.Contains(currencyCode))
            {
                // The year factor is set on the object returned by CloneShallow, not on the unit
                // held in the currency class, whose factor CurrencyYear manages.
                Unit currUnit = currUc.Units[currencyCode].CloneShallow();
                // A year with no entry defaults to 1.0 here, unlike the 0.0 from
                // GetCurrencyExchangeFactor.
                currUnit.BaseUnitFact = ListLib.GetValS(currUnit.BaseUnitFactList, dataYear.ToString(), 1.0);
                return currUnit;
            }
            else
            {
                // An unknown code throws here, whereas GetCurrencyExchangeFactor returns 0.0 for
                // it.
                throw new UnitSystemException(String.Format("UnitSystem.GetCurrencyUnit: Cannot find currencyCode='{0}'.", currencyCode));
            }
        }

        public void SetAllCurUnitsToBaseUnits()
        {
            foreach (UnitClass unitClass in UnitClasses)
            {
                // Assigns each class its base unit through SetCurUnit, which is also the fallback
                // used by InitCurUnitSettingsFromIni.
                unitClass.SetCurUnit(unitClass.BaseUnit);
            }
        }

        public void WriteCurUnitSettingsToIni(string iniFileSpec, string curUnitSettingName)
        {
            foreach (UnitClass unitClass in UnitClasses)
            {
                // Writes one key per class, named by the class key and holding the current sign
                // key, in section curUnitSettingName. A class with no current unit writes nothing,
                // so any earlier entry for it stays in the file.
                if (unitClass.CurUnit != null)
                {
                    GenLib.WriteIniEntry(iniFileSpec, curUnitSettingName,
                        unitClass.UnitClassName.Key, unitClass.CurUnit.UnitSign.Key);
                }
            }
        }

        public void InitCurUnitSettingsFromIni(string iniFileSpec, string curUnitSettingName)
        {
            foreach (UnitClass unitClass in UnitClasses)
            {
                UnitSign curUnitSign = UnitSign.FromString(
                    GenLib.ReadIniEntry(iniFileSpec, curUnitSettingName, unitClass.UnitClassName.Key, ""));
                // An entry that is absent, read as the default "", or that names a sign not in the
                // class, falls back to the base unit.
                if (unitClass.Units.Contains(curUnitSign.Key))
                {
                    unitClass.SetCurUnit(curUnitSign);
                }
                else
                {
                    unitClass.SetCurUnit(unitClass.BaseUnit);
                }
            }
        }


        # region RefreshDependencies

        /// <summary>
        /// Must run after both collections are loaded, as FromXml does. Pass one gives each class
        /// that has a RefUnitClassName shallow clones of the referenced class's units. Pass two
        /// attaches classes to each group. Pass three rewires every class's Changed event to
        /// unitClass_Changed. Any name that is not found throws UnitSystemException.
        /// </summary>
        public void RefreshDependencies()
        {
            foreach (UnitClass unitClass in UnitClasses)
            {
                if (unitClass.RefUnitClassName.Length > 0)
                {
                    if (!UnitClasses.Contains(unitClass.RefUnitClassName))
                    {
                        throw new UnitSystemException(ReflectionLib.GetMethodFullName(1, "UnitSystem configuration error: Cannot find RefUnitClassName={0} for UnitClassName={1}.",
                            unitClass.RefUnitClassName, unitClass.UnitClassName)); }
                    UnitClass refUc = UnitClasses[unitClass.RefUnitClassName];
                    // Clearing first makes the referenced units replace, rather than add to,
                    // whatever this class loaded from XML.
                    unitClass.Units.Clear(); //clear existing and add referenced ones afterwards
                    foreach (Unit unit in refUc.Units)
                    {
                        unitClass.Units.Add(unit.CloneShallow());
                    }
                }
            }
            foreach (UnitGroup unitGroup in UnitGroups)
            {
                if (unitGroup.UnitClassNameList.Length > 0) //Has one or more UnitClass
                {
                    // The list is separated by semicolons. For example, "A;B" attaches classes A
                    // and B in that order, and each name must exist in UnitClasses or the method
                    // throws.
                    string[] unitClassNames = unitGroup.UnitClassNameList.Split(';');
                    foreach (string unitClassName in unitClassNames)
                    {
                        if (!UnitClasses.Contains(unitClassName))
                        {
                            throw new UnitSystemException(ReflectionLib.GetMethodFullName(1, "UnitSystem configuration error: Cannot find default UnitClassName={0} as defined in UnitClassNameList='{1}' of UnitGroup={2}.",
                                unitClassName, unitGroup.UnitClassNameList, unitGroup.UnitGroupName));
                        }
                        UnitClass unitClass = UnitClasses[unitClassName];
                        // Adds the instance held in UnitClasses, so the group and the main
                        // collection refer to the same UnitClass object.
                        unitGroup.UnitClasses.Add(unitClass);
                    }
                }
                else //No UnitClassNameList: a UnitClass named like the UnitGroup must be defined
                {
                    // Without a list, the group's own key is used as the class key.
                    if (!UnitClasses.Contains(unitGroup.UnitGroupName.Key)) 
                    {
                        throw new UnitSystemException(ReflectionLib.GetMethodFullName(1, "UnitSystem configuration error: Cannot find default UnitClassName={0} for UnitGroup={0}.",
                            unitGroup.UnitGroupName)); 
                    }
                    UnitClass unitClass = UnitClasses[unitGroup.UnitGroupName.Key];
                    unitGroup.UnitClasses.Add(unitClass);
                }
            }

            foreach (UnitClass unitClass in UnitClasses)
            {
                // Each class's Changed event is cleared before unitClass_Changed is attached, so
                // its relay goes through this handler.
                unitClass.ClearChangedEvent();
                unitClass.Changed += new UnitClassChangedEventHandler(unitClass_Changed);
            }
        }
        # endregion



        # region Verify Settings

        /// <summary>
        /// Checks every year from yearFrom to yearTo inclusive. For example, 2010 to 2012 with only
        /// 2011 missing returns false with 2011 listed. Years with a factor of zero or less,
        /// including unknown codes and missing entries, are joined with the &lt;NL&gt; marker into
        /// errMsgNL. errMsgNL is left untouched when the method returns true. "CHF" always passes,
        /// and yearFrom greater than yearTo returns true.
        /// </summary>
        public bool VerifyCurrencyExchangeFactors(string currencyCode, int yearFrom, int yearTo, ref string errMsgNL)
        {
            StringBuilder sb = new StringBuilder(40);
            for (int i = yearFrom; i <= yearTo; i++)
            {
                if (GetCurrencyExchangeFactor(currencyCode, i) <= 0)
                {
                    sb.AppendFormat("{0}<NL>", i);
                }
            }
            // Any year collected above turns the result into a warning message and a false return.
            if (sb.ToString().Length > 0)
            {
                StringBuilder sbMsg = new StringBuilder(80);
                sbMsg.AppendFormat("WARNING:<NL>");
                sbMsg.AppendFormat("<NL>");
                sbMsg.AppendFormat("From the chosen report year range {0} - {1}, the following years<NL>", yearFrom, yearTo);
                sbMsg.AppendFormat("have no exchange factors defined between CHF and currency '{0}':<NL>", currencyCode);
                sbMsg.AppendFormat(sb.ToString());
                sbMsg.AppendFormat("<NL>");
                sbMsg.AppendFormat("Cost data in '{0}' with missing exchange factors to CHF will be based<NL>", currencyCode);
                sbMsg.AppendFormat("on default exchange factor 1.0, resulting in missleading cost data.<NL>");
                sbMsg.AppendFormat("<NL>");
                sbMsg.AppendFormat("Do you want to continue?");
                errMsgNL = sbMsg.ToString();
                return false;
            }
            return true;
        }
        #endregion Verify Settings

        /// <summary>
        /// Relays a class's change to UnitClassChanged subscribers with the system as sender and
        /// the class's own event arguments.
        /// </summary>
        void unitClass_Changed(object sender, UnitClassChangedEventArgs e)
        {
            // Raise the changed event...
            if (UnitClassChanged_Event != null)
            {
                UnitClassChanged_Event(this, e);
            }
        }

        public ValueItemCollection GetUnitGroupNameValueItems()
        {
            ValueItemCollection vic = new ValueItemCollection();
            foreach (UnitGroup unitGroup in UnitGroups)
            {
                // Gives one item per group, with the group key as value and its caption as text.
                vic.Add(new ValueItem(unitGroup.UnitGroupName.Key, unitGroup.CaptionText, '=', false, false));
            }
            return vic;
        }

        public string GetUnitGroupNameDataItemList(char dataItemSep)
        {
            StringBuilder sb = new StringBuilder(80);
            foreach (UnitGroup unitGroup in UnitGroups)
            {
                // Uses the group name's ToString form, while GetUnitGroupNameValueItems uses its
                // Key.
                sb.AppendFormat("{0}={1}{2}", unitGroup.UnitGroupName, unitGroup.CaptionText, dataItemSep);
            }
            // Trim removes the trailing separator. For example, groups A with caption Alpha and B
            // with caption Beta and ';' give "A=Alpha;B=Beta". A separator at either end of a
            // caption is trimmed as well.
            return sb.ToString().Trim(dataItemSep);
        }


        //=============================================================================
        // Serialization & Deserialization
        //=============================================================================
        # region Serialization & Deserialization

        public void ToXml(XmlElement xElement)
        {
            try
            {
                // The object's own members go on the element itself, then classes and groups go
                // into child elements named UnitClasses and UnitGroups.
                XmlLib.WriteObjectToXmlElement(this, xElement);
                UnitClasses.ToXml(XmlLib.AddChildElement(xElement, "UnitClasses"), "UnitClass");
                UnitGroups.ToXml(XmlLib.AddChildElement(xElement, "UnitGroups"), "UnitGroup");
            }
            catch (UnitSystemException)
            {
                // UnitSystemException passes through unchanged, while any other exception is
                // wrapped below, so callers only see UnitSystemException.
                throw;
            }
            catch (Exception e)
            {
                throw new UnitSystemException(e);
            }
        }

        public void FromXml(XmlElement xElement)
        {
            // A null element leaves the current contents untouched and raises no error.
            if (xElement == null) { return; }

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                // Classes are read before groups, and both before RefreshDependencies, which
                // resolves group and reference names against the loaded classes.
                UnitClasses.FromXml(XmlLib.GetChildElement(xElement, "UnitClasses"), "UnitClass");
                UnitGroups.FromXml(XmlLib.GetChildElement(xElement, "UnitGroups"), "UnitGroup");
                RefreshDependencies(); //Must call this to establish UnitGroup<->UnitClass dependencies
            }
            catch (UnitSystemException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new UnitSystemException(e);
            }
        }

        public bool ToXmlFile(string fileSpec, bool saveCompressed, ErrorInfo errInfo)
        {
            // Writes UTF-16 with the current root name and version, optionally compressed.
            // Failures are reported through errInfo and the returned bool.
            return XmlLib.ToXmlFile(this, fileSpec, CurrentRootElementName, "UTF-16",
                        CurrentFileVersion, saveCompressed, errInfo);
        }

        public bool FromXmlFile(string fileSpec, ErrorInfo errInfo)
        {
            // No value is passed for the fifth argument, which the stream overload gives as "".
            return XmlLib.FromXmlFile(this, fileSpec, CurrentRootElementName,
                   CurrentFileVersion, null, errInfo);
        }


        public string ToXmlString(ErrorInfo errInfo)
        {
            return XmlLib.ToXmlString(this, CurrentRootElementName, "UTF-16",
                        CurrentFileVersion, errInfo);
        }

        public bool FromXmlString(string serializedXmlString, ErrorInfo errInfo)
        {
            // Reads into this instance; the bool and errInfo report whether the root name and
            // version matched and parsing succeeded.
            return XmlLib.FromXmlString(this, serializedXmlString, CurrentRootElementName,
                   CurrentFileVersion, errInfo);
        }

        public bool FromXmlStream(Stream stream, ErrorInfo errInfo)
        {
            // This is the path UnitSys uses to load the embedded resource.
            return XmlLib.FromXmlStream(this, stream, CurrentRootElementName,
                   CurrentFileVersion, "", errInfo);
        }
        #endregion Serialization & Deserialization


        //=============================================================================
        // Static Class members
        //=============================================================================
        private static object syncRoot = new Object(); //MultiThreading: Thread safe double locking
        /// <summary>
        /// volatile, so the unlocked first check in UnitSys sees an instance that another thread
        /// has fully built and published.
        /// </summary>
        private static volatile UnitSystem m_UnitSys = null;

        public static UnitSystem UnitSys
        {
            get
            {
                // Double-checked locking: the outer check avoids taking the lock once the instance
                // exists, and the inner one stops a second thread from building another instance
                // after waiting on the lock.
                if (m_UnitSys == null)
                {
                    lock (syncRoot)
                    {
                        if (m_UnitSys == null)
                        {
                            //Create UnitSystem with contents defined in embedded resource file "UnitSystem.xml":
                            String fileSpec = "ZennoRen.NLib.Common.UnitSystem.xml";
                            // The resource name is the namespace path followed by the file name,
                            // as embedded in this assembly.
                            Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(fileSpec);
                            UnitSystem u = new UnitSystem(); //private c'tor, object can only be created here!
                            ErrorInfo errInfo = new ErrorInfo();
                            // m_UnitSys is assigned only after a successful load. A failed load
                            // throws, leaves the field null, and the next access tries again.
                            if (u.FromXmlStream(stream, errInfo))
                            {
                                m_UnitSys = u;
                            }
                            else
                            {
                                throw new UnitSystemException(errInfo.GetText());
                            }
                        }
                    }
                }
                return m_UnitSys;
            }
        }
        public static bool IsUnitSignNonDim(string unitSign)
        {
            // Ordinal case is respected, so only the exact string "non-dim" counts.
            return String.Compare(UnitSignNonDim, unitSign) == 0;
        }
        public static Unit CreateNonDimUnit()
        {
            // Returns a new Unit on each call, so callers can change it without affecting others.
            return new Unit(UnitSign.NonDim, 1.0, 0, -3);
        }
        /// <summary>
        /// Splits a unit setting string into the 3 main elements unitGroupName, unitClassName, unitSign if
        /// the string has one of the following formats:
        /// 1. "<unitGroupName>|<unitSign>" the unitClassName is looked up in the UnitGroup
        /// 2. "<unitGroupName>|<unitClassName>|<unitSign>"
        /// Returns true if at least unitGroupName-unitSign is found.
        /// </summary>
        public static bool SplitUnitSettingString(string unitSettingString,
            out UnitGroupName unitGroupName, out UnitClassName unitClassName, out UnitSign unitSign)
        {
            // The out values start as None, so callers see None for every part that is not parsed
            // when the method returns false.
            unitGroupName = UnitGroupName.None;
            unitClassName = UnitClassName.None;
            unitSign = UnitSign.None;
            if (unitSettingString.Length == 0)
            {
                return false;
            }

            string[] usettings = unitSettingString.Split(UnitSystem.UnitSettingStringSeparator);
            // Two-part form, for example "G|s". The class is found through GetUnitClass with no
            // class name, and true is returned even if no class comes back. An unknown group makes
            // GetUnitClass throw rather than return false.
            if (usettings.Length == 2) //1. "<unitGroupName>|<unitSign>" the unitClassName is looked up in the UnitGroup
            {
                if ((usettings[0].Length > 0) && (usettings[1].Length > 0)) 
                {
                    unitGroupName = UnitGroupName.FromString(usettings[0]);
                    unitSign = UnitSign.FromString(usettings[1]);
                    UnitClass unitClass = UnitSys.GetUnitClass(unitGroupName, UnitClassName.None, unitSign);
                    if (unitClass != null) 
                    {
                        unitClassName = unitClass.UnitClassName;
                    }
                    return true;
                }
            }
            else if (usettings.Length == 3)  //2. "<unitGroupName>|<unitClassName>|<unitSign>"
            {
                if ((usettings[0].Length > 0) && (usettings[1].Length > 0) && (usettings[2].Length > 0))
                {
                    unitGroupName = UnitGroupName.FromString(usettings[0]);
                    unitClassName = UnitClassName.FromString(usettings[1]);
                    unitSign = UnitSign.FromString(usettings[2]);
                    return true;
                }
            }
            // Reached for any other part count, or when any part is empty, such as "G||s" or
            // "G|C|s|x".
            return false;
        }
    }
}
