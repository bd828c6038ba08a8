// Stands in for the communications library's generic open-server link: the abstract base that each
// link to an application (RslvInternalOS for the built-in solver) overrides, and the application ids.
using System.Collections.Generic;

namespace Beldevel.Communications
{
    /// <summary>Identifies the application at the other end of a link.</summary>
    public class PXCommsApplication
    {
        public static readonly PXCommsApplication Resolve = new PXCommsApplication("Resolve");
        public static readonly PXCommsApplication PXCOMMS_PIPESIM = new PXCommsApplication("PIPESIM");
        public static readonly PXCommsApplication PXCOMMS_UNKNOWN = new PXCommsApplication("Unknown");

        private readonly string m_name;

        protected PXCommsApplication(string name)
        {
            m_name = name;
        }

        public override string ToString()
        {
            return m_name;
        }
    }

    /// <summary>A link to an application's open server: start or attach, command, query and shut down.</summary>
    public abstract class PXGenericOS
    {
        public abstract string AppName { get; }
        public abstract PXCommsApplication Application { get; set; }
        public abstract void Start(PXCommsApplication app);
        public abstract void Connect(PXCommsApplication app, int pid);
        public abstract void SaveModel(string SaveAs);
        public abstract void Shutdown();
        public abstract string LastCmdError();
        public abstract bool IsBusy();
        public abstract bool IsReady();
        public abstract int DoAbort();
        public abstract int GetLastError();
        public abstract string GetLastErrorMessage();
        public abstract string GetErrorDescription(int code);
        public abstract int GetAppProcessID();
        public abstract int GetOSProcessID();
        public abstract string GetAppBuildNo();
        public abstract string GetOSBuildNo();
        public abstract void SetUseRawValues(int useRawValues);
        public abstract int GetEquipXml(string xmlFile);
        public abstract int GetEquipXmlEx(string xmlFile, bool flag, List<string> list);
        public abstract int GetHistoryXml(string xmlFile);
        public abstract int GetHistoricalDataTableXml(string xmlFile);
        public abstract int RunHistoryXml(string xmlFile, string[] inputVars, double[] inputValues, string[] outputVars, string[] simVars, int[][] status, double[][] simData, ref string err);
        public abstract int SetHistoryControlVars(string[] inputVars, double[] inputValues, ref string err);
        public abstract void HandleTagXml(string xmlFile, string tag, string node, bool get);
    }
}
