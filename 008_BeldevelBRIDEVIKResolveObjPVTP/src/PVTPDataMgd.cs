/*
 * Managed wrappers for two kinds of PVTP result objects, plus an attribute that tags items with a
 * PVTPDataType and a container flag. Each result class holds an optional native pointer and sets a
 * block of numeric variable ids in its static constructor. CreateUnits registers those ids with a
 * PxUnits table. DataServer hands each result value, with a text label and an id, to an
 * RslvOpenServerData and stops at the first nonzero return code. The ids (16100–16104 and
 * 16105–16128) are written as literals in the static constructor, in CreateUnits and in
 * DataServer, so a change to one id must be made in all three places. Each results class has an
 * ExpandableObjectConverter that shows a non-null instance as an empty string.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
/// <summary>
/// Carries a PVTPDataType together with a flag saying whether the tagged item is a container; both
/// values are fixed at construction and exposed read-only.
/// </summary>
public class PVTPDataTypeAttribute : System.Attribute
	{
	private PVTPDataType DataType_value;

    private bool IsContainer_value;

    /// <summary>
    /// The single-argument form chains to the two-argument one with the container flag false, so an
    /// attribute written without a flag always reports IsContainer as false.
    /// </summary>
    public PVTPDataTypeAttribute(PVTPDataType _val) : this(_val, false) { }
    /// <summary>
    /// MarshalAs U1 makes the bool cross an interop boundary as a single byte rather than the
    /// default four-byte form, matching the getter's return marshalling below.
    /// </summary>
    public PVTPDataTypeAttribute(PVTPDataType _val, [MarshalAs(UnmanagedType.U1)] bool _isContainer)
		{
		DataType_value = _val;
			IsContainer_value = _isContainer;
		return;
			}

    public PVTPDataType DataType
		{
        get
			{
            return DataType_value;
			}
		}

public bool IsContainer
		{
        // The same one-byte bool marshalling as the constructor parameter, applied to the returned
        // value.
        [return: MarshalAs(UnmanagedType.U1)]
        get
			{
            return IsContainer_value;
			}
		}
		}




[System.Serializable()]public partial class IsenthalpicFlashStageResults
: RslvOpenServerObj
{
	/// <summary>
	/// Address of the native object this instance wraps. Because the field is NonSerialized, a
	/// deserialized instance comes back with it null, and getNativePtr then returns IntPtr.Zero.
	/// </summary>
	[System.NonSerialized()]
    private unsafe void* m_ptr;

    /// <summary>
    /// The five unit-id fields are public, static and writable. CreateUnits and DataServer use
    /// literal ids rather than these fields, so reassigning a field does not change what either
    /// method registers or sends.
    /// </summary>
    public static uint EndPressureUnit;

    public static uint EndTemperatureUnit;

    public static uint VapourEnthalpyUnit;

    public static uint LiquidEnthalpyUnit;

    public static uint TotalEnthalpyUnit;

    /// <summary>
    /// Gives each unit field its id in the block 16100–16104; for example EndPressureUnit = 16100
    /// is the same id that CreateUnits registers first and that DataServer attaches to the
    /// "Pressure" value.
    /// </summary>
    static IsenthalpicFlashStageResults()
    {
	EndPressureUnit = 16100;
	EndTemperatureUnit = 16101;
	VapourEnthalpyUnit = 16102;
	LiquidEnthalpyUnit = 16103;
	TotalEnthalpyUnit = 16104;
	}

    /// <summary>
    /// Wraps an existing native object by storing the raw address from p. No ownership or lifetime
    /// handling is done here.
    /// </summary>
    unsafe public IsenthalpicFlashStageResults(System.IntPtr p)
: base()
    {
	this.m_ptr = p.ToPointer();
	return;
	}

    /// <summary>
    /// Creates an instance with no native object behind it, so getNativePtr returns IntPtr.Zero
    /// until something else sets m_ptr.
    /// </summary>
    unsafe public IsenthalpicFlashStageResults()
: base()
    {
	this.m_ptr = null;
	return;
		}



    /// <summary>
    /// Converts the stored pointer back to an IntPtr; a null pointer gives IntPtr.Zero.
    /// </summary>
    unsafe public System.IntPtr getNativePtr()
    {
    return new IntPtr(m_ptr);
		}







    /// <summary>
    /// Registers the five ids 16100–16104 with the given PxUnits, one CreateNewVar call each, in
    /// ascending id order. Each call passes the same unit string twice and the same 16001, 0 and
    /// LdNA arguments. The last argument is 1 for ids 16102 and 16103 and -1 for the others.
    /// </summary>
    public static void CreateUnits(PxUnits PureGeoUnits)
    {
		PureGeoUnits.CreateNewVar(16100, 5, "degC", "degC", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16101, 6, "kJ.kg-1.K-1", "kJ.kg-1.K-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16102, 188, "J.mol-1.K-1", "J.mol-1.K-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, 1);
		PureGeoUnits.CreateNewVar(16103, 188, "kJ.kg-1.K-1", "kJ.kg-1.K-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, 1);
		PureGeoUnits.CreateNewVar(16104, 56, "cal.gm-1.K-1", "cal.gm-1.K-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		}

    /// <summary>
    /// Sends six values to osData in a fixed order: pressure, temperature, vapour, liquid and total
    /// enthalpy, then liquid dropout. After each call a nonzero code is returned at once and the
    /// remaining values are not sent; zero means carry on.
    /// </summary>
    public override int DataServer(RslvOpenServerData osData)
    {
			// Each property is first read into a local because a ref argument needs a variable.
			// Whatever osData writes into that local stays there and is not assigned back to the
			// property.
			double EndPressure_value = EndPressure;
			// Each id pairs this object's ContextId with the same literal id that CreateUnits
			// registered for this quantity.
			int DataServer_ret = osData.DataServer("Pressure", ref EndPressure_value, new RslvOpenServerVarID(this.ContextId, 16100));
		if (DataServer_ret != 0) return DataServer_ret;

			double EndTemperature_value = EndTemperature;
			DataServer_ret = osData.DataServer("End-temperature", ref EndTemperature_value, new RslvOpenServerVarID(this.ContextId, 16101));
		if (DataServer_ret != 0) return DataServer_ret;

			double VapourEnthalpy_value = VapourEnthalpy;
			DataServer_ret = osData.DataServer("Vapour-enthalpy", ref VapourEnthalpy_value, new RslvOpenServerVarID(this.ContextId, 16102));
		if (DataServer_ret != 0) return DataServer_ret;

			double LiquidEnthalpy_value = LiquidEnthalpy;
			DataServer_ret = osData.DataServer("Liquid-enthalpy", ref LiquidEnthalpy_value, new RslvOpenServerVarID(this.ContextId, 16103));
		if (DataServer_ret != 0) return DataServer_ret;

			double TotalEnthalpy_value = TotalEnthalpy;
			DataServer_ret = osData.DataServer("End-enthalpy", ref TotalEnthalpy_value, new RslvOpenServerVarID(this.ContextId, 16104));
		if (DataServer_ret != 0) return DataServer_ret;

			// The liquid dropout value goes out with id 0, which CreateUnits does not register.
			// Because it is the last call, its code is returned as the method's result whether or
			// not it is zero.
			double LiquidDropout_value = LiquidDropout;
			DataServer_ret = osData.DataServer("Liquid-dropout", ref LiquidDropout_value, new RslvOpenServerVarID(this.ContextId, 0));
		return DataServer_ret;
		}

    /// <summary>
    /// Shows only the end pressure. For example, an EndPressure of 12.5 gives "Pressure: 12.5
    /// bar(a)". The number is formatted with the current culture, so its decimal separator can
    /// differ between machines.
    /// </summary>
    public override string ToString()
    {
		return string.Format("Pressure: {0} bar(a)", EndPressure.ToString());
		}
		}// class IsenthalpicFlashStageResults


/// <summary>
/// Type converter for IsenthalpicFlashStageResults. Deriving from ExpandableObjectConverter lets a
/// property grid expand the object into its properties, and the ConvertTo override below blanks its
/// text.
/// </summary>
public class IsenthalpicFlashStageResultsConverter
: ExpandableObjectConverter
{
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
		// Claims conversion to the results type itself. Every other destination type is left to
		// the base converter.
		if (destinationType == typeof(IsenthalpicFlashStageResults))
			return true;
		return base.CanConvertTo(context, destinationType);
		}

    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
				{
			// A direct cast, so a non-null value of any other type throws InvalidCastException
			// here. A null value passes the cast and falls through to the base converter.
			IsenthalpicFlashStageResults flashStg_pIsenthalpicFlashStt = (IsenthalpicFlashStageResults)value;
		// A non-null instance converted to string becomes an empty string, so the collapsed grid
		// row shows no text. Every other combination goes to the base converter.
		if (destinationType == typeof(string) && (object)flashStg_pIsenthalpicFlashStt != null)
		return "";
		return base.ConvertTo(context, culture, value, destinationType);
		}
		}// IsenthalpicFlashStageResultsConverter



[System.Serializable()]public partial class PathToSurfaceResults
: RslvOpenServerObj
{
	/// <summary>
	/// Same role as in IsenthalpicFlashStageResults: the address of the wrapped native object, left
	/// null after deserialization.
	/// </summary>
	[System.NonSerialized()]
    private unsafe void* m_ptr;

    /// <summary>
    /// The 24 unit-id fields below are public, static and writable. As in
    /// IsenthalpicFlashStageResults, CreateUnits and DataServer use literal ids and never read
    /// these fields.
    /// </summary>
    public static uint GasToOilRatioUnit;

    public static uint CondensateToGasRatioUnit;

    public static uint SurfaceGasGravityUnit;

    public static uint SurfaceOilGravityUnit;

    public static uint SurfaceGasDensityUnit;

    public static uint SurfaceIdealGasDensityUnit;

    public static uint SurfaceOilDensityUnit;

    public static uint OilMolarVolumeUnit;

    public static uint GasMolarVolumeUnit;

    public static uint SurfaceOilVolumeUnit;

    public static uint SurfaceGasVolumeUnit;

    public static uint SurfaceOilWeightUnit;

    public static uint SurfaceGasWeightUnit;

    public static uint MoleFractionInSurfaceOilUnit;

    public static uint MoleFractionInSurfaceGasUnit;

    public static uint SurfaceGrossHVUnit;

    public static uint SurfaceNetHVUnit;

    public static uint SurfaceAPIUnit;

    public static uint SurfaceGasViscosityUnit;

    public static uint SurfaceOilViscosityUnit;

    public static uint SurfaceGasZFactorUnit;

    public static uint SurfaceOilZFactorUnit;

    public static uint SurfaceOilMoleWtUnit;

    public static uint SurfaceGasMoleWtUnit;

    /// <summary>
    /// Assigns the ids 16105–16128 in the same order as the fields are declared. This block follows
    /// directly after 16104, the last id used by IsenthalpicFlashStageResults.
    /// </summary>
    static PathToSurfaceResults()
    {
	GasToOilRatioUnit = 16105;
	CondensateToGasRatioUnit = 16106;
	SurfaceGasGravityUnit = 16107;
	SurfaceOilGravityUnit = 16108;
	SurfaceGasDensityUnit = 16109;
	SurfaceIdealGasDensityUnit = 16110;
	SurfaceOilDensityUnit = 16111;
	OilMolarVolumeUnit = 16112;
	GasMolarVolumeUnit = 16113;
	SurfaceOilVolumeUnit = 16114;
	SurfaceGasVolumeUnit = 16115;
	SurfaceOilWeightUnit = 16116;
	SurfaceGasWeightUnit = 16117;
	MoleFractionInSurfaceOilUnit = 16118;
	MoleFractionInSurfaceGasUnit = 16119;
	SurfaceGrossHVUnit = 16120;
	SurfaceNetHVUnit = 16121;
	SurfaceAPIUnit = 16122;
	SurfaceGasViscosityUnit = 16123;
	SurfaceOilViscosityUnit = 16124;
	SurfaceGasZFactorUnit = 16125;
	SurfaceOilZFactorUnit = 16126;
	SurfaceOilMoleWtUnit = 16127;
	SurfaceGasMoleWtUnit = 16128;
	}

    /// <summary>
    /// Stores the given address without taking any ownership, just as the
    /// IsenthalpicFlashStageResults constructor does.
    /// </summary>
    unsafe public PathToSurfaceResults(System.IntPtr p)
: base()
    {
	this.m_ptr = p.ToPointer();
	return;
	}

    /// <summary>
    /// Creates an instance with no native object; getNativePtr returns IntPtr.Zero for it.
    /// </summary>
    unsafe public PathToSurfaceResults()
: base()
    {
	this.m_ptr = null;
	return;
		}



    /// <summary>
    /// Turns the stored pointer into an IntPtr, giving IntPtr.Zero when none is set.
    /// </summary>
    unsafe public System.IntPtr getNativePtr()
    {
    return new IntPtr(m_ptr);
		}







    /// <summary>
    /// Registers the 24 ids 16105–16128 with PureGeoUnits, one call per id, in ascending order.
    /// Every call passes -1 as its last argument and the same 16001, 0 and LdNA arguments. Several
    /// quantities share a middle argument, for example 9 for ids 16109–16111 and 0 for ids 16118,
    /// 16119 and 16125–16128.
    /// </summary>
    public static void CreateUnits(PxUnits PureGeoUnits)
    {
		PureGeoUnits.CreateNewVar(16105, 2, "std.m3.m-3", "std.m3.m-3", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16106, 26, "std.m3", "std.m3", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16107, 62, "K.kPa-1", "K.kPa-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16108, 90, "API", "API", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16109, 9, "K.kPa-1", "K.kPa-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16110, 9, "K.kPa-1", "K.kPa-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16111, 9, "SG", "SG", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16112, 228, "ly", "ly", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16113, 226, "ly", "ly", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16114, 228, "sm3.m-3", "sm3.m-3", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16115, 226, "K.kPa-1", "K.kPa-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16116, 227, "kPa-1", "kPa-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16117, 227, "BTU.lb-1", "BTU.lb-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16118, 0, "Mole-fraction", "Mole-fraction", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16119, 0, "Mole-fraction", "Mole-fraction", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16120, 208, "BTU.lb-1", "BTU.lb-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16121, 208, "BTU.lb-1", "BTU.lb-1", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16122, 1, "API", "API", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16123, 8, "sm3.m-3.k", "sm3.m-3.k", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16124, 8, "sm3.m-3.k", "sm3.m-3.k", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16125, 0, "mol", "mol", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16126, 0, "mol", "mol", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16127, 0, "kg", "kg", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		PureGeoUnits.CreateNewVar(16128, 0, "kg", "kg", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
		}

    /// <summary>
    /// Sends the 24 values to osData in the same order as their ids, 16105 through 16128. A nonzero
    /// code from any call is returned at once and the later values are not sent.
    /// </summary>
    public override int DataServer(RslvOpenServerData osData)
    {
			// Each step reads the property into a local so it can be passed by ref. Any value
			// osData writes into that local is not copied back to the property.
			double GasToOilRatio_value = GasToOilRatio;
			int DataServer_ret = osData.DataServer("Gas-to-Oil-ratio", ref GasToOilRatio_value, new RslvOpenServerVarID(this.ContextId, 16105));
		if (DataServer_ret != 0) return DataServer_ret;

			double CondensateToGasRatio_value = CondensateToGasRatio;
			DataServer_ret = osData.DataServer("Condensate-to-gas-ratio", ref CondensateToGasRatio_value, new RslvOpenServerVarID(this.ContextId, 16106));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceGasGravity_value = SurfaceGasGravity;
			DataServer_ret = osData.DataServer("Surface-gas-gravity", ref SurfaceGasGravity_value, new RslvOpenServerVarID(this.ContextId, 16107));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceOilGravity_value = SurfaceOilGravity;
			DataServer_ret = osData.DataServer("Surface-oil-gravity", ref SurfaceOilGravity_value, new RslvOpenServerVarID(this.ContextId, 16108));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceGasDensity_value = SurfaceGasDensity;
			DataServer_ret = osData.DataServer("Surface-gas-density", ref SurfaceGasDensity_value, new RslvOpenServerVarID(this.ContextId, 16109));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceIdealGasDensity_value = SurfaceIdealGasDensity;
			DataServer_ret = osData.DataServer("Surface-ideal-gas-density", ref SurfaceIdealGasDensity_value, new RslvOpenServerVarID(this.ContextId, 16110));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceOilDensity_value = SurfaceOilDensity;
			DataServer_ret = osData.DataServer("Surface-oil-density", ref SurfaceOilDensity_value, new RslvOpenServerVarID(this.ContextId, 16111));
		if (DataServer_ret != 0) return DataServer_ret;

			double OilMolarVolume_value = OilMolarVolume;
			DataServer_ret = osData.DataServer("Oil-molar-volume", ref OilMolarVolume_value, new RslvOpenServerVarID(this.ContextId, 16112));
		if (DataServer_ret != 0) return DataServer_ret;

			double GasMolarVolume_value = GasMolarVolume;
			DataServer_ret = osData.DataServer("Gas-molar-volume", ref GasMolarVolume_value, new RslvOpenServerVarID(this.ContextId, 16113));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceOilVolume_value = SurfaceOilVolume;
			DataServer_ret = osData.DataServer("Surface-oil-volume", ref SurfaceOilVolume_value, new RslvOpenServerVarID(this.ContextId, 16114));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceGasVolume_value = SurfaceGasVolume;
			DataServer_ret = osData.DataServer("Surface-gas-volume", ref SurfaceGasVolume_value, new RslvOpenServerVarID(this.ContextId, 16115));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceOilWeight_value = SurfaceOilWeight;
			DataServer_ret = osData.DataServer("Surface-oil-weight", ref SurfaceOilWeight_value, new RslvOpenServerVarID(this.ContextId, 16116));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceGasWeight_value = SurfaceGasWeight;
			DataServer_ret = osData.DataServer("Surface-gas-weight", ref SurfaceGasWeight_value, new RslvOpenServerVarID(this.ContextId, 16117));
		if (DataServer_ret != 0) return DataServer_ret;

			double MoleFractionInSurfaceOil_value = MoleFractionInSurfaceOil;
			DataServer_ret = osData.DataServer("Mole-fraction-in-surface-oil", ref MoleFractionInSurfaceOil_value, new RslvOpenServerVarID(this.ContextId, 16118));
		if (DataServer_ret != 0) return DataServer_ret;

			double MoleFractionInSurfaceGas_value = MoleFractionInSurfaceGas;
			DataServer_ret = osData.DataServer("Mole-fraction-in-surface-gas", ref MoleFractionInSurfaceGas_value, new RslvOpenServerVarID(this.ContextId, 16119));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceGrossHV_value = SurfaceGrossHV;
			DataServer_ret = osData.DataServer("Surface-gross-HV", ref SurfaceGrossHV_value, new RslvOpenServerVarID(this.ContextId, 16120));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceNetHV_value = SurfaceNetHV;
			DataServer_ret = osData.DataServer("Surface-net-HV", ref SurfaceNetHV_value, new RslvOpenServerVarID(this.ContextId, 16121));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceAPI_value = SurfaceAPI;
			// The label sent here differs in form from the property name, so code that looks
			// values up by label must use the exact string given.
			DataServer_ret = osData.DataServer("Surface-oil-Now", ref SurfaceAPI_value, new RslvOpenServerVarID(this.ContextId, 16122));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceGasViscosity_value = SurfaceGasViscosity;
			DataServer_ret = osData.DataServer("Surface-gas-viscosity", ref SurfaceGasViscosity_value, new RslvOpenServerVarID(this.ContextId, 16123));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceOilViscosity_value = SurfaceOilViscosity;
			DataServer_ret = osData.DataServer("Surface-oil-viscosity", ref SurfaceOilViscosity_value, new RslvOpenServerVarID(this.ContextId, 16124));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceGasZFactor_value = SurfaceGasZFactor;
			DataServer_ret = osData.DataServer("Surface-gas-Z-factor", ref SurfaceGasZFactor_value, new RslvOpenServerVarID(this.ContextId, 16125));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceOilZFactor_value = SurfaceOilZFactor;
			DataServer_ret = osData.DataServer("Surface-oil-Z-factor", ref SurfaceOilZFactor_value, new RslvOpenServerVarID(this.ContextId, 16126));
		if (DataServer_ret != 0) return DataServer_ret;

			double SurfaceOilMoleWt_value = SurfaceOilMoleWt;
			DataServer_ret = osData.DataServer("Surface-oil-molecluar-wt", ref SurfaceOilMoleWt_value, new RslvOpenServerVarID(this.ContextId, 16127));
		if (DataServer_ret != 0) return DataServer_ret;

			// The last value is sent with id 16128, and its return code becomes the method's
			// result without a separate check.
			double SurfaceGasMoleWt_value = SurfaceGasMoleWt;
			DataServer_ret = osData.DataServer("Surface-gas-molecluar-wt", ref SurfaceGasMoleWt_value, new RslvOpenServerVarID(this.ContextId, 16128));
		return DataServer_ret;
		}
		}// class PathToSurfaceResults



/// <summary>
/// Converter for PathToSurfaceResults that behaves exactly like the isenthalpic one: it claims
/// conversion to its own type and turns a non-null instance into an empty string.
/// </summary>
public class PathToSurfaceResultsConverter
: ExpandableObjectConverter
{
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
		if (destinationType == typeof(PathToSurfaceResults))
			return true;
		return base.CanConvertTo(context, destinationType);
		}

    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
				{
			// A direct cast, so a non-null object of another type throws InvalidCastException. A
			// null value skips the empty-string branch and is handled by the base converter.
			PathToSurfaceResults flashStg_pPathToSurfaceResults = (PathToSurfaceResults)value;
		if (destinationType == typeof(string) && (object)flashStg_pPathToSurfaceResults != null)
		return "";
		return base.ConvertTo(context, culture, value, destinationType);
		}
		}// PathToSurfaceResultsConverter
}
