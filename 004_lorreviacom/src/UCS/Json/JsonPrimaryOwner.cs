/*
 * Holds one owner record as a data contract and converts it to and from JSON text with
 * DataContractJsonSerializer. A second constructor builds the record from a TBLUniversalOwner row
 * and an optional TBLDepartment row. Along the way it maps the DB billing type through
 * GetJsonBillingType, writes an empty EndDate when the row's end time equals
 * UTCDateTime.MaxDateTime, and reads last-month transfer volume and plan for a single captured
 * time. The date strings are parsed on first use into cached UTCDateTime fields. The update-time
 * properties are views over serialized long? members and are converted by JsonBase helpers in both
 * directions.
 */
namespace lorrevia.com.UCS.Json
{
	using System;
	using System.IO;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;
	using System.Text;
	using lorrevia.com.Bridge;
	using lorrevia.com.Bridge.Common;
	using lorrevia.com.Bridge.Json;
	using lorrevia.com.BCL.DB;

	/// <summary>
	///JSON形式のオーナー情報を表現するためのデータクラス
	///</summary>
	[DataContract]
	public class JsonPrimaryOwner : JsonBase
	{
		#region Fileds
		/// <summary>
		/// 開始日付文字列のキャッシュ
		/// </summary>
		private UTCDateTime m_StartDate_UTCDateTime;
		/// <summary>
		/// 終了日付文字列のキャッシュ
		/// </summary>
		private UTCDateTime m_EndDate_UTCDateTime;
		#endregion
		#region Json

		/// <summary>
		///JSON文字列をデータクラスのインスタンスに格納して返す
		///</summary>
		public static JsonPrimaryOwner GetObject(string inJsonString)
		{
			// The input is encoded as UTF-16 bytes (Encoding.Unicode) before the serializer reads
			// it. Malformed JSON or a missing IsRequired member makes ReadObject throw, and
			// nothing here catches that.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPrimaryOwner));
			System.IO.MemoryStream ms = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			return (JsonPrimaryOwner)serializer.ReadObject(ms);
		}

		/// <summary>
		///データクラスのインスタンスをJSON文字列に変換する
		///</summary>
		public static string GetJsonString(JsonPrimaryOwner inJsonPrimaryOwner)
		{
			// WriteObject leaves the stream positioned at its end. Position is reset to 0 before
			// reading, because without that ReadToEnd would return an empty string.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPrimaryOwner));
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			serializer.WriteObject(ms, inJsonPrimaryOwner);
			ms.Position = 0;
			StreamReader sr = new StreamReader(ms);
			return sr.ReadToEnd();
		}
		#endregion
		#region Constructor
		/// <summary>
		/// 空のJsonPrimaryOwnerオブジェクトを生成する
		/// </summary>
		public JsonPrimaryOwner() : base() { }

