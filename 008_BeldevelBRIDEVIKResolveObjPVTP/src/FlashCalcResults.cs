/*
 * Exposes the results of a flash calculation, held behind an unmanaged pointer in gmf, as
 * per-phase arrays and scalar values for the open-server data layer. CreateUnits registers one
 * unit variable for each result under IDs 16146 to 16171. The same IDs are kept in the static unit
 * fields and passed in each RslvOpenServerVarID by DataServer. DataServer copies the thirteen
 * three-slot phase arrays through their properties and sends every result to osData.ds in a fixed
 * order, stopping at the first nonzero return. It then writes changed array elements back through
 * the per-index setters, which the array properties also use for reading and writing.
 */
using System;
using PxManagedUtils;
using System.ComponentModel;
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
	[Serializable]
	public partial class FlashCalcResults : RslvOpenServerObj
	{
		/// <summary>
		/// Because this field is NonSerialized, the pointer is not carried through serialization. A
		/// deserialized instance therefore has it null, the same as an instance built with the
		/// parameterless constructor.
		/// </summary>
		[NonSerialized]
		private unsafe clg* gmf;
		/// <summary>
		/// Unit IDs, one per result. CreateUnits, DataServer and the WrkUnitAttribute on each
		/// property use the same numbers as literals and do not read these fields, so changing a
		/// field alone leaves those uses unchanged.
		/// </summary>
		public static uint VapourFractionUnit;
		public static uint VolumeVapourFractionUnit;
		public static uint LiquidDropoutUnit;
		public static uint ZFactorUnit;
		public static uint DensityUnit;
		public static uint ViscosityUnit;
		public static uint EnthalpyPerMoleUnit;
		public static uint EntropyPerMoleUnit;
		public static uint EnthalpyUnit;
		public static uint EntropyUnit;
		public static uint CpUnit;
		public static uint CvUnit;
		public static uint JTCoeffUnit;
		public static uint SpeedOfSoundUnit;
		public static uint MolecularWeightUnit;
		public static uint MolarVolumeUnit;
		public static uint IFTUnit;
		public static uint CostaldOilDensityUnit;
		public static uint StandingKatzOilDensityUnit;
		public static uint VapourToLiquidFractionUnit;
		public static uint VolumeVapourToLiquidFractionUnit;
		public static uint WaterInGasFractionUnit;
		public static uint WaterInOilFractionUnit;
		public static uint HCInWaterFractionUnit;
		public static uint TotalEnthalpyUnit;
		public static uint TotalCpUnit;
		/// <summary>
		/// Assigns consecutive IDs from 16146 to 16171 in the same order that CreateUnits registers
		/// them and DataServer sends them.
		/// </summary>
		static FlashCalcResults ()
		{
			VapourFractionUnit = 16146u;
			VolumeVapourFractionUnit = 16147u;
			LiquidDropoutUnit = 16148u;
			ZFactorUnit = 16149u;
			DensityUnit = 16150u;
			ViscosityUnit = 16151u;
			EnthalpyPerMoleUnit = 16152u;
			EntropyPerMoleUnit = 16153u;
			EnthalpyUnit = 16154u;
			EntropyUnit = 16155u;
			CpUnit = 16156u;
			CvUnit = 16157u;
			JTCoeffUnit = 16158u;
			SpeedOfSoundUnit = 16159u;
			MolecularWeightUnit = 16160u;
			MolarVolumeUnit = 16161u;
			IFTUnit = 16162u;
			CostaldOilDensityUnit = 16163u;
			StandingKatzOilDensityUnit = 16164u;
			VapourToLiquidFractionUnit = 16165u;
			VolumeVapourToLiquidFractionUnit = 16166u;
			WaterInGasFractionUnit = 16167u;
			WaterInOilFractionUnit = 16168u;
			HCInWaterFractionUnit = 16169u;
			TotalEnthalpyUnit = 16170u;
			TotalCpUnit = 16171u;
		}
		/// <summary>
		/// Stores the caller's pointer as given, with no check. Passing IntPtr.Zero gives the same
		/// state as the parameterless constructor.
		/// </summary>
		public FlashCalcResults (IntPtr p)
		{
			unsafe
			{
				this.gmf = (clg*)((void*)p);
			}
		}
		/// <summary>
		/// Leaves the pointer null, so DataServer skips every write-back loop for this instance.
		/// </summary>
		public FlashCalcResults ()
		{
			unsafe
			{
				this.gmf = default;
			}
		}
		/// <summary>
		/// Returns gmf as an IntPtr. DataServer compares it with IntPtr.Zero before each write-back
		/// step.
		/// </summary>
		public unsafe nint getNativePtr ()
		{
			unsafe
			{
				return new IntPtr (this.gmf);
			}
		}
		/// <summary>
		/// Registers all 26 result variables with units, one CreateNewVar call for each ID from
		/// 16146 to 16171 in ascending order. Each call passes the same looked-up string as both
		/// name arguments and 16001u and 0u unchanged. Results that share a second argument share
		/// it deliberately in the call list: density and the two oil densities use 9, the three
		/// Cp/Cv-style entries use 66, and enthalpy and total enthalpy use 56. The last argument is
		/// 1 only for IDs 16152 to 16155 and -1 for the rest.
		/// </summary>
		public static void CreateUnits (PxUnits units)
		{
			// The same LdNA value fills both double arguments of every registration below.
			double na = RslvConstants.LdNA;
			// The name for each variable comes from dfs.hct with an integer key. Some keys, such
			// as the ones for density and viscosity, are reused as the label keys in DataServer.
			string name = dfs.hct(9716);
			units.CreateNewVar (16146u, 0, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9700);
			units.CreateNewVar (16147u, 0, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9667);
			units.CreateNewVar (16148u, 0, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9650);
			units.CreateNewVar (16149u, 0, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9659);
			// The second argument here (9) is shared with the oil density entries at 16163 and
			// 16164.
			units.CreateNewVar (16150u, 9, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9635);
			units.CreateNewVar (16151u, 8, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9641);
			// These four entries, IDs 16152 through 16155, are the only registrations that pass 1
			// as the last argument.
			units.CreateNewVar (16152u, 188, name, name, 16001u, 0u, na, na, 1);
			name = dfs.hct(9631);
			units.CreateNewVar (16153u, 191, name, name, 16001u, 0u, na, na, 1);
			name = dfs.hct(9612);
			units.CreateNewVar (16154u, 56, name, name, 16001u, 0u, na, na, 1);
			name = dfs.hct(9597);
			units.CreateNewVar (16155u, 57, name, name, 16001u, 0u, na, na, 1);
			name = dfs.hct(9581);
			units.CreateNewVar (16156u, 66, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9552);
			units.CreateNewVar (16157u, 66, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9559);
			units.CreateNewVar (16158u, 179, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9523);
			units.CreateNewVar (16159u, 178, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(10943);
			units.CreateNewVar (16160u, 0, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9506);
			units.CreateNewVar (16161u, 228, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9519);
			units.CreateNewVar (16162u, 55, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9475);
			units.CreateNewVar (16163u, 9, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9463);
			units.CreateNewVar (16164u, 9, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9453);
			units.CreateNewVar (16165u, 0, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9419);
			units.CreateNewVar (16166u, 0, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9388);
			units.CreateNewVar (16167u, 0, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9350);
			units.CreateNewVar (16168u, 0, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9336);
			units.CreateNewVar (16169u, 0, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9306);
			// Total enthalpy and total Cp reuse the second arguments of the per-mass enthalpy (56)
			// and Cp (66) entries.
			units.CreateNewVar (16170u, 56, name, name, 16001u, 0u, na, na, -1);
			name = dfs.hct(9285);
			units.CreateNewVar (16171u, 66, name, name, 16001u, 0u, na, na, -1);
		}
		/// <summary>
		/// Sends every result to osData.ds and returns the first nonzero code, or 0 if all 26 calls
		/// succeed. Each call gets a label from dfs.hct, the value by ref, and a variable ID built
		/// from ContextId and the result's unit ID. Each call after the first runs only while
		/// result is still 0. For example, if the liquid dropout call (16148) returns 3, the
		/// remaining 23 calls are skipped. The write-back below still runs, and 3 is returned.
		/// </summary>
		public override int DataServer (RslvOpenServerData osData)
		{
			// Takes a three-element copy of each phase array before any call. Each iteration
			// indexes a fresh array from the property getter, so every element is read through
			// that getter.
			double[] zFactor = new double[3];
			for (int i = 0; i < 3; i++)
			{
				zFactor[i] = this.ZFactorArray[i];
			}
			double[] density = new double[3];
			for (int i = 0; i < 3; i++)
			{
				density[i] = this.DensityArray[i];
			}
			double[] viscosity = new double[3];
			for (int i = 0; i < 3; i++)
			{
				viscosity[i] = this.ViscosityArray[i];
			}
			double[] enthalpyPerMole = new double[3];
			for (int i = 0; i < 3; i++)
			{
				enthalpyPerMole[i] = this.EnthalpyPerMoleArray[i];
			}
			double[] entropyPerMole = new double[3];
			for (int i = 0; i < 3; i++)
			{
				entropyPerMole[i] = this.EntropyPerMoleArray[i];
			}
			double[] enthalpy = new double[3];
			for (int i = 0; i < 3; i++)
			{
				enthalpy[i] = this.EnthalpyArray[i];
			}
			double[] entropy = new double[3];
			for (int i = 0; i < 3; i++)
			{
				entropy[i] = this.EntropyArray[i];
			}
			double[] cp = new double[3];
			for (int i = 0; i < 3; i++)
			{
				cp[i] = this.CpArray[i];
			}
			double[] cv = new double[3];
			for (int i = 0; i < 3; i++)
			{
				cv[i] = this.CvArray[i];
			}
			double[] jtCoeff = new double[3];
			for (int i = 0; i < 3; i++)
			{
				jtCoeff[i] = this.JTCoeffArray[i];
			}
			double[] speedOfSound = new double[3];
			for (int i = 0; i < 3; i++)
			{
				speedOfSound[i] = this.SpeedOfSoundArray[i];
			}
			double[] molecularWeight = new double[3];
			for (int i = 0; i < 3; i++)
			{
				molecularWeight[i] = this.MolecularWeightArray[i];
			}
			double[] molarVolume = new double[3];
			for (int i = 0; i < 3; i++)
			{
				molarVolume[i] = this.MolarVolumeArray[i];
			}

			// The scalar results are copied into locals so they can be passed by ref. Any value ds
			// leaves in a scalar local is not stored back, because only the thirteen arrays have a
			// write-back step below.
			double vapourFraction = this.VapourFraction;
			// The vapour fraction goes first. Its result seeds the chain that every later call
			// checks.
			int result = osData.ds (dfs.hct(9266), ref vapourFraction, new RslvOpenServerVarID (this.ContextId, 16146));
			if (result == 0)
			{
				double volumeVapourFraction = this.VolumeVapourFraction;
				result = osData.ds (dfs.hct(9277), ref volumeVapourFraction, new RslvOpenServerVarID (this.ContextId, 16147));
			}
			if (result == 0)
			{
				double liquidDropout = this.LiquidDropout;
				result = osData.ds (dfs.hct(12064), ref liquidDropout, new RslvOpenServerVarID (this.ContextId, 16148));
			}
			if (result == 0)
			{
				// Arrays are passed by ref, so ds may hand back a different array. The write-back
				// loops read whatever array each local holds after the chain.
				result = osData.ds (dfs.hct(9238), ref zFactor, new RslvOpenServerVarID (this.ContextId, 16149));
			}
			if (result == 0)
			{
				// The label key here is the same one CreateUnits used to name the density
				// variable.
				result = osData.ds (dfs.hct(9659), ref density, new RslvOpenServerVarID (this.ContextId, 16150));
			}
			if (result == 0)
			{
				result = osData.ds (dfs.hct(9635), ref viscosity, new RslvOpenServerVarID (this.ContextId, 16151));
			}
			if (result == 0)
			{
				result = osData.ds (dfs.hct(9246), ref enthalpyPerMole, new RslvOpenServerVarID (this.ContextId, 16152));
			}
			if (result == 0)
			{
				result = osData.ds (dfs.hct(9230), ref entropyPerMole, new RslvOpenServerVarID (this.ContextId, 16153));
			}
			if (result == 0)
			{
				result = osData.ds (dfs.hct(10233), ref enthalpy, new RslvOpenServerVarID (this.ContextId, 16154));
			}
			if (result == 0)
			{
				result = osData.ds (dfs.hct(10214), ref entropy, new RslvOpenServerVarID (this.ContextId, 16155));
			}
			if (result == 0)
			{
				result = osData.ds (dfs.hct(9581), ref cp, new RslvOpenServerVarID (this.ContextId, 16156));
			}
			if (result == 0)
			{
				result = osData.ds (dfs.hct(9552), ref cv, new RslvOpenServerVarID (this.ContextId, 16157));
			}
			if (result == 0)
			{
				result = osData.ds (dfs.hct(10222), ref jtCoeff, new RslvOpenServerVarID (this.ContextId, 16158));
			}
			if (result == 0)
			{
				result = osData.ds (dfs.hct(10198), ref speedOfSound, new RslvOpenServerVarID (this.ContextId, 16159));
			}
			if (result == 0)
			{
				result = osData.ds (dfs.hct(10179), ref molecularWeight, new RslvOpenServerVarID (this.ContextId, 16160));
			}
			if (result == 0)
			{
				// Molar volume is the last array in the chain. The scalar results that follow are
				// sent one value at a time.
				result = osData.ds (dfs.hct(10163), ref molarVolume, new RslvOpenServerVarID (this.ContextId, 16161));
			}
			if (result == 0)
			{
				// From here on each scalar is read from its property just before its own call. A
				// scalar is never read if an earlier call has already failed.
				double ift = this.IFT;
				result = osData.ds (dfs.hct(10175), ref ift, new RslvOpenServerVarID (this.ContextId, 16162));
			}
			if (result == 0)
			{
				double costaldOilDensity = this.CostaldOilDensity;
				result = osData.ds (dfs.hct(10147), ref costaldOilDensity, new RslvOpenServerVarID (this.ContextId, 16163));
			}
			if (result == 0)
			{
				double standingKatzOilDensity = this.StandingKatzOilDensity;
				result = osData.ds (dfs.hct(10129), ref standingKatzOilDensity, new RslvOpenServerVarID (this.ContextId, 16164));
			}
			if (result == 0)
			{
				double vapourToLiquidFraction = this.VapourToLiquidFraction;
				result = osData.ds (dfs.hct(10120), ref vapourToLiquidFraction, new RslvOpenServerVarID (this.ContextId, 16165));
			}
			if (result == 0)
			{
				double volumeVapourToLiquidFraction = this.VolumeVapourToLiquidFraction;
				result = osData.ds (dfs.hct(10083), ref volumeVapourToLiquidFraction, new RslvOpenServerVarID (this.ContextId, 16166));
			}
			if (result == 0)
			{
				double waterInGasFraction = this.WaterInGasFraction;
				result = osData.ds (dfs.hct(10076), ref waterInGasFraction, new RslvOpenServerVarID (this.ContextId, 16167));
			}
			if (result == 0)
			{
				double waterInOilFraction = this.WaterInOilFraction;
				result = osData.ds (dfs.hct(10035), ref waterInOilFraction, new RslvOpenServerVarID (this.ContextId, 16168));
			}
			if (result == 0)
			{
				double hcInWaterFraction = this.HCInWaterFraction;
				result = osData.ds (dfs.hct(10022), ref hcInWaterFraction, new RslvOpenServerVarID (this.ContextId, 16169));
			}
			if (result == 0)
			{
				double totalEnthalpy = this.TotalEnthalpy;
				result = osData.ds (dfs.hct(12086), ref totalEnthalpy, new RslvOpenServerVarID (this.ContextId, 16170));
			}
			if (result == 0)
			{
				double totalCp = this.TotalCp;
				// Total Cp is the final call. A nonzero code from it is still returned after the
				// write-back.
				result = osData.ds (dfs.hct(10004), ref totalCp, new RslvOpenServerVarID (this.ContextId, 16171));
			}

			// Write back the phase values a write changed (a whole-array write may be shorter),
			// when there is a native object to hold them. This runs even when the chain above
			// stopped early; locals that were never sent still hold the values read at the start.
			for (int i = 0; i < zFactor.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				// Calls the setter only when the element differs from the current value. For
				// example, if ds returned the Z-factor array {0.9, 0.8}, only indices 0 and 1 are
				// compared, and index 2 keeps its current value.
				if (zFactor[i] != this.get_ZFactor (i)) this.set_ZFactor (i, zFactor[i]);
			}
			for (int i = 0; i < density.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				if (density[i] != this.get_Density (i)) this.set_Density (i, density[i]);
			}
			for (int i = 0; i < viscosity.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				if (viscosity[i] != this.get_Viscosity (i)) this.set_Viscosity (i, viscosity[i]);
			}
			for (int i = 0; i < enthalpyPerMole.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				if (enthalpyPerMole[i] != this.get_EnthalpyPerMole (i)) this.set_EnthalpyPerMole (i, enthalpyPerMole[i]);
			}
			for (int i = 0; i < entropyPerMole.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				if (entropyPerMole[i] != this.get_EntropyPerMole (i)) this.set_EntropyPerMole (i, entropyPerMole[i]);
			}
			for (int i = 0; i < enthalpy.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				if (enthalpy[i] != this.get_Enthalpy (i)) this.set_Enthalpy (i, enthalpy[i]);
			}
			for (int i = 0; i < entropy.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				if (entropy[i] != this.get_Entropy (i)) this.set_Entropy (i, entropy[i]);
			}
			for (int i = 0; i < cp.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				if (cp[i] != this.get_Cp (i)) this.set_Cp (i, cp[i]);
			}
			for (int i = 0; i < cv.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				if (cv[i] != this.get_Cv (i)) this.set_Cv (i, cv[i]);
			}
			for (int i = 0; i < jtCoeff.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				if (jtCoeff[i] != this.get_JTCoeff (i)) this.set_JTCoeff (i, jtCoeff[i]);
			}
			for (int i = 0; i < speedOfSound.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				if (speedOfSound[i] != this.get_SpeedOfSound (i)) this.set_SpeedOfSound (i, speedOfSound[i]);
			}
			for (int i = 0; i < molecularWeight.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				if (molecularWeight[i] != this.get_MolecularWeight (i)) this.set_MolecularWeight (i, molecularWeight[i]);
			}
			for (int i = 0; i < molarVolume.Length && i < 3 && getNativePtr () != IntPtr.Zero; i++)
			{
				// Molar volume goes through the class indexer for both the comparison and the
				// assignment, matching how MolarVolumeArray reads it.
				if (molarVolume[i] != this[i]) this[i] = molarVolume[i];
			}
			// This is the first nonzero code from the chain, or 0. The write-back above does not
			// affect it.
			return result;
		}
		/// <summary>
		/// Each array property below carries the Output data type, the "Flash calculation results"
		/// category and a WrkUnitAttribute ID equal to the one DataServer sends for it.
		/// </summary>
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Z factor")]
		[WrkUnitAttribute(16149)]
		public double[] ZFactorArray
		{
			get
			{
				// Builds a new three-element array on every read. Changing the returned array does
				// not change the stored values; assign it back to write them.
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					values[i] = this.get_ZFactor (i);
				}
				return values;
			}
			set
			{
				// Writes at most three elements, starting from index 0. A two-element value sets
				// indices 0 and 1 and leaves index 2 as it was. A five-element value uses only its
				// first three entries.
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_ZFactor (i, value[i]);
				}
			}
		}
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Density")]
		[WrkUnitAttribute(16150)]
		public double[] DensityArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					values[i] = this.get_Density (i);
				}
				return values;
			}
			set
			{
				// Same limit as the other setters: the count is the smaller of value.Length and 3,
				// so an empty array writes nothing.
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_Density (i, value[i]);
				}
			}
		}
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Viscosity")]
		[WrkUnitAttribute(16151)]
		public double[] ViscosityArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					// Each slot is filled by its own per-index call, so the three values are read
					// one at a time rather than in a single read.
					values[i] = this.get_Viscosity (i);
				}
				return values;
			}
			set
			{
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_Viscosity (i, value[i]);
				}
			}
		}
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Enthalpy per mole")]
		[WrkUnitAttribute(16152)]
		public double[] EnthalpyPerMoleArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					values[i] = this.get_EnthalpyPerMole (i);
				}
				return values;
			}
			set
			{
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_EnthalpyPerMole (i, value[i]);
				}
			}
		}
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Entropy per mole")]
		[WrkUnitAttribute(16153)]
		public double[] EntropyPerMoleArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					values[i] = this.get_EntropyPerMole (i);
				}
				return values;
			}
			set
			{
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_EntropyPerMole (i, value[i]);
				}
			}
		}
		/// <summary>
		/// The mass-based arrays (enthalpy, entropy) use unit IDs 16154 and 16155, while the
		/// per-mole arrays above use 16152 and 16153.
		/// </summary>
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Enthalpy by mass")]
		[WrkUnitAttribute(16154)]
		public double[] EnthalpyArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					values[i] = this.get_Enthalpy (i);
				}
				return values;
			}
			set
			{
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_Enthalpy (i, value[i]);
				}
			}
		}
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Entropy by mass")]
		[WrkUnitAttribute(16155)]
		public double[] EntropyArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					values[i] = this.get_Entropy (i);
				}
				return values;
			}
			set
			{
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_Entropy (i, value[i]);
				}
			}
		}
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Cp")]
		[WrkUnitAttribute(16156)]
		public double[] CpArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					values[i] = this.get_Cp (i);
				}
				return values;
			}
			set
			{
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_Cp (i, value[i]);
				}
			}
		}
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Cv")]
		[WrkUnitAttribute(16157)]
		public double[] CvArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					values[i] = this.get_Cv (i);
				}
				return values;
			}
			set
			{
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_Cv (i, value[i]);
				}
			}
		}
		/// <summary>
		/// The Joule-Thomson coefficient array is sent under ID 16158.
		/// </summary>
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Joules-Thompson Coefficient")]
		[WrkUnitAttribute(16158)]
		public double[] JTCoeffArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					values[i] = this.get_JTCoeff (i);
				}
				return values;
			}
			set
			{
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_JTCoeff (i, value[i]);
				}
			}
		}
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Speed of sound")]
		[WrkUnitAttribute(16159)]
		public double[] SpeedOfSoundArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					values[i] = this.get_SpeedOfSound (i);
				}
				return values;
			}
			set
			{
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_SpeedOfSound (i, value[i]);
				}
			}
		}
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Molecular weight")]
		[WrkUnitAttribute(16160)]
		public double[] MolecularWeightArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					values[i] = this.get_MolecularWeight (i);
				}
				return values;
			}
			set
			{
				int count = (value.Length < 3) ? value.Length : 3;
				for (int i = 0; i < count; i++)
				{
					this.set_MolecularWeight (i, value[i]);
				}
			}
		}
		/// <summary>
		/// This property has a getter only, so DataServer writes molar volume back through the
		/// indexer instead of through this property.
		/// </summary>
		[PVTPDataTypeAttribute(PVTPDataType.Output, false)]
		[Category("Flash calculation results")]
		[WrkBrowseableAttribute(false)]
		[Browsable(true)]
		[Description("Molar volume")]
		[WrkUnitAttribute(16161)]
		public double[] MolarVolumeArray
		{
			get
			{
				double[] values = new double[3];
				for (int i = 0; i < 3; i++)
				{
					// Reads each slot through the class indexer with the phase index 0, 1 or 2.
					values[i] = this[i];
				}
				return values;
			}
		}
	}
}
