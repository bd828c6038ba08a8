/*
 * Central static holder for the program's shared constants and defaults: file-type extensions and
 * dialog filters, attribute key names and integer sentinels, plus factories for default display
 * properties and unit configurations. ApplicationInfo and Definitions are plain settable statics
 * whose getters throw until a value has been assigned, so start-up code must set them before
 * anything reads them; GetDefinitions only loads a definitions object and leaves assigning it to
 * the caller. Clipboard and the color collection are built on first request and then cached. Every
 * other factory returns a new object on each call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
	/// <summary>
	///  Handles initialization data and provides access to application information like data model version, and definition of constant strings.
	/// </summary>
	internal static class PcfSystem
	{
		#region Constants and Static Variables

		// File filters and default extensions, must correspond to alx_pcf_def.dat file entries
		public const string PpcDefaultExt = "ppc";
		/// <summary>
		/// Each file type has four constants: the bare extension, the extension with its dot, a
		/// wildcard, and a "Description (pattern)|pattern" filter in the format Windows file
		/// dialogs expect. Keep all four in step when an extension changes.
		/// </summary>
		public const string PpcDefaultExtWithDot = ".ppc";
		public const string PpcWildcardSpec = "*.ppc";
		public const string PpcFileFilter = "Old Pump Performance Chart (*.ppc)|*.ppc";
		public const string PCalcDefaultExt = "pcalc";
		public const string PCalcDefaultExtWithDot = ".pcalc";
		public const string PCalcWildcardSpec = "*.pcalc";
		public const string PCalcFileFilter = "Performance Calculation (*.pcalc)|*.pcalc";
		public const string PCharDefaultExt = "pchar";
		public const string PCharDefaultExtWithDot = ".pchar";
		public const string PCharWildcardSpec = "*.pchar";
		public const string PCharFileFilter = "Pump Characteristic (*.pchar)|*.pchar";
		public const string RCalcDefaultExt = "rcalc";
		public const string RCalcDefaultExtWithDot = ".rcalc";
		public const string RCalcWildcardSpec = "*.rcalc";
		public const string RCalcFileFilter = "Range Calculation (*.rcalc)|*.rcalc";
		public const string PCFmtDefaultExt = "pcfmt";
		public const string PCFmtDefaultExtWithDot = ".pcfmt";
		public const string PCFmtWildcardSpec = "*.pcfmt";
		public const string PCFmtFileFilter = "Format-Set (*.pcfmt)|*.pcfmt";
		public const string PCCrdDefaultExt = "pccrd";
		public const string PCCrdDefaultExtWithDot = ".pccrd";
		public const string PCCrdWildcardSpec = "*.pccrd";
		public const string PCCrdFileFilter = "Coordinate System (*.pccrd)|*.pccrd";
		public const string PtcDefaultExt = "ptc";
		public const string PtcDefaultExtWithDot = ".ptc";
		public const string PtcWildcardSpec = "*.ptc";
		public const string PtcFileFilter = "PUMPTEST Characteristic Test (*.ptc)|*.ptc";
		public const string PtsDefaultExt = "pts";
		public const string PtsDefaultExtWithDot = ".pts";
		public const string PtsWildcardSpec = "*.pts";
		public const string PtsFileFilter = "PUMPTEST Suction Test (*.pts)|*.pts";
		public const string PjtDefaultExt = "pjt";
		public const string PjtDefaultExtWithDot = ".pjt";
		public const string PjtWildcardSpec = "*.pjt";
		public const string PjtFileFilter = "Old Evaluated Pump Test (*.pjt)|*.pjt";
		public const string PTestDefaultExt = "ptest";
		public const string PTestDefaultExtWithDot = ".ptest";
		public const string PTestWildcardSpec = "*.ptest";
		public const string PTestFileFilter = "Pump Test Evaluation (*.ptest)|*.ptest";
		/// <summary>
		/// This entry, CharDb and CompDb all use "mdb", so for these three the extension alone
		/// cannot tell the file types apart; only the filter descriptions differ.
		/// </summary>
		public const string CatsDbDefaultExt = "mdb";
		public const string CatsDbDefaultExtWithDot = ".mdb";
		public const string CatsDbWildcardSpec = "*.mdb";
		public const string CatsDbFileFilter = "CATS Test Data Database (*.mdb)|*.mdb";
		public const string ExcelDefaultExt = "xls";
		public const string ExcelDefaultExtWithDot = ".xls";
		public const string ExcelWildcardSpec = "*.xls";
		public const string ExcelFileFilter = "Excel Files (*.xls)|*.xls";
		public const string CharDbDefaultExt = "mdb";
		public const string CharDbDefaultExtWithDot = ".mdb";
		public const string CharDbWildcardSpec = "*.mdb";
		public const string CharDbFileFilter = "Old Pump Characteristic Database (*.mdb)|*.mdb";
		public const string CompDbDefaultExt = "mdb";
		public const string CompDbDefaultExtWithDot = ".mdb";
		public const string CompDbWildcardSpec = "*.mdb";
		public const string CompDbFileFilter = "Old Component Database (*.mdb)|*.mdb";

		public const string DataModelVersion = "1.0.0.0"; // Data Model Version (arbitrary, same for the whole Pump Characteristic Family)

		// Attributes
		public const string DataAuthorityKey = "DataAuthority";
		/// <summary>
		/// The string values here are the key names themselves. Renaming a constant is harmless,
		/// but changing its value changes every key built from it.
		/// </summary>
		public const string HydraulicCategoryKey = "HydraulicCategory";
		public const string HydraulicIdKey = "HydraulicId";
		public const string HydraulicVersionNumberKey = "HydraulicVersionNumber";
		public const string PumpTypeNameKey = "PumpTypeName";
		public const string PumpConfigurationKey = "PumpConfiguration";
		public const string TestNumberKey = "TestNumber";
		public const string TestTypeKey = "TestType";
		public const string DataSetNameKey = "DataSetName";
		public const string FilterExpressionKey = "FilterExpression";
		public const string ActionNameKey = "ActionName";
		public const string TableNameKey = "TableName";
		public const string IdentityNameKey = "IdentityName";
		public const string RevisionNumberKey = "RevisionNumber";
		public const string LoginNameKey = "LoginName";
		public const string ComputerNameKey = "ComputerName";
		public const string FirstNameKey = "FirstName";
		public const string LastNameKey = "LastName";
		public const string LockDateKey = "LockDate";
		public const string AuthenticationKey = "Authentication";
		public const string PasswordKey = "Password";
		public const string UserGroupNameKey = "UserGroupName";
		public const string OpenAsReadOnlyKey = "OpenAsReadOnly";
		public const string XmlDataKey = "XmlData";

		// Identification suffix for variant names
		public const string VarNamePattern = @"<.*?>";

		// Revision number before activation
		public const int NoRevisionNumber = -1;

		// Used in functions to express that the corresponding collection index is not defined
		public const int NoCollectionIndex = -1;

		// Used in functions to express that the collection index can have any value, typically used to select the last item in a collection
		public const int AnyCollectionIndex = Int32.MinValue;

		/// <summary>
		/// Holds Int32.MinValue, the same value as AnyCollectionIndex, so the two sentinels are
		/// told apart only by where they are used.
		/// </summary>
		public const int NoRounding = Int32.MinValue;

		#endregion

		#region Static Constructor

        /// <summary>
        /// An explicit static constructor, even an empty one, makes C# run the static field
        /// initializers just before the class is first used, instead of at a time the runtime may
        /// pick earlier.
        /// </summary>
        static PcfSystem()
        {
        }
		#endregion

		#region Properties

		/// <summary>
		/// Stays null until a caller assigns it; the getter treats null as "not initialized".
		/// </summary>
		private static string m_ApplicationInfo;
		public static string ApplicationInfo
		{
			get
			{
				// Reading before assignment throws PcfSystemException instead of returning null.
				// Assigning null later makes reads throw again.
				if (m_ApplicationInfo == null)
				{
					throw new PcfSystemException("Static property PcfSystem.ApplicationInfo not initialized.");
				}
				return m_ApplicationInfo;
			}
			// No validation is done, so any string, including an empty one, is accepted and
			// returned as is.
			set { m_ApplicationInfo = value; }
		}

		/// <summary>
		/// Backing store for Definitions, null until assigned; usually filled with the result of
		/// GetDefinitions.
		/// </summary>
		private static PcfSystemDefinitions m_Definitions;
		public static PcfSystemDefinitions Definitions
		{
			get
			{
				// Same guard as ApplicationInfo: reading before a non-null assignment throws
				// PcfSystemException.
				if (m_Definitions == null)
				{
					throw new PcfSystemException("Static property PcfSystem.Definitions not initialized.");
				}
				return m_Definitions;
			}
			set { m_Definitions = value; }
		}

		#endregion

		#region Other Functions

		/// <summary>
		/// Reads the definitions from an XML resource embedded in this assembly. It does not store
		/// the result in Definitions, so the caller has to assign it.
		/// </summary>
		public static PcfSystemDefinitions GetDefinitions(ErrorInfo errInfo)
		{
			// Manifest resource names are formed from the project's default namespace, folder path
			// and file name. Moving or renaming the XML file, or changing the namespace, changes
			// this name.
			string streamName = "ZennoRen.PCF.Common.PcfSystemDefinitions.xml";
			Assembly execAssy = Assembly.GetExecutingAssembly();
			// GetManifestResourceStream returns null when no resource has this name; that null is
			// passed on to FromXmlStream unchanged.
			Stream s = execAssy.GetManifestResourceStream(streamName);

			PcfSystemDefinitions defInfo = new PcfSystemDefinitions();
			// A false result from parsing becomes a null return, so callers must check for null
			// before assigning Definitions.
			if (defInfo.FromXmlStream(s, errInfo))
			{
				return defInfo;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
        /// Function creating the revision table name corresponding to the table name given.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <returns>returns revision table name</returns>
		public static string MkTableNameRevision(string tableName)
		{
			// Appends "_Revision" with invariant formatting, e.g. "PumpData" becomes
			// "PumpData_Revision". It is the inverse of TrimTableNameRevision.
			return String.Format(CultureInfo.InvariantCulture, "{0}_Revision", tableName);
		}

		/// <summary>
        /// Function trimming the Table name from the revision part "_Revision".
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <returns>returns trimmed table name</returns>
		public static string TrimTableNameRevision(string tableName)
		{
			// Removes exactly one trailing "_Revision": "PumpData_Revision" gives "PumpData", and
			// "A_Revision_Revision" gives "A_Revision". EndsWith without a comparison argument is
			// case-sensitive, so "PumpData_revision" is returned unchanged. A null name throws.
			if (tableName.EndsWith("_Revision"))
				return tableName.Remove(tableName.Length - "_Revision".Length);
			return tableName;
		}

		/// <summary>
        /// Function to make the application info text for the assembly
        /// </summary>
		public static string MkAppInfoText(string applicationInfo)
		{
            // Builds "{name}, V {version} ({date})" from three lookups in applicationInfo, each
            // passing "???" as its third argument. For example, values X, 2 and D give "X, V 2
            // (D)".
            return String.Format("{0}, V {1} ({2})", 
                ListLib.GetValP(applicationInfo, "ProductName", "???"),
                ListLib.GetValP(applicationInfo, "ProductVersion","???"),
                ListLib.GetValP(applicationInfo, "VersionDate", "???"));
		}

        /// <summary>
        /// Function to make the application version text for the assembly
        /// </summary>
		public static string MkAppVersionText(string applicationInfo)
		{
			// Uses the same ProductVersion lookup and "???" argument as MkAppInfoText, so the
			// version text matches the one embedded in the info text.
			return ListLib.GetValP(applicationInfo, "ProductVersion","???");
		}

		/// <summary>
		/// Created on first read of Clipboard and reused afterwards; the property has no setter, so
		/// callers cannot replace it.
		/// </summary>
		private static PcfClipboard m_Clipboard = null;
		public static PcfClipboard Clipboard
		{
			get
			{
				if (m_Clipboard == null)
				{
					m_Clipboard = new PcfClipboard();
				}
				return m_Clipboard;
			}
		}

		/// <summary>
		/// Function to get the default base point display properties.
		/// </summary>
		/// <returns></returns>
		public static DisplayProperties GetDefaultDisplayProp_BasePoint()
		{
			// Base points are drawn as symbols only: HideCurveLine suppresses the connecting line,
			// and each point gets a blue circle of size 3.0 with a 0.7 outline. A new instance is
			// returned each time, so callers can change it freely.
			DisplayProperties dispProp = new DisplayProperties();
			dispProp.SetLineProperties(Color.Blue, 0.7F, DashStyle.Solid);
			dispProp.HideCurveLine = true;
			dispProp.SetPointSymbolProperties(SymbolShape.Circle, 3.0F, 0.7F, Color.Blue);

			return dispProp;
		}

		/// <summary>
		/// Function to get the default fit curve display properties.
		/// </summary>
		/// <returns></returns>
		public static DisplayProperties GetDefaultDisplayProp_FitCurve()
		{
			// Fit curves are the opposite of base points: the blue 0.7 line is shown and point
			// symbols are switched off.
			DisplayProperties dispProp = new DisplayProperties();
			dispProp.SetLineProperties(Color.Blue, 0.7F, DashStyle.Solid);
			dispProp.SymbolShape = SymbolShape.None;

			return dispProp;
		}

		/// <summary>
		/// Function to get the default fit definition display properties.
		/// </summary>
		/// <returns></returns>
		public static DisplayProperties GetDefaultDisplayProp_FitDef()
		{
			// Like the base point style but with larger crosses (size 10.0), so fit definition
			// points stand out from base points drawn in the same blue.
			DisplayProperties dispProp = new DisplayProperties();
			dispProp.SetLineProperties(Color.Blue, 0.7F, DashStyle.Solid);
			dispProp.HideCurveLine = true;
			dispProp.SetPointSymbolProperties(SymbolShape.Cross, 10.0F, 0.7F, Color.Blue);

			return dispProp;
		}

		/// <summary>
		/// Function to get the default pump curve display properties.
		/// </summary>
		/// <param name="pumpCurveType">Pump curve type</param>
		/// <returns></returns>
		public static DisplayProperties GetDefaultDisplayProp_PumpCurve(PcfPumpCurveType pumpCurveType)
		{
			// Pump curves always show a thin black line. Only FreeCurve also marks its points,
			// with small black circles (size 2.0, outline 0.1); every other curve type shows no
			// symbols.
			DisplayProperties dispProp = new DisplayProperties();
			dispProp.SetLineProperties(Color.Black, 0.3F, DashStyle.Solid);
			dispProp.HideCurveLine = false;

			if (pumpCurveType == PcfPumpCurveType.FreeCurve)
			{
				dispProp.SetPointSymbolProperties(SymbolShape.Circle, 2.0F, 0.1F, Color.Black);
			}
			else
			{
				dispProp.SymbolShape = SymbolShape.None;
			}

			return dispProp;
		}

		/// <summary>
		/// Registers fifteen unit groups for pump characteristics. Unlike the calculation
		/// configurations, it adds no selectable axis groups.
		/// </summary>
		public static UnitConfig GetBaseUnitConfigPumpChar()
		{
			UnitConfig unitConfig = new UnitConfig(UnitConfigType.PumpCharacteristic);
			unitConfig.AddUnitSetting(UnitGroupName.PumpFlow);
			unitConfig.AddUnitSetting(UnitGroupName.PumpHead);
			unitConfig.AddUnitSetting(UnitGroupName.PumpEfficiency);
			unitConfig.AddUnitSetting(UnitGroupName.PumpNpsh);
			unitConfig.AddUnitSetting(UnitGroupName.PumpPower);
			unitConfig.AddUnitSetting(UnitGroupName.PumpSpeed);
			unitConfig.AddUnitSetting(UnitGroupName.PumpSpecificSpeed);
			unitConfig.AddUnitSetting(UnitGroupName.PumpSpecificSpeedUS);
			unitConfig.AddUnitSetting(UnitGroupName.Dimension);
			unitConfig.AddUnitSetting(UnitGroupName.FluidDensity);
			unitConfig.AddUnitSetting(UnitGroupName.FluidPressure);
			unitConfig.AddUnitSetting(UnitGroupName.FluidTemperature);
			unitConfig.AddUnitSetting(UnitGroupName.FluidKinViscosity);
			unitConfig.AddUnitSetting(UnitGroupName.FluidDynViscosity);
			unitConfig.AddUnitSetting(UnitGroupName.Gravity);

			return unitConfig;
		}

		/// <summary>
		/// Registers twenty-eight unit groups, covering the pump, fluid, geometry, pressure,
		/// energy, electrical and noise quantities used by performance calculations.
		/// </summary>
		public static UnitConfig GetBaseUnitConfigPerfCalc()
		{
			UnitConfig unitConfig = new UnitConfig(UnitConfigType.PerformanceCalculation);
			unitConfig.AddUnitSetting(UnitGroupName.PumpFlow);
			unitConfig.AddUnitSetting(UnitGroupName.PumpHead);
			unitConfig.AddUnitSetting(UnitGroupName.PumpEfficiency);
			unitConfig.AddUnitSetting(UnitGroupName.PumpNpsh);
			unitConfig.AddUnitSetting(UnitGroupName.PumpPower);
			unitConfig.AddUnitSetting(UnitGroupName.PumpSpecificSpeed);
			unitConfig.AddUnitSetting(UnitGroupName.PumpSpecificSpeedUS);
			unitConfig.AddUnitSetting(UnitGroupName.PumpSpeed);
			unitConfig.AddUnitSetting(UnitGroupName.SuctionSpecificSpeed);
			unitConfig.AddUnitSetting(UnitGroupName.FluidDensity);
			unitConfig.AddUnitSetting(UnitGroupName.FluidPressure);
			unitConfig.AddUnitSetting(UnitGroupName.FluidTemperature);
			unitConfig.AddUnitSetting(UnitGroupName.FluidKinViscosity);
			unitConfig.AddUnitSetting(UnitGroupName.FluidDynViscosity);
			unitConfig.AddUnitSetting(UnitGroupName.Gravity);
			unitConfig.AddUnitSetting(UnitGroupName.Dimension);
			unitConfig.AddUnitSetting(UnitGroupName.Area);
			unitConfig.AddUnitSetting(UnitGroupName.Volume);
			unitConfig.AddUnitSetting(UnitGroupName.Mass);
			unitConfig.AddUnitSetting(UnitGroupName.Force);
			unitConfig.AddUnitSetting(UnitGroupName.SuctionPressure);
			unitConfig.AddUnitSetting(UnitGroupName.DischargePressure);
			unitConfig.AddUnitSetting(UnitGroupName.Energy);
			unitConfig.AddUnitSetting(UnitGroupName.SpecificHeat);
			unitConfig.AddUnitSetting(UnitGroupName.ElectricVoltage);
			unitConfig.AddUnitSetting(UnitGroupName.ElectricCurrent);
			unitConfig.AddUnitSetting(UnitGroupName.NoiseLevel);
			unitConfig.AddUnitSetting(UnitGroupName.SolidBorne);
			// Only these eight pump quantities are offered as axis units; the other registered
			// groups stay out of the axis selection.
			unitConfig.SelectableAxUnitGroupNames.AddRange(new UnitGroupName[]
			{
				UnitGroupName.PumpFlow, 
				UnitGroupName.PumpHead, 
				UnitGroupName.PumpEfficiency, 
				UnitGroupName.PumpNpsh, 
				UnitGroupName.PumpPower, 
				UnitGroupName.PumpSpecificSpeed, 
				UnitGroupName.PumpSpecificSpeedUS, 
				UnitGroupName.SuctionSpecificSpeed
			});

			return unitConfig;
		}

		public static UnitConfig GetBaseUnitConfigCalcData()
		{
			// Starts from the performance-calculation setup and only changes its type, so any
			// group added to GetBaseUnitConfigPerfCalc appears here too.
			UnitConfig unitConfig = PcfSystem.GetBaseUnitConfigPerfCalc();
			unitConfig.UnitConfigType = UnitConfigType.CalculatedData;
			return unitConfig;
		}

		public static UnitConfig GetBaseUnitConfigRangeCalc()
		{
			// Registers the same first sixteen groups as GetBaseUnitConfigPerfCalc, in the same
			// order, without the area, volume, mass, force, pressure, energy, electrical and noise
			// groups.
			UnitConfig unitConfig = new UnitConfig(UnitConfigType.RangeCalculation);
			unitConfig.AddUnitSetting(UnitGroupName.PumpFlow);
			unitConfig.AddUnitSetting(UnitGroupName.PumpHead);
			unitConfig.AddUnitSetting(UnitGroupName.PumpEfficiency);
			unitConfig.AddUnitSetting(UnitGroupName.PumpNpsh);
			unitConfig.AddUnitSetting(UnitGroupName.PumpPower);
			unitConfig.AddUnitSetting(UnitGroupName.PumpSpecificSpeed);
			unitConfig.AddUnitSetting(UnitGroupName.PumpSpecificSpeedUS);
			unitConfig.AddUnitSetting(UnitGroupName.PumpSpeed);
			unitConfig.AddUnitSetting(UnitGroupName.SuctionSpecificSpeed);
			unitConfig.AddUnitSetting(UnitGroupName.FluidDensity);
			unitConfig.AddUnitSetting(UnitGroupName.FluidPressure);
			unitConfig.AddUnitSetting(UnitGroupName.FluidTemperature);
			unitConfig.AddUnitSetting(UnitGroupName.FluidKinViscosity);
			unitConfig.AddUnitSetting(UnitGroupName.FluidDynViscosity);
			unitConfig.AddUnitSetting(UnitGroupName.Gravity);
			unitConfig.AddUnitSetting(UnitGroupName.Dimension);
			// Same eight axis groups as the performance calculation, so axis choices carry over
			// between the two configuration types.
			unitConfig.SelectableAxUnitGroupNames.AddRange(new UnitGroupName[]
			{
				UnitGroupName.PumpFlow, 
				UnitGroupName.PumpHead, 
				UnitGroupName.PumpEfficiency, 
				UnitGroupName.PumpNpsh, 
				UnitGroupName.PumpPower, 
				UnitGroupName.PumpSpecificSpeed, 
				UnitGroupName.PumpSpecificSpeedUS, 
				UnitGroupName.SuctionSpecificSpeed
			});

			return unitConfig;
		}

		public static UnitConfig GetBaseUnitConfigMPP()
		{
			// Uses general VolumeFlow, MassFlow and Pressure groups instead of the pump flow and
			// head groups; only VolumeFlow and Pressure are offered as axis units.
			UnitConfig unitConfig = new UnitConfig(UnitConfigType.MPP);
			unitConfig.AddUnitSetting(UnitGroupName.VolumeFlow);
			unitConfig.AddUnitSetting(UnitGroupName.PumpEfficiency);
			unitConfig.AddUnitSetting(UnitGroupName.PumpPower);
			unitConfig.AddUnitSetting(UnitGroupName.PumpSpeed);
			unitConfig.AddUnitSetting(UnitGroupName.MassFlow);
			unitConfig.AddUnitSetting(UnitGroupName.Pressure);
			unitConfig.AddUnitSetting(UnitGroupName.FluidDensity);
			unitConfig.AddUnitSetting(UnitGroupName.FluidDynViscosity);
			unitConfig.AddUnitSetting(UnitGroupName.FluidKinViscosity);
			unitConfig.AddUnitSetting(UnitGroupName.FluidTemperature);
			unitConfig.AddUnitSetting(UnitGroupName.SpecificHeat);
			unitConfig.SelectableAxUnitGroupNames.AddRange(new UnitGroupName[]
			{
				UnitGroupName.VolumeFlow, 
				UnitGroupName.Pressure
			});
			return unitConfig;
		}


		/// <summary>
		/// Function to get/make the ZennoRen standard color info collection (Version 0.1 of the Corporate Identity Guidelines, 02.06.2008)
		/// </summary>
		/// <returns></returns>
		static ColorInfoCollection m_GarvilinColorInfoCollection = null;
		/// <summary>
		/// Builds the collection on the first call and caches it. Later calls return the same
		/// shared instance, so a change a caller makes to it is seen by every later caller.
		/// </summary>
		public static ColorInfoCollection GetGarvilinColorInfoCollection()
		{
			if (m_GarvilinColorInfoCollection != null)
				return m_GarvilinColorInfoCollection;

			ColorInfoCollection ciCollection = new ColorInfoCollection();
			ciCollection.DisplayTitle = "Garvilin Colors";
			ciCollection.DropDownWidth = 250;

			// Each entry's display name ends with its own red/green/blue components, e.g.
			// "102/102/194" with 102, 102, 194. Keep the name and the numbers in step when
			// editing.
			ciCollection.Add(new ColorInfo("Garvilin Area Blue 0/0/153", 0, 0, 153));
			ciCollection.Add(new ColorInfo("Garvilin Area Blue 102/102/194", 102, 102, 194));
			ciCollection.Add(new ColorInfo("Garvilin Area Blue 153/153/214", 153, 153, 214));
			ciCollection.Add(new ColorInfo("Garvilin Area Blue 204/204/235", 204, 204, 235));
			ciCollection.Add(new ColorInfo("Garvilin Area Gray 204/204/204", 204, 204, 204));
			ciCollection.Add(new ColorInfo("Garvilin Area Gray 224/224/224", 224, 224, 224));
			ciCollection.Add(new ColorInfo("Garvilin Area Gray 235/235/235", 235, 235, 235));
			ciCollection.Add(new ColorInfo("Garvilin Area Light Blue 153/204/255",  153, 204, 255));
			ciCollection.Add(new ColorInfo("Garvilin Area Light Blue 194/224/255",  194, 224, 255));
			ciCollection.Add(new ColorInfo("Garvilin Label & Line 127/127/127", 127, 127, 127));
			ciCollection.Add(new ColorInfo("Garvilin Label & Line 0/0/0", 0, 0, 0));
			ciCollection.Add(new ColorInfo("Garvilin Line 224/224/224",  224, 224, 224));
			ciCollection.Add(new ColorInfo("Garvilin Label 255/255/255", 255, 255, 255));
			ciCollection.Add(new ColorInfo("Garvilin Area Violet 69/26/95", 69, 26, 95));
			ciCollection.Add(new ColorInfo("Garvilin Area Violet 106/80/127", 106, 80, 127));
			ciCollection.Add(new ColorInfo("Garvilin Area Violet 143/124/159", 143, 124, 159));
			ciCollection.Add(new ColorInfo("Garvilin Area Violet 190/178/199", 190, 178, 199));
			ciCollection.Add(new ColorInfo("Garvilin Area Sand 200/200/140", 200, 200, 140));
			ciCollection.Add(new ColorInfo("Garvilin Area Sand 222/222/186", 222, 222, 186));
			ciCollection.Add(new ColorInfo("Garvilin Area Sand 233/233/209", 233, 233, 209));
			ciCollection.Add(new ColorInfo("Garvilin Area Petrol 0/68/85", 0, 68, 85));
			ciCollection.Add(new ColorInfo("Garvilin Area Petrol 64/115/128", 64, 115, 128));
			ciCollection.Add(new ColorInfo("Garvilin Area Petrol 115/152/161", 115, 152, 161));
			ciCollection.Add(new ColorInfo("Garvilin Area Petrol 178/199/204", 178, 199, 204));

			// Stores the collection only after all twenty-four entries have been added, so the
			// cached instance is always complete.
			m_GarvilinColorInfoCollection = ciCollection;

			return m_GarvilinColorInfoCollection;
		}
		#endregion
	}
}
