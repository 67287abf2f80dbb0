/*
 * Describes the service terms of a node's price plan for JSON: its service period, statistics
 * retention, watch limits and feature flags, built from a TBLNodePriceJunction object. Start and
 * end times travel as long numbers. Non-serialized wrapper properties expose them as UTCDateTime,
 * converting with GetUTCDateTime and GetTimeNumber. The end time uses -1 for the maximum date, so
 * an open-ended period has a fixed number in JSON.
 */
using lorrevia.com.UCS.Central;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Inherits the non-serialized node triple from JsonNodeBase, and the constructor that takes a
    /// source object does not set it.
    /// </summary>
    [DataContract]
    public class JsonNodeCostInfo : JsonNodeBase
    {
        public static JsonNodeCostInfo GetObject(string inJsonString)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonNodeCostInfo));
            MemoryStream sMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            JsonNodeCostInfo sJsonNodeCostInfo = (JsonNodeCostInfo)sDataContractJsonSerializer.ReadObject(sMemoryStream);

            return sJsonNodeCostInfo;
        }

        public static string GetJsonString(JsonNodeCostInfo inJsonNodeCostInfo)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonNodeCostInfo));
            MemoryStream sMemoryStream = new MemoryStream();
            sDataContractJsonSerializer.WriteObject(sMemoryStream, inJsonNodeCostInfo);
            //MemoryStreamをStringに変換して返す
            sMemoryStream.Position = 0;
            StreamReader sr = new StreamReader(sMemoryStream);
            return sr.ReadToEnd();
        }

        public JsonNodeCostInfo()
        {
        }

        /// <summary>
        /// The source's StatisticsLimitDays and EndpointWatchMaxNumber become LimitDays and
        /// EndpointNumber; apart from the two times, the other fields keep their names.
        /// </summary>
        public JsonNodeCostInfo(TBLNodePriceJunction inTBLNodePriceJunction)
        {
            // Assigning through the UTCDateTime wrappers converts to the stored number, so the
            // end-time sentinel rule applies here as well.
            this.StartTime_UTCDateTime = inTBLNodePriceJunction.ServiceStartTime;
            this.EndTime_UTCDateTime = inTBLNodePriceJunction.ServiceEndTime;
            this.LimitDays = inTBLNodePriceJunction.StatisticsLimitDays;
            this.EndpointNumber = inTBLNodePriceJunction.EndpointWatchMaxNumber;
            this.AllowAPIWatch = inTBLNodePriceJunction.AllowAPIWatch;
            this.AllowAgentResource = inTBLNodePriceJunction.AllowAgentResource;
            this.AllowAgentProcess = inTBLNodePriceJunction.AllowAgentProcess;
            this.AllowAgentLog = inTBLNodePriceJunction.AllowAgentLog;
            this.PingWatchMaxNumber = inTBLNodePriceJunction.PingWatchMaxNumber;
            this.HttpWatchMaxNumber = inTBLNodePriceJunction.HttpWatchMaxNumber;
            this.TCPPortWatchMaxNumber = inTBLNodePriceJunction.TCPPortWatchMaxNumber;
            this.AllowPhoneCall = inTBLNodePriceJunction.AllowPhoneCall;
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember]
        public long StartTime { get; set; }
        /// <summary>
        /// StartTime has no sentinel: the stored number is always converted back through
        /// GetUTCDateTime.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime StartTime_UTCDateTime
        {
            get
            {
                return GetUTCDateTime(this.StartTime);
            }
            set
            {
                this.StartTime = GetTimeNumber(value);
            }
        }

        [DataMember]
        public long EndTime { get; set; }
        [IgnoreDataMember]
        public UTCDateTime EndTime_UTCDateTime
        {
            get
            {
                // A stored -1 is read as UTCDateTime.MaxDateTime, so an end time of -1 in JSON
                // means the maximum date.
                if (this.EndTime == -1)
                {
                    return UTCDateTime.MaxDateTime;
                }
                else
                {
                    return GetUTCDateTime(this.EndTime);
                }
            }
            set
            {
                // The comparison is on the DateTime values, so any instance equal to the maximum
                // is stored as -1. For example, setting MaxDateTime gives EndTime -1, and reading
                // it back gives MaxDateTime again.
                if (value.DateTime == UTCDateTime.MaxDateTime.DateTime)
                {
                    this.EndTime = -1;
                }
                else
                {
                    this.EndTime = GetTimeNumber(value);
                }
            }
        }

        [DataMember]
        public int LimitDays { get; set; }

        [DataMember]
        public int EndpointNumber { get; set; }

        [DataMember]
        public bool AllowAPIWatch { get; set; }

        [DataMember]
        public bool AllowAgentResource { get; set; }

        [DataMember]
        public bool AllowAgentProcess { get; set; }

        [DataMember]
        public bool AllowAgentLog { get; set; }

        [DataMember]
        public int PingWatchMaxNumber { get; set; }

        [DataMember]
        public int HttpWatchMaxNumber { get; set; }

        [DataMember]
        public int TCPPortWatchMaxNumber { get; set; }

        [DataMember]
        public bool AllowPhoneCall { get; set; }
    }
}
