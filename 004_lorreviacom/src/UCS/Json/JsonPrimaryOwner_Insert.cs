/*
 * Parses an owner registration request and normalises it in a fixed order of JsonCommon checks
 * driven by INI settings. The order matters. BillingType is checked first because NoCharge depends
 * on it, and the pair then selects the INIBillingAttribute used for the start date, the billing
 * code and the owner code. EndTime is derived last from NoCharge and the attribute's trial length.
 * The INI objects used are handed back through out parameters so the caller can work with the same
 * settings. The parameterless constructor presets an attribute code, a start date and a generated
 * password. The serializer builds instances without running constructors, so these presets apply
 * only to objects created with new.
 */
namespace lorrevia.com.UCS.Json
{
	using System;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;
	using System.IO;
	using System.Text;
	using lorrevia.com.Bridge;
	using lorrevia.com.Bridge.Common;
	using lorrevia.com.Bridge.Json;
	using lorrevia.com.BCL.DB;

	/// <summary>
	///JSON形式の登録リクエスト値を表現するためのデータクラス。
	///基になるINIファイルの設定値に従い、必須チェックや、補完を行うメソッドがます。
	///</summary>
	[DataContract]
	public class JsonPrimaryOwner_Insert : JsonBase
	{
		#region Json
		/// <summary>
		///JSON文字列をデータクラスのインスタンスに格納して返す
		///</summary>
		public static JsonPrimaryOwner_Insert GetObject(string inJsonString, out lorrevia.com.Bridge.Common.INICentralValues outINICentralValues, out lorrevia.com.Bridge.Common.INIBillingAttribute outINIBillingAttribute)
		{
			//INI
			outINICentralValues = lorrevia.com.Bridge.Common.INICentralValues.GetInstance();
			//Json文字列データクラス
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Insert));
			// The JSON string is encoded as UTF-16 bytes for the serializer. A parse failure
			// throws before any check runs.
			MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			//Jsonデータを取得
			JsonPrimaryOwner_Insert jsonPrimaryOwner_Post = (JsonPrimaryOwner_Insert)serializer.ReadObject(ms);
			//チェック前に不要な文字の除去
			//INIファイルの設定によって必須チェックや、他の値の補完を行います。
			jsonPrimaryOwner_Post.OwnerName = JsonCommon.CheckOwnerName(jsonPrimaryOwner_Post.OwnerName);
			// BillingType must be settled before NoCharge, the attribute lookup and the code
			// checks, because each of those takes it as input.
			jsonPrimaryOwner_Post.BillingType = JsonCommon.CheckBillingType(outINICentralValues, jsonPrimaryOwner_Post.BillingType);
			// NoCharge is revised according to the already-checked billing type.
			jsonPrimaryOwner_Post.NoCharge = JsonCommon.CheckNoCharge(jsonPrimaryOwner_Post.BillingType, jsonPrimaryOwner_Post.NoCharge);
			// The billing attribute is chosen from the checked billing type and also returned to
			// the caller through the out parameter.
			outINIBillingAttribute = JsonPrimaryOwner_Insert.GetINIBillingAttribute(outINICentralValues, jsonPrimaryOwner_Post.BillingType);
			// StartTime is the parsed form of StartDate, computed with the INI settings, the
			// billing attribute and NoCharge. The EndTime arithmetic below depends on it.
			jsonPrimaryOwner_Post.StartTime = JsonCommon.CheckStartDate(outINICentralValues, outINIBillingAttribute, jsonPrimaryOwner_Post.NoCharge, jsonPrimaryOwner_Post.StartDate);
			jsonPrimaryOwner_Post.BillingCD = JsonCommon.CheckBillingCD(jsonPrimaryOwner_Post.BillingType, jsonPrimaryOwner_Post.NoCharge, jsonPrimaryOwner_Post.BillingCD);
			// Whether a department code is needed depends on the INI department-control switch and
			// the billing type.
			jsonPrimaryOwner_Post.DepartmentCD = JsonCommon.CheckDepartmentCD(outINICentralValues.Use_App_DepartmentControl, jsonPrimaryOwner_Post.BillingType, jsonPrimaryOwner_Post.DepartmentCD);
			jsonPrimaryOwner_Post.OwnerAttributeCD = JsonCommon.CheckOwnerAttributeCD(jsonPrimaryOwner_Post.OwnerAttributeCD);
			jsonPrimaryOwner_Post.WebGateRouteCD = JsonCommon.CheckWebGateRouteCD(jsonPrimaryOwner_Post.WebGateRouteCD);
			// The owner code is checked last among the owner fields because it needs BillingType,
			// NoCharge, and the attribute's auto-code permission and its normal and trial
			// prefixes.
			jsonPrimaryOwner_Post.OwnerCD = JsonCommon.CheckOwnerCD_Insert(jsonPrimaryOwner_Post.OwnerCD, jsonPrimaryOwner_Post.BillingType, jsonPrimaryOwner_Post.NoCharge, outINIBillingAttribute.AllowAutoCD, outINIBillingAttribute.AutoCD_Prefix, outINIBillingAttribute.AutoCD_Prefix_Trial);
			// EndTime defaults to the maximum date and stays there unless the record is NoCharge
			// and the attribute limits the trial length.
			jsonPrimaryOwner_Post.EndTime = UTCDateTime.MaxDateTime;
			if (jsonPrimaryOwner_Post.NoCharge)
			{
				// A TrialDays value of -1 skips the calculation and leaves EndTime at the maximum
				// date.
				if (outINIBillingAttribute.TrialDays != -1)
				{
					// Example: with TrialDays 14, EndTime becomes StartTime plus 15 days.
					jsonPrimaryOwner_Post.EndTime = new UTCDateTime(jsonPrimaryOwner_Post.StartTime.DateTime.AddDays(outINIBillingAttribute.TrialDays + 1));
					// Moves the end to the last millisecond of the final trial day.
					jsonPrimaryOwner_Post.EndTime.AddMilliseconds(-1);
				}
			}
			jsonPrimaryOwner_Post.UserCD = JsonCommon.CheckUserCD(jsonPrimaryOwner_Post.UserCD);
			jsonPrimaryOwner_Post.UserName = JsonCommon.CheckUserName(jsonPrimaryOwner_Post.UserName);
			// The mail address and, below, the API permission are checked against
			// UserRoleTypeCode.EnterpriseAdmin.
			jsonPrimaryOwner_Post.UserMailAddr = JsonCommon.CheckMailAddr(UserRoleTypeCode.EnterpriseAdmin, jsonPrimaryOwner_Post.UserMailAddr);
			jsonPrimaryOwner_Post.UserRemarks = JsonCommon.CheckUserRemarks(jsonPrimaryOwner_Post.UserRemarks);
			jsonPrimaryOwner_Post.UserAllowAPI = JsonCommon.CheckAllowAPI(jsonPrimaryOwner_Post.UserAllowAPI, UserRoleTypeCode.EnterpriseAdmin);
			// The password check runs on whatever the request carried; the constructor's generated
			// value does not take part in deserialization.
			jsonPrimaryOwner_Post.UserPassword = JsonCommon.CheckUserPassword(jsonPrimaryOwner_Post.UserPassword);
			//担当者情報のチェック
			JsonCommon.CheckCostPerson(outINICentralValues.Owner_AllowCostPerson, outINICentralValues.Owner_CostPerson_MailAddrPattern, jsonPrimaryOwner_Post.BillingType, jsonPrimaryOwner_Post.CostPerson_Manager);
			// The person and transfer-volume checks are called without reassigning any property,
			// so they only inspect the objects.
			JsonCommon.CheckCostPerson(outINICentralValues.Owner_AllowCostPerson, outINICentralValues.Owner_CostPerson_MailAddrPattern, jsonPrimaryOwner_Post.BillingType, jsonPrimaryOwner_Post.CostPerson_Operator);
			//転送容量情報のチェック
			JsonCommon.CheckCostMove(outINICentralValues.Owner_AllowCostMove, jsonPrimaryOwner_Post.BillingType, jsonPrimaryOwner_Post.NoCharge, jsonPrimaryOwner_Post.CostMove);
			// The returned instance has StartTime and EndTime filled; these private-set,
			// non-serialized values are set only in this method.
			return jsonPrimaryOwner_Post;
		}
		/// <summary>
		///課金体系に該当する、オーナー属性情報(UCS/INI/PrimaryOwnerAttribute.ini)を返す
		///</summary>
		internal static lorrevia.com.Bridge.Common.INIBillingAttribute GetINIBillingAttribute(lorrevia.com.Bridge.Common.INICentralValues inINICentralValues, BillingTypeCode inBillingType)
		{
			// Online, Sales and Internal each get their own INI attribute, and any other billing
			// type gets the Admin attribute.
			if (inBillingType == BillingTypeCode.Online)
			{
				return inINICentralValues.Owner_BillingAttribute_Online;
			}
			else if (inBillingType == BillingTypeCode.Sales)
			{
				return inINICentralValues.Owner_BillingAttribute_Sales;
			}
			else if (inBillingType == BillingTypeCode.Internal)
			{
				return inINICentralValues.Owner_BillingAttribute_Internal;
			}
			else
			{
				return inINICentralValues.Owner_BillingAttribute_Admin;
			}
		}
		/// <summary>
		///データクラスのインスタンスをJSON文字列に変換する
		///</summary>
		public static string GetJsonString(JsonPrimaryOwner_Insert inJsonPrimaryOwner_Post)
		{
			// The stream is rewound to position 0 before reading, because WriteObject leaves it at
			// the end.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Insert));
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			serializer.WriteObject(ms, inJsonPrimaryOwner_Post);
			ms.Position = 0;
			StreamReader sr = new StreamReader(ms);
			return sr.ReadToEnd();
		}
		#endregion
		#region Constructor
		/// <summary>
		/// 空のJsonOwner_Inserオブジェクトを生成する
		/// </summary>
		public JsonPrimaryOwner_Insert()
		{
			// These presets exist only on instances built with new. A deserialized request gets
			// its values from the JSON and the checks in GetObject.
			OwnerAttributeCD = Code_OwnerAttributeCD.Default_OwnerAttributeCD;
			StartDate = "19700101";
			//ユーザー初期PASSWORDを生成
			UserPassword = GenerateMethod.GeneratePassword();
		}
		#endregion
		#region Test
		/// <summary>
		/// JSON文字列を返します。
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			return JsonPrimaryOwner_Insert.GetJsonString(this);
		}
		#endregion
		#region DataMember
		/// <summary>
		/// オーナーコード
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string OwnerCD { get; set; }
		/// <summary>
		/// オーナー名
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string OwnerName { get; set; }
		/// <summary>
		/// 課金体系
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public BillingTypeCode BillingType { get; set; }
		/// <summary>
		/// 経理処理
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool NoCharge { get; set; }
		/// <summary>
		///  請求先コード ALNUM(20)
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
		///  WebGateの運用形態のコード値 
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string WebGateRouteCD { get; set; }
		/// <summary>
		/// 契約開始日
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string StartDate { get; set; }

		/// <summary>
		/// 契約開始日
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime StartTime { get; private set; }

		/// <summary>
		/// NoChargeによって算出された契約終了日
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime EndTime { get; private set; }

		/// <summary>
		/// userCD
		/// 存在するユーザーCD値が入力された時、自動的にユーザー作成は行われず、ユーザーコードを利用する。
		/// ユーザー作成しない場合でも、オーナー属性は作成される
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string UserCD { get; set; }
		/// <summary>
		/// ユーザー名
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string UserName { get; set; }
		/// <summary>
		/// メールアドレス
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string UserMailAddr { get; set; }
		/// <summary>
		/// ユーザー有効 
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool UserEnable { get; set; }
		/// <summary>
		/// ユーザーの管理者向け備考
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string UserRemarks { get; set; }
		/// <summary>
		/// 通常ログイン許可
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool UserAllowWebLogin { get; set; }
		/// <summary>
		/// 外部許可
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool UserAllowAPI { get; set; }
		/// <summary>
		/// センター通知を受信するか
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool UserReceiveCenterNotification { get; set; }
		/// <summary>
		/// パスワード 
		/// 「Account_PasswordLength」INI設定値だけの文字数で、小文字英数を自動生成する
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string UserPassword { get; set; }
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
