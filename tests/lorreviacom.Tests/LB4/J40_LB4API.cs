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
    /// <summary>J40: LB4APIControl (relay settings, BadRequest, retries) and JsonMembers paging against stubs/ucsapi.</summary>
    [Collection("UCS")]
    public class J40_LB4API
    {
        private readonly UCSFixture m_UCS;
        public J40_LB4API(UCSFixture inUCS) { m_UCS = inUCS; }

        private static string doVersion(int inNumber)
        {
            return "{\"ModuleVersionID\":\"V" + inNumber + "\",\"ModuleID\":\"M2\",\"StartTime\":" + (20240101000000L + inNumber * 1000000L) + ",\"ModuleVersionString\":\"1." + inNumber + "\","
                + "\"ModuleEditionNumber\":" + inNumber + ",\"EntryTime\":20240101000000,\"ModuleRelativePath\":\"run.exe\",\"Arguments\":\"\",\"EnvironmentVariables\":[],"
                + "\"StandardOutputEncoding\":0,\"StandardErrorOutputEncoding\":0,\"AcceptReturnCDs\":[0],\"CheckStandardErrorOutput\":true,\"SkipDataDecode\":false,\"SkipDataEncode\":false,"
                + "\"ModuleDescription\":\"d\",\"ModuleURL\":\"u\",\"VersionDescription\":\"v\",\"ModuleLength\":1,\"BaseKey\":\"K\",\"PieceCount\":1,\"PieceSizeMB\":1}";
        }

        [Fact]
        public void J40_LB4APIControl_Modules()
        {
            // the module LB4MOD with three versions joins the stub's data (it reads the file on every request)
            string data = Path.Combine(m_UCS.Root, "ucsapi.json");
            string text = File.ReadAllText(data);
            if (!text.Contains("LB4MOD"))
            {
                text = text.Replace("\"modules\":{", "\"modules\":{\"LB4MOD\":{\"ModuleID\":\"M2\",\"ModuleCD\":\"LB4MOD\",\"Versions\":[" + doVersion(1) + "," + doVersion(3) + "," + doVersion(2) + "]},");
                File.WriteAllText(data, text);
            }
            string ownerID = Code_OwnerCD.GetID(UCSFixture.OwnerCD);
            var relay = new INIRelayENV(m_UCS.WriteRelayENV("J40RelayENV.ini", UCSFixture.Password));
            using (var api = new LB4APIControl(relay))
            {
                var found = api.CallAPI_RetryControl(c => c.Get("/lb4api/2019-01-10/Owners/" + ownerID + "/Modules/cd@LB4MOD"));
                Assert.Equal(HttpStatusCode.OK, found.HttpStatus);
                // BadRequest is handed back at once, not retried
                var missing = api.CallAPI_RetryControl(c => c.Get("/lb4api/2019-01-10/Owners/" + ownerID + "/Modules/cd@NOMOD"));
                Assert.Equal(BadRequest_ErrorCD.E9622, missing.BadRequest_ErrorCD);

                // pages of one member each (Skip 0, 1, 2) until hasNext is false, newest first
                var args = new Dictionary<string, string> { { "Count", "1" } };
                JsonModuleVersion[] versions = JsonMembers<JsonModuleVersion>.GetMembers(api.UCSRestClient, "/lb4api/2019-01-10/Owners/" + ownerID + "/Modules/cd@LB4MOD/Versions", args);
                Assert.Equal(new[] { "V3", "V2", "V1" }, Array.ConvertAll(versions, v => v.ModuleVersionID));
                Assert.Equal("2", args["Skip"]);
            }
        }

        [Fact]
        public void J40_LB4APIControl_RetryOver()
        {
            INILB4API ini = INILB4API.INIInstance;
            int retry = ini.RetryCount, interval = ini.RetryIntervalMilliseconds;
            ini.RetryCount = 1;
            ini.RetryIntervalMilliseconds = 10;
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
                Assert.Equal(2, calls);
            }
            finally
            {
                ini.RetryCount = retry;
                ini.RetryIntervalMilliseconds = interval;
            }
        }

        /// <summary>MyArgumentsBase2 reads the program's own command line: a small program built with mcs runs it.</summary>
        [Theory]
        [InlineData("-am APIConfig -ini J40RelayENV.ini", "APIConfig OWNER1")]
        [InlineData("-ini J40RelayENV.ini -o owner2", "APIConfig OWNER2")]
        [InlineData("-am APIConfig -ini none.ini", "API Config Not Found")]
        [InlineData("-ini none.ini", "Access Info Not Found")]
        [InlineData("-am Other", "Invalid -am")]
        [InlineData("-ini J40RelayENV.ini -o 1BAD", "Invalid -o")]
        public void J40_MyArgumentsBase2(string inArguments, string inOutput)
        {
            m_UCS.WriteRelayENV("J40RelayENV.ini", UCSFixture.Password);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "J40Args.exe");
            lock (typeof(J40_LB4API))
            {
                if (!File.Exists(exe))
                {
                    string src = Path.Combine(m_UCS.Root, "J40Args.cs");
                    File.WriteAllText(src, "class P { static void Main() { try { using (var a = new lorrevia.com.LB4.Common.MyArgumentsBase2()) "
                        + "System.Console.Write(a.AccountMode + \" \" + a.OwnerCD); } catch (System.Exception e) { System.Console.Write(e.Message); } } }");
                    Assert.Equal("", doRun("mcs", "-r:\"" + typeof(LB4APIControl).Assembly.Location + "\" -out:\"" + exe + "\" \"" + src + "\""));
                }
            }
            Assert.Equal(inOutput, doRun("mono", "\"" + exe + "\" -ifp \"" + Path.Combine(m_UCS.Root, "Relay") + "\" " + inArguments));
        }

        private static string doRun(string inFile, string inArguments)
        {
            var info = new ProcessStartInfo(inFile, inArguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Trim();
            }
        }
    }
}
