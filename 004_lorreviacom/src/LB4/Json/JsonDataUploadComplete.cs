/*
 * Defines the request and reply bodies for finishing a data upload. The request gives start and
 * end times, each kept as an Int64 number for the JSON and shown as a UTCDateTime through an
 * unserialized converting property. It also carries the transported length and the piece count and
 * piece size of the stored data. An optional DataUploadBaseKey lets the end report name a
 * different base key than the start did. The reply holds the transport ID.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// DataUploadPieceCount and DataUploadPieceSizeMB are plain ints marked required and emitted at
    /// default. They are always written, and a zero means zero rather than "not given".
    /// </summary>
    [DataContract]
    public class JsonDataUploadComplete : lorrevia.com.Bridge.Json.JsonBase
    {
        // 本体をサーバーにアップロード（転送）開始した時刻を指すUTCの時刻
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 TransportStartTime { get; set; }
        /// <summary>
        /// This property is ignored by the serializer and converts to and from TransportStartTime,
        /// so the number stays the single stored value.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime TransportStartTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportStartTime); }
            set { TransportStartTime = GetTimeNumber(value); }
        }

        // 本体をサーバーにアップロード（転送）終了した時刻を指すUTCの時刻
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 TransportEndTime { get; set; }
        /// <summary>
        /// Same conversion as above, applied to TransportEndTime.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime TransportEndTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportEndTime); }
            set { TransportEndTime = GetTimeNumber(value); }
        }

        // 転送開始した時のTransportDataサイズ
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 TransportLength { get; set; }

        // DataTransportStart時とは異なるUploadBaseKeyを、DataTransportEnd時に指定した場合[任意]
        // この欄が埋まっている場合、LB4Agent側は指定されたUploadBaseKeyにある工程を上書きする
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public String DataUploadBaseKey { get; set; }

        // このデータ本体が記録されているDataUploadStepに記録されているピース数
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int DataUploadPieceCount { get; set; }

        // このデータ本体が記録されているDataUploadStepに記録されているピースサイズ（MByte単位）
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int DataUploadPieceSizeMB { get; set; }

        public static JsonDataUploadComplete GetObject(String inJsonString)
        {
            return Deserialize<JsonDataUploadComplete>(inJsonString);
        }
        public static String GetJsonString(JsonDataUploadComplete inJsonDataUploadComplete)
        {
            return Serialize<JsonDataUploadComplete>(inJsonDataUploadComplete);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }

    /// <summary>
    /// Although it is named for the upload start, this reply carries only the transport ID, which
    /// is written even when null.
    /// </summary>
    [DataContract]
    public class JsonDataUploadStart_Result : lorrevia.com.Bridge.Json.JsonBase
    {
        // このデータ転送（Transport）の固有識別番号
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public String DataTransportID { get; set; }
        public static JsonDataUploadStart_Result GetObject(String inJsonString)
        {
            return Deserialize<JsonDataUploadStart_Result>(inJsonString);
        }
        public static String GetJsonString(JsonDataUploadStart_Result inJsonDataUploadStart_Result)
        {
            return Serialize<JsonDataUploadStart_Result>(inJsonDataUploadStart_Result);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
