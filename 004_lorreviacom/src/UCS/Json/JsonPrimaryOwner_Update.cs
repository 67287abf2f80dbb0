/*
 * Parses an owner update request and normalises it with the same JsonCommon checks the
 * registration path uses, in the same dependency order. BillingType comes first, then NoCharge,
 * then the billing code, department code and owner attribute code that depend on them. Unlike
 * registration, it does not look up a billing attribute, and it has no start date, end date, owner
 * code or user fields. Settings come from INICentralValues.INIInstance. Here BillingType is
 * emitted even when it holds the enum's default value.
 */
namespace lorrevia.com.UCS.Json
{
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;
	using System.IO;
	using System.Text;
	using lorrevia.com.Bridge;
	using lorrevia.com.Bridge.Json;
	using lorrevia.com.Bridge.Common;
	using lorrevia.com.BCL.DB;

	/// <summary>
	///JSON形式のオーナー情報更新リクエスト値を表現するためのデータクラス
	///</summary>
	[DataContract]
	public class JsonPrimaryOwner_Update : JsonBase
	{
		#region Json
		/// <summary>
		///JSON文字列をデータクラスのインスタンスに格納して返す
		///</summary>
		public static JsonPrimaryOwner_Update GetObject(string inJsonString)
		{
			//INI
			lorrevia.com.Bridge.Common.INICentralValues iniCentralValues = lorrevia.com.Bridge.Common.INICentralValues.INIInstance;
			// Settings are read once into a local before deserialization, and every check below
			// uses that same instance.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Update));
			System.IO.MemoryStream ms = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			// The request JSON is encoded as UTF-16 bytes and deserialized. Missing required
			// members make ReadObject throw before any check runs.
			JsonPrimaryOwner_Update jsonPrimaryOwner_Put = (JsonPrimaryOwner_Update)serializer.ReadObject(ms);
			//チェック前に不要な文字の除去
			jsonPrimaryOwner_Put.OwnerName = JsonCommon.CheckOwnerName(jsonPrimaryOwner_Put.OwnerName);
			// BillingType is checked first, because NoCharge, BillingCD, DepartmentCD and the
			// person and transfer-volume checks all take the checked value.
			jsonPrimaryOwner_Put.BillingType = JsonCommon.CheckBillingType(iniCentralValues, jsonPrimaryOwner_Put.BillingType);
			jsonPrimaryOwner_Put.NoCharge = JsonCommon.CheckNoCharge(jsonPrimaryOwner_Put.BillingType, jsonPrimaryOwner_Put.NoCharge);
			// The billing code depends on both the checked billing type and the revised NoCharge,
			// so it must come after both.
			jsonPrimaryOwner_Put.BillingCD = JsonCommon.CheckBillingCD(jsonPrimaryOwner_Put.BillingType, jsonPrimaryOwner_Put.NoCharge, jsonPrimaryOwner_Put.BillingCD);
			// Whether a department code is needed depends on the INI department-control switch and
			// the billing type.
			jsonPrimaryOwner_Put.DepartmentCD = JsonCommon.CheckDepartmentCD(iniCentralValues.Use_App_DepartmentControl, jsonPrimaryOwner_Put.BillingType, jsonPrimaryOwner_Put.DepartmentCD);
			jsonPrimaryOwner_Put.OwnerAttributeCD = JsonCommon.CheckOwnerAttributeCD(jsonPrimaryOwner_Put.OwnerAttributeCD);
			//担当者情報のチェック
			JsonCommon.CheckCostPerson(iniCentralValues.Owner_AllowCostPerson, iniCentralValues.Owner_CostPerson_MailAddrPattern, jsonPrimaryOwner_Put.BillingType, jsonPrimaryOwner_Put.CostPerson_Manager);
			// The two person objects are checked separately with the same INI rules and mail
			// pattern. The check results are not assigned back.
			JsonCommon.CheckCostPerson(iniCentralValues.Owner_AllowCostPerson, iniCentralValues.Owner_CostPerson_MailAddrPattern, jsonPrimaryOwner_Put.BillingType, jsonPrimaryOwner_Put.CostPerson_Operator);
			//転送容量情報のチェック
			JsonCommon.CheckCostMove(iniCentralValues.Owner_AllowCostMove, jsonPrimaryOwner_Put.BillingType, jsonPrimaryOwner_Put.NoCharge, jsonPrimaryOwner_Put.CostMove);
			// Only the checked fields are replaced; the person and transfer-volume objects are
			// returned as received.
			return jsonPrimaryOwner_Put;
		}

		/// <summary>
		///データクラスのインスタンスをJSON文字列に変換する
		///</summary>
		public static string GetJsonString(JsonPrimaryOwner_Update inJsonPrimaryOwner_Post)
		{
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Update));
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			serializer.WriteObject(ms, inJsonPrimaryOwner_Post);
			// The stream is rewound before ReadToEnd so the whole written JSON is returned.
			ms.Position = 0;
			StreamReader sr = new StreamReader(ms);
			return sr.ReadToEnd();
		}
		#endregion
		#region Constructor
		/// <summary>
		/// 空のJsonOwner_Putオブジェクトを生成する
		/// </summary>
		public JsonPrimaryOwner_Update() : base() { }
		#endregion
		#region Test
		/// <summary>
		/// JSON文字列を返します。
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			return JsonPrimaryOwner_Update.GetJsonString(this);
		}
		#endregion
		#region DataMember
		/// <summary>
		/// オーナー名
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string OwnerName { get; set; }
		/// <summary>
		/// 課金体系
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public BillingTypeCode BillingType { get; set; }
		/// <summary>
		/// 経理処理
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool NoCharge { get; set; }
		/// <summary>
		/// 請求先コード
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string BillingCD { get; set; }
		/// <summary>
		/// 部門
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string DepartmentCD { get; set; }
		/// <summary>
		/// オーナー属性コード値
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string OwnerAttributeCD { get; set; }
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
		/// 転送容量情報
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public JsonCostMove CostMove { get; set; }
		#endregion
	}
}
