using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using PxManagedUtils.Units;

namespace Beldevel.BRIDEVIK.ResolveObj
{
    /// <summary>What GetUnitInformation tells about a variable's current unit.</summary>
    public class PxUnitInfo
    {
        public string UnitName = string.Empty;
    }

    /// <summary>
    /// The unit system: a registry of variables (CreateNewVar: variable id -> quantity code), the
    /// quantities with their units read from a unit database, and the unit system chosen for input and
    /// for output. Values are held in field (internal) units, the first unit of each quantity; a user
    /// unit converts as user = field * factor + offset.
    /// The database is plain text (see units.db): lines
    /// <c>quantity &lt;code&gt; &lt;name&gt;</c>, <c>unit &lt;code&gt; &lt;name&gt; &lt;factor&gt; [offset]</c>,
    /// <c>system &lt;SystemName&gt; &lt;code&gt; &lt;unit name&gt;</c>; '#' starts a comment.
    /// </summary>
    public unsafe class PxUnits : IWrkUnitSys, IDisposable
    {
        /// <summary>Format codes (5th argument of CreateNewVar).</summary>
        public static class Format
        {
            public const uint IntFormat = 1;
            public const uint RealFormat = 0;
        }

        private class Unit
        {
            public string Name;
            public double Factor;
            public double Offset;
        }

        private class Quantity
        {
            public int Code;
            public string Name;
            public List<Unit> Units = new List<Unit>();
        }

        /// <summary>One registered variable.</summary>
        private class Variable
        {
            public uint Id;
            public int Quantity;
            public string Name;
            public string Label;
            public long Format;
            public long Flags;
            public double Min;
            public double Max;
            public long Decimals;
        }

        private const string DefaultDatabaseResource = "ResolveObjMgd.units.db";
        private const int NativeBlockSize = 4096;

        private Dictionary<int, Quantity> quantities = new Dictionary<int, Quantity>();
        private List<string> systemNames = new List<string>();
        private Dictionary<string, Dictionary<int, string>> systems = new Dictionary<string, Dictionary<int, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<uint, Variable> variables = new Dictionary<uint, Variable>();
        private int inputSystem;
        private int outputSystem;

        /// <summary>Block handed to the native calculators (their own unit tables live there).</summary>
        public void* m_pNewUnits;

        public PxUnits(string database, object owner)
        {
            m_pNewUnits = (void*)Marshal.AllocHGlobal(NativeBlockSize);
            byte* p = (byte*)m_pNewUnits;
            for (int i = 0; i < NativeBlockSize; i++) p[i] = 0;
            using (Stream s = typeof(PxUnits).Assembly.GetManifestResourceStream(DefaultDatabaseResource))
            {
                if (s != null)
                {
                    using (StreamReader reader = new StreamReader(s))
                    {
                        ReadDatabase(reader);
                    }
                }
            }
            if (!string.IsNullOrEmpty(database))
            {
                ReadDatabaseFile(database);
            }
        }

        public PxUnits(PxUnits other)
            : this(string.Empty, null)
        {
            quantities = other.quantities;
            systemNames = other.systemNames;
            systems = other.systems;
            foreach (KeyValuePair<uint, Variable> kv in other.variables)
            {
                variables[kv.Key] = kv.Value;
            }
            inputSystem = other.inputSystem;
            outputSystem = other.outputSystem;
        }

        /// <summary>Registers (or replaces) a variable: its id, quantity code and limits.</summary>
        public void CreateNewVar(long varId, long unitType, string name, string label, long format, long flags, double min, double max, long decimals)
        {
            variables[(uint)varId] = new Variable
            {
                Id = (uint)varId, Quantity = (int)unitType, Name = name, Label = label,
                Format = format, Flags = flags, Min = min, Max = max, Decimals = decimals
            };
        }

        /// <summary>Chooses the unit system by index for input (true) or output (false).</summary>
        public void SetUnitSystem(int unitSystem, bool input)
        {
            if (unitSystem < 0 || unitSystem >= systemNames.Count)
            {
                throw new ArgumentOutOfRangeException("unitSystem", "No unit system " + unitSystem + " in the unit database");
            }
            if (input) inputSystem = unitSystem; else outputSystem = unitSystem;
        }

        /// <summary>Reads a unit database file and merges it into the tables (a quantity read again is replaced).</summary>
        public void ReadDatabaseFile(string path)
        {
            using (StreamReader reader = new StreamReader(path))
            {
                ReadDatabase(reader);
            }
        }

