/*
 * Checks BRGResource message formatting over the shipped resources, the diagnostic text returned
 * when a lookup fails, and INIResource names read from a copied INI file. INIResource keeps
 * process-wide values, so each test that calls CopyValues writes a replacement file and restores
 * the default group and monitor names in finally, leaving later tests the original names. Values
 * take effect only after the file is written and CopyValues has run.
 */
using System;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Resource;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>J23: ResourceBase / BRGResource / INIResource over the shipped .resx.</summary>
    public class J23_Resources
    {
        /// <summary>
        /// Expected texts are joined with the platform newline, as formatted messages are.
        /// </summary>
        private static readonly string NL = Environment.NewLine;

        [Fact]
        public void J23_MessageFromShippedResource()
        {
            // {0} is the newline, the values start at {1}
            string text = new BRGResource("BRGMail").GetMessage(1100, "mx.local", "25", "500 no");
            // The three values land after their labels, one per line, showing that index 0 holds
            // the newline.
            Assert.Equal("SMTPサーバーの QUIT 応答が 221 ではありません。" + NL + "FQDN : mx.local" + NL + "Port : 25" + NL + "応答 : 500 no", text);
            Assert.Equal("LB4Task属性用タスクコード", ResourceDescription.GetMessage("Description_LB4TaskCD"));
            // Subset only requires these four sources to be present; further event sources are
            // allowed.
            Assert.Subset(new System.Collections.Generic.HashSet<string> { "BRGCode", "BRGLogCommon", "BRGMail", "BRGWebForm" },
                new System.Collections.Generic.HashSet<string>(ResourceBase.GetEventSources(typeof(BRGResource))));
        }

        [Theory]
        [InlineData("BRGMail", 7, "MessageKey Not Found")]          // resource found, key missing
        [InlineData("NoSuchResource", 1000, "Assembly Not Found")]   // resource missing
        [InlineData("BRGMail", 1200, "Message Format Error")]       // {3}/{4} without values
        public void J23_FailedLookupGivesDiagnostic(string inResource, int inMessageCD, string inHead)
        {
            string text;
            // The out overload returns false instead of throwing, and the text it returns is a
            // diagnostic.
            Assert.False(new BRGResource(inResource).GetMessage(out text, inMessageCD, "a"));
            Assert.StartsWith(inHead, text);
            // Every diagnostic names the key it looked for, built as "msg" plus the code, so
            // message 7 reports "msg7".
            Assert.Contains("【MessageKey】" + NL + "msg" + inMessageCD, text);
        }

        [Fact]
        public void J23_INIResourceNamesReplaceDefaults()
        {
            string source = BridgeRoot.NewFolder("resource");
            Func<string, string> ini = (group) => "[ServiceGroupName]" + NL + group + NL + "[ServiceName_Monitor]" + NL + group + " Monitor" + NL;
            // This is the Bridge system's INI folder, where CopyValues is expected to place its
            // copy.
            string bridge = new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath;
            try
            {
                File.WriteAllText(Path.Combine(source, INIResource.c_FileName), ini("Relay Cloud"));
                // CopyValues both copies the file and reloads the values, since ServiceGroupName
                // changes right after.
                INIResource.CopyValues(source);
                Assert.Equal("Relay Cloud", INIResource.ServiceGroupName);
                Assert.True(File.Exists(Path.Combine(bridge, INIResource.c_FileName)));
                // service names first, then the group name left in other text
                Assert.Equal("Relay Cloud Monitor / Relay Cloud Kicker", INIResource.ReplaceResourceString("App Bridge Monitor / App Bridge Kicker"));
            }
            finally
            {
                // Restoring from the same source folder puts the default names back for every
                // later test.
                File.WriteAllText(Path.Combine(source, INIResource.c_FileName), ini("App Bridge"));
                INIResource.CopyValues(source);
            }
            // After the restore the replacement has nothing to change, so the text comes back as
            // given.
            Assert.Equal("App Bridge Monitor", INIResource.ReplaceResourceString("App Bridge Monitor"));
        }

        [Fact]
        public void J23_INIResourceCopyReachesUserAgent()
        {
            string source = BridgeRoot.NewFolder("resource");
            // The user agent has a value before any copy, so the later StartsWith shows a change
            // and not a first fill.
            Assert.NotEmpty(INIResource.HTTP_UserAgent);
            try
            {
                // The file also sets LB4Agent4UCS to false along with the new group name.
                File.WriteAllText(Path.Combine(source, INIResource.c_FileName), "[LB4Agent4UCS]" + NL + "false" + NL + "[ServiceGroupName]" + NL + "Relay Cloud" + NL);
                INIResource.CopyValues(source);
                Assert.Equal("Relay Cloud", INIResource.ServiceGroupName);
                // The trailing space shows the group name is followed by further user-agent text.
                Assert.StartsWith("Relay Cloud ", INIResource.HTTP_UserAgent);
            }
            finally
            {
                // The restored file holds the default group and monitor names, matching the other
                // test's restore.
                File.WriteAllText(Path.Combine(source, INIResource.c_FileName), "[ServiceGroupName]" + NL + "App Bridge" + NL + "[ServiceName_Monitor]" + NL + "App Bridge Monitor" + NL);
                INIResource.CopyValues(source);
            }
        }
    }
}
