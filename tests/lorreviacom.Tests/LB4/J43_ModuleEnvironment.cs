/*
 * Tests the module runtime support. PublicModuleInfo is checked against _LB4_* environment
 * variables, including its checks on the secret key and secret time. The LB4_Additional text lists
 * are parsed and rebuilt, and AccountInfo4Process is round-tripped through EncodeString.
 * Environment variables are process-wide, so values set by one test stay set for later tests in
 * the same process.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Common;
using lorrevia.com.LB4.Json;
using Xunit;

namespace lorreviacom.Tests.LB4
{
    /// <summary>J43: module runtime environment (_LB4_* variables), LB4_Additional_* lists, AccountInfo.</summary>
    public class J43_ModuleEnvironment
    {
        /// <summary>
        /// Sets every variable PublicModuleInfo reads here. A null key is replaced by
        /// ModuleEnvironments.GetSecretKey for "HIST01" and the same time, so only a given key can
        /// differ from the computed one.
        /// </summary>
        private static void doSetPublicModule(string inSecretKey, UTCDateTime inSecretTime)
        {
            Environment.SetEnvironmentVariable("_LB4_OwnerCD", "OWNER1");
            Environment.SetEnvironmentVariable("_LB4_StepHistoryID", "HIST01");
            Environment.SetEnvironmentVariable("_LB4_ModuleCD", "MOD_1");
            Environment.SetEnvironmentVariable("_LB4_DataDownload", "True");
            // The run node type is stored as the enum's integer value in text form.
            Environment.SetEnvironmentVariable("_LB4_RunNodeType", ((int)JsonRunNodeTypeCode.OwnerNode).ToString());
            Environment.SetEnvironmentVariable("_LB4_SecretTime", inSecretTime.SaveDateTime);
            Environment.SetEnvironmentVariable("_LB4_SecretKey", inSecretKey ?? ModuleEnvironments.GetSecretKey("HIST01", inSecretTime));
        }

        [Fact]
        public void J43_PublicModuleInfo_FromVariables()
        {
            doSetPublicModule(null, UTCDateTime.NowDateTime);
            using (var info = new PublicModuleInfo())
            {
                Assert.Equal("OWNER1", info.EV_LB4_OwnerCD);
                Assert.Equal(Code_OwnerCD.GetID("OWNER1"), info.EV_LB4_OwnerID);
                Assert.Equal("MOD_1", info.EV_LB4_ModuleCD);
                Assert.True(info.EV_LB4_DataDownload);
                // _LB4_DataUpload is not set in this file, and it reads as false.
                Assert.False(info.EV_LB4_DataUpload);
                Assert.Equal(JsonRunNodeTypeCode.OwnerNode, info.EV_LB4_RunNodeType);
                // _LB4_TaskCD is not set here, so reading it throws, and the message names the
                // variable.
                Assert.Equal("EnvironmentVariable Empty : _LB4_TaskCD", Assert.Throws<UserException>(() => info.EV_LB4_TaskCD).Message);
            }
        }

        [Theory]
        [InlineData("0123456789ABCDEF0123456789ABCDEF", 0, "Public Module Unmatch ID")]
        [InlineData(null, -86400, "Public Module Start Timeout")]
        public void J43_PublicModuleInfo_Rejects(string inKey, int inAgeSeconds, string inMessage)
        {
            UTCDateTime time = UTCDateTime.NowDateTime;
            time.AddSeconds(inAgeSeconds);
            doSetPublicModule(inKey, time);
            Assert.Equal(inMessage, Assert.Throws<UserException>(() => new PublicModuleInfo()).Message);
        }

        [Fact]
        public void J43_Additional_EnvironmentVariables()
        {
            // "S1:KEY1:a:b" gives step S1, key KEY1 and value "a:b", because colons after the key
            // stay in the value. "KEY2:v2" has no step, so it applies to all steps. The brackets
            // around "S2:KEY3:x,y" let its value keep the comma.
            var list = LB4_Additionals<LB4_Additional_EnvironmentVariable>.GetMembers("S1:KEY1:a:b,KEY2:v2,[S2:KEY3:x,y]");
            Assert.Equal(3, list.Length);
            var key1 = Array.Find(list, x => x.Key == "KEY1");
            Assert.Equal(new[] { "S1", "a:b" }, new[] { key1.StepCD, key1.Value });
            Assert.True(Array.Find(list, x => x.Key == "KEY2").IsAllStep);
            Assert.Equal("x,y", Array.Find(list, x => x.Key == "KEY3").Value);
            // Rebuilding the text from the members and parsing it again must give the same text
            // back.
            var back = LB4_Additionals<LB4_Additional_EnvironmentVariable>.GetMembers(LB4_Additionals<LB4_Additional_EnvironmentVariable>.GetString(list));
            Assert.Equal(LB4_Additionals<LB4_Additional_EnvironmentVariable>.GetString(list), LB4_Additionals<LB4_Additional_EnvironmentVariable>.GetString(back));
        }

        [Theory]
        [InlineData("S1:KEY1:a, S1:KEY1:b", LB4_Additional_DecodeException.ReasonCode.Duplicate)]
        [InlineData("S 1:KEY1:a", LB4_Additional_DecodeException.ReasonCode.StepCD)]
        public void J43_Additional_Rejects(string inText, LB4_Additional_DecodeException.ReasonCode inReason)
        {
            var ex = Assert.Throws<LB4_Additional_DecodeException>(() => LB4_Additionals<LB4_Additional_EnvironmentVariable>.GetMembers(inText));
            Assert.Equal(inReason, ex.Reason);
        }

        [Fact]
        public void J43_AccountInfo4Process()
        {
            string encoded;
            using (var account = new AccountInfo4Process())
            {
                account.UserName = "user1";
                account.Password = "p@ss";
                account.Domain = "DOM";
                // The leading and trailing spaces and the lower case come back as "TASK1" once
                // decoded.
                account.TaskCD = " task1 ";
                encoded = account.EncodeString;
            }
            // This constructor decodes the string that EncodeString produced.
            using (var account = new AccountInfo4Process(encoded))
            {
                Assert.Equal(new[] { "user1", "p@ss", "DOM", "TASK1" }, new[] { account.UserName, account.Password, account.Domain, account.TaskCD });
                // Both flags read true after decoding, although this test never sets them.
                Assert.True(account.LoadProfile && account.LoadEnvironment);
                // Logon goes through LogonUser to advapi32's LogonUser, which Mono on Linux does not have
                Assert.Throws<DllNotFoundException>(() => account.Logon());
            }
        }
    }
}
