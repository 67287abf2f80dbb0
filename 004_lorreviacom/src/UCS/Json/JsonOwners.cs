/*
 * Wraps an array of JsonOwner summaries and a hasNext flag in one data contract, and converts it
 * to and from JSON text through DataContractJsonSerializer. Each owner uses JsonOwner's own
 * contract, so its IgnoreDataMember views are not written.
 */
using lorrevia.com.Bridge.Json;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.UCS.Json
{
    [DataContractAttribute()]
    public class JsonOwners : JsonBase
    {
        public static JsonOwners GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonOwners));
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            // The string is encoded as UTF-16, which the JSON reader accepts; malformed input
            // throws from ReadObject.
            return (JsonOwners)serializer.ReadObject(stream);
        }

        public static string GetJsonString(JsonOwners inJsonOwners)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonOwners));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonOwners);
            // Rewinding is needed before reading, or the returned string is empty.
            stream.Position = 0;
            return new StreamReader(stream).ReadToEnd();
        }

        public JsonOwners()
            : base()
        {
        }

        public override String GetJsonString()
        {
            return JsonOwners.GetJsonString(this);
        }

        [DataMemberAttribute()]
        public JsonOwner[] Owners
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean hasNext
        {
            get;
            set;
        }
    }
}
