using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Beldevel.BRIDEVIK.PxCluster;
using Beldevel.BRIDEVIK.ServiceTools;

internal static class SingleInstanceStarter
{
	const int SW_MAXIMIZE = 3;
	const int SW_NORMAL = 1;
	const int SW_RESTORE = 9;
	const int SW_SHOWNOACTIVATE = 4;
	const int SW_HIDE = 0;
	const int SW_SHOWMINIMIZED = 2;
	const int SW_SHOWDEFAULT = 10;
	
	[DllImport("user32.dll")] 
	static extern bool SetForegroundWindow(IntPtr hWnd);

	[DllImport("user32.dll")]
	static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

	[DllImport("user32.dll")]
	static extern bool IsIconic(IntPtr hWnd);

	/// <summary>
	/// The main entry point for the application.
	/// </summary>
	[STAThread]
	static void Main(string[] args)
	{
		Process [] arrprocs = Process.GetProcesses();
		bool foundOne = false;
		// The placeholder is used only when foundOne is true, and in that case it has always been
		// replaced by a real process id.
		long otherPid = 50000;

		// Look for other running instances
		foreach (Process otherProc in arrprocs)
		{
			try
			{
				// Under Mono a named mutex is seen only by its own process, so a marker file of the same name, written after
				// that process started (a missing file dates from 1601), stands beside it
				if (File.GetLastWriteTime(Path.Combine(Path.GetTempPath(), "ClusterManagementConsoleMutex" + otherProc.Id)) >= otherProc.StartTime) { foundOne = true; otherPid = otherProc.Id; break; }
				// Try for an existing mutex at the other process
				Mutex otherMutex = Mutex.OpenExisting("ClusterManagementConsoleMutex" + otherProc.Id.ToString());

				// Looks like there is an instance. Release it and get out
				try { otherMutex.ReleaseMutex(); }
				catch { }

				foundOne = true;
				otherPid = otherProc.Id;

				break;
			}
			catch
			{
				// Ignore exception, since it is the normal case that none exist
			}
		}

		// If no other instance found, store our mutex
		if (foundOne == false)
		{
			bool createdNew;
			
			// The mutex is released at once. It only needs to exist as a named object so other
			// instances can find it, and GC.KeepAlive keeps that object alive until Run returns.
			Mutex m = new Mutex(true, "ClusterManagementConsoleMutex" + Process.GetCurrentProcess().Id.ToString(),  out createdNew);
			m.ReleaseMutex();
			string marker = Path.Combine(Path.GetTempPath(), "ClusterManagementConsoleMutex" + Process.GetCurrentProcess().Id);
			File.Create(marker).Dispose();

			// Normal start
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new PxClusterMgtConsole.console());

			// Keep the mutex alive for the whole run
			GC.KeepAlive(m);
			File.Delete(marker);

			return;
		}
		else
		{
			// If matching other instance found,
			// Bring on top if running (handle not 0)
			// Find it, by asking windows for process handle
			Process otherProc = Process.GetProcessById((int)otherPid);
			IntPtr winHandle = otherProc.MainWindowHandle;


			// The user32 calls are missing under Mono; the other instance is then left as it is
			if (winHandle !=  IntPtr.Zero) try
			{
				// A minimised window is restored first, because bringing an iconic window to the
				// foreground would leave it minimised.
				if(IsIconic(winHandle))
				{
					ShowWindowAsync(winHandle, SW_RESTORE);
				}

				SetForegroundWindow(winHandle);
			} catch (Exception) { }
		}
		Environment.Exit(0);
	}
}
