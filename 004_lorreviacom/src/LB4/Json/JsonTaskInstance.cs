/*
 * Describes one task instance as a DataContract object read from and written to JSON through the
 * JsonBase helpers. It carries the task's identity, settings, state, per-state step counters and a
 * set of times. Each time is stored as a number, nullable where it may be absent, and has a paired
 * UTCDateTime property. That property is ignored by the serializer and converts through
 * GetUTCDateTime/GetTimeNumber, or the _Null variants for nullable fields. IsCloseStatus derives
 * an open-or-closed judgement from TaskStatus alone.
 */
using System;
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.LB4.Common;

namespace  lorrevia.com.LB4.Json
{
	/// <summary>
	/// タスクインスタンス情報
	/// </summary>
	[DataContract]
	public class JsonTaskInstance : JsonBase
	{
		#region JsonインスタンスをC#オブジェクトに展開(静的メソッド)

		/// <summary>
		/// TaskInstanceオブジェクトを取得します
		/// </summary>
		/// <param name="inJsonString">Json文字列</param>
		/// <returns>TaskInstanceオブジェクト</returns>
		public static JsonTaskInstance GetObject(string inJsonString)
		{
			// Reads through the JsonBase helper. Members marked IsRequired must be present under
			// DataContract rules.
			return Deserialize<JsonTaskInstance>(inJsonString);
		}
		/// <summary>
		/// JsonTaskInstanceオブジェクトのJson文字列を取得します
		/// </summary>
		/// <param name="inJsonTaskInstance">JsonTaskInstanceオブジェクト</param>
		/// <returns>Json文字列</returns>
		public static string GetJsonString(JsonTaskInstance inJsonTaskInstance)
		{
			return Serialize(inJsonTaskInstance);
		}

		#endregion

		/// <summary>
		/// JsonTaskInstance
		/// </summary>
		public JsonTaskInstance()
		{
		}

		/// <summary>
		/// Json文字列を取得します
		/// </summary>
		/// <returns>Json文字列</returns>
		public override string GetJsonString()
		{
			// Routes to the static overload, so JsonBase callers get this type's contract.
			return GetJsonString(this);
		}

