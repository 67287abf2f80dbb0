using System.IO;
using System.Linq;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Json AppOwner_MoveTo
    /// </summary>
    [DataContract]
    public class JsonAppOwner_MoveTo : JsonBase
    {
        /// <summary>
        /// GetObject from JSON ArgumentString
        /// </summary>
        /// <remarks>
        /// If the value in the input item has an error, an exception is thrown.
        /// </remarks>
        /// <param name="inJsonString">JSON ArgumentString</param>
        /// <returns>Json AppOwner_MoveTo</returns>
        /// <exception cref="JsonCheckException">If some fields have a value error</exception>
        public static JsonAppOwner_MoveTo GetObject(string inJsonString)
        {
            // Only NewPrimaryOwnerID is checked after reading; everything else the serializer
            // accepts as is.
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonAppOwner_MoveTo));
            var mStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            var value = (JsonAppOwner_MoveTo)jsonSerializer.ReadObject(mStream);

            // The checked value replaces the field, so whatever JsonCommon.CheckNewPrimaryOwnerID
            // returns, normalised or not, is what callers see; its failure rules live in that
            // method.
            value.NewPrimaryOwnerID = JsonCommon.CheckNewPrimaryOwnerID(value.NewPrimaryOwnerID);

            return value;
        }

        /// <summary>
        /// GetJsonString
        /// </summary>
        /// <param name="inJsonAppOwner_MoveTo">Json Data</param>
        /// <returns></returns>
        public static string GetJsonString(JsonAppOwner_MoveTo inJsonAppOwner_MoveTo)
        {
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonAppOwner_MoveTo));
            var mStream = new MemoryStream();
            // Writing skips that check, so an object built in code is sent as is.
            jsonSerializer.WriteObject(mStream, inJsonAppOwner_MoveTo);
            // Rewind so ReadToEnd returns the written JSON.
            mStream.Position = 0;
            return new StreamReader(mStream).ReadToEnd();
        }

        /// <summary>
        /// New primary owner ID
        /// </summary>
        [DataMember]
        public string NewPrimaryOwnerID
        {
            get;
            set;
        }

        /// <summary>
        /// GetJsonString
        /// </summary>
        /// <returns></returns>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
