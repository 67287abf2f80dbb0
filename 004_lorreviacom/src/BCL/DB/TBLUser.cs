/*
 * Maps one user row to and from a single packed Information string, and loads users from the U20T
 * table. GetValue packs the properties into 26 BSTRX slots, and SetValue unpacks them, checking
 * the item count so that shorter stored strings fall back to defaults. SetValue also forces some
 * permission flags from UserRoleType. Login lockout is derived from LoginErrorCount and
 * LoginErrorTime against INIWebEnvironments thresholds, and the Enable and AllowWebLogin setters
 * clear it on certain transitions. The static loaders build SQL and pass Creator to
 * DBTableSQLBase.GetTBL, which builds each instance through the reader constructor.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;
using PhoneNumberStatusCode = lorrevia.com.UCS.Json.PhoneNumberStatusCode;
using UserRoleTypeCode = lorrevia.com.UCS.Json.UserRoleTypeCode;

namespace lorrevia.com.BCL.DB
{
	/// <summary>
	/// ユーザ情報
	/// </summary>
	public class TBLUser : TBLUser_Base
	{
		/// <summary>
		/// 言語
		/// </summary>
		public enum LanguageTypeCode : int
		{
			/// <summary>
			/// 日本語
			/// </summary>
			jp = 100
		}

		/// <summary>
		/// 企業の管理者用オブジェクトの取得
		/// </summary>
		/// <param name="inOwnerID">OwnerID</param>
		/// <param name="inUserCD">UserCD</param>
		/// <param name="inUserName">ユーザ名</param>
		/// <param name="inPassword">パスワード</param>
		/// <param name="inMailAddr">メールアドレス</param>
		/// <param name="inRemarks">備考</param>
		/// <returns>オブジェクト</returns>
		public static TBLUser GetNewEneterpriseAdmin(string inOwnerID, string inUserCD, string inUserName, string inPassword,
			string inMailAddr, string inRemarks)
		{
			// Fields not assigned here, such as LanguageType, the phone fields,
			// ReceiveMailNotification and the login error fields, keep whatever the parameterless
			// constructor leaves them as.
			TBLUser res = new TBLUser();
			res.Enable = true;
			res.OwnerID = inOwnerID;
			res.UserCD = inUserCD;
			// For this role, SetValue forces AllowAllApplicationOwner and AllowViewBillingInfo to
			// true on reload, whatever values were stored.
			res.UserRoleType = UserRoleTypeCode.EnterpriseAdmin;
			res.MailAddr = inMailAddr;
			res.Password = inPassword;
			res.UserName = inUserName;
			res.Remarks = inRemarks;
			res.AllowWebLogin = true;
			res.AllowAPI = false;
			res.AllowDTSUpload = false;
			res.AllowDTSDownload = false;
			res.UseTwoFactorAuth = false;
			res.ForceTwoFactorAuth = false;
			res.TwoFactorAutnSecretKey = System.String.Empty;
			res.AllowViewBillingInfo = true;
			res.ReceiveCenterNotification = true;
			res.AllowAllApplicationOwner = true;
			return res;
		}

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public TBLUser() : base() { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inReader">DBReaderBase object</param>
		public TBLUser(DBReaderBase inReader) : base(inReader) { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inEncodedObject">encoded object</param>
		public TBLUser(string inEncodedObject) : base(inEncodedObject) { }

		#endregion

		#region Property

		/// <summary>
		/// MailAddr
		/// </summary>
		public string MailAddr { get; set; }

		/// <summary>
		/// The key includes UserID, so decoding slot 25 in SetValue only matches GetValue's
		/// encoding if UserID holds the same value at read time as at write time.
		/// </summary>
		private string PasswordKey { get { return UserID + "PASSWORD_KEY_PLACEHOLDER"; } }
		/// <summary>
		/// Password
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// UserName
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		/// 言語
		/// </summary>
		public LanguageTypeCode LanguageType { get; set; }

		/// <summary>
		/// 備考
		/// </summary>
		public string Remarks { get; set; }

		/// <summary>
		/// ClearValue and SetValue write this backing field directly, so loading or clearing never
		/// runs the lockout-clearing logic in the AllowWebLogin setter.
		/// </summary>
		private bool m_AllowWebLogin;
		/// <summary>
		/// Webログイン許可
		/// </summary>
		public bool AllowWebLogin
		{
			get
			{
				return (m_AllowWebLogin);
			}
			set
			{
				// While locked out, any real change of the flag clears the error counters;
				// assigning the value it already has leaves them. Example: a locked user with
				// m_AllowWebLogin true is set to false, so LoginErrorCount becomes 0.
				if(LoginLockout == true)
				{
					if(m_AllowWebLogin == true)
					{
						if( !value )
						{
							ClearLoginLockout();
						}
					}
					else
					{
						if(value == true)
						{
							ClearLoginLockout();
						}
					}
				}
				m_AllowWebLogin = value;
			}
		}

		/// <summary>
		/// API許可
		/// </summary>
		public bool AllowAPI { get; set; }

		/// <summary>
		/// センター通知を受信する
		/// </summary>
		public bool ReceiveCenterNotification { get; set; }

		/// <summary>
		/// すべてのアプリケーションオーナーを許可する
		/// </summary>
		public bool AllowAllApplicationOwner { get; set; }

		/// <summary>
		/// ログインエラー日時
		/// </summary>
		public UTCDateTime LoginErrorTime { get; set; }
		/// <summary>
		/// ログインエラー回数
		/// </summary>
		public int LoginErrorCount { get; set; }
		/// <summary>
		/// ログインエラー中
		/// </summary>
		public bool LoginLockout
		{
			get
			{
				// Thresholds are read from settings on every call, so the result can change
				// without the object changing.
				INIWebEnvironments _INIWebEnvironments = INIWebEnvironments.GetInstance();
				// Example: border 5 and interval 30. A count of 5 with the last error 10 minutes
				// ago gives true; at 40 minutes it gives false even though the count is still 5,
				// because expiry does not reset the count.
				if(LoginErrorCount >= _INIWebEnvironments.LoginErrorBorderCount)
				{
					if( (UTCDateTime.NowDateTime.DateTime - LoginErrorTime.DateTime).TotalMinutes < _INIWebEnvironments.LoginErrorClearIntervalMinutes) return(true);
				}
				return(false);
			}
		}

		/// <summary>
		/// 有効性は返却する
		/// </summary>
		public bool Enable_Strict
		{
			get
			{
				// Returns the stored flag with the lockout ignored, unlike the overridden Enable
				// getter.
				return (base.Enable);
			}
		}
		/// <summary>
		/// 有効性
		/// </summary>
		/// <remarks>
		/// DBTableBaseでは、Enable = false のものは基本的なメソッドで取得されない。データ保持者は必要に応じて、Enable == false であっても独自に取得できるようにすること。
		/// このオブジェクトはデフォルトの取得処理であるauto-genereteされたGetTBLByPrimaryKeyで取得する場合は、Enable == false のものが返却される。
		/// 従って、このオブジェクトを取得してすぐにEnableの判定を行うこと。さもなければ処理を乗っ取られる危険性がある。
		/// その他の用途 Enable_Strict が false でも何かしらの業務には利用できるため。
		/// </remarks>
		public override bool Enable
		{
			get
			{
				// A stored true still reads as false while LoginLockout holds, so callers that
				// check Enable treat locked users as disabled.
				if( !base.Enable ) return(false);
				if(LoginLockout == true) return(false);
				return(true);
			}
			set
			{
				// Setting true while locked clears the counters so the getter can report true at
				// once. Setting false keeps the counters. In both cases the stored flag is then
				// written.
				if(LoginLockout)
				{
					if(value == true)
					{
						ClearLoginLockout();
					}
				}
				base.Enable = value;
			}
		}

		/// <summary>
		/// ログインエラーをクリアする
		/// </summary>
		public void ClearLoginLockout()
		{
			// A count of 0 falls below any positive border, and MinDateTime puts the last error
			// far outside the interval, so LoginLockout returns false afterwards.
			LoginErrorCount = 0;
			LoginErrorTime = UTCDateTime.MinDateTime;
		}

		/// <summary>
		/// メール通知を受信する
		/// </summary>
		public bool ReceiveMailNotification { get; set; }

		/// <summary>
		/// 電話番号の状態
		/// </summary>
		public PhoneNumberStatusCode PhoneNumberStatus { get; set; }

		/// <summary>
		/// 電話番号
		/// </summary>
		public string PhoneNumber { get; set; }

		/// <summary>
		/// 編集用の電話番号
		/// </summary>
		/// <returns>編集用電話番号</returns>
		public string EditPhoneNumber()
		{
			return (PhoneNumber);
		}

		/// <summary>
		/// 編集用の電話番号
		/// </summary>
		/// <param name="inJapaneseNumber">処理対象国で割り当てられた電話番号/FAX番号である時 true; さもなければ(i.e.国際電話番号/FAX番号 or 不明な番号であるならば)false</param>
		/// <returns>編集用電話番号</returns>
		public string EditPhoneNumber(bool inJapaneseNumber)
		{
			if(inJapaneseNumber == true)
			{
				// Example: "+81312345678" becomes "0312345678". Numbers without that prefix, or
				// calls with false, return PhoneNumber unchanged.
				if(PhoneNumber.StartsWith("+81") == true) return("0" + PhoneNumber.Substring(3));
			}
			return (PhoneNumber);
		}

		/// <summary>
		/// 電話をかける時にユーザー側が電話を取るまで待つ時間(単位:秒)
		/// </summary>
		public int CallTimeoutSeconds { get; set; }

		/// <summary>
		/// 音声の生成のための情報
		/// </summary>
		public string PhoneIncidentID { get; set; }

		/// <summary>
		/// 高速アップロードの許可
		/// </summary>
		public bool AllowDTSUpload { get; set; }

		/// <summary>
		/// 高速ダウンロードの許可
		/// </summary>
		public bool AllowDTSDownload { get; set; }

		/// <summary>
		/// 2段階認証を使う
		/// </summary>
		/// <remarks>
		/// この値がtrueであっても、INIWebEnvironments.APPSTwoFactorAuthEnabledがfalseの場合2段階認証は適正に機能しない
		/// </remarks>
		public bool UseTwoFactorAuth { get; set; }

		/// <summary>
		/// 2段階認証の利用を強制する
		/// </summary>
		/// <remarks>
		/// この値がtrueの時に限りUseTwoFactorAuthの値はtrueである必要がある
		/// </remarks>
		public bool ForceTwoFactorAuth { get; set; }

		/// <summary>
		/// 2段階認証の秘密鍵
		/// </summary>
		public string TwoFactorAutnSecretKey { get; set; }

		/// <summary>
		/// 料金情報の閲覧許可
		/// </summary>
		public bool AllowViewBillingInfo { get; set; }

		#endregion

		#region Method
		/// <summary>
		/// 値をクリアする
		/// </summary>
		protected override void ClearValue()
		{
			// AllowAllApplicationOwner and ReceiveMailNotification default to true here;
			// CallTimeoutSeconds becomes 15 through ClearPhoneNumber.
			MailAddr = System.String.Empty;
			Password = System.String.Empty;
			UserName = System.String.Empty;
			LanguageType = LanguageTypeCode.jp;
			Remarks = System.String.Empty;
			m_AllowWebLogin = false;
			AllowAPI = false;
			AllowDTSUpload = false;
			AllowDTSDownload = false;
			ReceiveCenterNotification = false;
			AllowAllApplicationOwner = true;
			ClearLoginLockout();
			ReceiveMailNotification = true;
			UseTwoFactorAuth = false;
			ForceTwoFactorAuth = false;
			TwoFactorAutnSecretKey = System.String.Empty;
			AllowViewBillingInfo = false;
			ClearPhoneNumber();
		}

		/// <summary>
		/// 電話番号の情報をクリアする
		/// </summary>
		public void ClearPhoneNumber()
		{
			PhoneNumberStatus = PhoneNumberStatusCode.None;
			PhoneNumber = System.String.Empty;
			CallTimeoutSeconds = 15;
			PhoneIncidentID = System.String.Empty;
		}

		/// <summary>
		/// メンバー変数からInformation情報を設定する
		/// </summary>
		protected override void GetValue()
		{
			// Slot positions are the storage format, and SetValue reads by index. Slots 1, 5, 15
			// and 16 are written empty to keep the later positions fixed, so any new field must be
			// appended after slot 25.
			BSTRX bstrx = new BSTRX(26);
			bstrx[0] = MailAddr;
			bstrx[1] = System.String.Empty;
			bstrx[2] = UserName;
			bstrx[3] = ((int)LanguageType).ToString();
			bstrx[4] = Remarks;
			bstrx[5] = System.String.Empty;
			bstrx[6] = m_AllowWebLogin.ToString();
			bstrx[7] = AllowAPI.ToString();
			bstrx[8] = ReceiveCenterNotification.ToString();
			bstrx[9] = AllowAllApplicationOwner.ToString();
			bstrx[10] = LoginErrorCount.ToString();
			// The value is written with milliseconds and read back through new
			// UTCDateTime(bstrx[11]), so a lockout's timing survives a round trip.
			bstrx[11] = LoginErrorTime.SaveDateTimeWithMillisec;
			bstrx[12] = ReceiveMailNotification.ToString();
			bstrx[13] = ((int)PhoneNumberStatus).ToString();
			bstrx[14] = PhoneNumber;
			bstrx[15] = System.String.Empty;
			bstrx[16] = System.String.Empty;
			bstrx[17] = CallTimeoutSeconds.ToString();
			bstrx[18] = PhoneIncidentID;
			bstrx[19] = AllowDTSUpload.ToString();
			bstrx[20] = AllowDTSDownload.ToString();
			bstrx[21] = UseTwoFactorAuth.ToString();
			bstrx[22] = ForceTwoFactorAuth.ToString();
			bstrx[23] = TwoFactorAutnSecretKey;
			bstrx[24] = AllowViewBillingInfo.ToString();
			// The password goes only into slot 25, encoded with PasswordKey; slot 1 stays empty.
			bstrx[25] = new CryptoP2(PasswordKey).Encode(Password);
			Information = bstrx.Plain;
		}

		/// <summary>
		/// Information情報からメンバー変数を設定する
		/// </summary>
		protected override void SetValue()
		{
			// int.Parse and bool.Parse below throw on malformed slots, so a damaged Information
			// string fails the load rather than yielding defaults.
			BSTRX bstrx = new BSTRX(Information, BSTRX.StringStyle.Plain);
			// The address is lowercased on load, so its stored casing is not kept after a round
			// trip.
			MailAddr = bstrx[0].ToLower();
			UserName = bstrx[2];
			LanguageType = (LanguageTypeCode)(int.Parse(bstrx[3]));
			Remarks = bstrx[4];
			m_AllowWebLogin = bool.Parse(bstrx[6]);
			AllowAPI = bool.Parse(bstrx[7]);
			ReceiveCenterNotification = bool.Parse(bstrx[8]);
			// FullController, EnterpriseAdmin and Sales are forced to true and Controller to
			// false. Only other roles read slot 9, and they default to true if it is absent.
			if (UserRoleType == UserRoleTypeCode.FullController)
			{
				AllowAllApplicationOwner = true;
			}
			else if (UserRoleType == UserRoleTypeCode.EnterpriseAdmin)
			{
				AllowAllApplicationOwner = true;
			}
			else if (UserRoleType == UserRoleTypeCode.Sales)
			{
				AllowAllApplicationOwner = true;
			}
			else if (UserRoleType == UserRoleTypeCode.Controller)
			{
				AllowAllApplicationOwner = false;
			}
			else if(bstrx.Items.Length > 9)
			{
				AllowAllApplicationOwner = bool.Parse(bstrx[9]);
			}
			else
			{
				AllowAllApplicationOwner = true;
			}
			// Each optional group is read only when the string has enough items; older, shorter
			// strings get the defaults instead.
			if(bstrx.Items.Length > 10)
			{
				LoginErrorCount = int.Parse(bstrx[10]);
				LoginErrorTime = new UTCDateTime(bstrx[11]);
			}
			else
			{
				ClearLoginLockout();
			}
			if(bstrx.Items.Length > 12)
			{
				ReceiveMailNotification = bool.Parse(bstrx[12]);
			}
			else
			{
				ReceiveMailNotification = true;
			}
			// Reset first so any phone slots the string lacks keep None, empty, 15 and empty.
			// Example: a 14-item string sets status and number, but the timeout stays 15.
			ClearPhoneNumber();
			if(bstrx.Items.Length > 13)
			{
				PhoneNumberStatus = (PhoneNumberStatusCode)(int.Parse(bstrx[13]));
				PhoneNumber = bstrx[14];
			}
			if(bstrx.Items.Length > 17)
			{
				CallTimeoutSeconds = int.Parse(bstrx[17]);
			}
			if(bstrx.Items.Length > 18)
			{
				PhoneIncidentID = bstrx[18];
			}
			if(bstrx.Items.Length > 19)
			{
				AllowDTSUpload = bool.Parse(bstrx[19]);
				AllowDTSDownload = bool.Parse(bstrx[20]);
			}
			else
			{
				AllowDTSUpload = false;
				AllowDTSDownload = false;
			}
			// With the newer layout, Sales and EnterpriseAdmin always get billing access, and
			// other roles take slot 24. With the older layout, FullController, Controller, Sales
			// and EnterpriseAdmin get true, and any other role gets false.
			if(bstrx.Items.Length > 21)
			{
				UseTwoFactorAuth = bool.Parse(bstrx[21]);
				ForceTwoFactorAuth = bool.Parse(bstrx[22]);
				TwoFactorAutnSecretKey = bstrx[23];
				if(UserRoleType == UserRoleTypeCode.Sales)
				{
					AllowViewBillingInfo = true;
				}
				else if(UserRoleType == UserRoleTypeCode.EnterpriseAdmin)
				{
					AllowViewBillingInfo = true;
				}
				else 
				{
					AllowViewBillingInfo = bool.Parse(bstrx[24]);
				}
			}
			else
			{
				UseTwoFactorAuth = false;
				ForceTwoFactorAuth = false;
				TwoFactorAutnSecretKey = System.String.Empty;
				if(UserRoleType == UserRoleTypeCode.FullController)
				{
					AllowViewBillingInfo = true;
				}
				else if(UserRoleType == UserRoleTypeCode.Controller)
				{
					AllowViewBillingInfo = true;
				}
				else if(UserRoleType == UserRoleTypeCode.Sales)
				{
					AllowViewBillingInfo = true;
				}
				else if(UserRoleType == UserRoleTypeCode.EnterpriseAdmin)
				{
					AllowViewBillingInfo = true;
				}
				else 
				{
					AllowViewBillingInfo = false;
				}
			}
			// Strings without slot 25 hold the password in slot 1 as stored. Because GetValue
			// always writes 26 items, the next save moves that value into encoded slot 25.
			if(bstrx.Items.Length > 25)
			{
				Password = new CryptoP2(PasswordKey).Decode(bstrx[25]);
			}
			else
			{
				Password = bstrx[1];
			}
		}

		/// <summary>
		/// 条件でユーザー情報を取得する
		/// </summary>
		/// <param name="inSelect">where clauseなどを含むSQL文</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <returns>TBLUser objects</returns>
		public static TBLUser[] GetTBLUsers(string inSelect, DBConnectionBase inConnection)
		{
			// The caller's SQL runs as given, and Creator turns each row into a TBLUser.
			return(doGetTBLUsers(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator)));
		}

		/// <summary>
		/// 条件でユーザー情報を取得する
		/// </summary>
		/// <param name="inSelect">where clauseなどを含むSQL文</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <param name="inCommandTimeout">コマンドタイムアウトするまで待機する時間(単位:秒)</param>
		/// <returns>TBLUser objects</returns>
		public static TBLUser[] GetTBLUsers(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return(doGetTBLUsers(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator, inCommandTimeout)));
		}

		/// <summary>
		/// 主キーを使用して、ユーザー情報を取得する
		/// </summary>
		/// <param name="inPrimaryKey">primary key (型が異なる場合は文字列形式で与えること; パースエラーが発生する場合がある)</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <returns>TBLUser object</returns>
		public static TBLUser GetTBLUser(string inPrimaryKey, DBConnectionBase inConnection)
		{
			// The key is passed through SetDBString before formatting. doGetTBLUser returns null
			// unless exactly one row comes back.
			return(doGetTBLUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "U20T", "U20000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator)));
		}

		/// <summary>
		/// 主キーを使用して、ユーザー情報を取得する
		/// </summary>
		/// <param name="inPrimaryKey">primary key (型が異なる場合は文字列形式で与えること; パースエラーが発生する場合がある)</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <param name="inCommandTimeout">コマンドタイムアウトするまで待機する時間(単位:秒)</param>
		/// <returns>TBLUser object</returns>
		public static TBLUser GetTBLUser(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return(doGetTBLUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "U20T", "U20000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout)));
		}

		/// <summary>
		/// 主キーを使用してユーザ情報を行ロックして取得する
		/// </summary>
		/// <param name="inPrimaryKey">primary key (型が異なる場合は文字列形式で与えること; パースエラーが発生する場合がある)</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <returns>TBLUser object</returns>
		public static TBLUser GetTBLUserWithLock(string inPrimaryKey, DBConnectionBase inConnection)
		{
			// A row lock needs an open transaction, so without one this throws DBUserException
			// before any query runs.
			if( !inConnection.InTransaction )
			{
				throw new DBUserException("Transaction Error");
			}

			return(doGetTBLUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "U20T", "U20000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator)));
		}

		/// <summary>
		/// 主キーを使用してユーザ情報を行ロックして取得する
		/// </summary>
		/// <param name="inPrimaryKey">primary key (型が異なる場合は文字列形式で与えること; パースエラーが発生する場合がある)</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <param name="inCommandTimeout">コマンドタイムアウトするまで待機する時間(単位:秒)</param>
		/// <returns>TBLUser object</returns>
		public static TBLUser GetTBLUserWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			if( !inConnection.InTransaction )
			{
				throw new DBUserException("Transaction Error");
			}

			return(doGetTBLUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "U20T", "U20000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout)));
		}

		/// <summary>
		/// ユーザー情報を取得する
		/// </summary>
		/// <param name="inSelect">where clauseなどを含むSQL文</param>
		/// <param name="inRowNumber">取得するレコード数</param>
		/// <param name="inOffset">取得オフセット</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <returns>TBLUser objects</returns>
		public static TBLUser[] GetTBLUsersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
		{
			// inRowNumber and inOffset go to GetTBL to limit and skip rows for paging.
			return(doGetTBLUsers(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator)));
		}

		/// <summary>
		/// ユーザー情報を取得する
		/// </summary>
		/// <param name="inSelect">where clauseなどを含むSQL文</param>
		/// <param name="inRowNumber">取得するレコード数</param>
		/// <param name="inOffset">取得オフセット</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <param name="inCommandTimeout">コマンドタイムアウトするまで待機する時間(単位:秒)</param>
		/// <returns>TBLUser objects</returns>
		public static TBLUser[] GetTBLUsersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return(doGetTBLUsers(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout)));
		}

		private static TBLUser[] doGetTBLUsers(DBTableBase[] inTableBases)
		{
			List<TBLUser> usrs = new List<TBLUser>();
			// Each element is cast to TBLUser by the foreach, so an element of another type throws
			// InvalidCastException; an empty input gives an empty array.
			foreach(TBLUser usr in inTableBases)
			{
				usrs.Add(usr);
			}
			return(usrs.ToArray());
		}

		private static TBLUser doGetTBLUser(DBTableBase[] inTableBases)
		{
			// Zero rows or more than one both give null, so callers must check for null.
			if(inTableBases.Length == 1)
			{
				return((TBLUser)inTableBases[0]);
			}
			return(null);
		}

		/// <summary>
		/// Passed as the row factory to every GetTBL call, so each row is built through the reader
		/// constructor.
		/// </summary>
		private static TBLUser Creator(DBReaderBase inReader)
		{
			return(new TBLUser(inReader));
		}
		#endregion
	}
} 
