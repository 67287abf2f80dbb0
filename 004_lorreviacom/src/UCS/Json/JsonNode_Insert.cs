/*
 * Reads a new node's definition from JSON, normalises every field against the owner's attributes
 * and the system settings, and rejects node kinds the owner may not buy. GetObject runs the checks
 * in dependency order. Node type comes first, then cloud type, cloud subtype and instance type,
 * each judged against the values already settled, followed by the contract options, heartbeat
 * settings and watch counts. It then asks the base class for the sales node type. It throws
 * JsonCheckException if the owner's list lacks that type, or if Multi is requested for a kind the
 * system settings do not allow as multi-instance. GetJsonString writes an instance back without
 * checks.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonNode_Insert : JsonNodeBase
    {
        #region Function
        /// <summary>
        /// JSON文字列から、JsonNode_Insertオブジェクトを取得
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns></returns>
        public static JsonNode_Insert GetObject(TBLOwner inTBLOwner, string inJsonString)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonNode_Insert));

            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            // Values absent from the JSON arrive as null, 0 or false and are handed to the checks
            // below in that state.
            JsonNode_Insert jb = (JsonNode_Insert)ds.ReadObject(ms);

            // Each check returns the value to keep, and the result replaces the one read from
            // JSON.
            jb.NodeCD = JsonCommon.CheckNodeCD(jb.NodeCD);
            jb.NodeName = JsonCommon.CheckNodeName(jb.NodeName);

            // NodeType must be settled first, because the cloud type, subtype and instance type
            // checks and many later checks take it as input.
            jb.NodeType = JsonCommon.CheckNodeType(jb.NodeType);

            // CloudType is checked against the settled NodeType, and CloudSubType against both;
            // reordering these lines would feed a check an unchecked input.
            jb.CloudType = JsonCommon.CheckCloudType(jb.NodeType, jb.CloudType);
            jb.CloudSubType = JsonCommon.CheckCloudSubType(jb.NodeType, jb.CloudType, jb.CloudSubType);

            // InstanceType is checked against the settled node and cloud types, and the result
            // feeds the API-watch check below.
            jb.InstanceType = JsonCommon.CheckInstanceType(jb.NodeType, jb.CloudType, jb.InstanceType);

            jb.LimitDays = JsonCommon.CheckLimitDays(inTBLOwner.INIOwnerAttribute.AllowStatistics, jb.LimitDays);
            jb.AllowAPIWatch = JsonCommon.CheckAllowAPIWatch(jb.NodeType, jb.CloudType, jb.InstanceType, jb.AllowAPIWatch);

            jb.AllowAgentResource = JsonCommon.CheckAllowAgent(inTBLOwner.INIOwnerAttribute, jb.NodeType, jb.AllowAgentResource);
            jb.AllowAgentProcess = JsonCommon.CheckAllowAgent(inTBLOwner.INIOwnerAttribute, jb.NodeType, jb.AllowAgentProcess);
            jb.AllowAgentLog = JsonCommon.CheckAllowAgent(inTBLOwner.INIOwnerAttribute, jb.NodeType, jb.AllowAgentLog);
            jb.AllowPhoneCall = JsonCommon.CheckAllowPhoneCall_Node(inTBLOwner.INIOwnerAttribute, jb.AllowPhoneCall);
            // The heartbeat values form a chain: the watch timeout and the repeat flag both use
            // the settled UseHeartBeatWatch, and the repeat timeout uses the settled repeat flag,
            // so these four lines must keep this order.
            jb.UseHeartBeatWatch = JsonCommon.CheckUseHeartBeatWatch(jb.NodeType, jb.CloudType, jb.UseHeartBeatWatch);
            jb.HeartBeatWatchTimeout = JsonCommon.CheckHeartBeatWatchTimeout(inTBLOwner, jb.NodeType, jb.CloudType, jb.UseHeartBeatWatch, jb.HeartBeatWatchTimeout);
            jb.UseHeartBeatRepeat = JsonCommon.CheckUseHeartBeatRepeat(jb.NodeType, jb.CloudType, jb.UseHeartBeatWatch, jb.UseHeartBeatRepeat);
            jb.HeartBeatRepeatTimeout = JsonCommon.CheckHeartBeatRepeatTimeout(jb.NodeType, jb.CloudType, jb.UseHeartBeatRepeat, jb.HeartBeatRepeatTimeout);

            int inEndpointNumber;
            int inPingWatchMaxNumber;
            int inHttpWatchMaxNumber;
            int inTCPPortWatchMaxNumber;

            // Base_NodeType is the same storage as NodeType, because the NodeType property
            // forwards to it; the four counts are checked together and copied back from the out
            // parameters.
            JsonCommon.CheckEndpointNumber(inTBLOwner.INIOwnerAttribute, jb.Base_NodeType, jb.EndpointNumber, jb.PingWatchMaxNumber, jb.HttpWatchMaxNumber, jb.TCPPortWatchMaxNumber, out inEndpointNumber, out inPingWatchMaxNumber, out inHttpWatchMaxNumber, out inTCPPortWatchMaxNumber);

            jb.EndpointNumber = inEndpointNumber;
            jb.PingWatchMaxNumber = inPingWatchMaxNumber;
            jb.HttpWatchMaxNumber = inHttpWatchMaxNumber;
            jb.TCPPortWatchMaxNumber = inTCPPortWatchMaxNumber;

            // Read from the base class after the node, cloud and subtype values above are settled,
            // and used by both permission checks below.
            AllowSalesNodeTypeCode inAllowSalesNodeType = jb.GetAllowSalesNodeType();

            // A rejection throws rather than adjusting the value, so the caller receives no
            // object; the message lists the node, cloud and subtype codes as integers.
            if (doCheckAllowSalesNodeType(inTBLOwner, inAllowSalesNodeType) == false)
            {
                throw new JsonCheckException(string.Format("Invalid NodeType, CloudType, CloudSubType(Not Allowed): {0},{1},{2}", ((int)jb.NodeType).ToString(), ((int)jb.CloudType).ToString(), ((int)jb.CloudSubType).ToString()));
            }

            // The multi-instance permission is consulted only when Multi was requested, so a kind
            // missing from the system list still passes as Single.
            if ((jb.InstanceType == InstanceTypeCode.Multi) && (doCheckAllowMultiInstance(inAllowSalesNodeType) == false))
            {
                throw new JsonCheckException("Invalid InstanceType(Not Allowed):" + ((int)jb.InstanceType).ToString());
            }

            return jb;
        }
        #region CheckAllowSalesNodeType
        /// <summary>
        /// Linear search of the owner's allowed sales node types; an empty list makes every kind
        /// fail.
        /// </summary>
        private static bool doCheckAllowSalesNodeType(TBLOwner inTBLOwner, AllowSalesNodeTypeCode inAllowSalesNodeType)
        {
            foreach (AllowSalesNodeTypeCode anid in inTBLOwner.INIOwnerAttribute.INISalesNodeTypeGroup.AllowSalesNodeTypes)
            {
                if (anid == inAllowSalesNodeType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the same search over the system-wide list of kinds that may run multiple instances,
        /// read from the shared INISystemValues instance.
        /// </summary>
        private static bool doCheckAllowMultiInstance(AllowSalesNodeTypeCode inAllowSalesNodeType)
        {
            foreach (AllowSalesNodeTypeCode anid in INISystemValues.GetInstance().Node_Allows_MultiInstance)
            {
                if (anid == inAllowSalesNodeType)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        /// <summary>
        /// JsonNode_Insertオブジェクトから、JSON文字列を取得
        /// </summary>
        /// <param name="inJsonNode_Insert">POSTされた時のJSONの内容</param>
        /// <returns></returns>
        public static string GetJsonString(JsonNode_Insert inJsonNode_Insert)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonNode_Insert));

            MemoryStream ms = new MemoryStream();

            ds.WriteObject(ms, inJsonNode_Insert);

            // Rewinds so that ReadToEnd reads the JSON from its start.
            ms.Position = 0;

            return new StreamReader(ms).ReadToEnd();
        }
        #endregion

        #region Structure
        #region Constructor
        public JsonNode_Insert()
            : base()
        {
        }
        #endregion
        #region Common
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }
        #endregion
        #region DataMembers
        #region ID Information
        [DataMember]
        public string NodeCD
        {
            get;
            set;
        }
        [DataMember]
        public string NodeName
        {
            get;
            set;
        }
        #endregion
        #region Base Information
        /// <summary>
        /// These three properties keep no storage of their own and forward to the base class's
        /// Base_ fields, so the JSON keys NodeType, CloudType and CloudSubType read and write those
        /// shared values.
        /// </summary>
        [DataMember]
        public NodeTypeCode NodeType
        {
            get
            {
                return base.Base_NodeType;
            }
            set
            {
                base.Base_NodeType = value;
            }
        }
        [DataMember]
        public CloudTypeCode CloudType
        {
            get
            {
                return base.Base_CloudType;
            }
            set
            {
                base.Base_CloudType = value;
            }
        }
        [DataMember]
        public CloudSubTypeCode CloudSubType
        {
            get
            {
                return base.Base_CloudSubType;
            }
            set
            {
                base.Base_CloudSubType = value;
            }
        }
        [DataMember]
        public InstanceTypeCode InstanceType
        {
            get;
            set;
        }
        #endregion
        #region Watching Contracts
        [DataMember]
        public int LimitDays
        {
            get;
            set;
        }
        [DataMember]
        public int EndpointNumber
        {
            get;
            set;
        }
        [DataMember]
        public bool AllowAPIWatch
        {
            get;
            set;
        }
        [DataMember]
        public bool AllowAgentResource
        {
            get;
            set;
        }

        [DataMember]
        public bool AllowAgentProcess
        {
            get;
            set;
        }

        [DataMember]
        public bool AllowAgentLog
        {
            get;
            set;
        }
        #region MaxWatchNumber
        [DataMember]
        public int PingWatchMaxNumber
        {
            get;
            set;
        }
        [DataMember]
        public int HttpWatchMaxNumber
        {
            get;
            set;
        }
        [DataMember]
        public int TCPPortWatchMaxNumber
        {
            get;
            set;
        }
        #endregion
        #region PhoneCall
        [DataMember]
        public bool AllowPhoneCall
        {
            get;
            set;
        }

        [DataMember]
        public bool UseHeartBeatWatch
        {
            get;
            set;
        }
        [DataMember]
        public int HeartBeatWatchTimeout
        {
            get;
            set;
        }
        [DataMember]
        public bool UseHeartBeatRepeat
        {
            get;
            set;
        }
        [DataMember]
        public int HeartBeatRepeatTimeout
        {
            get;
            set;
        }
        #endregion
        #region MessageFilter
        #endregion
        #region JoinMail
        /// <summary>
        /// PutMessage, UseMail and UsePhone pass through GetObject as read, with no check applied.
        /// </summary>
        [DataMember]
        public bool PutMessage
        {
            get;
            set;
        }
        [DataMember]
        public bool UseMail
        {
            get;
            set;
        }
        [DataMember]
        public bool UsePhone
        {
            get;
            set;
        }
        #endregion
        #region Authorization
        #endregion
        #endregion
        #region Watching Information
        #endregion
        #endregion
        #endregion
    }
}
