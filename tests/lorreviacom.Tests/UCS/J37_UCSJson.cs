/*
 * Tests JSON contract types. A login is parsed with its destination code checked, and a status is
 * written and read back with its time as a number. Other tests write an owner insert with a false
 * flag, read a schedule without its optional arrays, and check node, cloud and sub-cloud type
 * combinations. The last test round-trips each sales node type through a JsonNode.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using JsonSchedule = lorrevia.com.LB4.Json.JsonSchedule;
using AllowSalesNodeTypeCode = lorrevia.com.UCS.Central.AllowSalesNodeTypeCode;
using lorrevia.com.UCS.Json;
using Xunit;

namespace lorreviacom.Tests.UCS
{
    public class J37_UCSJson
    {
        [Fact]
        public void J37_LoginAndStatusContracts()
        {
            // Lower-case "b002" maps to B002, and a missing MessageID reads as "".
            JsonLogin login = JsonLogin.GetObject("{\"DestinationCD\":\"b002\"}");
            Assert.Equal(new object[] { JsonLogin.DestinationTypeCode.B002, "" }, new object[] { login.DestinationType, login.MessageID });
            // An unknown destination code fails the check with JsonCheckException.
            Assert.Throws<JsonCheckException>(() => JsonLogin.GetObject("{\"DestinationCD\":\"Z999\",\"MessageID\":\"m\"}"));

            UTCDateTime time = new UTCDateTime(new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc));
            JsonStatus status = new JsonStatus { MonitorKey = "C:", MonitorStatus = StatusCode.Warning, MonitorValue = "91%", MonitorLastTime = JsonBase.GetTimeNumber(time) };
            string text = status.GetJsonString();
            // The time is written as a bare number from GetTimeNumber, without quotes.
            Assert.Contains("\"MonitorLastTime\":" + JsonBase.GetTimeNumber(time), text);
            JsonStatus back = JsonStatus.GetObject(text);
            // Reading back through MonitorLastTime_UTCDateTime gives the same instant, 2024-05-06
            // 07:08:09 UTC.
            Assert.Equal(new object[] { "C:", StatusCode.Warning, "91%", time.DateTime },
                new object[] { back.MonitorKey, back.MonitorStatus, back.MonitorValue, back.MonitorLastTime_UTCDateTime.DateTime });
        }

        [Fact]
        public void J37_PrimaryOwnerInsert_UserDisabled()
        {
            JsonPrimaryOwner_Insert owner = new JsonPrimaryOwner_Insert
            {
                OwnerCD = "OWNER9", OwnerName = "Owner Nine", BillingType = BillingTypeCode.Sales, WebGateRouteCD = "ROUTE1",
                UserMailAddr = "u@example.com", UserRemarks = "r", UserEnable = false,
            };
            // A false UserEnable is still written out, not left out of the JSON.
            Assert.Contains("\"UserEnable\":false", owner.GetJsonString());
        }

        [Fact]
        public void J37_Schedule_WithoutOptionalArrays()
        {
            // WeekTypes, WeekNumbers, DayNumbers and Months are absent from the JSON.
            JsonSchedule schedule = JsonSchedule.GetObject("{\"ScheduleID\":\"S1\",\"TaskID\":\"T1\",\"ScheduleName\":\"n\",\"Enable\":true,\"StartDate\":\"20240101\",\"StartHHMM\":\"0930\","
                + "\"ScheduleType\":0,\"HolidayShiftType\":0,\"Times\":[\"0930\"],\"AdditionalArguments\":\"\",\"AdditionalArgumentsChanges\":\"\","
                + "\"AdditionalEnvironmentVariables\":\"\",\"AdditionalSelectNodes\":\"\",\"AdditionalSelectTags\":\"\"}");
            // Each absent array reads back as an empty CSV string, without an error.
            Assert.Equal(new[] { "", "", "", "" },
                new[] { schedule.WeekTypes_CSVString, schedule.WeekNumbers_CSVString, schedule.DayNumbers_CSVString, schedule.Months_CSVString });
        }

        /// <summary>
        /// Windows on AzurePaaS and Linux on AmazonEC2 pass, while Linux on AzurePaaS and a network
        /// device on EC2 fail. SQLAzure passes with Default, and the undefined value 150 fails.
        /// </summary>
        [Theory]
        [InlineData(NodeTypeCode.Windows, CloudTypeCode.AzurePaaS, true)]
        [InlineData(NodeTypeCode.Linux, CloudTypeCode.AzurePaaS, false)]
        [InlineData(NodeTypeCode.Linux, CloudTypeCode.AmazonEC2, true)]
        [InlineData(NodeTypeCode.NetworkDevice, CloudTypeCode.AmazonEC2, false)]
        [InlineData(NodeTypeCode.SQLAzure, CloudTypeCode.Default, true)]
        [InlineData(NodeTypeCode.Windows, (CloudTypeCode)150, false)]
        public void J37_CheckCloudType(NodeTypeCode inNode, CloudTypeCode inCloud, bool inOK)
        {
            // A passing pair returns the cloud type unchanged.
            if (inOK) Assert.Equal(inCloud, JsonCommon.CheckCloudType(inNode, inCloud));
            else Assert.Throws<JsonCheckException>(() => JsonCommon.CheckCloudType(inNode, inCloud));
        }

        /// <summary>
        /// Windows with Default needs OnPremises and rejects NotUse. HitachiCloud is rejected under
        /// EC2, Linux on EC2 takes NotUse, and a network device rejects OnPremises.
        /// </summary>
        [Theory]
        [InlineData(NodeTypeCode.Windows, CloudTypeCode.Default, CloudSubTypeCode.OnPremises, true)]
        [InlineData(NodeTypeCode.Windows, CloudTypeCode.Default, CloudSubTypeCode.NotUse, false)]
        [InlineData(NodeTypeCode.Windows, CloudTypeCode.AmazonEC2, CloudSubTypeCode.HitachiCloud, false)]
        [InlineData(NodeTypeCode.Linux, CloudTypeCode.AmazonEC2, CloudSubTypeCode.NotUse, true)]
        [InlineData(NodeTypeCode.NetworkDevice, CloudTypeCode.Default, CloudSubTypeCode.OnPremises, false)]
        public void J37_CheckCloudSubType(NodeTypeCode inNode, CloudTypeCode inCloud, CloudSubTypeCode inSub, bool inOK)
        {
            if (inOK) Assert.Equal(inSub, JsonCommon.CheckCloudSubType(inNode, inCloud, inSub));
            else Assert.Throws<JsonCheckException>(() => JsonCommon.CheckCloudSubType(inNode, inCloud, inSub));
        }

        [Theory]
        [InlineData(AllowSalesNodeTypeCode.Windows)]
        [InlineData(AllowSalesNodeTypeCode.WindowsOnAzureRole)]
        [InlineData(AllowSalesNodeTypeCode.WindowsOnHitachiCloud)]
        [InlineData(AllowSalesNodeTypeCode.LinuxOnAmazon)]
        [InlineData(AllowSalesNodeTypeCode.SQLAzure)]
        [InlineData(AllowSalesNodeTypeCode.NetworkDevice)]
        public void J37_SalesNodeType_RoundTrip(AllowSalesNodeTypeCode inType)
        {
            JsonNode node = new JsonNode();
            // Setting a sales type fills the node's NodeType, CloudType and CloudSubType.
            node.SetAllowSalesNodeType(inType);
            // Getting it back from those three values yields the same sales type for each of the
            // six.
            Assert.Equal(inType, node.GetAllowSalesNodeType());
            // the triple that was set passes the node's own cloud checks
            JsonCommon.CheckCloudSubType(node.NodeType, JsonCommon.CheckCloudType(node.NodeType, node.CloudType), node.CloudSubType);
        }
    }
}
