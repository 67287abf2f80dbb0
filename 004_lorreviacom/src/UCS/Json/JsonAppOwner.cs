/*
 * Maps one owner's application record and its owner record into a flat data contract for JSON, and
 * converts such objects to and from JSON text through DataContractJsonSerializer. Dates are stored
 * as local date strings, and the two UTCDateTime properties parse them on first read and cache the
 * result. An open-ended application is written with an empty EndDate.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.BCL.DB;
using lorrevia.com.UCS.Central;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.UCS.Json
{
    [DataContractAttribute()]
    public class JsonAppOwner : JsonBase
    {
        /// <summary>
        /// Encodes the text as UTF-16, which the serializer's JSON reader accepts as well as UTF-8;
        /// malformed input makes ReadObject throw.
        /// </summary>
        public static JsonAppOwner GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAppOwner));
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonAppOwner)serializer.ReadObject(stream);
        }

        public static string GetJsonString(JsonAppOwner inJsonAppOwner)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAppOwner));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonAppOwner);
            // WriteObject leaves the stream at its end, so it must be rewound here or ReadToEnd
            // returns an empty string.
            stream.Position = 0;
            return new StreamReader(stream).ReadToEnd();
        }

        /// <summary>
        /// Orders by AppOwnerCD using culture-aware string comparison, so a null code sorts before
        /// any other, while a null argument itself throws. The signature fits a Comparison delegate
        /// for sorting arrays or lists.
        /// </summary>
        public static int Compare(JsonAppOwner inX, JsonAppOwner inY)
        {
            return string.Compare(inX.AppOwnerCD, inY.AppOwnerCD);
        }

        public JsonAppOwner()
            : base()
        {
        }

        public JsonAppOwner(TBLOwnerApp inTBLOwnerApp, TBLOwner inTBLOwner)
        {
            this.AppOwnerID = inTBLOwnerApp.AppOwnerID;
            this.AppOwnerCD = inTBLOwner.OwnerCD;
            this.AppOwnerName = inTBLOwner.OwnerName;
            this.StartDate = inTBLOwnerApp.AppStartTime.SaveLocalDate;
            // An end time equal to UTCDateTime.MaxDateTime is written as an empty EndDate, so an
            // open-ended application carries no date in the JSON.
            if (inTBLOwnerApp.AppEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
            {
                this.EndDate = String.Empty;
            }
            else
            {
                this.EndDate = inTBLOwnerApp.AppEndTime.SaveLocalDate;
            }
            this.WebGateRouteCD = inTBLOwner.WebGateRouteCD;
            this.OwnerAttributeCD =  inTBLOwner.OwnerAttributeCD;
        }

        public override String GetJsonString()
        {
            return JsonAppOwner.GetJsonString(this);
        }

        [DataMemberAttribute()]
        public String AppOwnerID
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public String AppOwnerCD
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public String AppOwnerName
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public String WebGateRouteCD
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public String OwnerAttributeCD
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
	    /// Cache behind StartDate_UTCDateTime. It is not a data member, so it is null after
	    /// deserialization and is filled on the first read.
	    /// </summary>
	    private UTCDateTime m_StartDate_UTCDateTime;

        [IgnoreDataMember()]
        public UTCDateTime StartDate_UTCDateTime
        {
            get
            {
                // The value is parsed once and kept, so setting StartDate after the first read
                // does not change what this property returns.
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

	    private UTCDateTime m_EndDate_UTCDateTime;

        [IgnoreDataMember()]
        public UTCDateTime EndDate_UTCDateTime
        {
            get
            {
                if (this.m_EndDate_UTCDateTime == null)
                {
                    this.m_EndDate_UTCDateTime = new UTCDateTime(this.EndDate, true);
                }
                return this.m_EndDate_UTCDateTime;
            }
        }
    }
}
