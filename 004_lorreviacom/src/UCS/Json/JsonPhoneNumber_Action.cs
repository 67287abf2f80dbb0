/*
 * Reads a phone number action request from JSON, a single PhoneNumberActionCode, and runs it
 * through CheckPhoneNumberAction before returning it. GetJsonString serializes an instance without
 * checking it.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonPhoneNumber_Action : JsonBase
    {
        #region Function
        /// <summary>
        /// JSON文字列から、JsonPhoneNumber_Actionオブジェクトを取得
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns></returns>
        public static JsonPhoneNumber_Action GetObject(string inJsonString)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonPhoneNumber_Action));

            // The serializer parses the string's UTF-16 bytes and recognises that encoding;
            // malformed text makes ReadObject throw.
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            JsonPhoneNumber_Action jb = (JsonPhoneNumber_Action)ds.ReadObject(ms);

            // The returned code replaces the one read from JSON; an absent member arrives as the
            // enum's zero value before this check sees it.
            jb.PhoneNumberAction = JsonCommon.CheckPhoneNumberAction(jb.PhoneNumberAction);

            return jb;
        }

        /// <summary>
        /// JsonPhoneNumber_Actionオブジェクトから、JSON文字列を取得
        /// </summary>
        /// <param name="inJsonPhoneNumber_Action">PhoneNumber/Enterのアクションの内容</param>
        /// <returns></returns>
        public static string GetJsonString(JsonPhoneNumber_Action inJsonPhoneNumber_Action)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonPhoneNumber_Action));

            MemoryStream ms = new MemoryStream();

            ds.WriteObject(ms, inJsonPhoneNumber_Action);

            // Rewinds after writing so that ReadToEnd does not return an empty string.
            ms.Position = 0;

            return new StreamReader(ms).ReadToEnd();
        }

        #endregion

        #region Structure
        #region Constructor
        public JsonPhoneNumber_Action()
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
        /// <summary>
        /// Serialized as the enum's numeric value rather than its name, as
        /// DataContractJsonSerializer does for enums.
        /// </summary>
        [DataMember]
        public PhoneNumberActionCode PhoneNumberAction
        {
            get;
            set;
        }
        #endregion
        #endregion
        #endregion
    }
}
