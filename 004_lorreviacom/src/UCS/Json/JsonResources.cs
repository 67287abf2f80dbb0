/*
 * Wraps an array of JsonResource records under a single Resources key, so that a set of resource
 * records travels as one JSON document. GetObject parses such a document into an instance and
 * GetJsonString writes one back, both through DataContractJsonSerializer. The instance override
 * lets a JsonBase reference produce the same text.
 */
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Json;

using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Only the Resources property is marked as a data member, so it is the single top-level key,
    /// as in the sample below.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    // === UCS/LittleBlue4ではない。総合管理サーバ専用project内にてcloneを作成することを推奨する。===
    // WebAPI対応 JSON文字列形式の処理
    //
    // リソース記録一式
    public class JsonResources : JsonBase
    {
        // JSON文字列の例
        // { "Resources":
        //     [
        //      { "ResourceDate":"2017/09/01","ResourceHour":0,"ResourceMinute":30,"ResourceType":2,"ResourceKeys":"c:\\","ResourceUnit":1,"ResourceValue":"10,20,30" },
        //      { "ResourceDate":"2017/09/01","ResourceHour":0,"ResourceMinute":30,"ResourceType":2,"ResourceKeys":"d:\\","ResourceUnit":1,"ResourceValue":"20,22,23" },
        //      { "ResourceDate":"2017/09/01","ResourceHour":0,"ResourceMinute":30,"ResourceType":2,"ResourceKeys":"e:\\","ResourceUnit":1,"ResourceValue":"2,22,3" }
        //     ]
        // }

        public static JsonResources GetObject(string inJsonString)
        {
            // 変換を実施
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonResources));
            // UTF-16 bytes are handed to the serializer, which detects the encoding itself. Input
            // that does not match the contract makes ReadObject throw.
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            //
            return (JsonResources)serializer.ReadObject(stream);
        }

        /// <summary>
        /// Writes into an in-memory stream and reads it back as text, because the serializer writes
        /// only to streams.
        /// </summary>
        public static string GetJsonString(JsonResources inJsonResources)
        {
            // 文字列へ変換を実施
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonResources));
            //
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonResources);
            // Rewinds after writing; reading from the end position would return an empty string.
            stream.Position = 0;
            //
            return new StreamReader(stream).ReadToEnd();
        }
        
        // ◆リソース記録配列
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JsonResource[] Resources { get; set; }

        // ----------------------------------
        // 継承メソッド
        // ----------------------------------

        // JSON文字列の取得
        public override string GetJsonString()
        {
            // 文字列へ変換を実施
            return GetJsonString(this);
        }
    }
}
