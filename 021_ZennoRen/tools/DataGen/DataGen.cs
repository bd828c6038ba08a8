// Writes the data files that part 021 loads by name from its own assembly, and the sample pump
// configuration, by building the library's objects and calling their own ToXml:
//   src/NLib/Common/UnitSystem.xml            ZennoRen.NLib.Common.UnitSystem.xml
//   src/NLib/Common/ISO Country Codes.txt     NLib.Common.ISO Country Codes.txt
//   src/PCF/Common/PcfSystemDefinitions.xml   ZennoRen.PCF.Common.PcfSystemDefinitions.xml
//   src/MPP/MPPCalc/MPPDefaultConfig.xml      ZennoRen.MPP.MPPCalc.MPPDefaultConfig.xml
//   src/MPP/MPPCalcAPI/MPPHydraulicSet.xml    ZennoRen.MPP.MPPCalcAPI.MPPHydraulicSet.xml
//   samples/SamplePump.mcx                    sample MPPPerformanceCalculation, encrypted with
//                                             GenLib.GetEncryptingStream and GetEncryptionPW()
// Run: dotnet build tools/DataGen/DataGen.csproj && mono tools/DataGen/bin/ZennoRenDataGen.exe <021 folder>
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;
using ZennoRen.MPP.MPPCalc;
using ZennoRen.MPP.MPPCorrectionCalc;

namespace ZennoRen.DataGen
{
    /// <summary>
    /// Runs once from the command line. Each step writes one file under the root folder and prints
    /// its path. An uncaught exception ends the run, leaving the files already written in place.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The root folder that relative output paths are joined to. It is set first in Main and
        /// read by Write, WriteCountries and the sample write.
        /// </summary>
        static string m_Root;

        static int Main(string[] args)
        {
            // Without an argument the current working directory is the root. The src and samples
            // subfolders must already exist, because nothing here creates them.
            m_Root = args.Length > 0 ? args[0] : ".";
            UnitSystem us = BuildUnitSystem();
            // Root element UnitSystem with declared encoding UTF-16 and version "1.0"; Write
            // reparses this string before saving it.
            Write("src/NLib/Common/UnitSystem.xml", XmlLib.ToXmlString(us, "UnitSystem", "UTF-16", "1.0", Err()));
            // later objects look their units up in UnitSystem.UnitSys, which reads the embedded file
            // in the library; here the instance just built takes its place.
            typeof(UnitSystem).GetField("m_UnitSys", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, us);

            WriteCountries();
            WriteSystemDefinitions();
            WriteDefaultConfig();

            // Assigned before the hydraulic set and the sample pump are built and serialized, so
            // those MPP objects are created with the base MPP unit configuration already in place.
            MPPSystem.UnitConfigMPP = PcfSystem.GetBaseUnitConfigMPP();
            MPPHydraulicSet hs = BuildHydraulicSet();
            // Uses the same serialization path as the unit system, with document version "1.1".
            Write("src/MPP/MPPCalcAPI/MPPHydraulicSet.xml", XmlLib.ToXmlString(hs, "MPPHydraulicSet", "UTF-16", "1.1", Err()));

            MPPPerformanceCalculation pc = BuildSamplePump();
            // The sample does not go through Write: its XML string is encrypted exactly as
            // returned, without reparsing or indentation.
            string xml = pc.ToXmlString(Err());
            string spec = Path.Combine(m_Root, "samples/SamplePump.mcx");
            // File.Create truncates any existing sample. The using blocks dispose the encrypting
            // stream before the file stream.
            using (FileStream fs = File.Create(spec))
            using (var crypt = GenLib.GetEncryptingStream(fs, MPPPerformanceCalculation.GetEncryptionPW()))
            {
                // Encoding.Unicode.GetBytes adds no byte order mark, so the UTF-16 little-endian
                // preamble FF FE is written first. A reader of the decrypted bytes can then detect
                // the encoding.
                byte[] bytes = Encoding.Unicode.GetPreamble();
                crypt.Write(bytes, 0, bytes.Length);
                bytes = Encoding.Unicode.GetBytes(xml);
                crypt.Write(bytes, 0, bytes.Length);
            }
            Console.WriteLine("written " + spec);
            return 0;
        }

