/*
 * Reads a phone number entry request from JSON: the number, a call timeout and a confirming flag.
 * GetObject replaces the number with the result of CheckPhoneNumber, passes the timeout to
 * CheckCallTimeoutSeconds and then returns the object. GetJsonString serializes an instance
 * unchanged.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonPhoneNumber_Entry : JsonBase
    {
        #region Function
        /// <summary>
        /// JSON文字列から、JsonPhoneNumber_Entryオブジェクトを取得
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns></returns>
        public static JsonPhoneNumber_Entry GetObject(string inJsonString)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonPhoneNumber_Entry));

            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            JsonPhoneNumber_Entry jb = (JsonPhoneNumber_Entry)ds.ReadObject(ms);

            // Only the phone number is reassigned; the result of the timeout check is not stored,
            // so CallTimeout keeps the value read from JSON.
            jb.PhoneNumber = JsonCommon.CheckPhoneNumber(jb.PhoneNumber);
            JsonCommon.CheckCallTimeoutSeconds(jb.CallTimeout);

            return jb;
        }

        /// <summary>
        /// JsonPhoneNumber_Entryオブジェクトから、JSON文字列を取得
        /// </summary>
        /// <param name="inJsonPhoneNumber_Entry">PhoneNumber/Enterの内容</param>
        /// <returns></returns>
        public static string GetJsonString(JsonPhoneNumber_Entry inJsonPhoneNumber_Entry)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonPhoneNumber_Entry));

            MemoryStream ms = new MemoryStream();

            ds.WriteObject(ms, inJsonPhoneNumber_Entry);

            // Rewinds the stream so the reader starts at the written JSON.
            ms.Position = 0;

            return new StreamReader(ms).ReadToEnd();
        }

        #endregion

        #region Structure
        #region Constructor
        public JsonPhoneNumber_Entry()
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
        public string PhoneNumber
        {
            get;
            set;
        }
        /// <summary>
        /// A missing CallTimeout member reads as 0 and is still passed to the timeout check.
        /// </summary>
        [DataMember]
        public int CallTimeout
        {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// GetObject does not examine this flag; it passes through as read and is false when
        /// absent.
        /// </summary>
        [DataMember]
        public bool Confirming
        {
            get;
            set;
        }
        #endregion
        #endregion
    }
}
