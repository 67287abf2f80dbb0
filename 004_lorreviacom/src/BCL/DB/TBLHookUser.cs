/*
 * Extends the hook-user table record with seven settings, which are packed into the single
 * Information string as a Base64Extension BSTRX and unpacked again. GetValue packs the properties,
 * SetValue unpacks them, and ClearValue resets them, overriding the hooks of the base record. The
 * static finders query table U22T by column U22000 through DBTableSQLBase.GetTBL, with Creator
 * turning each row into a TBLHookUser, and then cast the results. The new modifier hides the base
 * class finders of the same names, so callers through this class get TBLHookUser types.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.BCL.DB
{
	public class TBLHookUser : TBLHookUser_Base
	{
		// 通知コード[Table固有属性] :変数 
		public string		 NotificationCD {get; set; }
		public NotificationTypeCode		 NotificationType { get; set; }
		public string		 HookName { get; set; }
		public bool		 UseAnalyze_CloudWatchAlarmName { get; set; }
		public bool		 UseAnalyze_CloudWatchStateChange { get; set; }
		public bool		 UseAnalyze_MailSubject { get; set; }
		public bool		 UseAnalyze_MailBody { get; set; }

		// 通知コード種別
		public enum NotificationTypeCode : int
		{
			Information			= 100,		// 情報
			Warning				= 200,		// 警告
			Error				= 300,		// エラー
		}
		public TBLHookUser() : base()
		{
		}
		// リーダによる初期設定
		public TBLHookUser(DBReaderBase inReader) : base(inReader)
		{
		}

		// [Table固有属性] : クリア
		protected override void ClearValue()
		{
			NotificationCD = string.Empty;
			// Error is the default type for a cleared record, and SetValue falls back to it
			// whenever Information is empty or too short.
			NotificationType = NotificationTypeCode.Error;
			HookName = string.Empty;
			UseAnalyze_CloudWatchAlarmName = false;
			UseAnalyze_CloudWatchStateChange = false;
			UseAnalyze_MailSubject = false;
			UseAnalyze_MailBody = false;
		}
		// [Table固有属性] 情報セット
		protected override void SetValue()
		{
			if (string.IsNullOrEmpty(Information)) {
				NotificationCD = string.Empty;
				NotificationType = NotificationTypeCode.Error;
				HookName = string.Empty;
				UseAnalyze_CloudWatchAlarmName = false;
				UseAnalyze_CloudWatchStateChange = false;
				UseAnalyze_MailSubject = false;
				UseAnalyze_MailBody = false;
				return;
			}
			var aBSTRX = new BSTRX(Information, BSTRX.StringStyle.Base64Extension);
			NotificationCD = aBSTRX[0];
			// A record with fewer than three items keeps only NotificationCD; every other property
			// falls back to the cleared defaults.
			if (aBSTRX.Items.Length < 3) {
				NotificationType = NotificationTypeCode.Error;
				HookName = string.Empty;
				UseAnalyze_CloudWatchAlarmName = false;
				UseAnalyze_CloudWatchStateChange = false;
				UseAnalyze_MailSubject = false;
				UseAnalyze_MailBody = false;
				return;
			}
			// Positions 3 to 6 take their default of false when a shorter record lacks them.
			NotificationType = (NotificationTypeCode)int.Parse(aBSTRX[1]);
			HookName = aBSTRX[2];
			UseAnalyze_CloudWatchAlarmName = aBSTRX.Items.Length > 3 && bool.Parse(aBSTRX[3]);
			UseAnalyze_CloudWatchStateChange = aBSTRX.Items.Length > 4 && bool.Parse(aBSTRX[4]);
			UseAnalyze_MailSubject = aBSTRX.Items.Length > 5 && bool.Parse(aBSTRX[5]);
			UseAnalyze_MailBody = aBSTRX.Items.Length > 6 && bool.Parse(aBSTRX[6]);
		}
		// [Table固有属性] 情報取得
		protected override void GetValue()
		{
			// Always writes all seven items, so a record written here passes every length check in
			// SetValue. Booleans are written as True or False, which bool.Parse reads back.
			var aBSTRX = new BSTRX(7);
			aBSTRX[0] = NotificationCD;
			aBSTRX[1] = ((int)NotificationType).ToString();
			aBSTRX[2] = HookName;
			aBSTRX[3] = UseAnalyze_CloudWatchAlarmName.ToString();
			aBSTRX[4] = UseAnalyze_CloudWatchStateChange.ToString();
			aBSTRX[5] = UseAnalyze_MailSubject.ToString();
			aBSTRX[6] = UseAnalyze_MailBody.ToString();
			Information = aBSTRX.Base64Extension;
		}

		// 上書きしない ストアードレコードを返す
		public static new TBLHookUser[]		GetTBLHookUsers(string inSelect, DBConnectionBase inConnection)
		{
			return(doGetTBLHookUsers(DBTableSQLBase.GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator))));
		}
		// 上書きしない ストアードレコードを返す
		public static new TBLHookUser[]		GetTBLHookUsers(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return(doGetTBLHookUsers(DBTableSQLBase.GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator), inCommandTimeout)));
		}
		// 上書きしない ストアードレコードを返す
		public static new TBLHookUser		GetTBLHookUser(string inPrimaryKey, DBConnectionBase inConnection)
		{
			return(doGetTBLHookUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "U22T", "U22000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator))));
		}
		// 上書きしない ストアードレコードを返す
		public static new TBLHookUser		GetTBLHookUser(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return(doGetTBLHookUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "U22T", "U22000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator), inCommandTimeout)));
		}
		// ロック後のストアードレコードを返す
		public static new TBLHookUser		GetTBLHookUserWithLock(string inPrimaryKey, DBConnectionBase inConnection)
		{
			// Locking reads refuse to run outside a transaction and throw DBUserException before
			// any query is sent.
			if (!inConnection.InTransaction) {
				throw new DBUserException("Transaction Error");
			}
			return(doGetTBLHookUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "U22T", "U22000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator))));
		}
		// ロック後のストアードレコードを返す
		public static new TBLHookUser		GetTBLHookUserWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			if (!inConnection.InTransaction) {
				throw new DBUserException("Transaction Error");
			}
			return (doGetTBLHookUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "U22T", "U22000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator), inCommandTimeout)));
		}

		// 上書きしない ストアードレコードを返す
		public static new TBLHookUser[]	GetTBLHookUsersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
		{
			// The paged variants forward the row number and offset to GetTBL along with the same
			// Creator.
			return(doGetTBLHookUsers(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator))));
		}
		// 上書きしない ストアードレコードを返す
		public static new TBLHookUser[]	GetTBLHookUsersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return(doGetTBLHookUsers(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator), inCommandTimeout)));
		}
		private static TBLHookUser[] doGetTBLHookUsers(DBTableBase[]	inTableBases)
		{
			System.Collections.Generic.List<TBLHookUser>	aArr = new System.Collections.Generic.List<TBLHookUser>();

			foreach (DBTableBase aTableBase in inTableBases) {
				// Each element is cast with an explicit cast, which throws InvalidCastException
				// for any object that is not a TBLHookUser.
				aArr.Add((TBLHookUser)aTableBase);
			}
			return (aArr.ToArray());
		}
		private static TBLHookUser doGetTBLHookUser(DBTableBase[]	inTableBases)
		{
			// Returns null when nothing matches and also when more than one row comes back, so a
			// duplicate key looks the same as a missing one.
			if (inTableBases.Length == 1)
				return((TBLHookUser)inTableBases[0]);
			else
				return(null);
		}
		// リーダによって、エンティティをかえす。
		private static TBLHookUser Creator(DBReaderBase inReader)
		{
			// Passed to GetTBL as the NewObjectDelegate, so each row read becomes a TBLHookUser
			// through the reader constructor.
			return(new TBLHookUser(inReader));
		}
	}
}