        /// <summary>
        /// A new error object is made for each call, so no error state carries over between
        /// serializations. The callers here never read it back.
        /// </summary>
        static ErrorInfo Err() { return new ErrorInfo(); }

        /// <summary>
        /// Takes a path relative to m_Root and an XML string. Parsing with LoadXml and saving
        /// through an indenting XmlWriter reformats the text and writes it as UTF-16, overwriting
        /// any existing file.
        /// </summary>
        static void Write(string rel, string text)
        {
            // A null string from a serializer becomes an exception that names the target path,
            // which ends the run before a file is created.
            if (text == null) throw new Exception("no XML for " + rel);
            string spec = Path.Combine(m_Root, rel);
            XmlDocument doc = new XmlDocument();
            // LoadXml throws on malformed text, so bad serializer output fails here instead of
            // producing a file.
            doc.LoadXml(text);
            using (XmlWriter w = XmlWriter.Create(spec, new XmlWriterSettings { Indent = true, Encoding = Encoding.Unicode }))
                doc.Save(w);
            Console.WriteLine("written " + spec);
        }

        #region unit system

        /// <summary>
        /// Builds one unit class from a flat list of unit quadruples, adds it to us and returns it.
        /// </summary>
        static UnitClass Cls(UnitSystem us, UnitClassName name, string caption, params object[] units)
        {
            UnitClass uc = new UnitClass(name);
            uc.SpecificCaption = caption;
            // units: sign, factor (unit value per base unit value), shift, round; the first is the base unit
            for (int i = 0; i < units.Length; i += 4)
            {
                Unit u = new Unit((UnitSign)units[i], Convert.ToDouble(units[i + 1]), Convert.ToDouble(units[i + 2]), (int)units[i + 3]);
                // Only the first quadruple is flagged as the base unit; every first entry in
                // BuildUnitSystem has factor 1 and shift 0.
                u.IsBaseUnit = i == 0;
                uc.Units.Add(u);
            }
            us.UnitClasses.Add(uc);
            return uc;
        }

        /// <summary>
        /// Adds a unit group whose member classes are named by the classList string.
        /// </summary>
        static void Grp(UnitSystem us, UnitGroupName name, string caption, string classList)
        {
            UnitGroup ug = new UnitGroup(name);
            ug.SpecificCaption = caption;
            ug.UnitClassNameList = classList;
            us.UnitGroups.Add(ug);
        }

