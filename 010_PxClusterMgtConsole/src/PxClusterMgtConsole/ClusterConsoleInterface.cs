/*
 * Connects the console's views to the cluster proxy and to Windows service control. LogWindow
 * appends timestamped lines to a RichTextBox, and PxCluster, ShareDir, ClusterNodes, ServiceNodes
 * and ServiceNode all report progress and failures through one shared LogWindow. PxCluster holds a
 * PxClusterCom, re-checks on each Update whether the cluster is enabled, and records the last
 * query error. ShareDir and ClusterNodes read from PxCluster, with ShareDir falling back to the
 * BELDEVEL_CLUSTER_SHARE environment variable. ServiceNodes builds ServiceNode entries for the
 * local machine or from the share's host list, and each ServiceNode starts, stops or reinstalls
 * the cluster service, plus the syncro service on the master node.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using Beldevel.BRIDEVIK.PxCluster;
using Beldevel.BRIDEVIK.ServiceTools;

namespace PxClusterMgtConsole
{
	// ---------------------------------------------------------------------------------------
	public class	LogWindow
	{
		// Data
		RichTextBox	log;
		/// <summary>
		/// Character offset where the next message starts: the summed lengths of strings appended
		/// since the last Clear. It matches the control's text only while nothing else writes to
		/// the box.
		/// </summary>
		int	logEndPos;

		public LogWindow(RichTextBox _log)
		{
			log = _log;
		}

		public void Clear()
		{
			// Reset together with the control so that later selections start from 0 again.
			logEndPos = 0;
			log.Clear();
		}

		public void AddLogMsg(string msg, LogSeverity severity)
		{
			DateTime now = DateTime.Now;

			// 'Time' prefix
			string logStr = ((now.Hour).ToString("00") + ":" + (now.Minute).ToString("00") + ":" + (now.Second).ToString("00")) + " : " + msg + "\n";

			// Offset taken before appending. If the box holds 24 characters and the new line is
			// 20, startPos is 24, logEndPos becomes 44, and the selection covers characters 24 to
			// 43.
			int startPos = logEndPos;

			log.AppendText(logStr);

			logEndPos += logStr.Length;

			// Only eError lines are shown in red; every other severity is drawn in the control's
			// normal colour.
			if (severity == LogSeverity.eError)
			{
				// Selection starts from startPos relative to control (so add on existing text)
				log.Select(startPos, logStr.Length);

				log.SelectionColor = Color.Red;
			}
			else
			{
				// Appended text takes the colour before it, so a message after an error is set back
				log.Select(startPos, logStr.Length);
				// Sets the new line back to the control's default colour.
				log.SelectionColor = log.ForeColor;
			}

			// Make sure caret is visible
			log.ScrollToCaret();
		}
	}

	// ---------------------------------------------------------------------------------------
	// Wrap PxClusterCom and keep it refreshed
	public class	PxCluster : IDisposable
	{
		/// <summary>
		/// NewShare disposes this proxy and creates another, so a reference taken before that call
		/// points at the disposed object.
		/// </summary>
		public PxClusterCom Cluster
		{
			get
			{
				return cluster;
			}
		}

		// Data
		PxClusterCom	cluster;
		/// <summary>
		/// Result of the last PxClusterCom.IsEnabled check in Update.
		/// </summary>
		bool	enabled;
		/// <summary>
		/// Filled by the queries through ref; cleared only by Update.
		/// </summary>
		string	err;
		/// <summary>
		/// Set by any failing query and cleared only by Update; while set, Enabled is false.
		/// </summary>
		bool	hasError;
		/// <summary>
		/// -1 after an Update that finds the cluster disabled, otherwise whatever QueryVer
		/// returned.
		/// </summary>
		int	version;
		LogWindow	logWindow;

		public PxCluster(LogWindow _log)
		{
			logWindow = _log;
			cluster = new PxClusterCom();

			// firstTime is true, so the initial state is logged whether or not the cluster is
			// enabled.
			Update(true);
		}

		public void Dispose()
		{
			cluster.Dispose();
		}

		public bool Enabled
		{
			get
			{
				return enabled && !hasError;
			}
		}

		public bool HasError
		{
			get
			{
				return hasError;
			}
		}
		
		public string ErrMsg
		{
			get
			{
				return err;
			}
		}

		public int Version
		{
			get
			{
				return version;
			}
		}

		public List<PxJobInfoEx> GetJobInfoFromShare()
		{
			// When disabled, returns an empty list rather than null.
			if (!Enabled)
			{
				return new List<PxJobInfoEx>();
			}

			// The error text from the share query is dropped, and a failure here does not set
			// hasError.
			string jobErr = "";
			
			return cluster.QueryJobsFromShare(ref jobErr);
		}

		/// <summary>
		/// Three-way result from the proxy. Negative means the service node could not be reached,
		/// which sets hasError with a fixed message; 0 means not logging; positive means logging.
		/// logFile is passed through to the proxy by ref.
		/// </summary>
		public bool IsLogging(ref string logFile)
		{
			int state = cluster.IsLogging(ref logFile);

			if (state < 0)
			{
				hasError = true;
				err = "Unable to contact service node";

				return false;
			}
			else if (state == 0)
			{
				return false;
			}

			return true;
		}

		public bool StartLogging(string file)
		{
			// Success only when StartLog returns 0; hasError is not touched.
			int startRes = cluster.StartLog(file);

			return (startRes == 0);
		}

		public bool StopLogging()
		{
			int stopRes = cluster.StopLog();

			return (stopRes == 0);
		}

		/// <summary>
		/// Blank or whitespace input leaves the environment variable as it was, so the proxy is
		/// just recreated.
		/// </summary>
		public void NewShare(string newShare)
		{
			// Kill current proxy object (if any) and create another connected to new share
			if (!String.IsNullOrWhiteSpace(newShare))
			{
				// Process-level variable; ShareDir.RetrieveFromEnv reads the same name.
				Environment.SetEnvironmentVariable("BELDEVEL_CLUSTER_SHARE", newShare);
			}

			cluster.Dispose();

			cluster = new PxClusterCom();

			// Treated as a first connection, so the enabled or disabled state is logged again.
			Update(true);
		}

		/// <summary>
		/// Returns null when disabled or when the query fails. A failure sets hasError, and err
		/// receives the proxy's message.
		/// </summary>
		public string GetShare()
		{
			string curShare;

			if (!this.Enabled)
			{
				return null;
			}

			curShare = cluster.GetShare(ref err);

			if (curShare == null)
			{
				hasError = true;

				return null;
			}

			return curShare;
		}

		public bool IsClient()
		{

			// No Enabled check, unlike the share and job queries.
			return cluster.IsClient();
		}
		
		public PxHost[] GetHostInfo()
		{
			// A null result sets hasError, so Enabled reads false until the next Update.
			PxHost[] hosts = cluster.GetHostInfo(ref err);

			if (hosts == null)
			{
				hasError = true;
			}

			return hosts;
		}

		public string[] GetNodeJobs(string node)
		{
			string[] jobs = cluster.GetNodeJobs(node, ref err);

			if (jobs == null)
			{
				hasError = true;
			}

			return jobs;
		}
		
		/// <summary>
		/// Clears the error state, then re-queries enablement and logs only on transitions. For
		/// example, going from enabled to disabled logs errStr once, and later Updates that find it
		/// still disabled stay silent. Going from disabled to enabled logs the version.
		/// </summary>
		public void Update(bool firstTime)
		{
			err = "";
			hasError = false;

			// Stays -1 if the method returns early because the cluster is disabled.
			version = -1;

			// Captured before enabled is overwritten, to detect a change of state.
			bool prevEnabled = enabled;
			string errStr = "";

			enabled = PxClusterCom.IsEnabled(ref errStr);

			if (!enabled && (prevEnabled || firstTime))
			{
				// Log to console window

				logWindow.AddLogMsg(errStr, LogSeverity.eError);

				return;
			}
			else if (!enabled)
			{
				return;
			}

			if (!prevEnabled || firstTime)
			{
				// Log to console window
				version = cluster.QueryVer(ref errStr);
				logWindow.AddLogMsg("Cluster Ver " + version, LogSeverity.eMsg);
			}
			else
			{
				// Any error text from QueryVer is ignored here.
				version = cluster.QueryVer(ref errStr);
			}
		}
	}

	// ---------------------------------------------------------------------------------------
	public class	ShareDir
	{
		// Data
		public string Dir;
		LogWindow	logWindow;

		public ShareDir(LogWindow _log)
		{
			logWindow = _log;
		}

		public override string ToString()
		{
			return Dir;
		}

		/// <summary>
		/// Tries the service node first and the environment second. Returns 0 on success, or 1 with
		/// Dir set to "" when neither source gives a share.
		/// </summary>
		public int Retrieve(PxCluster cluster)
		{
			if (cluster.Enabled)
			{
				if (RetrieveFromService(cluster) == 0)
				{
					logWindow.AddLogMsg("Shared directory retrieved from service node", LogSeverity.eMsg);

					return 0;
				}
			}

			// Must be specified in environment
			if (RetrieveFromEnv() != 0)
			{
				// Not specified anywhere

				logWindow.AddLogMsg("Shared directory not specified (in service or environment)", LogSeverity.eError);

				// So will not run anything
				Dir = "";

				return 1;
			}

			// Reached only through the environment fallback, whether the cluster was disabled or
			// its share query failed.
			logWindow.AddLogMsg("Service node has not specified shared directory", LogSeverity.eMsg);

			return 0;
		}

		int RetrieveFromService(PxCluster cluster)
		{
			if (!cluster.Enabled)
			{
				return 1;
			}

			// A failed query sets hasError on the cluster, so cluster.Enabled reads false
			// afterwards.
			string shareStr = cluster.GetShare();

			if (shareStr == null)
			{
				return 1;
			}

			Dir = shareStr;

			return 0;
		}

		int RetrieveFromEnv()
		{
			string shareStr = Environment.GetEnvironmentVariable("BELDEVEL_CLUSTER_SHARE");

			// Only an unset variable counts as missing; an empty value is accepted as Dir.
			if (shareStr == null)
			{
				return 1; // None
			}

			Dir = shareStr;

			return 0;
		}
	}

	// ---------------------------------------------------------------------------------------
	public class	ClusterNode
	{
		public PxHost hostData;
		public string UnqualifiedName;
		public int numJobs;
		
		public ClusterNode()
		{
		}

		/// <summary>
		/// Zero CPUs, combined with the status sign, separates dead nodes from knocked-out nodes.
		/// </summary>
		public bool NoCPU()
		{
			return hostData.nCPU == 0;
		}

		public bool IsDead()
		{
			// No longer in cluster registration list (and therefore not reporting)
			return NoCPU() && hostData.status < 0;
		}

		public bool IsKnockedOut()
		{
			// Lost when running
			return NoCPU() && hostData.status == 0;
		}

		public bool IsRunningJob()
		{
			return numJobs > 0;
		}

		public bool IsFull()
		{
			// With nCPU of 0, any node counts as full.
			return numJobs >= hostData.nCPU;
		}
	}

	// ---------------------------------------------------------------------------------------
	public class	ClusterNodes : List<ClusterNode>
	{
		LogWindow logWindow;

		/// <summary>
		/// The list is filled at construction.
		/// </summary>
		public ClusterNodes(PxCluster cluster, LogWindow _log)
		{
			logWindow = _log;

			Update(cluster);
		}

		public int GetNumComputation()
		{
			int count = 0;

			foreach (ClusterNode node in this)
			{
				// Counts only nodes whose host type is COMPUTATION.
				if (node.hostData.type == nodeType.COMPUTATION)
				{
					count++;
				}
			}

			return count;
		}

		public void Update(PxCluster cluster)
		{
			// Cleared first, so any early return leaves the list empty.
			Clear();

			bool enabled = cluster.Enabled;

			if (!enabled)
			{
				// One recovery attempt: Update also clears hasError, so a cluster disabled only by
				// a failed query can become usable again.
				cluster.Update(false);
			}

			if (!cluster.Enabled)
			{
				return;
			}

			PxHost[] hostsInfo = cluster.GetHostInfo();

			if (hostsInfo == null)
			{
				// A failed host query has already set hasError on the cluster.
				return;
			}

			for (int i=0; i<hostsInfo.Count(); i++)
			{
				ClusterNode node = new ClusterNode();

				node.hostData = hostsInfo[i];

				node.UnqualifiedName = PxClusterComUtils.GetUnqualifiedHostName(node.hostData.Name);

				if (node.IsRunningJob())
				{
					// Get number of jobs (per node job information in host info appears to lag behind)
					// (Could have only get jobs in cluster when we asked for Jobs View)
					string[] jobs = cluster.GetNodeJobs(node.hostData.Name);

					if (jobs != null)
					{
						node.numJobs = jobs.Length;
					}

					// Was batched as an array of C# strings, so not so much care about Windows messages
					Application.DoEvents();
				}

				Add(node);
			}
		}
	}

	// ---------------------------------------------------------------------------------------
	public class	ServiceNode
	{
		// Data
		public string Name;
		public bool Master;
		public string UnqualifiedName;
		public bool HasConnectRights;
		public bool HasInstallRights;
		public ServiceState Status;

		// Static
		public static string ServiceName;
		public static string ServiceDisplayName;
		public static string SyncroServiceName;
		public static string SyncroServiceDisplayName;
		
		/// <summary>
		/// Names used for every service-control call made by this class.
		/// </summary>
		static ServiceNode()
		{
			ServiceName = "PxClusterService";
			ServiceDisplayName = "Beldevel Cluster Service";

			SyncroServiceName = "PxSyncroService";
			SyncroServiceDisplayName = "Beldevel Syncro Service";
		}

		/// <summary>
		/// An empty Name means the local machine, as the log messages show.
		/// </summary>
		public ServiceNode()
		{
			Name = "";

			Master = false;

			UnqualifiedName = "";

			HasConnectRights = false;
			HasInstallRights = false;

			Status = ServiceState.Unknown;
		}

		/// <summary>
		/// Refreshes the status first and starts only from Stopped; NotFound and Unknown are logged
		/// separately. On the master node the syncro service is started as well. Status is re-read
		/// at the end, and it covers only the main service.
		/// </summary>
		public void Start(LogWindow logWindow)
		{
			Status = ServiceInstaller.GetServiceStatus(Name, ServiceName);

			string computerName = String.IsNullOrEmpty(Name) ? "Local Machine" : Name; // prettify

			if (Status == ServiceState.NotFound || Status == ServiceState.Unknown)
			{
				logWindow.AddLogMsg("Service notfound/not-accessible, " + computerName, LogSeverity.eError);

				return;
			}

			if (Status != ServiceState.Stopped)
			{
				logWindow.AddLogMsg("Service is NOT stopped (can't start), " + computerName, LogSeverity.eError);

				return;
			}

			try
			{
				ServiceInstaller.StartService(Name, ServiceName);

				logWindow.AddLogMsg("Started Service OK, " + computerName, LogSeverity.eMsg);

				// Reached only if the main start did not throw; otherwise the syncro service is
				// left alone.
				if (Master)
				{
					ServiceInstaller.StartService(Name, SyncroServiceName);

					logWindow.AddLogMsg("Started Syncro Service OK, " + computerName, LogSeverity.eMsg);
				}
			}
			catch (Exception e)
			{
				logWindow.AddLogMsg("Failed to start Service, " + computerName + ": " + e.Message, LogSeverity.eError);
			}

			Status = ServiceInstaller.GetServiceStatus(Name, ServiceName);
		}

		/// <summary>
		/// Mirrors Start: it acts only when the service is Running, and on the master node it also
		/// stops the syncro service.
		/// </summary>
		public void Stop(LogWindow logWindow)
		{
			Status = ServiceInstaller.GetServiceStatus(Name, ServiceName);

			string computerName = String.IsNullOrEmpty(Name) ? "Local Machine" : Name; // prettify

			if (Status != ServiceState.Running)
			{
				logWindow.AddLogMsg("Service is NOT running (can't stop), " + computerName, LogSeverity.eError);

				return;
			}

			try
			{
				ServiceInstaller.StopService(Name, ServiceName); // does a stop

				logWindow.AddLogMsg("Stopped Service OK, " + computerName, LogSeverity.eMsg);

				if (Master)
				{
					ServiceInstaller.StopService(Name, SyncroServiceName); // does a stop

					logWindow.AddLogMsg("Stopped Syncro Service OK, " + computerName, LogSeverity.eMsg);
				}
			}
			catch (Exception e)
			{
				logWindow.AddLogMsg("Failed to stop Service, " + computerName + ": " + e.Message, LogSeverity.eError);
			}

			Status = ServiceInstaller.GetServiceStatus(Name, ServiceName);
		}
		
		/// <summary>
		/// Stops the syncro service if it is running, uninstalls it in any state other than
		/// NotFound (Unknown included), then installs it anew. Each step's failure is logged, and
		/// the next step still runs.
		/// </summary>
		protected void InstallSyncro(string exeDir, string accName, string pwd, LogWindow logWindow)
		{
			ServiceState curStatus = ServiceInstaller.GetServiceStatus(Name, SyncroServiceName);

			string computerName = String.IsNullOrEmpty(Name) ? "Local Machine" : Name; // prettify

			// Stop/uninstall syncro service, if present
			if (curStatus == ServiceState.Running)
			{
				try
				{
					ServiceInstaller.StopService(Name, SyncroServiceName); // does a stop

					logWindow.AddLogMsg("Stopped Syncro Service OK, " + computerName, LogSeverity.eMsg);
				}
				catch
				{
					// Ignore...

					logWindow.AddLogMsg("Failed to stop Syncro Service (not running?), " + computerName, LogSeverity.eError);
				}
			}

			if (curStatus != ServiceState.NotFound)
			{
				try
				{
					ServiceInstaller.Uninstall(Name, SyncroServiceName);

					logWindow.AddLogMsg("Uninstalled old Syncro Service OK, " + computerName, LogSeverity.eMsg);
				}
				catch (Exception e)
				{
					logWindow.AddLogMsg("Failed to uninstall old Syncro Service, " + computerName + ": " + e.Message, LogSeverity.eError);
				}
			}

			// Try to install syncro service
			try
			{
				// The path is quoted so that a space in exeDir stays within a single argument.
				string syncroServiceCommandLine = "\"" + exeDir + "\\PxSyncroService.exe\"";

				ServiceInstaller.Install(Name, SyncroServiceName, SyncroServiceDisplayName, syncroServiceCommandLine, accName, pwd);

				logWindow.AddLogMsg("Installed new Syncro Service OK, " + computerName, LogSeverity.eMsg);
			}
			catch (Exception e)
			{
				logWindow.AddLogMsg("Failed to install new Syncro Service, " + computerName + ": " + e.Message, LogSeverity.eError);
			}
		}

		/// <summary>
		/// Same stop, uninstall and install sequence as InstallSyncro, applied to the main service,
		/// with the share directory passed as an argument.
		/// </summary>
		public void Install(string exeDir, string shareDir, string accName, string pwd, LogWindow logWindow)
		{
			Status = ServiceInstaller.GetServiceStatus(Name, ServiceName);

			string computerName = String.IsNullOrEmpty(Name) ? "Local Machine" : Name; // prettify


			// Stop/uninstall service, if present
			if (Status == ServiceState.Running)
			{
				try
				{
					ServiceInstaller.StopService(Name, ServiceName); // doesa stop

					logWindow.AddLogMsg("Stopped Service OK, " + computerName, LogSeverity.eMsg);
				}
				catch
				{
					// Ignore...

					logWindow.AddLogMsg("Failed to stop Service, " + computerName, LogSeverity.eError);
				}
			}

			if (Status != ServiceState.NotFound)
			{
				try
				{
					ServiceInstaller.Uninstall(Name, ServiceName);

					logWindow.AddLogMsg("Uninstalled old Service OK, " + computerName, LogSeverity.eMsg);
				}
				catch (Exception e)
				{
					logWindow.AddLogMsg("Failed to uninstall old Service, " + computerName + ": " + e.Message, LogSeverity.eError);
				}
			}

			// Try to install service
			try
			{
				// The share is appended unquoted. For example, exeDir C:\Px and share \\srv\share
				// give "C:\Px\PxClusterService.exe" \\srv\share.
				string commandLine = "\"" + exeDir + "\\PxClusterService.exe\"" + " " + shareDir.ToString();

				ServiceInstaller.Install(Name, ServiceName, ServiceDisplayName, commandLine, accName, pwd);

				logWindow.AddLogMsg("Installed new Service OK, " + computerName, LogSeverity.eMsg);
			}
			catch (Exception e)
			{
				logWindow.AddLogMsg("Failed to install new Service, " + computerName + ": " + e.Message, LogSeverity.eError);
			}
			
			Status = ServiceInstaller.GetServiceStatus(Name, ServiceName);

			// The syncro install runs on the master node whether or not the main install
			// succeeded.
			if (Master)
			{
				// Install syncro service
				InstallSyncro(exeDir, accName, pwd, logWindow);
			}
		}
	}

	// ---------------------------------------------------------------------------------------
	public class	ServiceNodes : List<ServiceNode>
	{
		LogWindow logWindow;

		public ServiceNodes(LogWindow _log)
		{
			logWindow = _log;
		}

		/// <summary>
		/// Builds a single entry for the local machine. Status is queried only with connect rights,
		/// otherwise it stays Unknown. Returns 1 and adds no node if any step throws.
		/// </summary>
		public int PopulateAsClient()
		{
			Clear();

			ServiceNode node = new ServiceNode();

			try
			{
				node.Name = String.Empty;
				node.UnqualifiedName = String.Empty;
				node.Master = false;

				node.HasConnectRights = ServiceInstaller.HasAccess(node.Name, ScmAccessRights.Connect);
				node.HasInstallRights = ServiceInstaller.HasAccess(node.Name, ScmAccessRights.AllAccess);

				if (node.HasConnectRights)
				{
					node.Status = ServiceInstaller.GetServiceStatus(node.Name, ServiceNode.ServiceName);
				}

				logWindow.AddLogMsg("Service Status local = " + node.Status.ToString(), LogSeverity.eMsg);
			}
			catch (Exception e)
			{
				// The inner exception, when present, gives the message that is logged.
				if (e.InnerException != null)
				{
					e = e.InnerException;
				}

				logWindow.AddLogMsg("Unable to connect to service: " + e.Message, LogSeverity.eError);

				return 1;
			}

			Add(node);

			return 0;
		}

		/// <summary>
		/// Reads the host list and master name from the share's configuration. Returns 1 when the
		/// list cannot be read, otherwise the number of nodes added.
		/// </summary>
		public int PopulateFromConfig(ShareDir dir)
		{
			Clear();

			string nodeErr = "";
			string masterName = "";

			string[] machines = PxClusterCom.GetHostsFromConfig(dir.ToString(), true, false, ref masterName, ref nodeErr);

			if (machines == null)
			{
				logWindow.AddLogMsg("Unable to get list of service machines from share: " + nodeErr, LogSeverity.eError);

				return 1;
			}

			for (int i=0; i< machines.Length; i++)
			{
				ServiceNode node = new ServiceNode();

				try
				{
					node.Name = machines[i];
					node.UnqualifiedName = PxClusterComUtils.GetUnqualifiedHostName(node.Name);

					// CompareTo is a case-sensitive, culture-sensitive comparison, so a name that
					// differs from masterName only in case is not treated as master.
					if (node.Name.CompareTo(masterName) == 0)
					{
						node.Master = true;
					}
					else
					{
						node.Master = false;
					}

					node.HasConnectRights = ServiceInstaller.HasAccess(machines[i], ScmAccessRights.Connect);
					node.HasInstallRights = ServiceInstaller.HasAccess(machines[i], ScmAccessRights.AllAccess);

					if (node.HasConnectRights)
					{
						node.Status = ServiceInstaller.GetServiceStatus(machines[i], ServiceNode.ServiceName);
					}

					logWindow.AddLogMsg("Service Status, " + machines[i] + " = " + node.Status.ToString(), LogSeverity.eMsg);
				}
				catch (Exception e)
				{
					if (e.InnerException != null)
					{
						e = e.InnerException;
					}

					logWindow.AddLogMsg("Unable to connect to service on " + machines[i] + ": " + e.Message, LogSeverity.eError);
				}

				// Added even when its checks threw, keeping defaults for any field not reached, so
				// the list has one entry per configured machine.
				Add(node);
			}

			return this.Count;
		}
	}

	// ---------------------------------------------------------------------------------------
	public class ConsoleLoadingForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;

		[DllImport("user32.dll", SetLastError=true)]
		public static extern void DisableProcessWindowsGhosting();

		/// <summary>
		/// Small fixed wait window with a single label, no control box, and no taskbar entry.
		/// </summary>
		public ConsoleLoadingForm()
		{
			// This call is required by the Windows.Forms Form Designer.
			this.InitializeComponent();

			// Stops Windows from replacing hung windows with a ghost frame while the console
			// blocks during remote service calls. There is no user32 under Mono, so it is skipped there.
			try { DisableProcessWindowsGhosting(); } catch (Exception) { }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard designer pattern: components are released only on an explicit dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsoleLoadingForm));
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(245, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Contacting service computers, please wait....";
            // 
            // ConsoleLoadingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(298, 60);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConsoleLoadingForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cluster";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
