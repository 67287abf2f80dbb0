/*
 * Flattens stored per-interval statistics summaries into JsonResource rows that serialize to JSON
 * with DataContractJsonSerializer. AddJsonResource checks the runtime subtype of a summary, picks
 * a monitor type, key and unit, and writes minimum, maximum and average as strings, appending the
 * result to a list the caller owns. Network summaries yield two rows, received and then sent;
 * every other known subtype yields one, and an unrecognised subtype throws before anything is
 * added. Database space figures are turned into percentages by doGetUsePercent, while the other
 * figures are copied through ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

using lorrevia.com.UCS.Central;
using GraphTypeCode = lorrevia.com.UCS.Monitor.MNTCustom1.GraphTypeCode;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonResource : JsonBase
    {
        /// <summary>
        /// Parses JSON text into one row. The UTF-16 bytes from Encoding.Unicode are detected by
        /// the serializer's reader, and bad input raises the serializer's exception.
        /// </summary>
        public static JsonResource GetObject(string inJsonString)
        {
            DataContractJsonSerializer Serializer = new DataContractJsonSerializer(typeof(JsonResource));
            MemoryStream MemoryStreamData = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonResource)Serializer.ReadObject(MemoryStreamData);
        }

        /// <summary>
        /// Serializes one row into memory and rewinds the stream before reading, since reading from
        /// the end position would yield an empty string.
        /// </summary>
        public static string GetJsonString(JsonResource inJsonResource)
        {
            DataContractJsonSerializer Serializer = new DataContractJsonSerializer(typeof(JsonResource));
            MemoryStream MemoryStreamData = new MemoryStream();
            Serializer.WriteObject(MemoryStreamData, inJsonResource);

            MemoryStreamData.Position = 0;
            StreamReader SR = new StreamReader(MemoryStreamData);

            return SR.ReadToEnd();
        }

        //ResourceRecord
        public static void AddJsonResource(List<JsonResource> inJsonResourceList, TBLStatisticsSum inTBLStatisticsSum)
        {
            // This row is filled in by whichever branch matches and is added at the very end. Its
            // timestamp fields are taken from OccurredTime before the type test, so a null summary
            // fails here with a NullReferenceException.
            JsonResource CurrentResource = new JsonResource();

            CurrentResource.ResourceDate = inTBLStatisticsSum.OccurredTime.SaveDate;
            CurrentResource.ResourceHour = inTBLStatisticsSum.OccurredTime.DateTime.Hour;
            CurrentResource.ResourceMinute = inTBLStatisticsSum.OccurredTime.DateTime.Minute;
            // Only the Custom1 branch overwrites this; every other row that reaches the final Add
            // carries an empty order name.
            CurrentResource.MonitorOrderName = string.Empty;

            // The checks run in this order and the first matching subtype wins, so the order
            // decides the outcome if one summary class derives from another.
            if (inTBLStatisticsSum is TBLStatisticsSum_Network)
            {
                TBLStatisticsSum_Network CurrentResourceHour = (TBLStatisticsSum_Network)inTBLStatisticsSum;

                // Network statistics carry both directions, so a second row is built for received
                // traffic. It copies the date, hour and minute already set on CurrentResource, but
                // its MonitorOrderName is never assigned and stays null in the JSON.
                JsonResource NetworkReceivedResource = new JsonResource();

                NetworkReceivedResource.ResourceDate = CurrentResource.ResourceDate;
                NetworkReceivedResource.ResourceHour = CurrentResource.ResourceHour;
                NetworkReceivedResource.ResourceMinute = CurrentResource.ResourceMinute;
                NetworkReceivedResource.MonitorType = MonitorTypeCode.Network_Receved;
                NetworkReceivedResource.MonitorKey = CurrentResourceHour.NICName;
                NetworkReceivedResource.MonitorUnit = MonitorUnitCode.Float;
                NetworkReceivedResource.MonitorValueMinimum = CurrentResourceHour.MinimumReceiveBytesPerSec.ToString();
                NetworkReceivedResource.MonitorValueMaximum = CurrentResourceHour.MaximumReceiveBytesPerSec.ToString();
                NetworkReceivedResource.MonitorValueAverage = CurrentResourceHour.AverageReceiveBytesPerSec.ToString();
                // This row is added at once, so in the list the received row always comes before
                // the sent row, which is appended at the end of the method.
                inJsonResourceList.Add(NetworkReceivedResource);

                // CurrentResource itself becomes the sent-traffic row for the same NIC.
                CurrentResource.MonitorType = MonitorTypeCode.Network_Sent;
                CurrentResource.MonitorKey = CurrentResourceHour.NICName;
                CurrentResource.MonitorUnit = MonitorUnitCode.Float;
                CurrentResource.MonitorValueMinimum = CurrentResourceHour.MinimumSentBytesPerSec.ToString();
                CurrentResource.MonitorValueMaximum = CurrentResourceHour.MaximumSentBytesPerSec.ToString();
                CurrentResource.MonitorValueAverage = CurrentResourceHour.AverageSentBytesPerSec.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_CPUBusy)
            {
                TBLStatisticsSum_CPUBusy CurrentResourceHour = (TBLStatisticsSum_CPUBusy)inTBLStatisticsSum;

                CurrentResource.MonitorType = MonitorTypeCode.CPUBusy;
                CurrentResource.MonitorKey = CurrentResourceHour.CPUName;
                // CPU, disk, memory and database-space rows report Percent; network byte rates and
                // non-rate custom values use Float; response times use Long.
                CurrentResource.MonitorUnit = MonitorUnitCode.Percent;
                // ToString() without a format provider uses the current culture, so the formatting
                // of these value strings can differ between machines.
                CurrentResource.MonitorValueMinimum = CurrentResourceHour.MinimumBusyPercent.ToString();
                CurrentResource.MonitorValueMaximum = CurrentResourceHour.MaximumBusyPercent.ToString();
                CurrentResource.MonitorValueAverage = CurrentResourceHour.AverageBusyPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DiskBusy)
            {
                TBLStatisticsSum_DiskBusy CurrentResourceHour = (TBLStatisticsSum_DiskBusy)inTBLStatisticsSum;

                CurrentResource.MonitorType = MonitorTypeCode.DiskBusy;
                CurrentResource.MonitorKey = CurrentResourceHour.DriveName;
                CurrentResource.MonitorUnit = MonitorUnitCode.Percent;
                CurrentResource.MonitorValueMinimum = CurrentResourceHour.MinimumBusyPercent.ToString();
                CurrentResource.MonitorValueMaximum = CurrentResourceHour.MaximumBusyPercent.ToString();
                CurrentResource.MonitorValueAverage = CurrentResourceHour.AverageBusyPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DiskSpace)
            {
                TBLStatisticsSum_DiskSpace CurrentResourceHour = (TBLStatisticsSum_DiskSpace)inTBLStatisticsSum;

                CurrentResource.MonitorType = MonitorTypeCode.DiskSpace;
                CurrentResource.MonitorKey = CurrentResourceHour.DriveName;
                CurrentResource.MonitorUnit = MonitorUnitCode.Percent;
                CurrentResource.MonitorValueMinimum = CurrentResourceHour.MinimumUsedPercent.ToString();
                CurrentResource.MonitorValueMaximum = CurrentResourceHour.MaximumUsedPercent.ToString();
                CurrentResource.MonitorValueAverage = CurrentResourceHour.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_PhysicalMemory)
            {
                TBLStatisticsSum_PhysicalMemory CurrentResourceHour = (TBLStatisticsSum_PhysicalMemory)inTBLStatisticsSum;

                CurrentResource.MonitorType = MonitorTypeCode.PhysicalMemory;
                // Physical and virtual memory have no per-instance name, so the key is an empty
                // string.
                CurrentResource.MonitorKey = string.Empty;
                CurrentResource.MonitorUnit = MonitorUnitCode.Percent;
                CurrentResource.MonitorValueMinimum = CurrentResourceHour.MinimumUsedPercent.ToString();
                CurrentResource.MonitorValueMaximum = CurrentResourceHour.MaximumUsedPercent.ToString();
                CurrentResource.MonitorValueAverage = CurrentResourceHour.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_VirtualMemory)
            {
                TBLStatisticsSum_VirtualMemory CurrentResourceHour = (TBLStatisticsSum_VirtualMemory)inTBLStatisticsSum;

                CurrentResource.MonitorType = MonitorTypeCode.VirtualMemory;
                CurrentResource.MonitorKey = string.Empty;
                CurrentResource.MonitorUnit = MonitorUnitCode.Percent;
                CurrentResource.MonitorValueMinimum = CurrentResourceHour.MinimumUsedPercent.ToString();
                CurrentResource.MonitorValueMaximum = CurrentResourceHour.MaximumUsedPercent.ToString();
                CurrentResource.MonitorValueAverage = CurrentResourceHour.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Ping)
            {
                TBLStatisticsSum_Ping CurrentResourceHour = (TBLStatisticsSum_Ping)inTBLStatisticsSum;

                // Ping, HTTP and TCP port rows key on the display form of the endpoint and carry
                // response times in milliseconds.
                CurrentResource.MonitorType = MonitorTypeCode.EndPoint_Ping;
                CurrentResource.MonitorKey = CurrentResourceHour.ForDisplayEndpoint;
                CurrentResource.MonitorUnit = MonitorUnitCode.Long;
                CurrentResource.MonitorValueMinimum = CurrentResourceHour.MinimumResponseTimeMilliSeconds.ToString();
                CurrentResource.MonitorValueMaximum = CurrentResourceHour.MaximumResponseTimeMilliSeconds.ToString();
                CurrentResource.MonitorValueAverage = CurrentResourceHour.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Http)
            {
                TBLStatisticsSum_Http CurrentResourceHour = (TBLStatisticsSum_Http)inTBLStatisticsSum;

                CurrentResource.MonitorType = MonitorTypeCode.EndPoint_HTTP;
                CurrentResource.MonitorKey = CurrentResourceHour.ForDisplayEndpoint;
                CurrentResource.MonitorUnit = MonitorUnitCode.Long;
                CurrentResource.MonitorValueMinimum = CurrentResourceHour.MinimumResponseTimeMilliSeconds.ToString();
                CurrentResource.MonitorValueMaximum = CurrentResourceHour.MaximumResponseTimeMilliSeconds.ToString();
                CurrentResource.MonitorValueAverage = CurrentResourceHour.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_TCPPort)
            {
                TBLStatisticsSum_TCPPort CurrentResourceHour = (TBLStatisticsSum_TCPPort)inTBLStatisticsSum;

                CurrentResource.MonitorType = MonitorTypeCode.EndPoint_TCPPort;
                CurrentResource.MonitorKey = CurrentResourceHour.ForDisplayEndpoint;
                CurrentResource.MonitorUnit = MonitorUnitCode.Long;
                CurrentResource.MonitorValueMinimum = CurrentResourceHour.MinimumResponseTimeMilliSeconds.ToString();
                CurrentResource.MonitorValueMaximum = CurrentResourceHour.MaximumResponseTimeMilliSeconds.ToString();
                CurrentResource.MonitorValueAverage = CurrentResourceHour.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DBSpace)
            {
                TBLStatisticsSum_DBSpace CurrentResourceHour = (TBLStatisticsSum_DBSpace)inTBLStatisticsSum;

                // The unit is Percent because the byte counts below are converted to percentages,
                // even though the summary stores bytes.
                CurrentResource.MonitorType = MonitorTypeCode.DBSpace;
                CurrentResource.MonitorKey = CurrentResourceHour.DBNameForDisplay;
                CurrentResource.MonitorUnit = MonitorUnitCode.Percent;
                // Each figure passes the free bytes (capacity - used) in the parameter named inFree,
                // so the result is used * 100 / capacity.
                CurrentResource.MonitorValueMinimum = doGetUsePercent(CurrentResourceHour.MaximumBytes, CurrentResourceHour.MaximumBytes - CurrentResourceHour.MinimumUsedBytes);
                // Because MaximumUsedBytes gives the largest percentage, MonitorValueMaximum stays
                // the maximum; for example, capacity 1000 and used 900 give free 100 and the
                // result "90".
                CurrentResource.MonitorValueMaximum = doGetUsePercent(CurrentResourceHour.MaximumBytes, CurrentResourceHour.MaximumBytes - CurrentResourceHour.MaximumUsedBytes);
                CurrentResource.MonitorValueAverage = doGetUsePercent(CurrentResourceHour.MaximumBytes, CurrentResourceHour.MaximumBytes - CurrentResourceHour.AverageUsedBytes);

            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DBQuery)
            {
                TBLStatisticsSum_DBQuery CurrentResourceHour = (TBLStatisticsSum_DBQuery)inTBLStatisticsSum;

                CurrentResource.MonitorType = MonitorTypeCode.DBQuery;
                // The key joins database and query as "db/query", so "Sales" and "Q1" give
                // "Sales/Q1", and the same query code under two databases gives separate keys.
                CurrentResource.MonitorKey = CurrentResourceHour.DBNameForDisplay + "/" + CurrentResourceHour.QueryCDForDisplay;
                CurrentResource.MonitorUnit = MonitorUnitCode.Long;
                CurrentResource.MonitorValueMinimum = CurrentResourceHour.MinimumResponseTimeMilliSeconds.ToString();
                CurrentResource.MonitorValueMaximum = CurrentResourceHour.MaximumResponseTimeMilliSeconds.ToString();
                CurrentResource.MonitorValueAverage = CurrentResourceHour.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Custom1)
            {
                TBLStatisticsSum_Custom1 CurrentResourceHour = (TBLStatisticsSum_Custom1)inTBLStatisticsSum;

                CurrentResource.MonitorType = MonitorTypeCode.Custom;
                CurrentResource.MonitorOrderName = CurrentResourceHour.CustomOrderName;
                CurrentResource.MonitorKey = CurrentResourceHour.CustomKeyString;

                // Rate graphs are reported as percentages; every other graph type falls back to
                // Float.
                if (CurrentResourceHour.GraphType == GraphTypeCode.Rate)
                {
                    CurrentResource.MonitorUnit = MonitorUnitCode.Percent;
                }
                else
                {
                    CurrentResource.MonitorUnit = MonitorUnitCode.Float;
                }


                CurrentResource.MonitorValueMinimum = CurrentResourceHour.MinimumCustomValue.ToString();
                CurrentResource.MonitorValueMaximum = CurrentResourceHour.MaximumCustomValue.ToString();
                CurrentResource.MonitorValueAverage = CurrentResourceHour.AverageCustomValue.ToString();
            }
            else
            {
                // An unrecognised subtype aborts with a UserException naming its
                // StatisticsMonitorType. Because the throw comes before any Add, the list is left
                // unchanged.
                throw new UserException("Unknown ResourceType : "
                    + inTBLStatisticsSum.StatisticsMonitorType.ToString());
            }

            // This single exit point appends the row for every branch; in the network case it is
            // the second row, for sent traffic.
            inJsonResourceList.Add(CurrentResource);
        }

        /// <summary>
        /// Returns the used share of capacity as a whole-number percent string. The arithmetic is
        /// done in Int64, so the division truncates before the float cast.
        /// </summary>
        private static string doGetUsePercent(Int64 inCapacity, Int64 inFree)
        {
            // A zero capacity would cause a division by zero, so the string "0" is returned
            // instead.
            if (inCapacity == 0)
            {
                return "0";
            }

            // Worked example: capacity 1000 and free 667 give (333 * 100) / 1000 = 33300 / 1000 =
            // 33, so the fraction .3 is dropped and "33" is returned. A free value larger than the
            // capacity gives a negative percent.
            return ((float)((inCapacity - inFree) * 100 / inCapacity)).ToString();
        }

        public JsonResource()
        {
        }

        public override String GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// Taken from OccurredTime.SaveDate, so its text format is whatever that member produces.
        /// </summary>
        [DataMember]
        public string ResourceDate { get; set; }

        /// <summary>
        /// Hour and minute come from OccurredTime.DateTime, so rows from different times on the
        /// same date differ in these fields.
        /// </summary>
        [DataMember]
        public Int32 ResourceHour { get; set; }
        [DataMember]
        public Int32 ResourceMinute { get; set; }

        /// <summary>
        /// Together with MonitorOrderName and MonitorKey, this identifies the monitored item a row
        /// belongs to. The two network type values tell apart the received and sent rows of one
        /// NIC.
        /// </summary>
        [DataMember]
        public MonitorTypeCode MonitorType { get; set; }
        [DataMember]
        public string MonitorOrderName { get; set; }
        [DataMember]
        public string MonitorKey { get; set; }
        [DataMember]
        public MonitorUnitCode MonitorUnit { get; set; }

        /// <summary>
        /// Minimum, maximum and average are strings, so percent, float and millisecond values share
        /// one shape. Reading them back means parsing them according to MonitorUnit.
        /// </summary>
        [DataMember]
        public string MonitorValueMinimum { get; set; }
        [DataMember]
        public string MonitorValueMaximum { get; set; }
        [DataMember]
        public string MonitorValueAverage { get; set; }
    }
}
