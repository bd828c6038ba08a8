/*
 * Declares managed views of native C++ types and plain data records, plus support classes that a
 * mixed managed and native module uses to report load failures and to run registered handlers when
 * it unloads. Each native view is a sequential struct whose Size attribute sets its byte footprint
 * while naming only one private leading field, so managed code passes these blocks around by
 * pointer, as the CopyFrom and Destroy members show. tString, HHNAMEDITEMINFO and NativeHandle
 * hand copying and destruction to Module1. The ICD classes in Beldevel.Reveal are public field
 * bags with no behavior. ModuleUninitializer is a lock-guarded stack of handlers that it runs when
 * the application domain unloads or the process exits, and ModuleLoadExceptionHandlerException
 * carries a second exception that was raised while the first was being handled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Occupies 24 bytes, of which the named long covers only the first 8. Copying and disposal both
/// pass raw pointers to Module1, so while those calls run the struct must sit at a fixed address,
/// either pinned or in unmanaged memory.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct tString
{
    /// <summary>
    /// This is the only declared field; the other 16 bytes are reachable only through pointer code.
    /// </summary>
    private long m_ms_value;

    [SpecialName]
    public static unsafe void CopyFrom(tString* target, tString* source)
    {
        Module1.__cctor(target, source);
    }

    [SpecialName]
    public static unsafe void Destroy(tString* target)
    {
        Module1.__dstor(target);
    }

}

namespace Beldevel.Reveal
{
    /// <summary>
    /// Mutable record with public fields and no constructor, so a new instance has null strings and
    /// a dLength of 0 until a caller fills it.
    /// </summary>
    public class EqualizerICD
    {
        // Fields
        public string sVendor;
        public string sType;
        public string sSize;
        public string sRating;
        public double dLength;
    }

    /// <summary>
    /// Holds four strings, two ints and three doubles with no validation. Nothing ties dMinVisc to
    /// dMaxVisc, so any ordering between them is left to the code that fills or reads the record.
    /// </summary>
    public class QuabetroICD
    {
        // Fields
        public string sVendor;
        public string sType;
        public string sSize;
        public string sFluids;
        public int iInserts;
        public int iViscRange;
        public double dLength;
        public double dMinVisc;
        public double dMaxVisc;
    }

    /// <summary>
    /// Field bag like the other ICD records. bExternal defaults to false and the numeric fields
    /// default to 0, so a partly filled instance cannot be told apart from one set to zero on
    /// purpose.
    /// </summary>
    public class NozzleICD
    {
        // Fields
        public string sLabel;
        public double dLength;
        public int iNumber;
        public double dDiameter;
        public double dDischarge;
        public double dReCutoff;
        public double dRePower;
        public bool bExternal;
    }

    /// <summary>
    /// iType is a plain int with no enum or range check, so this class enforces none of the values
    /// its consumers recognise.
    /// </summary>
    public class GasliftICD
    {
        // Fields
        public string sLabel;
        public int iType;
        public double dDiameter;
        public double dDischarge;
        public double dDomePressure;
        public double dRValue;
        public bool bExternal;
    }

    /// <summary>
    /// Smallest of the ICD records, holding only a label and a length.
    /// </summary>
    public class DllICD
    {
        // Fields
        public string sLabel;
        public double dLength;
    }

    /// <summary>
    /// Carries dDenExp and dViscExp alongside W, O and G suffixed variants of each. The class does
    /// nothing to keep these values consistent, so readers must know which set applies.
    /// </summary>
    public class GeneralisedICD
    {
        // Fields
        public string sLabel;
        public double dLength;
        public double dArea;
        public double dPower;
        public double dRefDen;
        public double dRefVisc;
        public double dDenExp;
        public double dViscExp;
        public double dRateExp;
        public double dDenExpW;
        public double dDenExpO;
        public double dDenExpG;
        public double dViscExpW;
        public double dViscExpO;
        public double dViscExpG;
        public bool bExternal;
    }
}

/// <summary>
/// Follows the same pattern as tString but spans 40 bytes. Copy and destroy go to Module1 through
/// raw pointers instead of plain assignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct HHNAMEDITEMINFO
{
    private long m_mls_value;

    [SpecialName]
    public static unsafe void CopyFrom(HHNAMEDITEMINFO* target, HHNAMEDITEMINFO* source)
    {
        Module1.__cctor(target, source);
    }

    [SpecialName]
    public static unsafe void Destroy(HHNAMEDITEMINFO* target)
    {
        Module1.__dstor(target);
    }

}

namespace ATL
{
    /// <summary>
    /// Exactly one long wide, so the declared field covers the whole 8-byte block. Copy and destroy
    /// still go through Module1 rather than through plain assignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct NativeHandle
    {
        private long m_mls_value;

        [SpecialName]
        public static unsafe void CopyFrom(NativeHandle* target, NativeHandle* source)
        {
            Module1.__cctor(target, source);
        }

        [SpecialName]
        public static unsafe void Destroy(NativeHandle* target)
        {
            Module1.__dstor(target);
        }

    }
}

namespace b
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Threading;

    /// <summary>
    /// Serializable exception whose three constructors only pass their arguments on to Exception.
    /// The protected constructor rebuilds an instance from serialized data.
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        /// <summary>
        /// Text for a second failure that follows the primary one. Because it is a const, any
        /// assembly that references it copies the value at compile time.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : 
            base(info, context)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : 
            base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Keeps two exceptions: the primary one as InnerException and a later one as NestedException.
    /// Both appear in ToString and both survive serialization.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Backing store for NestedException. It is saved and restored under the key
        /// "NestedException".
        /// </summary>
        private Exception nestedException;
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        /// <summary>
        /// Reads the key that GetObjectData writes. The key string must match in both places,
        /// otherwise SerializationInfo.GetValue throws because the member is missing.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : 
            base(info, context)
        {
            this.NestedException = (Exception) info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : 
            base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        /// <summary>
        /// Calls the base first so the standard exception state is stored, then adds the nested
        /// exception typed as Exception, which means a null value is recorded as well.
        /// </summary>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(Exception));
        }

        public Exception NestedException
        {
            get
            {
                return this.nestedException;
            }
            set
            {
                this.nestedException = value;
            }
        }

        /// <summary>
        /// Builds a two-section report: the type name and message come first, then the primary
        /// exception's text sits between the first pair of markers and the nested exception's text
        /// between the second. A null message, inner exception or nested exception each becomes an
        /// empty string, so a lone primary exception still produces both marker blocks, with the
        /// second one empty.
        /// </summary>
        public override string ToString()
        {
            string secondExceptionText;
            string str2;
            if (this.InnerException != null)
            {
                secondExceptionText = this.InnerException.ToString();
            }
            else
            {
                secondExceptionText = string.Empty;
            }
            if (this.NestedException != null)
            {
                str2 = this.NestedException.ToString();
            }
            else
            {
                str2 = string.Empty;
            }
            // For a message of "load failed" with no nested exception, {0} is the runtime type,
            // {1} is "load failed", {2} holds the inner exception's text and {3} is empty.
            object[] args = new object[] { base.GetType(), (this.Message != null) ? this.Message : string.Empty, (secondExceptionText != null) ? secondExceptionText : string.Empty, (str2 != null) ? str2 : string.Empty };
            return string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", args);
        }
    }

    /// <summary>
    /// Stack of EventHandler delegates shared process-wide through the single instance that the
    /// static constructor creates. Every push and the final run happen under _lock.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// Guards the stack. It is assigned in the static constructor before the singleton is
        /// built, so it exists before any AddHandler call can reach it.
        /// </summary>
        private static object _lock;
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>
        /// Prepares the handler for constrained execution up front, so running it later during
        /// unload does not need fresh JIT work, and then pushes it. The last handler added sits on
        /// top and therefore runs first.
        /// </summary>
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // lockTaken becomes true only once the lock is actually held. The finally therefore
                // exits only a lock this call really entered, even if an asynchronous exception
                // lands between try and Enter.
                Monitor.Enter(_lock, ref lockTaken);
                RuntimeHelpers.PrepareDelegate(handler);
                base.Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_lock);
                }
            }
        }

        /// <summary>
        /// Order matters here: the lock is created first, then the instance whose constructor hooks
        /// the unload events.
        /// </summary>
        [SecurityCritical]
        static ModuleUninitializer()
        {
            _lock = new object();
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }

        /// <summary>
        /// Subscribes one delegate to both DomainUnload and ProcessExit, so whichever of the two
        /// events the runtime raises for this domain triggers the same run of stored handlers.
        /// </summary>
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        /// <summary>
        /// Walks the stack from top to bottom, so handlers run in reverse order of registration: if
        /// A is added and then B, B runs before A. The lock is held for the whole walk. If a
        /// handler throws, the remaining handlers are skipped, but the finally blocks still dispose
        /// the enumerator and release the lock. A handler must not call AddHandler, because Monitor
        /// is reentrant, so the push would succeed and invalidate the enumeration in progress.
        /// </summary>
        [SecurityCritical, PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(_lock, ref lockTaken);
                IEnumerator enumerator = base.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        object current = enumerator.Current;
                        ((EventHandler) current)(source, arguments);
                    }
                }
                finally
                {
                    // The enumerator of a non-generic Stack is not guaranteed to be IDisposable,
                    // so the as-cast disposes it only when it is.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_lock);
                }
            }
        }
    }
}

/// <summary>
/// Size 27 with a single long: the field covers the first 8 bytes and the rest is unnamed storage.
/// UnsafeValueType marks the type so the runtime applies its buffer-overrun checks to it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 27)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock27
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 30)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock30
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock32
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 33)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock33
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 34)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock34
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 35)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock35
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock36A
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 37)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock37
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 39)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock39
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock40
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 47)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock47
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 62)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock62
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 65)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock65
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 66)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock66
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 67)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock67
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 68)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock68
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 85)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock85
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock88
{
    private long m_mls_value;
}

/// <summary>
/// Uses an int instead of a long as its only field, so only the first 4 of the 20 bytes are named.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeBlock20
{
    private int m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeBlock28
{
    private int m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct NativeBlock36B
{
    private int m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 76)]
[NativeCppClass]
internal struct NativeBlock76
{
    private int m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeBlock12
{
    private int m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 84)]
[NativeCppClass]
internal struct NativeBlock84
{
    private int m_mls_value;
}

/// <summary>
/// Opaque 112-byte block. Like the structs around it, it has no members that act on its contents,
/// so managed code can only hold it, point at it or pass it on.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
internal struct CArchive
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CGXStylePtrArray
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CGXStylePtrArrayPtrArray
{
    private long m_mls_value;
}

/// <summary>
/// 56-byte block with a nested 24-byte CAssoc. NativeMapLegacy below has the same layout, but the
/// two remain distinct types, so neither can be passed where the other is expected without a
/// pointer cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct NativeMap
{
    private long m_mls_value;

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct CAssoc
    {
        private long m_mls_value;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct NativeMapLegacy
{
    private long m_mls_value;

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct CAssoc
    {
        private long m_mls_value;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CObArray
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CObject
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CPlex
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CPtrArray
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 152)]
[NativeCppClass]
internal struct CRVActiveBlocks
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 568)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVArcFile
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 976)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVArchive
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 736)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVAverageResultFolder
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct CRVAverageResultLine
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 1320)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVAverageResultSheet
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 736)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVCellResultFolder
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
internal struct CRVCellResultLine
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 1320)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVCellResultSheet
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 13136)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVDocData
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 736)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVExternalResultFolder
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct CRVExternalResultLine
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 1320)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVExternalResultSheet
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 816)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVFluidData
{
    private long m_mls_value;
}

/// <summary>
/// 728 bytes, like the WellFrac and Xflow result folders, while the other result folders here are
/// 736.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 728)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVFractureResultFolder
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct CRVFractureResultLine
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 1320)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVFractureResultSheet
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 12696)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVGlobalData
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 576)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVGraphicsArcFile
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 160)]
[NativeCppClass]
internal struct CRVICDKr
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct CRVICDLayer
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 304)]
[NativeCppClass]
internal struct CRVICDObjects
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
internal struct CRVICDZone
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct CRVICD_GasliftData
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 208)]
[NativeCppClass]
internal struct CRVICD_GeneralisedData
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 144)]
[NativeCppClass]
internal struct CRVICD_NozzleData
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 784)]
[NativeCppClass]
internal struct CRVInstance
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
internal struct CRVMapAxis
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal struct CRVMeshObject
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 200)]
[NativeCppClass]
internal struct CRVPhreeqData
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 664)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVRestartArcFile
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct CRVRunTimeDLLs
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct CRVSPlotStorage
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal struct CRVSclPlotStorage
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct CRVSclPlotStorageList
{
    private long m_mls_value;
}

/// <summary>
/// Same 165672-byte size as CRVSimData1. Because this is a value type of that size, each by-value
/// copy moves the whole block, and passing it by pointer avoids that cost.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 165672)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVSimData
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 165672)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVSimData1
{
    private long m_mls_value;
}

/// <summary>
/// At 1094248 bytes this is the largest block here. A local of this type would need that much stack
/// space, so it is only practical through a pointer to memory held elsewhere.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1094248)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVSimDataModel
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 320)]
[NativeCppClass]
internal struct CRVThermalPVTData
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 736)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVUserResultFolder
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct CRVUserResultLine
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 1320)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVUserResultSheet
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 696)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVVLPArcFile
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
internal struct CRVWellBuilderSeg
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 728)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVWellFracResultFolder
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct CRVWellFracResultLine
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 1320)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVWellFracResultSheet
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 736)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVWellResultFolder
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct CRVWellResultLine
{
    private long m_mls_value;
}

/// <summary>
/// 1344 bytes, unlike the 1320 of every other result-sheet block here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1344)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVWellResultSheet
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 1280)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVWellTrajectoryNode
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVWpfHost
{
    private long m_mls_value;
}

[StructLayout(LayoutKind.Sequential, Size = 728)]
[NativeCppClass]
[UnsafeValueType]
internal struct CRVXflowResultFolder
{
    private long m_mls_value;
}

/// <summary>
/// 136-byte line block, the same size as most of the other result-line structs such as
/// CRVWellResultLine. CRVCellResultLine is the one exception, at 128 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct CRVXflowResultLine
{
    private long m_mls_value;
}
