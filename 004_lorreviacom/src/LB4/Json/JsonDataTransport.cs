/*
 * Describes one data transfer record as a JSON data contract: which step, task and node it belongs
 * to, who carried it, what kind of data moved in which direction, how many bytes, and when. Three
 * times are stored as Int64 numbers for the wire, each paired with an unserialized UTCDateTime
 * property that converts through the JsonBase helpers. A group of nullable members holds
 * upload-step details recorded at the end of a transfer, and a further group identifies the module
 * and version involved. GetObject and GetJsonString move the whole record to and from JSON.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// String members are marked not to be emitted when null, so optional ones such as
    /// StepHistoryID, NodeID and HostName drop out of the JSON when unset. Times, type codes and
    /// DataLength are written even when zero. PieceCount, PieceSizeMB and DataRemoved are nullable
    /// so that an unset value is left out rather than written as 0 or false.
    /// </summary>
    [DataContract]
    public class JsonDataTransport : lorrevia.com.Bridge.Json.JsonBase
    {
        // データ転送（Transport）の固有識別番号
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public String DataTransportID { get; set; }

        // ［LB4Agent］StepHistoryテーブルの固有識別番号を格納する
        // ※LB4Agentによる転送の場合はStepHistory情報、LB4Moduleの場合は転送しているモジュール情報を格納
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String StepHistoryID { get; set; }

        // ［LB4Agentの場合、本体モジュールまたはサービスが格納している］通番が付与された工程ID（Step名ではない）
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public String StepInstanceID { get; set; }

        // このデータ転送（Transport）が指すStep名をあらわすCD
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public String StepCD { get; set; }

        // データ転送（Transport）が指すStep名（TaskCDを含む）。
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public String StepName { get; set; }

        // このデータ転送（Transport）が指すTask名をあらわすCD
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public String TaskInstanceID { get; set; }

        // このデータ転送（Transport）が指すTask名をあらわすCD
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public String TaskCD { get; set; }

        // ［LB4Agentの場合、本体モジュールまたはサービスが格納している］NodeID。初めて登録されると付与される
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String NodeID { get; set; }

        // ［LB4Agentの場合、本体モジュールまたはサービスが格納している］指定したNode名をあらわすコード
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String NodeCD { get; set; }

        // サーバーに登録されているHostName
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String HostName { get; set; }

        // 本体をダウンロードした（転送）開始した時刻を指すUTCの時刻
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 TransportStartTime { get; set; }
        /// <summary>
        /// This property reads and writes TransportStartTime through GetUTCDateTime and
        /// GetTimeNumber. It is ignored by the serializer, so only the number travels.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime TransportStartTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportStartTime); }
            set { TransportStartTime = GetTimeNumber(value); }
        }

        // 本体をダウンロードした（転送）終了した時刻を指すUTCの時刻
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 TransportEndTime { get; set; }
        /// <summary>
        /// Works the same way for TransportEndTime. Setting this view rewrites only the end-time
        /// number, not the start time.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime TransportEndTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportEndTime); }
            set { TransportEndTime = GetTimeNumber(value); }
        }

        // 記録した時点での実際に処理を終了した時刻を指す（終了日時ではない）UTCの時刻
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 TransportEndEntryTime { get; set; }
        /// <summary>
        /// This is the third number-plus-view pair. Its number is marked required and written even
        /// when zero, like the other two times.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime TransportEndEntryTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportEndEntryTime); }
            set { TransportEndEntryTime = GetTimeNumber(value); }
        }

        // ［LB4Agentの場合、本体モジュールまたはサービスが格納している］転送を担当するモジュール種別
        // 0:LB4Core、1:LB4Agent、2:LB4Service
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4TransporterTypeCode TransporterType { get; set; }

        // ［LB4Agentの場合、本体モジュールまたはサービスが格納している］転送するTransportDataの種別
        // 0:OwnerStep、1:Center、2:Master、3:ModuleVersion、4:WebResource
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4TransportDataTypeCode TransportDataType { get; set; }

        // ［LB4Agentの場合、本体モジュールまたはサービスが格納している］転送する方向の種別
        // 0:None、1:Download、2:Upload
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4TransportDirectionTypeCode TransportDirectionType { get; set; }

        // 転送したデータサイズ
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 DataLength { get; set; }



        // 以下はJsonDataUplodStart転送終了の際に、LB4Core側が記録する値

        // LB4Agent側が転送先を判断するための5～40文字までの数字とハイフン（-）、下線（_）より構成されるキー文字列
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String BaseKey { get; set; }

        // BaseKeyをもつDataUploadStep名に登録されている本体データの、ピース数
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public Nullable<int> PieceCount { get; set; }

        // BaseKeyをもつDataUploadStep名に登録されている本体データの、ピースサイズ
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public Nullable<int> PieceSizeMB { get; set; }

        // サーバー上から該当のStep本体データが削除されていたらtrue
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public Nullable<bool> DataRemoved { get; set; }

        // BaseKeyをもつDataUploadStep名を指す工程ID。初めて登録されると付与される
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String DataUploadStepInstanceID { get; set; }

        // BaseKeyをもつDataUploadStep名を指す工程コード
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String DataUploadStepCD { get; set; }

        // BaseKeyをもつDataUploadStep名を指す工程名
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String DataUploadStepName { get; set; }

        // BaseKeyをもつDataUploadTransportDataを表すDataTransport固有識別番号
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String DataUploadDataTransportID { get; set; }

        //////////////////////////////////////////////////////
        // 以下はLB4Module以外のモジュールが指定するべき値

        // ［LB4Agentの場合必須]モジュールの固有識別番号
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String ModuleID { get; set; }

        // ［LB4Agentの場合必須］モジュールコード
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String ModuleCD { get; set; }

        // ［LB4Agentの場合必須］モジュール名
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String ModuleName { get; set; }

        // ［LB4Agentの場合必須］バージョンの固有識別番号
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String ModuleVersionID { get; set; }

        // ［LB4Agentの場合必須］バージョン文字列値
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String ModuleVersionString { get; set; }

        /// <summary>
        /// Parses a JSON record through the base Deserialize. Which members must be present follows
        /// the IsRequired marks above: for example, DataTransportID, StepCD and TaskCD are
        /// required, but NodeID and ModuleID are not.
        /// </summary>
        public static JsonDataTransport GetObject(String inJsonString)
        {
            return Deserialize<JsonDataTransport>(inJsonString);
        }
        public static String GetJsonString(JsonDataTransport inJsonDataTransport)
        {
            return Serialize<JsonDataTransport>(inJsonDataTransport);
        }
        /// <summary>
        /// Overrides the base member, so code holding a JsonBase reference can write this record
        /// without knowing its concrete type.
        /// </summary>
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