		/// <summary>
		/// DBのTBLOwnerテーブルと紐付くTBLOwnerのインスタンスから、JsonPrimaryOwnerオブジェクトを生成する
		/// </summary>
		public JsonPrimaryOwner(TBLUniversalOwner inTBLUniversalOwner, TBLDepartment inTBLDepartment)
		{
			//オーナーID
			OwnerID = inTBLUniversalOwner.OwnerID;
			//オーナーコード
			OwnerCD = inTBLUniversalOwner.OwnerCD;
			//オーナー名
			OwnerName = inTBLUniversalOwner.OwnerName;
			//課金体系
			BillingType = GetJsonBillingType(inTBLUniversalOwner.BillingType);
			//経理処理
			NoCharge = inTBLUniversalOwner.NoCharge;
			//請求先コード
			BillingCD = inTBLUniversalOwner.BillingCD;
			//部門
			if (inTBLDepartment == null)
			{
				// With no department row the code becomes an empty string rather than null.
				// Because EmitDefaultValue only suppresses null, the key is still written to the
				// JSON with an empty value.
				DepartmentCD = string.Empty;
			}
			else
			{
				DepartmentCD = inTBLDepartment.DepartmentCD;
			}
			//オーナー属性の値をセットする。
			OwnerAttributeCD = inTBLUniversalOwner.PrimaryOwnerAttributeCD;
			//開始日付文字列
			this.StartDate = inTBLUniversalOwner.OwnerStartTime.SaveLocalDate;
			//終了日付文字列
			if (inTBLUniversalOwner.OwnerEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
			{
				// The maximum end time means "no end date" and is stored as an empty string.
				// EndDate_UTCDateTime later turns an empty string into null instead of parsing it.
				this.EndDate = string.Empty;
			}
			else
			{
				this.EndDate = inTBLUniversalOwner.OwnerEndTime.SaveLocalDate;
			}
			//担当者情報
			this.CostPerson_Manager = new JsonCostPerson(inTBLUniversalOwner.CostPerson_Manager);
			// Both person objects are always created, even when the row's person data is empty.
			// Serialization therefore keeps these keys.
			this.CostPerson_Operator = new JsonCostPerson(inTBLUniversalOwner.CostPerson_Operator);
			// Assigning through the UTCDateTime setter fills the serialized long? member
			// CostPerson_UpdateTime.
			this.CostPerson_UpdateTime_UTCDateTime = inTBLUniversalOwner.CostPerson_UpdateTime;
			//転送容量
			this.CostMove = new JsonCostMove(inTBLUniversalOwner.CostMove);
			// One timestamp is captured and passed to both last-month lookups, so the transfer
			// volume and the plan refer to the same moment.
			UTCDateTime utcDateTime = UTCDateTime.NowDateTime;
			// The "last month" value is computed by the row object from the captured time, not
			// read from a stored column here.
			this.CostMove_LastMonth = new JsonCostMove(inTBLUniversalOwner.GetCurrentCostMove_LastMonth(utcDateTime));
			// Like the person update time, this goes through the setter so that the long? member
			// is what gets serialized.
			this.CostMove_UpdateTime_UTCDateTime = inTBLUniversalOwner.CostMove_UpdateTime;

			//UltraKickerプラン選択
			this.KickerPlan = (KickerPlanCode)inTBLUniversalOwner.KickerPlan;
			// Both plan values are casts of the DB value to KickerPlanCode and are then stored in
			// nullable properties. Any numeric value passes the cast, whether or not it names a
			// defined member.
			this.KickerPlan_LastMonth = (KickerPlanCode)inTBLUniversalOwner.GetCurrentKickerPlan_LastMonth(utcDateTime);
			this.KickerPlan_UpdateTime_UTCDateTime = inTBLUniversalOwner.KickerPlan_UpdateTime;
		}
		#endregion
		#region IsMatch
		/// <summary>
		/// DBの課金体系値からJSONの課金体系値に変換します。
		/// </summary>
		public static BillingTypeCode GetJsonBillingType(lorrevia.com.BCL.DB.BillingTypeCode inDBBillingType)
		{
			// Example mapping: Sales becomes Sales, SDE becomes Online, and Internal becomes
			// Internal. Every other DB value, including ones added later, falls through to Admin.
			if (inDBBillingType == lorrevia.com.BCL.DB.BillingTypeCode.Sales)
			{
				return BillingTypeCode.Sales;
			}
			else if (inDBBillingType == lorrevia.com.BCL.DB.BillingTypeCode.SDE)
			{
				return BillingTypeCode.Online;
			}
			else if (inDBBillingType == lorrevia.com.BCL.DB.BillingTypeCode.Internal)
			{
				return BillingTypeCode.Internal;
			}
			else
			{
				return BillingTypeCode.Admin;
			}
		}
		#endregion
		#region Test
		/// <summary>
		/// JSON文字列を返します。
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			// The instance override delegates to the static serializer so callers holding a
			// JsonBase get this type's contract.
			return JsonPrimaryOwner.GetJsonString(this);
		}
		#endregion

		#region DataMember

		/// <summary>
		/// オーナーID
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string OwnerID { get; set; }
		/// <summary>
		/// オーナーコードALNUM(20)
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string OwnerCD { get; set; }

		/// <summary>
		/// オーナー名 UTF16(128)
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string OwnerName { get; set; }

		/// <summary>
		/// 課金体系
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public BillingTypeCode BillingType { get; set; }

