/*
 * Builds a single-status JSON record from the current state of a monitored item and orders such
 * records for display. The constructor that takes a TBLMonitorStatus maps its status type to a
 * StatusCode and stores the heartbeat time through MonitorLastTime_UTCDateTime. It then picks a
 * branch by the runtime type of the status to set the monitor type, key, unit and one value
 * string, and for capacity-based types it derives a used percentage with doGetUsePercent.
 * GetObject and GetJsonString convert to and from JSON with DataContractJsonSerializer, and
 * Compare orders records by status, then monitor type, then key.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;

using lorrevia.com.UCS.Central;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using GraphTypeCode = lorrevia.com.UCS.Monitor.MNTCustom1.GraphTypeCode;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// As a data contract, only DataMember properties are written. MonitorLastTime_UTCDateTime is
    /// marked IgnoreDataMember, so the time appears only once, as the Int64 MonitorLastTime.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    // === UCS/LittleBlue4ではない。総合管理サーバ専用project内にてcloneを作成することを推奨する。===
    // WebAPI対応 JSON文字列形式の処理
    public class JsonStatus : JsonBase
    {
        // JSON文字列例
        // {"MonitorLastTime":1504231128,"MonitorKey":"LDL Set#0(#1)/pd PD#9(Slot#8)","MonitorStatus":0,"MonitorType":1,"MonitorUnit":0,"MonitorValue":""}

        public static JsonStatus GetObject(string inJsonString)
        {
            // 変換を実施
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonStatus));
            // UTF-16 bytes are passed to the serializer, which detects the encoding from them.
            // Text that does not fit this contract makes ReadObject throw.
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            //
            return (JsonStatus)serializer.ReadObject(stream);
        }

        /// <summary>
        /// Serializes through an in-memory stream, which must be rewound before it is read back, as
        /// done below.
        /// </summary>
        public static string GetJsonString(JsonStatus inJsonStatus)
        {
            // 文字列へ変換を実施
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonStatus));
            //
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonStatus);
            // Without this rewind ReadToEnd would start at the end of the written data and return
            // an empty string.
            stream.Position = 0;
            //
            return new StreamReader(stream).ReadToEnd();
        }

        /// <summary>
        /// Leaves every property at its default, unlike the other constructor, which fills all of
        /// them from a status record.
        /// </summary>
        public JsonStatus()
        {
        }

        /// <summary>
        /// JSON文字列を取得します。
        /// </summary>
        /// <returns>JSON文字列</returns>
        public override string GetJsonString()
        {
            // Delegates to the static overload, so both routes produce identical text.
            return JsonStatus.GetJsonString(this);
        }

        // ----------------------------
        // ステータス情報からインスタンス化
        // ----------------------------
        public JsonStatus(TBLMonitorStatus inTBLMonitorStatus)
        {
            //
            // 以下は監視情報共通
            //

            // 状態の変換
            if (inTBLMonitorStatus.MonitorStatusType == MonitorStatusTypeCode.Good)
            {
                // Status types map as Good to Good, Attention to Warning and Trouble to Error.
                this.MonitorStatus = StatusCode.Good;
            }
            else if (inTBLMonitorStatus.MonitorStatusType == MonitorStatusTypeCode.Attention)
            {
                this.MonitorStatus = StatusCode.Warning;
            }
            else if (inTBLMonitorStatus.MonitorStatusType == MonitorStatusTypeCode.Trouble)
            {
                this.MonitorStatus = StatusCode.Error;
            }
            else
            {
                // Any other status type is reported as Unknown rather than throwing, unlike an
                // unknown monitor type further down.
                this.MonitorStatus = StatusCode.Unknown;
            }
            // 最終監視時刻の転送
            this.MonitorLastTime_UTCDateTime = inTBLMonitorStatus.HeartBeatTime;

            // 監視項目グラフ名の初期設定
            this.MonitorOrderName = string.Empty;

            //
            // 以下、障害監視種別ごと
            //

            if (inTBLMonitorStatus is TBLMonitorStatus_CPUBusy)
            {
                // 使用率監視
                TBLMonitorStatus_CPUBusy resource = (TBLMonitorStatus_CPUBusy)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.CPUBusy;
                // CPU and disk busy report the current busy percentage directly, in Percent.
                this.MonitorKey = resource.CPUName;
                this.MonitorUnit = MonitorUnitCode.Percent;
                this.MonitorValue = resource.BusyPercent.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_DiskBusy)
            {
                // 使用率監視
                TBLMonitorStatus_DiskBusy resource = (TBLMonitorStatus_DiskBusy)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.DiskBusy;
                this.MonitorKey = resource.DriveName;
                this.MonitorUnit = MonitorUnitCode.Percent;
                this.MonitorValue = resource.BusyPercent.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_DiskSpace)
            {
                // 消費空間監視
                TBLMonitorStatus_DiskSpace resource = (TBLMonitorStatus_DiskSpace)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.DiskSpace;
                this.MonitorKey = resource.DriveName;
                this.MonitorUnit = MonitorUnitCode.Percent;
                // Disk space, memory and DB space records carry bytes rather than a percentage, so
                // the percentage is derived from capacity and free bytes by doGetUsePercent.
                this.MonitorValue = doGetUsePercent(resource.CapacityBytes, resource.FreeSpaceBytes);
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_PhysicalMemory)
            {
                // 消費空間監視
                TBLMonitorStatus_PhysicalMemory resource = (TBLMonitorStatus_PhysicalMemory)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.PhysicalMemory;
                // Memory records are not keyed, so MonitorKey is empty, and two records of this
                // type differ in Compare only by status.
                this.MonitorKey = String.Empty;
                this.MonitorUnit = MonitorUnitCode.Percent;
                this.MonitorValue = doGetUsePercent(resource.CapacityBytes, resource.FreeSpaceBytes);
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_VirtualMemory)
            {
                // 消費空間監視
                TBLMonitorStatus_VirtualMemory resource = (TBLMonitorStatus_VirtualMemory)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.VirtualMemory;
                this.MonitorKey = String.Empty;
                this.MonitorUnit = MonitorUnitCode.Percent;
                this.MonitorValue = doGetUsePercent(resource.CapacityBytes, resource.FreeSpaceBytes);
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_NTService)
            {
                // サービス監視
                TBLMonitorStatus_NTService resource = (TBLMonitorStatus_NTService)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.Service;
                // A service record carries only a status. NoData with an empty value tells the
                // reader there is no number to show.
                this.MonitorKey = resource.ServiceName;
                this.MonitorUnit = MonitorUnitCode.NoData;
                this.MonitorValue = string.Empty;
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_Process)
            {
                // プロセス監視
                TBLMonitorStatus_Process resource = (TBLMonitorStatus_Process)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.Process;
                // Process monitoring reports the ProcessCount as an Int.
                this.MonitorKey = resource.ProcessName;
                this.MonitorUnit = MonitorUnitCode.Int;
                this.MonitorValue = resource.ProcessCount.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_Ping)
            {
                // Ping監視
                TBLMonitorStatus_Ping resource = (TBLMonitorStatus_Ping)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.EndPoint_Ping;
                this.MonitorKey = resource.ForDisplayEndpoint;
                this.MonitorUnit = MonitorUnitCode.Long;
                // Endpoint types report only the average response time in milliseconds, whereas
                // the statistics records carry minimum, maximum and average.
                this.MonitorValue = resource.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_Http)
            {
                // Http監視
                TBLMonitorStatus_Http resource = (TBLMonitorStatus_Http)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.EndPoint_HTTP;
                this.MonitorKey = resource.ForDisplayEndpoint;
                this.MonitorUnit = MonitorUnitCode.Long;
                this.MonitorValue = resource.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_TCPPort)
            {
                // TCPポート監視
                TBLMonitorStatus_TCPPort resource = (TBLMonitorStatus_TCPPort)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.EndPoint_TCPPort;
                this.MonitorKey = resource.ForDisplayEndpoint;
                this.MonitorUnit = MonitorUnitCode.Long;
                this.MonitorValue = resource.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_VMWatch_Amazon)
            {
                // AmazonEC2監視
                this.MonitorType = MonitorTypeCode.API_AmazonEC2;
                // The cloud API branches neither cast the record nor read any field from it. Key
                // and value are empty and the unit is NoData.
                this.MonitorKey = string.Empty;
                this.MonitorUnit = MonitorUnitCode.NoData;
                this.MonitorValue = string.Empty;
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_VMWatch_Azure)
            {
                // AzureIaaS監視
                this.MonitorType = MonitorTypeCode.API_AzureIaaS;
                this.MonitorKey = string.Empty;
                this.MonitorUnit = MonitorUnitCode.NoData;
                this.MonitorValue = string.Empty;
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_AzureInstance)
            {
                // AzurePaaS監視
                this.MonitorType = MonitorTypeCode.API_AzurePaaS;
                this.MonitorKey = string.Empty;
                this.MonitorUnit = MonitorUnitCode.NoData;
                this.MonitorValue = string.Empty;
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_DBSpace)
            {
                // DB空き容量監視
                TBLMonitorStatus_DBSpace resource = (TBLMonitorStatus_DBSpace)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.DBSpace;
                this.MonitorKey = resource.DBNameForDisplay;
                this.MonitorUnit = MonitorUnitCode.Percent;
                // DB space bases its percentage on MaximumBytes rather than a capacity field.
                this.MonitorValue = doGetUsePercent(resource.MaximumBytes, resource.FreeSpaceBytes);
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_DBQuery)
            {
                // DBクエリー監視
                TBLMonitorStatus_DBQuery resource = (TBLMonitorStatus_DBQuery)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.DBQuery;
                // Database and query are joined into the single key with a slash; for example, a
                // database shown as A and query code Q01 give "A/Q01".
                this.MonitorKey = resource.DBNameForDisplay + "/" + resource.QueryCDForDisplay;
                this.MonitorUnit = MonitorUnitCode.Long;
                this.MonitorValue = resource.ResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_Custom)
            {
                // カスタム監視
                TBLMonitorStatus_Custom resource = (TBLMonitorStatus_Custom)inTBLMonitorStatus;
                //
                this.MonitorType = MonitorTypeCode.Custom;
                // Custom is the only type that sets MonitorOrderName. Every other type keeps the
                // empty string set before the branches.
                this.MonitorOrderName = resource.CustomOrderName;
                this.MonitorKey = resource.CustomKeyString;
                // Rate graphs are sent as Percent and all other graph types as Float.
                if (resource.GraphType == GraphTypeCode.Rate)
                {
                    this.MonitorUnit = MonitorUnitCode.Percent;
                }
                else
                {
                    this.MonitorUnit = MonitorUnitCode.Float;
                }
                this.MonitorValue = resource.CustomValue.ToString();
            }
            else
            {
                // Unlike an unknown status type, an unknown monitor type aborts construction with
                // a UserException that names the record's MonitorType.
                throw new UserException("Unknown MonitorType : " + inTBLMonitorStatus.MonitorType.ToString());
            }
        }

        // 利用率取得
        private string doGetUsePercent(Int64 inCapacity, Int64 inFree)
        {
            // Computes (capacity - free) * 100 / capacity in Int64 arithmetic, multiplying first
            // so that the integer division keeps whole percent. The result is truncated before the
            // float cast: capacity 1000 and free 250 give 75000 / 1000 = 75, and capacity 3 and
            // free 2 give 100 / 3 = 33, both returned as whole numbers in text.
            return ((float)((inCapacity - inFree) * 100L / inCapacity)).ToString();
        }

        // ◆監視種別
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MonitorTypeCode MonitorType { get; set; }

        // ◆項目集計名称
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorOrderName { get; set; }

        // ◆監視キー
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorKey { get; set; }

        // ◆ステータス
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StatusCode MonitorStatus { get; set; }

        // ◆リソース値の単位
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MonitorUnitCode MonitorUnit { get; set; }

        // ◆値
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValue { get; set; }

        // ◆最終監視日時
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int64 MonitorLastTime { get; set; }

        // ◆アクセス補助
        [System.Runtime.Serialization.IgnoreDataMember()]
        public UTCDateTime MonitorLastTime_UTCDateTime
        {
            get
            {
                // Reads convert the stored Int64 back into a UTCDateTime through GetUTCDateTime,
                // so this property has no storage of its own.
                return GetUTCDateTime(this.MonitorLastTime);
            }
            set
            {
                // Writes store only the Int64 form from GetTimeNumber, so the serialized
                // MonitorLastTime is the only copy of the time.
                this.MonitorLastTime = GetTimeNumber(value);
            }
        }

        // ----------------------------------
        // 整列比較
        // ----------------------------------
        public static int Compare(JsonStatus inX, JsonStatus inY)
        {
            // 状態値優先
            int result = (int)inX.MonitorStatus - (int)inY.MonitorStatus;
            // Status is compared first by subtracting the enum values, so the record with the
            // smaller StatusCode value sorts first. Only the sign of the result matters, which
            // fits a Comparison delegate such as one passed to List.Sort.
            if (result != 0)
            {
                return result;
            }

            // リソース優先
            result = (int)inX.MonitorType - (int)inY.MonitorType;
            // Records with the same status are ordered by MonitorType in enum order. If the types
            // match too, the keys decide, compared ignoring case, so "C:" and "c:" compare equal,
            // and a null key sorts before any non-null key.
            if (result != 0)
            {
                return result;
            }

            // キー比較
            return string.Compare(inX.MonitorKey, inY.MonitorKey, true);
        }
    }
}
