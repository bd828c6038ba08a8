// Stand-in for Beldevel.BRIDEVIK.ServiceTools (ServiceInstaller, ServiceState, ScmAccessRights): the Windows service
// control manager of the cluster machines. This stand-in keeps each machine's services as files in the cluster share
// (the folder named by BELDEVEL_CLUSTER_SHARE):
//   services/<machine>.<service>   line 1: Stopped or Running, line 2: display name, line 3: command line
// Machine "" is this machine (Environment.MachineName). No such file: NotFound; no share folder: Unknown and no access.
// Account and password are not used.
using System;
using System.IO;

namespace Beldevel.BRIDEVIK.ServiceTools
{
	public enum ServiceState
	{
		Unknown,
		NotFound,
		Stopped,
		Running
	}

	[Flags]
	public enum ScmAccessRights
	{
		Connect = 0x0001,
		AllAccess = 0xF003F
	}

	public static class ServiceInstaller
	{
		static string ServiceFile(string machine, string service)
		{
			string share = Environment.GetEnvironmentVariable("BELDEVEL_CLUSTER_SHARE");

			if (String.IsNullOrEmpty(share) || !Directory.Exists(share))
			{
				return null;
			}

			return Path.Combine(share, "services", (String.IsNullOrEmpty(machine) ? Environment.MachineName : machine) + "." + service);
		}

		public static bool HasAccess(string machine, ScmAccessRights rights)
		{
			return ServiceFile(machine, "") != null;
		}

		public static ServiceState GetServiceStatus(string machine, string service)
		{
			string file = ServiceFile(machine, service);

			if (file == null)
			{
				return ServiceState.Unknown;
			}

			if (!File.Exists(file))
			{
				return ServiceState.NotFound;
			}

			ServiceState state;

			return Enum.TryParse(File.ReadAllLines(file)[0], out state) ? state : ServiceState.Unknown;
		}

		static void ChangeState(string machine, string service, ServiceState from, ServiceState to)
		{
			ServiceState cur = GetServiceStatus(machine, service);

			if (cur != from)
			{
				throw new InvalidOperationException("Service " + service + " is " + cur + ", not " + from);
			}

			string file = ServiceFile(machine, service);
			string[] lines = File.ReadAllLines(file);

			lines[0] = to.ToString();
			File.WriteAllLines(file, lines);
		}

		public static void StartService(string machine, string service)
		{
			ChangeState(machine, service, ServiceState.Stopped, ServiceState.Running);
		}

		public static void StopService(string machine, string service)
		{
			ChangeState(machine, service, ServiceState.Running, ServiceState.Stopped);
		}

		public static void Install(string machine, string service, string displayName, string commandLine, string account, string password)
		{
			ServiceState cur = GetServiceStatus(machine, service);

			if (cur != ServiceState.NotFound)
			{
				throw new InvalidOperationException("Cannot install service " + service + ": it is " + cur);
			}

			string file = ServiceFile(machine, service);

			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, new string[] { ServiceState.Stopped.ToString(), displayName, commandLine });
		}

		public static void Uninstall(string machine, string service)
		{
			ServiceState cur = GetServiceStatus(machine, service);

			if (cur == ServiceState.NotFound || cur == ServiceState.Unknown)
			{
				throw new InvalidOperationException("Cannot uninstall service " + service + ": it is " + cur);
			}

			File.Delete(ServiceFile(machine, service));
		}
	}
}
