using System;
using System.IO;
using System.Windows.Forms;
using LB4ModuleInfo;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Relay.Common;
using lorreviacom.Tests.UCS;
using Xunit;

namespace lorreviacom.Tests.ModuleInfo
{
    /// <summary>
    /// LB4ModuleInfo's surroundings: stubs/ucsapi with the UCS settings (UCSFixture), the relay settings
    /// UCSRelayENV.ini the form reads, a module file to point at, and the CLI folder the form looks in.
    /// </summary>
    public sealed class ModuleInfoFixture : IDisposable
    {
        public UCSFixture UCS { get; } = new UCSFixture();
        public string Folder { get; }
        public string ModuleFile { get; }
        /// <summary>&lt;parent of the program folder&gt;/CLI, where the form looks for the upload tool.</summary>
        public string CLIFolder { get; } = Path.Combine(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName, "CLI");

        public ModuleInfoFixture()
        {
            Folder = UCS.Sub("ModuleInfo");
            ModuleFile = Path.Combine(Folder, "module.sh");
            File.WriteAllText(ModuleFile, "#!/bin/sh\n");
            if (Directory.Exists(CLIFolder)) Directory.Delete(CLIFolder, true);
        }

        /// <summary>Writes UCSRelayENV.ini (through INIRelayENV) pointing at the stub, or removes it.</summary>
        public void RelayENV(bool inExists)
        {
            FileInfo wFile = new FileInfo(Path.Combine(INISystem.INIFileFolderPath, INIRelayENV.DefaultFileName));
            if (wFile.Exists) wFile.Delete();
            if (!inExists) return;
            INIRelayENV wEnv = new INIRelayENV(wFile);
            wEnv.FQDN = "127.0.0.1";
            wEnv.Port = UCS.Port;
            wEnv.PrimaryOwnerCD = UCSFixture.OwnerCD;
            wEnv.UserCD = UCSFixture.UserCD;
            wEnv.Password = UCSFixture.Password;
            wEnv.Save();
        }

        /// <summary>The stub's data: OWNER1 (its user) with module MODULE_A, whose one version starts at the given time.</summary>
        public void ServerModule(DateTime inStartTimeUtc)
        {
            long wStart = (long)(inStartTimeUtc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            File.WriteAllText(Path.Combine(UCS.Root, "ucsapi.json"), "{\"owners\":{\"" + UCSFixture.OwnerCD + "\":{\"owner\":{\"OwnerName\":\"Owner One\"},"
                + "\"users\":{\"" + UCSFixture.UserCD + "\":\"" + UCSFixture.Password + "\"},"
                + "\"modules\":{\"MODULE_A\":{\"ModuleID\":\"M1\",\"ModuleCD\":\"MODULE_A\",\"Versions\":[{\"ModuleVersionID\":\"V1\",\"ModuleID\":\"M1\","
                + "\"StartTime\":" + wStart + ",\"ModuleVersionString\":\"1\",\"ModuleEditionNumber\":1,\"EntryTime\":0,\"ModuleRelativePath\":\"module.sh\","
                + "\"Arguments\":\"\",\"EnvironmentVariables\":[],\"StandardOutputEncoding\":0,\"StandardErrorOutputEncoding\":0,\"AcceptReturnCDs\":[0],"
                + "\"CheckStandardErrorOutput\":true,\"SkipDataDecode\":false,\"SkipDataEncode\":false,\"ModuleDescription\":\"\",\"ModuleURL\":\"\","
                + "\"VersionDescription\":\"\",\"ModuleLength\":0,\"BaseKey\":\"K\",\"PieceCount\":0,\"PieceSizeMB\":0}]}}}}}");
        }

        /// <summary>The text of message msg[inMessageCD] as the form shows it.</summary>
        public static string Msg(int inMessageCD, params string[] inValues)
        {
            return new LB4ModuleInfoResource().GetMessage(inMessageCD, inValues);
        }

        /// <summary>A start time as the picker holds it (whole seconds), the given days from now.</summary>
        public static DateTime InDays(int inDays)
        {
            DateTime wNow = DateTime.Now;
            return new DateTime(wNow.Year, wNow.Month, wNow.Day, wNow.Hour, wNow.Minute, wNow.Second).AddDays(inDays);
        }

        /// <summary>Types the owner, the module and its file, and ticks the start time with the given value.</summary>
        public void Fill(ModuleInfoApp inApp, string inOwnerCD, string inModuleCD, DateTime inStartTime)
        {
            inApp.SetText("textBoxOwnerCD", inOwnerCD);
            inApp.SetText("textBoxModuleCD", inModuleCD);
            inApp.SetText("textBoxModuleFilePath", ModuleFile);
            inApp.Ui(() => inApp.Control<CheckBox>("checkBoxVersionStartTime").Checked = true);
            inApp.Ui(() => inApp.Control<DateTimePicker>("dateTimePickerVersionStartTime").Value = inStartTime);
        }

        public void Dispose()
        {
            if (Directory.Exists(CLIFolder)) Directory.Delete(CLIFolder, true);
            UCS.Dispose();
        }
    }

    [CollectionDefinition("LB4ModuleInfo", DisableParallelization = true)]
    public class ModuleInfoCollection : ICollectionFixture<ModuleInfoFixture> { }
}
