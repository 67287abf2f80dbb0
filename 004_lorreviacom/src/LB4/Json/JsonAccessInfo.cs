/*
 * Carries the access key, secret access key, system name and bucket name to and from JSON through
 * JsonBase's Serialize and Deserialize. These are the same four values the S3 transfer classes
 * take in their constructors.
 */
using lorrevia.com.Bridge.Json;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Principal;

namespace lorrevia.com.LB4.Json
{
    public class JsonAccessInfo : JsonBase
    {
        public static JsonAccessInfo GetObject(string inJsonString)
        {
            return Deserialize<JsonAccessInfo>(inJsonString);
        }

        public static string GetJsonString(JsonAccessInfo inJsonAccessInfo)
        {
            return Serialize(inJsonAccessInfo);
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// EmitDefaultValue = false leaves any null property out of the JSON, and IsRequired =
        /// false lets input omit it.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AccessKey { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string SecretAccessKey { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string SystemName { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string BucketName { get; set; }
    }
}