        /// <summary>
        /// Fills an empty unit system in a fixed order: unit classes with their conversion entries,
        /// then three reference pressure classes, then unit groups, and finally
        /// RefreshDependencies.
        /// </summary>
        static UnitSystem BuildUnitSystem()
        {
            // The true argument lets Activator call UnitSystem's non-public parameterless
            // constructor.
            UnitSystem us = (UnitSystem)Activator.CreateInstance(typeof(UnitSystem), true);
            // SI values of the imperial units used below: metres per inch and per foot, kilograms
            // per pound, cubic metres per US gallon, imperial gallon and barrel, and standard
            // gravity in m/s².
            const double inch = 0.0254, ft = 0.3048, lb = 0.45359237, usgal = 3.785411784e-3, ukgal = 4.54609e-3, bbl = 0.158987294928, g = 9.80665;
            // lbf is pound-force in newtons. psi is one pound per square inch expressed in bar:
            // 4.44822 / 0.00064516 / 1e5 ≈ 0.0689476. The factor 1/psi is therefore about 14.504
            // psi per bar.
            const double lbf = lb * g, psi = lbf / (inch * inch) / 1e5;
            // The base unit is m³/s, and each factor is units per m³/s. For example, m3_h at 3600
            // turns 0.01 m³/s into 36 m³/h, and USGPM at 60 / usgal ≈ 15850.3 turns it into about
            // 158.5. UKBL_D counts a barrel as 36 imperial gallons, and kCFD and MCFD divide CFD's
            // 86400 by 1000 and by 1e6.
            Cls(us, UnitClassName.VolumeFlow, "Volume Flow", UnitSign.m3_s, 1, 0, -5, UnitSign.m3_h, 3600, 0, -2, UnitSign.l_s, 1000, 0, -2,
                UnitSign.USGPM, 60 / usgal, 0, -1, UnitSign.IGPM, 60 / ukgal, 0, -1, UnitSign.ft3_s, 1 / (ft * ft * ft), 0, -3,
                UnitSign.USBL_D, 86400 / bbl, 0, 0, UnitSign.UKBL_D, 86400 / (36 * ukgal), 0, 0, UnitSign.USMBL_D, 86.4 / bbl, 0, -2,
                UnitSign.CFD, 86400 / (ft * ft * ft), 0, 0, UnitSign.kCFD, 86.4 / (ft * ft * ft), 0, -1, UnitSign.MCFD, 0.0864 / (ft * ft * ft), 0, -3,
                UnitSign.NonDim, 1, 0, -5);
            // Pound entries divide by lb, so 1 kg/s is about 2.2046 lb/s and 7936.6 lb/hr.
            Cls(us, UnitClassName.MassFlow, "Mass Flow", UnitSign.kg_s, 1, 0, -3, UnitSign.kg_hr, 3600, 0, -1, UnitSign.lb_s, 1 / lb, 0, -3, UnitSign.lb_hr, 3600 / lb, 0, -1);
            Cls(us, UnitClassName.Head, "Head", UnitSign.head_m, 1, 0, -2, UnitSign.head_ft, 1 / ft, 0, -2, UnitSign.NonDim, 1, 0, -4);
            // Efficiency is stored as a fraction: 0.8 in the base NonDim unit shows as 80 percent
            // through factor 100.
            Cls(us, UnitClassName.Efficiency, "Efficiency", UnitSign.NonDim, 1, 0, -4, UnitSign.percent, 100, 0, -2);
            // BHP uses factor 1000 / 745.69987 ≈ 1.341 per kW.
            Cls(us, UnitClassName.Power, "Power", UnitSign.kWatt, 1, 0, -2, UnitSign.Watt, 1000, 0, 0, UnitSign.MWatt, 0.001, 0, -4,
                UnitSign.BHP, 1000 / 745.69987158227022, 0, -2);
            // A fifth Power unit is appended after Cls, looked up by UnitClassName.Power.Key. Cls
            // does not run for it, so its IsBaseUnit is not set here.
            us.UnitClasses[UnitClassName.Power.Key].Units.Add(new Unit(UnitSign.NonDim, 1, 0, -5));
            Cls(us, UnitClassName.Npsh, "NPSH", UnitSign.head_m, 1, 0, -2, UnitSign.head_ft, 1 / ft, 0, -2, UnitSign.NonDim, 1, 0, -4);
            Cls(us, UnitClassName.SpecificSpeed, "Specific Speed", UnitSign.nq, 1, 0, -1);
            Cls(us, UnitClassName.SpecificSpeedUS, "Specific Speed US", UnitSign.NsUS, 1, 0, 0);
            Cls(us, UnitClassName.SuctionSpecificSpeed, "Suction Specific Speed", UnitSign.Nss, 1, 0, 0, UnitSign.NssUS, 51.64, 0, 0);
            Cls(us, UnitClassName.Length, "Length", UnitSign.m, 1, 0, -4, UnitSign.mm, 1000, 0, -1, UnitSign.cm, 100, 0, -2,
                UnitSign.inch, 1 / inch, 0, -3, UnitSign.ft, 1 / ft, 0, -3);
            // The base unit is bar, and every factor is units per bar. Pa is 1e5, psi and lb_sqin
            // are both about 14.504, and lb_sqft is 144 times that. mWC divides 1e5 Pa by 1000
            // kg/m³ times g, giving about 10.197 per bar.
            Cls(us, UnitClassName.Pressure, "Pressure", UnitSign.bar, 1, 0, -2, UnitSign.mbar, 1000, 0, 0, UnitSign.Pa, 1e5, 0, 0,
                UnitSign.N_m2, 1e5, 0, 0, UnitSign.MPa, 0.1, 0, -4, UnitSign.psi, 1 / psi, 0, -1, UnitSign.lb_sqin, 1 / psi, 0, -1,
                UnitSign.lb_sqft, 144 / psi, 0, 0, UnitSign.mWC, 1e5 / (1000 * g), 0, -2, UnitSign.mmWC, 1e8 / (1000 * g), 0, 0,
                UnitSign.mHG, 1e5 / 133322.387415 / 1000, 0, -4, UnitSign.mmHG, 1e5 / 133.322387415, 0, -1,
                UnitSign.ftWC, 1e5 / (1000 * g) / ft, 0, -2, UnitSign.inHG, 1e5 / 3386.389, 0, -2);
            // Suction, discharge and differential pressure get no units, caption or base unit of
            // their own; each points at the Pressure class through RefUnitClassName.
            foreach (UnitClassName refName in new[] { UnitClassName.SuctionPressure, UnitClassName.DischargePressure, UnitClassName.DifferentialPressure })
            {
                UnitClass uc = new UnitClass(refName);
                uc.RefUnitClassName = UnitClassName.Pressure.Key;
                us.UnitClasses.Add(uc);
            }
            // Temperature is the only class with non-zero shifts. Its entries match K = °C +
            // 273.15 and °F = 1.8·°C + 32, so 20 °C pairs with 293.15 K and 68 °F; Rankin combines
            // factor 1.8 with shift 491.67.
            Cls(us, UnitClassName.Temperature, "Temperature", UnitSign.Celsius, 1, 0, -1, UnitSign.Kelvin, 1, 273.15, -1,
                UnitSign.Farenheit, 1.8, 32, -1, UnitSign.Rankin, 1.8, 491.67, -1);
            Cls(us, UnitClassName.Force, "Force", UnitSign.Newton, 1, 0, 0, UnitSign.kNewton, 0.001, 0, -3, UnitSign.lbf, 1 / lbf, 0, -1);
            Cls(us, UnitClassName.Area, "Area", UnitSign.m2, 1, 0, -4, UnitSign.cm2, 1e4, 0, -1, UnitSign.mm2, 1e6, 0, 0,
                UnitSign.sqin, 1 / (inch * inch), 0, -2, UnitSign.sqft, 1 / (ft * ft), 0, -3, UnitSign.sqyd, 1 / (9 * ft * ft), 0, -3);
            Cls(us, UnitClassName.Volume, "Volume", UnitSign.m3, 1, 0, -4, UnitSign.cuin, 1 / (inch * inch * inch), 0, -1,
                UnitSign.cuft, 1 / (ft * ft * ft), 0, -3, UnitSign.cuyd, 1 / (27 * ft * ft * ft), 0, -3,
                UnitSign.USgallon, 1 / usgal, 0, -2, UnitSign.Britgallon, 1 / ukgal, 0, -2);
            Cls(us, UnitClassName.Mass, "Mass", UnitSign.kg, 1, 0, -2, UnitSign.lb, 1 / lb, 0, -2);
            Cls(us, UnitClassName.Energy, "Energy", UnitSign.kJoule, 1, 0, -2, UnitSign.Joule, 1000, 0, 0, UnitSign.kWh, 1 / 3600.0, 0, -4,
                UnitSign.kcal, 1 / 4.1868, 0, -2, UnitSign.BTU, 1 / 1.05505585262, 0, -2, UnitSign.ftlb, 1000 / (lbf * ft), 0, 0, UnitSign.Nm, 1000, 0, 0);
            Cls(us, UnitClassName.SpecificHeat, "Specific Heat", UnitSign.J_kgK, 1, 0, 0, UnitSign.BTU_lbF, 1 / 4186.8, 0, -4);
            // mm2_s, m2_s_106 and cStokes share factor 1e6, so 1e-6 m²/s reads as 1 in each.
            Cls(us, UnitClassName.KinViscosity, "Kinematic Viscosity", UnitSign.m2_s, 1, 0, -8, UnitSign.mm2_s, 1e6, 0, -2,
                UnitSign.m2_s_106, 1e6, 0, -2, UnitSign.cStokes, 1e6, 0, -2, UnitSign.Stokes, 1e4, 0, -4, UnitSign.ft2_s, 1 / (ft * ft), 0, -7);
            // Pas and kg_ms are the same unit with factor 1, and centipoise uses 1000, so 0.001
            // Pa·s is 1 centipoise.
            Cls(us, UnitClassName.DynViscosity, "Dynamic Viscosity", UnitSign.Pas, 1, 0, -6, UnitSign.kg_ms, 1, 0, -6,
                UnitSign.centiPoise, 1000, 0, -3, UnitSign.Poise, 10, 0, -5, UnitSign.lb_fts, ft / lb, 0, -6);
            Cls(us, UnitClassName.ElectricVoltage, "Voltage", UnitSign.Volt, 1, 0, -1, UnitSign.mVolt, 1000, 0, 0, UnitSign.kVolt, 0.001, 0, -3);
            Cls(us, UnitClassName.ElectricCurrent, "Current", UnitSign.Ampere, 1, 0, -2, UnitSign.mAmpere, 1000, 0, 0, UnitSign.kAmpere, 0.001, 0, -4);
            // rpm is the base unit, so rps and one_sec use 1/60: 3000 rpm is 50.
            Cls(us, UnitClassName.Revolution, "Speed", UnitSign.rpm, 1, 0, 0, UnitSign.one_min, 1, 0, 0, UnitSign.rps, 1 / 60.0, 0, -2, UnitSign.one_sec, 1 / 60.0, 0, -2);
            Cls(us, UnitClassName.NoiseLevel, "Noise Level", UnitSign.NonDim, 1, 0, -1);
            // Density factors invert the mass ones: lb/ft³ per kg/m³ is ft³/lb ≈ 0.0624.
            Cls(us, UnitClassName.Density, "Density", UnitSign.kg_m3, 1, 0, -1, UnitSign.lb_ft3, ft * ft * ft / lb, 0, -3, UnitSign.lb_in3, inch * inch * inch / lb, 0, -5);
            Cls(us, UnitClassName.SolidBorne, "Solid Borne", UnitSign.NonDim, 1, 0, -1);
            Cls(us, UnitClassName.Gravity, "Gravity", UnitSign.m_s2, 1, 0, -4, UnitSign.ft_s2, 1 / ft, 0, -3);
            Cls(us, UnitClassName.MechStress, "Mechanical Stress", UnitSign.mech_N_mm2, 1, 0, -1, UnitSign.mech_psi, 1e6 * inch * inch / lbf, 0, 0);
            Cls(us, UnitClassName.MechTorque, "Mechanical Torque", UnitSign.mech_Nm, 1, 0, -1, UnitSign.mech_ftlb, 1 / (lbf * ft), 0, -1);

            // A class may belong to several groups. PumpFlow and VolumeFlow both list
            // "volume.flow", and density, temperature and pressure each appear in two groups.
            Grp(us, UnitGroupName.PumpFlow, "Pump Flow", "volume.flow");
            Grp(us, UnitGroupName.PumpHead, "Pump Head", "head");
            Grp(us, UnitGroupName.PumpEfficiency, "Pump Efficiency", "efficiency");
            Grp(us, UnitGroupName.PumpNpsh, "NPSH", "npsh");
            Grp(us, UnitGroupName.PumpPower, "Pump Power", "power");
            Grp(us, UnitGroupName.PumpSpecificSpeed, "Specific Speed", "specific.speed");
            Grp(us, UnitGroupName.PumpSpecificSpeedUS, "Specific Speed US", "specific.speedUS");
            Grp(us, UnitGroupName.PumpSpeed, "Pump Speed", "revolution");
            Grp(us, UnitGroupName.SuctionSpecificSpeed, "Suction Specific Speed", "suction_specific.speed");
            Grp(us, UnitGroupName.VolumeFlow, "Volume Flow", "volume.flow");
            Grp(us, UnitGroupName.MassFlow, "Mass Flow", "mass.flow");
            Grp(us, UnitGroupName.FluidDensity, "Fluid Density", "density");
            Grp(us, UnitGroupName.FluidPressure, "Fluid Pressure", "pressure");
            Grp(us, UnitGroupName.FluidTemperature, "Fluid Temperature", "temperature");
            Grp(us, UnitGroupName.FluidKinViscosity, "Kinematic Viscosity", "kin.viscosity");
            Grp(us, UnitGroupName.FluidDynViscosity, "Dynamic Viscosity", "dyn.viscosity");
            Grp(us, UnitGroupName.Density, "Density", "density");
            Grp(us, UnitGroupName.Gravity, "Gravity", "gravity");
            Grp(us, UnitGroupName.Temperature, "Temperature", "temperature");
            Grp(us, UnitGroupName.Dimension, "Dimension", "length");
            Grp(us, UnitGroupName.Area, "Area", "area");
            Grp(us, UnitGroupName.Volume, "Volume", "volume");
            Grp(us, UnitGroupName.Mass, "Mass", "mass");
            Grp(us, UnitGroupName.Force, "Force", "force");
            Grp(us, UnitGroupName.Pressure, "Pressure", "pressure");
            // These two groups list the reference classes created above; no group here lists
            // differential pressure.
            Grp(us, UnitGroupName.SuctionPressure, "Suction Pressure", "suction.pressure");
            Grp(us, UnitGroupName.DischargePressure, "Discharge Pressure", "discharge.pressure");
            Grp(us, UnitGroupName.Energy, "Energy", "energy");
            Grp(us, UnitGroupName.SpecificHeat, "Specific Heat", "specific.heat");
            Grp(us, UnitGroupName.ElectricVoltage, "Voltage", "electric.voltage");
            Grp(us, UnitGroupName.ElectricCurrent, "Current", "electric.current");
            Grp(us, UnitGroupName.NoiseLevel, "Noise Level", "noise.level");
            Grp(us, UnitGroupName.SolidBorne, "Solid Borne", "solid.borne");
            Grp(us, UnitGroupName.MechStress, "Mechanical Stress", "mechanical.stress");
            Grp(us, UnitGroupName.MechTorque, "Mechanical Torque", "mechanical.torque");
            // Called once, after every class and group has been added.
            us.RefreshDependencies();
            return us;
        }

