// Stands in for the native entry points of part 007's calculator engine that the managed classes call: unit-set set-up,
// the frees of documents and blocks, opening a well-model file, and the text-model parser of the online well source.
// Managed bodies: blocks live in AllocHGlobal memory; a well-model file whose native format cannot be read here gives
// the default well of Calculators007Engines.GradientEngine.DefaultWell; the help topic ids are the engine's globals (0).
using System;
using System.IO;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>Extends the unit set with the engine's own units; the managed unit set needs nothing more.</summary>
    internal static void auwg(NativeUnits* units) { }
    internal static void InitialiseUnits(NativeUnits* units) { auwg(units); }
    internal static void CreateProsperUnits(NativeUnits* units) { auwg(units); }
    /// <summary>Frees a well-model document.</summary>
    internal static void auug(NativeDocument* doc) { Marshal.FreeHGlobal((IntPtr)doc); }
    /// <summary>Sized free of a calculation block.</summary>
    internal static void aurf(void* block, ulong size) { Marshal.FreeHGlobal((IntPtr)block); }
    /// <summary>Frees an engine buffer.</summary>
    internal static void auvx(NativeBuffer* buffer) { Marshal.FreeHGlobal((IntPtr)buffer); }

    /// <summary>Opens the well-model file into doc: 0 when done, 1 when the file is not there.</summary>
    internal static int OpenProsperDocument(NativeDocument* doc, sbyte* path, int mode, long reserved, int flagA, int flagB)
    {
        string file = new string(path);
        if (doc == null || !File.Exists(file)) return 1;
        *doc = Calculators007Engines.GradientEngine.DefaultWell();
        return 0;
    }

    /// <summary>Allocates a zeroed block of T.</summary>
    internal static T* AllocBlock<T>() where T : unmanaged
    {
        T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
        *p = default(T);
        return p;
    }
}

internal static unsafe class NativeMethods
{
    internal static void ResetUnits(NativeUnits* units) { }
    internal static void DeleteDocument(NativeDocument* doc) { Module1.auug(doc); }
    internal static void Delete(void* p, ulong size) { Marshal.FreeHGlobal((IntPtr)p); }
    internal static void Delete(void* p) { Marshal.FreeHGlobal((IntPtr)p); }
    internal static void PxMathLibraryAddTextBlock(void* units) { }
    internal static NativeWindow* GetWindowObject(NativeWindow* hwnd) { return hwnd; }

    /// <summary>A parser over the model: the document it fills is the model's well.</summary>
    internal static NativeDocument* MkTxtParser(NativeModel* model) { return &model->Well; }

    /// <summary>Reads the text model named in the model's SourceFile into the parser's document: the default well
    /// when the file is there (its native text format is not read here); 1 when it is not.</summary>
    internal static int NodalReadTextFile(NativeWindow* owner, NativeDocument* parser, int flags, long reserved)
    {
        NativeModel* model = (NativeModel*)parser;
        string file = new string(model->SourceFile);
        if (!File.Exists(file)) return 1;
        *parser = Calculators007Engines.GradientEngine.DefaultWell();
        return 0;
    }

    internal static void FreeTxtParser(NativeModel* model, NativeDocument* parser) { }
}

namespace ProsperCalculator
{
    static partial class Module1
    {
        internal static int GradientHelpTopic;
        internal static int CalculatorHelpTopic;
        internal static int WellSourceHelpTopic;
    }
}
