/*
 * UI tests of the LB4ModuleInfo editor. ModuleInfoApp runs the program, records the message-box
 * texts and picks the file named by DialogFile in each file dialog. ModuleInfoFixture supplies the
 * folders, the relay environment, server module data and the Msg texts. Every class shares the
 * "LB4ModuleInfo" collection, so they use one fixture, and each test sets RelayENV before starting
 * the app so that earlier tests do not leave their setting behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static lorreviacom.Tests.ModuleInfo.ModuleInfoFixture;

namespace lorreviacom.Tests.ModuleInfo
{
    /// <summary>J2: start (relay settings checked), New / Open / Save / Save as with the field checks, start-time box.</summary>
    [Collection("LB4ModuleInfo")]
    public class J2_ModuleInfoEditor
    {
        private readonly ModuleInfoFixture m_Fixture;
        public J2_ModuleInfoEditor(ModuleInfoFixture inFixture) { m_Fixture = inFixture; }

        [Fact]
        public void J2_Start_WithoutRelaySettings_Shows5000AndCloses()
        {
            // Without relay settings, start-up shows only message 5000 and the program thread
            // ends.
            m_Fixture.RelayENV(false);
            using (ModuleInfoApp app = new ModuleInfoApp())
            {
                Assert.Equal(new[] { Msg(5000) }, app.Messages);
                Assert.False(app.Running);
            }
        }

        [Fact]
        public void J2_NewSaveOpen()
        {
            m_Fixture.RelayENV(true);
            string file = Path.Combine(m_Fixture.Folder, "j2.lb4moduleinfo");
            using (ModuleInfoApp app = new ModuleInfoApp())
            {
                Assert.Equal("*** New File ***", app.Text("StatusLabel1"));
                // On a new file the start-time picker stays disabled until Fill sets the
                // start-time box.
                Assert.False(app.Ui(() => app.Control<DateTimePicker>("dateTimePickerVersionStartTime").Enabled));

                // An empty owner CD is refused with its label before the file dialog opens.
                app.Click("menuFile_SaveAs_Click");
                Assert.Equal(Msg(1000, "Onwer CD"), app.Messages.Last());

                // The start-time box enables the picker.
                DateTime start = InDays(2);
                // The owner CD is given lower case with spaces. After saving it reads "OWNER1", so
                // the editor trims it and converts it to upper case.
                m_Fixture.Fill(app, " owner1 ", "MODULE_A", start);
                Assert.True(app.Ui(() => app.Control<DateTimePicker>("dateTimePickerVersionStartTime").Enabled));

                app.DialogFile = file;
                app.Click("menuFile_SaveAs_Click");
                Assert.Equal(Msg(3200), app.Messages.Last());
                // After Save as, the status bar shows the full path.
                Assert.Equal(file, app.Text("StatusLabel1"));
                Assert.Equal("OWNER1", app.Text("textBoxOwnerCD"));

                // New: nothing unsaved, so no question; the fields are cleared.
                int seen = app.Messages.Count;
                app.Click("menuFile_NewFile_Click");
                Assert.Equal(seen, app.Messages.Count);
                Assert.Equal(new[] { "*** New File ***", "" }, new[] { app.Text("StatusLabel1"), app.Text("textBoxOwnerCD") });

                // Open reads the saved file back, start time included.
                app.Click("menuFile_Open_Click");
                Assert.Equal(new[] { "j2.lb4moduleinfo", "OWNER1", "MODULE_A", m_Fixture.ModuleFile },
                    new[] { "StatusLabel1", "textBoxOwnerCD", "textBoxModuleCD", "textBoxModuleFilePath" }.Select(app.Text));
                Assert.Equal(start, app.Ui(() => app.Control<DateTimePicker>("dateTimePickerVersionStartTime").Value));

                // Save writes an edit in place; a second edit left unsaved makes New ask (2000), Cancel keeps it.
                app.SetText("textBoxModuleDescription", "first edit");
                app.Click("menuFile_Save_Click");
                Assert.Equal(Msg(3200), app.Messages.Last());
                Assert.Contains("first edit", File.ReadAllText(file));
                app.SetText("textBoxModuleDescription", "second edit");
                // The queued Cancel answers the unsaved-changes question (2000), so the second
                // edit stays in the box.
                app.Answers.Enqueue(DialogResult.Cancel);
                app.Click("menuFile_NewFile_Click");
                Assert.Equal(new[] { Msg(2000), "second edit" }, new[] { app.Messages.Last(), app.Text("textBoxModuleDescription") });
            }
        }
    }

    /// <summary>J2: the field checks of Save / Save as, each refusing with its message and the field's label.</summary>
    [Collection("LB4ModuleInfo")]
    public class J2_FieldChecks
    {
        private readonly ModuleInfoFixture m_Fixture;
        public J2_FieldChecks(ModuleInfoFixture inFixture) { m_Fixture = inFixture; }

        /// <summary>
        /// "{0}" is filled with the fixture folder by string.Format, and the other values pass
        /// through unchanged. The null row fills no field but sets the start time one day in the
        /// past, which draws 1400.
        /// </summary>
        [Theory]
        [InlineData("textBoxModuleCD", "1MODULE", 1100, "Module CD")]
        [InlineData("textBoxModuleFilePath", "{0}/missing.sh", 1200, "Module File Path")]
        [InlineData("textBoxEnvironmentVariables", "A:1,a:2", 1300, "Environment Variables")]
        [InlineData("textBoxAcceptReturnCDs", "0,1,0", 1300, "Accept Return CDs")]
        [InlineData(null, null, 1400, "Version Start Time")]
        public void J2_SaveAs_RefusesField(string inField, string inValue, int inMessageCD, string inLabel)
        {
            m_Fixture.RelayENV(true);
            string file = Path.Combine(m_Fixture.Folder, "j2-checks.lb4moduleinfo");
            using (ModuleInfoApp app = new ModuleInfoApp())
            {
                m_Fixture.Fill(app, "OWNER1", "MODULE_A", InDays(inField == null ? -1 : 2));
                if (inField != null) app.SetText(inField, string.Format(inValue, m_Fixture.Folder));
                app.DialogFile = file;
                app.Click("menuFile_SaveAs_Click");
                // The refusal must be the only message, and the file must not be created.
                Assert.Equal(Msg(inMessageCD, inLabel), app.Messages.Single());
                Assert.False(File.Exists(file));
            }
        }
    }

    /// <summary>J3: Upload Module's checks (unsaved, server, tool) and the start of the upload tool stand-in.</summary>
    [Collection("LB4ModuleInfo")]
    public class J3_UploadModule
    {
        private readonly ModuleInfoFixture m_Fixture;
        public J3_UploadModule(ModuleInfoFixture inFixture) { m_Fixture = inFixture; }

        [Fact]
        public void J3_Upload()
        {
            m_Fixture.RelayENV(true);
            // The server-side module is set with a date 10 days from now.
            m_Fixture.ServerModule(DateTime.UtcNow.AddDays(10));
            // The file name contains a space, and the log check below expects the full path to
            // arrive intact.
            string file = Path.Combine(m_Fixture.Folder, "j3 upload.lb4moduleinfo");
            using (ModuleInfoApp app = new ModuleInfoApp())
            {
                // Uploading before anything is saved gives 3100.
                app.Click("menuFile_UploadModule_Click");
                Assert.Equal(Msg(3100), app.Messages.Last());

                m_Fixture.Fill(app, "NOSUCH", "MODULE_A", InDays(20));
                app.DialogFile = file;
                app.Click("menuFile_SaveAs_Click");
                string[] expected = { Msg(4000), Msg(4010), Msg(4020), Msg(3000, Path.Combine(m_Fixture.CLIFolder, "LB4UploadModule.exe")) };
                // Each case refills the form, saves in place and uploads. An unknown owner gives
                // 4000 and an unknown module gives 4010. A start 5 days out, earlier than the
                // server's 10, gives 4020. A passing case with no tool in CLIFolder gives 3000
                // naming the tool's path.
                var cases = new[] { ("NOSUCH", "MODULE_A", 20), ("OWNER1", "NOMODULE", 20), ("OWNER1", "MODULE_A", 5), ("OWNER1", "MODULE_A", 20) };
                for (int i = 0; i < cases.Length; i++)
                {
                    m_Fixture.Fill(app, cases[i].Item1, cases[i].Item2, InDays(cases[i].Item3));
                    app.Click("menuFile_Save_Click");
                    app.Click("menuFile_UploadModule_Click");
                    Assert.Equal(expected[i], app.Messages.Last());
                }

                // With the tool in place the batch file is started with the saved file, and no message follows.
                Directory.CreateDirectory(m_Fixture.CLIFolder);
                string stub = FindStub();
                File.Copy(Path.Combine(stub, "LB4UploadModule.exe"), Path.Combine(m_Fixture.CLIFolder, "LB4UploadModule.exe"), true);
                // The exe goes into CLIFolder, and the batch file into the test's base directory.
                File.Copy(Path.Combine(stub, "LB4UploadModule.bat"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LB4UploadModule.bat"), true);
                int seen = app.Messages.Count;
                app.Click("menuFile_UploadModule_Click");
                // A started tool shows no message.
                Assert.Equal(seen, app.Messages.Count);
                string log = Path.Combine(m_Fixture.CLIFolder, "LB4UploadModule.log");
                // the stand-in creates the log (tee -a) before it writes its line
                for (int i = 0; i < 200 && !(File.Exists(log) && File.ReadAllText(log).Contains("received")); i++) Thread.Sleep(50);
                Assert.Contains("received " + file + " OwnerCD=OWNER1 ModuleCD=MODULE_A", File.ReadAllText(log));
            }
        }

        /// <summary>
        /// Walks up from the test's base directory to the first folder that holds stubs/CLI, and
        /// throws once the root is passed without finding one.
        /// </summary>
        private static string FindStub()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                if (Directory.Exists(Path.Combine(dir.FullName, "stubs/CLI"))) return Path.Combine(dir.FullName, "stubs/CLI");
            }
            throw new DirectoryNotFoundException("stubs/CLI");
        }
    }

    /// <summary>J4: Help → Version Info.</summary>
    [Collection("LB4ModuleInfo")]
    public class J4_VersionInfo
    {
        private readonly ModuleInfoFixture m_Fixture;
        public J4_VersionInfo(ModuleInfoFixture inFixture) { m_Fixture = inFixture; }

        [Fact]
        public void J4_ShowsProgramAndLibraryVersions()
        {
            m_Fixture.RelayENV(true);
            using (ModuleInfoApp app = new ModuleInfoApp())
            {
                app.Click("menuHelp_VersionInfo_Click");
                // The version window is not a message box, so ModuleInfoApp records it as "[title]
                // label texts" and closes it. It must be the only window seen.
                string shown = app.Messages.Single();
                Assert.StartsWith("[Version Info] LB4ModuleInfo Version ", shown);
                Assert.Contains(Environment.NewLine + "lorrevia.com Version ", shown);
            }
        }
    }
}
