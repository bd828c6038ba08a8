// Stand-in for the native fluid store of the compositional PVT engine (parts 008/009): the native
// blocks hold an id, the id names a managed fluid or result record kept here; loading a composition
// copies the PxFlashCom's components into the object's working fluid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Beldevel.BRIDEVIK.ResolveObj;

public static unsafe class PvtpFluids
{
    static readonly Dictionary<int, object> records = new Dictionary<int, object>();
    static int nextId = 1;
    static readonly ConditionalWeakTable<object, PvtpFluid> owned = new ConditionalWeakTable<object, PvtpFluid>();

    /// <summary>Allocates a zeroed native block of size bytes holding a new record id.</summary>
    public static void* Alloc(ulong size, object record)
    {
        int n = (int)Math.Max(size, 8UL);
        byte* p = (byte*)Marshal.AllocHGlobal(n);
        for (int i = 0; i < n; i++) p[i] = 0;
        lock (records)
        {
            int id = nextId++;
            *(int*)p = id;
            records[id] = record;
        }
        return p;
    }

    public static void Free(void* p)
    {
        if (p == null) return;
        lock (records) records.Remove(*(int*)p);
        Marshal.FreeHGlobal((IntPtr)p);
    }

    /// <summary>The record a block names (or null).</summary>
    public static object Get(void* p)
    {
        if (p == null) return null;
        object o;
        lock (records) records.TryGetValue(*(int*)p, out o);
        return o;
    }

    public static T Get<T>(void* p) where T : class, new()
    {
        if (p == null) return null;
        lock (records)
        {
            object o;
            int id = *(int*)p;
            if (!records.TryGetValue(id, out o) || !(o is T)) { o = new T(); records[id] = o; }
            return (T)o;
        }
    }

    public static void Set(void* p, object record)
    {
        if (p == null) return;
        lock (records) records[*(int*)p] = record;
    }

    /// <summary>The working fluid of an object (null until a composition is loaded).</summary>
    public static PvtpFluid Of(object owner)
    {
        PvtpFluid f;
        return owner != null && owned.TryGetValue(owner, out f) ? f : null;
    }

    public static void Attach(object owner, PvtpFluid fluid)
    {
        owned.Remove(owner);
        if (fluid != null) owned.Add(owner, fluid);
    }

    /// <summary>A fluid from a composition's components (PxFlashCom units: degR, psia).</summary>
    public static PvtpFluid FromComposition(PxFlashCom c)
    {
        if (c == null) return null;
        int n = c.NumComponents;
        var f = new PvtpFluid();
        f.Resize(n);
        f.Model = c.EOS.ToString().ToUpperInvariant().Contains("SRK") ? 1 : 0;
        for (int i = 0; i < n; i++)
        {
            f.Names[i] = c.get_CompName(i);
            f.Z[i] = c.get_Composition(i);
            f.Tc[i] = c.get_TCrit(i) + 459.67; f.Pc[i] = c.get_PCrit(i); f.Vc[i] = c.get_VCrit(i);   // PxFlashCom holds degF
            f.Omega[i] = c.get_Acentric(i); f.MW[i] = c.get_MW(i); f.SG[i] = c.get_SpGrav(i);
            f.Tb[i] = c.get_TBoil(i); f.Parachor[i] = c.get_Parachor(i); f.VolShift[i] = c.get_VolShift(i);
            f.OmegaA[i] = c.get_OmegaA(i); f.OmegaB[i] = c.get_OmegaB(i);
        }
        return f;
    }

    /// <summary>Loads the composition into the owner's working fluid; null when there is none to load.</summary>
    public static PvtpFluid Load(object owner, PxFlashCom c)
    {
        PvtpFluid f = FromComposition(c);
        if (f == null || f.Count == 0) return null;
        Attach(owner, f);
        return f;
    }

    public static void Write(object owner, BinaryWriter w) { WriteFluid(Of(owner), w); }

    public static void WriteFluid(PvtpFluid f, BinaryWriter w)
    {
        w.Write(f == null ? -1 : f.Count);
        if (f == null) return;
        w.Write(f.Model);
        for (int i = 0; i < f.Count; i++)
        {
            w.Write(f.Names[i] ?? string.Empty);
            foreach (double[] a in new[] { f.Z, f.Tc, f.Pc, f.Vc, f.Omega, f.MW, f.SG, f.Tb, f.Parachor, f.VolShift, f.OmegaA, f.OmegaB })
                w.Write(a[i]);
        }
    }

    public static void Read(object owner, BinaryReader r)
    {
        if (r.BaseStream.Position >= r.BaseStream.Length) return;
        Attach(owner, ReadFluid(r));
    }

    public static PvtpFluid ReadFluid(BinaryReader r)
    {
        int n = r.ReadInt32();
        if (n < 0) return null;
        var f = new PvtpFluid();
        f.Resize(n);
        f.Model = r.ReadInt32();
        for (int i = 0; i < n; i++)
        {
            f.Names[i] = r.ReadString();
            foreach (double[] a in new[] { f.Z, f.Tc, f.Pc, f.Vc, f.Omega, f.MW, f.SG, f.Tb, f.Parachor, f.VolShift, f.OmegaA, f.OmegaB })
                a[i] = r.ReadDouble();
        }
        return f;
    }
}

