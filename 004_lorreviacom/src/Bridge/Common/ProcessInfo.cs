/*
 * Wraps a Process and adds its command line and parent process id, each fetched with a WMI query
 * on Win32_Process on first read and then cached. Static helpers build wrappers from a process
 * name or look a process up by id. The constructor registers doRelease, so disposing the wrapper
 * also disposes the Process it holds.
 */
using System.Diagnostics;
using System.Management;

namespace lorrevia.com.Bridge.Common
{
	public class ProcessInfo : DisposeBase
	{
		public Process Process { get; private set; }

		/// <summary>
		/// Returns an empty array when no process has that name. Each wrapper owns the Process it
		/// holds.
		/// </summary>
		public static ProcessInfo[] GetProcessInfos(string inProcessName)
		{
			ProcessInfo[] tmpRet;
			Process[] tmpProcesses = Process.GetProcessesByName(inProcessName);
			tmpRet = new ProcessInfo[tmpProcesses.Length];
			for (int i = 0; i < tmpProcesses.Length; i++)
			{
				tmpRet[i] = new ProcessInfo(tmpProcesses[i]);
			}
			return tmpRet;
		}
		public static ProcessInfo GetProcessInfo(int inPID)
		{
			Process tmpProcess = GetProcess(inPID);
			if (tmpProcess == null)
			{
				return null;
			}

			return new ProcessInfo(tmpProcess);
		}
		/// <summary>
		/// Scans every running process and returns null when no process has that id.
		/// </summary>
		public static Process GetProcess(int inPID)
		{
			Process[] tmpProcesses = Process.GetProcesses();
			foreach (Process tmpProcess in tmpProcesses)
			{
				if (tmpProcess.Id == inPID)
				{
					return tmpProcess;
				}
			}
			return null;
		}
		private string m_CommandLine;
		public string CommandLine
		{
			get
			{
				if (m_CommandLine == null)
				{
					// An empty string counts as cached too, so a command line that cannot be read
					// is queried only once.
					m_CommandLine = doGetCommandLine(this.Process.Id);
				}
				return m_CommandLine;
			}
		}
		private static string doGetCommandLine(int inProcessID)
		{
			using (ManagementObjectSearcher tmpManagementObjectSearcher = new ManagementObjectSearcher())
			{
				// The id is an int, so the query text needs no quoting.
				tmpManagementObjectSearcher.Query.QueryString = @"SELECT CommandLine FROM Win32_Process WHERE ProcessId = " + inProcessID.ToString();
				using (ManagementObjectCollection tmpManagementObjectCollection = tmpManagementObjectSearcher.Get())
				{
					foreach (ManagementObject tmpManagementObject in tmpManagementObjectCollection)
					{
						PropertyData tmpPropertyData = tmpManagementObject.Properties["CommandLine"];
						if (tmpPropertyData == null)
						{
							continue;
						}
						if (tmpPropertyData.Value == null)
						{
							continue;
						}
						return tmpPropertyData.Value.ToString();
					}
					// Empty when there are no rows or the property value is null.
					return string.Empty;
				}
			}
		}
		private int? m_ParentPID;
		public int ParentPID
		{
			get
			{
				if (m_ParentPID == null)
				{
					// When no row is found, int.MinValue is cached and returned, so callers must
					// treat that value as "unknown".
					m_ParentPID = doGetParentPID(Process.Id);
				}
				return m_ParentPID.Value;
			}
		}
		private static int doGetParentPID(int inProcessID)
		{
			using (ManagementObjectSearcher tmpManagementObjectSearcher = new ManagementObjectSearcher())
			{
				tmpManagementObjectSearcher.Query.QueryString = @"SELECT ParentProcessId FROM Win32_Process WHERE ProcessId = " + inProcessID.ToString();
				using (ManagementObjectCollection tmpManagementObjectCollection = tmpManagementObjectSearcher.Get())
				{
					foreach (ManagementObject tmpManagementObject in tmpManagementObjectCollection)
					{
						PropertyData tmpPropertyData = tmpManagementObject.Properties["ParentProcessId"];
						if (tmpPropertyData == null)
						{
							continue;
						}
						if (tmpPropertyData.Value == null)
						{
							continue;
						}
						// int.Parse throws if the value text is not an integer, and that exception
						// reaches the ParentPID caller.
						return int.Parse(tmpPropertyData.Value.ToString());
					}
					return int.MinValue;
				}
			}
		}
		public ProcessInfo(Process inProcess)
			: base()
		{
			// Registered first, so disposal releases the Process however the instance was created.
			this.AddRelease(this.doRelease);
			this.Process = inProcess;
			this.m_CommandLine = null;
			m_ParentPID = null;
		}
		private void doRelease()
		{
			if (this.Process != null)
			{
				this.Process.Dispose();
			}
		}
	}
}
