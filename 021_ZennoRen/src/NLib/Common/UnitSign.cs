/*
 * Defines a fixed set of unit-of-measure tokens, where each token is a single UnitSign instance
 * identified by a text key such as "m3/s" or "bar". Each instance is built by the private
 * constructor during static initialization and added to a shared registry list. FromString
 * searches that list in declaration order to turn a key back into its instance. ToString returns
 * the key, so a unit can be written out as text and read back through FromString. IsEqual and
 * IsNullOrEmpty compare or test instances by key and accept null.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;

#endregion Imports

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Code that gets converters through TypeDescriptor, such as a property grid, uses
	/// UnitSignConverter for this type instead of the default converter.
	/// </summary>
	[TypeConverter(typeof(UnitSignConverter))]
	internal sealed class UnitSign
	{
		#region Constants

		public const string FilterNonDimHydraulicUnit = "NonDimHydraulicUnit";

		#endregion Constants

		#region Declarations

		/// <summary>
		/// Registry of every instance, in creation order. It must stay declared above the instance
		/// fields. Static initializers run in text order and the constructor adds to this list, so
		/// moving it below them would leave it null when the first constructor runs.
		/// </summary>
		static List<UnitSign> m_UnitSigns = new List<UnitSign>();

		/// <summary>
		/// None is the only instance with an empty key, because the constructor is private and
		/// every call to it appears in this class. It is also what FromString returns when no key
		/// matches.
		/// </summary>
		public static readonly UnitSign None = new UnitSign("");
		public static readonly UnitSign NonDim = new UnitSign("non-dim");

		public static readonly UnitSign m3_s = new UnitSign("m3/s");
		public static readonly UnitSign m3_h = new UnitSign("m3/h");
		public static readonly UnitSign l_s = new UnitSign("l/s");
		public static readonly UnitSign USGPM = new UnitSign("USGPM");
		public static readonly UnitSign UKBL_D = new UnitSign("UK.BL/D");
		public static readonly UnitSign USBL_D = new UnitSign("US.BL/D");
		public static readonly UnitSign USMBL_D = new UnitSign("US.MBL/D");
		public static readonly UnitSign IGPM = new UnitSign("IGPM");
		public static readonly UnitSign ft3_s = new UnitSign("ft3/s");
		public static readonly UnitSign CFD = new UnitSign("CFD");
		public static readonly UnitSign kCFD = new UnitSign("kCFD");
		public static readonly UnitSign MCFD = new UnitSign("MCFD");

		/// <summary>
		/// head_m has the same key "m" as the length unit m further down, and head_ft has the same
		/// key "ft" as ft. These two are registered first, so FromString returns them for those
		/// keys, while IsEqual treats each pair as equal.
		/// </summary>
		public static readonly UnitSign head_m = new UnitSign("m");
		public static readonly UnitSign head_ft = new UnitSign("ft");

		public static readonly UnitSign percent = new UnitSign("%");

		public static readonly UnitSign kWatt = new UnitSign("kW");
		public static readonly UnitSign Watt = new UnitSign("W");
		public static readonly UnitSign MWatt = new UnitSign("MW");
		public static readonly UnitSign BHP = new UnitSign("BHP");

		public static readonly UnitSign kg_s = new UnitSign("kg/s");
		public static readonly UnitSign kg_hr = new UnitSign("kg/hr");
		public static readonly UnitSign lb_s = new UnitSign("lb/s");
		public static readonly UnitSign lb_hr = new UnitSign("lb/hr");

		public static readonly UnitSign nq = new UnitSign("nq");
		public static readonly UnitSign NsUS = new UnitSign("NsUS");
		public static readonly UnitSign Nss = new UnitSign("Nss");
		public static readonly UnitSign NssUS = new UnitSign("NssUS");

		public static readonly UnitSign m = new UnitSign("m");
		public static readonly UnitSign mm = new UnitSign("mm");
		public static readonly UnitSign cm = new UnitSign("cm");
		public static readonly UnitSign inch = new UnitSign("in");
		public static readonly UnitSign ft = new UnitSign("ft");

		public static readonly UnitSign m2 = new UnitSign("m2");
		public static readonly UnitSign cm2 = new UnitSign("cm2");
		public static readonly UnitSign mm2 = new UnitSign("mm2");
		public static readonly UnitSign sqin = new UnitSign("sq.in");
		public static readonly UnitSign sqft = new UnitSign("sq.ft");
		public static readonly UnitSign sqyd = new UnitSign("sq.yd");

		public static readonly UnitSign m3 = new UnitSign("m3");
		public static readonly UnitSign cuin = new UnitSign("cu.in");
		public static readonly UnitSign cuft = new UnitSign("cu.ft");
		public static readonly UnitSign cuyd = new UnitSign("cu.yd");
		public static readonly UnitSign USgallon = new UnitSign("US.gallon");
		public static readonly UnitSign Britgallon = new UnitSign("brit.gallon");

		public static readonly UnitSign kg = new UnitSign("kg");
		public static readonly UnitSign lb = new UnitSign("lb");

		public static readonly UnitSign Newton = new UnitSign("N");
		public static readonly UnitSign kNewton = new UnitSign("kN");
		public static readonly UnitSign lbf = new UnitSign("lb.f.");

		public static readonly UnitSign bar = new UnitSign("bar");
		public static readonly UnitSign mbar = new UnitSign("mbar");
		public static readonly UnitSign mWC = new UnitSign("mWC");
		public static readonly UnitSign mHG = new UnitSign("mHG");
		public static readonly UnitSign mmWC = new UnitSign("mmWC");
		public static readonly UnitSign mmHG = new UnitSign("mmHG");
		public static readonly UnitSign lb_sqft = new UnitSign("lb/sq.ft");
		public static readonly UnitSign lb_sqin = new UnitSign("lb/sq.in");
		public static readonly UnitSign psi = new UnitSign("psi");
		public static readonly UnitSign N_m2 = new UnitSign("N/m2");
		public static readonly UnitSign Pa = new UnitSign("Pa");
		public static readonly UnitSign MPa = new UnitSign("MPa");
		public static readonly UnitSign ftWC = new UnitSign("ftWC");
		public static readonly UnitSign inHG = new UnitSign("inHG");


		public static readonly UnitSign kg_m3 = new UnitSign("kg/m3");
		public static readonly UnitSign lb_ft3 = new UnitSign("lb/ft3");
		public static readonly UnitSign lb_in3 = new UnitSign("lb/in3");

		public static readonly UnitSign kJoule = new UnitSign("kJ");
		public static readonly UnitSign Joule = new UnitSign("J");
		public static readonly UnitSign kWh = new UnitSign("kWh");
		public static readonly UnitSign kcal = new UnitSign("kcal");
		public static readonly UnitSign BTU = new UnitSign("BTU");
		public static readonly UnitSign ftlb = new UnitSign("ft.lb");
		public static readonly UnitSign Nm = new UnitSign("Nm");

		public static readonly UnitSign J_kgK = new UnitSign("J/kg K");
		public static readonly UnitSign BTU_lbF = new UnitSign("BTU/lb °F");

		public static readonly UnitSign m2_s = new UnitSign("m2/s");
		public static readonly UnitSign mm2_s = new UnitSign("mm2/s");
		public static readonly UnitSign m2_s_106 = new UnitSign("10^-6 m2/s");
		public static readonly UnitSign cStokes = new UnitSign("cSt");
		public static readonly UnitSign Stokes = new UnitSign("Stokes");
		public static readonly UnitSign ft2_s = new UnitSign("ft2/s");

		public static readonly UnitSign Pas = new UnitSign("Pa s");
		public static readonly UnitSign kg_ms = new UnitSign("kg/m s");
		public static readonly UnitSign centiPoise = new UnitSign("centiPoise");
		public static readonly UnitSign Poise = new UnitSign("Poise");
		public static readonly UnitSign lb_fts = new UnitSign("lb/ft s");

		public static readonly UnitSign Volt = new UnitSign("V");
		public static readonly UnitSign mVolt = new UnitSign("mV");
		public static readonly UnitSign kVolt = new UnitSign("kV");
		public static readonly UnitSign Ampere = new UnitSign("A");
		public static readonly UnitSign mAmpere = new UnitSign("mA");
		public static readonly UnitSign kAmpere = new UnitSign("kA");

		public static readonly UnitSign m_s2 = new UnitSign("m/s2");
		public static readonly UnitSign ft_s2 = new UnitSign("ft/s2");
		public static readonly UnitSign rpm = new UnitSign("rpm");
		public static readonly UnitSign rps = new UnitSign("rps");
		public static readonly UnitSign one_min = new UnitSign("1/min");
		public static readonly UnitSign one_sec = new UnitSign("1/sec");

		public static readonly UnitSign Celsius = new UnitSign("°C");
		public static readonly UnitSign Deg = new UnitSign("Deg");
		public static readonly UnitSign Farenheit = new UnitSign("°F");
		public static readonly UnitSign Kelvin = new UnitSign("K");
		public static readonly UnitSign Rankin = new UnitSign("°Ra");

		public static readonly UnitSign mech_N_mm2 = new UnitSign("mech_N/mm2");
		public static readonly UnitSign mech_psi = new UnitSign("mech_psi");
		public static readonly UnitSign mech_Nm = new UnitSign("mech_Nm");
		public static readonly UnitSign mech_ftlb = new UnitSign("mech_ft.lb");

		#endregion Declarations

		private string m_Key = "";

		#region Constructors and destructors

		/// <summary>
		/// Adds the new instance to the registry. The constructor is private, so instances are
		/// created only by the static fields above.
		/// </summary>
		private UnitSign(string key)
		{
			m_Key = key;
			m_UnitSigns.Add(this);
		}

		#endregion Constructors and destructors

		#region Properties

		public string Key
		{
			get { return m_Key; }
		}

		/// <summary>
		/// A zero-length key. Among the declared instances only None has one.
		/// </summary>
		public bool IsEmpty => m_Key.Length == 0;

		#endregion Properties

		#region Methods

		/// <summary>
		/// Returning the bare key lets the text go back into FromString. For example,
		/// UnitSign.m.ToString() gives "m", and FromString("m") returns head_m, not m.
		/// </summary>
		public override string ToString()
		{
			return m_Key;
		}

		/// <summary>
		/// Treats a missing unit and None the same way, so callers need only one check.
		/// </summary>
		public static bool IsNullOrEmpty(UnitSign unitSign)
		{
			return (unitSign == null || unitSign.IsEmpty);
		}

		/// <summary>
		/// Searches the registry from the start and returns the first instance whose key matches.
		/// The match is case-sensitive, so "KW" does not find kWatt. An unknown key returns None,
		/// not null. A null argument also returns None, because every registered key is a non-null
		/// literal and never compares equal to null.
		/// </summary>
		public static UnitSign FromString(string unitSignKey)
		{
			if (m_UnitSigns != null)
			{
				foreach (UnitSign unitSign in m_UnitSigns)
				{
					// Passing false for ignoreCase keeps case significant; the comparison follows
					// the current culture's string rules.
					if (String.Compare(unitSign.Key, unitSignKey, false) == 0)
					{
						return unitSign;
					}
				}

			}

			return None;
		}

		/// <summary>
		/// Compares by key, not by reference, so two different instances with the same key count as
		/// equal. Two nulls are equal; one null and one non-null are not.
		/// </summary>
		public static bool IsEqual(UnitSign unitSignA, UnitSign unitSignB)
		{
			if (unitSignA == null)
			{
				if (unitSignB != null) return false;

				return true;
			}
			else
			{
				if (unitSignB == null)
				{
					if (unitSignA != null) return false;

					return true;
				}
				else
				{
					// A culture-sensitive, case-sensitive comparison. For example, IsEqual(head_m,
					// m) compares "m" with "m" and returns true, even though they are different
					// objects.
					return (String.Compare(unitSignA.Key, unitSignB.Key) == 0);
				}
			}

		}

		#endregion Methods
	}
}
