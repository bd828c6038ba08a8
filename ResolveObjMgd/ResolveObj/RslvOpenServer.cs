using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Beldevel.BRIDEVIK.ResolveObj
{
    /// <summary>
    /// Base of every data and result object that answers the open-server tag protocol.
    /// </summary>
    public abstract class RslvOpenServerObj : IDisposable
    {
        protected RslvOpenServerObj()
        {
        }

        /// <summary>Context id handed to the unit system and the open server with each variable id.</summary>
        public int ContextId { get; set; }

        /// <summary>Answers one request: returns 0 when the request is not for this object, &gt;0 when handled.</summary>
        public virtual int DataServer(RslvOpenServerData osData)
        {
            return 0;
        }

        /// <summary>The label that addresses this object in a tag.</summary>
        public virtual string GetDataServerLabel()
        {
            return GetType().Name;
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>A variable id together with the context id of the object that owns it.</summary>
    public class RslvOpenServerVarID
    {
        public int ContextId;
        public uint VarId;

        public RslvOpenServerVarID(int contextId, int varId)
        {
            ContextId = contextId;
            VarId = (uint)varId;
        }

        public RslvOpenServerVarID(int contextId, uint varId)
        {
            ContextId = contextId;
            VarId = varId;
        }
    }

    /// <summary>
    /// One open-server request. A tag addresses a variable through the labels of the objects that hold
    /// it, separated by dots; a label or variable may carry bracket arguments:
    /// <c>Blend.Results[2].Pressure</c>, <c>PathToSurface.AddEquipment["SEP","Sep1",1,2]</c>.
    /// The objects' DataServer overrides test their label with <see cref="IsName"/> and offer every
    /// variable with <see cref="ds(string, ref double, RslvOpenServerVarID)"/>; the variable whose name
    /// is the last part of the tag is read into <see cref="Result"/> (Read) or set from
    /// <see cref="Value"/> (Write). A path request (RFT_CNOS_CODE) instead looks for
    /// <see cref="RequestedVarId"/> and collects the labels on the way back (<see cref="Path"/>).
    /// The host asks the object it addresses, so a top-level object that tests no label answers a bare
    /// variable name.
    /// </summary>
    public class RslvOpenServerData
    {
        /// <summary>One part of a tag: its name and the arguments inside its brackets.</summary>
        public class subStringData
        {
            public string name;
            public List<string> indices = new List<string>();
        }

        private readonly List<subStringData> parts = new List<subStringData>();
        private readonly List<string> strings = new List<string>();

        public RslvFuncType FunctionType;
        /// <summary>Value to write (Write), as text.</summary>
        public string Value;
        /// <summary>Value read (Read), as text; arrays as a comma list.</summary>
        public string Result;
        /// <summary>True once a variable answered the request.</summary>
        public bool Found;
        /// <summary>Variable id looked for by a path request.</summary>
        public RslvOpenServerVarID RequestedVarId;
        /// <summary>When set, values are read and written in the user's units of this unit system.</summary>
        public PxUnits Units;

        public RslvOpenServerData(string tag, RslvFuncType functionType)
        {
            Tag = tag ?? string.Empty;
            FunctionType = functionType;
            foreach (string part in SplitOutside(Tag, '.'))
            {
                parts.Add(ParsePart(part));
            }
        }

        public RslvOpenServerData(string tag, RslvFuncType functionType, string value)
            : this(tag, functionType)
        {
            Value = value;
        }

        /// <summary>A path request: which tag addresses this variable id?</summary>
        public RslvOpenServerData(RslvOpenServerVarID requested)
            : this(string.Empty, RslvFuncType.RFT_CNOS_CODE)
        {
            RequestedVarId = requested;
        }

        public string Tag { get; private set; }

        /// <summary>Strings the objects appended, in the order they did.</summary>
        public List<string> Strings { get { return strings; } }

        /// <summary>The tag built by a path request: the appended labels, outermost first.</summary>
        public string Path
        {
            get
            {
                List<string> copy = new List<string>(strings);
                copy.Reverse();
                return string.Join(".", copy.ToArray());
            }
        }

        private bool IsPathRequest
        {
            get { return FunctionType == RslvFuncType.RFT_CNOS_CODE; }
        }

        /// <summary>
        /// Whether the tag names <paramref name="label"/> (case ignored). exact = true looks among the
        /// object labels (every part but the last); exact = false also takes the last part, where the
        /// commands stand. Returns the matching part (with its arguments), or null.
        /// A path request walks every object, so it matches every label but no command.
        /// </summary>
        public subStringData IsName(string label, bool exact)
        {
            if (IsPathRequest)
            {
                return exact ? new subStringData { name = label } : null;
            }
            int last = exact ? parts.Count - 1 : parts.Count;
            for (int i = 0; i < last; i++)
            {
                if (string.Equals(parts[i].name, label, StringComparison.OrdinalIgnoreCase))
                {
                    return parts[i];
                }
            }
            return null;
        }

        public void AppendString(string s)
        {
            strings.Add(s);
        }

        private subStringData Variable
        {
            get { return parts.Count == 0 ? null : parts[parts.Count - 1]; }
        }

        private bool Addresses(string name)
        {
            subStringData v = Variable;
            return v != null && string.Equals(v.name, name, StringComparison.OrdinalIgnoreCase);
        }

        private bool IsRequested(RslvOpenServerVarID id)
        {
            return RequestedVarId != null && id != null && id.VarId == RequestedVarId.VarId &&
                   (RequestedVarId.ContextId == 0 || RequestedVarId.ContextId == id.ContextId);
        }

        /// <summary>
        /// What a ds call answers when it does not serve the variable itself: a path request's answer, or 0 when the
        /// tag names another variable. Null when the tag addresses this variable.
        /// </summary>
        private int? NotServed(string name, RslvOpenServerVarID id)
        {
            if (IsPathRequest)
            {
                return AnswerPath(name, id);
            }
            return Addresses(name) ? (int?)null : 0;
        }

        private int AnswerPath(string name, RslvOpenServerVarID id)
        {
            if (!IsRequested(id))
            {
                return 0;
            }
            Found = true;
            AppendString(name);
            return 1;
        }

        private double ToUser(double v, RslvOpenServerVarID id)
        {
            return Units == null || id == null ? v : Units.FieldToUser((int)id.VarId, v, 1);
        }

        private double ToField(double v, RslvOpenServerVarID id)
        {
            return Units == null || id == null ? v : Units.UserToField((int)id.VarId, v, 1);
        }

        private static string Format(double v)
        {
            return v.ToString("R", CultureInfo.InvariantCulture);
        }

        private static double ParseDouble(string s)
        {
            return double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>Offers a double variable: 0 = not addressed, 1 = read or written.</summary>
        public int ds(string name, ref double v, RslvOpenServerVarID id)
        {
            int? notServed = NotServed(name, id);
            if (notServed != null)
            {
                return notServed.Value;
            }
            Found = true;
            if (FunctionType == RslvFuncType.Write)
            {
                v = ToField(ParseDouble(Value), id);
            }
            else
            {
                Result = Format(ToUser(v, id));
            }
            return 1;
        }

        /// <summary>Offers an int variable.</summary>
        public int ds(string name, ref int v, RslvOpenServerVarID id)
        {
            int? notServed = NotServed(name, id);
            if (notServed != null)
            {
                return notServed.Value;
            }
            Found = true;
            if (FunctionType == RslvFuncType.Write)
            {
                v = (int)Math.Round(ParseDouble(Value));
            }
            else
            {
                Result = v.ToString(CultureInfo.InvariantCulture);
            }
            return 1;
        }

        /// <summary>Offers a string variable.</summary>
        public int ds(string name, ref string v, RslvOpenServerVarID id)
        {
            int? notServed = NotServed(name, id);
            if (notServed != null)
            {
                return notServed.Value;
            }
            Found = true;
            if (FunctionType == RslvFuncType.Write)
            {
                v = Value;
            }
            else
            {
                Result = v;
            }
            return 1;
        }

        /// <summary>Offers an array: Name[i] addresses one element, Name alone the whole array (comma list).</summary>
        public int ds(string name, ref double[] v, RslvOpenServerVarID id)
        {
            int? notServed = NotServed(name, id);
            if (notServed != null)
            {
                return notServed.Value;
            }
            List<double> list = v == null ? new List<double>() : new List<double>(v);
            int ret = ServeList(list, id);
            if (FunctionType == RslvFuncType.Write && ret == 1)
            {
                v = list.ToArray();
            }
            return ret;
        }

        /// <summary>Offers a list, as the array overload.</summary>
        public int ds(string name, ref List<double> v, RslvOpenServerVarID id)
        {
            int? notServed = NotServed(name, id);
            if (notServed != null)
            {
                return notServed.Value;
            }
            if (v == null)
            {
                v = new List<double>();
            }
            return ServeList(v, id);
        }

        private int ServeList(List<double> list, RslvOpenServerVarID id)
        {
            subStringData part = Variable;
            Found = true;
            if (part.indices.Count > 0)
            {
                int index = int.Parse(part.indices[0].Trim(), CultureInfo.InvariantCulture);
                if (index < 0 || index >= list.Count)
                {
                    Found = false;
                    return -1;
                }
                if (FunctionType == RslvFuncType.Write)
                {
                    list[index] = ToField(ParseDouble(Value), id);
                }
                else
                {
                    Result = Format(ToUser(list[index], id));
                }
                return 1;
            }
            if (FunctionType == RslvFuncType.Write)
            {
                list.Clear();
                foreach (string s in SplitOutside(Value ?? string.Empty, ','))
                {
                    if (s.Trim().Length > 0)
                    {
                        list.Add(ToField(ParseDouble(s), id));
                    }
                }
            }
            else
            {
                List<string> texts = new List<string>();
                foreach (double d in list)
                {
                    texts.Add(Format(ToUser(d, id)));
                }
                Result = string.Join(",", texts.ToArray());
            }
            return 1;
        }

        // The older headers' names of ds.
        public int DataServer(string name, ref double v, RslvOpenServerVarID id) { return ds(name, ref v, id); }
        public int DataServer(string name, ref int v, RslvOpenServerVarID id) { return ds(name, ref v, id); }
        public int DataServer(string name, ref double[] v, RslvOpenServerVarID id) { return ds(name, ref v, id); }
        public int DataServer(string name, ref string v, RslvOpenServerVarID id) { return ds(name, ref v, id); }
        public int AddData(string name, ref double v, RslvOpenServerVarID id) { return ds(name, ref v, id); }
        public int AddData(string name, ref double[] v, RslvOpenServerVarID id) { return ds(name, ref v, id); }

        /// <summary>Reads a value by tag from an object.</summary>
        public static string Get(RslvOpenServerObj obj, string tag)
        {
            RslvOpenServerData data = new RslvOpenServerData(tag, RslvFuncType.Read);
            obj.DataServer(data);
            return data.Found ? data.Result : null;
        }

        /// <summary>Writes a value by tag into an object; true when a variable took it.</summary>
        public static bool Set(RslvOpenServerObj obj, string tag, string value)
        {
            RslvOpenServerData data = new RslvOpenServerData(tag, RslvFuncType.Write, value);
            obj.DataServer(data);
            return data.Found;
        }

        private static subStringData ParsePart(string part)
        {
            subStringData data = new subStringData();
            part = part.Trim();
            int open = part.IndexOfAny(new[] { '[', '(' });
            if (open < 0)
            {
                data.name = part;
                return data;
            }
            data.name = part.Substring(0, open).Trim();
            int close = part.LastIndexOfAny(new[] { ']', ')' });
            string inner = close > open ? part.Substring(open + 1, close - open - 1) : part.Substring(open + 1);
            foreach (string arg in SplitOutside(inner, ','))
            {
                data.indices.Add(arg.Trim());
            }
            return data;
        }

        /// <summary>Splits on a separator that stands outside brackets and quotes.</summary>
        private static List<string> SplitOutside(string text, char separator)
        {
            List<string> result = new List<string>();
            StringBuilder current = new StringBuilder();
            int depth = 0;
            char quote = '\0';
            foreach (char c in text)
            {
                if (quote != '\0')
                {
                    if (c == quote) quote = '\0';
                }
                else if (c == '"' || c == '\'') quote = c;
                else if (c == '[' || c == '(') depth++;
                else if (c == ']' || c == ')') depth--;
                else if (c == separator && depth == 0)
                {
                    result.Add(current.ToString());
                    current.Length = 0;
                    continue;
                }
                current.Append(c);
            }
            if (current.Length > 0 || result.Count > 0)
            {
                result.Add(current.ToString());
            }
            return result;
        }
    }

    /// <summary>
    /// A list of open-server objects addressed as <c>label[i]</c>; a path request answers with the
    /// index of the item that held the variable.
    /// </summary>
    public class RslvOpenServerList<T> : List<T>
    {
        public int DataServer(RslvOpenServerData osData, string label)
        {
            RslvOpenServerData.subStringData sub = osData.IsName(label, true);
            if (sub == null)
            {
                return 0;
            }
            if (osData.FunctionType == RslvFuncType.RFT_CNOS_CODE)
            {
                for (int i = 0; i < Count; i++)
                {
                    RslvOpenServerObj item = this[i] as RslvOpenServerObj;
                    if (item != null && item.DataServer(osData) > 0)
                    {
                        osData.AppendString(label + "[" + i.ToString(CultureInfo.InvariantCulture) + "]");
                        return 1;
                    }
                }
                return 0;
            }
            int index;
            if (sub.indices.Count == 0 || !int.TryParse(sub.indices[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out index) ||
                index < 0 || index >= Count)
            {
                return -1;
            }
            RslvOpenServerObj obj = this[index] as RslvOpenServerObj;
            return obj == null ? 0 : obj.DataServer(osData);
        }
    }
}
