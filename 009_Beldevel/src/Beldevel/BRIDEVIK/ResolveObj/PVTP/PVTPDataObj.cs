/*
 * Provides the shared base for PVT objects. Each object has a working fluid that is kept through
 * PvtpFluids and shown through InputComposition and InputEOSProperties, plus calculate and clear
 * hooks that subclasses override. Its state is stored as bytes: by reflection over public readable
 * and writable properties of simple types, then an empty-string terminator, the working fluid, and
 * a length-prefixed block that subclasses fill through WriteParts. Clone, CopyDataTo and DeepCopy
 * all copy through that one stream, so a value reaches the copy only if the stream carries it.
 * GetResults reports double properties tagged as outputs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>Role of a value of a PVT object (every spelling the files use).</summary>
    public enum PVTPDataType
    {
        /// <summary>
        /// Several members name the same role with different case or prefix, so code that tests for
        /// a role, such as GetResults, has to list each spelling.
        /// </summary>
        Output, Input, INPUT, OUTPUT, INTERNAL, PVTP_INPUT, PVTP_OUTPUT, AIP_INPUT, AIP_OUTPUT, pvtpdtPropertyItem, pvtpdtDataItem,
        fkt, vkt, PVTDT_COMP, PVTDT_TEST, PVTPReadOnly, CVDStageResults, CVDStages, DBLARRAY, DOUBLE, FlashCompEOSProp,
        FlashComposition, PathToSurfaceData, PhaseEnvelopeInput, PhaseEnvelopeResult, PressureType, SurfacePath, SurfaceResultsData
    }

    /// <summary>
    /// The PVT data object between RslvDataObj and the calculation objects: the working fluid
    /// (composition and EOS properties) loaded from a connected PxFlashCom, the calculate/clear
    /// calls, copies, and the object's state as a stream of its settable values.
    /// </summary>
    public abstract class PVTPDataObj : RslvDataObj
    {
        /// <summary>Text shown for a value that is not available.</summary>
        public static string NullString = string.Empty;

        /// <summary>Whether the editor lets the user change the object.</summary>
        protected bool _editable = true;

        /// <summary>
        /// Kept out of serialization because ShowFluid rebuilds both display objects from the
        /// working fluid, and SetFileStream calls it after reading the fluid back.
        /// </summary>
        [NonSerialized]
        private FlashComposition inputComposition = new FlashComposition();
        [NonSerialized]
        private FlashComponentProperties inputEOSProperties = new FlashComponentProperties();

        [Browsable(false)]
        public FlashComposition InputComposition
        {
            get { return inputComposition; }
            set { inputComposition = value; }
        }

        [Browsable(false)]
        public FlashComponentProperties InputEOSProperties
        {
            get { return inputEOSProperties; }
            set { inputEOSProperties = value; }
        }

        /// <summary>The composition on port 0, or null.</summary>
        public virtual PxFlashCom getConnectedComposition()
        {
            // Only the first incoming connection on port 0 counts. A missing port, no connection,
            // or a source that is not a PxFlashCom all give null.
            if (Ports.Count == 0 || Ports[0].incoming.Count == 0) return null;
            return Ports[0].incoming[0].outObj as PxFlashCom;
        }

        /// <summary>Takes the composition's components into the object's working fluid; 0 = success.</summary>
        public virtual int LoadComposition(PxFlashCom composition)
        {
            // If the composition gives no fluid, or a fluid with no components, the method returns
            // 1 and the current working fluid stays in place.
            PvtpFluid f = PvtpFluids.FromComposition(composition);
            if (f == null || f.Count == 0) return 1;
            WorkingFluid = f;
            ShowFluid(f);
            return 0;
        }

        /// <summary>The fluid the object calculates with (loaded from a composition), or null.</summary>
        internal virtual PvtpFluid WorkingFluid
        {
            // The base does not store the fluid in a field; it attaches it to this object through
            // PvtpFluids. PVTPCalcObj overrides this to keep it in its native fluid block instead.
            get { return PvtpFluids.Of(this); }
            set { PvtpFluids.Attach(this, value); }
        }

        /// <summary>The message of the last failed calculation (empty after a success).</summary>
        [Browsable(false), WrkBrowseable(false)]
        public string ErrorString { get; protected set; } = string.Empty;

        /// <summary>Shows the fluid through InputComposition and InputEOSProperties.</summary>
        protected internal void ShowFluid(PvtpFluid f)
        {
            // A null fluid changes nothing, so the previous display stays.
            if (f == null) return;
            PvtpRecord comp, props;
            // Each call makes new record blocks, so both display objects are replaced rather than
            // updated in place.
            IntPtr cb = PvtpRecord.NewBlock(out comp), pb = PvtpRecord.NewBlock(out props);
            double[] z = f.Normalised(f.Z);
            // mw is the mole-fraction-weighted sum of component weights. For example, z = {0.5,
            // 0.5} and MW = {16, 44} give mw = 8 + 22 = 30.
            double mw = 0;
            for (int i = 0; i < f.Count; i++)
            {
                comp.Set("MoleFraction", i, z[i]);
                mw += z[i] * f.MW[i];
                // The critical temperature is stored with 459.67 subtracted; every other property
                // is copied per component without change.
                props.Set("TCrit", i, f.Tc[i] - 459.67); props.Set("PCrit", i, f.Pc[i]); props.Set("VCrit", i, f.Vc[i]);
                props.Set("Acentric", i, f.Omega[i]); props.Set("MW", i, f.MW[i]); props.Set("SpGrav", i, f.SG[i]);
                props.Set("Vs", i, f.VolShift[i]); props.Set("TBoil", i, f.Tb[i]); props.Set("Parachor", i, f.Parachor[i]);
                props.Set("OmegaA", i, f.OmegaA[i]); props.Set("OmegaB", i, f.OmegaB[i]);
            }
            comp.Set("AverageMolecularWeight", mw);
            InputComposition = new FlashComposition(cb);
            InputEOSProperties = new FlashComponentProperties(pb);
        }

        /// <summary>Calculates with the connected composition.</summary>
        public virtual int DoCalculate()
        {
            // The base has nothing to calculate and reports failure; subclasses override this.
            return 1;
        }

        public virtual void ClearResults()
        {
        }

        [Browsable(false), WrkBrowseable(false)]
        public virtual bool HasResults
        {
            // The base never holds results.
            get { return false; }
        }

        public virtual void CopyContextID(PVTPDataObj rhs)
        {
            // A null rhs leaves ContextId unchanged.
            if (rhs != null) ContextId = rhs.ContextId;
        }

        /// <summary>A new object of the same type holding the same data.</summary>
        public PVTPDataObj Clone()
        {
            // The runtime type needs a public parameterless constructor, or
            // Activator.CreateInstance throws.
            PVTPDataObj copy = (PVTPDataObj)Activator.CreateInstance(GetType());
            copy.unitSystem = unitSystem;
            // _editable is a field, and the stream carries only public properties, so it is copied
            // here directly.
            copy._editable = _editable;
            CopyDataTo(copy);
            return copy;
        }

        /// <summary>Copies this object's data (its settable values and working fluid) into target.</summary>
        public virtual void CopyDataTo(PVTPDataObj target)
        {
            byte[] bytes = new byte[0];
            string err = string.Empty;
            // GetFileStream and SetFileStream carry only streamable settable properties, the
            // working fluid and the WriteParts block, so nothing else reaches target.
            GetFileStream(ref bytes, ref err);
            target.SetFileStream(bytes, ref err);
            // ContextId is set after the stream is applied, so it wins over any ContextId the
            // stream may have set.
            target.ContextId = ContextId;
        }

        /// <summary>
        /// Copies objFrom's data into this object. A PVT object of the same type copies through its
        /// state (its native blocks can't be copied field by field); others as the base does.
        /// </summary>
        public override void DeepCopy(object objFrom)
        {
            PVTPDataObj from = objFrom as PVTPDataObj;
            // The types must match exactly. A subclass instance or a non-PVT object falls back to
            // the base copy.
            if (from == null || from.GetType() != GetType())
            {
                base.DeepCopy(objFrom);
                return;
            }
            from.CopyDataTo(this);
        }

        /// <summary>Makes target's connections those of this object.</summary>
        public virtual void CopyPortsTo(PVTPDataObj target)
        {
            // Only ports that exist on both objects are touched. The connection objects are shared
            // between the two lists, not duplicated.
            for (int i = 0; i < Ports.Count && i < target.Ports.Count; i++)
            {
                // Clearing first makes target's connections replace its old ones instead of adding
                // to them.
                target.Ports[i].incoming.Clear();
                target.Ports[i].incoming.AddRange(Ports[i].incoming);
            }
        }

        /// <summary>The object's results for the run's record: one node holding each output value
        /// ([PVTPDataType] of an output kind) that is set, with its unit id.</summary>
        public override WrkTimestepData GetResults()
        {
            WrkTimestepData data = new WrkTimestepData();
            WrkResolveInterfaceNodeVariables node = new WrkResolveInterfaceNodeVariables { node = GetType().Name };
            foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only non-indexed double properties are considered, so an output of any other
                // type is never reported.
                if (p.PropertyType != typeof(double) || p.GetIndexParameters().Length > 0) continue;
                PVTPDataTypeAttribute kind = (PVTPDataTypeAttribute)Attribute.GetCustomAttribute(p, typeof(PVTPDataTypeAttribute));
                // All four output spellings of PVTPDataType count as outputs.
                if (kind == null || !(kind.DataType == PVTPDataType.Output || kind.DataType == PVTPDataType.OUTPUT ||
                                      kind.DataType == PVTPDataType.AIP_OUTPUT || kind.DataType == PVTPDataType.PVTP_OUTPUT)) continue;
                double v = (double)p.GetValue(this, null);
                // NA values are skipped, so an output that was never calculated is left out.
                if (RslvConstants.IsNA(v)) continue;
                WrkUnitAttribute unit = (WrkUnitAttribute)Attribute.GetCustomAttribute(p, typeof(WrkUnitAttribute));
                // A property without a WrkUnitAttribute gets unit id 0.
                node.vars.Add(new WrkResolveInterfaceVariable { varName = p.Name, rawValue = v, unitID = unit == null ? 0u : (uint)unit.Unit });
            }
            // Returns null, not an empty record, when no output is set.
            if (node.vars.Count == 0) return null;
            data.nodes.Add(node);
            return data;
        }

        /// <summary>Writes the object's parts that are not plain values (test tables, stages, sub-objects).</summary>
        protected virtual void WriteParts(WrkByteStreamer s)
        {
        }

        /// <summary>
        /// Must read exactly what WriteParts wrote, in the same order, or the parts that follow are
        /// misread.
        /// </summary>
        protected virtual void ReadParts(WrkByteStreamer s)
        {
        }

        internal static void WriteList(WrkByteStreamer s, IList<double> l)
        {
            // Writes a 4-byte count, then one 8-byte double per Write call. ReadList mirrors this
            // with one Read for the count and one Read per value.
            s.Write(BitConverter.GetBytes(l.Count));
            foreach (double d in l) s.Write(BitConverter.GetBytes(d));
        }

        internal static List<double> ReadList(WrkByteStreamer s)
        {
            int n = BitConverter.ToInt32(s.Read(), 0);
            var l = new List<double>();
            for (int i = 0; i < n; i++) l.Add(BitConverter.ToDouble(s.Read(), 0));
            return l;
        }

        #region State as a stream of values
        /// <summary>
        /// A property of any other type is left out of the state. List&lt;double&gt; and double[]
        /// are both written as a double list.
        /// </summary>
        static bool Streamable(Type t)
        {
            return t == typeof(double) || t == typeof(int) || t == typeof(bool) || t == typeof(string) || t.IsEnum ||
                   t == typeof(List<double>) || t == typeof(double[]);
        }

        /// <summary>The object's settable values (and its working fluid) as bytes.</summary>
        public override int GetFileStream(ref byte[] byteArray, ref string err)
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0 || !Streamable(p.PropertyType)) continue;
                    object v;
                    // A getter that throws only drops that property; it does not fail the whole
                    // stream.
                    try { v = p.GetValue(this, null); } catch { continue; }
                    // Null strings and lists are not written, so on reading the target keeps its
                    // current value for them.
                    if (v == null) continue;
                    w.Write(p.Name);
                    // Each record is the name, a one-byte tag and the value. Tags are 0 double, 1
                    // int, 2 bool, 3 string, 4 enum as Int32, and 5 double list (an Int32 count,
                    // then the doubles).
                    if (v is double) { w.Write((byte)0); w.Write((double)v); }
                    else if (v is int) { w.Write((byte)1); w.Write((int)v); }
                    else if (v is bool) { w.Write((byte)2); w.Write((bool)v); }
                    else if (v is string) { w.Write((byte)3); w.Write((string)v); }
                    else if (v is Enum) { w.Write((byte)4); w.Write(Convert.ToInt32(v)); }
                    else
                    {
                        // Only List<double> or double[] reach this branch, and both implement
                        // IList<double>.
                        IList<double> list = (IList<double>)v;
                        w.Write((byte)5); w.Write(list.Count);
                        foreach (double d in list) w.Write(d);
                    }
                }
                // An empty name ends the value records. No property name can be empty, so the
                // terminator cannot clash with a real record.
                w.Write(string.Empty);
                PvtpFluids.WriteFluid(WorkingFluid, w);
                using (WrkByteStreamer parts = new WrkByteStreamer())
                {
                    WriteParts(parts);
                    byte[] bytes = new byte[0];
                    parts.ToByteArray(ref bytes);
                    // The length prefix lets the reader know how many bytes belong to the parts
                    // block, including an empty one.
                    w.Write(bytes.Length);
                    w.Write(bytes);
                }
                byteArray = ms.ToArray();
            }
            return 0;
        }

        public override int SetFileStream(byte[] byteArray, ref string err)
        {
            // Null or empty input succeeds and leaves the object unchanged.
            if (byteArray == null || byteArray.Length == 0) return 0;
            try
            {
                using (BinaryReader r = new BinaryReader(new MemoryStream(byteArray)))
                {
                    for (string name = r.ReadString(); name.Length > 0; name = r.ReadString())
                    {
                        byte kind = r.ReadByte();
                        object v;
                        switch (kind)
                        {
                            case 0: v = r.ReadDouble(); break;
                            case 1: v = r.ReadInt32(); break;
                            case 2: v = r.ReadBoolean(); break;
                            case 3: v = r.ReadString(); break;
                            // The enum is read as Int32 and converted once the property type is
                            // known.
                            case 4: v = r.ReadInt32(); break;
                            // Any tag other than 0–4 is read as a double list.
                            default:
                                int n = r.ReadInt32();
                                List<double> l = new List<double>();
                                for (int i = 0; i < n; i++) l.Add(r.ReadDouble());
                                v = l;
                                break;
                        }
                        // The value is read before the property is looked up. A name this type
                        // lacks is therefore consumed and skipped, and the reader stays in step.
                        PropertyInfo p = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                        if (p == null || !p.CanWrite) continue;
                        // An enum tag becomes the property's enum type, and a list becomes an
                        // array when the property is double[].
                        if (kind == 4) v = Enum.ToObject(p.PropertyType, v);
                        else if (kind == 5 && p.PropertyType == typeof(double[])) v = ((List<double>)v).ToArray();
                        // Only exceptions thrown inside a setter, which arrive wrapped in
                        // TargetInvocationException, are caught, so one failing setter does not
                        // stop the rest.
                        try { p.SetValue(this, v, null); } catch (TargetInvocationException) { }
                    }
                    // A stream that ends right after the terminator still loads and leaves the
                    // working fluid alone. The fluid and the parts are each read only if bytes
                    // remain.
                    if (r.BaseStream.Position < r.BaseStream.Length)
                    {
                        WorkingFluid = PvtpFluids.ReadFluid(r);
                        ShowFluid(WorkingFluid);
                    }
                    if (r.BaseStream.Position < r.BaseStream.Length)
                    {
                        // ReadParts is called only when the parts block is not empty.
                        byte[] bytes = r.ReadBytes(r.ReadInt32());
                        if (bytes.Length > 0)
                            using (WrkByteStreamer parts = new WrkByteStreamer(bytes)) ReadParts(parts);
                    }
                }
            }
            catch (EndOfStreamException ex)
            {
                // A truncated stream returns 1 with the reader's message, but values already set
                // before the end stay set.
                err = ex.Message;
                return 1;
            }
            return 0;
        }
        #endregion
    }
}
