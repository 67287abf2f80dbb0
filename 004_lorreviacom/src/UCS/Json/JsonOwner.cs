/*
 * Builds the JSON summary of one owner. The constructor copies settings and the message period
 * from the owner record, and SetStatusCount tallies current nodes by monitor status and derives an
 * overall status. The static pair converts to and from JSON text. EndDate is an empty string when
 * the period has no end, and EndDate_UTCDateTime turns that back into UTCDateTime.MaxDateTime,
 * which Removed compares with the current time. Counters start at -1 to mark a summary that has
 * not been counted yet.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.UCS.Json
{
    [DataContractAttribute()]
    public class JsonOwner : JsonBase
    {
        /// <summary>
        /// Same UTF-16 read path as the other Json types; malformed JSON makes ReadObject throw.
        /// </summary>
        public static JsonOwner GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonOwner));
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonOwner)serializer.ReadObject(stream);
        }

        public static string GetJsonString(JsonOwner inJsonOwner)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonOwner));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonOwner);
            // Rewinding after WriteObject is required, or ReadToEnd returns an empty string.
            stream.Position = 0;
            return new StreamReader(stream).ReadToEnd();
        }

        public JsonOwner()
            : base()
        {
        }

        public JsonOwner(TBLOwner inTBLOwner)
        {
            this.OwnerID = inTBLOwner.OwnerID;
            this.OwnerCD = inTBLOwner.OwnerCD;
            this.OwnerName = inTBLOwner.OwnerName;
            this.StartDate = inTBLOwner.PutMessageStartTime.SaveLocalDate;
            // A MaxDateTime end becomes an empty EndDate; EndDate_UTCDateTime reverses this
            // mapping.
            if (inTBLOwner.PutMessageEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
            {
                this.EndDate = String.Empty;
            }
            else
            {
                this.EndDate = inTBLOwner.PutMessageEndTime.SaveLocalDate;
            }
            this.UseHeartBeatWatch = inTBLOwner.UseHeartBeatWatch;
            this.PutMessage = inTBLOwner.IsEnablePutMessages;
            this.UseMail = inTBLOwner.UseMail;
            this.UsePhone = inTBLOwner.UsePhone;
            this.UseKicker = inTBLOwner.UseKicker;
            this.SystemMessageVersion = inTBLOwner.SystemMessageVersion;
            this.Status = StatusCode.Unknown;
            // A -1 marks counts not yet computed; NodeCount then sums to -4 until SetStatusCount
            // resets them.
            this.GoodNode = -1;
            this.WarningNode = -1;
            this.ErrorNode = -1;
            this.UnknownNode = -1;
            this.UnconfirmMessage = -1;
        }

        public override String GetJsonString()
        {
            return JsonOwner.GetJsonString(this);
        }

        [DataMemberAttribute()]
        public String OwnerID
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public String OwnerCD
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public String OwnerName
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public String StartDate
        {
            get;
            set;
        }

	    /// <summary>
	    /// Lazily filled cache that is not serialized, so it is null after deserialization. Once it
	    /// has been read, later changes to StartDate are not reflected.
	    /// </summary>
	    private UTCDateTime m_StartDate_UTCDateTime;

        [IgnoreDataMember()]
        public UTCDateTime StartDate_UTCDateTime
        {
            get
            {
                if (this.m_StartDate_UTCDateTime == null)
                {
                    this.m_StartDate_UTCDateTime = new UTCDateTime(this.StartDate, true);
                }
                return this.m_StartDate_UTCDateTime;
            }
        }

        [DataMemberAttribute()]
        public String EndDate
        {
            get;
            set;
        }

	    /// <summary>
	    /// Same caching as the start date, except that an empty or null EndDate is cached as
	    /// MaxDateTime instead of being parsed.
	    /// </summary>
	    private UTCDateTime m_EndDate_UTCDateTime;

        [IgnoreDataMember()]
        public UTCDateTime EndDate_UTCDateTime
        {
            get
            {
                if (this.m_EndDate_UTCDateTime == null)
                {
                    if (String.IsNullOrEmpty(this.EndDate))
                    {
                        this.m_EndDate_UTCDateTime = UTCDateTime.MaxDateTime;
                    }
                    else
                    {
                        this.m_EndDate_UTCDateTime = new UTCDateTime(this.EndDate, true);
                    }
                }
                return this.m_EndDate_UTCDateTime;
            }
        }

        /// <summary>
        /// True once the end date is at or before now. An empty EndDate reads as MaxDateTime, so an
        /// open-ended owner is not removed.
        /// </summary>
        [IgnoreDataMember()]
        public Boolean Removed
        {
            get
            {
                if (this.EndDate_UTCDateTime.DateTime > UTCDateTime.NowDateTime.DateTime) return false;
                return true;
            }
        }

        [DataMemberAttribute()]
        public Boolean UseHeartBeatWatch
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
        public SystemMessageVersionCode SystemMessageVersion
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public StatusCode Status
        {
            get;
            set;
        }

        [IgnoreDataMember()]
        public Int32 NodeCount
        {
            get
            {
                return this.GoodNode + this.WarningNode + this.ErrorNode + this.UnknownNode;
            }
        }

        [DataMemberAttribute()]
        public Int32 GoodNode
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 WarningNode
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 ErrorNode
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 UnknownNode
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Int32 UnconfirmMessage
        {
            get;
            set;
        }

        /// <summary>
        /// All three queries run on the given connection, and none is filtered by OwnerID, so the
        /// counts cover whatever that connection's tables hold.
        /// </summary>
        public void SetStatusCount(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Zeroed first so repeated calls start from scratch.
            this.GoodNode = 0;
            this.WarningNode = 0;
            this.ErrorNode = 0;
            this.UnknownNode = 0;
            // Selects A01T rows whose A01802 value is later than the current time, which is
            // written with milliseconds and passed as a quoted literal.
            TBLNode[] tBLNodes = TBLNode.GetTBLNodes(string.Format("Select * From A01T Where A01802 > '{0}'", UTCDateTime.NowDateTime.SaveDateTimeWithMillisec), inUCSDBConnectOwner);
            // With no rows, the status is Unknown and the method returns before the message count.
            // That leaves UnconfirmMessage at its previous value, which is -1 if only the
            // constructor has run.
            if (tBLNodes.Length == 0)
            {
                this.Status = StatusCode.Unknown;
                return;
            }
            TBLNode[] array = tBLNodes;
            for (int i = 0; i < array.Length; i++)
            {
                TBLNode tBLNode = array[i];
                TBLMonitorNode tBLMonitorNode = TBLMonitorNode.GetTBLMonitorNode(inUCSDBConnectOwner, tBLNode.NodeID);
                // Nodes without a monitor row are skipped and add to no counter, unlike
                // JsonNode.SetStatusCount, which treats a missing row as Unknown.
                if (tBLMonitorNode != null)
                {
                    if (tBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Good)
                    {
                        this.GoodNode = this.GoodNode + 1;
                    }
                    else if (tBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Attention)
                    {
                        this.WarningNode = this.WarningNode + 1;
                    }
                    else if (tBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Trouble)
                    {
                        this.ErrorNode = this.ErrorNode + 1;
                    }
                    else
                    {
                        this.UnknownNode = this.UnknownNode + 1;
                    }
                }
            }
            // The overall status is the worst bucket present, in the order Error, Warning,
            // Unknown, Good; for example, 3 good and 1 warning give Warning. If no node had a
            // monitor row, all counters are 0 and the status falls through to Good.
            if (this.ErrorNode > 0)
            {
                this.Status = StatusCode.Error;
            }
            else if (this.WarningNode > 0)
            {
                this.Status = StatusCode.Warning;
            }
            else if (this.UnknownNode > 0)
            {
                this.Status = StatusCode.Unknown;
            }
            else
            {
                this.Status = StatusCode.Good;
            }
            // Counts every C01T row with C01002 equal to 1000, with no node filter, so the result
            // is the total across all nodes in these tables.
            this.UnconfirmMessage = JsonCommon.GetCount(inUCSDBConnectOwner, "select count(*) from C01T where C01002 = 1000");
        }
    }
}
