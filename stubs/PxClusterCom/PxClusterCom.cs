// Stand-in for the cluster service client (PxClusterCom, PxHost, nodeType, PxJobInfoEx, PxClusterComUtils), which
// talks to a cluster service that commands other machines. This stand-in works on the share folder named by
// BELDEVEL_CLUSTER_SHARE on this machine, read when the object is made:
//   cluster.txt  the cluster; one entry a line, words split by blanks, lines starting with '#' skipped:
//                  version <n>
//                  host <name> <nCPU> <status> <COMPUTATION|CLIENT> [master]
//                status < 0: no longer registered, 0: lost while running, > 0: reporting
//   jobs.txt     the jobs on the share; one a line, fields split by tabs: <id> <name> <host> <owner> <status>
//   logging.txt  present while the service logs; its first line is the log file's path
// The cluster counts as enabled while cluster.txt can be read; the service's share is that folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Beldevel.BRIDEVIK.PxCluster
{
	public enum nodeType
	{
		COMPUTATION,
		CLIENT
	}

	public class PxHost
	{
		public string Name;
		public int nCPU;
		public int status;
		public nodeType type;
	}

	public class PxJobInfoEx
	{
		public string Id;
		public string Name;
		public string Host;
		public string Owner;
		public string Status;
	}

	public static class PxClusterComUtils
	{
		public static string GetUnqualifiedHostName(string name)
		{
			int dot = name.IndexOf('.');

			return dot < 0 ? name : name.Substring(0, dot);
		}
	}

	public class PxClusterCom : IDisposable
	{
		const string ShareVar = "BELDEVEL_CLUSTER_SHARE";

		string share;

		public PxClusterCom()
		{
			share = Environment.GetEnvironmentVariable(ShareVar);
		}

		public void Dispose()
		{
		}

		static string[][] ReadConfig(string dir, ref string err)
		{
			if (String.IsNullOrEmpty(dir))
			{
				err = "Cluster share not set (" + ShareVar + ")";
				return null;
			}

			string file = Path.Combine(dir, "cluster.txt");

			if (!File.Exists(file))
			{
				err = "Cluster service not found: no " + file;
				return null;
			}

			return File.ReadAllLines(file).Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
				.Where(w => w.Length > 0 && !w[0].StartsWith("#")).ToArray();
		}

		static List<PxHost> ReadHosts(string dir, ref string err, out string master)
		{
			master = "";

			string[][] lines = ReadConfig(dir, ref err);

			if (lines == null)
			{
				return null;
			}

			List<PxHost> hosts = new List<PxHost>();

			foreach (string[] w in lines.Where(w => w[0] == "host"))
			{
				int nCPU, status;
				nodeType type;

				if (w.Length < 5 || !int.TryParse(w[2], out nCPU) || !int.TryParse(w[3], out status) || !Enum.TryParse(w[4], true, out type))
				{
					err = "Bad host entry in cluster.txt: " + String.Join(" ", w);
					return null;
				}

				hosts.Add(new PxHost { Name = w[1], nCPU = nCPU, status = status, type = type });

				if (w.Length > 5 && w[5] == "master")
				{
					master = w[1];
				}
			}

			return hosts;
		}

		public static bool IsEnabled(ref string err)
		{
			return ReadConfig(Environment.GetEnvironmentVariable(ShareVar), ref err) != null;
		}

		// Names of the COMPUTATION hosts (servers) and/or the CLIENT hosts (clients) of the share's cluster.txt
		public static string[] GetHostsFromConfig(string share, bool servers, bool clients, ref string master, ref string err)
		{
			List<PxHost> hosts = ReadHosts(share, ref err, out master);

			if (hosts == null)
			{
				return null;
			}

			return hosts.Where(h => h.type == nodeType.COMPUTATION ? servers : clients).Select(h => h.Name).ToArray();
		}

		public int QueryVer(ref string err)
		{
			string[][] lines = ReadConfig(share, ref err);

			int ver;

			string[] verLine = (lines == null) ? null : lines.FirstOrDefault(w => w[0] == "version" && w.Length > 1);

			if (verLine == null || !int.TryParse(verLine[1], out ver))
			{
				err = "No version in cluster.txt";
				return -1;
			}

			return ver;
		}

		public string GetShare(ref string err)
		{
			return (ReadConfig(share, ref err) == null) ? null : share;
		}

		// This machine is a client when cluster.txt lists it as a CLIENT host
		public bool IsClient()
		{
			string err = "", master;

			List<PxHost> hosts = ReadHosts(share, ref err, out master);

			return hosts != null && hosts.Any(h => h.type == nodeType.CLIENT &&
				String.Compare(PxClusterComUtils.GetUnqualifiedHostName(h.Name), Environment.MachineName, true) == 0);
		}

		public PxHost[] GetHostInfo(ref string err)
		{
			string master;

			List<PxHost> hosts = ReadHosts(share, ref err, out master);

			return (hosts == null) ? null : hosts.ToArray();
		}

		// An unreadable share gives an empty list, with the reason in err
		public List<PxJobInfoEx> QueryJobsFromShare(ref string err)
		{
			List<PxJobInfoEx> jobs = new List<PxJobInfoEx>();

			if (ReadConfig(share, ref err) == null)
			{
				return jobs;
			}

			string file = Path.Combine(share, "jobs.txt");

			if (File.Exists(file))
			{
				foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length >= 5))
				{
					jobs.Add(new PxJobInfoEx { Id = f[0], Name = f[1], Host = f[2], Owner = f[3], Status = f[4] });
				}
			}

			return jobs;
		}

		public string[] GetNodeJobs(string node, ref string err)
		{
			if (ReadConfig(share, ref err) == null)
			{
				return null;
			}

			return QueryJobsFromShare(ref err).Where(j => j.Host == node).Select(j => j.Name).ToArray();
		}

		string LogStateFile
		{
			get
			{
				return Path.Combine(share, "logging.txt");
			}
		}

		// -1: share (service) not reachable, 0: not logging, 1: logging to logFile
		public int IsLogging(ref string logFile)
		{
			string err = "";

			if (ReadConfig(share, ref err) == null)
			{
				return -1;
			}

			if (!File.Exists(LogStateFile))
			{
				return 0;
			}

			logFile = File.ReadAllLines(LogStateFile).FirstOrDefault() ?? "";

			return 1;
		}

		// 0 when logging to file has started; the service writes its first line there
		public int StartLog(string file)
		{
			string logFile = "";

			if (IsLogging(ref logFile) != 0)
			{
				return 1;
			}

			try
			{
				File.AppendAllText(file, DateTime.Now + " : logging started" + Environment.NewLine);
				File.WriteAllText(LogStateFile, file + Environment.NewLine);
			}
			catch (Exception)
			{
				return 1;
			}

			return 0;
		}

		// 0 when the logging that ran has stopped
		public int StopLog()
		{
			string logFile = "";

			if (IsLogging(ref logFile) != 1)
			{
				return 1;
			}

			try
			{
				File.AppendAllText(logFile, DateTime.Now + " : logging stopped" + Environment.NewLine);
			}
			catch (Exception)
			{
			}

			File.Delete(LogStateFile);

			return 0;
		}
	}
}