        #endregion
        #region other embedded files

        /// <summary>
        /// Writes the country list as plain KEY=Name lines rather than XML, so it does not use
        /// Write.
        /// </summary>
        static void WriteCountries()
        {
            string[] countries = {
                "AR=Argentina", "AT=Austria", "AU=Australia", "BE=Belgium", "BR=Brazil", "CA=Canada", "CH=Switzerland",
                "CL=Chile", "CN=China", "CO=Colombia", "CZ=Czech Republic", "DE=Germany", "DK=Denmark", "DZ=Algeria",
                "EG=Egypt", "ES=Spain", "FI=Finland", "FR=France", "GB=United Kingdom", "GR=Greece", "HU=Hungary",
                "ID=Indonesia", "IE=Ireland", "IN=India", "IQ=Iraq", "IR=Iran", "IT=Italy", "JP=Japan", "KR=Korea, Republic of",
                "KW=Kuwait", "KZ=Kazakhstan", "LY=Libya", "MX=Mexico", "MY=Malaysia", "NG=Nigeria", "NL=Netherlands",
                "NO=Norway", "NZ=New Zealand", "OM=Oman", "PL=Poland", "PT=Portugal", "QA=Qatar", "RO=Romania",
                "RU=Russian Federation", "SA=Saudi Arabia", "SE=Sweden", "SG=Singapore", "TH=Thailand", "TR=Turkey",
                "AE=United Arab Emirates", "US=United States", "VE=Venezuela", "VN=Viet Nam", "ZA=South Africa" };
            // An ordinal sort orders by character code, so AE=United Arab Emirates moves to the
            // front even though it is listed near the end.
            Array.Sort(countries, StringComparer.Ordinal);
            string spec = Path.Combine(m_Root, "src/NLib/Common/ISO Country Codes.txt");
            // File.WriteAllLines writes UTF-8 without a byte order mark, one entry per line,
            // replacing any existing file.
            File.WriteAllLines(spec, countries);
            Console.WriteLine("written " + spec);
        }

