/*
 * Builds the JSON view of one monitored node. The constructor copies settings from a node record
 * and its owner. SetStatusCount later fills the live status, instance tallies, heartbeat times and
 * unconfirmed-message count from the database, and the static pair converts to and from JSON text.
 * Times are serialized as Int64 numbers made by JsonBase.GetTimeNumber, with -1 as a sentinel, and
 * paired UTCDateTime properties translate in both directions. The constructor leaves every counter
 * and heartbeat number at -1, so a node not yet passed through SetStatusCount can be told apart
 * from one with zero counts.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Text;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Only members marked DataMember are serialized. The IgnoreDataMember views, Removed and
    /// InstanceCount are computed on each read from those serialized members.
    /// </summary>
    [DataContractAttribute()]
    public class JsonNode : JsonNodeBase
    {
        /// <summary>
        /// Same round trip as the other Json types here: the text is encoded as UTF-16 for the
        /// serializer's reader, and ReadObject throws on malformed JSON.
        /// </summary>
        public static JsonNode GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonNode));
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonNode)serializer.ReadObject(stream);
        }

        public static string GetJsonString(JsonNode inJsonNode)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonNode));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonNode);
            // Rewinds after writing; without this, ReadToEnd starts at the end of the stream and
            // returns an empty string.
            stream.Position = 0;
            return new StreamReader(stream).ReadToEnd();
        }

        public JsonNode()
            : base()
        {
        }

        /// <summary>
        /// Copies the node's configuration. The agent permissions, the custom watch flag and the
        /// TCP port watch flag are computed from the node together with the owner record, not read
        /// from the node alone.
        /// </summary>
        public JsonNode(TBLOwner inTBLOwner, TBLNode inTBLNode)
        {
            this.NodeID = inTBLNode.NodeID;
            this.NodeCD = inTBLNode.NodeCD;
            this.NodeName = inTBLNode.NodeName;
            this.SetAllowSalesNodeType(inTBLNode.AllowSalesNodeType);
            // Only these two instance types are produced here. Multi-instance nodes are tallied
            // per instance row in SetStatusCount, and single ones from the node status.
            if (inTBLNode.IsMultiInstanceNode) this.InstanceType = InstanceTypeCode.Multi;
            else this.InstanceType = InstanceTypeCode.Single;
            this.LimitDays = inTBLNode.StatisticsLimitDays;
            this.EndpointNumber = inTBLNode.EndpointWatchMaxNumber;
            this.AllowAPIWatch = inTBLNode.AllowAPIWatch;
            this.AllowAgentResource = inTBLNode.GetAllowAgentResource(inTBLOwner);
            this.AllowAgentProcess = inTBLNode.GetAllowAgentProcess(inTBLOwner);
            this.AllowAgentLog = inTBLNode.GetAllowAgentLog(inTBLOwner);
            this.PingWatchMaxNumber = inTBLNode.PingWatchMaxNumber;
            this.HttpWatchMaxNumber = inTBLNode.HttpWatchMaxNumber;
            this.TCPPortWatchMaxNumber = inTBLNode.TCPPortWatchMaxNumber;
            this.AllowPhoneCall = inTBLNode.AllowPhoneCall;
            this.AllowCustomWatch = inTBLNode.UseCustomWatch(inTBLOwner);
            this.IntranetPingWatch = inTBLNode.UsePing;
            this.IntranetHttpWatch = inTBLNode.UseHttp;
            this.IntranetTCPPortWatch = inTBLNode.UseTCPPort(inTBLOwner);
            // These go through the UTCDateTime setters, which convert to numbers; an end time of
            // MaxDateTime is stored as -1.
            this.StartTime_UTCDateTime = inTBLNode.PutMessageStartTime;
            this.EndTime_UTCDateTime = inTBLNode.PutMessageEndTime;
            // Placeholders until SetStatusCount runs: status Unknown and -1 for every count.
            this.Status = StatusCode.Unknown;
            this.GoodInstance = -1;
            this.WarningInstance = -1;
            this.ErrorInstance = -1;
            this.UnknownInstance = -1;
            this.UnconfirmMessage = -1;
            this.UseHeartBeatWatch = inTBLNode.UseHeartBeatWatch;
            this.HeartBeatWatchTimeout = inTBLNode.HeartBeatIntervalMinutes;
            this.UseHeartBeatRepeat = inTBLNode.UseHeartBeatRepeat;
            this.HeartBeatRepeatTimeout = inTBLNode.HeartBeatRepeatMinutes;
            this.PutMessage = inTBLNode.IsEnablePutMessages;
            this.UseMail = inTBLNode.UseMail;
            this.UsePhone = inTBLNode.UsePhone;
            this.UseKicker = inTBLNode.UseKicker;
            this.Tags = inTBLNode.SelectTags;
            // Heartbeat numbers start at -1. The paired properties read this as no time recorded
            // (InitialDateTime), or as MaxDateTime for HeartBeatErrorNextTime.
            this.HeartBeat1stTime = -1;
            this.HeartBeatTime = -1;
            this.HeartBeatErrorTime = -1;
            this.HeartBeatErrorNextTime = -1;
        }

        /// <summary>
        /// Instance form used through JsonBase; it hands this object to the static serializer.
        /// </summary>
        public override String GetJsonString()
        {
            return JsonNode.GetJsonString(this);
        }

        [DataMemberAttribute()]
        public String NodeID
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public String NodeCD
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public String NodeName
        {
            get;
            set;
        }

        /// <summary>
        /// NodeType, CloudType and CloudSubType hold no state of their own. They read and write the
        /// Base_ fields of JsonNodeBase, so the serializer sees them under these names.
        /// </summary>
        [DataMemberAttribute()]
        public NodeTypeCode NodeType {
            get
            {
                return this.Base_NodeType;
            }
            set 
		    {
			    this.Base_NodeType = value;
		    }
        }

        [DataMemberAttribute()]
        public CloudTypeCode CloudType
        {
            get
            {
                return this.Base_CloudType;
            }
            set
            {
                this.Base_CloudType = value;
            }
        }

        [DataMemberAttribute()]
        public CloudSubTypeCode CloudSubType
        {
            get
            {
                return this.Base_CloudSubType;
            }
            set
            {
                this.Base_CloudSubType = value;
            }
        }

        [DataMemberAttribute()]
        public InstanceTypeCode InstanceType
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 LimitDays
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 EndpointNumber
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean AllowAPIWatch
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean AllowAgentResource
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean AllowAgentProcess
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean AllowAgentLog
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 PingWatchMaxNumber
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 HttpWatchMaxNumber
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 TCPPortWatchMaxNumber
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean AllowPhoneCall
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean AllowCustomWatch
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean IntranetPingWatch
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean IntranetHttpWatch
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean IntranetTCPPortWatch
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean UseHeartBeatWatch
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 HeartBeatWatchTimeout
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean UseHeartBeatRepeat
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 HeartBeatRepeatTimeout
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean PutMessage
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean UseMail
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean UsePhone
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Boolean UseKicker
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public string[] Tags
        {
            get;
            set;
        }

        /// <summary>
        /// Serialized number form of the start time; JsonBase.GetTimeNumber and GetUTCDateTime
        /// define its unit.
        /// </summary>
        [DataMemberAttribute()]
        public Int64 StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// Not serialized; it converts the StartTime number through JsonBase in both directions,
        /// with no sentinel handling.
        /// </summary>
        [IgnoreDataMember()]
        public UTCDateTime StartTime_UTCDateTime
        {
            get
            {
                return JsonBase.GetUTCDateTime(this.StartTime);
            }
            set
            {
                this.StartTime = JsonBase.GetTimeNumber(value);
            }
        }

        [DataMemberAttribute()]
        public Int64 EndTime
        {
            get;
            set;
        }

        /// <summary>
        /// A -1 in EndTime means no end and reads back as UTCDateTime.MaxDateTime. Writing
        /// MaxDateTime stores -1, so the sentinel round-trips.
        /// </summary>
        [IgnoreDataMember()]
        public UTCDateTime EndTime_UTCDateTime
        {
            get
            {
                if (this.EndTime == -1) return UTCDateTime.MaxDateTime;
                return JsonBase.GetUTCDateTime(this.EndTime);
            }
            set
            {
                // Compared by DateTime value, not by reference, so any value equal to MaxDateTime
                // maps to -1.
                if (value.DateTime == UTCDateTime.MaxDateTime.DateTime)
                {
                    this.EndTime = -1;
                }
                else
                {
                    this.EndTime = JsonBase.GetTimeNumber(value);
                }
            }
        }

        /// <summary>
        /// True once the end time is at or before the current time. An EndTime of -1 reads as
        /// MaxDateTime, so such a node is never removed.
        /// </summary>
        [IgnoreDataMember()]
        public Boolean Removed
        {
            get
            {
                if (this.EndTime_UTCDateTime.DateTime > UTCDateTime.NowDateTime.DateTime) return false;
                return true;
            }
        }

        [DataMemberAttribute()]
        public StatusCode Status
        {
            get;
            set;
        }

        /// <summary>
        /// Plain sum of the four counters. Before SetStatusCount it gives -4 (four times -1); after
        /// it, a single-instance node gives 1.
        /// </summary>
        [IgnoreDataMember()]
        public Int32 InstanceCount
        {
            get
            {
                return this.GoodInstance + this.WarningInstance + this.ErrorInstance + this.UnknownInstance;
            }
        }

        [DataMemberAttribute()]
        public Int32 GoodInstance
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 WarningInstance
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 ErrorInstance
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 UnknownInstance
        {
            get;
            set;
        }

        /// <summary>
        /// Stays -1 until SetStatusCount fills it with a row count.
        /// </summary>
        [DataMemberAttribute()]
        public Int32 UnconfirmMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Raw number as serialized; it stays -1 until SetStatusCount copies a time for an agent
        /// node.
        /// </summary>
        [DataMemberAttribute()]
        public Int64 HeartBeat1stTime
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the end time, -1 here stands for UTCDateTime.InitialDateTime, meaning no
        /// heartbeat time recorded. The setter maps InitialDateTime back to -1.
        /// </summary>
        [IgnoreDataMember()]
        public UTCDateTime HeartBeat1stTime_UTCDateTime
        {
            get
            {
                if (this.HeartBeat1stTime == -1) return UTCDateTime.InitialDateTime;
                return JsonBase.GetUTCDateTime(this.HeartBeat1stTime);
            }
            set
            {
                if (value.DateTime == UTCDateTime.InitialDateTime.DateTime)
                {
                    this.HeartBeat1stTime = -1;
                }
                else
                {
                    this.HeartBeat1stTime = JsonBase.GetTimeNumber(value);
                }
            }
        }

        [DataMemberAttribute()]
        public Int64 HeartBeatTime
        {
            get;
            set;
        }

        /// <summary>
        /// Same -1 and InitialDateTime mapping as HeartBeat1stTime_UTCDateTime.
        /// </summary>
        [IgnoreDataMember()]
        public UTCDateTime HeartBeatTime_UTCDateTime
        {
            get
            {
                if (this.HeartBeatTime == -1) return UTCDateTime.InitialDateTime;
                return JsonBase.GetUTCDateTime(this.HeartBeatTime);
            }
            set
            {
                if (value.DateTime == UTCDateTime.InitialDateTime.DateTime)
                {
                    this.HeartBeatTime = -1;
                }
                else
                {
                    this.HeartBeatTime = JsonBase.GetTimeNumber(value);
                }
            }
        }

        [DataMemberAttribute()]
        public Int64 HeartBeatErrorTime
        {
            get;
            set;
        }

        /// <summary>
        /// Same -1 and InitialDateTime mapping as HeartBeat1stTime_UTCDateTime.
        /// </summary>
        [IgnoreDataMember()]
        public UTCDateTime HeartBeatErrorTime_UTCDateTime
        {
            get
            {
                if (this.HeartBeatErrorTime == -1) return UTCDateTime.InitialDateTime;
                return JsonBase.GetUTCDateTime(this.HeartBeatErrorTime);
            }
            set
            {
                if (value.DateTime == UTCDateTime.InitialDateTime.DateTime)
                {
                    this.HeartBeatErrorTime = -1;
                }
                else
                {
                    this.HeartBeatErrorTime = JsonBase.GetTimeNumber(value);
                }
            }
        }

        [DataMemberAttribute()]
        public Int64 HeartBeatErrorNextTime
        {
            get;
            set;
        }

        /// <summary>
        /// This one maps -1 to MaxDateTime, like EndTime, not to InitialDateTime like the other
        /// heartbeat times.
        /// </summary>
        [IgnoreDataMember()]
        public UTCDateTime HeartBeatErrorNextTime_UTCDateTime
        {
            get
            {
                if (this.HeartBeatErrorNextTime == -1) return UTCDateTime.MaxDateTime;
                return JsonBase.GetUTCDateTime(this.HeartBeatErrorNextTime);
            }
            set
            {
                if (value.DateTime == UTCDateTime.MaxDateTime.DateTime)
                {
                    this.HeartBeatErrorNextTime = -1;
                }
                else
                {
                    this.HeartBeatErrorNextTime = JsonBase.GetTimeNumber(value);
                }
            }
        }

        /// <summary>
        /// Recomputes the live fields in a fixed order: status from the monitor row, then heartbeat
        /// times, then instance tallies, then the unconfirmed-message count. The single-instance
        /// tally reads this.Status, so the status step must stay first. InstanceType and NodeID
        /// must already be set, by the constructor or by deserialization.
        /// </summary>
        public void SetStatusCount(TBLNode inTBLNode, TBLMonitorNode inTBLMonitorNode, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // A null monitor row, or any status other than Good, Attention or Trouble, yields
            // Unknown. Attention maps to Warning and Trouble to Error.
            if (inTBLMonitorNode == null)
            {
                //まだ機器一覧監視が何も監視していないので未評価
                this.Status = StatusCode.Unknown;
            }
            else if (inTBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Good)
            {
                this.Status = StatusCode.Good;
            }
            else if (inTBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Attention)
            {
                this.Status = StatusCode.Warning;
            }
            else if (inTBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Trouble)
            {
                this.Status = StatusCode.Error;
            }
            else
            {
                this.Status = StatusCode.Unknown;
            }
            // Heartbeat times come from the monitor row only for agent nodes that have one.
            // Otherwise all four are reset to the -1 sentinel.
            if (inTBLNode.UseAgent && inTBLMonitorNode != null)
            {
                this.HeartBeat1stTime_UTCDateTime = inTBLMonitorNode.HeartBeat1stTime;
                this.HeartBeatTime_UTCDateTime = inTBLMonitorNode.HeartBeatTime;
                this.HeartBeatErrorTime_UTCDateTime = inTBLMonitorNode.HeartBeatErrorTime;
                this.HeartBeatErrorNextTime_UTCDateTime = inTBLMonitorNode.HeartBeatTimeout;
            }
            else
            {
                this.HeartBeat1stTime = -1;
                this.HeartBeatTime = -1;
                this.HeartBeatErrorTime = -1;
                this.HeartBeatErrorNextTime = -1;
            }
            // Reset to zero first, so the increments below count from scratch even when this
            // method runs again on the same object.
            this.GoodInstance = 0;
            this.WarningInstance = 0;
            this.ErrorInstance = 0;
            this.UnknownInstance = 0;
            // A single-instance node counts as exactly one instance, in the bucket matching
            // Status. For example, Status Warning gives WarningInstance 1 and the other three 0.
            if (this.InstanceType == InstanceTypeCode.Single)
            {
                if (this.Status == StatusCode.Good)
                {
                    this.GoodInstance = this.GoodInstance + 1;
                }
                else if (this.Status == StatusCode.Warning)
                {
                    this.WarningInstance = this.WarningInstance + 1;
                }
                else if (this.Status == StatusCode.Error)
                {
                    this.ErrorInstance = this.ErrorInstance + 1;
                }
                else
                {
                    this.UnknownInstance = this.UnknownInstance + 1;
                }
            }
            else
            {
                // Multi-instance nodes tally each B03T row whose B03001 equals NodeID by that
                // row's own status, so Status above does not affect these counts; with no rows,
                // all four stay 0. A null NodeID is queried as an empty string. Single quotes are
                // doubled, so an id such as a'b is sent as 'a''b' inside the literal.
                foreach (TBLMonitorInstance tBLMonitorInstance in TBLMonitorInstance.GetTBLMonitorInstances(String.Format("Select * From B03T Where B03001 = '{0}'", (this.NodeID ?? String.Empty).Replace("'", "''")), inUCSDBConnectOwner))
                {
                    if (tBLMonitorInstance.NodeStatusType == NodeStatusTypeCode.Good)
                    {
                        this.GoodInstance = this.GoodInstance + 1;
                    }
                    else if (tBLMonitorInstance.NodeStatusType == NodeStatusTypeCode.Attention)
                    {
                        this.WarningInstance = this.WarningInstance + 1;
                    }
                    else if (tBLMonitorInstance.NodeStatusType == NodeStatusTypeCode.Trouble)
                    {
                        this.ErrorInstance = this.ErrorInstance + 1;
                    }
                    else
                    {
                        this.UnknownInstance = this.UnknownInstance + 1;
                    }
                }
            }
            // Counts C01T rows for this node with C01002 equal to 1000, using the same null and
            // quote handling as the instance query.
            this.UnconfirmMessage = JsonCommon.GetCount(inUCSDBConnectOwner, String.Format("select count(*) from C01T where C01001 = '{0}' and C01002 = 1000", (this.NodeID ?? String.Empty).Replace("'", "''")));
        }
    }
}
