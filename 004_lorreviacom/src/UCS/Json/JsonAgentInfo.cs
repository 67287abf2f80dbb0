/*
 * Carries an agent's identity and host description (owner, node, node type, cloud type, instance
 * type, instance ID) to and from JSON. GetObject parses a string without any further checks, and
 * GetJsonString serializes an instance; the instance override delegates to the static one.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAgentInfo : JsonBase
    {
        #region Enums
        /// <summary>
        /// The three enums are written to JSON as their numeric values, so Linux is sent as 200 and
        /// AzureIaaS as 210; changing a number changes the wire format.
        /// </summary>
        public enum NodeTypeCode
        {
            Windows = 100,
            Linux = 200,
        }
        /// <summary>
        /// Default is 0, so a JSON object with no CloudType member reads back as Default.
        /// </summary>
        public enum CloudTypeCode
        {
            Default = 0,
            AmazonEC2 = 100,
            AzurePaaS = 200,
            AzureIaaS = 210,
        }
        public enum InstanceTypeCode
        {
            Single = 100,
            Multi = 200,
        }
        #endregion

        #region Function
        /// <summary>
        /// JSON文字列から、JsonAgentInfoオブジェクトを取得
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns></returns>
        public static JsonAgentInfo GetObject(string inJsonString)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonAgentInfo));

            // The serializer reads the string's UTF-16 bytes and detects that encoding itself;
            // malformed JSON makes ReadObject throw.
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonAgentInfo)ds.ReadObject(ms);
        }

        /// <summary>
        /// JsonAgentInfoオブジェクトから、JSON文字列を取得
        /// </summary>
        /// <param name="inJsonAgentInfo">JsonAgentInfo</param>
        /// <returns></returns>
        public static string GetJsonString(JsonAgentInfo inJsonAgentInfo)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonAgentInfo));

            MemoryStream ms = new MemoryStream();

            ds.WriteObject(ms, inJsonAgentInfo);

            // Rewinds the written stream so ReadToEnd returns the whole JSON text.
            ms.Position = 0;

            return new StreamReader(ms).ReadToEnd();
        }
        #endregion

        #region Structure
        #region Constructor
        public JsonAgentInfo()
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
        [DataMember]
        public string OwnerID
        {
            get;
            set;
        }
        [DataMember]
        public string OwnerCD
        {
            get;
            set;
        }
        [DataMember]
        public string NodeID
        {
            get;
            set;
        }
        /// <summary>
        /// NodeTypeCode has no member for 0, so a missing NodeType reads back as the unnamed value
        /// 0.
        /// </summary>
        [DataMember]
        public NodeTypeCode NodeType
        {
            get;
            set;
        }
        [DataMember]
        public CloudTypeCode CloudType
        {
            get;
            set;
        }
        [DataMember]
        public InstanceTypeCode InstanceType
        {
            get;
            set;
        }
        [DataMember]
        public string InstanceID
        {
            get;
            set;
        }
        #endregion
        #endregion
    }
}