        static void WriteSystemDefinitions()
        {
            // System definitions holding two pump type names, serialized through the object's own
            // ToXmlString.
            PcfSystemDefinitions defs = new PcfSystemDefinitions();
            foreach (string name in new[] { "Multiphase Pump Radial", "Multiphase Pump Helico-Axial" })
                defs.PumpTypes.Add(new PcfPumpType(name));
            Write("src/PCF/Common/PcfSystemDefinitions.xml", defs.ToXmlString(Err()));
        }

        static void WriteDefaultConfig()
        {
            // Creates a new document with root MPPDefaultConfig, declared encoding UTF-16 and
            // version "2.0". The characteristic config is written with whatever a freshly
            // constructed MPPCfgCharacteristic holds.
            XmlElement root = XmlLib.CreateXmlDocument("MPPDefaultConfig", "UTF-16", "2.0");
            new MPPCfgCharacteristic().ToXml(XmlLib.AddChildElement(root, "CfgCharacteristic"));
            // OuterXml of the owning document covers the whole document, including the root, and
            // Write then reformats it.
            Write("src/MPP/MPPCalc/MPPDefaultConfig.xml", root.OwnerDocument.OuterXml);
        }

        #endregion
        #region MPP hydraulic and sample pump

        /// <summary>
        /// Links the two MPP outputs: the hydraulic in MPPHydraulicSet.xml and the stage series of
        /// the sample pump both carry this name.
        /// </summary>
        public const string HydraulicName = "RAD-300";

