using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using ZennoRen.PCF.Common;
using System.Xml;
using System.Resources;
using ZennoRen.NLib.Common;
using System.IO;
using System.Windows.Forms;

namespace ZennoRen.MPP.MPPCalc
{
	/// <summary>
	/// Static class as a collection for all common constants and properties
	/// </summary>
	/// <remarks>
	/// <para>This class and all its members are for internal use only.</para>
	/// <para>(no further explanations)</para>
	/// </remarks>
	internal static class MPPSystem
	{
		#region class implementation

		/// <summary>
		/// Assumed infinity value for GLR (gas liquid ratio) values.
		/// </summary>
		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const double GLRInfinityValue = 10000.0;

		#region Old TPCOMP file formats and constants

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MpiDefaultExt = "mpi";

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MpiDefaultExtWithDot = "." + MpiDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MpiWildcardSpec = "*." + MpiDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MpiFileFilter = "Old TPCOMP files (*.mpi)|*." + MpiDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MpxDefaultExt = "mpx";

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MpxDefaultExtWithDot = "." + MpxDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MpxWildcardSpec = "*." + MpxDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MpxFileFilter = "Old MPCOMP files (*.mpx)|*." + MpxDefaultExt;

		#endregion // Old TPCOMP file formats and constants

		#region MPCOMP file formats and constants

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MCalcDefaultExt = "mcalc";

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MCalcDefaultExtWithDot = "." + MCalcDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MCalcWildcardSpec = "*." + MCalcDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MCalcFileFilter = "MPCOMP files (*.mcalc)|*." + MCalcDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MCapiDefaultExt = "mcapi";

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MCapiDefaultExtWithDot = "." + MCapiDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MCapiWildcardSpec = "*." + MCapiDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string MCapiFileFilter = "MPPCalcAPI files (*.mcapi)|*." + MCapiDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string McxDefaultExt = "mcx";

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string McxDefaultExtWithDot = "." + McxDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string McxWildcardSpec = "*." + McxDefaultExt;

		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public const string McxFileFilter = "MPPMT Configuration files (*.mcx)|*." + McxDefaultExt;

		#endregion // MPCOMP file formats and constants

		#endregion // class implementation

		#region public properties

		/// <summary>
		/// Undefined is assumed to be the default enum value, so the getter throws until this has
		/// been set.
		/// </summary>
		private static MPPSoftwareOperationMode m_SoftwareOperationMode;
		/// <summary>
		/// Property sets the operation mode for the current calculation. 
		/// </summary>
		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public static MPPSoftwareOperationMode SoftwareOperationMode
		{
			get
			{
				if (m_SoftwareOperationMode == MPPSoftwareOperationMode.Undefined)
				{
					// Reading this before startup has set it throws instead of quietly returning
					// Undefined.
					throw new MPPCalcException("Property MPPSystem.SoftwareOperationMode not initialized.");
				} //if
				return m_SoftwareOperationMode;
			}
			set { m_SoftwareOperationMode = value; }
		} //SoftwareOperationMode


		private static MPPHydraulicSet m_MPPHydraulicSet;
		/// <summary>
		/// Gets the set of MPP hydraulic instances. 
		/// </summary>
		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public static MPPHydraulicSet MPPHydraulicSet
		{
			get
			{
				if (m_MPPHydraulicSet == null)
				{
					// This getter throws MPPSystemException, while the other two throw
					// MPPCalcException.
					throw new MPPSystemException("Static property MPPSystem.MPPHydraulicSet not initialized.");
				} //if
				return m_MPPHydraulicSet;
			}
			set { m_MPPHydraulicSet = value; }
		} //MPPHydraulicSet


		/// <summary>
		/// This static setting is shared by every formatting and chart method that reads
		/// MPPSystem.UnitConfigMPP.
		/// </summary>
		private static UnitConfig m_UnitConfigMPP;
		/// <summary>
		/// Configuration for active units.
		/// </summary>
		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public static UnitConfig UnitConfigMPP
		{
			get
			{
				if (m_UnitConfigMPP == null)
				{
					throw new MPPCalcException("Property MPPSystem.UnitConfigMPP not initialized.");
				}
				return m_UnitConfigMPP;
			}
			set { m_UnitConfigMPP = value; }
		} //UnitConfigMPP

		#endregion // public properties

		#region public methods

		/// <summary>
		/// Gets the default cfg characteristic class instance filled with the standard values.
		/// </summary>
		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public static MPPCfgCharacteristic GetDefaultCfgCharacteristic()
		{
			MPPCfgCharacteristic cfgCharacteristic = new MPPCfgCharacteristic();
			// The resource name is the default namespace plus the file name; renaming either one
			// makes the stream null.
			string resName = "ZennoRen.MPP.MPPCalc.MPPDefaultConfig.xml";
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resName);
			XmlDocument defDoc = XmlLib.OpenXmlDoc_Stream(
				stream, "MPPDefaultConfig", "2.0", "", true, null);
			// Values that are missing from the default file keep the values set by the
			// MPPCfgCharacteristic constructor.
			cfgCharacteristic.FromXml(XmlLib.GetChildElement(defDoc.DocumentElement, "CfgCharacteristic"));
			return cfgCharacteristic;
		} //GetDefaultCfgCharacteristic()

		/// <summary>
		/// Verifies that no older application - as specified by application name argument(s)
		/// - is installed on this PC. If yes a message is displayed and error is returned.
		/// </summary>
		/// <param name="oldAppNames">List of application names to be verified(without extention of AssemblyFileVersion)</param>
		/// <returns>Returns true if none of the specified obsolete applications is installed. 
		/// Otherwise false.</returns>
		/// <remarks>
		/// <para>This class and all its members are for internal use only.</para>
		/// <para>(no further explanations)</para>
		/// </remarks>
		public static bool VerifyOldApplication(params string[] oldAppNames)
		{
			foreach(string oldAppName in oldAppNames)
			{
				// Any non-empty result counts as installed; an empty string means not found.
				string reg_InstalledAppInfo = GenLib.GetInstalledAppInfo(oldAppName, true);
				if (reg_InstalledAppInfo.Length > 0)
				{
					StringBuilder sbToolTip = new StringBuilder(80);
					sbToolTip.AppendFormat("OBSOLETE Application Version Detected:\n");
					sbToolTip.AppendFormat("\n");
					sbToolTip.AppendFormat("An obsolete version of {0} - other than {1} - has been detected on this computer.\n", 
						oldAppName, Application.ProductName);
					sbToolTip.AppendFormat("\n");
					sbToolTip.AppendFormat("The obsolete version may use invalid data formats or outdated drivers that are no\n");
					sbToolTip.AppendFormat("more compatible with {0}. Therefore you cannot not continue to use this version\n", Application.ProductName);
					sbToolTip.AppendFormat("until all obsolete versions of this application are unistalled on this computer.\n");
					sbToolTip.AppendFormat("\n");
					sbToolTip.AppendFormat("Use the Windows Unistall features to uninstall obsolete version {0}\n", oldAppName);
					sbToolTip.AppendFormat("or ask your system administrator if you need assistance for uninstall.");
					// The method shows a modal message box, so it needs a UI thread and must not
					// be called from services or batch code.
					MessageBox.Show(sbToolTip.ToString(), Application.ProductName);
					// It stops at the first obsolete application it finds, so only that one is
					// reported.
					return false;
				} //if
			} //foreach
			// An empty argument list always returns true.
			return true;
		} //VerifyOldApplication()

		#endregion // public methods
	} //class MPPSystem
} //namespace ZennoRen.MPP.MPPCalc
