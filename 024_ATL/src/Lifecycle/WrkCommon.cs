/*
 * ModuleUninitializer is a Stack of cleanup handlers and has a single instance, built by the
 * static constructor. Its private constructor attaches SingletonDomainUnload to the domain-unload
 * and process-exit events. AddHandler pushes handlers under a shared lock, and the unload callback
 * runs them under that same lock. The file also declares a serializable exception type with no
 * extra members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Runtime.Serialization;

namespace Lifecycle
{
    class ModuleUninitializer : Stack
    {
        /// <summary>
        /// Shared by AddHandler and SingletonDomainUnload, so pushing a handler and walking the
        /// stack never overlap across threads.
        /// </summary>
        private static object @lock = new object();
        internal static ModuleUninitializer _ModuleUninitializer;
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            // Marks the following try as a constrained execution region, so its finally, which
            // releases the lock, is prepared ahead of time.
            RuntimeHelpers.PrepareConstrainedRegions();
            
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // lockTaken becomes true only once the lock is actually held, so the finally exits
                // the monitor only in that case.
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the handler ahead of time so it can run during unload without further
                // preparation.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            // The constructor is private, so this is the only instance and the only one subscribed
            // to the unload events.
            _ModuleUninitializer = new ModuleUninitializer();
        }
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler;
            // One delegate is attached to both DomainUnload and ProcessExit, so the registered
            // handlers run each time either event is raised.
            handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
        [PrePrepareMethod, SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                IEnumerator enumerator;
                // A Stack enumerates from the most recently pushed item. If handler A is added and
                // then B, B runs before A.
                enumerator = GetEnumerator();
                try
                {
                    // An exception thrown by a handler stops the remaining handlers and propagates
                    // after the enumerator is disposed and the lock is released.
                    while(enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current)(source, arguments);
                        continue;
                    }
                }
                finally
                {
                    IDisposable disposable;
                    // The non-generic IEnumerator need not implement IDisposable, so it is
                    // disposed only when it does.
                    disposable = enumerator as IDisposable;
                    if(disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
    }
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception
    {
        /// <summary>
        /// Binary serialization needs this protected constructor to rebuild the exception.
        /// </summary>
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        public OpenMPWithMultipleAppdomainsException() : base()
        {
        }
    }
}
