using System;

namespace Beldevel.BRIDEVIK.ResolveObj
{
    /// <summary>The "not available" marker that every data object uses for unset values.</summary>
    public static class RslvConstants
    {
        public const double LdNA = -1.0e30;

        public static bool IsNA(double value)
        {
            return double.IsNaN(value) || value <= LdNA * 0.1;
        }

        public static bool IsNotNA(double value)
        {
            return !IsNA(value);
        }
    }

    /// <summary>Status codes of a calculation (cast to int).</summary>
    public enum RslvCalcStatus
    {
        RSLV_STATUS_OK = 0,
        RSLV_STATUS_BAD = 1
    }

    /// <summary>Results of Execute (RDO manager compares with EXEC.SUCCESS).</summary>
    public static class EXEC
    {
        public const int SUCCESS = 0;
        public const int FAILURE = 1;
    }

    /// <summary>First argument of a ResolveCB call: what the host is asked for.</summary>
    public enum RslvContext
    {
        RSLV_CONTEXT_NONE = 0,
        /// <summary>The object asks the host for the current project file (strData[0]).</summary>
        RSLV_CONTEXT_TEST_FILE = 1
    }

    /// <summary>
    /// The request an RslvOpenServerData carries. Read gets a value by tag, Write sets one, Execute runs a
    /// command; the path request (RFT_CNOS_CODE and its spellings List, Function, RV_FN_DataServer) asks
    /// which tag addresses a variable id: each level that answers appends its label.
    /// </summary>
    public enum RslvFuncType
    {
        Read = 0,
        Write = 1,
        Execute = 2,
        RFT_CNOS_CODE = 3,
        List = RFT_CNOS_CODE,
        Function = RFT_CNOS_CODE,
        RV_FN_DataServer = RFT_CNOS_CODE
    }

    /// <summary>Severity of a validation entry; every spelling the parts use is kept.</summary>
    public enum WrkInterfaceValidationSeverity
    {
        Information = 0,
        WIVS_INFO = Information,
        Warning = 1,
        Error = 2,
        ERROR = Error,
        WRK_ERROR = Error,
        WRK_SEVERITY_ERROR = Error,
        WIVSEVERITY_ERROR = Error,
        WIS_ERROR = Error,
        WrkInterfaceValidationSeverity_Error = Error,
        IVS_FailOnCalculate = 3
    }

    /// <summary>Unit systems known to PxUnits (the index is the one passed to SetUnitSystem).</summary>
    public enum UnitSystemType
    {
        Oilfield = 0,
        Metric = 1
    }

    /// <summary>Quantity (unit type) codes passed as 2nd argument of CreateNewVar by the PVTP objects.</summary>
    public static class RslvUnitsType
    {
        public const int UNITS_NONE = 0;
        public const int UNITS_PRESSURE = 5;
        public const int UNITS_TEMPERATURE = 6;
        public const int UNITS_DENSITY = 9;
        public const int UNITS_GOR = 2;
        public const int UNITS_GAS_GRAVITY = 12;
        public const int UNITS_GAS_VISCOSITY = 8;
        public const int UNITS_GAS_FORM_VOL_FACTOR = 14;
        public const int UNITS_VELOCITY = 20;
        public const int UNITS_ENTHALPY = 60;
        public const int UNITS_ENTHALPY_PER_MOLE = 61;
        public const int UNITS_ENTROPY = 62;
        public const int UNITS_ENTROPY_PER_MOLE = 63;
        public const int UNITS_HEAT_CAPACITY = 64;
        public const int UNITS_HYDRO_CGR = 65;
        public const int UNITS_JT_COEFFICIENT = 66;
        public const int UNITS_MOLAR_VOLUME = 67;
        public const int UNITS_PETROLEUM = 68;
        public const int UNITS_SURFACE_TENSION = 69;
        public const int UNITS_THERMAL_CONDUCTIVITY = 70;
    }

    /// <summary>Module ids (format argument of CreateNewVar).</summary>
    public static class RslvPxModuleIDs
    {
        public const uint PVTP_ModID = 16001;
    }

    /// <summary>Variable ids of the PVTP unit variables (1st argument of CreateNewVar, also cast to int).</summary>
    public static class PX_UNITS
    {
        public const uint UT_TEMP = 16900;
        public const uint UT_TEMP2 = 16901;
        public const uint UT_P = 16902;
        public const uint UT_MSNUMBER = 16903;
    }

    /// <summary>Quantity codes of the PVTP unit variables: PX_UNITS.UT_TEMP/UT_TEMP2 are temperatures, UT_P/UT_MSNUMBER pressures.</summary>
    public static class PX_DATA_TYPES
    {
        public const int PX_DATA_REAL = RslvUnitsType.UNITS_TEMPERATURE;
        public const int PX_DATA_PRESSURE = RslvUnitsType.UNITS_PRESSURE;
    }

    public static class PX_EDITABILITY_TYPES
    {
        public const uint PX_READ_ONLY = 1;
    }

    public static class PX_INITIALIZATIONS
    {
        public const uint PX_INIT_NA_EDITABLE = 0;
    }
}

// Namespaces the parts import and take nothing from.
namespace PxUnitsMgd { internal static class NamespaceHolder { } }
namespace ResolveObjMgd { internal static class NamespaceHolder { } }
namespace LogMgd { internal static class NamespaceHolder { } }
namespace ResolveObjMarshal { internal static class NamespaceHolder { } }
namespace Beldevel.BRIDEVIK.ResolveObj.Msgs { internal static class NamespaceHolder { } }
namespace Beldevel.BRIDEVIK.Resolve.Msgs { internal static class NamespaceHolder { } }
namespace Beldevel.BRIDEVIK.Resolve.TypeDefs { internal static class NamespaceHolder { } }
namespace Beldevel.BRIDEVIK.ResolveObj.Mgd { internal static class NamespaceHolder { } }
namespace Beldevel.BRIDEVIK.ResolveObj.Controls { internal static class NamespaceHolder { } }
