/*
 * Keeps a stack of cleanup handlers and runs them under one lock when the current application
 * domain unloads or the process exits. The static constructor creates the lock before the single
 * instance. The instance's constructor subscribes its own method to both events. AddHandler pushes
 * delegates onto the stack under the same lock.
 */
using System;
using System.Collections;

internal class ModuleUninitializer : Stack {
    private static object syncLock;

    internal static ModuleUninitializer SingletonInstance;

    [System.Security.SecuritySafeCritical]
    internal void AddHandler(EventHandler _handler) {
        var flag = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The ref flag turns true only once the lock is held, so the finally block releases
            // the lock only if it was taken.
            System.Threading.Monitor.Enter(syncLock, ref flag);
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(_handler);
            Push(_handler);
        }
        finally {
            if (flag) System.Threading.Monitor.Exit(syncLock);
        }
    }

    [System.Security.SecurityCritical]
    static ModuleUninitializer() {
        syncLock = new object();
        SingletonInstance = new ModuleUninitializer();
    }

    [System.Security.SecuritySafeCritical]
    private ModuleUninitializer() {
        EventHandler handler = SingletonDomainUnload;
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
    }

    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Security.SecurityCritical]
    private void SingletonDomainUnload(object _sender, EventArgs _evtArgs) {
        var flag = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            System.Threading.Monitor.Enter(syncLock, ref flag);
            // Enumerating a Stack yields the most recently pushed handler first, so handlers run
            // in reverse order of registration; one that throws stops the rest.
            foreach (EventHandler eventHandler in this) {
                eventHandler.Invoke(_sender, _evtArgs);
            }
        }
        finally {
            if (flag) System.Threading.Monitor.Exit(syncLock);
        }
    }
}