        /// <summary>
        /// Creates a hydraulic set with one hydraulic, which has a radial correction, a
        /// non-dimensional curve table and an impeller, plus one radial correction definition.
        /// </summary>
        static MPPHydraulicSet BuildHydraulicSet()
        {
            MPPHydraulicSet hs = new MPPHydraulicSet();
            MPPHydraulic h = new MPPHydraulic();
            h.HydraulicDataName = HydraulicName;
            h.MPPCorrection.CorrectionMethod = MPPCorrectionMethod.Radial;
            h.MPPCorrection.FactorImpellerSize = 1.0;
            h.MPPCorrection.FactorImpellerGap = 1.0;
            MPPCurveSetData cs = h.MPPCurveSetData;
            // Curve points are non-dimensional coefficients referenced to D2. That is why
            // IsNonDimData is set and why the impeller below supplies D2.
            cs.NonDimReference = PcfNonDimReference.D2;
            // 0.09 is the flow coefficient of the table row with the highest efficiency, 0.80.
            cs.FlowBEP = 0.09;
            cs.CurvePointTable.IsNonDimData = true;
            cs.CurvePointTable.ValueSeparator = ";";
            // phi (flow coefficient, D2 reference); psi (head coefficient); eta (stage efficiency)
            double[,] pts = { { 0.00, 1.10, 0.00 }, { 0.02, 1.08, 0.35 }, { 0.04, 1.04, 0.58 }, { 0.06, 0.98, 0.72 },
                              { 0.08, 0.90, 0.79 }, { 0.09, 0.86, 0.80 }, { 0.10, 0.81, 0.79 }, { 0.12, 0.70, 0.72 }, { 0.14, 0.56, 0.58 } };
            // One row per point, nine in all: phi rises from 0 to 0.14 while psi falls from 1.10
            // to 0.56.
            for (int i = 0; i < pts.GetLength(0); i++)
            {
                MPPCurvePointTableRow row = new MPPCurvePointTableRow();
                // InvariantCulture keeps '.' as the decimal mark, so the ';' separator stays
                // unambiguous. Default double formatting drops trailing zeros, so the first row
                // becomes 0;1.1;0 and the second 0.02;1.08;0.35.
                row.ValueList = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0};{1};{2}", pts[i, 0], pts[i, 1], pts[i, 2]);
                cs.CurvePointTable.CurvePointTableRows.Add(row);
            }
            // The impeller dimensions below are in millimetres, the unit given to the constructor.
            // D2Full, D2Nominal and D2Exec are all 300, B2 is 25, D1 is 160 and D0 is 60.
            PcfPumpImpeller imp = new PcfPumpImpeller(UnitSign.mm);
            imp.DisplayTitle = "Impeller " + HydraulicName;
            imp.ImpellerDesign = PcfPumpImpellerDesign.Radial;
            imp.ImpellerStream = PcfPumpImpellerStream.Single;
            imp.D2Full = 300; imp.D2Nominal = 300; imp.D2Exec = 300;
            imp.B2 = 25; imp.D1 = 160; imp.D0 = 60;
            imp.VaneNumber = 7;
            imp.MaxStagePressRiseAllowed = 30;
            cs.PumpImpellers.Add(imp);
            hs.MPPHydraulics.Add(h);

