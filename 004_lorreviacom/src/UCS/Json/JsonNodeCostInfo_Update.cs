/*
 * Reads a node's updated contract settings from JSON and brings each one into line with the
 * owner's attributes and the stored node before returning it. The settings are retention days,
 * endpoint count, watch limits, and the agent and phone options. The node's instance type is not
 * part of the JSON: GetObject derives it from the node record and passes it to the API-watch
 * check. The endpoint count and the three per-kind watch maxima are checked together and written
 * back as a set. GetJsonString serializes the result unchanged.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonNodeCostInfo_Update : JsonNodeBase
    {
        #region Function
        /// <summary>
        /// JSON文字列から、JsonNodeCostInfo_Updateオブジェクトを取得
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns></returns>
        public static JsonNodeCostInfo_Update GetObject(TBLOwner inTBLOwner, TBLNode inTBLNode, string inJsonString)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonNodeCostInfo_Update));

            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            JsonNodeCostInfo_Update jb = (JsonNodeCostInfo_Update)ds.ReadObject(ms);

            // Runs before the checks below, which read Base_NodeType and Base_CloudType from the
            // base class.
            jb.SetAllowSalesNodeType(inTBLNode.AllowSalesNodeType);

            InstanceTypeCode inIt;

            // Maps the stored node's multi-instance flag to an instance type: true gives Multi,
            // and anything else gives Single.
            if (inTBLNode.IsMultiInstanceNode == true)
            {
                inIt = InstanceTypeCode.Multi;
            }
            else
            {
                inIt = InstanceTypeCode.Single;
            }

            // Each Check call returns the value to keep, which replaces the one read from JSON;
            // the retention days depend on whether the owner allows statistics.
            jb.LimitDays = JsonCommon.CheckLimitDays(inTBLOwner.INIOwnerAttribute.AllowStatistics, jb.LimitDays);
            jb.AllowAPIWatch = JsonCommon.CheckAllowAPIWatch(jb.Base_NodeType, jb.Base_CloudType, inIt, jb.AllowAPIWatch);

            // The same owner-and-node-type check is applied to each of the three agent options in
            // turn.
            jb.AllowAgentResource = JsonCommon.CheckAllowAgent(inTBLOwner.INIOwnerAttribute, jb.Base_NodeType, jb.AllowAgentResource);
            jb.AllowAgentProcess = JsonCommon.CheckAllowAgent(inTBLOwner.INIOwnerAttribute, jb.Base_NodeType, jb.AllowAgentProcess);
            jb.AllowAgentLog = JsonCommon.CheckAllowAgent(inTBLOwner.INIOwnerAttribute, jb.Base_NodeType, jb.AllowAgentLog);
            jb.AllowPhoneCall = JsonCommon.CheckAllowPhoneCall_Node(inTBLOwner.INIOwnerAttribute, jb.AllowPhoneCall);

            int inEndpointNumber;
            int inPingWatchMaxNumber;
            int inHttpWatchMaxNumber;
            int inTCPPortWatchMaxNumber;

            // Sends the endpoint total and the ping, HTTP and TCP port maxima in one call and
            // receives all four results through out parameters, which are then copied back onto
            // the object.
            JsonCommon.CheckEndpointNumber(inTBLOwner.INIOwnerAttribute, jb.Base_NodeType, jb.EndpointNumber, jb.PingWatchMaxNumber, jb.HttpWatchMaxNumber, jb.TCPPortWatchMaxNumber, out inEndpointNumber, out inPingWatchMaxNumber, out inHttpWatchMaxNumber, out inTCPPortWatchMaxNumber);

            jb.EndpointNumber = inEndpointNumber;
            jb.PingWatchMaxNumber = inPingWatchMaxNumber;
            jb.HttpWatchMaxNumber = inHttpWatchMaxNumber;
            jb.TCPPortWatchMaxNumber = inTCPPortWatchMaxNumber;

            return jb;
        }

        /// <summary>
        /// JsonNodeCostInfo_Updateオブジェクトから、JSON文字列を取得
        /// </summary>
        /// <param name="inJsonNodeCostInfo_Update">Postされた時のJSONの内容</param>
        /// <returns></returns>
        public static string GetJsonString(JsonNodeCostInfo_Update inJsonNodeCostInfo_Update)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonNodeCostInfo_Update));

            MemoryStream ms = new MemoryStream();

            ds.WriteObject(ms, inJsonNodeCostInfo_Update);

            // Rewinds the stream so the reader returns the JSON just written.
            ms.Position = 0;

            return new StreamReader(ms).ReadToEnd();
        }
        #endregion

        #region Structure
        #region Constructor
        public JsonNodeCostInfo_Update()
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
        #region Watching Contracts
        /// <summary>
        /// Members with no value in the incoming JSON start at 0 or false before the checks in
        /// GetObject adjust them.
        /// </summary>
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
        #endregion
        #endregion
        #region Watching Information
        #endregion
        #endregion
        #endregion
    }
}