		/// <summary>
		/// タスクインスタンスID
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=true)]
		public string TaskInstanceID { get; set; }

		/// <summary>
		/// タスクID
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=true)]
		public string TaskID { get; set; }

		/// <summary>
		/// タスクコード
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=true)]
		public string TaskCD { get; set; }

		/// <summary>
		/// タスク名
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=true)]
		public string TaskName { get; set; }

		/// <summary>
		/// タスク説明
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=true)]
		public string TaskDescription { get; set; }

		/// <summary>
		/// タスク課金タイプ
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public JsonTaskBillingTypeCode TaskBillingType { get; set; }

		/// <summary>
		/// 同一タスク制御
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public JsonSameTaskControlCode SameTaskControl { get; set; }

		/// <summary>
		/// ポーズ制御時間(分)
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int PauseSettingTimeMinutes { get; set; }

		/// <summary>
		/// タスクキャンセル指示
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public bool CancelRequest { get; set; }

		/// <summary>
		/// タスク投入時刻数値
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public long EnterTime { get; set; }

		/// <summary>
		/// タスク投入時刻
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime EnterTime_UTCDateTime
		{
			// EnterTime is a non-nullable long, so this pair uses the plain
			// GetUTCDateTime/GetTimeNumber conversions, not the _Null ones.
			get
			{
				return GetUTCDateTime(this.EnterTime);
			}
			set
			{
				// The number is the only stored form, so setting the date updates what is
				// serialized.
				this.EnterTime = GetTimeNumber(value);
			}
		}

		/// <summary>
		/// タスク投入タイプ
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public JsonEnterTypeCode EnterType { get; set; }

		/// <summary>
		/// 投入元タスクインスタンスID
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public string EnterTaskInstanceID { get; set; }

		/// <summary>
		/// 投入元ステップインスタンスID
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public string EnterStepInstanceID { get; set; }

		/// <summary>
		/// タスク状態
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public JsonTaskStatusCode TaskStatus { get; set; }

		/// <summary>
		/// 終了状態かどうか
		/// タスク状態が待機中、実行中以外の場合は、終了状態と判定
		/// </summary>
		[IgnoreDataMember]
		public bool IsCloseStatus
		{
			// Only two statuses count as open. For example, Waiting returns false and Running
			// returns false. Any other JsonTaskStatusCode member returns true, so a new status
			// added to the enum counts as closed unless it is listed here.
			get
			{
				// Waiting is open: the task has not finished.
				if (this.TaskStatus == JsonTaskStatusCode.Waiting)
				{
					return false;
				}
				// Running is open as well.
				if (this.TaskStatus == JsonTaskStatusCode.Running)
				{
					return false;
				}
				// Every status that reaches this point is treated as closed.
				return true;
			}
		}

		/// <summary>
		/// タスク状況
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public JsonTaskConditionCode TaskCondition { get; set; }

		/// <summary>
		/// スケジュール開始時刻
		/// NULLの場合は予定無し
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public Nullable<long> ScheduleTime { get; set; }

		/// <summary>
		/// スケジュール開始時刻
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime ScheduleTime_UTCDateTime
		{
			// A null ScheduleTime goes through GetUTCDateTime_Null, so the no-schedule case is
			// handled by that helper's null path.
			get
			{
				return GetUTCDateTime_Null(this.ScheduleTime);
			}
			set
			{
				// Setting the date stores the number from GetTimeNumber_Null, which keeps the
				// nullable field as the single stored value.
				this.ScheduleTime = GetTimeNumber_Null(value);
			}
		}

		/// <summary>
		/// スケジュールID
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public string ScheduleID { get; set; }

		/// <summary>
		/// ポーズ制御中
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public bool InPause { get; set; }

		/// <summary>
		/// ポーズ制御の反映時刻数値
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public Nullable<long> PauseEffectTime { get; set; }

		/// <summary>
		/// ポーズ制御の反映時刻
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime PauseEffectTime_UTCDateTime
		{
			// PauseEffectTime may be absent. EmitDefaultValue false leaves it out of the JSON when
			// null, and this view converts through the _Null helpers.
			get
			{
				return GetUTCDateTime_Null(this.PauseEffectTime);
			}
			set
			{
				this.PauseEffectTime = GetTimeNumber_Null(value);
			}
		}

		/// <summary>
		/// タスク開始時刻数値
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public Nullable<long> StartTime { get; set; }

		/// <summary>
		/// タスク開始時刻
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime StartTime_UTCDateTime
		{
			// Start time is null until set. It uses the same nullable conversion pair as the other
			// optional times.
			get
			{
				return GetUTCDateTime_Null(this.StartTime);
			}
			set
			{
				this.StartTime = GetTimeNumber_Null(value);
			}
		}

		/// <summary>
		/// タスク終了時刻数値
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public Nullable<long> EndTime { get; set; }

		/// <summary>
		/// タスク終了時刻
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime EndTime_UTCDateTime
		{
			// End time follows the same nullable pattern as StartTime.
			get
			{
				return GetUTCDateTime_Null(this.EndTime);
			}
			set
			{
				this.EndTime = GetTimeNumber_Null(value);
			}
		}

		/// <summary>
		/// 状態更新時刻数値
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public long StatusUpdateTime { get; set; }

		/// <summary>
		/// 状態更新時刻
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime StatusUpdateTime_UTCDateTime
		{
			// StatusUpdateTime is required and non-nullable, so, like EnterTime, it uses the plain
			// conversions.
			get
			{
				return GetUTCDateTime(this.StatusUpdateTime);
			}
			set
			{
				this.StatusUpdateTime = GetTimeNumber(value);
			}
		}

		/// <summary>
		/// ステップ数
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int StepCount { get; set; }

		/// <summary>
		/// 待機中（時刻待ち）の数
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int WaitingForTimeCount { get; set; }

		/// <summary>
		/// 待機中（ステップ完了待ち）の数
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int WaitingForStepCount { get; set; }

		/// <summary>
		/// 実行中の数
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int RunningCount { get; set; }

		/// <summary>
		/// キャンセル処理中の数
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int CancelingCount { get; set; }

		/// <summary>
		/// 正常完了の数
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int CompleteCount { get; set; }

		/// <summary>
		/// 無効の数
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int DisabledCount { get; set; }

		/// <summary>
		/// 異常終了の数
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int AbortCount { get; set; }

		/// <summary>
		/// キャンセル済の数
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int CanceledCount { get; set; }

		/// <summary>
		/// 待機タイムアウト発生数
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int WaitingTimeoutCount { get; set; }

		/// <summary>
		/// 実行タイムアウト発生数
		/// </summary>
		[DataMember(EmitDefaultValue=true, IsRequired=true)]
		public int RunningTimeoutCount { get; set; }
	}
}
