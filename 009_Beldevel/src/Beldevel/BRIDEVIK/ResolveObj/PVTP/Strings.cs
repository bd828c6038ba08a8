// Stand-ins for the parts' hidden string tables (StringTable, dfs, StrTools/IDS, hySTR,
// Module1.LoadResString, ResObj/PVTPData.Strings): each returns a token built from the id, the
// same token for the same id; nothing is decoded.
using System;

internal static class StringTable
{
    public static string aior(int id) { return "S" + id; }
    public static string GetString(int id) { return "S" + id; }
}

internal static class dfs
{
    public static string hct(int id) { return "S" + id; }
}

internal static class StrTools
{
    public static string Strings(int id) { return "S" + id; }
}

internal enum IDS
{
    IDS_COMPOSITION_PORT_NAME = 101, IDS_MASTER_PTS_PORT_NAME, IDS_SEP_PTS_PORT_NAME, IDS_PROD_PTS_PORT_NAME, IDS_SALES_PTS_PORT_NAME,
    IDS_MAX_PTS_STEPS, IDS_MASTER_PTS_ERROR, IDS_MULTIPLE_SOURCES, IDS_SEPARATOR, IDS_PRODUCTION, IDS_SALES, IDS_PTS_ERROR,
    IDS_PTS_ERROR3, IDS_PTS_ERROR4
}

internal static class ResObj
{
    public static string GetString(PVTPData.Strings id) { return "S" + (int)id; }
}

namespace PVTPData
{
    internal enum Strings { DSLBL_SALT_CALC = 201, ERR_FORM_SETUP }
}

/// <summary>Port kinds of the older port constructor; they convert to its min/max counts.</summary>
internal struct PortDirection
{
    private readonly int value;
    private PortDirection(int v) { value = v; }
    public static readonly PortDirection PORT_INCOMING = new PortDirection(0);
    public static implicit operator int(PortDirection d) { return d.value; }
}

internal struct PortType
{
    private readonly int value;
    private PortType(int v) { value = v; }
    public static readonly PortType PORT_REQUIRED = new PortType(1);
    public static implicit operator int(PortType t) { return t.value; }
}

internal partial class Module1
{
    public static string LoadResString(int id) { return "S" + id; }
    // Help topics of the forms.
    public static readonly string ResolveMajorVersion = "11";
    public const int CVDHelpTopicID = 24400, HydrateHelpTopicID = 24401, LNGPlantHelpTopicID = 24402, SaltHelpTopicID = 24404, WaterCompositionHelpTopicID = 24405, WaxHelpTopicID = 24406;
    public const int IDH_P80_Dialog_RGHC_Isenth = 24408, WaterSaturationHelpTopicID = 24409;
    public static readonly string DefaultHelpFile = "PVTP.chm";
}

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The few named texts of the water saturation object (their resource file is missing).</summary>
    internal static class Resources
    {
        public const string UnitsWaterSaturationInputFluid_2 = "Input fluid";
        public const string message_WaterSaturationValidationMissingTemperature = "The water saturation temperature is not set";
        public const string message_WaterSaturationValidationMissingPressure = "The water saturation pressure is not set";
        public const string error_CompositeExistance = "The composition could not be used: {0}";
    }

    internal enum FLD_PVT_PHASE { FLD_PVT_VAPOUR, FLD_PVT_LIQUID, FLD_PVT_WATER, FLD_PVT_NPHASES }
    internal enum FLD_PVT_BO_PHASE { FLD_PVT_BO_SEPARATOR, FLD_PVT_BO_PRODUCTION, FLD_PVT_BO_SALES, FLD_PVT_NBO_PHASES }
    internal enum PhysicalQuantity { Pressure = 16902, Temperature = 16900, PressureRange = 16903, TemperatureRange = 16901 }
    internal static class FieldKey { public const int Solution_Salinity = 16207; }
    internal static class PVTUtils { public const string CMP_NUM = "NumComponents"; }
}
