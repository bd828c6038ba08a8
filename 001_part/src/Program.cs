using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.CaseManager;
using System;
using System.Diagnostics;
using System.IO;
using static Beldevel.BRIDEVIK.ResolveObj.CaseManager.CaseManager;

class CaseRunner
{
    private static Beldevel.BRIDEVIK.PxCluster.ClusterLogger _logger = null;

    static void Main(string[] args)
    {
        CaseManager cm = null;

        try
        {
            // The variable name is used exactly as written, and its value is the current process
            // id in decimal.
            Environment.SetEnvironmentVariable("PX_INTERACTIVE_LICENSE_SESSION and PX_ALLOW_PRS_OPTION", string.Format("{0}", Process.GetCurrentProcess().Id));
            // Reading the input argument
            string casMngInputFilePath = args[0];
            string dbFilePath = args[1];
            string caseName = args[2];
            string caseOutputPath = args[3];
            string logLevelArg = args[4];
            int logLevel = 0;
            // A level that doesn't parse leaves 0, so the logger gets false unless the level is a
            // positive integer.
            int.TryParse(logLevelArg, out logLevel);

            _logger = new Beldevel.BRIDEVIK.PxCluster.ClusterLogger(caseName,logLevel>0);
            _logger.LogMsg(string.Format("CaseManager input file:  {0}, dbPath: {1}, case name: {2}", casMngInputFilePath, dbFilePath, caseName));
            // Create the PxUnits object.  This is required so that when we initialize the CaseManager
            // which contains the data for the Case manager dispatcher file (CMG), the objects will
            // have the necessary information for units.  This object may come from your primary 
            // application (Mathematica, excel etc.).
            PxUnits pxUnits = new PxUnits(string.Empty, null);

            // Create the case managers
            cm = new CaseManager();

            cm.SetAsInteractive(pxUnits);
            try
            {
                // Read the case manager file. which has the case managers in it.
                // These are multi threaded classes, so the SetAsInteractive() function
                // must be called before the ReadFile () is called.
                cm.ReadFile(casMngInputFilePath);
                // Child-variable units are set up only after the file is read, so the children
                // read from it are the ones that get units.
                cm.SetupUnitsForChildVariables();
                //then read database
                pxUnits.ReadDatabaseFile(dbFilePath);
            }
            catch (Exception ex)
            {
                // A read failure is only logged, and the run still goes on to RunCase and
                // WriteFile.
                _logger.LogMsg(string.Format("File read of cmg file failed with {0}.", ex.Message));
            }
            cm.vwfLogging = new Beldevel.BRIDEVIK.VisualWorkflow.LogDelegate(LogMessage);
            // Run the case manager. 
            if (CaseManager.RunCase(cm, caseName) != 0)
            {
                // A nonzero RunCase result is logged with that case's last error, and the run
                // still goes on to trim and write the file.
                _logger.LogMsg(string.Format("CaseManager.RunCase() failed with message: {0}", cm.Cases[caseName].LastRunError));
            }

            // Clear all cases from the CM, but the one of interest
            cm.Cases.ClearAllExcept(caseName);

            // Write into the CMG file all of the results of the case managers.
            var outFile = string.Format("{0}_input{1}",casMngInputFilePath,caseOutputPath);
            // The output name is the input path, then "_input", then the fourth argument, so
            // "a.cmg" with "_1.cmg" gives "a.cmg_input_1.cmg".
            cm.WriteFile(outFile);
            _logger.LogMsg("Task completed!");
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(string.Format("CaseRunner failed with {0}", ex));
            if (null != _logger) _logger.LogMsg(string.Format("CaseRunner failed with {0}.", ex.Message));
            Environment.ExitCode = 1;
        }
        finally
        {
            // Both are disposed even after a failure; the catch above reports failures and sets
            // a nonzero exit code.
            if (null != cm) cm.Dispose();
            if (null != _logger) _logger.Dispose();
        }
    }

    public static int LogMessage(string msg)
    {
        _logger.LogMsg(msg);
        return 0;
    }
}