        private void ReadDatabase(TextReader reader)
        {
            string line;
            int lineNo = 0;
            HashSet<int> replaced = new HashSet<int>();
            while ((line = reader.ReadLine()) != null)
            {
                lineNo++;
                int hash = line.IndexOf('#');
                if (hash >= 0) line = line.Substring(0, hash);
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 0) continue;
                try
                {
                    switch (f[0].ToLowerInvariant())
                    {
                        case "quantity":
                            {
                                int code = ParseInt(f[1]);
                                quantities[code] = new Quantity { Code = code, Name = string.Join(" ", f, 2, f.Length - 2) };
                                replaced.Add(code);
                                break;
                            }
                        case "unit":
                            {
                                Quantity q;
                                if (!quantities.TryGetValue(ParseInt(f[1]), out q))
                                    throw new FormatException("unit of an undeclared quantity " + f[1]);
                                q.Units.Add(new Unit
                                {
                                    Name = f[2],
                                    Factor = ParseDouble(f[3]),
                                    Offset = f.Length > 4 ? ParseDouble(f[4]) : 0.0
                                });
                                break;
                            }
                        case "system":
                            {
                                Dictionary<int, string> map;
                                if (!systems.TryGetValue(f[1], out map))
                                {
                                    map = new Dictionary<int, string>();
                                    systems[f[1]] = map;
                                    systemNames.Add(f[1]);
                                }
                                if (f.Length > 3) map[ParseInt(f[2])] = f[3];
                                break;
                            }
                        default:
                            throw new FormatException("unknown keyword " + f[0]);
                    }
                }
                catch (Exception ex)
                {
                    if (ex is FormatException || ex is IndexOutOfRangeException)
                        throw new FormatException(string.Format("Unit database line {0}: {1}", lineNo, ex.Message), ex);
                    throw;
                }
            }
        }

        private static int ParseInt(string s)
        {
            return int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        private static double ParseDouble(string s)
        {
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>The quantity of a variable id; an id that is no registered variable is taken as a quantity code.</summary>
        private Quantity QuantityOf(int id)
        {
            Variable v;
            int code = variables.TryGetValue((uint)id, out v) ? v.Quantity : id;
            Quantity q;
            return quantities.TryGetValue(code, out q) ? q : null;
        }

        private Unit UnitOf(int id, bool input)
        {
            Quantity q = QuantityOf(id);
            if (q == null || q.Units.Count == 0)
            {
                return null;
            }
            int index = input ? inputSystem : outputSystem;
            if (index < systemNames.Count)
            {
                string name;
                if (systems[systemNames[index]].TryGetValue(q.Code, out name))
                {
                    foreach (Unit u in q.Units)
                    {
                        if (string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase)) return u;
                    }
                }
            }
            return q.Units[0];
        }

        // unitIndex: 0 = the input unit system, otherwise the output one (the parts pass 1).
        /// <summary>Converts a value from field (internal) units to the user's unit of the variable.</summary>
        public double FieldToUser(int unitId, double value, int unitIndex)
        {
            Unit u = UnitOf(unitId, unitIndex == 0);
            if (u == null || RslvConstants.IsNA(value)) return value;
            return value * u.Factor + u.Offset;
        }

        /// <summary>Converts a value from the user's unit of the variable to field (internal) units.</summary>
        public double UserToField(int unitId, double value, int unitIndex)
        {
            Unit u = UnitOf(unitId, unitIndex == 0);
            if (u == null || RslvConstants.IsNA(value)) return value;
            return (value - u.Offset) / u.Factor;
        }

        /// <summary>As UserToField, with the result in <paramref name="result"/>; returns 0, or 1 for an unknown id.</summary>
        public int UserToField(int unitId, double value, ref double result, int unitIndex)
        {
            result = UserToField(unitId, value, unitIndex);
            return QuantityOf(unitId) == null ? 1 : 0;
        }

        /// <summary>The name of the variable's unit in the input (true) or output unit system.</summary>
        public string GetUnit(int unitId, bool input, int unitIndex)
        {
            Unit u = UnitOf(unitId, input);
            return u == null ? string.Empty : u.Name;
        }

        /// <summary>Fills <paramref name="info"/> with the variable's unit; returns 0, or 1 for an unknown id.</summary>
        public int GetUnitInformation(uint varId, PxUnitInfo info, int unitMode)
        {
            Unit u = UnitOf((int)varId, unitMode == 0);
            info.UnitName = u == null ? string.Empty : u.Name;
            return u == null ? 1 : 0;
        }

        public void Dispose()
        {
            if (m_pNewUnits != null)
            {
                Marshal.FreeHGlobal((IntPtr)m_pNewUnits);
                m_pNewUnits = null;
            }
            GC.SuppressFinalize(this);
        }

        ~PxUnits()
        {
            if (m_pNewUnits != null)
            {
                Marshal.FreeHGlobal((IntPtr)m_pNewUnits);
            }
        }
    }
}
