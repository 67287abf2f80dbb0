/*
 * Decides how the program reaches the LB4 API, through an INI relay file or through an installed
 * agent, and builds the matching LB4APIControl. It then settles the owner code and, when a
 * subclass registers -t, resolves the task through that control. The constructor's order matters:
 * the account mode fixes the default owner code, -o may replace it, OwnerID is derived from the
 * result, and the task request embeds OwnerID. This object owns the control and disposes it in its
 * release method.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Json;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Relay.Common;
using lorrevia.com.UCS.Rest;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace lorrevia.com.LB4.Common
{
	public class MyArgumentsBase2 : DisposeBase
	{
		protected EXEArguments EXEArguments { get; private set; }

		public LB4APIControl LB4APIControl { get; private set; }

		public INIRelayENV INIRelayENV { get; private set; }

		private const string c_INIFileFolderPath = "-ifp";
		private const string c_INIFileName = "-ini";

		protected const string c_AccountMode = "-am";

		private MyArgumentsBase2.AccountModeCode m_AccountMode;

		public MyArgumentsBase2.AccountModeCode AccountMode
		{
			get
			{
				return this.m_AccountMode;
			}
		}

		protected const string c_OwnerCD = "-o";

		private string m_OwnerCD;

		public string OwnerCD
		{
			get
			{
				return this.m_OwnerCD;
			}
		}

		public string OwnerID { get; private set; }

		protected const string c_TaskCD = "-t";

		private string m_TaskCD;

		public string TaskCD
		{
			get
			{
				return this.m_TaskCD;
			}
		}

		public string TaskID { get; private set; }

		public string TaskName { get; private set; }

		public JsonTask JsonTask { get; private set; }

		/// <summary>
		/// Defaults for -am, -ifp, -ini and -o are registered here. A subclass adds its own
		/// switches through AddArgumentDictionary before EXEArguments is built.
		/// </summary>
		public MyArgumentsBase2()
		{
			this.AddRelease(new ReleaseMethod(this.doRelease));
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("-am", MyArgumentsBase2.AccountModeCode.Auto.ToString());
			dictionary.Add("-ifp", UCSEnvironments.BRGEnvironments.INIFileFolderPath);
			dictionary.Add("-ini", INIRelayENV.DefaultFileName);
			dictionary.Add("-o", string.Empty);
			this.AddArgumentDictionary(dictionary);
			this.EXEArguments = new EXEArguments(dictionary);
			this.LB4APIControl = this.doGetLB4APIControl();
			this.doCheckOwner();
			this.OwnerID = Code_OwnerCD.GetID(this.OwnerCD);
			// The task is resolved only when a subclass added -t to the dictionary; once it is
			// added, an empty value throws in doCheckTask.
			if (!dictionary.ContainsKey("-t"))
				return;
			this.doCheckTask();
		}

		/// <summary>
		/// Setting the property to null after Dispose keeps a second release from disposing the
		/// control again.
		/// </summary>
		private void doRelease()
		{
			if (this.LB4APIControl == null)
				return;
			this.LB4APIControl.Dispose();
			this.LB4APIControl = null;
		}

		protected virtual void AddArgumentDictionary(Dictionary<string, string> inArgumentDictionary)
		{
		}

		/// <summary>
		/// -am is parsed case-insensitively. Auto prefers a valid relay INI file, which makes the
		/// mode APIConfig, and otherwise falls back to the installed agent, which makes it Agent,
		/// so AccountMode is never Auto after this returns. An explicit Agent or APIConfig throws a
		/// UserException when its source is missing instead of falling back. Each branch also sets
		/// the default owner code from its source.
		/// </summary>
		private LB4APIControl doGetLB4APIControl()
		{
			if (!EnumMethod.TryParse<MyArgumentsBase2.AccountModeCode>(this.EXEArguments["-am"], true, out this.m_AccountMode))
				throw new EXEArgumentsErrorException("Invalid -am");
			if (this.m_AccountMode == MyArgumentsBase2.AccountModeCode.Auto)
			{
				INIRelayENV relayEnv = this.doGetRelayENV();
				if (relayEnv == null)
				{
					if (INIAgentENV.AgentNotInstall)
						throw new UserException("Access Info Not Found");
					this.m_AccountMode = MyArgumentsBase2.AccountModeCode.Agent;
					this.m_OwnerCD = INIAgentENV.OwnerCD;
					return new LB4APIControl();
				}
				this.m_AccountMode = MyArgumentsBase2.AccountModeCode.APIConfig;
				this.m_OwnerCD = relayEnv.PrimaryOwnerCD;
				return new LB4APIControl(relayEnv);
			}
			if (this.m_AccountMode == MyArgumentsBase2.AccountModeCode.Agent)
			{
				if (INIAgentENV.AgentNotInstall)
					throw new UserException("Agent Not Install");
				this.m_OwnerCD = INIAgentENV.OwnerCD;
				return new LB4APIControl();
			}
			INIRelayENV configRelayEnv = this.doGetRelayENV();
			if (configRelayEnv == null)
				throw new UserException("API Config Not Found");
			this.m_OwnerCD = configRelayEnv.PrimaryOwnerCD;
			return new LB4APIControl(configRelayEnv);
		}

		/// <summary>
		/// Returns null rather than throwing when the path check fails, the file does not exist or
		/// CheckSetting rejects it. This lets Auto fall back to the agent while APIConfig treats
		/// the missing file as an error.
		/// </summary>
		private INIRelayENV doGetRelayENV()
		{
			FileInfo outFileInfo;
			if (FileControl.CheckFilePath(this.EXEArguments["-ifp"], this.EXEArguments["-ini"], out outFileInfo) != CheckPathResultCode.OK)
				return null;
			if (!outFileInfo.Exists)
				return null;
			INIRelayENV iniRelayEnv = new INIRelayENV(outFileInfo);
			if (!iniRelayEnv.CheckSetting())
				return null;
			return iniRelayEnv;
		}

		/// <summary>
		/// An empty -o keeps the owner code chosen by the account mode. In Agent mode any -o is
		/// rejected, since that owner comes from the agent's settings.
		/// </summary>
		private void doCheckOwner()
		{
			string inCD = this.EXEArguments["-o"];
			if (string.IsNullOrEmpty(inCD))
				return;
			if (this.AccountMode == MyArgumentsBase2.AccountModeCode.Agent)
				throw new EXEArgumentsErrorException("Specified -o");
			if (Code_OwnerCD.Check_All(inCD, out this.m_OwnerCD) != Code_OwnerCD.CheckResultCode.OK)
				throw new EXEArgumentsErrorException("Invalid -o");
		}

		private void doCheckTask()
		{
			string inCD = this.EXEArguments["-t"];
			if (string.IsNullOrEmpty(inCD))
				throw new EXEArgumentsErrorException("Not Specified -t");
			if (Code_LB4TaskCD.Check(inCD, out this.m_TaskCD) != Code_LB4TaskCD.CheckResultCode.OK)
				throw new EXEArgumentsErrorException("Invalid -t");
			UCSResultInfo ucsResultInfo = this.LB4APIControl.CallAPI_RetryControl(new LB4APIControl.CallAPI(this.doGetJsonTask));
			if (ucsResultInfo.HttpStatus == HttpStatusCode.BadRequest)
				throw new EXEArgumentsErrorException(ucsResultInfo.BadRequest_Description);
			this.JsonTask = JsonTask.GetObject(ucsResultInfo.Content);
			this.TaskID = this.JsonTask.TaskID;
			this.TaskName = this.JsonTask.TaskName;
		}

		/// <summary>
		/// Passed as the callback to CallAPI_RetryControl, which supplies the client. It reads
		/// OwnerID and TaskCD, so both must be set before the call.
		/// </summary>
		private UCSResultInfo doGetJsonTask(UCSRestClient inUCSRestClient)
		{
			return inUCSRestClient.Get(string.Format("/lb4api/2019-01-10/Owners/{0}/Tasks/cd@{1}", this.OwnerID, this.TaskCD));
		}

		public enum AccountModeCode
		{
			Auto,
			Agent,
			APIConfig,
		}
	}
}
