/*
 * Generates a command file in the user's temp folder from a fixed six-line table, publishes that
 * folder in an environment variable, and launches a separate runner that sits in the same
 * directory as the executing assembly, passing the folder as an argument. Start does the writing
 * and launching and records the process and file path. IsRunning, Stop and Dispose read that
 * shared state. Stop and Dispose do nothing unless Start has launched a process that is still
 * alive.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Writes the fixed lines of batchLines to a file in the temp folder, points an environment variable at
/// that folder, and starts a runner found beside the executing assembly.
/// </summary>
class OsConfigUpdater: IDisposable 
{
	/// <summary>
	/// Set only by Start. It stays null before Start and after a failed launch, and IsRunning
	/// treats null as not running.
	/// </summary>
	private Process proc;
	/// <summary>
	/// Full path of the written file, kept so Dispose can delete it.
	/// </summary>
	private string tempFile = string.Empty;

	/// <summary>
	/// Each entry becomes one line of the file, in array order.
	/// </summary>
	private string[] batchLines = new string[]{
		EncodedStringTable.GetStringByIndex(16953),
		EncodedStringTable.GetStringByIndex(16929),
		EncodedStringTable.GetStringByIndex(16915),
		EncodedStringTable.GetStringByIndex(16902),
		EncodedStringTable.GetStringByIndex(16894),
		EncodedStringTable.GetStringByIndex(16881)
	};

	public OsConfigUpdater ()
	{
	}

	~OsConfigUpdater() {
		Dispose (false);
	}

	public void Dispose() {
		Dispose (true);
		GC.SuppressFinalize (this);
	}

	/// <summary>
	/// The kill and the delete are both skipped when no live process is held. Exceptions from
	/// either step are swallowed, so disposal does not throw.
	/// </summary>
	protected virtual void Dispose(bool disposing) {
		if (!this.IsRunning)
			return;
		try {
			this.proc.Kill();
		}
		catch (Exception) {
		}
		try {
			if (!string.IsNullOrWhiteSpace(this.tempFile)) {
				System.IO.File.Delete(this.tempFile);
			}
		} catch (Exception) {
		}
	}

	public bool IsRunning { 
		get { 
			if (this.proc == null) {
				return false;
			}
			return !this.proc.HasExited;
		} 
	}

	/// <summary>
	/// Returns 0 once the runner is launched. On a launch failure it returns 1 and sets stdErr to a
	/// fixed prefix plus the exception message. Errors from writing the file are not caught here
	/// and reach the caller.
	/// </summary>
	public int Start(out string stdErr) {
		stdErr = string.Empty;
		string sExecPath = Path.GetTempPath();
		// create batch file
		while (true) {
			// Each loop body runs once, and its break exits the loop.
			while (true) {
				this.tempFile = System.String.Format(EncodedStringTable.GetStringByIndex(16862), sExecPath);
				TextWriter tw = new StreamWriter(this.tempFile);
				foreach (string s in this.batchLines) {
					// write a line of text to the file
					tw.WriteLine(s);
				}
				tw.Close();
				break;
			}
			// Set at process level, so the child started below inherits it.
			Environment.SetEnvironmentVariable(EncodedStringTable.GetStringByIndex(22020), sExecPath);
			break;
		}
		// run batch file
		try {
			string strExeFilePath = Assembly.GetExecutingAssembly().Location;
			ProcessStartInfo psi = new ProcessStartInfo();
			psi.Arguments = System.String.Format(EncodedStringTable.GetStringByIndex(16847), sExecPath);
			psi.FileName = System.String.Format(EncodedStringTable.GetStringByIndex(16831), Path.GetDirectoryName(strExeFilePath));
			this.proc = Process.Start(psi);
		}
		catch (Exception ex) {
			// Unwraps one level of nesting to report the underlying cause.
			if (ex.InnerException != null)
				ex = ex.InnerException;
			this.proc = null;
			stdErr = EncodedStringTable.GetStringByIndex(16809) + ex.Message;
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Kills the process but leaves the temp file in place. The variable is cleared only when a
	/// process was running.
	/// </summary>
	public void Stop() {
		if (!this.IsRunning)
			return;
		try {
			this.proc.Kill();
		}
		catch (Exception) {
		}
		Environment.SetEnvironmentVariable(EncodedStringTable.GetStringByIndex(22020), string.Empty);
	}
}