            // A radial correction definition is added alongside, matching the Radial method set on
            // the hydraulic's correction.
            MPPCorrectionDef_Radial radial = new MPPCorrectionDef_Radial();
            radial.CorrectionMethod = MPPCorrectionMethod.Radial;
            hs.MPPCorrectionDefs.Add(radial);
            return hs;
        }

        /// <summary>
        /// Builds a four-stage sample pump on the RAD-300 hydraulic, with casing losses, a
        /// mechanical-efficiency power loss, a design point and one engine operating point.
        /// </summary>
        static MPPPerformanceCalculation BuildSamplePump()
        {
            // Application info as key=value pairs separated by '|', passed to the calculation's
            // constructor.
            string appInfo = "ProductName=MPPCalcAPI|ProductVersion=1.0.1.0|VersionDate=11-Feb-2014";
            MPPPerformanceCalculation pc = new MPPPerformanceCalculation(appInfo);
            pc.CharacteristicType = MPPCharacteristicType.IsoSpeed;
            PcfPumpEngine eng = pc.PumpEngine;
            eng.PumpName = "SampleMPP-4";
            // The stage series refers to the hydraulic only through HydraulicDataName, so the
            // sample depends on the name written by BuildHydraulicSet.
            PcfPumpStageSerie serie = new PcfPumpStageSerie();
            serie.SerieSequenceNo = 1;
            serie.NumberOfStages = 4;
            // D2Executed is 280, while the hydraulic's impeller has D2Full 300.
            serie.D2Executed = 280;
            serie.HydraulicDataName = HydraulicName;
            eng.PumpStageSeries.Add(serie);
            // casing losses: dp = dpRef * rho / rhoRef * (Q / QRef)^2
            eng.InletCasing.LossCalculation = PcfLossCalculation.RefPressLossMultiPhase;
            // With these inlet values, a flow of 0.05 at density 700 gives 0.3 · 1 · 0.25 = 0.075,
            // a quarter of the reference loss.
            eng.InletCasing.RefPressLossMultiPhase = 0.3;
            eng.InletCasing.RefFlowMultiPhase = 0.1;
            eng.InletCasing.RefDensityMultiPhase = 700;
            eng.OutletCasing.LossCalculation = PcfLossCalculation.RefPressLossMultiPhase;
            // The outlet uses the same reference flow and density with 0.2, so at any flow and
            // density its loss is two thirds of the inlet loss.
            eng.OutletCasing.RefPressLossMultiPhase = 0.2;
            eng.OutletCasing.RefFlowMultiPhase = 0.1;
            eng.OutletCasing.RefDensityMultiPhase = 700;

            MPPCalcConfig cfg = pc.CalcConfig;
            // Power losses come from the pump's mechanical efficiency, 0.97.
            cfg.PowerLossCalc.PowerLossCalcType = MPPPowerLossCalcType.MechanicalEfficiency;
            cfg.PowerLossCalc.EtaMechPump = 0.97;

            MPPDesignPoint dp = cfg.DesignPoint;
            dp.PumpSpeed = 3000;
            dp.TempPumpInlet = 40;
            dp.PressPumpInlet = 10;
            // Each group of inputs below is paired with its Given flag set to true; the
            // viscosities have no such flag here.
            dp.GLRGiven = true;
            // GLR 1/9 gives GVF = GLR / (1 + GLR) = (1/9) / (10/9) = 0.1. With the 0.07 liquid
            // flow below, that is about 0.00778 gas.
            dp.GLRPumpInlet = 1.0 / 9.0;           // GVF 10 %
            dp.VolFlowGiven = true;
            // Oil 0.05 and water 0.02 give a liquid flow of 0.07, of which water is 0.02 / 0.07 ≈
            // 28.6 %.
            dp.VolFlowOilPumpInlet = 0.05;
            dp.VolFlowWaterPumpInlet = 0.02;
            dp.DensityGiven = true;
            dp.DensityOilPumpInlet = 850;
            dp.DensityWaterPumpInlet = 1000;
            dp.DensityGasPumpInlet = 8;
            dp.DynViscosityOilPumpInlet = 0.01;
            dp.DynViscosityWaterPumpInlet = 0.001;
            dp.DynViscosityGasPumpInlet = 1.2e-5;
            dp.CpGiven = true;
            dp.CpOilPumpInlet = 2000;
            dp.CpWaterPumpInlet = 4180;
            dp.CpGasPumpInlet = 2200;
            dp.RealGasFactor = 0.95;
            // Called after every design point input is set.
            dp.RefreshDependencies();

            // Adds one engine operating point of type LiquidFlowGLR to the configuration, after
            // the design point is complete.
            cfg.EngineOpPoints.Add(new MPPEngineOpPoint(MPPOpPointType.LiquidFlowGLR));
            return pc;
        }

        #endregion
    }
}
