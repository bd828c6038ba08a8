/*
 * Main window of a cluster management tool, listing cluster nodes, service machines and the jobs
 * found on the shared directory beside a log pane. The constructor creates one LogWindow over the
 * log box and passes it to PxCluster, ShareDir, ClusterNodes and ServiceNodes, so all their
 * messages reach the same pane. UpdateAll is the central refresh: it polls the cluster, reads the
 * share, fetches the job list once and uses it for both the per-node job counts and the job list,
 * then fills the services either as a client or from the share's configuration, and finally syncs
 * the logging buttons. The toolbar handlers each end by refreshing the part they changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.PxCluster;
using Beldevel.BRIDEVIK.ServiceTools;
using Res = PxClusterMgtConsole.Properties.Resources;

namespace PxClusterMgtConsole
{
	public enum LogSeverity
	{
		eMsg,
		eError
	}

	// ---------------------------------------------------------------------------------------
	// Main console: cluster nodes, service machines and jobs on the share, with the log window
	public class console : System.Windows.Forms.Form
	{
		// Data
		LogWindow	logWindow;
		PxCluster	pxCluster;
		ShareDir	shareDir;
		ClusterNodes	clusterNodes;
		ServiceNodes	serviceNodes;

		/// <summary>
		/// Order matters: UpdateAll picks an entry by index from the state checks, and
		/// InitializeComponent registers the same strings as image keys, so a node's row finds its
		/// icon through its state text.
		/// </summary>
		static readonly string[] HostStates = { "Dead", "Knocked out", "Full", "Running jobs", "Idle" };

		public console()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// The log box needs its handle before the first entry, or the entries' colours are lost
			IntPtr logHandle = logBox.Handle;
			// LogWindow must exist first because every other helper takes it, and ClusterNodes
			// also needs pxCluster already built.
			logWindow = new LogWindow(logBox);
			pxCluster = new PxCluster(logWindow);
			shareDir = new ShareDir(logWindow);
			clusterNodes = new ClusterNodes(pxCluster, logWindow);
			serviceNodes = new ServiceNodes(logWindow);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// The first refresh waits until the window is shown, so the loading form has a visible
			// owner.
			UpdateAll();
		}

		// Re-poll the service, then rebuild the node, service and job lists
		public void UpdateAll()
		{
			// The whole refresh runs on the UI thread; loading.Refresh forces the loading form to
			// paint because no messages are processed until UpdateAll returns.
			Cursor = Cursors.WaitCursor;

			ConsoleLoadingForm loading = new ConsoleLoadingForm();
			loading.Show(this);
			loading.Refresh();

			pxCluster.Update(false);
			shareDir.Retrieve(pxCluster);
			shareLabel.Text = "Share: " + shareDir;

			// Fetched after shareDir.Retrieve, and this one list drives both the per-node counts
			// and the job list below.
			List<PxJobInfoEx> jobs = pxCluster.GetJobInfoFromShare();

			clusterNodes.Update(pxCluster);

			// A cluster error is only logged; the refresh carries on with whatever data came back.
			if (pxCluster.HasError)
			{
				logWindow.AddLogMsg(pxCluster.ErrMsg, LogSeverity.eError);
			}

			hostList.Items.Clear();

			foreach (ClusterNode node in clusterNodes)
			{
				// Jobs per node are counted from the jobs on the share
				node.numJobs = jobs.Count(j => j.Host == node.hostData.Name);

				// The first check that holds wins, in the order dead, knocked out, full, running,
				// idle; a node that is both full and running jobs shows "Full". The same string is
				// the row's image key.
				string state = HostStates[node.IsDead() ? 0 : node.IsKnockedOut() ? 1 : node.IsFull() ? 2 : node.IsRunningJob() ? 3 : 4];

				hostList.Items.Add(new ListViewItem(new string[] { node.UnqualifiedName, node.hostData.nCPU.ToString(), node.numJobs.ToString(), node.hostData.type.ToString(), state }, state));
			}

			jobList.Items.Clear();

			foreach (PxJobInfoEx job in jobs)
			{
				jobList.Items.Add(new ListViewItem(new string[] { job.Id, job.Name, job.Host, job.Owner, job.Status }, "Job"));
			}

			// For example: "4 cluster nodes (3 computation), 7 jobs on share".
			logWindow.AddLogMsg(clusterNodes.Count + " cluster nodes (" + clusterNodes.GetNumComputation() + " computation), " + jobs.Count + " jobs on share", LogSeverity.eMsg);

			if (pxCluster.IsClient())
			{
				serviceNodes.PopulateAsClient();
			}
			else
			{
				serviceNodes.PopulateFromConfig(shareDir);
			}

			FillServices();
			UpdateLogging();

			loading.Close();

			Cursor = Cursors.Default;
		}

		void FillServices()
		{
			serviceList.Items.Clear();

			foreach (ServiceNode node in serviceNodes)
			{
				// A node with no name is the local machine.
				string name = String.IsNullOrEmpty(node.Name) ? "Local Machine" : node.UnqualifiedName;

				// The Rights column prefers Install over Connect over None; the status text is
				// also the image key, matching the ServiceState names registered in
				// InitializeComponent.
				ListViewItem item = new ListViewItem(new string[] { name, node.Master ? "Master" : "", node.Status.ToString(), node.HasInstallRights ? "Install" : node.HasConnectRights ? "Connect" : "None" }, node.Status.ToString());
				// The service buttons read the node back from Tag to act on it.
				item.Tag = node;

				serviceList.Items.Add(item);
			}
		}

		void UpdateLogging()
		{
			string logFile = "";

			// Short-circuits: when the cluster is disabled, IsLogging is not called and logFile
			// stays empty.
			bool logging = pxCluster.Enabled && pxCluster.IsLogging(ref logFile);

			startLogButton.Enabled = pxCluster.Enabled && !logging;
			stopLogButton.Enabled = logging;
			logLabel.Text = logging ? "Logging to " + logFile : "Not logging";
		}

		// A blank share (which the dialog lets through) is refused; otherwise reconnect to the new share
		public void ChangeShare(string newShare)
		{
			if (String.IsNullOrWhiteSpace(newShare))
			{
				logWindow.AddLogMsg("No shared directory given, share not changed", LogSeverity.eError);

				return;
			}

			logWindow.AddLogMsg("Changing shared directory to " + newShare, LogSeverity.eMsg);

			pxCluster.NewShare(newShare);

			UpdateAll();
		}

		void refreshButton_Click(object sender, EventArgs e)
		{
			UpdateAll();
		}

		void startLogButton_Click(object sender, EventArgs e)
		{
			// The file dialog opens in the share directory; with OverwritePrompt off, an existing
			// file is chosen without a warning.
			logFileDlg.InitialDirectory = shareDir.Dir;

			if (logFileDlg.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			if (pxCluster.StartLogging(logFileDlg.FileName))
			{
				logWindow.AddLogMsg("Started logging to " + logFileDlg.FileName, LogSeverity.eMsg);
			}
			else
			{
				logWindow.AddLogMsg("Failed to start logging to " + logFileDlg.FileName, LogSeverity.eError);
			}

			// The buttons are re-read from the cluster's logging state rather than from the return
			// value above.
			UpdateLogging();
		}

		void stopLogButton_Click(object sender, EventArgs e)
		{
			if (pxCluster.StopLogging())
			{
				logWindow.AddLogMsg("Stopped logging", LogSeverity.eMsg);
			}
			else
			{
				logWindow.AddLogMsg("Failed to stop logging", LogSeverity.eError);
			}

			UpdateLogging();
		}

		void shareButton_Click(object sender, EventArgs e)
		{
			using (ShareSelectionDlg dlg = new ShareSelectionDlg())
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					ChangeShare(dlg.Path);
				}
			}
		}

		void startServiceButton_Click(object sender, EventArgs e)
		{
			// Acts on every selected machine; FillServices then redraws from the existing
			// serviceNodes without re-populating them, showing the status each node object now
			// holds.
			foreach (ListViewItem item in serviceList.SelectedItems)
			{
				((ServiceNode)item.Tag).Start(logWindow);
			}

			FillServices();
		}

		void stopServiceButton_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in serviceList.SelectedItems)
			{
				((ServiceNode)item.Tag).Stop(logWindow);
			}

			FillServices();
		}

		void installServiceButton_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in serviceList.SelectedItems)
			{
				((ServiceNode)item.Tag).Install(Application.StartupPath, shareDir.ToString(), null, null, logWindow);
			}

			FillServices();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only pxCluster is disposed here; the form's controls go through base.Dispose.
				pxCluster.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton refreshButton;
		private System.Windows.Forms.ToolStripButton startLogButton;
		private System.Windows.Forms.ToolStripButton stopLogButton;
		private System.Windows.Forms.ToolStripButton shareButton;
		private System.Windows.Forms.ToolStripButton startServiceButton;
		private System.Windows.Forms.ToolStripButton stopServiceButton;
		private System.Windows.Forms.ToolStripButton installServiceButton;
		private System.Windows.Forms.TableLayoutPanel layout;
		private System.Windows.Forms.ListView hostList;
		private System.Windows.Forms.ListView serviceList;
		private System.Windows.Forms.ListView jobList;
		private System.Windows.Forms.RichTextBox logBox;
		private System.Windows.Forms.ImageList stateImages;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel shareLabel;
		private System.Windows.Forms.ToolStripStatusLabel logLabel;
		private System.Windows.Forms.SaveFileDialog logFileDlg;

		/// <summary>
		/// Columns are 90 pixels wide and added in the given order, which the string arrays of each
		/// ListViewItem in UpdateAll and FillServices must follow.
		/// </summary>
		static ListView NewList(string name, params string[] columns)
		{
			ListView list = new ListView();
			list.Dock = System.Windows.Forms.DockStyle.Fill;
			list.FullRowSelect = true;
			list.HideSelection = false;
			list.Name = name;
			list.View = System.Windows.Forms.View.Details;

			foreach (string column in columns)
			{
				list.Columns.Add(column, 90);
			}

			return list;
		}

		static ToolStripButton NewButton(string text, System.Drawing.Image image, EventHandler click)
		{
			ToolStripButton button = new ToolStripButton(text, image, click);
			// The button's Name is its display text.
			button.Name = text;
			button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;

			return button;
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.refreshButton = NewButton("Refresh", Res.BitmapResource01, this.refreshButton_Click);
			this.startLogButton = NewButton("Start logging", Res.BitmapResource02, this.startLogButton_Click);
			this.stopLogButton = NewButton("Stop logging", Res.BitmapResource03, this.stopLogButton_Click);
			this.shareButton = NewButton("Change share", Res.BitmapResource04, this.shareButton_Click);
			this.startServiceButton = NewButton("Start service", Res.BitmapResource05, this.startServiceButton_Click);
			this.stopServiceButton = NewButton("Stop service", Res.BitmapResource06, this.stopServiceButton_Click);
			this.installServiceButton = NewButton("Install service", Res.BitmapResource07, this.installServiceButton_Click);
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.refreshButton, this.startLogButton, this.stopLogButton, this.shareButton, new ToolStripSeparator(), this.startServiceButton, this.stopServiceButton, this.installServiceButton });
			this.hostList = NewList("hostList", "Node", "CPUs", "Jobs", "Type", "State");
			this.serviceList = NewList("serviceList", "Machine", "Role", "Service", "Rights");
			this.jobList = NewList("jobList", "Job", "Name", "Node", "Owner", "Status");
			this.logBox = new System.Windows.Forms.RichTextBox();
			this.layout = new System.Windows.Forms.TableLayoutPanel();
			this.stateImages = new System.Windows.Forms.ImageList();
			this.shareLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.logLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.logFileDlg = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// stateImages: node states, service states and the job image
			// 
			this.stateImages.Images.Add(HostStates[0], Res.BitmapResource08);
			this.stateImages.Images.Add(HostStates[1], Res.BitmapResource09);
			this.stateImages.Images.Add(HostStates[2], Res.BitmapResource10);
			this.stateImages.Images.Add(HostStates[3], Res.BitmapResource11);
			this.stateImages.Images.Add(HostStates[4], Res.BitmapResource12);
			this.stateImages.Images.Add(ServiceState.Unknown.ToString(), Res.BitmapResource13);
			this.stateImages.Images.Add(ServiceState.NotFound.ToString(), Res.BitmapResource14);
			this.stateImages.Images.Add(ServiceState.Stopped.ToString(), Res.BitmapResource15);
			this.stateImages.Images.Add(ServiceState.Running.ToString(), Res.BitmapResource16);
			this.stateImages.Images.Add("Job", Res.BitmapResource17);
			this.hostList.SmallImageList = this.stateImages;
			this.serviceList.SmallImageList = this.stateImages;
			this.jobList.SmallImageList = this.stateImages;
			// 
			// logBox
			// 
			this.logBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logBox.Name = "logBox";
			this.logBox.ReadOnly = true;
			// 
			// layout: nodes | services over jobs | log
			// 
			this.layout.ColumnCount = 2;
			this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.layout.RowCount = 2;
			this.layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.layout.Controls.Add(this.hostList, 0, 0);
			this.layout.Controls.Add(this.serviceList, 1, 0);
			this.layout.Controls.Add(this.jobList, 0, 1);
			this.layout.Controls.Add(this.logBox, 1, 1);
			this.layout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layout.Name = "layout";
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.shareLabel, this.logLabel });
			this.statusStrip.Name = "statusStrip";
			this.shareLabel.Spring = true;
			this.shareLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// logFileDlg
			// 
			this.logFileDlg.FileName = "cluster.log";
			this.logFileDlg.OverwritePrompt = false;
			// 
			// console
			// 
			this.ClientSize = new System.Drawing.Size(1000, 600);
			this.Controls.Add(this.layout);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.statusStrip);
			this.Icon = Res.IconResource01;
			this.Name = "console";
			this.Text = "Cluster Management Console";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
