/*
 * Converts one summarized statistics record into a flat JSON record and back again.
 * AddJsonResourceExtension reads a TBLStatisticsSum and fills the shared date, hour and minute. It
 * then resets every key, count and value slot, picks a branch by the record's runtime type to set
 * the monitor type, unit and the slots that type uses, and appends the result to the caller's
 * list. GetObject and GetJsonString move instances to and from JSON with
 * DataContractJsonSerializer. The instance GetJsonString override routes through the static one,
 * so a JsonBase reference yields the same text.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;
using GraphTypeCode = lorrevia.com.UCS.Monitor.MNTCustom1.GraphTypeCode;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Because the class is a data contract, only members marked DataMember reach the JSON. The
    /// static methods and anything unmarked are left out, and the property names become the JSON
    /// keys seen in the sample below.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    // === UCS/LittleBlue4ではない。総合管理サーバ専用project内にてcloneを作成することを推奨する。===
    // X68J対応 JSON文字列形式の処理
    //
    // X68J代用クラス
    public class JsonResourceExtension : JsonBase
    {
        // JSON文字列の例
        // {"ResourceDate":"2018/06/10","ResourceHour":9,"ResourceMinute":30,"MonitorType":2,"MonitorKey1":"c:","MonitorKey2":"","MonitorKey3":"","MonitorKey4":"","MonitorCount1":-1,"MonitorCount2":-1,"MonitorCount3":-1,"MonitorCount4":-1,"MonitorUnit":1,"MonitorValue1":"4","MonitorValue2":"11","MonitorValue3":"8","MonitorValue4":"","MonitorValue5":"","MonitorValue6":"","MonitorValue7":"","MonitorValue8":"","MonitorValue9":"","MonitorValueA":"","MonitorValueB":"","MonitorValueC":""}

        public static JsonResourceExtension GetObject(string inJsonString)
        {
            // 変換を実施
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonResourceExtension));
            // The text is encoded as UTF-16 little-endian bytes, and the serializer's JSON reader
            // detects that encoding from the bytes, so no encoding is passed to ReadObject. A null
            // string makes GetBytes throw, and text that does not fit this contract makes
            // ReadObject throw.
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            //
            return (JsonResourceExtension)serializer.ReadObject(stream);
        }

        /// <summary>
        /// Serializes an instance to JSON text. The serializer can only write to a stream, so it
        /// writes into a growable in-memory stream, which is then rewound and read back as a
        /// string.
        /// </summary>
        public static string GetJsonString(JsonResourceExtension inJsonResourceExtension)
        {
            // 文字列へ変換を実施
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonResourceExtension));
            //
            MemoryStream stream = new MemoryStream();
            // The serializer writes UTF-8 by default, which matches the default encoding of the
            // StreamReader below, so non-ASCII names in keys such as drive or NIC names come back
            // unchanged.
            serializer.WriteObject(stream, inJsonResourceExtension);
            // WriteObject leaves the position at the end of what it wrote; without this rewind
            // ReadToEnd would start there and return an empty string.
            stream.Position = 0;
            //
            return new StreamReader(stream).ReadToEnd();
        }

        // ----------------------------------
        // ポーリング結果から変換
        // ----------------------------------
        public static void AddJsonResourceExtension(List<JsonResourceExtension> inJsonResourceExtensionList, TBLStatisticsSum inTBLStatisticsSum)
        {
            // JSONリクエストの生成
            JsonResourceExtension jsonResourceExtension = new JsonResourceExtension();

            //
            // 以下は一般リソース
            //

            jsonResourceExtension.ResourceDate = inTBLStatisticsSum.OccurredTime.SaveDate;
            // Hour and minute come from the DateTime of the occurrence time, while the date comes
            // from its SaveDate string. For a sample taken at 09:30 this yields ResourceHour 9 and
            // ResourceMinute 30, as in the example JSON above.
            jsonResourceExtension.ResourceHour = inTBLStatisticsSum.OccurredTime.DateTime.Hour;
            jsonResourceExtension.ResourceMinute = inTBLStatisticsSum.OccurredTime.DateTime.Minute;
            // Every key, count and value slot is preset so that the branches below only write the
            // slots their type uses. Keys and values become empty strings and counts become -1,
            // which is how unused slots appear in the output: a CPU record, for example, carries
            // MonitorCount1 -1 and MonitorValue4 "".
            jsonResourceExtension.MonitorKey1 = string.Empty;
            jsonResourceExtension.MonitorKey2 = string.Empty;
            // No branch below writes MonitorKey3 or MonitorKey4, so both are always empty strings
            // in the output.
            jsonResourceExtension.MonitorKey3 = string.Empty;
            jsonResourceExtension.MonitorKey4 = string.Empty;
            // -1 marks a count the record type does not supply. Only the Ping, HTTP, TCP port and
            // DB query branches overwrite MonitorCount1 and MonitorCount2, and MonitorCount3 and
            // MonitorCount4 stay -1 for every type.
            jsonResourceExtension.MonitorCount1 = -1;
            jsonResourceExtension.MonitorCount2 = -1;
            jsonResourceExtension.MonitorCount3 = -1;
            jsonResourceExtension.MonitorCount4 = -1;
            jsonResourceExtension.MonitorValue1 = string.Empty;
            jsonResourceExtension.MonitorValue2 = string.Empty;
            jsonResourceExtension.MonitorValue3 = string.Empty;
            jsonResourceExtension.MonitorValue4 = string.Empty;
            jsonResourceExtension.MonitorValue5 = string.Empty;
            jsonResourceExtension.MonitorValue6 = string.Empty;
            jsonResourceExtension.MonitorValue7 = string.Empty;
            // No branch fills more than seven value slots (DB space uses seven, Network six), so
            // MonitorValue8 through MonitorValueC always stay empty.
            jsonResourceExtension.MonitorValue8 = string.Empty;
            jsonResourceExtension.MonitorValue9 = string.Empty;
            jsonResourceExtension.MonitorValueA = string.Empty;
            jsonResourceExtension.MonitorValueB = string.Empty;
            jsonResourceExtension.MonitorValueC = string.Empty;
            //
            // 未処理チェックは下位で行う
            if (inTBLStatisticsSum is TBLStatisticsSum_CPUBusy)
            {
                // The branch is chosen by testing the runtime type of the record in order, and the
                // first match wins. CPU, disk busy, disk space, physical memory and virtual memory
                // share one layout: MonitorValue1 is the minimum, MonitorValue2 the maximum and
                // MonitorValue3 the average percentage, with unit Percent.
                TBLStatisticsSum_CPUBusy resource = (TBLStatisticsSum_CPUBusy)inTBLStatisticsSum;
                //
                jsonResourceExtension.MonitorType = MonitorTypeCode.CPUBusy;
                // The CPU name is the only key for this type, so MonitorKey2 keeps its empty
                // preset.
                jsonResourceExtension.MonitorKey1 = resource.CPUName;
                jsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                // ToString without a format provider uses the current culture, so the text of a
                // fractional value depends on the culture the process runs under.
                jsonResourceExtension.MonitorValue1 = resource.MinimumBusyPercent.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MaximumBusyPercent.ToString();
                jsonResourceExtension.MonitorValue3 = resource.AverageBusyPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DiskBusy)
            {
                // Same minimum, maximum and average layout as the CPU branch, keyed by drive name
                // instead of CPU name.
                TBLStatisticsSum_DiskBusy resource = (TBLStatisticsSum_DiskBusy)inTBLStatisticsSum;
                //
                jsonResourceExtension.MonitorType = MonitorTypeCode.DiskBusy;
                jsonResourceExtension.MonitorKey1 = resource.DriveName;
                jsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                jsonResourceExtension.MonitorValue1 = resource.MinimumBusyPercent.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MaximumBusyPercent.ToString();
                jsonResourceExtension.MonitorValue3 = resource.AverageBusyPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DiskSpace)
            {
                // Disk space reports used percentages rather than busy percentages, in the same
                // three slots.
                TBLStatisticsSum_DiskSpace resource = (TBLStatisticsSum_DiskSpace)inTBLStatisticsSum;
                //
                jsonResourceExtension.MonitorType = MonitorTypeCode.DiskSpace;
                jsonResourceExtension.MonitorKey1 = resource.DriveName;
                jsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                jsonResourceExtension.MonitorValue1 = resource.MinimumUsedPercent.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MaximumUsedPercent.ToString();
                jsonResourceExtension.MonitorValue3 = resource.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_PhysicalMemory)
            {
                // Physical memory has no key, so MonitorKey1 keeps its empty preset.
                TBLStatisticsSum_PhysicalMemory resource = (TBLStatisticsSum_PhysicalMemory)inTBLStatisticsSum;
                //
                jsonResourceExtension.MonitorType = MonitorTypeCode.PhysicalMemory;
                jsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                jsonResourceExtension.MonitorValue1 = resource.MinimumUsedPercent.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MaximumUsedPercent.ToString();
                jsonResourceExtension.MonitorValue3 = resource.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_VirtualMemory)
            {
                // Virtual memory follows the physical memory layout, also without a key.
                TBLStatisticsSum_VirtualMemory resource = (TBLStatisticsSum_VirtualMemory)inTBLStatisticsSum;
                //
                jsonResourceExtension.MonitorType = MonitorTypeCode.VirtualMemory;
                jsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                jsonResourceExtension.MonitorValue1 = resource.MinimumUsedPercent.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MaximumUsedPercent.ToString();
                jsonResourceExtension.MonitorValue3 = resource.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Network)
            {
                // Network fills six value slots. Receive bytes per second go into MonitorValue1 to
                // 3 as minimum, maximum and average, and sent bytes per second follow in the same
                // order in MonitorValue4 to 6.
                TBLStatisticsSum_Network resource = (TBLStatisticsSum_Network)inTBLStatisticsSum;
                //
                jsonResourceExtension.ResourceDate = jsonResourceExtension.ResourceDate;
                jsonResourceExtension.ResourceHour = jsonResourceExtension.ResourceHour;
                jsonResourceExtension.ResourceMinute = jsonResourceExtension.ResourceMinute;
                jsonResourceExtension.MonitorType = MonitorTypeCode.Network;
                jsonResourceExtension.MonitorKey1 = resource.NICName;
                // The unit is Float rather than Percent because these values are byte rates, not
                // shares of a capacity.
                jsonResourceExtension.MonitorUnit = MonitorUnitCode.Float;
                jsonResourceExtension.MonitorValue1 = resource.MinimumReceiveBytesPerSec.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MaximumReceiveBytesPerSec.ToString();
                jsonResourceExtension.MonitorValue3 = resource.AverageReceiveBytesPerSec.ToString();
                jsonResourceExtension.MonitorValue4 = resource.MinimumSentBytesPerSec.ToString();
                jsonResourceExtension.MonitorValue5 = resource.MaximumSentBytesPerSec.ToString();
                jsonResourceExtension.MonitorValue6 = resource.AverageSentBytesPerSec.ToString();
            }
            // -----------------------------
            // ここから先、X68J対応
            // -----------------------------
            else if (inTBLStatisticsSum is TBLStatisticsSum_Ping)
            {
                // Ping, HTTP and TCP port records share one layout. The display form of the
                // endpoint is the key, success and failure counts go into MonitorCount1 and
                // MonitorCount2, and response times in milliseconds go into MonitorValue1 to 3 as
                // minimum, maximum and average, with unit Long.
                TBLStatisticsSum_Ping resource = (TBLStatisticsSum_Ping)inTBLStatisticsSum;
                //
                jsonResourceExtension.MonitorType = MonitorTypeCode.EndPoint_Ping;
                jsonResourceExtension.MonitorKey1 = resource.ForDisplayEndpoint;
                jsonResourceExtension.MonitorCount1 = resource.SuccessCount;
                jsonResourceExtension.MonitorCount2 = resource.FailCount;
                jsonResourceExtension.MonitorUnit = MonitorUnitCode.Long;
                jsonResourceExtension.MonitorValue1 = resource.MinimumResponseTimeMilliSeconds.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MaximumResponseTimeMilliSeconds.ToString();
                jsonResourceExtension.MonitorValue3 = resource.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Http)
            {
                // Same endpoint layout as the Ping branch; only the monitor type differs, and the
                // order of the assignments has no effect on the result.
                TBLStatisticsSum_Http resource = (TBLStatisticsSum_Http)inTBLStatisticsSum;
                //
                jsonResourceExtension.MonitorType = MonitorTypeCode.EndPoint_HTTP;
                jsonResourceExtension.MonitorKey1 = resource.ForDisplayEndpoint;
                jsonResourceExtension.MonitorUnit = MonitorUnitCode.Long;
                jsonResourceExtension.MonitorCount1 = resource.SuccessCount;
                jsonResourceExtension.MonitorCount2 = resource.FailCount;
                jsonResourceExtension.MonitorValue1 = resource.MinimumResponseTimeMilliSeconds.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MaximumResponseTimeMilliSeconds.ToString();
                jsonResourceExtension.MonitorValue3 = resource.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_TCPPort)
            {
                // TCP port checks use the same endpoint layout, with the port check's own monitor
                // type.
                TBLStatisticsSum_TCPPort resource = (TBLStatisticsSum_TCPPort)inTBLStatisticsSum;
                //
                jsonResourceExtension.MonitorType = MonitorTypeCode.EndPoint_TCPPort;
                jsonResourceExtension.MonitorKey1 = resource.ForDisplayEndpoint;
                jsonResourceExtension.MonitorUnit = MonitorUnitCode.Long;
                jsonResourceExtension.MonitorCount1 = resource.SuccessCount;
                jsonResourceExtension.MonitorCount2 = resource.FailCount;
                jsonResourceExtension.MonitorValue1 = resource.MinimumResponseTimeMilliSeconds.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MaximumResponseTimeMilliSeconds.ToString();
                jsonResourceExtension.MonitorValue3 = resource.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DBSpace)
            {
                // DB space has its own seven-slot layout. MonitorValue1 holds MaximumKB, then used
                // and allocated kilobytes alternate for the minimum (slots 2 and 3), maximum (4
                // and 5) and average (6 and 7). A reader must not assume the minimum, maximum,
                // average order of the other types here.
                TBLStatisticsSum_DBSpace resource = (TBLStatisticsSum_DBSpace)inTBLStatisticsSum;
                //
                jsonResourceExtension.MonitorType = MonitorTypeCode.DBSpace;
                jsonResourceExtension.MonitorKey1 = resource.DBNameForDisplay;
                jsonResourceExtension.MonitorUnit = MonitorUnitCode.Long;
                jsonResourceExtension.MonitorValue1 = resource.MaximumKB.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MinimumUsedKB.ToString();
                jsonResourceExtension.MonitorValue3 = resource.MinimumAllocateKB.ToString();
                jsonResourceExtension.MonitorValue4 = resource.MaximumUsedKB.ToString();
                jsonResourceExtension.MonitorValue5 = resource.MaximumAllocateKB.ToString();
                jsonResourceExtension.MonitorValue6 = resource.AverageUsedKB.ToString();
                jsonResourceExtension.MonitorValue7 = resource.AverageAllocateKB.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DBQuery)
            {
                // DB query is the only type that fills two keys: the display name of the database
                // in MonitorKey1 and the query code in MonitorKey2. Its counts and response times
                // follow the endpoint layout.
                TBLStatisticsSum_DBQuery resource = (TBLStatisticsSum_DBQuery)inTBLStatisticsSum;
                //
                jsonResourceExtension.MonitorType = MonitorTypeCode.DBQuery;
                jsonResourceExtension.MonitorKey1 = resource.DBNameForDisplay;
                jsonResourceExtension.MonitorKey2 = resource.QueryCDForDisplay;
                jsonResourceExtension.MonitorCount1 = resource.SuccessCount;
                jsonResourceExtension.MonitorCount2 = resource.FailCount;
                jsonResourceExtension.MonitorUnit = MonitorUnitCode.Long;
                jsonResourceExtension.MonitorValue1 = resource.MinimumResponseTimeMilliSeconds.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MaximumResponseTimeMilliSeconds.ToString();
                jsonResourceExtension.MonitorValue3 = resource.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Custom1)
            {
                // Custom records carry the order name and the key string as two keys and leave
                // both counts at -1.
                TBLStatisticsSum_Custom1 resource = (TBLStatisticsSum_Custom1)inTBLStatisticsSum;
                //
                jsonResourceExtension.MonitorType = MonitorTypeCode.Custom;
                jsonResourceExtension.MonitorKey1 = resource.CustomOrderName;
                jsonResourceExtension.MonitorKey2 = resource.CustomKeyString;
                // A Rate graph is sent as Percent and every other graph type as Float, so the unit
                // follows the graph type of the record rather than the value itself.
                if (resource.GraphType == GraphTypeCode.Rate)
                {
                    jsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                }
                else
                {
                    jsonResourceExtension.MonitorUnit = MonitorUnitCode.Float;
                }
                jsonResourceExtension.MonitorValue1 = resource.MinimumCustomValue.ToString();
                jsonResourceExtension.MonitorValue2 = resource.MaximumCustomValue.ToString();
                jsonResourceExtension.MonitorValue3 = resource.AverageCustomValue.ToString();
            }
            else
            {
                // Any other record type is rejected before anything is added, so the caller's list
                // is unchanged when this throws. The message names the record's
                // StatisticsMonitorType.
                throw new UserException("Unknown ResourceType : " + inTBLStatisticsSum.StatisticsMonitorType.ToString());
            }
            //
            inJsonResourceExtensionList.Add(jsonResourceExtension);
        }

        // ◆リソース日
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResourceDate { get; set; }

        // ◆リソース時
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int32 ResourceHour { get; set; }

        // ◆リソース分
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int32 ResourceMinute { get; set; }

        // ◆監視種別
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MonitorTypeCode MonitorType { get; set; }

        // ◆監視キー1
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorKey1 { get; set; }

        // ◆監視キー2
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorKey2 { get; set; }

        // ◆監視キー3
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorKey3 { get; set; }

        // ◆監視キー4
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorKey4 { get; set; }

        // ◆監視件数1
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int32 MonitorCount1 { get; set; }

        // ◆監視件数2
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int32 MonitorCount2 { get; set; }

        // ◆監視件数3
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int32 MonitorCount3 { get; set; }

        // ◆監視件数4
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int32 MonitorCount4 { get; set; }

        // ◆監視項目内単位
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MonitorUnitCode MonitorUnit { get; set; }

        // ◆監視値1
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValue1 { get; set; }

        // ◆監視値2
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValue2 { get; set; }

        // ◆監視値3
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValue3 { get; set; }

        // ◆監視値4
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValue4 { get; set; }

        // ◆監視値5
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValue5 { get; set; }

        // ◆監視値6
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValue6 { get; set; }

        // ◆監視値7
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValue7 { get; set; }

        // ◆監視値8
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValue8 { get; set; }

        // ◆監視値9
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValue9 { get; set; }

        // ◆監視値A
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValueA { get; set; }

        // ◆監視値B
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValueB { get; set; }

        // ◆監視値C
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonitorValueC { get; set; }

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
