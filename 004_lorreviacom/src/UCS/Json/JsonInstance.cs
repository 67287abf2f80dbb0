/*
 * Describes one monitored instance in JSON: ID, name, status, cloud identifiers, first and last
 * monitor times and an unconfirmed-message count. It can be deserialized, or built from a
 * JsonNode, from a node with its monitor row, or from a monitor-instance row, and each row
 * constructor maps NodeStatusType onto StatusCode. Times and the count use -1 for "none"; the
 * count stays -1 until SetStatusCount fills it from the database.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
	[DataContract]
	public class JsonInstance : JsonBase
	{
		#region ■Method■.
		public static JsonInstance GetObject(String inJsonString)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonInstance));
			MemoryStream inMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			// Only InstanceName is normalized here; the constructor does not run during
			// deserialization, so a missing UnconfirmMessage stays 0, not -1.
			JsonInstance jsonInstance = (JsonInstance)jsonSerializer.ReadObject(inMemoryStream);
			if (jsonInstance.InstanceName == null)
				jsonInstance.InstanceName = string.Empty;
			return jsonInstance;
		}
		public static String GetJsonString(JsonInstance inJsonInstance)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonInstance));
			MemoryStream outMemoryStream = new MemoryStream();
			jsonSerializer.WriteObject(outMemoryStream, inJsonInstance);
			outMemoryStream.Position = 0;
			return new StreamReader(outMemoryStream).ReadToEnd();
		}
		public JsonInstance()
		{
			// -1 marks the unconfirmed-message count as not yet computed.
			this.UnconfirmMessage = -1;
		}
		/// <summary>
		/// A plain node has no instance data, so the node ID serves as the instance ID, the cloud
		/// fields are empty strings and both times are -1.
		/// </summary>
		public JsonInstance(JsonNode inJsonNode)
		{
			this.InstanceID = inJsonNode.NodeID;
			this.InstanceName = string.Empty;
			this.Status = inJsonNode.Status;
			this.AmazonInstanceID = String.Empty;
			this.AzureRoleName = string.Empty;
			this.AzureDeploymentID = string.Empty;
			this.AzureInstanceName = string.Empty;
			this.Monitor1stTime = -1;
			this.MonitorLastTime = -1;
			this.UnconfirmMessage = -1;
		}
		public JsonInstance(Central.TBLNode inTBLNode, Central.TBLMonitorNode inTBLMonitorNode)
		{
			this.InstanceID = inTBLMonitorNode.NodeID;
			this.InstanceName = string.Empty;
			// Mapping: Good to Good, Attention to Warning, Trouble to Error, and every other value
			// to Unknown.
			if (inTBLMonitorNode.NodeStatusType == Central.NodeStatusTypeCode.Good)
				this.Status = StatusCode.Good;
			else if (inTBLMonitorNode.NodeStatusType == Central.NodeStatusTypeCode.Attention)
				this.Status = StatusCode.Warning;
			else if (inTBLMonitorNode.NodeStatusType == Central.NodeStatusTypeCode.Trouble)
				this.Status = StatusCode.Error;
			else
				this.Status = StatusCode.Unknown;
			this.AmazonInstanceID = String.Empty;
			this.AzureRoleName = string.Empty;
			this.AzureDeploymentID = string.Empty;
			this.AzureInstanceName = string.Empty;
			// Heartbeat times are exposed only when watching has started and the node uses an
			// agent; in every other case both times are -1.
			if (inTBLMonitorNode.IsStartedWatching)
			{
				if (inTBLNode.UseAgent)
				{
					// Going through the UTCDateTime setters turns an InitialDateTime heartbeat
					// into -1 rather than a real time number.
					this.Monitor1stTime_UTCDateTime = inTBLMonitorNode.HeartBeat1stTime;
					this.MonitorLastTime_UTCDateTime = inTBLMonitorNode.HeartBeatTime;
				}
				else
				{
					this.Monitor1stTime = -1;
					this.MonitorLastTime = -1;
				}
			}
			else
			{
				this.Monitor1stTime = -1;
				this.MonitorLastTime = -1;
			}
			this.UnconfirmMessage = -1;
		}
		public JsonInstance(Central.TBLMonitorInstance inTBLMonitorInstance)
		{
			this.InstanceID = inTBLMonitorInstance.NodeInstanceID;
			this.InstanceName = inTBLMonitorInstance.NodeInstanceName;
			if (inTBLMonitorInstance.NodeStatusType == Central.NodeStatusTypeCode.Good)
				this.Status = StatusCode.Good;
			else if (inTBLMonitorInstance.NodeStatusType == Central.NodeStatusTypeCode.Attention)
				this.Status = StatusCode.Warning;
			else if (inTBLMonitorInstance.NodeStatusType == Central.NodeStatusTypeCode.Trouble)
				this.Status = StatusCode.Error;
			else
				this.Status = StatusCode.Unknown;
			// Only the identifiers of the matching provider are copied; the other provider's
			// fields, or all of them for other types, are set to empty strings so the JSON carries
			// "" rather than null.
			if (inTBLMonitorInstance.NodeInstanceAdditionalType == Central.NodeInstanceAdditionalTypeCode.Amazon)
			{
				this.AmazonInstanceID = inTBLMonitorInstance.Amazon_InstanceID;
				this.AzureRoleName = string.Empty;
				this.AzureDeploymentID = string.Empty;
				this.AzureInstanceName = string.Empty;
			}
			else if (inTBLMonitorInstance.NodeInstanceAdditionalType == Central.NodeInstanceAdditionalTypeCode.Azure)
			{
				this.AmazonInstanceID = string.Empty;
				this.AzureRoleName = inTBLMonitorInstance.Azure_RoleName;
				this.AzureDeploymentID = inTBLMonitorInstance.Azure_DeploymentID;
				this.AzureInstanceName = inTBLMonitorInstance.Azure_InstanceName;
			}
			else
			{
				this.AmazonInstanceID = string.Empty;
				this.AzureRoleName = string.Empty;
				this.AzureDeploymentID = string.Empty;
				this.AzureInstanceName = string.Empty;
			}
			// The row's creation time is used as the first monitor time, and an InitialDateTime
			// value again becomes -1 through the setter.
			this.Monitor1stTime_UTCDateTime = inTBLMonitorInstance.CreateTime;
			this.MonitorLastTime_UTCDateTime = inTBLMonitorInstance.HeartBeatTime;
			this.UnconfirmMessage = -1;
		}
		public override string GetJsonString()
		{
			return GetJsonString(this);
		}
		#endregion
		#region ■Property■.
		[DataMember]
		public String InstanceID { get; set; }
		[DataMember]
		public String InstanceName { get; set; }
		[DataMember]
		public StatusCode Status { get; set; }
		[DataMember]
		public String AmazonInstanceID { get; set; }
		[DataMember]
		public String AzureRoleName { get; set; }
		[DataMember]
		public String AzureDeploymentID { get; set; }
		[DataMember]
		public String AzureInstanceName { get; set; }
		/// <summary>
		/// Serialized as a number, with -1 meaning no time; the UTCDateTime property below
		/// translates between the two.
		/// </summary>
		[DataMember]
		public long Monitor1stTime { get; set; }
		[IgnoreDataMember]
		public UTCDateTime Monitor1stTime_UTCDateTime
		{
			// Maps -1 to InitialDateTime instead of converting it, so the sentinel survives a
			// round trip in both directions.
			get
			{
				if (Monitor1stTime == -1)
					return UTCDateTime.InitialDateTime;
				return GetUTCDateTime(Monitor1stTime);
			}
			set
			{
				// Compares the underlying DateTime values; passing InitialDateTime stores -1.
				if (value.DateTime == UTCDateTime.InitialDateTime.DateTime)
					Monitor1stTime = -1;
				else
					Monitor1stTime = GetTimeNumber(value);
			}
		}
		/// <summary>
		/// Same -1 convention as Monitor1stTime.
		/// </summary>
		[DataMember]
		public long MonitorLastTime { get; set; }
		[IgnoreDataMember]
		public UTCDateTime MonitorLastTime_UTCDateTime
		{
			get
			{
				if (MonitorLastTime == -1)
					return UTCDateTime.InitialDateTime;
				return GetUTCDateTime(MonitorLastTime);
			}
			set
			{
				if (value.DateTime == UTCDateTime.InitialDateTime.DateTime)
					MonitorLastTime = -1;
				else
					MonitorLastTime = GetTimeNumber(value);
			}
		}
		/// <summary>
		/// -1 until SetStatusCount runs; otherwise the count returned by the query.
		/// </summary>
		[DataMember]
		public Int32 UnconfirmMessage { get; set; }
		#endregion
		/// <summary>
		/// 未確認メッセージ数を設定
		/// </summary>
		public void SetStatusCount(Central.TBLNode inTBLNode, Central.UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Multi-instance nodes also filter by this object's InstanceID, so InstanceID must be
			// set before calling; single-instance nodes count by node ID only. Both queries
			// require C01002 to equal 1000.
			String selectString;
			if (inTBLNode.IsMultiInstanceNode)
				selectString = string.Format(
					"select count(*) from C01T where C01001 = '{0}' and C01801 = '{1}' and C01002 = 1000",
					EscapeSqlLiteral(inTBLNode.NodeID), EscapeSqlLiteral(this.InstanceID));
			else
				selectString = string.Format(
					"select count(*) from C01T where C01001 = '{0}' and C01002 = 1000",
					EscapeSqlLiteral(inTBLNode.NodeID));
			// JsonCommon.GetCount runs the query on the given connection and returns the count.
			UnconfirmMessage = JsonCommon.GetCount(inUCSDBConnectOwner, selectString);
		}
		/// <summary>
		/// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. ab'c
		/// becomes ab''c. For null it returns null, which string.Format writes as an empty string,
		/// giving ''.
		/// </summary>
		private static String EscapeSqlLiteral(String inValue)
		{
			return inValue == null ? null : inValue.Replace("'", "''");
		}
	}
}