		/// <summary>
		/// 担当者情報や、転送容量情報が必須か判断します。
		/// </summary>
		[IgnoreDataMember]
		public bool RequredCostPersonInBillingType
		{
			// Returns true only for Internal and Admin. Sales and Online return false, so the
			// person and transfer-volume data stay optional for them.
			get
			{
				//このメソッドは「課金体系が内部部門か訓練」の場合、trueを返します。
				//担当者情報や、転送容量情報が必須項目にするためです。
				if (BillingType == BillingTypeCode.Internal)
				{
					return true;
				}
				//このメソッドは「課金体系が内部部門か訓練」の場合、trueを返します。
				//担当者情報や、転送容量情報が必須項目にするためです。
				if (BillingType == BillingTypeCode.Admin)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// 経理処理
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool NoCharge { get; set; }
		/// <summary>
		///  請求先コード ALNUM(20)
		///  取得できなかった場合、request_cd_new (新規登録の場合) 
		///  取得できなかった場合、request_cd_old (更新の場合) 設定
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string BillingCD { get; set; }

		/// <summary>
		/// 部門
		/// 部門管理をフルで使う場合、必須。
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string DepartmentCD { get; set; }

		/// <summary>
		///  オーナー属性コード値 
		///  設定値が取得できなかった場合は、バンドル版：0 プロフェッショナル以上：3 で補完
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string OwnerAttributeCD { get; set; }
		/// <summary>
		/// 契約開始日
		/// データがない場合はnullを返します
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string StartDate { get; set; }
		/// <summary>
		/// 契約開始日
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime StartDate_UTCDateTime
		{
			get
			{
				// The result is parsed once and cached in m_StartDate_UTCDateTime. If StartDate is
				// changed after the first read, the cached value is still returned.
				if (this.m_StartDate_UTCDateTime == null)
				{
					// The exact string "19000101" is not parsed. It maps to
					// UTCDateTime.MinDateTime, and every other value goes to the UTCDateTime
					// string constructor.
					if (this.StartDate == "19000101")
					{
						this.m_StartDate_UTCDateTime = UTCDateTime.MinDateTime;
					}
					else
					{
						this.m_StartDate_UTCDateTime = new UTCDateTime(this.StartDate, true);
					}
				}
				return this.m_StartDate_UTCDateTime;
			}
		}

		/// <summary>
		/// 契約終了日
		/// データがない場合はnullを返します
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string EndDate { get; set; }
		/// <summary>
		/// 契約終了日
		/// データがない場合はnullを返す
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime EndDate_UTCDateTime
		{
			get
			{
				// Null or empty EndDate returns null before the cache is checked, so nothing is
				// cached for an open-ended record.
				if (string.IsNullOrEmpty(this.EndDate))
				{
					return null;
				}
				if (this.m_EndDate_UTCDateTime == null)
				{
					// Only a non-empty EndDate reaches this point. Its parsed value is cached and
					// reused on later reads.
					this.m_EndDate_UTCDateTime = new UTCDateTime(EndDate, true);
				}
				return this.m_EndDate_UTCDateTime;
			}
		}

		/// <summary>
		/// 担当者情報[管理者]
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public JsonCostPerson CostPerson_Manager { get; set; }
		/// <summary>
		/// 担当者情報[請求]
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public JsonCostPerson CostPerson_Operator { get; set; }
		/// <summary>
		/// 担当者情報更新日付
		/// Nullの場合は担当者情報を変更していない
		///（値が設定されている場合は担当者情報をリクエスト値で追加もしくは上書き更新する。）
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public long? CostPerson_UpdateTime { get; set; }
		/// <summary>
		/// 担当者情報更新日付
		/// Nullの場合は担当者情報を変更していない
		///（値が設定されている場合は担当者情報をリクエスト値で追加もしくは上書き更新する。）
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime CostPerson_UpdateTime_UTCDateTime
		{
			get
			{
				// This property has no field of its own. The getter converts the long? member with
				// JsonBase.GetUTCDateTime_Null, and the setter writes back through
				// GetTimeNumber_Null.
				return JsonBase.GetUTCDateTime_Null(this.CostPerson_UpdateTime);
			}
			set
			{
				this.CostPerson_UpdateTime = JsonBase.GetTimeNumber_Null(value);
			}
		}

		/// <summary>
		/// 転送容量情報
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public JsonCostMove CostMove { get; set; }
		/// <summary>
		/// 先月分の転送容量。
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public JsonCostMove CostMove_LastMonth { get; set; }
		/// <summary>
		/// 転送容量情報更新日。
		/// Nullの場合は転送容量を変更していない。
		/// この日付はINIファイルで指定した、Client_CostMove_Days年にまたがります。
		/// （値が設定されている場合は転送容量情報をリクエスト値で追加もしくは上書き更新する。）
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public long? CostMove_UpdateTime { get; set; }
		/// <summary>
		/// 転送容量情報更新日。
		/// Nullの場合は転送容量を変更していない。
		/// この日付はINIファイルで指定した、Client_CostMove_Days年にまたがります。
		/// （値が設定されている場合は転送容量情報をリクエスト値で追加もしくは上書き更新する。）
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime CostMove_UpdateTime_UTCDateTime
		{
			get
			{
				// Same pattern as the person update time: a UTCDateTime view over the serialized
				// CostMove_UpdateTime number.
				return JsonBase.GetUTCDateTime_Null(this.CostMove_UpdateTime);
			}
			set
			{
				this.CostMove_UpdateTime = JsonBase.GetTimeNumber_Null(value);
			}
		}

		/// <summary>
		/// UltraKicker契約プラン情報
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public KickerPlanCode? KickerPlan { get; set; }
		/// <summary>
		/// （月別課金統計表示用に先月分の）UltraKicker契約プラン情報
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public KickerPlanCode? KickerPlan_LastMonth { get; set; }
		/// <summary>
		/// UltraKicker契約プラン情報更新日。
		/// Nullの場合はUltraKicker契約プラン情報を変更していない。
		/// この日付はINIファイルで指定した、Client_KickerPlan_Days年にまたがります。
		/// （値が設定されている場合はUltraKicker契約プラン情報をリクエスト値で追加もしくは上書き更新する。）
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public long? KickerPlan_UpdateTime { get; set; }

		/// <summary>
		/// UltraKicker契約プラン情報更新日。
		/// Nullの場合はUltraKicker契約プラン情報を変更していない。
		/// この日付はINIファイルで指定した、Client_KickerPlan_Days年にまたがります。
		/// （値が設定されている場合はUltraKicker契約プラン情報をリクエスト値で追加もしくは上書き更新する。）
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime KickerPlan_UpdateTime_UTCDateTime
		{
			get
			{
				// Same pattern again, converting KickerPlan_UpdateTime between its serialized
				// number and a UTCDateTime.
				return JsonBase.GetUTCDateTime_Null(this.KickerPlan_UpdateTime);
			}
			set
			{
				this.KickerPlan_UpdateTime = JsonBase.GetTimeNumber_Null(value);

			}
		}

		#endregion
	}
}
