// Stands in for the C++/CLI module start-up support that the compiler puts into every mixed assembly (namespace b) and
// that the RDO link library's Module1 names. Mono never runs the module initialiser, so these only need to exist and
// behave plainly: the exceptions carry their messages, the uninitializer runs its handlers when the domain unloads.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace b
{
    internal enum Progress { NotStarted, Started, Finished }

    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct LanguageSupport { private long m_value; }

    internal class ThisModule { }

    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public Exception NestedException { get; }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException) => NestedException = nestedException;
    }

    internal class ModuleUninitializer : Stack
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private ModuleUninitializer()
        {
            EventHandler run = (s, e) => { lock (this) foreach (EventHandler h in this) h(s, e); };
            AppDomain.CurrentDomain.DomainUnload += run;
            AppDomain.CurrentDomain.ProcessExit += run;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (this) Push(handler);
        }
    }
}