/// <summary>
/// A native result or data block as the stand-in engine fills it: named scalars, named arrays
/// (per phase, per component or per stage) and child blocks (per separator, chiller, joint).
/// </summary>
public sealed unsafe class PvtpRecord
{
    readonly System.Collections.Generic.Dictionary<string, double> scalars = new System.Collections.Generic.Dictionary<string, double>();
    readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<double>> arrays = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<double>>();
    readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.IntPtr>> children = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.IntPtr>>();
    public readonly System.Collections.Generic.Dictionary<string, string> Text = new System.Collections.Generic.Dictionary<string, string>();

    public double Get(string key)
    {
        double v;
        return scalars.TryGetValue(key, out v) ? v : PvtpEngine.NA;
    }

    public void Set(string key, double v) { scalars[key] = v; }

    public double Get(string key, int i)
    {
        System.Collections.Generic.List<double> a;
        return arrays.TryGetValue(key, out a) && i >= 0 && i < a.Count ? a[i] : PvtpEngine.NA;
    }

    public void Set(string key, int i, double v)
    {
        if (i < 0) return;
        System.Collections.Generic.List<double> a;
        if (!arrays.TryGetValue(key, out a)) arrays[key] = a = new System.Collections.Generic.List<double>();
        while (a.Count <= i) a.Add(PvtpEngine.NA);
        a[i] = v;
    }

    public void SetArray(string key, System.Collections.Generic.IEnumerable<double> values)
    {
        arrays[key] = new System.Collections.Generic.List<double>(values);
    }

    public int Count(string key)
    {
        System.Collections.Generic.List<double> a;
        return arrays.TryGetValue(key, out a) ? a.Count : 0;
    }

    /// <summary>The native block of child i of a kind, made on first use.</summary>
    public System.IntPtr Child(string kind, int i)
    {
        System.Collections.Generic.List<System.IntPtr> l;
        if (!children.TryGetValue(kind, out l)) children[kind] = l = new System.Collections.Generic.List<System.IntPtr>();
        while (l.Count <= i) l.Add((System.IntPtr)PvtpFluids.Alloc(64, new PvtpRecord()));
        return l[i];
    }

    public PvtpRecord ChildRecord(string kind, int i) { return (PvtpRecord)PvtpFluids.Get((void*)Child(kind, i)); }

    public int ChildCount(string kind)
    {
        System.Collections.Generic.List<System.IntPtr> l;
        return children.TryGetValue(kind, out l) ? l.Count : 0;
    }

    public void Clear()
    {
        scalars.Clear(); arrays.Clear(); Text.Clear();
        foreach (var l in children.Values) foreach (System.IntPtr p in l) PvtpFluids.Free((void*)p);
        children.Clear();
    }

    /// <summary>The record as bytes: its scalars, arrays and child records.</summary>
    public byte[] ToBytes()
    {
        using (var ms = new System.IO.MemoryStream())
        using (var w = new System.IO.BinaryWriter(ms))
        {
            w.Write(scalars.Count);
            foreach (var kv in scalars) { w.Write(kv.Key); w.Write(kv.Value); }
            w.Write(arrays.Count);
            foreach (var kv in arrays) { w.Write(kv.Key); w.Write(kv.Value.Count); foreach (double d in kv.Value) w.Write(d); }
            w.Write(children.Count);
            foreach (var kv in children)
            {
                w.Write(kv.Key); w.Write(kv.Value.Count);
                foreach (System.IntPtr c in kv.Value) { byte[] b = ((PvtpRecord)PvtpFluids.Get((void*)c)).ToBytes(); w.Write(b.Length); w.Write(b); }
            }
            return ms.ToArray();
        }
    }

    /// <summary>A new block holding the record the bytes describe.</summary>
    public static System.IntPtr FromBytes(byte[] bytes, out PvtpRecord record)
    {
        System.IntPtr block = NewBlock(out record);
        using (var r = new System.IO.BinaryReader(new System.IO.MemoryStream(bytes)))
        {
            int n = r.ReadInt32();
            for (int i = 0; i < n; i++) record.scalars[r.ReadString()] = r.ReadDouble();
            n = r.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                string key = r.ReadString();
                int m = r.ReadInt32();
                var l = new System.Collections.Generic.List<double>();
                for (int j = 0; j < m; j++) l.Add(r.ReadDouble());
                record.arrays[key] = l;
            }
            n = r.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                string kind = r.ReadString();
                int m = r.ReadInt32();
                var l = new System.Collections.Generic.List<System.IntPtr>();
                for (int j = 0; j < m; j++) { PvtpRecord child; l.Add(FromBytes(r.ReadBytes(r.ReadInt32()), out child)); }
                record.children[kind] = l;
            }
        }
        return block;
    }

    /// <summary>A new block holding a new record.</summary>
    public static System.IntPtr NewBlock(out PvtpRecord record)
    {
        record = new PvtpRecord();
        return (System.IntPtr)PvtpFluids.Alloc(64, record);
    }
}
