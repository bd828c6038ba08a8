/*
 * Holds one pump characteristic: its identity, revision and last-edit data, hydraulic key, general
 * info, fluid properties, calculation rules, limits, curve sets, specific points, operating
 * ranges, test evaluation and chart state. The object changes form by rewriting
 * PumpCharacteristicType. ConvertForView, ConvertAsSourcePumpCharBU and ConvertToSourcePumpChar
 * each reshape the curves and then swap unit configs through pConvertHydraulicUnits and
 * pConvertGeomUnits. Persistence runs through XML: ToXml and FromXml walk a fixed set of child
 * elements, the file, string, clone and database paths all build on them, and a database row
 * stores the whole XML string. The save methods stamp provider, revision and last-edit data before
 * writing and put the old values back on failure. Server-side static methods move rows between a
 * table and its revision table inside SQL transactions.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using ZennoRen.NLib.Common;
using ZennoRen.SUBAS.Properties;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.CSharp;




namespace ZennoRen.PCF.Common
{
    /// <summary>
    /// Primary container of all pump characteristic data.
    /// </summary>
    internal class PcfPumpCharacteristic : PcfBase, IXmlIO, IXmlIOStorage
    {
        #region PumpCharacteristic - general definitions ------------


        #region Xml - general definitions

        /// <summary>
        /// One of these Xml root elemente names is supported the next time this class can be read.
        /// </summary>
        public const string SupportedRootElementNameList = "PumpCharacteristic";

        /// <summary>
        /// The Xml root element name the next time this class is written.
        /// </summary>
        public const string CurrentRootElementName = "PumpCharacteristic";

        /// <summary>
        /// One of these file version strings is supported the next time this class can be read.
        /// </summary>
        public const string SupportedFileVersionList = "1.0";

        /// <summary>
        /// The file version the next time this class is written.
        /// </summary>
        public const string CurrentFileVersion = "1.0";

        #endregion


        #region Database - general definitions

        /// <summary>
        /// The name of the dataset requested from the service by <see cref="GetDataSetClientSide"/>.
        /// </summary>
        public const string PumpCharacteristic_DataSetName = "PumpCharacteristicDataSet";

        /// <summary>
        /// The name of the action which triggers central database deletion of a dataset.
        /// </summary>
        public const string PumpCharacteristicAction_DeleteFromDb = "DeletePumpCharacteristic";

        #endregion

        #endregion



        /// <summary>
        /// Read only by WindowCaption, and only when DataProviderType is ImportFromCharAccessDb.
        /// Nothing in this class assigns it, so unless a caller sets it, that caption is empty or
        /// just the test prefix.
        /// </summary>
        public string TempImportWindowCaption = "";


        #region PumpCharacteristic - fields ------------------------

        /// <summary>
        /// Set by SetChangeMade and reset by ClearChangeMade, which the save methods call after a
        /// successful write. HasChanges combines it with the provider checks.
        /// </summary>
        private bool m_ChangeMade = false;
        /// <summary>
        /// Marks a shown performance calculation as stale after an edit. SetChangeMade raises it
        /// only while IsViewPerfCalc is true. ClearChangeMade, ClearViewPerfCalc and
        /// SetViewPerfCalc lower it.
        /// </summary>
        private bool m_IsViewPerfCalcInvalid = false;
        /// <summary>
        /// Backing field for TempSourcePumpCharBU. The getter throws while it is null, so a
        /// calculation must set it first and ClearTemporaryCalculationReferences must null it
        /// afterwards.
        /// </summary>
        private PcfPumpCharacteristic m_TempSourcePumpCharBU = null;
        /// <summary>
        /// Two separate read-only reasons. The first is set freely by the application, and
        /// OpenFromDb also sets it from the OpenAsReadOnly key entry. The second is meant for
        /// data-lock handling, although its setter is public.
        /// </summary>
        private bool m_IsReadOnly = false;
        private bool m_ReadOnlySetByDataLock = false;

        private PcfDataProviderType m_DataProviderType;
        private string m_DataProviderName = "";

        /// <summary>
        /// A value of -1 means no revision. HasRevisionNumber tests for it and MkRevisionNumberText
        /// prints it as "Rev:none". SaveToDb increments it before writing, so the first database
        /// save stores revision 0.
        /// </summary>
        private int m_RevisionNumber = -1;
        private PcfRevisionControlMode m_RevisionControlMode;

        private PcfPumpCharacteristicType m_PumpCharacteristicType;
        private string m_ApplicationInfo = "";

        private string m_LastEditDateString = "";
        private string m_LastEditUserName = "";
        private string m_LastEditComputerName = "";

        /// <summary>
        /// One-level backup of the last-edit trio, filled by SetLastEditInfo and written back by
        /// RestoreCurrentLastEditInfo when a save fails.
        /// </summary>
        private string m_CurLastEditDateString = "";
        private string m_CurLastEditUserName = "";
        private string m_CurLastEditComputerName = "";

        private string m_ImportInfo = "";
        /// <summary>
        /// Stays empty until the ObjectGuid getter first reads it, which creates a new GUID.
        /// </summary>
        private string m_ObjectGuid = "";
        private string m_LockLoginName = "";
        private string m_LockComputerName = "";
        private string m_LockFirstName = "";
        private string m_LockLastName = "";
        private string m_LockDateString = "";

        private PcfHydraulicKey m_HydraulicKey;
        private PcfPumpCharacteristicGeneralInfo m_GeneralInfo;

        private PcfFluidProperties m_FluidPropertiesPumpInlet;
        private PcfPumpCharacteristicCalculationRules m_CalculationRules;
        private PcfPumpCharacteristicOperatingLimits m_OperatingLimits;
        private PcfPumpCharacteristicCurveDataRanges m_CurveDataRanges;
        private UnitConfig m_UnitConfigPumpChar = null;

        /// <summary>
        /// Every collection and curve set gets this instance as its parent, so code inside them can
        /// reach back to this characteristic.
        /// </summary>
        private PcfPumpCurveSetCollection m_PreviousCharCurveSets;
        private PcfOpRangeSetCollection m_CharOpRangeSets;
        private PcfPumpCurveSetCollection m_CharCurveSets;
        private PcfPumpSpecificPointCollection m_CharSpecificPoints;
        private PcfPumpCurveSet m_IsoEtaCurveSet;
        private PcfPumpCurveSet m_SystemCurveSet;

        private PcfTestEvaluation m_TestEvaluation;
        private PcfPumpCharacteristicChart m_PumpCharChart;

        #endregion



        /// <summary>
        /// Builds an empty, fully populated container so no sub-object is null: default key and
        /// info objects, base-unit config, empty collections and empty iso-eta and system curve
        /// sets. OpenFromFile, OpenFromDb and pCloneObjectGraph construct through here and then
        /// fill the instance by XML deserialization, which relies on these objects already
        /// existing.
        /// </summary>
        public PcfPumpCharacteristic( 
            PcfPumpCharacteristicType pumpCharacteristicType,
            string applicationInfo )
        {
            m_HydraulicKey = new PcfHydraulicKey( PcfPumpHydraulicCategory.None );
            m_GeneralInfo = new PcfPumpCharacteristicGeneralInfo();

            m_FluidPropertiesPumpInlet = new PcfFluidProperties();
            m_CalculationRules = new PcfPumpCharacteristicCalculationRules();
            m_OperatingLimits = new PcfPumpCharacteristicOperatingLimits();
            m_CurveDataRanges = new PcfPumpCharacteristicCurveDataRanges();
            // The same base-unit config source is used again by ConvertForView and
            // ConvertAsSourcePumpCharBU, so a freshly built object already sits in the units those
            // conversions target.
            m_UnitConfigPumpChar = PcfSystem.GetBaseUnitConfigPumpChar();

            // PreviousCharCurveSets and CharCurveSets share a collection type but are separate
            // instances. Clearing or editing one does not touch the other.
            m_PreviousCharCurveSets = new PcfPumpCurveSetCollection( PcfPumpCurveSetCollectionType.CharCurveSets, this );
            m_CharOpRangeSets = new PcfOpRangeSetCollection( this );
            m_CharCurveSets = new PcfPumpCurveSetCollection( PcfPumpCurveSetCollectionType.CharCurveSets, this );
            m_CharSpecificPoints = new PcfPumpSpecificPointCollection( this );
            m_IsoEtaCurveSet = new PcfPumpCurveSet( PcfPumpCurveSetType.IsoEtaCurveSet, this );
            m_SystemCurveSet = new PcfPumpCurveSet( PcfPumpCurveSetType.SystemCurveSet, this );

            m_TestEvaluation = new PcfTestEvaluation( PcfTestEvaluationMode.None );
            m_PumpCharChart = new PcfPumpCharacteristicChart( this );

            // Assigned last, after all members exist. Both setters are plain field writes, so the
            // order matters only for readability here.
            this.PumpCharacteristicType = pumpCharacteristicType;
            this.ApplicationInfo = applicationInfo;
        }



        #region PumpChar - Change Flag and View-PerfCalc

        /// <summary>
        /// Resets both the change flag and the stale perf-calc flag. After this, HasChanges is
        /// false only if the provider is not NewData or one of the two import types.
        /// </summary>
        public void ClearChangeMade()
        {
            m_ChangeMade = false;
            m_IsViewPerfCalcInvalid = false;
        }


        /// <summary>
        /// Always records a change. The perf-calc flag is raised only when asked and when a
        /// performance calculation is shown. For example, SetChangeMade(true) without a shown
        /// calculation sets only m_ChangeMade.
        /// </summary>
        public void SetChangeMade( bool invalidateViewPerfCalc )
        {
            m_ChangeMade = true;
            if ( invalidateViewPerfCalc && this.IsViewPerfCalc )
                m_IsViewPerfCalcInvalid = true;
        }


        /// <summary>
        /// Data that is new, or imported from the Access database or a PJT file, counts as changed
        /// even with no edits. It stays dirty until a save switches DataProviderType to XmlFile or
        /// Database.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                return m_ChangeMade
                    || this.IsNewData
                    || this.DataProviderType == PcfDataProviderType.ImportFromCharAccessDb
                    || this.DataProviderType == PcfDataProviderType.ImportFromPjtFile;
            }
        }

        public bool IsViewPerfCalcInvalid
        {
            get { return m_IsViewPerfCalcInvalid; }
        }

        #endregion



        #region PumpChar (DataProviderType, DataProviderName) - source

        /// <summary>
        /// Short caption chosen by data source. Each branch passes through pFormatWindowCaption,
        /// which may add a test-system prefix. An unknown provider returns a fixed placeholder
        /// without a prefix.
        /// </summary>
        public string WindowCaption
        {
            get
            {
                switch ( this.DataProviderType )
                {
                    case PcfDataProviderType.NewData:
                        // For new data the text depends on the type. Every type other than the two
                        // test types, including the view and calculated types, falls through to
                        // the source-characteristic text.
                        switch ( this.PumpCharacteristicType )
                        {
                            case PcfPumpCharacteristicType.CharacteristicTest:
                                return pFormatWindowCaption( "New Characteristic Test Evaluation" );

                            case PcfPumpCharacteristicType.SuctionTest:
                                return pFormatWindowCaption( "New Suction Test Evaluation" );

                            default:
                                return pFormatWindowCaption( "New Source Pump Characteristic" );
                        }

                    case PcfDataProviderType.ImportFromCharAccessDb:
                        return pFormatWindowCaption( this.TempImportWindowCaption );

                    case PcfDataProviderType.XmlFile:
                        // Only the file name part is shown here. WindowCaptionLong uses the full
                        // DataProviderName path instead.
                        return pFormatWindowCaption( Path.GetFileName( this.DataProviderName ) );

                    case PcfDataProviderType.ImportFromPjtFile:
                        return pFormatWindowCaption( Path.GetFileName( this.DataProviderName ) );

                    case PcfDataProviderType.Database:
                        // DataProviderName holds a key built by MkDatabaseKey, and
                        // GetDatabaseCaptionShort parses the identity and revision back out of it.
                        return pFormatWindowCaption( GetDatabaseCaptionShort( this.DataProviderName ) );

                    default:
                        return "WindowCaption ?";
                }
            }
        }

        /// <summary>
        /// Long caption used where the full source is wanted. The file and PJT cases show the whole
        /// path, and database keys also show the table name.
        /// </summary>
        public string WindowCaptionLong
        {
            get
            {
                switch ( this.DataProviderType )
                {
                    case PcfDataProviderType.NewData:
                        // New data and Access imports reuse the short caption. That text is
                        // already prefixed, so calling pFormatWindowCaption again here would
                        // double the prefix.
                        return this.WindowCaption;

                    case PcfDataProviderType.ImportFromCharAccessDb:
                        return this.WindowCaption;

                    case PcfDataProviderType.XmlFile:
                        return pFormatWindowCaption( this.DataProviderName );

                    case PcfDataProviderType.ImportFromPjtFile:
                        return pFormatWindowCaption( this.DataProviderName );

                    case PcfDataProviderType.Database:
                        return pFormatWindowCaption( GetDatabaseCaptionLong( this.DataProviderName ) );

                    default:
                        return "WindowCaptionLong ?";
                }
            }
        }


        /// <summary>
        /// Adds a test-system prefix only for CharacteristicTest or SuctionTest types. PUMPTEST is
        /// checked first, so if both evaluations are present a caption "x.pchar" becomes "PUMPTEST:
        /// x.pchar". The _View test types get no prefix because IsAnyTestEvaluation is false for
        /// them.
        /// </summary>
        private string pFormatWindowCaption( string caption )
        {
            if ( this.IsAnyTestEvaluation )
            {
                if ( this.ContainsTestEvaluationPUMPTEST )
                {
                    return string.Format( "PUMPTEST: {0}", caption );
                }
                else if ( this.ContainsTestEvaluationCATS )
                {
                    return string.Format( "CATS: {0}", caption );
                }
            }

            return caption;
        }


        /// <param name="useDisplayTitle">Set to TRUE if <see cref="DataProviderName"/> is invalid or refers to an XmlFile and if calculated file name shall be based on <see cref="DisplayTitle"/>.</param>
        public string GetDefaultFileSpec( string path, bool useDisplayTitle )
        {
            // Builds a file name according to the type. A source characteristic gets ".pchar",
            // named from DisplayTitle or from the identity values plus revision. A test evaluation
            // gets ".ptest", named from CATS or PUMPTEST data. Any other type leaves the name
            // empty before the final MkValidFileName and Path.Combine.
            string filename = "";

            if ( this.IsSourceCharacteristic )
            {
                if ( useDisplayTitle )
                {
                    filename = string.Format( "{0}{1}", GenLib.MkValidFileName( this.DisplayTitle ), ".pchar" );
                }
                else
                {
                    // The identity values have their '¦' separators turned into '_' and the
                    // revision text appended. For example, values "A¦B" at revision 3 give
                    // "A_B(Rev:3).pchar".
                    filename = string.Format( "{0}({1}){2}", 
                        this.HydraulicKey.IdentityNameValues.Replace( '¦', '_' ),
                        MkRevisionNumberText( this.RevisionNumber ),
                        ".pchar" );
                }
            }

            else if ( this.IsAnyTestEvaluation )
            {
                // CATS is tested before PUMPTEST here, while pFormatWindowCaption tests PUMPTEST
                // first. When both are present, the file name follows CATS and the caption follows
                // PUMPTEST.
                if ( this.ContainsTestEvaluationCATS )
                {
                    filename = string.Format( "t_nr_{0}_{1}{2}",
                        this.TestEvaluation.TestEvaluationCATS.TestDataSetCATS.TestId,
                        this.TestEvaluation.TestEvaluationCATS.TestType,
                        ".ptest" );
                }
                else if ( this.ContainsTestEvaluationPUMPTEST )
                {
                    string s = this.TestEvaluation.TestEvaluationPUMPTEST.FirstTestDataSet.TestDataFileNameWithoutExtension;
                    filename = string.Format( "{0}_{1}{2}", 
                        s, 
                        this.TestEvaluation.TestEvaluationPUMPTEST.TestType, 
                        ".ptest" );
                }
            }

            // The whole name is passed through MkValidFileName again, so the ".pchar" and ".ptest"
            // parts and the identity text are sanitised together before being joined to the path.
            return Path.Combine( path, GenLib.MkValidFileName( filename ) );
        }


        /// <summary>
        /// True for any revision other than the -1 sentinel, and that includes revision 0.
        /// </summary>
        public bool HasRevisionNumber
        {
            get { return this.RevisionNumber != -1; }
        }


        /// <summary>
        /// Reference to a temporary source pump characteristic in base-units so that initializing base-units related objects can be done once 
        /// for all temporary calculation objects. This reference refers to a temporary object only and is not serialzied. This reference is 
        /// valid only while calculation of calculation objects is performed. It can be used to dynamically access some base-unit-related data like 
        /// "Design.Npsh3%" required for xy-curve fitting of NSPH-Rec or "HeadPeak" for axial designs to identifiy the Max-Flow point of the 
        /// head curve. This reference is cleared when calculation of calculation objects has finished.
        /// </summary>
        public PcfPumpCharacteristic TempSourcePumpCharBU
        {
            get
            {
                // Reading the property before a calculation has set it throws instead of returning
                // null. Code that only wants to test for presence cannot use this getter.
                if ( m_TempSourcePumpCharBU == null )
                    throw new PcfPumpException( ReflectionLib.GetMethodFullName( 1, "TempSourcePumpCharBU == null: temporary Source Pump Characteristic in base-units not set."));
                return m_TempSourcePumpCharBU;
            }
            set
            {
                // Null is accepted so the reference can be cleared. A non-null value must already
                // have been converted by ConvertAsSourcePumpCharBU, since that method is the one
                // in this class that sets the SourceCharacteristicBU type.
                if ( value != null && value.PumpCharacteristicType != PcfPumpCharacteristicType.SourceCharacteristicBU )
                    throw new PcfPumpException( ReflectionLib.GetMethodFullName( 1, "Cannot set a Pump Characteristic of PumpCharateristicType = {0} as a source.", value.PumpCharacteristicType ) );
                m_TempSourcePumpCharBU = value;
            }
        }


        /// <summary>
        /// Ends a calculation pass. It nulls the base-unit source through the setter, which takes
        /// the null path and does not throw, and drops the per-curve-set temporary config and
        /// source references.
        /// </summary>
        public void ClearTemporaryCalculationReferences()
        {
            this.TempSourcePumpCharBU = null;
            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
            {
                curveSet.TempCalcConfigCurveSet = null;
                curveSet.TempSourceCurveSetBU = null;
            }
        }

        #endregion



        #region PumpChar - DataLock

        /// <summary>
        /// Indicates that this object shall be opened as read-only although target database 
        /// of this Pump Characteristic supports editing and saving of data. In contrast to 
        /// <see cref="ReadOnlySetByDataLock"/>, this property can be set / cleared by the application.
        /// </summary>
        public bool IsReadOnly
        {
            get { return m_IsReadOnly; }
            set { m_IsReadOnly = value; }
        }

        /// <summary>
        /// Indicates that this object shall be opened as read-only because another user has opened 
        /// the same PumpCharacteristic dataset in read-write mode. This kind of "IsReadOnly = true" 
        /// can only be set_by/cleared_ by the logic of handling a DataLock object. This property will
        /// only be set if the Pump Characteristic is attempted to be opened while a datalock item is 
        /// found in table [PmDb].[PMB].[LockedData] of the server-managed database.<para>
        /// In contrast to <see cref="IsReadOnly"/>, this property cannot be set / cleared by the application.</para>
        /// </summary>
        public bool ReadOnlySetByDataLock
        {
            get { return m_ReadOnlySetByDataLock; }
            set { m_ReadOnlySetByDataLock = value; }
        }

        /// <summary>
        /// Sets properties LockLoginName, LockComputerName, LockFirstName, LockLastName, 
        /// LockDateString.  This method is typically called by PumpCharacteristicsTable.
        /// </summary>
        public void SetDataLockInfo(
            string lockLoginName, string lockComputerName, 
            string lockFirstName, string lockLastName, string lockDateString )
        {
            // The only writer of the five lock fields, because their properties have getters only.
            // All five are overwritten together and no value is checked.
            m_LockLoginName = lockLoginName;
            m_LockComputerName = lockComputerName;
            m_LockFirstName = lockFirstName;
            m_LockLastName = lockLastName;
            m_LockDateString = lockDateString;
        }

        /// <summary>
        /// From property LoginName of a PcfDataLockItem found in table [LockedData] of the server-managed 
        /// database for this object. Default = "".
        /// </summary>
        public string LockLoginName
        {
            get { return m_LockLoginName; }
        }

        /// <summary>
        /// From property ComputerName of a PcfDataLockItem found in table [LockedData] of the server-managed 
        /// database for this object. Default = "".
        /// </summary>
        public string LockComputerName
        {
            get { return m_LockComputerName; }
        }

        /// <summary>
        /// From property FirstName of a PcfDataLockItem found in table [LockedData] of the server-managed 
        /// database for this object. Default = "".
        /// </summary>
        public string LockFirstName
        {
            get { return m_LockFirstName; }
        }

        /// <summary>
        /// From property LastName of a PcfDataLockItem found in table [LockedData] of the server-managed 
        /// database for this object. Default = "".
        /// </summary>
        public string LockLastName
        {
            get { return m_LockLastName; }
        }

        /// <summary>
        /// From property LockDateString of a PcfDataLockItem found in table [LockedData] of the server-managed 
        /// database for this object. Default = "".
        /// </summary>
        public string LockDateString
        {
            get { return m_LockDateString; }
        }

        #endregion



        #region PcfObjectBase

        public override string ObjectName
        {
            // The object name is built from the display text of the current type, so it changes
            // when a conversion rewrites PumpCharacteristicType.
            get { return string.Format( "Pump Characteristic - {0}", EnumLib.GetDisplayText<PcfPumpCharacteristicType>( this.PumpCharacteristicType ) ); }
        }

        public override PcfObjectCategory ObjectCategory
        {
            get { return PcfObjectCategory.Char; }
        }


        /// <summary>
        /// The current PumpChar object has no identit and thus cannot be referenced or linked 
        /// to any other object. This method always returns non-initialized PcfObjectIdentity and has 
        /// therfore no effect.
        /// </summary>
        public override PcfObjectIdentity GetObjectIdentity()
        {
            // Returns a fresh identity that carries only the category, so nothing can be linked to
            // this object through it.
            return new PcfObjectIdentity( PcfObjectCategory.Char );
        }


        #endregion



        #region PumpChar - general / identity --------------------

        /// <summary>
        /// Persisted as an XML attribute. OpenFromFile and OpenFromDb overwrite the loaded value
        /// with the actual source after reading.
        /// </summary>
        [Persist( IsXmlAttribute = true )]
        public PcfDataProviderType DataProviderType
        {
            get { return m_DataProviderType; }
            set { m_DataProviderType = value; }
        }

        /// <summary>
        /// True only for NewData. HasChanges treats such data as unsaved regardless of
        /// m_ChangeMade.
        /// </summary>
        public bool IsNewData
        {
            get { return this.DataProviderType == PcfDataProviderType.NewData; }
        }


        /// <summary>
        /// Holds a file path for XmlFile and PJT imports and a MkDatabaseKey string for Database.
        /// The caption properties interpret it differently per provider.
        /// </summary>
        [Persist( IsXmlAttribute = true )]
        public string DataProviderName
        {
            get { return m_DataProviderName; }
            set { m_DataProviderName = value; }
        }


        /// <summary>
        /// Persisted. SaveToDb increments it before building the new database key and restores it
        /// if the save fails.
        /// </summary>
        [Persist( IsXmlAttribute = true )]
        public int RevisionNumber
        {
            get { return m_RevisionNumber; }
            set { m_RevisionNumber = value; }
        }


        [Persist( IsXmlAttribute = true )]
        public PcfRevisionControlMode RevisionControlMode
        {
            get { return m_RevisionControlMode; }
            set { m_RevisionControlMode = value; }
        }


        [Persist( IsXmlAttribute = true )]        
        public PcfPumpCharacteristicType PumpCharacteristicType
        {
            get { return m_PumpCharacteristicType; }
            set { m_PumpCharacteristicType = value; }
        }


        /// <summary>
        /// Written even when empty. FromXml fills an empty value with PcfSystem.ApplicationInfo,
        /// and ToXmlFile overwrites it with the current value before every file write.
        /// </summary>
        [Persist( WriteEmptyValue = true )]
        public string ApplicationInfo
        {
            get { return m_ApplicationInfo; }
            set { m_ApplicationInfo = value; }
        }


        [Persist( WriteEmptyValue = true )]
        [PcfDataItem( PcfDataItemGroup.Char, "LastEditDate", "Last date/time when this Pump Characteristic was edited." )]
        public string LastEditDateString
        {
            get { return m_LastEditDateString; }
            set { m_LastEditDateString = value; }
        }


        [PcfDataItem( PcfDataItemGroup.Char, "LastEditUser", "Last user name who edited this Pump Characteristic" )]
        [Persist( WriteEmptyValue = true )]
        public string LastEditUserName
        {
            get { return m_LastEditUserName; }
            set { m_LastEditUserName = value; }
        }


        [Persist( WriteEmptyValue = true )]
        [PcfDataItem( PcfDataItemGroup.Char, "LastEditComputer", "Last computer name where this Pump Characteristic was edited." )]
        public string LastEditComputerName
        {
            get { return m_LastEditComputerName; }
            set { m_LastEditComputerName = value; }
        }


        /// <summary>
        /// Each missing part is replaced by "unknown". For example, an empty computer name gives "
        /// 2020-... / user / unknown". The leading space is part of the returned text.
        /// </summary>
        public string LastEditInfo
        {
            get
            {
                return string.Format( " {0} / {1} / {2}",
                    this.LastEditDateString.Length > 0 ? this.LastEditDateString : "unknown",
                    this.LastEditUserName.Length > 0 ? this.LastEditUserName : "unknown",
                    this.LastEditComputerName.Length > 0 ? this.LastEditComputerName : "unknown" );
            }
        }


        /// <summary>
        /// Saves the current trio before stamping the present time, user and computer, so a failed
        /// save can undo it. The backup has one level only: two calls in a row lose the values from
        /// before the first call.
        /// </summary>
        public void SetLastEditInfo( string userName, string computerName )
        {
            m_CurLastEditDateString = this.LastEditDateString;
            m_CurLastEditUserName = this.LastEditUserName;
            m_CurLastEditComputerName = this.LastEditComputerName;

            // The date is stored as text through ConvLib, so all three last-edit fields remain
            // strings.
            this.LastEditDateString = ConvLib.DateTimeToANSIString( DateTime.Now );
            this.LastEditUserName = userName;
            this.LastEditComputerName = computerName;
        }


        /// <summary>
        /// Restores the values saved by the most recent SetLastEditInfo. Called without a prior
        /// SetLastEditInfo, it writes the backup fields' initial empty strings.
        /// </summary>
        public void RestoreCurrentLastEditInfo()
        {
            this.LastEditDateString = m_CurLastEditDateString;
            this.LastEditUserName = m_CurLastEditUserName;
            this.LastEditComputerName = m_CurLastEditComputerName;
        }


        [Persist]
        public string ImportInfo
        {
            get { return m_ImportInfo; }
            set { m_ImportInfo = value; }
        }


        [Persist]
        public string ObjectGuid
        {
            // A GUID is created on the first read while the field is empty and is kept from then
            // on. Setting an empty string makes the next read create a new one.
            get
            {
                if ( m_ObjectGuid.Length == 0 )
                    m_ObjectGuid = Guid.NewGuid().ToString();
                return m_ObjectGuid;
            }
            set { m_ObjectGuid = value; }
        }

        #endregion



        #region PumpChar - data objects -----------------------

        [PcfDataTreeNode]
        public PcfHydraulicKey HydraulicKey
        {
            get { return m_HydraulicKey; }
        }


        [PcfDataTreeNode]
        public PcfPumpCharacteristicGeneralInfo GeneralInfo
        {
            get { return m_GeneralInfo; }
        }


        [PcfDataTreeNode( "Fluid Properties (All Curve Sets)" )]        
        public PcfFluidProperties FluidPropertiesPumpInlet
        {
            get { return m_FluidPropertiesPumpInlet; }
        }

        /// <summary>
        /// Replaces the reference without checks. ToXml skips a null value, and FromXml itself sets
        /// null when the element is absent.
        /// </summary>
        public void SetFluidPropertiesPumpInlet( PcfFluidProperties fluidPropertiesPumpInlet )
        {
            m_FluidPropertiesPumpInlet = fluidPropertiesPumpInlet;
        }


        [PcfDataTreeNode]
        public PcfPumpCharacteristicCalculationRules CalculationRules
        {
            get { return m_CalculationRules; }
        }


        [PcfDataTreeNode]
        public PcfPumpCharacteristicOperatingLimits OperatingLimits
        {
            get { return m_OperatingLimits; }
        }


        // View only
        public PcfPumpCharacteristicCurveDataRanges CurveDataRanges
        {
            get { return m_CurveDataRanges; }
        }

        /// <summary>
        /// Widens the stored ranges to cover every curve in CharCurveSets and never narrows them,
        /// so values from earlier calls stay. Y limits are padded by ySpaceFact: the minimum is
        /// divided and the maximum multiplied. Iso-NPSH curves are mapped unpadded onto NPSH, head
        /// and flow together.
        /// </summary>
        public void VerifyCurveDataRanges( double ySpaceFact )
        {
            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
            {
                foreach ( PcfPumpCurve pumpCurve in curveSet.PumpCurves )
                {
                    // With ySpaceFact 1.2, a curve spanning 10 to 50 contributes about 8.33 and 60
                    // to its group's range.
                    double yMin = pumpCurve.YMin / ySpaceFact;
                    double yMax = pumpCurve.YMax * ySpaceFact;

                    PcfPumpCurveGroup curveGroup = pumpCurve.CurveGroup;

                    if ( curveGroup == PcfPumpCurveGroup.HeadCurves )
                    {
                        this.CurveDataRanges.HeadMin = Math.Min( this.CurveDataRanges.HeadMin, yMin );
                        this.CurveDataRanges.HeadMax = Math.Max( this.CurveDataRanges.HeadMax, yMax );
                    }
                    else if ( curveGroup == PcfPumpCurveGroup.EtaCurves )
                    {
                        this.CurveDataRanges.EtaMin = Math.Min( this.CurveDataRanges.EtaMin, yMin );
                        this.CurveDataRanges.EtaMax = Math.Max( this.CurveDataRanges.EtaMax, yMax );
                    }
                    else if ( curveGroup == PcfPumpCurveGroup.NpshCurves )
                    {
                        this.CurveDataRanges.NpshMin = Math.Min( this.CurveDataRanges.NpshMin, yMin );
                        this.CurveDataRanges.NpshMax = Math.Max( this.CurveDataRanges.NpshMax, yMax );
                    }
                    else if ( curveGroup == PcfPumpCurveGroup.PowerCurves )
                    {
                        this.CurveDataRanges.PowerMin = Math.Min( this.CurveDataRanges.PowerMin, yMin );
                        this.CurveDataRanges.PowerMax = Math.Max( this.CurveDataRanges.PowerMax, yMax );
                    }
                    else if ( curveGroup == PcfPumpCurveGroup.IsoNpshCurves )
                    {
                        // On iso-NPSH curves X is NPSH and Y is head, and the curve's single flow
                        // value IsoNpsh_IsoFlow sets both flow limits.
                        this.CurveDataRanges.NpshMin = Math.Min( this.CurveDataRanges.NpshMin, pumpCurve.XMin );
                        this.CurveDataRanges.NpshMax = Math.Max( this.CurveDataRanges.NpshMax, pumpCurve.XMax );
                        this.CurveDataRanges.HeadMin = Math.Min( this.CurveDataRanges.HeadMin, pumpCurve.YMin );
                        this.CurveDataRanges.HeadMax = Math.Max( this.CurveDataRanges.HeadMax, pumpCurve.YMax );
                        this.CurveDataRanges.FlowMin = Math.Min( this.CurveDataRanges.FlowMin, pumpCurve.IsoNpsh_IsoFlow );
                        this.CurveDataRanges.FlowMax = Math.Max( this.CurveDataRanges.FlowMax, pumpCurve.IsoNpsh_IsoFlow );
                    }

                    // Every other curve, including groups matched by none of the branches above,
                    // widens the flow range from its X span without padding.
                    if ( curveGroup != PcfPumpCurveGroup.IsoNpshCurves )
                    {
                        this.CurveDataRanges.FlowMin = Math.Min( this.CurveDataRanges.FlowMin, pumpCurve.XMin );
                        this.CurveDataRanges.FlowMax = Math.Max( this.CurveDataRanges.FlowMax, pumpCurve.XMax );
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new range from only the CharCurveSets curves of the requested group, ignoring
        /// the iso-eta and system sets. If no curve matches, the result is whatever a new
        /// XYDataRange holds.
        /// </summary>
        public XYDataRange GetCurveDataRange( PcfPumpCurveGroup curveGroup )
        {
            XYDataRange dataRange = new XYDataRange();

            foreach ( PcfPumpCurveSet pumpCurveSet in this.CharCurveSets )
            {
                foreach ( PcfPumpCurve pumpCurve in pumpCurveSet.PumpCurves )
                {
                    if ( pumpCurve.CurveGroup == curveGroup )
                    {
                        dataRange.MapRange( pumpCurve.XMin, pumpCurve.XMax, pumpCurve.YMin, pumpCurve.YMax );
                    }
                }
            }

            return dataRange;
        }



        public UnitConfig UnitConfigPumpChar
        {
            get { return m_UnitConfigPumpChar; }
        }

        /// <summary>
        /// Only a config of type PumpCharacteristic is accepted. Any other type throws
        /// PcfPumpException, and a null argument throws when its type is read.
        /// </summary>
        public void SetUnitConfigPumpChar( UnitConfig unitConfigPumpChar )
        {
            if ( unitConfigPumpChar.UnitConfigType != UnitConfigType.PumpCharacteristic )
                throw new PcfPumpException( ReflectionLib.GetMethodFullName( 1,
                    "Implementation violation: The type of the passed unitConfigPumpChar object is not {0}.",
                    UnitConfigType.PumpCharacteristic ) );
            m_UnitConfigPumpChar = unitConfigPumpChar;
        }


        public bool IsNonDimHydraulicUnitSettingsAllowed
        {
            // Reading this calls InitNonDimFactors on each curve set, so it also initialises
            // factors. It stops at the first failure, leaving later sets untouched. With no curve
            // sets it is true.
            get
            {
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                    if ( !curveSet.InitNonDimFactors() )
                        return false;
                return true;
            }
        }


        /// <summary>
        /// Switches between dimensioned and non-dimensional hydraulic units. If the config already
        /// matches the request, it returns true at once. Otherwise it is allowed only for view and
        /// calculated types, and only after the non-dim factors initialise. It then clones the
        /// config, changes the hydraulic settings, converts the data from the old config to the
        /// clone, and installs the clone.
        /// </summary>
        public bool SwapNonDimHydraulicUnitSettings( 
            bool makeNonDimHydraulicUnitSettings, 
            PcfPumpCurveSet optionalFreeCurveSet,
            ErrorInfo errInfo )
        {
            bool isNonDimHydraulicUnitSettingsActive = this.UnitConfigPumpChar.IsNonDimHydraulicUnitSettings;
            // This early return covers both no-op cases. Past it, the requested state always
            // differs from the active one.
            if ( isNonDimHydraulicUnitSettingsActive == makeNonDimHydraulicUnitSettings )
                return true;


            switch ( this.PumpCharacteristicType )
            {
                case PcfPumpCharacteristicType.SourceCharacteristic_View:
                case PcfPumpCharacteristicType.CalculatedCharacteristic:
                case PcfPumpCharacteristicType.CharacteristicTest_View:
                case PcfPumpCharacteristicType.SuctionTest_View:
                    // ok
                    break;

                default:
                    if ( errInfo != null )
                        errInfo.AddError( "Using method SwapNonDimHydraulicUnits() is not allowed for PumpCharacteristicType = {0}.", this.PumpCharacteristicType );
                    return false;
            }


            // This check also initialises each curve set's non-dim factors, which
            // pConvertHydraulicUnits relies on afterwards.
            if ( !this.IsNonDimHydraulicUnitSettingsAllowed )
            {
                if ( errInfo != null )
                    errInfo.AddError( "Cannot initialize factors for non-dimensioned units." );
                return false;
            }


            if ( makeNonDimHydraulicUnitSettings && !isNonDimHydraulicUnitSettingsActive )
            {
                // make non-dim active -> freeze-frame active unitConfig and make new one
                UnitConfig newUnitConfigPumpChar = this.UnitConfigPumpChar.CloneObjectGraph();
                newUnitConfigPumpChar.SetHydraulicUnitSettingsToNonDimUnits();

                // The data is converted while the old config is still installed, because the old
                // config is passed explicitly as the source. SetUnitConfigPumpChar runs only after
                // the conversion succeeds.
                if ( !this.pConvertHydraulicUnits( this.UnitConfigPumpChar, newUnitConfigPumpChar, optionalFreeCurveSet, errInfo ) )
                    return false;
                
                this.SetUnitConfigPumpChar( newUnitConfigPumpChar );
            }

            else if ( !makeNonDimHydraulicUnitSettings )
            {
                // make non-dim inactive
                if ( isNonDimHydraulicUnitSettingsActive )
                {
                    // non-dim is active so anyway make a new one and use the base units
                    UnitConfig newUnitConfigPumpChar = this.UnitConfigPumpChar.CloneObjectGraph();
                    // Leaving non-dim mode restores base units, not the units that were active
                    // before non-dim was switched on.
                    newUnitConfigPumpChar.SetHydraulicUnitSettingsToBaseUnits();

                    if ( !this.pConvertHydraulicUnits(this.UnitConfigPumpChar, newUnitConfigPumpChar, optionalFreeCurveSet, errInfo ) )
                        return false;
                
                    this.SetUnitConfigPumpChar( newUnitConfigPumpChar );
                }
            }

            return true;
        }


        /// <summary>
        /// Converts hydraulic data, then geometric data, then fluid properties, stopping at the
        /// first failure. It does not install newUnitConfig itself, so callers follow a true result
        /// with SetUnitConfigPumpChar. The fluid conversion reports no result.
        /// </summary>
        public bool SwapAllUnitSettings( UnitConfig oldUnitConfig, UnitConfig newUnitConfig, ErrorInfo errInfo )
        {
            bool ok = this.pConvertHydraulicUnits( oldUnitConfig, newUnitConfig, null, errInfo );
            if ( ok )
                ok = this.pConvertGeomUnits( oldUnitConfig, newUnitConfig, errInfo );
            if ( ok )
                this.FluidPropertiesPumpInlet.ConvertUnits( oldUnitConfig, newUnitConfig );
            return ok;
        }

        #endregion



        #region PumpChar - pump curves ---------------------------

        /// <summary>
        /// Collection of PcfPumpCurveSet objects representing all pump curve sets read from a characteristic for archiving purposes.
        /// </summary>
        public PcfPumpCurveSetCollection PreviousCharCurveSets
        {
            get { return m_PreviousCharCurveSets; }
        }


        [PcfDataTreeNode]
        public PcfOpRangeSetCollection CharOpRangeSets
        {
            get { return m_CharOpRangeSets; }
        }


        /// <summary>
        /// Collection of PcfPumpCurveSet objects either for viewing a Pump Characteristic in PumpCharGraph or for storing calulation results of a calculation or test evaluation.
        /// </summary>
        [PcfDataTreeNode]
        public PcfPumpCurveSetCollection CharCurveSets
        {
            get { return m_CharCurveSets; }
        }


        [PcfDataTreeNode]
        public PcfPumpSpecificPointCollection CharSpecificPoints
        {
            get { return m_CharSpecificPoints; }
        }


        /// <summary>
        /// Iso-Eta pump curves not collected within a pump curve set container.
        /// These curves are not deep cloned for performance-calc recalcuatilions since these are independent of hydraulic design.
        /// </summary>
        [PcfDataTreeNode]
        public PcfPumpCurveSet IsoEtaCurveSet
        {
            get { return m_IsoEtaCurveSet; }
        }


        /// <summary>
        /// System curves not collected within a pump curve set container.
        /// These curves are not deep cloned for performance-calc recalcuatilions since these are independent of hydraulic design.
        /// </summary>
        [PcfDataTreeNode]
        public PcfPumpCurveSet SystemCurveSet
        {
            get { return m_SystemCurveSet; }
        }                

        #endregion



        #region PumpChar - test evaluation ---------------------------------------

        [PcfDataTreeNode]
        public PcfTestEvaluation TestEvaluation
        {
            get { return m_TestEvaluation; }
        }


        /// <summary>
        /// Replaces the whole evaluation object. ClearForCalculation and ConvertToSourcePumpChar
        /// only clear the existing one.
        /// </summary>
        public void SetTestEvaluation( PcfTestEvaluation testEvaluation )
        {
            m_TestEvaluation = testEvaluation;
        }

        #endregion



        #region PumpChar - graph -------------------------------------------------

        [PcfDataTreeNode( IgnoreAsDataTreeMember = true )]
        public PcfPumpCharacteristicChart PumpCharChart
        {
            get { return m_PumpCharChart; }
        }


        // view stuff

        public bool IsViewPerfCalc
        {
            // Delegates to the chart, so the flag lives with the chart state that ToXml writes
            // out.
            get { return this.PumpCharChart.PumpCharChartPerfCalc.IsPerfCalc; }
        }

        public void ClearViewPerfCalc()
        {
            // Once no calculation is shown, nothing can be stale, so the invalid flag is reset as
            // well.
            this.PumpCharChart.PumpCharChartPerfCalc.ClearPerfCalc();
            m_IsViewPerfCalcInvalid = false;
        }

        public void SetViewPerfCalc( PcfPumpPerformanceCalculation perfCalc )
        {
            this.PumpCharChart.PumpCharChartPerfCalc.SetPerfCalc( perfCalc );
            // A newly set calculation matches the current data, so any earlier staleness is
            // dropped.
            m_IsViewPerfCalcInvalid = false;
        }


        /// <summary>
        /// Clears the perf calc held by the characteristic nested inside the shown performance
        /// calculation, not this object's own one. OpenFromFile and OpenFromDb call it right after
        /// loading.
        /// </summary>
        internal void ClearErrouneousViewPerfCalc()
        {
            if ( this.IsViewPerfCalc )
                this.PumpCharChart.PumpCharChartPerfCalc.PerfCalc.Ppc.PumpCharacteristic.ClearViewPerfCalc();
        }

        #endregion



        #region PumpChar - derived stuff ---------------------------

        /// <summary>
        /// Returns <see cref="GeneralInfo"/>.DisplayTitle
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Display Title" )]
        public string DisplayTitle
        {
            get { return this.GeneralInfo.DisplayTitle; }
        }

        public string DisplayTitleWithRevisionNumber
        {
            // For example, title "Pump X" with revision -1 gives "Pump X (Rev:none)".
            get { return string.Format( "{0} ({1})", this.DisplayTitle, MkRevisionNumberText( this.RevisionNumber ) ); }
        }

        /// <summary>
        /// Returns <see cref="GeneralInfo"/>.PumpSize
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump Size" )]
        public string PumpSize
        {
            get { return this.GeneralInfo.PumpSize; }
        }

        [PcfDataItem( PcfDataItemGroup.Char, "", "Nozzle Size Suction", UnitGroupNameKey = "Dimension" )]
        public double NozzleSizeSuction
        {
            get { return this.GeneralInfo.NozzleSizeSuction; }
        }


        [PcfDataItem( PcfDataItemGroup.Char, "", "Nozzle Size Discharge", UnitGroupNameKey = "Dimension" )]
        public double NozzleSizeDischarge
        {
            get { return this.GeneralInfo.NozzleSizeDischarge; }
        }


        [PcfDataItem( PcfDataItemGroup.Char, "", "Wear Ring Clearance" )]
        public string WearRingClearance
        {
            // The enum values are shown through their display text, so this data item is a string,
            // not the enum.
            get { return EnumLib.GetDisplayText<PcfWearRingClearance>( this.GeneralInfo.WearRingClearance ); }
        }


        [PcfDataItem( PcfDataItemGroup.Char, "", "Max. Solid Size", UnitGroupNameKey = "Dimension" )]
        public double MaxSolidSize
        {
            get { return this.GeneralInfo.MaxSolidSize; }
        }


        [PcfDataItem( PcfDataItemGroup.Char, "", "Alias Nq" )]
        public double AliasNq
        {
            get { return this.GeneralInfo.AliasNq; }
        }


        [PcfDataItem( PcfDataItemGroup.Char, "", "Drawing No." )]
        public string DrawingNo
        {
            get { return this.GeneralInfo.DrawingNo; }
        }


        [PcfDataItem( PcfDataItemGroup.Char, "", "First Issue Date" )]
        public string FirstIssueDate
        {
            get { return this.GeneralInfo.FirstIssueDate; }
        }


        [PcfDataItem( PcfDataItemGroup.Char, "", "First Editor Name" )]
        public string FirstEditorName
        {
            get { return this.GeneralInfo.FirstEditorName; }
        }


        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump Design" )]
        public string PumpDesign
        {
            get { return EnumLib.GetDisplayText<PcfPumpDesign>( this.GeneralInfo.PumpDesign ); }
        }


        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump Style" )]
        public string PumpStyle
        {
            get { return EnumLib.GetDisplayText<PcfPumpStyle>( this.GeneralInfo.PumpStyle ); }
        }


        [PcfDataItem( PcfDataItemGroup.Char, "", "Description" )]
        public string Description
        {
            get { return this.GeneralInfo.Description; }
        }


        public bool IsRadialPumpDesign
        {
            get { return this.GeneralInfo.PumpDesign == PcfPumpDesign.Radial; }
        }


        public bool IsAxialPumpDesign
        {
            get { return this.GeneralInfo.PumpDesign == PcfPumpDesign.Axial; }
        }


        public bool IsMultiphasePumpDesign
        {
            get { return this.GeneralInfo.PumpDesign == PcfPumpDesign.Multiphase; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MinD2ExecPercentLimit">MinD2ExecPercentLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Min. allowed D2Exec [% D2Full]", ValueRound = -1 )]
        public double MinD2ExecPercent
        {
            get { return this.OperatingLimits.MinD2ExecPercentLimit; }
        }

        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MaxD2ExecPercentLimit">MaxD2ExecPercentLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Max. allowed D2Exec [% D2Full]", ValueRound = -1 )]
        public double MaxD2ExecPercent
        {
            get { return this.OperatingLimits.MaxD2ExecPercentLimit; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MinFlowBEPPercentLimit">MinFlowBEPPercentLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Min. allowed Operating Range (AOR) [% BEP Flow]", ValueRound = -1 )]
        public double MinAOR
        {
            get { return this.OperatingLimits.MinFlowBEPPercentLimit; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MaxFlowBEPPercentLimit">MaxFlowBEPPercentLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Max. allowed Operating Range (AOR) [% BEP Flow]", ValueRound = -1 )]
        public double MaxAOR
        {
            get { return this.OperatingLimits.MaxFlowBEPPercentLimit; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MinShortTermFlowBEPPercentLimit">MinShortTermFlowBEPPercentLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Min. limited Operating Range (LOR) [% BEP Flow]", ValueRound = -1 )]
        public double MinLOR
        {
            get { return this.OperatingLimits.MinShortTermFlowBEPPercentLimit; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MaxShortTermFlowBEPPercentLimit">MaxShortTermFlowBEPPercentLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Max. limited Operating Range (LOR) [% BEP Flow]", ValueRound = -1 )]
        public double MaxLOR
        {
            get { return this.OperatingLimits.MaxShortTermFlowBEPPercentLimit; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MinPreferredOperatingRangeBEPPercentLimit">MinPreferredOperatingRangeBEPPercentLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Min. Preferred Operating Range (POR) [% BEP Flow]", ValueRound = -1 )]
        public double MinPOR
        {
            get { return this.OperatingLimits.MinPreferredOperatingRangeBEPPercentLimit; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MaxPreferredOperatingRangeBEPPercentLimit">MaxPreferredOperatingRangeBEPPercentLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Max. Preferred Operating Range (POR) [% BEP Flow]", ValueRound = -1 )]
        public double MaxPOR
        {
            get { return this.OperatingLimits.MaxPreferredOperatingRangeBEPPercentLimit; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MinPumpSpeedLimit">MinPumpSpeedLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Min. allowed Pump Speed", UnitGroupNameKey = "PumpSpeed" )]
        public double MinPumpSpeed
        {
            get { return this.OperatingLimits.MinPumpSpeedLimit; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MaxPumpSpeedLimit">MaxPumpSpeedLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Max. allowed Pump Speed", UnitGroupNameKey = "PumpSpeed" )]
        public double MaxPumpSpeed
        {
            get { return this.OperatingLimits.MaxPumpSpeedLimit; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MinStageNumberLimit">MinStageNumberLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Min. allowed Stage Number" )]
        public int MinStageNumber
        {
            get { return this.OperatingLimits.MinStageNumberLimit; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MaxStageNumberLimit">MaxStageNumberLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Max. allowed Stage Number" )]
        public int MaxStageNumber
        {
            get { return this.OperatingLimits.MaxStageNumberLimit; }
        }


        /// <summary>
        /// Returns <see cref="OperatingLimits"/>.<see cref="PcfPumpCharacteristicOperatingLimits.MaxPressurePumpInletLimit">MaxPressurePumpInletLimit</see>.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Max. allowed pressure at Pump Inlet Branch", UnitGroupNameKey = "FluidPressure" )]
        public double MaxPressPumpInlet
        {
            get { return this.OperatingLimits.MaxPressurePumpInletLimit; }
        }

        
        /// <summary>
        /// CurveSetNo of a CurveSet that contains a design point, or 0 if no design point exists.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "CurveSet No. of CurveSet containing Design Point" )]
        public int CurveSetNoDesignPoint
        {
            get
            {
                // Returns 0 when no curve set is marked as the design-point set, so 0 cannot be a
                // real curve set number here.
                if ( this.CharCurveSet_DesignPoint == null )
                    return 0;
                else
                    return this.CharCurveSet_DesignPoint.CurveSetNo;
            }
        }


        /// <summary>
        /// Returns X-value of specific point type "Design", head curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump Flow of calculated Design Point", UnitGroupNameKey = "PumpFlow", OldVarNameVB = "Design.Flow" )]
        public double DesignFlow
        {
            // Like every Design and SecOp value below, this is non-zero only for a
            // CalculatedCharacteristic that has a design curve set. Any other type, or no design
            // set, gives 0.0.
            get { return this.pGetDesignCurveSetSpecificPointXValue( PcfPumpPointType.Design, PcfPumpCurveType.Head ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Design", head curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump Head of calculated Design Point", UnitGroupNameKey = "PumpHead", OldVarNameVB = "Design.Head" )]
        public double DesignHead
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Design, PcfPumpCurveType.Head ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Design", Eta curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump Efficiency of calculated Design Point", UnitGroupNameKey = "PumpEfficiency", OldVarNameVB = "Design.Eta" )]
        public double DesignEta
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Design, PcfPumpCurveType.Eta ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Design", Power curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump Power of calculated Design Point", UnitGroupNameKey = "PumpPower", OldVarNameVB = "Design.Power" )]
        public double DesignPower
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Design, PcfPumpCurveType.Power ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Design", Npsh3 curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH 3% of calculated Design Point", UnitGroupNameKey = "PumpNpsh", OldVarNameVB = "Design.Npsh3%" )]
        public double DesignNpsh3
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Design, PcfPumpCurveType.Npsh3 ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Design", Npsh1 curve of the design CurveSet.
        /// In contrast to other density related variables, the VB approach required to compensate curve fitting deviations
        /// beacuse a NPSH1 intersection, taken from a curve set fit curve, could have shifted several points right.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH 1% of calculated Design Point", UnitGroupNameKey = "PumpNpsh" )]
        public double DesignNpsh1
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Design, PcfPumpCurveType.Npsh1 ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Design", Npsh0 curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH 0% of calculated Design Point", UnitGroupNameKey = "PumpNpsh" )]
        public double DesignNpsh0
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Design, PcfPumpCurveType.Npsh0 ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Design", NpshFc curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH Fc of calculated Design Point", UnitGroupNameKey = "PumpNpsh" )]
        public double DesignNpshFc
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Design, PcfPumpCurveType.NpshFc ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Design", NpshIcS curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH IcS of calculated Design Point", UnitGroupNameKey = "PumpNpsh" )]
        public double DesignNpshIcS
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Design, PcfPumpCurveType.NpshIcS ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Design", NpshIcP curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH IcP of calculated Design Point", UnitGroupNameKey = "PumpNpsh" )]
        public double DesignNpshIcP
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Design, PcfPumpCurveType.NpshIcP ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Design", Npsh_Rec curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH Rec of calculated Design Point", UnitGroupNameKey = "PumpNpsh" )]
        public double DesignNpshRec
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Design, PcfPumpCurveType.Npsh_Rec ); }
        }

        /// <summary>
        /// Returns X-value of specific point type "Operating", head curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump Flow of calculated Secondary Operating Point", UnitGroupNameKey = "PumpFlow" )]
        public double SecOpFlow
        {
            // The SecOp values use the Operating point type on the same design curve set as the
            // Design values.
            get { return this.pGetDesignCurveSetSpecificPointXValue( PcfPumpPointType.Operating, PcfPumpCurveType.Head ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Operating", head curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump Head of calculated Secondary Operating Point", UnitGroupNameKey = "PumpHead" )]
        public double SecOpHead
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Operating, PcfPumpCurveType.Head ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Operating", Eta curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump Efficiency of calculated Secondary Operating Point", UnitGroupNameKey = "PumpEfficiency" )]
        public double SecOpEta
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Operating, PcfPumpCurveType.Eta ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Operating", Power curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump Power of calculated Secondary Operating Point", UnitGroupNameKey = "PumpPower" )]
        public double SecOpPower
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Operating, PcfPumpCurveType.Power ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Operating", Npsh3 curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH 3% of calculated Secondary Operating Point", UnitGroupNameKey = "PumpNpsh" )]
        public double SecOpNpsh3
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Operating, PcfPumpCurveType.Npsh3 ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Operating", Npsh1 curve of the design CurveSet.
        /// In contrast to other density related variables, the VB approach required to compensate curve fitting deviations.
        /// beacuse a NPSH1 intersection, taken from a curve set fit curve, could have shifted several points right.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH 1% of calculated  Secondary Operating Point", UnitGroupNameKey = "PumpNpsh" )]
        public double SecOpNpsh1
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Operating, PcfPumpCurveType.Npsh1 ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Operating", Npsh0 curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH 0% of calculated Secondary Operating Point", UnitGroupNameKey = "PumpNpsh" )]
        public double SecOpNpsh0
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Operating, PcfPumpCurveType.Npsh0 ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Operating", NpshFc curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH Fc of calculated Secondary Operating Point", UnitGroupNameKey = "PumpNpsh" )]
        public double SecOpNpshFc
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Operating, PcfPumpCurveType.NpshFc ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Operating", NpshIcS curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH IcS of calculated Secondary Operating Point", UnitGroupNameKey = "PumpNpsh" )]
        public double SecOpNpshIcS
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Operating, PcfPumpCurveType.NpshIcS ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Operating", NpshIcP curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH IcP of calculated Secondary Operating Point", UnitGroupNameKey = "PumpNpsh" )]
        public double SecOpNpshIcP
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Operating, PcfPumpCurveType.NpshIcP ); }
        }

        /// <summary>
        /// Returns Y-value of specific point type "Operating", Npsh_Rec curve of the design CurveSet.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "", "Pump NPSH Rec of calculated Secondary Operating Point", UnitGroupNameKey = "PumpNpsh" )]
        public double SecOpNpshRec
        {
            get { return this.pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType.Operating, PcfPumpCurveType.Npsh_Rec ); }
        }


        /// <summary>
        /// Returns the X-value ("flow") of a specific point of the passed type and curve of type "Head" of the design CurveSet.
        /// </summary>
        /// <param name="curveType">Must be PcfPumpCurveType.Head</param>
        private double pGetDesignCurveSetSpecificPointXValue( PcfPumpPointType pointType, PcfPumpCurveType curveType )
        {
            // Shared by the flow value. It reads the point from the given curve on the design
            // curve set and keeps X. The curveType must be Head, as the param comment requires.
            if ( this.PumpCharacteristicType == PcfPumpCharacteristicType.CalculatedCharacteristic )
            {
                PcfPumpCurveSet designCurveSet = this.CharCurveSet_DesignPoint;
                if ( designCurveSet != null )
                {
                    // The flag passed on is the inverse of the set's own non-dim setting. A set
                    // already in non-dim settings gets false, and a dimensioned set gets true.
                    bool isInNonDimFactor = !designCurveSet.IsNonDimHydraulicUnitSettings;
                    double xValue, yValue;
                    designCurveSet.GetPumpCurveSpecificPointValues( pointType, isInNonDimFactor, out xValue, out yValue, curveType );
                    return xValue;
                }
            }
            return 0.0;
        }

        /// <summary>
        /// Returns the Y-value ("performance parameter") of a specific point of the passed type and curve of the design CurveSet.
        /// </summary>
        private double pGetDesignCurveSetSpecificPointYValue( PcfPumpPointType pointType, PcfPumpCurveType curveType )
        {
            // Same lookup as the X variant, but it keeps the Y value, so one routine serves head,
            // eta, power and the NPSH types.
            if ( this.PumpCharacteristicType == PcfPumpCharacteristicType.CalculatedCharacteristic )
            {
                PcfPumpCurveSet designCurveSet = this.CharCurveSet_DesignPoint;
                if ( designCurveSet != null )
                {
                    bool isInNonDimFactor = !designCurveSet.IsNonDimHydraulicUnitSettings;
                    double xValue, yValue;
                    designCurveSet.GetPumpCurveSpecificPointValues( pointType, isInNonDimFactor, out xValue, out yValue, curveType );
                    return yValue;
                }
            }
            return 0.0;
        }


        // DesignCurveSet

        /// <summary>
        /// Returns the maximum value of BEP flow of all CurveSet objects; if neighter a CurveSet specific BEP value is available (non initialized or == 0.0),
        /// return flow of a specific Eta point of the Eta curve,, or 0 if no eta curve exists.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "EtaBEPMax", "Maximum BEP value considering all CurveSets", UnitGroupNameKey = "PumpEfficiency", OldVarNameVB = "PtC.EtaPeak" )]
        public double EtaBEPMaxBU
        {
            get
            {
                // Takes the set chosen by CharCurveSet_EtaBEPMaxBU and returns its EtaBEPBU. When
                // no set has a positive value, the result is 0.0.
                PcfPumpCurveSet bepMaxCurveSet = this.CharCurveSet_EtaBEPMaxBU;
                if ( bepMaxCurveSet == null )
                    return 0.0;
                return bepMaxCurveSet.EtaBEPBU;
            }
        }

        /// <summary>
        /// Returns the minimum value of BEP flow of all CurveSet objects; if neighter a CurveSet specific BEP value is available (non initialized or == 0.0),
        /// return flow of a specific Eta point of the Eta curve,, or 0 if no eta curve exists.
        /// </summary>
        [PcfDataItem( PcfDataItemGroup.Char, "EtaBEPMin", "Minimum BEP value considering all CurveSets", UnitGroupNameKey = "PumpEfficiency" )]
        public double EtaBEPMinBU
        {
            get
            {
                // Mirror of EtaBEPMaxBU using the minimum set. It also returns 0.0 when every
                // set's value is zero or below.
                PcfPumpCurveSet bepMinCurveSet = this.CharCurveSet_EtaBEPMinBU;
                if ( bepMinCurveSet == null )
                    return 0.0;
                return bepMinCurveSet.EtaBEPBU;
            }
        }


        /// <summary>
        /// Used if <see cref="PumpCharacteristicType"/> equals PcfPumpCharacteristicType.SourceCharacteristic;
        /// </summary>
        public bool IsSourceCharacteristic
        {
            get { return this.PumpCharacteristicType == PcfPumpCharacteristicType.SourceCharacteristic; }
        }


        /// <summary>
        /// Used if <see cref="PumpCharacteristicType"/> equals PcfPumpCharacteristicType.CharacteristicTest;
        /// </summary>
        public bool IsCharacteristicTestEvaluation
        {
            get { return this.PumpCharacteristicType == PcfPumpCharacteristicType.CharacteristicTest; }
        }


        /// <summary>
        /// Used if <see cref="PumpCharacteristicType"/> equals PcfPumpCharacteristicType.SuctionTest;
        /// </summary>
        public bool IsSuctionTestEvaluation
        {
            get { return this.PumpCharacteristicType == PcfPumpCharacteristicType.SuctionTest; }
        }


        public bool IsAnyTestEvaluation
        {
            // Covers only the two non-view test types. After ConvertForView turns them into _View
            // types, this is false and captions lose their prefix.
            get { return this.IsCharacteristicTestEvaluation || this.IsSuctionTestEvaluation; }
        }


        public bool ContainsTestEvaluationPUMPTEST
        {
            get
            {
                // A PUMPTEST evaluation counts only if it also has a first test data set, because
                // the file name and captions read from that set.
                return this.TestEvaluation.TestEvaluationPUMPTEST != null
                    && this.TestEvaluation.TestEvaluationPUMPTEST.FirstTestDataSet != null;
            }
        }


        public bool ContainsTestEvaluationCATS
        {
            // Unlike PUMPTEST, CATS needs only the evaluation object to be present.
            get { return this.TestEvaluation.TestEvaluationCATS != null; }
        }


        public bool ContainsCharacteristicTestEvaluationPUMPTEST
        {
            get { return this.IsCharacteristicTestEvaluation && this.ContainsTestEvaluationPUMPTEST; }
        }


        public bool ContainsSuctionTestEvaluationPUMPTEST
        {
            get { return this.IsSuctionTestEvaluation && this.ContainsTestEvaluationPUMPTEST; }
        }


        public bool ContainsCharacteristicTestEvaluationCATS
        {
            get { return this.IsCharacteristicTestEvaluation && this.ContainsTestEvaluationCATS; }
        }

        public bool ContainsSuctionTestEvaluationCATS
        {
            get { return this.IsSuctionTestEvaluation && this.ContainsTestEvaluationCATS; }
        }
        #endregion



        #region PumpChar - Main methods - Conversions ====================

        public bool ConvertAsSourcePumpCharBU( ErrorInfo errInfo )
        {
            // Allowed only for SourceCharacteristic. The method turns each fitted curve into the
            // main curve, rebuilds BEP points, converts all data to base units and retypes the
            // object as SourceCharacteristicBU. The type changes last, so TempSourcePumpCharBU
            // accepts the object only after a full success.
            if ( !this.IsSourceCharacteristic )
            {
                if ( errInfo != null )
                    errInfo.AddError( "Conversion of Pump Characteristic to base-units is not allowed for PumpCharacteristicType != {0}.", PcfPumpCharacteristicType.SourceCharacteristic );
                return false;
            }

            bool ok;
            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
            {
                // Reset per curve set. A set with any empty fit curve finishes its loop and then
                // returns false, and sets processed before it keep their rewritten curves.
                ok = true;

                foreach ( PcfPumpCurve pumpCurve in curveSet.PumpCurves )
                {
                    // Raw curves and specific points are dropped first, so the fit curve becomes
                    // the only curve and the BEP points are recreated below.
                    pumpCurve.XYCurves.Clear();
                    pumpCurve.DeleteAllSpecificPoints();
                    if ( pumpCurve.CurveFitting.XYFitCurve.PtNo > 0 )
                    {
                        // The fit curve is cloned because CurveFitting.Clear follows. The clone
                        // keeps the fitted points once the fitting data is wiped.
                        XYCurve xyFitCurve = pumpCurve.CurveFitting.XYFitCurve.CloneObjectGraph();
                        xyFitCurve.FormatStyle = FormatStyle.None;
                        pumpCurve.SetMainXYCurve( xyFitCurve );
                        pumpCurve.CurveFitting.Clear();
                        pumpCurve.DataOrigin = PcfPumpDataOrigin.Calculated;
                        
                    }
                    else
                    {
                        if ( errInfo != null )
                            errInfo.AddError( "Expected XYFitCurve for pumpCurve = {0} is empty (PtNo == 0).", pumpCurve.ObjectName );
                        ok = false;
                    }
                }

                if ( !ok )
                    return false;

                // BEP points are built from the set's stored FlowBEP before the unit swap, so they
                // are converted along with everything else.
                curveSet.CreateAllBEPSpecificPoints( curveSet.FlowBEP, false );
            }


            UnitConfig unitConfigPumpCharBU = PcfSystem.GetBaseUnitConfigPumpChar();

            // All data is converted from the current config to base units before the base config
            // is installed. On failure the old config stays in place.
            if ( !this.SwapAllUnitSettings( this.UnitConfigPumpChar, unitConfigPumpCharBU, errInfo ) )
                return false;

            this.SetUnitConfigPumpChar( unitConfigPumpCharBU );

            this.PumpCharacteristicType = PcfPumpCharacteristicType.SourceCharacteristicBU;

            return true;
        }


        public bool ConvertForView( bool createSpecificSpeed, double specificSpeedMinPercent, double specificSpeedMaxPercent, ErrorInfo errInfo )
        {
            // Prepares editable source or test data for display. Raw points become point-symbol
            // curves, the fit curve is placed first, fitting data is dropped and the sets are
            // retyped as calculated. Units change to base, the type becomes the matching _View
            // type, and an Nq curve is optionally added. Any other type is rejected.
            switch ( this.PumpCharacteristicType )
            {
                case PcfPumpCharacteristicType.SourceCharacteristic:
                case PcfPumpCharacteristicType.CharacteristicTest:
                case PcfPumpCharacteristicType.SuctionTest:

                    foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                    {
                        foreach ( PcfPumpCurve pumpCurve in curveSet.PumpCurves )
                        {
                            foreach ( XYCurve xyCurve in pumpCurve.XYCurves )
                                xyCurve.FormatStyle = FormatStyle.PointSymbolCurve;

                            // The fit curve is inserted at index 0 only when it has points.
                            // Otherwise the pump curve keeps its raw curves only.
                            if ( pumpCurve.CurveFitting.XYFitCurve.PtNo > 0 )
                            {
                                XYCurve xyFitCurve = pumpCurve.CurveFitting.XYFitCurve.CloneObjectGraph();
                                xyFitCurve.FormatStyle = FormatStyle.None;
                                pumpCurve.XYCurves.Insert( 0, xyFitCurve );
                            }

                            pumpCurve.CurveFitting.Clear();
                            pumpCurve.DataOrigin = PcfPumpDataOrigin.Calculated;
                        }

                        curveSet.CurveSetCalcParams = new PcfPumpCurveSetCalcParams();
                        // The default trimming is cloned so later changes to a curve set's applied
                        // trimming do not alter CalculationRules.
                        curveSet.CurveSetCalcParams.SetAppliedCurveTrimming( this.CalculationRules.DefaultCurveTrimming.CloneObjectGraph() );
                        curveSet.CurveSetType = PcfPumpCurveSetType.CalculatedPumpCurveSet;
                        curveSet.CreateAllBEPSpecificPoints( curveSet.FlowBEP, false );
                    }


                    UnitConfig unitConfigChar = PcfSystem.GetBaseUnitConfigPumpChar();

                    if ( !this.SwapAllUnitSettings( this.UnitConfigPumpChar, unitConfigChar, errInfo ) )
                        return false;

                    this.SetUnitConfigPumpChar( unitConfigChar );

                    // Each editable type maps to its _View counterpart. Once retyped, the object
                    // no longer passes the type switch, so a second call fails.
                    if ( this.PumpCharacteristicType == PcfPumpCharacteristicType.SourceCharacteristic )
                        this.PumpCharacteristicType = PcfPumpCharacteristicType.SourceCharacteristic_View;
                    else if ( this.PumpCharacteristicType == PcfPumpCharacteristicType.CharacteristicTest )
                        this.PumpCharacteristicType = PcfPumpCharacteristicType.CharacteristicTest_View;
                    else if ( this.PumpCharacteristicType == PcfPumpCharacteristicType.SuctionTest )
                    {
                        this.PumpCharacteristicType = PcfPumpCharacteristicType.SuctionTest_View;
                        // Suction tests never get an Nq curve, whatever the caller asked for.
                        createSpecificSpeed = false;
                    }


                    if ( createSpecificSpeed )
                    {
                        // The Nq curve is added to one curve set chosen by GetDefaultCurveSetNq.
                        // The min and max percent values are passed through unchanged.
                        PcfPumpCurveSet defaultCurveSetNq = this.GetDefaultCurveSetNq( errInfo );
                        if ( defaultCurveSetNq == null )
                            return false;

                        PcfPumpCurve pumpCurveNq = defaultCurveSetNq.CreateAndAddDependentPumpCurve( PcfPumpCurveType.Nq, specificSpeedMinPercent, specificSpeedMaxPercent, errInfo );
                        if ( pumpCurveNq == null )
                            return false;
                    }

                    return true;


                default:
                    if ( errInfo != null )
                        errInfo.AddError( "Conversion for viewing is not allowed for PumpCharacteristicType = {0}.", this.PumpCharacteristicType );
                    return false;
            }
        }

        /// <summary>
        /// Chooses one curve set for the Nq curve. A single set is used as is. With equal speeds,
        /// it takes the set whose D2Exec equals D2Full, else the one with the largest trim factor.
        /// With differing speeds, it takes the fastest set among those untrimmed, else the fastest
        /// overall. If still nothing is found it falls back to the first set, and returns null only
        /// when there are no sets.
        /// </summary>
        public PcfPumpCurveSet GetDefaultCurveSetNq( ErrorInfo errInfo )
        {
            PcfPumpCurveSet defaultCurveSetNq = null;

            if ( this.CharCurveSets.Count == 1 )
            {
                defaultCurveSetNq = this.CharCurveSets[ 0 ];
            }
            else if ( this.CharCurveSets.HasEqualPumpSpeeds )
            {
                defaultCurveSetNq = this.CharCurveSets.Find_ByD2ExecEqualsD2Full();
                if ( defaultCurveSetNq == null )                
                    defaultCurveSetNq = this.CharCurveSets.Find_ByMaxTrimFactorD2Full();
            }
            else
            {
                PcfPumpCurveSetCollection charCurveSetsD2FullEqualsD2Exec = new PcfPumpCurveSetCollection( this.CharCurveSets.CurveSetCollectionType, this.CharCurveSets.ParentPumpChar );
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    // D2Full must be positive and D2Exec equal to it within 0.00001. For example,
                    // 250.0 and 250.000005 count as untrimmed.
                    if ( curveSet.D2Full > 0.0 && MathLib.EQ( curveSet.D2Full, curveSet.D2Exec, 0.00001 ) )
                        charCurveSetsD2FullEqualsD2Exec.Add( curveSet );
                }

                if ( charCurveSetsD2FullEqualsD2Exec.Count > 0 )
                    defaultCurveSetNq = charCurveSetsD2FullEqualsD2Exec.Find_ByMaxPumpSpeed();            
                else
                    defaultCurveSetNq = this.CharCurveSets.Find_ByMaxPumpSpeed();
            }

            if ( defaultCurveSetNq == null )
                defaultCurveSetNq = this.CharCurveSets.Count > 0 ? this.CharCurveSets[ 0 ] : null;
            
            if ( defaultCurveSetNq == null && errInfo != null )
                errInfo.AddMessage( "Cannot get reference to CurveSet to create specific speed curve from." );

            return defaultCurveSetNq;
        }

        public bool ConvertToSourcePumpChar( string userName, string computerName, ErrorInfo errInfo )
        {
            // Turns a calculated characteristic into a new, unsaved BPC source characteristic. It
            // resets identity, revision and general info, clears side data, keeps only the listed
            // curve types, refits them with BSpline and rebuilds BEP points. It returns true even
            // when BEP or P0P00 steps fail, which only add messages.
            if ( this.PumpCharacteristicType != PcfPumpCharacteristicType.CalculatedCharacteristic )
            {
                if ( errInfo != null )
                    errInfo.AddError( "Creation of Source Pump Characteristic is not allowed for PumpCharacteristicType = {0}.", this.PumpCharacteristicType );
                return false;
            }


            // As NewData with no provider name, HasChanges is true until the result is saved.
            this.DataProviderType = PcfDataProviderType.NewData;
            this.DataProviderName = "";

            this.LastEditDateString = ConvLib.DateTimeToANSIString( DateTime.Now );
            this.LastEditUserName = userName;
            this.LastEditComputerName = computerName;

            this.RevisionNumber = -1;
            this.RevisionControlMode = PcfRevisionControlMode.None;

            this.PumpCharacteristicType = PcfPumpCharacteristicType.SourceCharacteristic;

            this.HydraulicKey.HydraulicCategory = PcfPumpHydraulicCategory.BPC;

            this.HydraulicKey.HydraulicId = "";
            this.HydraulicKey.HydraulicVersionNumber = "";
            this.HydraulicKey.TestNumber = "";
            this.HydraulicKey.TestType = PcfTestType.None;

            this.GeneralInfo.DisplayTitle = "New Source Pump Characteristic";
            this.GeneralInfo.PumpSize = "";
            this.GeneralInfo.NozzleSizeSuction = 0.0;
            this.GeneralInfo.NozzleSizeDischarge = 0.0;
            this.GeneralInfo.DrawingNo = "";
            this.GeneralInfo.FirstIssueDate = "";
            this.GeneralInfo.FirstEditorName = "";

            this.PreviousCharCurveSets.Clear();
            this.CharOpRangeSets.Clear();
            this.CharSpecificPoints.Clear();
            // The iso-eta and system sets are replaced with new empty sets rather than cleared, so
            // any references held elsewhere still point at the old sets.
            m_IsoEtaCurveSet = new PcfPumpCurveSet( PcfPumpCurveSetType.IsoEtaCurveSet, this );
            m_SystemCurveSet = new PcfPumpCurveSet( PcfPumpCurveSetType.SystemCurveSet, this );
            this.TestEvaluation.Clear();
            // Drops any shown performance calculation and resets the stale flag, because the shown
            // results no longer match the rebuilt data.
            this.ClearViewPerfCalc();


            // Lists the curve types passed to DeleteOtherPumpCurves. By that method's name, curves
            // of all other types, such as Eta or Nq, are removed from each set. A dependent power
            // or eta curve is then created again below.
            PcfPumpCurveType[] curveTypesNotToBeConverted =
                new PcfPumpCurveType[] {
                    PcfPumpCurveType.Head, PcfPumpCurveType.Power, 
                    PcfPumpCurveType.Npsh0, PcfPumpCurveType.Npsh1, PcfPumpCurveType.Npsh3, PcfPumpCurveType.NpshCustomHeadDrop, 
                    PcfPumpCurveType.NpshFc, PcfPumpCurveType.NpshIcS, PcfPumpCurveType.NpshIcP, 
                    PcfPumpCurveType.NpshLcS, PcfPumpCurveType.NpshLcP };


            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
            {
                curveSet.CurveSetType = PcfPumpCurveSetType.SourcePumpCurveSet;
                curveSet.SourceCurveSetInfos = null;
                curveSet.CurveSetCalcParams = null;

                curveSet.DisplayTitle = "";
                curveSet.Description = "";

                curveSet.DeleteOtherPumpCurves( curveTypesNotToBeConverted );


                foreach ( PcfPumpCurve pumpCurve in curveSet.PumpCurves )
                {
                    // Each kept curve is treated as raw base points and refitted, so the new
                    // source has fit curves for the later base-unit conversion.
                    pumpCurve.DataOrigin = PcfPumpDataOrigin.BasePoints;
                    pumpCurve.CurveFitting.RefreshFromPumpCurve( PcfPumpCurveFitMethod.BSpline, errInfo );
                }

                // FlowBEP is zeroed first, so a set whose BEP calculation fails is left with 0.0
                // rather than the value from the calculated data.
                curveSet.FlowBEP = 0.0;
                if ( curveSet.CreateDependentPowerOrEtaPumpCurve( errInfo ) )
                {
                    double bepFlow = 0.0;
                    // BEP flow is taken from the eta curve, and only on success are BEP points
                    // created and P0P00 initialised. A failure is recorded as a message and the
                    // loop goes on.
                    if ( curveSet.CalcFlowBEPfromEtaCurve( true, ref bepFlow ) )
                    {
                        curveSet.CreateAllBEPSpecificPoints( bepFlow, true );

                        if ( !curveSet.InitP0P00() )
                        {
                            if ( errInfo != null )
                                errInfo.AddMessage( "Attempting to initialize PoPoo failed for CurveSet {0}.", curveSet.CurveSetNo );
                        }
                    }
                    else
                    {
                        if ( errInfo != null )
                            errInfo.AddMessage( "Attempting to calculate flow at BEP failed for CurveSet {0}.", curveSet.CurveSetNo );
                    }
                }
            }

            // Widens the stored ranges with 20 percent y padding. Because the ranges never shrink,
            // the old ranges stay included.
            this.VerifyCurveDataRanges( 1.2 );

            return true;
        }

        #endregion



        #region PumpChar - UnitsConversions --------------------------------

        /// <summary>
        /// Converts everything to new unit config except geometric data.
        /// </summary>
        /// <param name="optionalFreeCurveSet">Optional. Additional free curve set to convert, i.g. in case of suction evaluation app.</param>
        private bool pConvertHydraulicUnits(
            UnitConfig oldUnitConfig,
            UnitConfig newUnitConfig,
            PcfPumpCurveSet optionalFreeCurveSet,
            ErrorInfo errInfo )
        {
            // Converts ranges, specific points and all hydraulic curves from the old to the new
            // config, stopping at the first failure. It needs at least one curve set because the
            // factors come from curve sets. The ranges, the characteristic's own specific points
            // and the iso-eta, system and free sets all use CharCurveSets[0]'s factors, while each
            // char set converts its own curves with its own factors.
            bool unitConfig_IsNonDimHydraulicUnitSettingsOld = oldUnitConfig.IsNonDimHydraulicUnitSettings;
            bool unitConfig_IsNonDimHydraulicUnitSettingsNew = newUnitConfig.IsNonDimHydraulicUnitSettings;

            // Going from non-dim to non-dim changes nothing, so it reports success without
            // converting.
            if ( unitConfig_IsNonDimHydraulicUnitSettingsOld && unitConfig_IsNonDimHydraulicUnitSettingsNew )
                return true;
            // With no curve sets nothing is converted, not even the optional free set, and the
            // call still reports success.
            if ( this.CharCurveSets.Count == 0 )
                return true;


            // non-dim factors need CurveSet to initialize -> can be beginning on the first occurance of a CurveSet.
            // ranges
            PcfPumpCurveSet charCurveSet0 = this.CharCurveSets[ 0 ];
            // Each range pair is scaled by one factor from the first curve set. For example, with
            // a factor of 2 a flow range of 10 to 50 becomes 20 to 100.
            double flowFact = charCurveSet0.GetHydraulicUnitConversionFactor(
                oldUnitConfig.UnitSettingPumpFlow, newUnitConfig.UnitSettingPumpFlow );
            this.CurveDataRanges.FlowMin *= flowFact; this.CurveDataRanges.FlowMax *= flowFact;

            double headFact = charCurveSet0.GetHydraulicUnitConversionFactor(
                oldUnitConfig.UnitSettingPumpHead, newUnitConfig.UnitSettingPumpHead );
            this.CurveDataRanges.HeadMin *= headFact; this.CurveDataRanges.HeadMax *= headFact;

            double etaFact = charCurveSet0.GetHydraulicUnitConversionFactor(
                oldUnitConfig.UnitSettingPumpEfficiency, newUnitConfig.UnitSettingPumpEfficiency );
            this.CurveDataRanges.EtaMin *= etaFact; this.CurveDataRanges.EtaMax *= etaFact;

            double npshFact = charCurveSet0.GetHydraulicUnitConversionFactor(
                oldUnitConfig.UnitSettingPumpNpsh, newUnitConfig.UnitSettingPumpNpsh );
            this.CurveDataRanges.NpshMin *= npshFact; this.CurveDataRanges.NpshMax *= npshFact;

            double powerFact = charCurveSet0.GetHydraulicUnitConversionFactor(
                oldUnitConfig.UnitSettingPumpPower, newUnitConfig.UnitSettingPumpPower );
            this.CurveDataRanges.PowerMin *= powerFact; this.CurveDataRanges.PowerMax *= powerFact;


            // specific points
            foreach ( PcfPumpSpecificPoint specificPoint in this.CharSpecificPoints )
            {
                // The old setting is rebuilt from the unit group, class and sign stored on the
                // point, and the new one is the active setting of the new config. A point whose
                // settings cannot be resolved is left unchanged.
                UnitSetting xUnitSettingOld = oldUnitConfig.GetNewUnitSetting( specificPoint.XUnitGroupName, specificPoint.XUnitClassName, specificPoint.XUnitSign );
                UnitSetting yUnitSettingOld = oldUnitConfig.GetNewUnitSetting( specificPoint.YUnitGroupName, specificPoint.YUnitClassName, specificPoint.YUnitSign );
                UnitSetting xUnitSettingNew = newUnitConfig.GetActiveUnitSetting( specificPoint.XUnitGroupName );
                UnitSetting yUnitSettingNew = newUnitConfig.GetActiveUnitSetting( specificPoint.YUnitGroupName );

                if ( xUnitSettingOld != null && yUnitSettingOld != null && xUnitSettingNew != null && yUnitSettingNew != null )
                {
                    double xFact = charCurveSet0.GetHydraulicUnitConversionFactor( xUnitSettingOld, xUnitSettingNew );
                    double yFact = charCurveSet0.GetHydraulicUnitConversionFactor( yUnitSettingOld, yUnitSettingNew );
                    specificPoint.SinglePoint.ChangePoint( xFact, yFact, 0, 0 );
                    // The stored signs are updated, so the next conversion starts from the units
                    // the point is now in.
                    specificPoint.XUnitSign = xUnitSettingNew.UnitSign;
                    specificPoint.YUnitSign = yUnitSettingNew.UnitSign;
                }
            }

            // pump curves
            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
            {
                foreach ( PcfPumpCurve pumpCurve in curveSet.PumpCurves )
                {
                    if ( !pumpCurve.ConvertHydraulicUnits( curveSet, oldUnitConfig, newUnitConfig, errInfo ) )
                        return false;
                }

                // FlowBEP is a plain value rather than curve data, so it needs its own conversion
                // with that set's flow factor.
                curveSet.FlowBEP = curveSet.FlowBEP * curveSet.GetHydraulicUnitConversionFactor( oldUnitConfig.UnitSettingPumpFlow, newUnitConfig.UnitSettingPumpFlow );
            }


            // other curvesets
            if ( charCurveSet0 != null )
            {
                foreach ( PcfPumpCurve pumpCurve in this.IsoEtaCurveSet.PumpCurves )
                {
                    if ( !pumpCurve.ConvertHydraulicUnits( charCurveSet0, oldUnitConfig, newUnitConfig, errInfo ) )
                        return false;
                }

                foreach ( PcfPumpCurve pumpCurve in this.SystemCurveSet.PumpCurves )
                {
                    if ( !pumpCurve.ConvertHydraulicUnits( charCurveSet0, oldUnitConfig, newUnitConfig, errInfo ) )
                        return false;
                }
            }

            if ( optionalFreeCurveSet != null )
            {
                foreach ( PcfPumpCurve pumpCurve in optionalFreeCurveSet.PumpCurves )
                {
                    if ( !pumpCurve.ConvertHydraulicUnits( charCurveSet0, oldUnitConfig, newUnitConfig, errInfo ) )
                        return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Converts the dimension values of the general info and then of each curve set, stopping
        /// at the first failure. Curves, ranges and fluid data are left to the other conversions.
        /// </summary>
        private bool pConvertGeomUnits(
            UnitConfig oldUnitConfig,
            UnitConfig newUnitConfig,
            ErrorInfo errInfo )
        {
            if ( !this.GeneralInfo.ConvertDimensionUnits( oldUnitConfig, newUnitConfig, errInfo ) )
                return false;

            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
            {
                if ( !curveSet.ConvertDimensionUnits( oldUnitConfig, newUnitConfig, errInfo ) )
                    return false;
            }

            return true;
        }


        #endregion



        #region PumpChar - Find objects ------------------------------------

        /// <summary>
        /// Picks objects of one category at a point. Direct checks add only the first hit and
        /// return true. For pump curves, iso-eta and system curves and op ranges, the called method
        /// adds to the selector itself. Categories not listed fall through to false.
        /// </summary>
        public bool FindObjectFromXY( PcfObjectCategory objectCategory, float worldPosX, float worldPosY, ObjectSelector objSelector )
        {
            if ( objectCategory == PcfObjectCategory.CharCurveSet )
            {
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    if ( curveSet.FindFromXY( worldPosX, worldPosY ) )
                    {
                        objSelector.FoundObjects.Add( curveSet );
                        return true;
                    }
                }
            }

            else if ( objectCategory == PcfObjectCategory.CharPumpCurve )
            {
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    if ( curveSet.FindPumpCurveFromXY( worldPosX, worldPosY, objSelector ) )
                        return true;
                }
            }

            else if ( objectCategory == PcfObjectCategory.CharPumpCurveSpecificPoint )
            {
                // The curve-related specific points are collected from every pump curve on each
                // call.
                foreach ( PcfPumpSpecificPoint specificPoint in this.GetCharPumpCurveSpecificPoints() )
                {
                    if ( specificPoint.FindFromXY( worldPosX, worldPosY ) )
                    {
                        objSelector.FoundObjects.Add( specificPoint );
                        return true;
                    }
                }
            }

            else if ( objectCategory == PcfObjectCategory.IsoEtaCurve )
            {
                if ( this.IsoEtaCurveSet.FindPumpCurveFromXY( worldPosX, worldPosY, objSelector ) )
                    return true;
            }

            else if ( objectCategory == PcfObjectCategory.SystemCurve )
            {
                if ( this.SystemCurveSet.FindPumpCurveFromXY( worldPosX, worldPosY, objSelector ) )
                    return true;
            }

            else if ( objectCategory == PcfObjectCategory.CharSpecificPoint )
            {
                foreach ( PcfPumpSpecificPoint characteristicSpecificPoint in this.CharSpecificPoints )
                {
                    if ( characteristicSpecificPoint.FindFromXY( worldPosX, worldPosY ) )
                    {
                        objSelector.FoundObjects.Add( characteristicSpecificPoint );
                        return true;
                    }
                }
            }

            else if ( objectCategory == PcfObjectCategory.CharOpRange )
            {
                foreach ( PcfOpRangeSet opRangeSet in this.CharOpRangeSets )
                {
                    if ( opRangeSet.FindOpRangeFromXY( worldPosX, worldPosY, objSelector ) )
                        return true;
                }
            }

            else if ( objectCategory == PcfObjectCategory.CharOpRangeSet )
            {
                foreach ( PcfOpRangeSet opRangeSet in this.CharOpRangeSets )
                {
                    if ( opRangeSet.FindFromXY( worldPosX, worldPosY ) )
                    {
                        objSelector.FoundObjects.Add( opRangeSet );
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Adds every object of the category that lies in the box. The result is computed from the
        /// selector's total count, and the selector is not cleared first, so entries already in it
        /// also make the result true.
        /// </summary>
        public bool FindObjectFromBox( PcfObjectCategory objectCategory, RectangleWorld rectWorld, ObjectSelector objSelector )
        {
            if ( objectCategory == PcfObjectCategory.CharCurveSet )
            {
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    if ( curveSet.FindFromBox( rectWorld ) )
                        objSelector.FoundObjects.Add( curveSet );
                }
            }

            else if ( objectCategory == PcfObjectCategory.CharPumpCurve )
            {
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                    curveSet.FindPumpCurvesFromBox( rectWorld, objSelector );
            }

            else if ( objectCategory == PcfObjectCategory.CharPumpCurveSpecificPoint )
            {
                foreach ( PcfPumpSpecificPoint specificPoint in this.GetCharPumpCurveSpecificPoints() )
                {
                    if ( specificPoint.FindFromBox( rectWorld ) )
                    {
                        objSelector.FoundObjects.Add( specificPoint );
                    }
                }
            }

            else if ( objectCategory == PcfObjectCategory.IsoEtaCurve )
            {
                this.IsoEtaCurveSet.FindPumpCurvesFromBox( rectWorld, objSelector );
            }

            else if ( objectCategory == PcfObjectCategory.SystemCurve )
            {
                this.SystemCurveSet.FindPumpCurvesFromBox( rectWorld, objSelector );
            }

            else if ( objectCategory == PcfObjectCategory.CharSpecificPoint )
            {
                foreach ( PcfPumpSpecificPoint characteristicSpecificPoint in this.CharSpecificPoints )
                {
                    if ( characteristicSpecificPoint.FindFromBox( rectWorld ) )
                    {
                        objSelector.FoundObjects.Add( characteristicSpecificPoint );
                    }
                }
            }

            else if ( objectCategory == PcfObjectCategory.CharOpRange )
            {
                foreach ( PcfOpRangeSet opRangeSet in this.CharOpRangeSets )
                    opRangeSet.FindOpRangesFromBox( rectWorld, objSelector );
            }

            if ( objectCategory == PcfObjectCategory.CharOpRangeSet )
            {
                foreach ( PcfOpRangeSet opRangeSet in this.CharOpRangeSets )
                {
                    if ( opRangeSet.FindFromBox( rectWorld ) )
                        objSelector.FoundObjects.Add( opRangeSet );
                }
            }

            return objSelector.FoundObjects.Count > 0;
        }


        /// <summary>
        /// Clears the selector first and then adds every object of the category. Categories not
        /// listed leave it empty and give false.
        /// </summary>
        public bool SelectAllObjects( PcfObjectCategory objectCategory, ObjectSelector objSelector )
        {
            objSelector.FoundObjects.Clear();

            if ( objectCategory == PcfObjectCategory.CharOpRangeSet )
            {
                objSelector.AddListItemsToFoundObjects( this.CharOpRangeSets );
            }
            else if ( objectCategory == PcfObjectCategory.CharOpRange )
            {
                foreach ( PcfOpRangeSet opRangeSet in this.CharOpRangeSets )
                    objSelector.AddListItemsToFoundObjects<PcfOpRange>( opRangeSet.OpRanges );
            }

            else if ( objectCategory == PcfObjectCategory.CharCurveSet )
            {
                objSelector.AddListItemsToFoundObjects<PcfPumpCurveSet>( this.CharCurveSets );
            }
            else if ( objectCategory == PcfObjectCategory.CharPumpCurve )
            {
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                    objSelector.AddListItemsToFoundObjects( curveSet.PumpCurves );
            }
            else if ( objectCategory == PcfObjectCategory.CharPumpCurveSpecificPoint )
            {
                objSelector.AddListItemsToFoundObjects<PcfPumpSpecificPoint>( this.GetCharPumpCurveSpecificPoints() );
            }

            else if ( objectCategory == PcfObjectCategory.IsoEtaCurve )
            {
                objSelector.AddListItemsToFoundObjects( this.IsoEtaCurveSet.PumpCurves );
            }
            else if ( objectCategory == PcfObjectCategory.SystemCurve )
            {
                objSelector.AddListItemsToFoundObjects( this.SystemCurveSet.PumpCurves );
            }

            else if ( objectCategory == PcfObjectCategory.CharSpecificPoint )
            {
                objSelector.AddListItemsToFoundObjects<PcfPumpSpecificPoint>( this.CharSpecificPoints );
            }

            return objSelector.FoundObjects.Count > 0;
        }

        #endregion



        #region PumpChar - Things by Object Link ---------------------------------

        /// <summary>
        /// Finds a Pump Curve Object (member of CharCurveSets, CharCurveSet.IsoEtaCurveSet, CharCurveSet.SystemCurveSet) by its link 
        /// information. This method always returns NULL of the passed link is NULL or if link.LinkType != PcfObjectLinkType.CharPumpCurve.
        /// </summary>
        public PcfPumpCurve FindPumpCurve_ByObjectLink( PcfObjectLink objectLink )
        {
            // Searches the char curve sets in order, then the iso-eta set, then the system set,
            // and returns the first match. A link matching nothing gives null.
            PcfPumpCurve foundPumpCurve = null;

            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
            {
                foundPumpCurve = curveSet.FindPumpCurve_ByObjectLink( objectLink );
                if ( foundPumpCurve != null )
                    break;
            }

            if ( foundPumpCurve == null )
                foundPumpCurve = this.IsoEtaCurveSet.FindPumpCurve_ByObjectLink( objectLink );

            if ( foundPumpCurve == null )
                foundPumpCurve = this.SystemCurveSet.FindPumpCurve_ByObjectLink( objectLink );

            return foundPumpCurve;
        }


        /// <summary>
        /// Finds a Specific Point (pump curve related) based on the passed link information. The method 
        /// analyzes the passed objectLink:
        /// <para>
        /// objectLink.LinkType == PcfObjectLinkType.PumpCurveSpecificPoint
        /// or PcfObjectLinkType.PumpCurveFuture (this type is used when adding a new specific point to a pump curve)
        /// </para>
        /// <para>
        /// NOTE:<br />
        /// Characteristic specific points (not curve related) are not supported by this method and
        /// cannot not be found with help of this method. 
        /// <br />
        /// This method always returns NULL of the passed link is NULL or if link.LinkType != PcfObjectLinkType.PumpCurveSpecificPoint.
        /// </para>
        /// </summary>
        public PcfPumpSpecificPoint FindPumpCurveSpecificPoint_ByObjectLink( PcfObjectLink objectLink )
        {
            PcfPumpSpecificPoint foundSpecificPoint = null;

            // Same search order as FindPumpCurve_ByObjectLink. The characteristic-level points in
            // CharSpecificPoints are not searched here.
            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
            {
                foundSpecificPoint = curveSet.FindPumpCurveSpecificPoint_ByObjectLink( objectLink );
                if ( foundSpecificPoint != null )
                    break;
            }

            if ( foundSpecificPoint == null )
                foundSpecificPoint = this.IsoEtaCurveSet.FindPumpCurveSpecificPoint_ByObjectLink( objectLink );

            if ( foundSpecificPoint == null )
                foundSpecificPoint = this.SystemCurveSet.FindPumpCurveSpecificPoint_ByObjectLink( objectLink );

            return foundSpecificPoint;
        }


        /// <summary>
        /// Finds a Pump Characteristic Specific Point object from <see cref="CharSpecificPoints"/> based on 
        /// the passed link information (objectLink). This method always returns NULL of the passed link is 
        /// NULL or if link.LinkType != PcfObjectLinkType.CharSpecificPoint.
        /// <para>
        /// NOTE:<br />
        /// Curve-related specific points are not supported by this method and
        /// cannot not be found with help of this method.
        /// </para>
        /// </summary>
        public PcfPumpSpecificPoint FindCharSpecificPoint_ByObjectLink( PcfObjectLink objectLink )
        {
            // Matches by identity equivalence and returns the first equivalent point. Any other
            // link type or a null link goes straight to null.
            if ( objectLink != null && objectLink.LinkType == PcfObjectLinkType.CharSpecificPoint )
            {
                foreach ( PcfPumpSpecificPoint specificPoint in this.CharSpecificPoints )
                {
                    if ( specificPoint.GetObjectIdentity().IsEquivalent( objectLink ) )
                        return specificPoint;
                }
            }
            return null;
        }


        public PcfOpRange FindOpRange_ByObjectLink( PcfObjectLink objectLink )
        {
            // Returns the first op range found across the op range sets in collection order, or
            // null.
            PcfOpRange foundOpRange = null;

            foreach ( PcfOpRangeSet opRangeSet in this.CharOpRangeSets )
            {
                foundOpRange = opRangeSet.FindOpRange_ByObjectLink( objectLink );
                if ( foundOpRange != null )
                    break;
            }

            return foundOpRange;
        }

        #endregion



        #region PumpChar - All Curve Sets ----------------------------------
        
        /// <summary>
        /// Creates and returns a new PcfPumpCurveSetCollection containing references to all curve sets of a pump characteristic.
        /// </summary>
        public PcfPumpCurveSetCollection GetAllCurveSets()
        {
            // The new collection holds references, not copies, with the iso-eta and system sets
            // appended after the char sets. Changes made through it reach this characteristic.
            PcfPumpCurveSetCollection curveSetCollection = new PcfPumpCurveSetCollection( PcfPumpCurveSetCollectionType.AllCurveSets, this );

            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                curveSetCollection.Add( curveSet );

            curveSetCollection.Add( this.IsoEtaCurveSet );
            curveSetCollection.Add( this.SystemCurveSet );

            return curveSetCollection;
        }

        
        /// <summary>
        /// Returns a list containing all pump curves of CharCurveSets in 
        /// the order as they are ordered CurveSetNo-ascending and OrderNo-ascending.
        /// </summary>
        public List<PcfPumpCurve> GetCharPumpCurves()
        {
            // Flattens the curves in the current order of the sets and their curve lists. The
            // ascending order in the summary holds only if those lists are sorted.
            List<PcfPumpCurve> pumpCurveList = new List<PcfPumpCurve>();
            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                pumpCurveList.AddRange( curveSet.PumpCurves );
            return pumpCurveList;
        }

        /// <summary>
        /// Returns a list containing all CurveSets specific points of this Pump Characteristic.
        /// </summary>
        public List<PcfPumpSpecificPoint> GetCharPumpCurveSpecificPoints()
        {
            // Built afresh on each call from GetCharPumpCurves. Adding to the returned list does
            // not add points to any curve.
            List<PcfPumpSpecificPoint> specificPointList = new List<PcfPumpSpecificPoint>();
            foreach ( PcfPumpCurve pumpCurve in this.GetCharPumpCurves() )
                specificPointList.AddRange( pumpCurve.SpecificPoints );
            return specificPointList;
        }



        public TextLabelCollection GetCharPumpCurvePointLabels()
        {
            // Collects the labels of all char pump curves in the same order as GetCharPumpCurves.
            TextLabelCollection pointLabels = new TextLabelCollection();
            foreach ( PcfPumpCurve pumpCurve in this.GetCharPumpCurves() )
            {
                pointLabels.AddRange( pumpCurve.GetAllPointLabels() );
            }
            return pointLabels;
        }


        #endregion



        #region PumpChar - Limit CurveSets ---------------------------------

        /// <summary>
        /// Enumerates all CharCurveSets and returns a reference of the CurveSet containing the maximum 
        /// value of BEP-HEAD flow, or NULL if no CurveSet exists or if no BEP-HEAD flow was set.
        /// </summary>
        public PcfPumpCurveSet CharCurveSet_HeadBEPMaxBU
        {
            // Values of zero or below are skipped, and ties keep the first set because the test is
            // strictly greater. For example, HeadBEPBU values 0, 40, 40 select the second set.
            get
            {
                double curveSetDesignValueMax = double.MinValue;
                PcfPumpCurveSet curveSetDesignMaxBU = null;
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    double designValue = curveSet.HeadBEPBU;
                    if ( designValue > 0.0 )
                    {
                        if ( designValue > curveSetDesignValueMax )
                        {
                            curveSetDesignMaxBU = curveSet;
                            curveSetDesignValueMax = designValue;
                        }
                    }
                }
                return curveSetDesignMaxBU;
            }
        }


        /// <summary>
        /// Enumerates all CharCurveSets and returns a reference of the CurveSet containing the minimum 
        /// value of BEP-HEAD flow, or NULL if no CurveSet exists or if no BEP-HEAD flow was set.
        /// </summary>
        public PcfPumpCurveSet CharCurveSet_HeadBEPMinBU
        {
            get
            {
                // Mirror of the maximum search. It starts from double.MaxValue, skips non-positive
                // values and keeps the first set on ties.
                double curveSetDesignValueMin = double.MaxValue;
                PcfPumpCurveSet curveSetDesignMinBU = null;
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    double designValue = curveSet.HeadBEPBU;
                    if ( designValue > 0.0 )
                    {
                        if ( designValue < curveSetDesignValueMin )
                        {
                            curveSetDesignMinBU = curveSet;
                            curveSetDesignValueMin = designValue;
                        }
                    }
                }
                return curveSetDesignMinBU;
            }
        }


        /// <summary>
        /// Enumerates all CharCurveSets and returns a reference of the CurveSet containing the maximum 
        /// value of BEP-ETA flow, or NULL if no CurveSet exists or if no BEP-ETA flow was set.
        /// </summary>
        public PcfPumpCurveSet CharCurveSet_EtaBEPMaxBU
        {
            get
            {
                // Same pattern as the head searches, applied to EtaBEPBU.
                double curveSetDesignValueMax = double.MinValue;
                PcfPumpCurveSet curveSetDesignMaxBU = null;
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    double designValue = curveSet.EtaBEPBU;
                    if ( designValue > 0.0 )
                    {
                        if ( designValue > curveSetDesignValueMax )
                        {
                            curveSetDesignMaxBU = curveSet;
                            curveSetDesignValueMax = designValue;
                        }
                    }
                }
                return curveSetDesignMaxBU;
            }
        }


        /// <summary>
        /// Enumerates all CharCurveSets and returns a reference of the CurveSet containing the minimum 
        /// value of BEP-ETA flow, or NULL if no CurveSet exists or if no BEP-ETA flow was set.
        /// </summary>
        public PcfPumpCurveSet CharCurveSet_EtaBEPMinBU
        {
            get
            {
                // Same pattern as the head minimum, applied to EtaBEPBU.
                double curveSetDesignValueMin = double.MaxValue;
                PcfPumpCurveSet curveSetDesignMinBU = null;
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    double designValue = curveSet.EtaBEPBU;
                    if ( designValue > 0.0 )
                    {
                        if ( designValue < curveSetDesignValueMin )
                        {
                            curveSetDesignMinBU = curveSet;
                            curveSetDesignValueMin = designValue;
                        }
                    }
                }
                return curveSetDesignMinBU;
            }
        }


        /// <summary>
        /// Enumerates all CharCurveSets and returns a reference of the CurveSet containing the maximum 
        /// value of BEP-D2Exec, or NULL if no CurveSet exists or if no BEP-D2Exec was set.
        /// </summary>
        public PcfPumpCurveSet CharCurveSet_D2ExecMaxBU
        {
            get
            {
                // Same pattern, applied to D2ExecBU. A set without a positive diameter is never
                // chosen.
                double curveSetDesignValueMax = double.MinValue;
                PcfPumpCurveSet curveSetDesignMaxBU = null;
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    double designValue = curveSet.D2ExecBU;
                    if ( designValue > 0.0 )
                    {
                        if ( designValue > curveSetDesignValueMax )
                        {
                            curveSetDesignMaxBU = curveSet;
                            curveSetDesignValueMax = designValue;
                        }
                    }
                }
                return curveSetDesignMaxBU;
            }
        }


        /// <summary>
        /// Enumerates all CharCurveSets and returns a reference of the CurveSet containing the minimum 
        /// value of BEP-D2Exec, or NULL if no CurveSet exists or if no BEP-D2Exec was set.
        /// </summary>
        public PcfPumpCurveSet CharCurveSet_D2ExecMinBU
        {
            get
            {
                // Same pattern as the D2ExecBU maximum, choosing the smallest positive value.
                double curveSetDesignValueMin = double.MaxValue;
                PcfPumpCurveSet curveSetDesignMinBU = null;
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    double designValue = curveSet.D2ExecBU;
                    if ( designValue > 0.0 )
                    {
                        if ( designValue < curveSetDesignValueMin )
                        {
                            curveSetDesignMinBU = curveSet;
                            curveSetDesignValueMin = designValue;
                        }
                    }
                }
                return curveSetDesignMinBU;
            }
        }


        /// <summary>
        /// Enumerates all CharCurveSets and returns a reference of the CurveSet containing the minimum 
        /// value of abs(1-D2Exec/D2Full) for radial designs, or of the minimum abs(blade pitch angle) 
        /// for axial designs, or NULL if no CurveSet exists or if no BEP-D2Full/D2Exec was set.
        /// </summary>
        public PcfPumpCurveSet CharCurveSet_Nq
        {
            get
            {
                // Radial designs pick the set whose TrimFactorD2Full is closest to 1. For example,
                // 0.95 and 1.02 give 0.05 and 0.02, so the second wins. Axial designs pick the
                // smallest absolute blade pitch among sets with positive DaAxial. Other designs
                // give null.
                double curveSetDesignValueMin = double.MaxValue;
                PcfPumpCurveSet curveSetDesignMin = null;

                if ( this.IsRadialPumpDesign )
                {
                    foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                    {
                        if ( curveSet.D2Full > 0.0 && curveSet.D2Exec > 0.0 )
                        {
                            double designValue = Math.Abs( 1.0 - curveSet.TrimFactorD2Full );
                            if ( designValue < curveSetDesignValueMin )
                            {
                                curveSetDesignValueMin = designValue;
                                curveSetDesignMin = curveSet;
                            }
                        }
                    }
                }

                else if ( this.IsAxialPumpDesign )
                {
                    foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                    {
                        if ( curveSet.DaAxial > 0.0 )
                        {
                            double designValue = Math.Abs( curveSet.BladePitchAngle );
                            if ( designValue < curveSetDesignValueMin )
                            {
                                curveSetDesignValueMin = designValue;
                                curveSetDesignMin = curveSet;
                            }
                        }
                    }
                }

                return curveSetDesignMin;
            }
        }


        /// <summary>
        /// Enumerates all CharCurveSets and returns a reference of the CurveSet containing a design point, 
        /// or NULL if no CurveSet exists.
        /// </summary>
        public PcfPumpCurveSet CharCurveSet_DesignPoint
        {
            get
            {
                // Returns the first set flagged as the design-point set in collection order. Any
                // later flagged sets are ignored.
                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    if ( curveSet.IsDesignPointCurveSet )
                        return curveSet;
                }
                return null;
            }
        }


        /// <summary>
        /// Enumerates all CharCurveSets and returns a reference of the CurveSet with the maximum AverageHead.
        /// </summary>
        public PcfPumpCurveSet CharCurveSet_HeadAverageMax
        {
            get
            {
                // Same maximum pattern, applied to HeadAverage. Non-positive averages are skipped
                // and the first set wins ties.
                double curveSetHeadAvgMax = double.MinValue;
                PcfPumpCurveSet curveSetHeadAvgMaxBU = null;

                foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
                {
                    double averagedHead = curveSet.HeadAverage;
                    if ( averagedHead > 0.0 )
                    {
                        if ( averagedHead > curveSetHeadAvgMax )
                        {
                            curveSetHeadAvgMaxBU = curveSet;
                            curveSetHeadAvgMax = averagedHead;
                        }
                    }
                }
                return curveSetHeadAvgMaxBU;
            }
        }

        #endregion



        #region PumpChar - Sorting -----------------------------------------

        /// <summary>
        /// Sorts only within each curve set. The order of the sets themselves is unchanged.
        /// </summary>
        public void Sort_PumpCurves_ByOrderNo()
        {
            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
            {
                curveSet.PumpCurves.Sort_ByOrderNo();
            }
        }


        /// <summary>
        /// The sort depends on the calculation case: by speed, by trim factor, or by D2FullBU.
        /// Cases not listed, and collections with fewer than two sets, keep their order.
        /// </summary>
        public void Sort_CurveSets_ByCalculationCase( PcfCalculationCase calculationCase )
        {
            if ( this.CharCurveSets.Count <= 1 )
                return;

            switch ( calculationCase )
            {
                case PcfCalculationCase.MultipleDesign_FixDFullDTrim_CalcMultipleSpeeds:
                case PcfCalculationCase.Conv_nSpeed_1D2Full_1D2Trim:
                    
                    // Trim-Ascending by Speed: because d_max_allowed@D2Full != d_max_allowed@D2Exec.
                    // Howwever, this should make no difference because this suroutine is called only at
                    // viewing Source Characteristics.
                    this.CharCurveSets.Sort_ByPumpSpeed( false );
                    break;

                case PcfCalculationCase.Design_FixDFullSpeed_CalcDTrim:
                case PcfCalculationCase.Design_FixDFullDTrim_CalcSpeed:
                case PcfCalculationCase.Conv_1Speed_1D2Full_nD2Trim:
                case PcfCalculationCase.Conv_1Speed_1D2Full_AllCurveSets:
                    this.CharCurveSets.Sort_ByTrimFactorD2Full( false );
                    break;

                case PcfCalculationCase.Conv_1Speed_nD2Full:
                    this.CharCurveSets.Sort_ByD2FullBU( false );
                    break;
            }
        }

        #endregion



        #region PumpChar - view --------------------------------------------

        /// <summary>
        /// Empties the results before a new calculation. The iso-eta and system sets keep their
        /// objects and lose only their curves. PreviousCharCurveSets is kept unless asked, so the
        /// old curves can stay visible.
        /// </summary>
        public void ClearForCalculation( bool clearPreviousCharCurveSets )
        {
            this.CharOpRangeSets.Clear();
            this.CharCurveSets.Clear();
            if ( clearPreviousCharCurveSets )
                this.PreviousCharCurveSets.Clear();
            this.CharSpecificPoints.Clear();
            this.IsoEtaCurveSet.PumpCurves.Clear();
            this.SystemCurveSet.PumpCurves.Clear();
            this.TestEvaluation.Clear();

            this.ClearViewPerfCalc();
        }


        /// <summary>
        /// Paint order: the previous sets and op ranges first, then the current sets and points,
        /// then the iso-eta and system curves, so later items are drawn over earlier ones.
        /// </summary>
        public void Draw( Graphics gfx )
        {
            this.PreviousCharCurveSets.Draw( gfx );
            this.CharOpRangeSets.Draw( gfx );

            this.CharCurveSets.Draw( gfx );
            this.CharSpecificPoints.Draw( gfx );

            this.IsoEtaCurveSet.Draw( gfx );
            this.SystemCurveSet.Draw( gfx );
        }

        
        /// <summary>
        /// Previous curve sets and op ranges are not included, so their hidden state is not changed
        /// by this call.
        /// </summary>
        public void ShowHiddenObjects( bool showHidden )
        {
            this.CharCurveSets.ShowHiddenObjects( showHidden );
            this.CharSpecificPoints.ShowHiddenObjects( showHidden );
            this.IsoEtaCurveSet.ShowHiddenObjects( showHidden );
            this.SystemCurveSet.ShowHiddenObjects( showHidden );
        }


        #endregion



        #region PumpChar - clone -------------------------------------------

        /// <summary>
        /// Clone for calculation use: the shown performance calculation is dropped and GUIDs are
        /// not copied explicitly.
        /// </summary>
        public PcfPumpCharacteristic CloneObjectGraph()
        {
            return this.pCloneObjectGraph( false, true );
        }


        /// <summary>
        /// Keeps whatever performance calculation survives the XML round trip, without copying
        /// GUIDs explicitly.
        /// </summary>
        public PcfPumpCharacteristic CloneObjectGraph_WithViewPerfCalc()
        {
            return this.pCloneObjectGraph( false, false );
        }


        /// <summary>
        /// Drops the performance calculation and copies the GUIDs of the object, its curve sets and
        /// its curves from the source.
        /// </summary>
        public PcfPumpCharacteristic CloneObjectGraph_MapGuids()
        {
            return this.pCloneObjectGraph( true, true );
        }


        private PcfPumpCharacteristic pCloneObjectGraph( bool mapGuids, bool clearViewPerfCalc )
        {
            // The clone is a full XML round trip into a new instance built with the same type and
            // application info. State that does not go through ToXml and FromXml keeps the
            // constructor's defaults in the clone, and that includes PreviousCharCurveSets.
            string serializedXmlString = XmlLib.ToSerializedXmlString( this, "PcfPumpCharacteristic", "UTF-16", "0" );
            PcfPumpCharacteristic clone = new PcfPumpCharacteristic( this.PumpCharacteristicType, this.ApplicationInfo );
            XmlLib.FromSerializedXmlString( clone, serializedXmlString );

            if ( clearViewPerfCalc )
                clone.ClearViewPerfCalc();
            
            if ( mapGuids )
            {
                clone.ObjectGuid = this.ObjectGuid;
                // GUIDs are paired by index, which works because the round trip rebuilds the
                // collections with the same count and order.
                for ( int indexCS = 0; indexCS < this.CharCurveSets.Count; indexCS++ )
                {
                    this.pMapObjectGuids( this.CharCurveSets[ indexCS ], clone.CharCurveSets[ indexCS ] );
                }

                this.pMapObjectGuids( this.IsoEtaCurveSet, clone.IsoEtaCurveSet );
                this.pMapObjectGuids( this.SystemCurveSet, clone.SystemCurveSet );
            }

            return clone;
        }


        /// <summary>
        /// Copies the set GUID and then each curve GUID by position. Specific point GUIDs are not
        /// mapped here.
        /// </summary>
        private void pMapObjectGuids( PcfPumpCurveSet sourceCurveSet, PcfPumpCurveSet destCurveSet )
        {
            destCurveSet.ObjectGuid = sourceCurveSet.ObjectGuid;
            for ( int indexPC = 0; indexPC < sourceCurveSet.PumpCurves.Count; indexPC++ )
            {
                destCurveSet.PumpCurves[ indexPC ].ObjectGuid = sourceCurveSet.PumpCurves[ indexPC ].ObjectGuid;
            }
        }

        #endregion



        #region PumpChar - initialize after deserialization -----------------

        /// <summary>
        /// Connects every drawable group, including previous sets and specific points, to the areas
        /// of the given coordinate system after loading or cloning.
        /// </summary>
        public void LinkObjectsToCrdAreas( CrdSystem crdSys )
        {
            this.PreviousCharCurveSets.LinkToCrdAreas( crdSys );
            this.CharOpRangeSets.LinkToCrdAreas( crdSys );

            this.CharCurveSets.LinkToCrdAreas( crdSys );

            foreach ( PcfPumpSpecificPoint specificPoint in this.CharSpecificPoints )
                specificPoint.LinkToCrdArea( crdSys );

            this.IsoEtaCurveSet.LinkToCrdAreas( crdSys );
            this.SystemCurveSet.LinkToCrdAreas( crdSys );
        }


        /// <summary>
        /// Makes each group's data ranges known to its coordinate area, in the same group order as
        /// LinkObjectsToCrdAreas.
        /// </summary>
        public void MapObjectDataRangesToCrdAreaXYDataRanges()
        {
            this.PreviousCharCurveSets.MapToCrdAreaXYDataRanges();
            this.CharOpRangeSets.MapToCrdAreaXYDataRanges();
            this.CharCurveSets.MapToCrdAreaXYDataRanges();
            foreach ( PcfPumpSpecificPoint specificPoint in this.CharSpecificPoints )
                specificPoint.MapToCrdAreaXYDataRange();
            this.IsoEtaCurveSet.MapToCrdAreaXYDataRanges();
            this.SystemCurveSet.MapToCrdAreaXYDataRanges();
        }

        #endregion



        #region PumpChar - Non-Dim Factors ---------------------------------

        /// <summary>
        /// Resets every primary axis to factor 1.0 and uninitialised. Then, for each axis, the
        /// first curve that uses it sets the factor from that curve's own set, and later curves on
        /// the same axis keep it. Curves without an area are skipped, and an axis no curve uses
        /// stays at 1.0.
        /// </summary>
        public void InitNoDimFactors( CrdSystem crdSys )
        {
            foreach ( CrdAx axis in crdSys.AllPrimaryAxes )
            {
                axis.IsNonDimFactInitialzed = false;
                axis.NonDimFact = 1.0;
            }

            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
            {
                foreach ( PcfPumpCurve pumpCurve in curveSet.PumpCurves )
                {
                    if ( pumpCurve.CrdArea != null )
                    {
                        if ( !pumpCurve.CrdArea.XAx.IsNonDimFactInitialzed )
                        {
                            pumpCurve.CrdArea.XAx.NonDimFact = curveSet.GetNonDimFactor( pumpCurve.CrdArea.XAx.UnitGroupName );
                            pumpCurve.CrdArea.XAx.IsNonDimFactInitialzed = true;
                        }
                        if ( !pumpCurve.CrdArea.YAx.IsNonDimFactInitialzed )
                        {
                            pumpCurve.CrdArea.YAx.NonDimFact = curveSet.GetNonDimFactor( pumpCurve.CrdArea.YAx.UnitGroupName );
                            pumpCurve.CrdArea.YAx.IsNonDimFactInitialzed = true;
                        }
                    }
                }
            }
        }

        #endregion



        #region PumpChar - validation --------------------------------------

        public bool VerifyPumpCharDataForPMDB( ref string checkResults )
        {
            // Collects every problem instead of stopping at the first, joining messages with
            // "<NL>". checkResults is written only on failure and is left unchanged when the
            // result is true.
            StringBuilder sb = new StringBuilder();

            if ( this.HydraulicKey.HydraulicCategory == PcfPumpHydraulicCategory.BPC
                || this.HydraulicKey.HydraulicCategory == PcfPumpHydraulicCategory.SPC )
            {
                const string digits = "0123456789";
                // For BPC and SPC, the ID and version must each have exactly three characters, all
                // from 0 to 9. For example, "07A" fails the digit test and "12" fails the length
                // test. A bad character stops the scan after one message.
                if ( this.HydraulicKey.HydraulicId.Length != 3 )
                {
                    sb.AppendFormat( "Hydraulic ID is empty or does not have 3 digits between '0...9'.<NL>" );
                }
                else
                {
                    foreach ( char c in this.HydraulicKey.HydraulicId.ToCharArray() )
                    {
                        if ( digits.IndexOf( c ) < 0 )
                        {
                            sb.AppendFormat( "Hydrauilic ID '{0}' has non-digit characters.<NL>", this.HydraulicKey.HydraulicId );
                            break;
                        }
                    }
                }

                if ( this.HydraulicKey.HydraulicVersionNumber.Length != 3 )
                {
                    sb.AppendFormat( "Hydraulic Version Number is empty or does not have 3 digits between '0...9'.<NL>" );
                }
                else
                {
                    foreach ( char c in this.HydraulicKey.HydraulicVersionNumber.ToCharArray() )
                    {
                        if ( digits.IndexOf( c ) < 0 )
                        {
                            sb.AppendFormat( "Hydraulic Version Number '{0}' has non-digit characters.<NL>", this.HydraulicKey.HydraulicVersionNumber );
                            break;
                        }
                    }
                }
            }

            // SPC also needs a pump type name, and TPC needs a test number and a test type. BPC
            // has no checks beyond the ID and version.
            if ( this.HydraulicKey.HydraulicCategory == PcfPumpHydraulicCategory.SPC )
            {
                if ( this.HydraulicKey.PumpTypeName.Trim().Length == 0 )
                {
                    sb.AppendFormat( "Pump Type Name is empty.<NL>" );
                }
            }

            else if ( this.HydraulicKey.HydraulicCategory == PcfPumpHydraulicCategory.TPC )
            {
                if ( this.HydraulicKey.TestNumber.Trim().Length == 0 )
                {
                    sb.AppendFormat( "Test Number is empty.<NL>" );
                }
                if ( this.HydraulicKey.TestType == PcfTestType.None )
                {
                    sb.AppendFormat( "Invalid Test Type.<NL>" );
                }
            }

            if ( this.DisplayTitle.Trim().Length == 0 )
            {
                sb.AppendFormat( "Display Title is empty.<NL>" );
            }

            if ( this.FluidPropertiesPumpInlet.Density <= 0.0 )
            {
                sb.AppendFormat( "Fluid Density must be > 0.<NL>" );
            }

            if ( this.FluidPropertiesPumpInlet.Gravity <= 0.0 )
            {
                sb.AppendFormat( "Gravity must be > 0.<NL>" );
            }


            // The cast gives null for other trim method definitions, so the impeller check runs
            // only for PUHQ trimming with automatic calculation.
            PcfTrimMethodDefPUHQ trimMethodDef = this.CalculationRules.DefaultCurveTrimming.ITrimMethodDef as PcfTrimMethodDefPUHQ;
            if ( trimMethodDef != null && trimMethodDef.TrimMRedAutoCalc )
            {
				// Every radial or semi-axial impeller with an outlet profile length below 0.1 adds
				// one message naming its curve set.
				foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
					foreach ( PcfPumpImpeller impeller in curveSet.PumpImpellers )
						if ( impeller.IsRadialOrSemiAxialImpeller && impeller.VaneProfileLengthPercentOutlet < 0.1 )
							sb.AppendFormat( "{0}: Vane Outlet Profile Length of D2-Full has invalid value for AUTO CALCULATION setting of {1}.<NL>", curveSet.ObjectName, EnumLib.GetDisplayText( this.CalculationRules.DefaultCurveTrimming.TrimMethod ) );
            }

            if ( sb.Length > 0 )
            {
                checkResults = sb.ToString();
                return false;
            }

            return true;
        }


        public bool ContainsAnyPumpCurvePoints()
        {
            // Checks only CharCurveSets and returns true at the first curve that has points.
            foreach ( PcfPumpCurveSet curveSet in this.CharCurveSets )
            {
                foreach ( PcfPumpCurve pumpCurve in curveSet.PumpCurves )
                {
                    if ( pumpCurve.HasXYCurvePoints )
                        return true;
                }
            }
            return false;
        }




        #endregion



        #region PumpChar - xml serialization -------------------------------


        public void ToXml( XmlElement xElement )
        {
            // Writes the persisted properties, then a fixed set of child elements whose names must
            // match those FromXml reads. PreviousCharCurveSets is not written, so it does not
            // survive saving or cloning. PcfPumpException passes through unchanged, and any other
            // exception is wrapped in one.
            try
            {
                XmlLib.WriteObjectToXmlElement( this, xElement );

                this.HydraulicKey.ToXml( XmlLib.AddChildElement( xElement, "HydraulicKey" ) );
                this.GeneralInfo.ToXml( XmlLib.AddChildElement( xElement, "GeneralInfo" ) );

                // Null fluid properties are skipped. FromXml then rebuilds them as null, because
                // the element is missing.
                if ( this.FluidPropertiesPumpInlet != null )
                    this.FluidPropertiesPumpInlet.ToXml( XmlLib.AddChildElement( xElement, "FluidPropertiesPumpInlet" ) );

                this.CalculationRules.ToXml( XmlLib.AddChildElement( xElement, "CalculationRules" ) );
                this.OperatingLimits.ToXml( XmlLib.AddChildElement( xElement, "OperatingLimits" ) );
                this.CurveDataRanges.ToXml( XmlLib.AddChildElement( xElement, "CurveDataRanges" ) );
                this.UnitConfigPumpChar.ToXml( XmlLib.AddChildElement( xElement, "UnitConfigPumpChar" ) );

                this.CharOpRangeSets.ToXml( XmlLib.AddChildElement( xElement, "CharOpRangeSets" ), "CharOpRangeSet" );
                this.CharCurveSets.ToXml( XmlLib.AddChildElement( xElement, "CharCurveSets" ), "CurveSet" );
                this.CharSpecificPoints.ToXml( XmlLib.AddChildElement( xElement, "CharSpecificPoints" ), "PumpPoint" );

                this.IsoEtaCurveSet.ToXml( XmlLib.AddChildElement( xElement, "IsoEtaCurveSet" ) );
                this.SystemCurveSet.ToXml( XmlLib.AddChildElement( xElement, "SystemCurveSet" ) );

                this.TestEvaluation.ToXml( XmlLib.AddChildElement( xElement, "TestEvaluation" ) );

                this.PumpCharChart.ToXml( XmlLib.AddChildElement( xElement, "PumpCharChart" ) );
            }
            catch ( PcfPumpException )
            {
                throw;
            }
            catch ( Exception ex )
            {
                throw new PcfPumpException( ex );
            }
        }
        

        public void FromXml( XmlElement xElement )
        {
            // A null element leaves the object as it is. Otherwise the attributes are read first,
            // then each child element is handed to the matching sub-object that already exists.
            // Errors follow the same rethrow-or-wrap rule as ToXml.
            if ( xElement == null )
                return;

            try
            {
                XmlLib.InitObjectFromXmlElement( this, xElement );

                // Data without application info gets the running application's value, so saving it
                // again records a source.
                if ( this.ApplicationInfo.Length == 0 )
                    this.ApplicationInfo = PcfSystem.ApplicationInfo;

                this.HydraulicKey.FromXml( XmlLib.GetChildElement( xElement, "HydraulicKey" ) );
                this.GeneralInfo.FromXml( XmlLib.GetChildElement( xElement, "GeneralInfo" ) );

                // Unlike the other sub-objects, fluid properties are recreated and end up null
                // when the element is absent.
                m_FluidPropertiesPumpInlet = null;
                XmlElement xFluidProperties = XmlLib.GetChildElement( xElement, "FluidPropertiesPumpInlet" );
                if ( xFluidProperties != null )
                {
                    m_FluidPropertiesPumpInlet = new PcfFluidProperties();
                    m_FluidPropertiesPumpInlet.FromXml( xFluidProperties );
                }

                this.CalculationRules.FromXml( XmlLib.GetChildElement( xElement, "CalculationRules" ) );
                this.OperatingLimits.FromXml( XmlLib.GetChildElement( xElement, "OperatingLimits" ) );
                this.CurveDataRanges.FromXml( XmlLib.GetChildElement( xElement, "CurveDataRanges" ) );
                this.UnitConfigPumpChar.FromXml( XmlLib.GetChildElement( xElement, "UnitConfigPumpChar" ) );

                this.CharOpRangeSets.FromXml( XmlLib.GetChildElement( xElement, "CharOpRangeSets" ), "CharOpRangeSet" );
                this.CharCurveSets.FromXml( XmlLib.GetChildElement( xElement, "CharCurveSets" ), "CurveSet" );
                this.CharSpecificPoints.FromXml( XmlLib.GetChildElement( xElement, "CharSpecificPoints" ), "PumpPoint" );

                this.IsoEtaCurveSet.FromXml( XmlLib.GetChildElement( xElement, "IsoEtaCurveSet" ) );
                this.SystemCurveSet.FromXml( XmlLib.GetChildElement( xElement, "SystemCurveSet" ) );

                this.TestEvaluation.FromXml( XmlLib.GetChildElement( xElement, "TestEvaluation" ) );

                this.PumpCharChart.FromXml( XmlLib.GetChildElement( xElement, "PumpCharChart" ) );

                // If a performance calculation was loaded, its nested characteristic takes this
                // characteristic's data authority.
                if ( this.IsViewPerfCalc )
                    this.PumpCharChart.PumpCharChartPerfCalc.PerfCalc.Ppc.PumpCharacteristic.HydraulicKey.DataAuthority = this.HydraulicKey.DataAuthority;
            }
            catch ( PcfPumpException )
            {
                throw;
            }
            catch ( Exception ex )
            {
                throw new PcfPumpException( ex );
            }
        }


        #endregion



        #region PumpChar - xml files ---------------------------------------

        public bool ToXmlFile( string fileSpec, bool saveCompressed, ErrorInfo errInfo )
        {
            // The current application info is stamped before the write and stays even if the write
            // fails.
            this.ApplicationInfo = PcfSystem.ApplicationInfo;
            return XmlLib.ToXmlFile( this, fileSpec, CurrentRootElementName, "UTF-16", CurrentFileVersion, saveCompressed, errInfo );
        }


        public bool FromXmlFile( string fileSpec, ErrorInfo errInfo )
        {
            // Accepts only the listed root name and file version. XmlLib fills errInfo and returns
            // false on failure.
            return XmlLib.FromXmlFile( this, fileSpec, SupportedRootElementNameList, SupportedFileVersionList, null, errInfo );
        }


        public string ToXmlString( ErrorInfo errInfo )
        {
            // Uses the same root name, encoding and version as file writing. WriteToDataSet stores
            // this string in the XmlData column.
            return XmlLib.ToXmlString( this, CurrentRootElementName, "UTF-16", CurrentFileVersion, errInfo );
        }


        public bool FromXmlString( string serializedXmlString, ErrorInfo errInfo )
        {
            // InitFromDataSet reads database rows through this method, so database data passes the
            // same root and version checks as files.
            return XmlLib.FromXmlString( this, serializedXmlString, SupportedRootElementNameList, SupportedFileVersionList, errInfo );
        }

        #endregion



        #region PumpChar - Static methods - New PumpChar -------------------

        public static PcfPumpCharacteristic CreateNewPumpChar( 
            PcfPumpCharacteristicType pumpCharacteristicType, 
            PcfPumpHydraulicCategory hydraulicCategory,
            PcfDataAuthority dataAuthority,
            PcfPumpDesign pumpDesign,
            UnitConfig unitConfigPumpChar, 
            string userName, 
            string computerName )
        {
            // Creates an unsaved NewData characteristic with empty identity, the current time as
            // both last-edit and first-issue date, and one source curve set holding one impeller.
            // The display title is the source text for every type passed in.
            PcfPumpCharacteristic pumpChar = new PcfPumpCharacteristic( pumpCharacteristicType, PcfSystem.ApplicationInfo );
            pumpChar.DataProviderType = PcfDataProviderType.NewData;
            pumpChar.DataProviderName = "";

            pumpChar.LastEditDateString = ConvLib.DateTimeToANSIString( System.DateTime.Now );
            pumpChar.LastEditUserName = userName;
            pumpChar.LastEditComputerName = computerName;

            pumpChar.RevisionNumber = -1;
            pumpChar.RevisionControlMode = PcfRevisionControlMode.None;

            pumpChar.HydraulicKey.HydraulicCategory = hydraulicCategory;
            pumpChar.HydraulicKey.HydraulicId = "";
            pumpChar.HydraulicKey.HydraulicVersionNumber = "";
            pumpChar.HydraulicKey.TestNumber = "";
            pumpChar.HydraulicKey.TestType = PcfTestType.None;
            pumpChar.HydraulicKey.PumpTypeName = "";
            pumpChar.HydraulicKey.PumpConfiguration = "";
            pumpChar.HydraulicKey.DataAuthority = dataAuthority;

            pumpChar.GeneralInfo.DisplayTitle = "New Source Pump Characteristic";
            pumpChar.GeneralInfo.PumpSize = "";

            pumpChar.GeneralInfo.NozzleSizeSuction = 0.0;
            pumpChar.GeneralInfo.NozzleSizeDischarge = 0.0;
            pumpChar.GeneralInfo.AliasNq = 0.0;
            pumpChar.GeneralInfo.DrawingNo = "";
            pumpChar.GeneralInfo.FirstIssueDate = ConvLib.DateTimeToANSIString( DateTime.Now );
            pumpChar.GeneralInfo.FirstEditorName = userName;

            pumpChar.GeneralInfo.PumpDesign = pumpDesign;
            pumpChar.GeneralInfo.PumpStyle = PcfPumpStyle.None;

            // Installed before the fluid and impeller setup, because both read their units from
            // this config. A config of the wrong type throws here.
            pumpChar.SetUnitConfigPumpChar( unitConfigPumpChar );

            pumpChar.FluidPropertiesPumpInlet.FluidType = PcfFluidType.Water;
            // The defaults are water at 20 temperature, 1.0 pressure, IAPWS density at those two
            // values, and gravity 9.81. ToUnitValue converts each of them into the passed config's
            // units.
            pumpChar.FluidPropertiesPumpInlet.Temperature = unitConfigPumpChar.UnitSettingFluidTemperature.ToUnitValue( 20.0 );
            pumpChar.FluidPropertiesPumpInlet.Pressure = unitConfigPumpChar.UnitSettingFluidPressure.ToUnitValue( 1.0 );
            pumpChar.FluidPropertiesPumpInlet.Density = unitConfigPumpChar.UnitSettingFluidDensity.ToUnitValue( 
                PcfFluidPropertyCalcIAPWS.GetDensityWaterIAPWS( 1.0, 20.0 ) );
            pumpChar.FluidPropertiesPumpInlet.Gravity = unitConfigPumpChar.UnitSettingGravity.ToUnitValue( 9.81 );

            PcfPumpCurveSet curveSet = new PcfPumpCurveSet( PcfPumpCurveSetType.SourcePumpCurveSet, pumpChar );
            PcfPumpImpeller impeller = new PcfPumpImpeller( pumpChar.UnitConfigPumpChar.UnitSettingDimension.UnitSign );
            // Axial designs get a blade impeller, and every other design gets the partial-circular
            // one.
            impeller.ImpellerDesign = pumpChar.IsAxialPumpDesign ? PcfPumpImpellerDesign.PaxialBlade : PcfPumpImpellerDesign.Partialcircular;
            curveSet.PumpImpellers.Add( impeller );
            pumpChar.CharCurveSets.Add( curveSet );

            return pumpChar;
        }
        #endregion



        #region PumpChar - Static methods - Database -----------------------

        // key methods

        public static string MkDatabaseKey( string tableName, string identityName, int revisionNumber, bool openAsReadOnly )
        {
            // Builds a "|"-separated key=value list that ListLib.GetValP reads back. For example,
            // ("T", "X", 2, false) gives
            // "TableName=T|IdentityName=X|RevisionNumber=2|OpenAsReadOnly=False".
            StringBuilder sb = new StringBuilder( 80 );
            sb.AppendFormat( "{0}={1}|", "TableName", tableName );
            sb.AppendFormat( "{0}={1}|", "IdentityName", identityName );
            sb.AppendFormat( "{0}={1}|", "RevisionNumber", revisionNumber );
            sb.AppendFormat( "{0}={1}", "OpenAsReadOnly", openAsReadOnly );
            return sb.ToString();
        }


        public static string GetDatabaseCaptionShort( string databaseKey )
        {
            // A key without an IdentityName entry yields a placeholder, and one without
            // RevisionNumber yields -1. For example, identity values "A¦B" at revision 2 give
            // "PMDB: A_B(Rev:2)".
            string identityNameValuesWith_LowDash = PcfHydraulicKey.GetIdentityNameValues( ListLib.GetValP( databaseKey, "IdentityName", "[IdentityName?]" ) ).Replace( '¦', '_' );

            int revisionNumber = ListLib.GetValP( databaseKey, "RevisionNumber", -1 );
            return string.Format( "PMDB: {0}({1})", identityNameValuesWith_LowDash, MkRevisionNumberText( revisionNumber ) );
        }


        public static string GetDatabaseCaptionLong( string databaseKey )
        {
            // Like the short caption but with the table name in front, and "[TableName?]" used
            // when that entry is missing.
            string tableName = ListLib.GetValP( databaseKey, "TableName", "[TableName?]" );

            string identityNameValuesWith_LowDash = PcfHydraulicKey.GetIdentityNameValues( ListLib.GetValP( databaseKey, "IdentityName", "[IdentityName?]" ) ).Replace( '¦', '_' );

            int revisionNumber = ListLib.GetValP( databaseKey, "RevisionNumber", -1 );
            return string.Format( "PMDB: {0} - {1}({2})", tableName, identityNameValuesWith_LowDash, MkRevisionNumberText( revisionNumber ) );
        }


        public static string MkRevisionNumberText( int revisionNumber )
        {
            // Only -1 maps to "Rev:none". Every other value, including 0 and other negatives, is
            // printed as a number.
            if ( revisionNumber == -1 )
                return "Rev:none";
            else
                return string.Format( "Rev:{0}", revisionNumber );
        }



        // Open

        public static PcfPumpCharacteristic OpenFromFile( string fileSpec, ErrorInfo errInfo )
        {
            // The None type and empty info are placeholders that the file's attributes replace. On
            // failure the result is null and XmlLib reports the error. On success the provider
            // fields are set from the path, overriding the stored ones.
            PcfPumpCharacteristic pumpChar = new PcfPumpCharacteristic( PcfPumpCharacteristicType.None, "" );
            if ( pumpChar.FromXmlFile( fileSpec, errInfo ) )
            {
                pumpChar.ClearErrouneousViewPerfCalc();

                pumpChar.DataProviderType = PcfDataProviderType.XmlFile;
                pumpChar.DataProviderName = fileSpec;

                return pumpChar;
            }
            return null;
        }


        public static PcfPumpCharacteristic OpenFromDb( IPjService pjService, string databaseKey, ErrorInfo errInfo )
        {
            // Loads through the service and returns null on a null or error dataset, a bad row
            // count, an XML failure or any exception, recording the cause in errInfo where given.
            try
            {
                DataSet pumpCharDataSet = GetDataSetClientSide( pjService, databaseKey );
                if ( pumpCharDataSet == null )
                {
                    if ( errInfo != null )
                        errInfo.AddError( "Calling PcfPumpCharacteristic.GetDataSetClientSide() failed (No error information)" );
                    return null;
                }
                else if ( AdoLib.IsErrDataSet( pumpCharDataSet, errInfo ) )
                {
                    return null;
                }

                PcfPumpCharacteristic pumpCharacteristic = new PcfPumpCharacteristic( PcfPumpCharacteristicType.None, "" );
                if ( !InitFromDataSet( pumpCharDataSet, pumpCharacteristic, errInfo ) )
                    return null;

                pumpCharacteristic.ClearErrouneousViewPerfCalc();
                pumpCharacteristic.DataProviderType = PcfDataProviderType.Database;
                pumpCharacteristic.DataProviderName = databaseKey;
                // A key without an OpenAsReadOnly entry opens read-only, and keys built by
                // SaveToDb carry False.
                pumpCharacteristic.IsReadOnly = ListLib.GetValP( databaseKey, "OpenAsReadOnly", true );
                return pumpCharacteristic;
            }
            catch ( Exception ex )
            {
                if ( errInfo != null )
                    errInfo.AddException( ex );
                return null;
            }
        }


        // save

        public static bool SaveToFile( string fileSpec, PcfPumpCharacteristic pumpChar, string userName, string computerName, bool saveCompressed, ErrorInfo errInfo )
        {
            // Saves the old provider and revision mode, switches to XmlFile with revision control
            // disabled, stamps the last edit and writes the file. Success clears the change flags,
            // and HasChanges then stays false because the provider is no longer new or imported.
            // Failure restores everything, including the last-edit data. RevisionNumber is not
            // touched.
            PcfDataProviderType previousDataProviderType = pumpChar.DataProviderType;
            string previousDataProviderName = pumpChar.DataProviderName;
            PcfRevisionControlMode previousRevisionControlMode = pumpChar.RevisionControlMode;
            pumpChar.RevisionControlMode = PcfRevisionControlMode.Disabled;

            pumpChar.DataProviderType = PcfDataProviderType.XmlFile;
            pumpChar.DataProviderName = fileSpec;
            pumpChar.SetLastEditInfo( userName, computerName );

            if ( pumpChar.ToXmlFile( fileSpec, saveCompressed, errInfo ) )
            {
                pumpChar.ClearChangeMade();
                return true;
            }
            else
            {
                pumpChar.DataProviderType = previousDataProviderType;
                pumpChar.DataProviderName = previousDataProviderName;
                pumpChar.RevisionControlMode = previousRevisionControlMode;
                pumpChar.RestoreCurrentLastEditInfo();
                return false;
            }
        }


        public static bool SaveToDb( 
            IPjService pjService, 
            string tableName, 
            PcfPumpCharacteristic pumpChar,
            string loginName,
            string userName, 
            string computerName, 
            bool createNewRecord, 
            ErrorInfo errInfo )
        {
            PcfDataProviderType previousDataProviderType = pumpChar.DataProviderType;
            string previousDataProviderName = pumpChar.DataProviderName;
            PcfRevisionControlMode previousRevisionControlMode = pumpChar.RevisionControlMode;
            int previousRevisionNumber = pumpChar.RevisionNumber;

            // Key data is checked before any state changes, so rejected input leaves the object as
            // it was. The problems are listed one per line.
            StringBuilder sbKeyInvalid = new StringBuilder( 80 );
            if ( tableName.Length == 0 )
                sbKeyInvalid.AppendLine( "tableName.Length == 0" );
            if ( loginName.Length == 0 )
                sbKeyInvalid.AppendLine( "loginName.Length == 0" );
            if ( userName.Length == 0)
                sbKeyInvalid.AppendLine( "userName.Length == 0" );
            if ( pumpChar.HydraulicKey.IdentityName.Length == 0 )
                sbKeyInvalid.AppendLine( "pumpChar.HydraulicKey.IdentityName.Length == 0" );

            if ( sbKeyInvalid.Length > 0 )
            {
                if ( errInfo != null )
                    errInfo.AddError( "Cannot save due to invalid key data:<NL>{0}", sbKeyInvalid.ToString() );
                return false;
            }

            bool ok = false;
            try
            {
                pumpChar.RevisionControlMode = PcfRevisionControlMode.Enabled;
                // The in-memory revision goes up before the key is built. For example, -1 becomes
                // 0 on a first save and 2 becomes 3, and the key then names revision 3 with
                // OpenAsReadOnly=False.
                pumpChar.RevisionNumber += 1;
                pumpChar.DataProviderType = PcfDataProviderType.Database;
                pumpChar.DataProviderName = MkDatabaseKey( tableName, pumpChar.HydraulicKey.IdentityName, pumpChar.RevisionNumber, false );
                pumpChar.SetLastEditInfo( userName, computerName );

                // The dataset is fetched with the new key. With createNewRecord a row is appended,
                // otherwise WriteToDataSet needs exactly one row and throws, which the catch below
                // turns into a failure.
                DataSet pumpCharDataSet = GetDataSetClientSide( pjService, pumpChar.DataProviderName );
                ok = !AdoLib.IsErrDataSet( pumpCharDataSet, errInfo );

                if ( ok )
                {
                    WriteToDataSet( pumpCharDataSet, pumpChar, createNewRecord );

                    if ( pjService.SaveDataSet( pumpCharDataSet ) )
                    {
                        pumpChar.ClearChangeMade();
                    }
                    else
                    {
                        if ( errInfo != null )
                            errInfo.AddError( "Calling pjService.SaveDataSet(pumpCharDataSet) failed" );
                        ok = false;
                    }
                }
            }
            catch ( Exception ex )
            {
                if ( errInfo != null )
                    errInfo.AddException( ex );
                ok = false;
            }

            // Every failure path, including a rejected SaveDataSet and any exception, restores the
            // provider, revision mode, revision number and last-edit data.
            if ( !ok )
            {
                pumpChar.DataProviderType = previousDataProviderType;
                pumpChar.DataProviderName = previousDataProviderName;
                pumpChar.RevisionControlMode = previousRevisionControlMode;
                pumpChar.RevisionNumber = previousRevisionNumber;
                pumpChar.RestoreCurrentLastEditInfo();
            }

            return ok;
        }
        #endregion



        #region PumpChar - clent/server PC2DB wide definitions -------------

        public static DataSet GetDataSetClientSide( IPjService pjService, string databaseKey )
        {
            // Puts the dataset name in front of the key. For example, key "TableName=T|..."
            // becomes "DataSetName=PumpCharacteristicDataSet|TableName=T|...", which
            // GetDataSetServerSide reads apart again.
            StringBuilder sb = new StringBuilder( 80 );
            sb.AppendFormat( "{0}={1}|", "DataSetName", PumpCharacteristic_DataSetName );
            sb.AppendFormat( "{0}", databaseKey );
            return pjService.GetDataSet( sb.ToString() );
        }

        
        public static DataSet GetDataSetServerSide( SqlConnection con, string parameterList, IErrorLog errorLog )
        {
            // Missing key entries default to empty strings and revision -1.
            string dataSetName = ListLib.GetValP( parameterList, "DataSetName", "" );
            string tableName = ListLib.GetValP( parameterList, "TableName", "" );
            string identityName = ListLib.GetValP( parameterList, "IdentityName", "" );
            int revisionNumber = ListLib.GetValP( parameterList, "RevisionNumber", -1 );

            SqlQueryBuilder sqlBuilder = new SqlQueryBuilder();
            sqlBuilder.Add( "IdentityName", identityName );
            sqlBuilder.Add( "RevisionNumber", revisionNumber );
            // Selects the rows matching identity and revision from the named table. A null result
            // is turned into an error dataset, which clients detect with IsErrDataSet.
            DataSet dataSet = AdoLib.GetDataSet( con, sqlBuilder.CmdSELECT( tableName ), tableName, dataSetName, ';', errorLog );
            if ( dataSet == null )
                return AdoLib.MkErrDataSet( "Creating DataSet on the server failed." );
            else
                return dataSet;
        }


        public static bool SavePumpCharDataSet( SqlConnection con, DataSet saveDataSet, IErrorLog errorLog )
        {
            // Reads identity and revision from the first row of the first table. The split
            // criteria use identity alone, so they match every revision of that identity.
            DataTable pumpCharDataTable = saveDataSet.Tables[ 0 ];
            DataRow pumpCharRow = saveDataSet.Tables[ 0 ].Rows[ 0 ];

            SqlQueryBuilder cmdBuilder = new SqlQueryBuilder();
            cmdBuilder.Add( "IdentityName", AdoLib.FieldVal( pumpCharRow, "IdentityName", "" ) );
            cmdBuilder.Add( "RevisionNumber", AdoLib.FieldVal( pumpCharRow, "RevisionNumber", -1 ) );
            string selectionCriteria = cmdBuilder.Criteria;

            SqlQueryBuilder splitQueryBuilder = new SqlQueryBuilder();
            splitQueryBuilder.Add( "IdentityName", AdoLib.FieldVal( pumpCharRow, "IdentityName", "" ) );

            SqlTransaction transaction = con.BeginTransaction();
            string errText = "";
            try
            {
                string tableName = pumpCharDataTable.TableName;
                string tableNameRevision = PcfSystem.MkTableNameRevision( tableName );

                SqlCommand cmdTest = con.CreateCommand();
                cmdTest.Transaction = transaction;
                cmdTest.CommandType = CommandType.Text;
                // Table names are bracket-quoted with ']' doubled, following SQL Server identifier
                // quoting.
                cmdTest.CommandText = string.Format( "SELECT COUNT(*) FROM [{0}] WHERE {1}", tableName.Replace( "]", "]]" ), selectionCriteria );
                // Counts rows in the main table with the same identity and revision. Zero means a
                // new revision is being saved.
                int rowCount = (int) cmdTest.ExecuteScalar();

                if ( rowCount == 0 )
                {
                    StringBuilder sb = new StringBuilder( 80 );
                    // For a new revision, all current rows of the identity are copied to the
                    // revision table and deleted from the main table. For example, saving revision
                    // 3 over revision 2 archives 2 first.
                    sb.AppendFormat( "INSERT INTO [{0}] SELECT * FROM [{1}] WHERE {2};", 
                        tableNameRevision.Replace( "]", "]]" ), tableName.Replace( "]", "]]" ), splitQueryBuilder.Criteria );
                    sb.AppendFormat( "DELETE FROM [{0}] WHERE {1}",
                        tableName.Replace( "]", "]]" ), splitQueryBuilder.Criteria );

                    errText = AdoLib.ExecSQLCommand_Transaction( con, transaction, sb.ToString(), errorLog );
                }
            }
            catch ( Exception ex )
            {
                if ( errorLog != null )
                    errorLog.WriteFile( ReflectionLib.GetMethodFullName( 1 ), ex.Message );
                errText = ReflectionLib.GetMethodFullName( 1, ex.Message );
            }

            // The move is committed before SaveGeneralDataSet runs, so that method's result is
            // returned and a failure there does not undo the move.
            if ( errText.Length == 0 )
            {
                transaction.Commit();
                transaction.Dispose();
                transaction = null;

                return AdoLib.SaveGeneralDataSet( con, saveDataSet, errorLog );
            }
            else
            {
                transaction.Rollback();
                transaction.Dispose();
                transaction = null;

                return false;
            }
        }


        public static bool InitFromDataSet( DataSet pumpCharDataSet, PcfPumpCharacteristic pumpCharacteristic, ErrorInfo errInfo )
        {
            // Requires exactly one row in the first table and deserializes its XmlData column into
            // the given object. A missing column is read as an empty string.
            if ( pumpCharDataSet == null )
            {
                if ( errInfo != null )
                    errInfo.AddError( "pumpCharDataSet == null" );
                return false;
            }

            if ( pumpCharDataSet.Tables[ 0 ].Rows.Count != 1 )
            {
                if ( errInfo != null )
                    errInfo.AddError( "pumpCharDataSet.Tables[0].Rows.Count == {0} but pumpCharDataSet.Tables[0].Rows.Count == 1 is expected", pumpCharDataSet.Tables[ 0 ].Rows.Count );
                return false;
            }

            DataRow pumpCharRow = pumpCharDataSet.Tables[ 0 ].Rows[ 0 ];
            return pumpCharacteristic.FromXmlString( AdoLib.FieldVal( pumpCharRow, "XmlData", "" ), errInfo );
        }


        public static void WriteToDataSet( DataSet pumpCharDataSet, PcfPumpCharacteristic pumpChar, bool createNewRecord )
        {
            // Fills the IdentityName, RevisionNumber and XmlData columns, either on a new row
            // appended to the first table or on its single existing row. A null dataset or a wrong
            // row count throws PcfSystemException.
            if ( pumpCharDataSet == null )
                throw new PcfSystemException( ReflectionLib.GetMethodFullName( 1, "pumpCharDataSet == null" ) );

            DataRow pumpCharRow = null;
            if ( createNewRecord )
            {
                pumpCharRow = pumpCharDataSet.Tables[ 0 ].NewRow();
                pumpCharDataSet.Tables[ 0 ].Rows.Add( pumpCharRow );
            }
            else
            {
                if ( pumpCharDataSet.Tables[ 0 ].Rows.Count != 1 )
                    throw new PcfSystemException( ReflectionLib.GetMethodFullName( 1, "pumpCharDataSet.Tables[0].Rows.Count != 1" ) );
                else
                    pumpCharRow = pumpCharDataSet.Tables[ 0 ].Rows[ 0 ];
            }

            pumpCharRow[ "IdentityName" ] = pumpChar.HydraulicKey.IdentityName;
            pumpCharRow[ "RevisionNumber" ] = pumpChar.RevisionNumber;
            // The XML string is built with null errInfo, so serialization problems are not
            // reported here.
            pumpCharRow[ "XmlData" ] = pumpChar.ToXmlString( null );
        }


        public static string DeleteFromDb( IPjService pjService, string databaseKey )
        {
            // Sends a delete action named by the class constant, followed by the key, and returns
            // the service's string result unchanged.
            StringBuilder sb = new StringBuilder( 80 );
            sb.AppendFormat( "{0}={1}|", "ActionName", PumpCharacteristicAction_DeleteFromDb );
            sb.AppendFormat( "{0}", databaseKey );
            return pjService.ExecAction( sb.ToString() );
        }


        public static byte[] DeleteFromDb( SqlConnection con, string parameterList, IErrorLog errorLog )
        {
            // Server side of the delete. All main-table rows of the identity are removed, and the
            // newest archived revision is promoted back. For example, a main revision 3 with
            // archived revisions 0 to 2 leaves revision 2 in the main table and 0 and 1 archived.
            // Everything runs in one transaction.
            const string keyTableName = "TableName";
            const string keyIdentityName = "IdentityName";

            string tableName = ListLib.GetValP( parameterList, keyTableName, "" );
            string identityName = ListLib.GetValP( parameterList, keyIdentityName, "" );

            string tableNameRevision = PcfSystem.MkTableNameRevision( tableName );

            SqlTransaction transaction = con.BeginTransaction();
            string errText = "";
            try
            {
                SqlQueryBuilder queryBuilder = new SqlQueryBuilder();
                queryBuilder.Add( "IdentityName", identityName );

                SqlCommand cmdLast = con.CreateCommand();
                cmdLast.Transaction = transaction;
                cmdLast.CommandType = CommandType.Text;
                cmdLast.CommandText = string.Format( 
                    "SELECT TOP 1 RevisionNumber "+
                    "FROM [{0}] WHERE {1} ORDER BY RevisionNumber DESC", tableNameRevision.Replace( "]", "]]" ), queryBuilder.Criteria );
                object resultScalarValue = cmdLast.ExecuteScalar();
                // ExecuteScalar returns null when no archived revision exists, and -1 then means
                // plain deletion with nothing to promote.
                int maxRevisionNumber = (resultScalarValue != null ) ? ConvLib.StringToInt32( resultScalarValue.ToString() ) : -1;

                StringBuilder sb = new StringBuilder( 80 );
                sb.AppendFormat( "{0}", queryBuilder.CmdDELETE( tableName ) );

                if ( maxRevisionNumber >= 0 )
                {
                    sb.AppendFormat( ";" );

                    // Adding the revision to the criteria limits the copy and the delete to the
                    // single newest revision.
                    queryBuilder.Add( "RevisionNumber", maxRevisionNumber );
                        
                    sb.AppendFormat( "INSERT INTO [{0}] SELECT * FROM [{1}] WHERE {2};",
                        tableName.Replace( "]", "]]" ), tableNameRevision.Replace( "]", "]]" ), queryBuilder.Criteria );
                    sb.AppendFormat( "DELETE FROM [{0}] WHERE {1}",
                        tableNameRevision.Replace( "]", "]]" ), queryBuilder.Criteria );
                }

                errText = AdoLib.ExecSQLCommand_Transaction( con, transaction, sb.ToString(), errorLog ); 
            }
            catch ( Exception ex )
            {
                if ( errorLog != null )
                    errorLog.WriteFile( ReflectionLib.GetMethodFullName( 1 ), ex.Message );
                errText = ReflectionLib.GetMethodFullName( 1, ex.Message );
            }

            if ( errText.Length == 0 )
                transaction.Commit();
            else
                transaction.Rollback();

            transaction.Dispose();
            transaction = null;

            // The error text goes back as UTF-8 bytes, so success yields an empty array.
            return System.Text.Encoding.UTF8.GetBytes( errText );
        }

        #endregion

    }

}
