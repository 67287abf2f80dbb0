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
    /// Json Login
    /// </summary>
    [DataContract]
    public class JsonLogin : JsonBase
    {
        /// <summary>
        /// GetObject from JSON ArgumentString
        /// </summary>
        /// <remarks>
        /// If the value in the input item has an error, an exception is thrown.
        /// </remarks>
        /// <param name="inJsonString">JSON ArgumentString</param>
        /// <returns>Json Login</returns>
        /// <exception cref="JsonCheckException">If some fields have a value error</exception>
        public static JsonLogin GetObject(string inJsonString)
        {
            // The serializer is built per call for this type only; members marked
            // IgnoreDataMember, such as DestinationType, are never read from the input.
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonLogin));
            // The string is encoded as UTF-16 with Encoding.Unicode; DataContractJsonSerializer
            // detects that encoding from the bytes, so the encoding here and the reader agree.
            var mStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            var value = (JsonLogin)jsonSerializer.ReadObject(mStream);

            // DestinationType is not a data member, so it is filled here from DestinationCD by a
            // case-insensitive parse; an object created any other way keeps the default of zero,
            // which is not one of the codes.
            if (!EnumMethod.TryParse(value.DestinationCD, true, out value.m_DestinationType))
            {
                // An unknown or missing code rejects the whole request rather than returning an
                // object with an unset destination.
                throw new JsonCheckException("Invalid DestinationCD:" +value.DestinationCD);
            }

            // A missing or null MessageID is normalised to an empty string, so callers can treat
            // "not assigned" as empty and never see null.
            if (string.IsNullOrEmpty(value.MessageID))
            {
                value.MessageID = string.Empty;
            }

            return value;
        }

        /// <summary>
        /// GetJsonString
        /// </summary>
        /// <param name="inJsonLoginQuick">Json Data</param>
        /// <returns></returns>
        public static string GetJsonString(JsonLogin inJsonLoginQuick)
        {
            // Output is written as UTF-8 by the serializer, and the StreamReader below reads UTF-8
            // by default, so the returned text round-trips.
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonLogin));
            var mStream = new MemoryStream();
            jsonSerializer.WriteObject(mStream, inJsonLoginQuick);
            // The stream must be rewound after writing, or ReadToEnd would start at the end and
            // return an empty string.
            mStream.Position = 0;
            return new StreamReader(mStream).ReadToEnd();
        }

        /// <summary> DestinationTypeCode </summary>
        public enum DestinationTypeCode
        {
            /// <summary> DestinationTypeCode Admin (from JsonLogin.cs) </summary>
            Admin = 1,

            /// <summary> DestinationTypeCode APIServer (from JsonLogin.cs) </summary>
            APIServer = 2,

            /// <summary> DestinationTypeCode A001 </summary>
            A001 = 1001,

            /// <summary> DestinationTypeCode B001 </summary>
            B001 = 2001,

            /// <summary> DestinationTypeCode B002 </summary>
            B002 = 2002,

            /// <summary> DestinationTypeCode C001 </summary>
            C001 = 3001,

            /// <summary> DestinationTypeCode C002 </summary>
            C002 = 3002,
        }

        /// <summary>
        /// Destination where to connect
        /// </summary>
        protected JsonLogin.DestinationTypeCode m_DestinationType;

        /// <summary>
        /// Destination code
        /// </summary>
        [DataMember]
        public string DestinationCD
        {
            get;
            set;
        }

        /// <summary>
        /// Destination where to connect
        /// </summary>
        [IgnoreDataMember]
        public JsonLogin.DestinationTypeCode DestinationType
        {
            get { return this.m_DestinationType; }
        }

        /// <summary>
        /// Message ID (empty if not assigned)
        /// </summary>
        [DataMember]
        public string MessageID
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
