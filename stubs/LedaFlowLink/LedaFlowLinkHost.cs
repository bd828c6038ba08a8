// Stands in for the MFC application class and the simulator host's plug-in base classes that LedaFlowLink110's
// CLedaFlowLinkApp, CExtInterface and CExtModel derive from. The host itself is a native simulator that cannot be had.
internal class CWinApp
{
    // MFC's defaults: start-up succeeds, shutdown returns exit code 0.
    public virtual int InitInstance() => 1;
    public virtual int ExitInstance() => 0;
}

internal class CInterfaceStatus { }

internal class CModelInterface { }
