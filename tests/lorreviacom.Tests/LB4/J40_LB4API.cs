/*
 * Runs the LB4 API client against the stubs/ucsapi server reached through UCSFixture. doAddData
 * adds a module with three versions, a task and a node to the stub's JSON data once. The tests
 * then call the API directly through LB4APIControl and JsonMembers. Other tests use a small
 * program compiled with mcs and run under mono, so that MyArgumentsBase and MyArgumentsBase2 read
 * a real command line. Both the data rewrite and the one-time build lock on this type, since xUnit
 * creates a new instance for each test. The retry test changes the shared INILB4API instance and
 * restores its values in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Common;
using lorrevia.com.LB4.Json;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Relay.Common;
using lorreviacom.Tests.UCS;
using Xunit;

namespace lorreviacom.Tests.LB4
{
    /// <summary>J40: LB4APIControl (relay settings, BadRequest, retries), JsonMembers paging, MyArgumentsBase(2) and ShowCommon against stubs/ucsapi.</summary>
    [Collection("UCS")]
    public class J40_LB4API
    {
        private readonly UCSFixture m_UCS;
        public J40_LB4API(UCSFixture inUCS) { m_UCS = inUCS; }

        private static string doVersion(int inNumber)
        {
            // Builds version n as JSON. StartTime adds n × 1000000 to 20240101000000, which moves
            // the day in this yyyyMMddHHmmss number, so version 3 starts at 20240104000000. The
            // edition is n and the version string is "1.n".
            return "{\"ModuleVersionID\":\"V" + inNumber + "\",\"ModuleID\":\"M2\",\"StartTime\":" + (20240101000000L + inNumber * 1000000L) + ",\"ModuleVersionString\":\"1." + inNumber + "\","
                + "\"ModuleEditionNumber\":" + inNumber + ",\"EntryTime\":20240101000000,\"ModuleRelativePath\":\"run.exe\",\"Arguments\":\"\",\"EnvironmentVariables\":[],"
                + "\"StandardOutputEncoding\":0,\"StandardErrorOutputEncoding\":0,\"AcceptReturnCDs\":[0],\"CheckStandardErrorOutput\":true,\"SkipDataDecode\":false,\"SkipDataEncode\":false,"
                + "\"ModuleDescription\":\"d\",\"ModuleURL\":\"u\",\"VersionDescription\":\"v\",\"ModuleLength\":1,\"BaseKey\":\"K\",\"PieceCount\":1,\"PieceSizeMB\":1}";
        }

        /// <summary>The module LB4MOD (three versions), the task TASK1 and the node N1 join the stub's data (it reads the file on every request).</summary>
        private void doAddData()
        {
            lock (typeof(J40_LB4API))
            {
                string data = Path.Combine(m_UCS.Root, "ucsapi.json");
                string text = File.ReadAllText(data);
                // Once an earlier test has added the data, the file already holds LB4MOD and this
                // returns without writing.
                if (text.Contains("LB4MOD")) return;
                // The nodes and tasks keys and the LB4MOD module are spliced in ahead of the
                // existing module entries by replacing the opening "modules":{ text. The versions
                // go in as 1, 3, 2, so any ordering in the results comes from the server.
                text = text.Replace("\"modules\":{", "\"nodes\":{\"N1\":{\"NodeCD\":\"NODE1\"}},\"tasks\":{\"TASK1\":{\"TaskID\":\"T1\",\"TaskCD\":\"TASK1\",\"TaskName\":\"Task One\",\"Enable\":true,"
                    + "\"TaskDescription\":\"d\",\"SameTaskControl\":0,\"PauseSettingTimeMinutes\":0,\"EnvironmentVariables\":[{\"Key\":\"A\",\"Value\":\"1\"}]}},"
                    + "\"modules\":{\"LB4MOD\":{\"ModuleID\":\"M2\",\"ModuleCD\":\"LB4MOD\",\"ModuleName\":\"Module Two\",\"Enable\":true,\"AgentType\":1,\"RunNodeType\":200,"
                    + "\"OpenRange\":0,\"AccessKeyType\":0,\"DataDownload\":false,\"DataUpload\":false,\"Versions\":[" + doVersion(1) + "," + doVersion(3) + "," + doVersion(2) + "]},");
                File.WriteAllText(data, text);
            }
        }

        [Fact]
        public void J40_LB4APIControl_Modules()
        {
            doAddData();
            // The API paths take the owner's ID, derived from the fixture's owner code.
            string ownerID = Code_OwnerCD.GetID(UCSFixture.OwnerCD);
            // These relay settings carry the correct password, unlike the ones in the retry test.
            var relay = new INIRelayENV(m_UCS.WriteRelayENV("J40RelayENV.ini", UCSFixture.Password));
            using (var api = new LB4APIControl(relay))
            {
                // CallAPI_RetryControl receives a lambda that makes the request, so it can run the
                // request again.
                var found = api.CallAPI_RetryControl(c => c.Get("/lb4api/2019-01-10/Owners/" + ownerID + "/Modules/cd@LB4MOD"));
                Assert.Equal(HttpStatusCode.OK, found.HttpStatus);
                // BadRequest is handed back at once, not retried
                var missing = api.CallAPI_RetryControl(c => c.Get("/lb4api/2019-01-10/Owners/" + ownerID + "/Modules/cd@NOMOD"));
                Assert.Equal(BadRequest_ErrorCD.E9622, missing.BadRequest_ErrorCD);

                // pages of one member each (Skip 0, 1, 2) until hasNext is false, newest first
                var args = new Dictionary<string, string> { { "Count", "1" } };
                // GetMembers writes Skip into the same dictionary for each page, so args still
                // holds the last value afterwards.
                JsonModuleVersion[] versions = JsonMembers<JsonModuleVersion>.GetMembers(api.UCSRestClient, "/lb4api/2019-01-10/Owners/" + ownerID + "/Modules/cd@LB4MOD/Versions", args);
                Assert.Equal(new[] { "V3", "V2", "V1" }, Array.ConvertAll(versions, v => v.ModuleVersionID));
                // With Count 1 and three versions, the last page was fetched at Skip 2.
                Assert.Equal("2", args["Skip"]);
            }
        }

        [Fact]
        public void J40_StepInstance_NoDataDownload_RoundTrip()
        {
            var step = new JsonStepInstance
            {
                TaskID = "T1", TaskCD = "TASK1", TaskName = "Task One", TaskInstanceID = "TI1", StepInstanceID = "SI1", StepID = "S1", StepCD = "STEP1", StepName = "Step One",
                ModuleType = JsonModuleTypeCode.Private, AgentType = JsonAgentTypeCode.WindowsAgent, RunNodeType = JsonRunNodeTypeCode.OwnerNode, Arguments = "-x",
                EnvironmentVariables = new JsonVariable[0], AcceptReturnCDs = new[] { 0 }, WaitingTimeoutMinutes_1st = 5, WaitingTimeoutMinutes_Repeat = 0,
                DataDownload = false, DataUpload = true, StepStatus = JsonStepStatusCode.Running,
            };
            // Serialises the step and parses it back; the checked fields include a zero repeat
            // timeout and a false DataDownload, which come back as they were set.
            JsonStepInstance back = JsonStepInstance.GetObject(step.GetJsonString());
            Assert.Equal(new object[] { "STEP1", 5, 0, false, true },
                new object[] { back.StepCD, back.WaitingTimeoutMinutes_1st, back.WaitingTimeoutMinutes_Repeat, back.DataDownload, back.DataUpload });
        }

        [Fact]
        public void J40_LB4APIControl_RetryOver()
        {
            // INIInstance is shared, so the two settings are saved here and restored in finally.
            INILB4API ini = INILB4API.INIInstance;
            int retry = ini.RetryCount, interval = ini.RetryIntervalMilliseconds;
            ini.RetryCount = 1;
            // A 10 ms interval keeps the wait between tries short.
            ini.RetryIntervalMilliseconds = 10;
            // Counts every request the lambda sends to the server.
            int calls = 0;
            try
            {
                // a wrong password: every answer is 401, which is retried RetryCount times, then given up
                var relay = new INIRelayENV(m_UCS.WriteRelayENV("J40Wrong.ini", "wrong"));
                using (var api = new LB4APIControl(relay))
                {
                    var ex = Assert.Throws<LB4APIControlException>(() => api.CallAPI_RetryControl(c => { calls++; return c.Get("/lb4api/2019-01-10/Owners/x/Modules/cd@LB4MOD"); }));
                    Assert.StartsWith("LB4 API Occurred Exception (Retry Over)", ex.Message);
                }
                // RetryCount 1 means a first try plus one retry, so 2 calls.
                Assert.Equal(2, calls);
            }
            finally
            {
                ini.RetryCount = retry;
                ini.RetryIntervalMilliseconds = interval;
            }
        }

        /// <summary>
        /// The programs' own start: MyArgumentsBase(2) read the process command line, so a small program built with mcs
        /// runs them (J40_CLASS=2: MyArgumentsBase2; else a MyArgumentsBase with -o -t -m -q, shown through ShowCommon).
        /// </summary>
        private const string c_Program = @"using System; using System.Collections.Generic; using lorrevia.com.LB4.Common; using lorrevia.com.LB4.Json;
class Args : MyArgumentsBase {
    protected override void AddArgumentDictionary(Dictionary<string, string> d) { base.AddArgumentDictionary(d); d.Add(""-o"", """"); d.Add(""-t"", """"); d.Add(""-m"", """"); d.Add(""-q"", ""false""); }
}
class P {
    static void Main() {
        try {
            if (Environment.GetEnvironmentVariable(""J40_CLASS"") == ""2"") { using (var a = new MyArgumentsBase2()) Console.Write(a.AccountMode + "" "" + a.OwnerCD); return; }
            using (var a = new Args()) {
                ShowCommon.Write(""Owner"", a.OwnerCD + "" "" + a.OwnerName);
                ShowCommon.Write(""Task"", a.TaskCD + "" "" + a.TaskName);
                ShowCommon.Write(""Environment Variables"", a.JsonTask.EnvironmentVariables);
                ShowCommon.Write(""Module"", a.ModuleCD + "" "" + a.ModuleName);
                ShowCommon.Write(""Agent Type"", (JsonAgentTypeCode?)a.JsonModule.AgentType);
                ShowCommon.Write(""Quiet"", (bool?)a.Quiet);
                ShowCommon.ShowStepSelects(a.UCSRestClient, a.OwnerID, new[] { new JsonStepSelect { StepSelectType = JsonStepSelectTypeCode.Node, StepSelectKey = ""N1"" },
                    new JsonStepSelect { StepSelectType = JsonStepSelectTypeCode.Node, StepSelectKey = ""N9"" } });
            }
        } catch (Exception e) { Console.Write(e.Message); }
    }
}";
        /// <summary>
        /// Static, so all test instances in the run share a single build; it is read and set only
        /// under the lock.
        /// </summary>
        private static bool s_Built;

        private string doRunProgram(string inClass, string inArguments)
        {
            doAddData();
            // The relay settings are rewritten with the correct password before every run.
            m_UCS.WriteRelayENV("J40RelayENV.ini", UCSFixture.Password);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "J40Args.exe");
            lock (typeof(J40_LB4API))
            {
                // Only the first caller compiles; the others, waiting on the lock, then find
                // s_Built already true.
                if (!s_Built)
                {
                    string src = Path.Combine(m_UCS.Root, "J40Args.cs");
                    File.WriteAllText(src, c_Program);
                    // The build counts as done only if mcs prints nothing; the program references
                    // the assembly that holds LB4APIControl.
                    Assert.Equal("", doRun("mcs", "-r:\"" + typeof(LB4APIControl).Assembly.Location + "\" -r:System.Runtime.Serialization -out:\"" + exe + "\" \"" + src + "\"", null));
                    s_Built = true;
                }
            }
            // -ifp points at the fixture's Relay folder, and inClass reaches the program as
            // J40_CLASS to choose the class.
            return doRun("mono", "\"" + exe + "\" -ifp \"" + Path.Combine(m_UCS.Root, "Relay") + "\" " + inArguments, inClass);
        }

        /// <summary>
        /// The expected text follows ShowCommon's layout: a label, padding and the value, then a
        /// blank line and the step selects. task1 and lb4mod, given in lower case, still resolve,
        /// and -q true shows as True.
        /// </summary>
        [Fact]
        public void J40_MyArgumentsBase_ShowCommon()
        {
            // no -o: the relay settings' owner; the node N9 is unknown to the server
            Assert.Equal(string.Join(Environment.NewLine,
                "Owner                               OWNER1 Owner One",
                "Task                                TASK1 Task One",
                "Environment Variables               A:1",
                "Module                              LB4MOD Module Two",
                "Agent Type                          WindowsAgent",
                "Quiet                               True",
                "",
                "Step Select Info",
                "Node                                NODE1",
                "Node                                *UnknownNode*"),
                doRunProgram("1", "-ini J40RelayENV.ini -t task1 -m lb4mod -q true"));
        }

        /// <summary>
        /// The program catches each failure and prints its message, so the expected output is that
        /// message alone.
        /// </summary>
        [Theory]
        [InlineData("-ini J40RelayENV.ini -o OWNER9 -t TASK1 -m LB4MOD", "Owner not found OWNER9")]
        [InlineData("-ini J40RelayENV.ini -t TASK1 -m MOD9", "Module not found OWNER1/MOD9")]
        [InlineData("-ini J40RelayENV.ini -t TASK1 -m LB4MOD -q yes", "Invalid -q")]
        [InlineData("-ini none.ini -t TASK1 -m LB4MOD", "Not Found -ini")]
        public void J40_MyArgumentsBase_Rejects(string inArguments, string inOutput)
        {
            Assert.Equal(inOutput, doRunProgram("1", inArguments));
        }

        /// <summary>
        /// Without -am the mode reads as APIConfig, and -o owner2 comes out as OWNER2; a missing
        /// -ini file gives a different message depending on -am.
        /// </summary>
        [Theory]
        [InlineData("-am APIConfig -ini J40RelayENV.ini", "APIConfig OWNER1")]
        [InlineData("-ini J40RelayENV.ini -o owner2", "APIConfig OWNER2")]
        [InlineData("-am APIConfig -ini none.ini", "API Config Not Found")]
        [InlineData("-ini none.ini", "Access Info Not Found")]
        [InlineData("-am Other", "Invalid -am")]
        [InlineData("-ini J40RelayENV.ini -o 1BAD", "Invalid -o")]
        public void J40_MyArgumentsBase2(string inArguments, string inOutput)
        {
            Assert.Equal(inOutput, doRunProgram("2", inArguments));
        }

        private static string doRun(string inFile, string inArguments, string inClass)
        {
            // Output is redirected so it can be returned, and no shell is used.
            var info = new ProcessStartInfo(inFile, inArguments) { UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables["J40_CLASS"] = inClass;
            using (Process p = Process.Start(info))
            {
                // Reading to the end before WaitForExit keeps a full output pipe from blocking the
                // child process.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Trim removes the trailing newline, which the expected strings leave out.
                return output.Trim();
            }
        }
    }
}
