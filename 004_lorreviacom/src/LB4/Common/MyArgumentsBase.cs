/*
 * Reads the switches -o, -t, -m and -q through EXEArguments and creates the REST client from the
 * INI settings. It then resolves the owner, task and module codes into IDs, names and JSON objects
 * by calling the REST API. Subclasses extend it by adding argument entries and by supplying
 * default owner and module codes. The owner lookup must run before the task and module lookups,
 * because their request paths embed OwnerID. Invalid or unresolved values raise
 * EXEArgumentsErrorException.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Json;
using lorrevia.com.UCS.Json;
using lorrevia.com.UCS.Relay.Common;
using lorrevia.com.UCS.Rest;
using System;
using System.Collections.Generic;
using System.Net;

namespace lorrevia.com.LB4.Common
{
	public class MyArgumentsBase : DisposeBase
	{
		public INIRelayENV INIRelayENV { get; private set; }

		public UCSRestClient UCSRestClient { get; private set; }

		private bool? m_Quiet;

		/// <summary>
		/// False unless -q was given and parsed.
		/// </summary>
		public bool Quiet
		{
			get
			{
				if (!this.m_Quiet.HasValue)
					return false;
				return this.m_Quiet.Value;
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

		public string OwnerName { get; private set; }

		public JsonOwner JsonOwner { get; private set; }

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

		protected const string c_ModuleCD = "-m";

		private string m_ModuleCD;

		public string ModuleCD
		{
			get
			{
				return this.m_ModuleCD;
			}
		}

		public string ModuleID { get; private set; }

		public string ModuleName { get; private set; }

		public JsonModule JsonModule { get; private set; }

		protected const string c_Quiet = "-q";

		/// <summary>
		/// Both virtual hooks run from this constructor, so an override executes before the derived
		/// class's own constructor body and cannot rely on fields set there.
		/// </summary>
		public MyArgumentsBase()
		{
			Dictionary<string, string> inArgumentDictionary = new Dictionary<string, string>();
			this.AddArgumentDictionary(inArgumentDictionary);
			this.GetArguments(new EXEArguments(inArgumentDictionary));
		}

		protected virtual void AddArgumentDictionary(Dictionary<string, string> inArgumentDictionary)
		{
			INIRestClient.SetArgumentDictionary(inArgumentDictionary);
		}

		/// <summary>
		/// The client is created first because every lookup below sends its request through
		/// UCSRestClient.
		/// </summary>
		protected virtual void GetArguments(EXEArguments inEXEArguments)
		{
			this.doGetUCSCLient(inEXEArguments);
			if (inEXEArguments.Contains("-o"))
				this.doCheckOwner(inEXEArguments);
			if (inEXEArguments.Contains("-t"))
				this.doCheckTask(inEXEArguments);
			if (inEXEArguments.Contains("-m"))
				this.doCheckModule(inEXEArguments);
			if (!inEXEArguments.Contains("-q"))
				return;
			this.doCheckQuiet(inEXEArguments);
		}

		private void doGetUCSCLient(EXEArguments inEXEArguments)
		{
			INIRestClient iniRestClient = new INIRestClient(inEXEArguments);
			this.INIRelayENV = iniRestClient.INIRelayENV;
			this.UCSRestClient = iniRestClient.UCSRestClient;
		}

		/// <summary>
		/// An empty -o falls back first to GetDefaultOwnerCD and then to the INI's primary owner.
		/// Check_All writes its normalized code back into m_OwnerCD. That code is then used to
		/// derive OwnerID and fetch the owner record, and a BadRequest reply is reported together
		/// with the owner code.
		/// </summary>
		private void doCheckOwner(EXEArguments inEXEArguments)
		{
			this.m_OwnerCD = inEXEArguments["-o"];
			if (string.IsNullOrEmpty(this.m_OwnerCD))
			{
				this.m_OwnerCD = this.GetDefaultOwnerCD();
				if (string.IsNullOrEmpty(this.m_OwnerCD))
					this.m_OwnerCD = this.INIRelayENV.PrimaryOwnerCD;
			}
			if (Code_OwnerCD.Check_All(this.m_OwnerCD, out this.m_OwnerCD) != Code_OwnerCD.CheckResultCode.OK)
				throw new EXEArgumentsErrorException("Invalid OwnerCD " + this.m_OwnerCD);
			this.OwnerID = Code_OwnerCD.GetID(this.OwnerCD);
			UCSResultInfo ucsResultInfo = this.UCSRestClient.Get(string.Format("/api/2014-11-23/Owners/{0}", this.OwnerID));
			if (ucsResultInfo.HttpStatus == HttpStatusCode.BadRequest)
				throw new EXEArgumentsErrorException(ucsResultInfo.BadRequest_Description + " " + this.m_OwnerCD);
			this.JsonOwner = JsonOwner.GetObject(ucsResultInfo.Content);
			this.OwnerName = this.JsonOwner.OwnerName;
		}

		protected virtual string GetDefaultOwnerCD()
		{
			return string.Empty;
		}

		/// <summary>
		/// -t has no default, so an empty value throws before any request is sent. The task is
		/// looked up by code under OwnerID, which is set only when -o was also processed.
		/// </summary>
		private void doCheckTask(EXEArguments inEXEArguments)
		{
			this.m_TaskCD = inEXEArguments["-t"];
			if (string.IsNullOrEmpty(this.m_TaskCD))
				throw new EXEArgumentsErrorException("Not Specified -t");
			if (Code_LB4TaskCD.Check(inEXEArguments["-t"], out this.m_TaskCD) != Code_LB4TaskCD.CheckResultCode.OK)
				throw new EXEArgumentsErrorException("Invalid -t");
			UCSResultInfo ucsResultInfo = this.UCSRestClient.Get(string.Format("/lb4api/2019-01-10/Owners/{0}/Tasks/cd@{1}", this.OwnerID, this.TaskCD));
			if (ucsResultInfo.HttpStatus == HttpStatusCode.BadRequest)
				throw new EXEArgumentsErrorException(ucsResultInfo.BadRequest_Description);
			this.JsonTask = JsonTask.GetObject(ucsResultInfo.Content);
			this.TaskID = this.JsonTask.TaskID;
			this.TaskName = this.JsonTask.TaskName;
		}

		/// <summary>
		/// An empty -m falls back to GetDefaultModuleCD and throws only if that also yields
		/// nothing. The module is then fetched by code under OwnerID.
		/// </summary>
		private void doCheckModule(EXEArguments inEXEArguments)
		{
			this.m_ModuleCD = inEXEArguments["-m"];
			if (string.IsNullOrEmpty(this.m_ModuleCD))
			{
				this.m_ModuleCD = this.GetDefaultModuleCD();
				if (string.IsNullOrEmpty(this.m_ModuleCD))
					throw new EXEArgumentsErrorException("Not Specified -m");
			}
			if (Code_LB4ModuleCD.Check(this.m_ModuleCD, out this.m_ModuleCD) != Code_LB4ModuleCD.CheckResultCode.OK)
				throw new EXEArgumentsErrorException("Invalid ModuleCD " + this.m_ModuleCD);
			UCSResultInfo ucsResultInfo = this.UCSRestClient.Get(string.Format("/lb4api/2019-01-10/Owners/{0}/Modules/cd@{1}", this.OwnerID, this.ModuleCD));
			if (ucsResultInfo.HttpStatus == HttpStatusCode.BadRequest)
				throw new EXEArgumentsErrorException(ucsResultInfo.BadRequest_Description + " " + this.OwnerCD + "/" + this.ModuleCD);
			this.JsonModule = JsonModule.GetObject(ucsResultInfo.Content);
			this.ModuleID = this.JsonModule.ModuleID;
			this.ModuleName = this.JsonModule.ModuleName;
		}

		protected virtual string GetDefaultModuleCD()
		{
			return string.Empty;
		}

		/// <summary>
		/// Uses bool.TryParse, so it accepts only "true" or "false", in any letter case.
		/// </summary>
		private void doCheckQuiet(EXEArguments inEXEArguments)
		{
			bool result;
			if (!bool.TryParse(inEXEArguments["-q"], out result))
				throw new EXEArgumentsErrorException("Invalid -q");
			this.m_Quiet = new bool?(result);
		}
	}
}
