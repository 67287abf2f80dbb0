/*
 * Maps one row of table E02T, keyed by column E02000, onto a TBLDTSUpload object that describes a
 * single file upload: its progress, download permissions and data-removal schedule. Static getters
 * turn the reader's rows into instances through SetRecord. Insert, Update and Delete build SQL
 * text from the current property values and run it in the caller's transaction. Update and Delete
 * match on the stored update counter E02903, so a row that another writer has already changed
 * affects zero rows and raises SQLNonQueryException. EncodeString and the Restore methods carry
 * all 33 fields through one encoded string for backup and restore. Several extra fields are packed
 * into the single Information column, E02900.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
	// TBLDTSUpload
	public class TBLDTSUpload:TBLBaseOwner
	{
		/// <summary>
		/// The {0} placeholder receives the output of DBTableSQLBase.SetDBString(key), not the raw
		/// key.
		/// </summary>
		private const string c_UniqueSelect="Select * From E02T Where E02000 = {0}";
		/// <summary>
		/// UPDLOCK keeps an update lock on the row until the surrounding transaction ends, so two
		/// callers cannot both read the row and then update it. That is why only the
		/// transaction-owner overloads use this text.
		/// </summary>
		private const string c_UniqueSelectLock="Select * From E02T with (UPDLOCK) Where E02000 = {0}";

		// カラム
		// アップロードID
		public string UploadID{get;private set;}
		// データセットID
		public string DatasetID{get;set;}
		// アップロードエージェント種別
		public DTSUploadAgentTypeCode DTSUploadAgentType{get;set;}
		// データセット種別
		public DTSDatasetTypeCode DTSDatasetType{get;set;}
		// ユーザー対応子 
		public string UserID{get;set;}
		// 端末対応子 
		public string HostID{get;set;}
		// ファイルサイズ
		public long FileLength{get;set;}
		// ファイル対応子
		public string FileID{get;set;}
		// ファイル名HEX文字列
		public string FileName_HEX
		{
			// The value is computed lazily from FileName and then cached. A FileName change made
			// after the first read is not reflected until m_FileName_HEX is reset to null, which
			// ClearRecord does.
			get
			{
				if(m_FileName_HEX == null)
				{
					m_FileName_HEX = GetFileName_HEX(FileName);
				}
				return m_FileName_HEX;
			}
		}
		/// <summary>
		/// Loaded directly from column E02112 by SetRecord and from the backup string by
		/// doSetEncodeString. Loaded rows therefore keep their stored hex form rather than
		/// recomputing it from FileName.
		/// </summary>
		public string m_FileName_HEX;
		public static string GetFileName_HEX(string inFileName)
		{
			// The name is lower-cased before it is UTF-8 encoded. Names that differ only in letter
			// case therefore give the same hex string.
			string s=ConvertMethod.Byte2HexString(ConvertMethod.String2UTF8Byte(inFileName.ToLower()));
			// The limit is on the hex string's character count, not on the original name's length.
			if(s.Length > 4096) s=s.Substring(0,4096);		// sql server 2005制限
			return s;
		}
		// ファイル作成日時
		public UTCDateTime FileCreateTime{get;set;}
		// ファイル更新日時
		public UTCDateTime FileUpdateTime{get;set;}
		// アップロード位置
		public long UploadPosition{get;set;}
		// アップロード長
		public long UploadLength{get;set;}
		// アップロード状況
		public DTSUploadStatusCode DTSUploadStatus{get;set;}
		// アップロード開始日時
		public UTCDateTime UploadStartTime{get;set;}
		// アップロード開始日付(YYYYMM)
		private string UploadStartYYYYMM
		{get{	return(UploadStartTime.SaveLocalDate.Substring(0,6));}}
		// 先行データ送信許可
		public bool AllowPipelineDownload{get;set;}
		// アップロードビート日時
		public UTCDateTime UploadBeatTime{get;set;}
		// アップロードタイムアウト発生日時
		public UTCDateTime UploadTimeoutOccurredTime{get;set;}
		// アップロードタイムアウト次回日時
		public UTCDateTime UploadTimeoutNextTime{get;set;}
		// アップロード進捗
		public int UploadProgress{get;set;}
		// アップロード終了日時
		public UTCDateTime UploadEndTime{get;set;}
		// アップロード終了日付(YYYYMM)
		private string UploadEndYYYYMM
		{get{	if(UploadEndTime.DateTime == UTCDateTime.InitialDateTime.DateTime)return(null);
				// Returns null while UploadEndTime still holds the initial value. The insert and
				// update SQL pass this value through SetDBString_Null.
				return(UploadEndTime.SaveLocalDate.Substring(0,6));}}
		// ダウンロード許可
		private bool m_AllowDownload;
		/// <summary>
		/// Turning download off also wipes the anonymous-download times and password. SetRecord and
		/// doSetEncodeString set AllowDownload before those fields and before Information, so
		/// stored values are re-applied after the wipe.
		/// </summary>
		public bool AllowDownload
		{
			get{return(m_AllowDownload);}
			set{	m_AllowDownload=value;
					if(!m_AllowDownload)
					{
						// Resetting to InitialDateTime makes the expiry test in
						// CheckInAnonymousDownload reject any later instant.
						AnonymousDownloadAuthorizationTime=UTCDateTime.InitialDateTime;
						AnonymousDownloadExpireTime=UTCDateTime.InitialDateTime;
						AnonymousDownloadPassword=string.Empty;
					}}
		}
		// 匿名ダウンロード認可日時
		public UTCDateTime AnonymousDownloadAuthorizationTime{get;set;}
		// 匿名ダウンロード期限切れ日時
		public UTCDateTime AnonymousDownloadExpireTime{get;set;}
		// データ削除要求
		public DTSRemoveRequestCode DTSRemoveRequest{get;set;}
		// データ期限切れ日時
		public UTCDateTime DataExpireTime{get;set;}
		// データ削除指示日時
		public UTCDateTime DataRemoveOrderTime{get;set;}
		// データ削除完了日時
		public UTCDateTime DataRemoveEndTime{get;set;}
		// 無削除
		public bool NoRemove{get;set;}
		// 登録日時
		public UTCDateTime CreateTime{get;private set;}
		// 更新日時
		public UTCDateTime UpdateTime{get;private set;}
		// 更新作業回数
		public int UpdateCount{get;private set;}

		// 付加情報
		private string Information
		{
			get
			{
				// The 14 slots are all saved in the single column E02900. Slot order here must
				// match the indexes read back in the setter.
				BSTRX x=new BSTRX(14);
				x[0]=KeyFileString;
				x[1]=HostName;
				x[2]=FileName;
				x[3]=FolderPath;
				x[4]=PieceLength.ToString();
				x[5]=AgentComments;
				x[6]=UserCD;
				x[7]=UserName;
				x[8]=AnonymousDownloadPassword;
				// The enum is stored as its integer value, and the bool and the time as text. The
				// setter parses them back with int.Parse, bool.Parse and the UTCDateTime
				// constructor.
				x[9]=((int)DTSStorageAccessType).ToString();
				x[10]=S3ServerSideEncoding.ToString();
				x[11]=S3RegionSystemName;
				x[12]=S3BucketName;
				x[13]=NextDataRemoveTime.SaveDateTimeWithMillisec;
				return(x.Base64Extension);
			}
			set
			{
				// Decoding overwrites every extension field. Parsing slots 4, 9 or 10 throws if
				// the text is not a valid number or bool.
				BSTRX x=new BSTRX(value,BSTRX.StringStyle.Base64Extension);
				KeyFileString=x[0];
				HostName=x[1];
				FileName=x[2];
				FolderPath=x[3];
				PieceLength=int.Parse(x[4]);
				AgentComments=x[5];
				UserCD=x[6];
				UserName=x[7];
				AnonymousDownloadPassword=x[8];
				DTSStorageAccessType=(DTSStorageAccessTypeCode)int.Parse(x[9]);
				S3ServerSideEncoding=bool.Parse(x[10]);
				S3RegionSystemName=x[11];
				S3BucketName=x[12];
				// A string with only 13 items is still accepted, and NextDataRemoveTime then takes
				// MinDateTime.
				if(x.Items.Length < 14)
					NextDataRemoveTime=UTCDateTime.MinDateTime;
				else
					NextDataRemoveTime=new UTCDateTime(x[13]);
			}
		}
		// キーファイル文字列
		public string KeyFileString{get;set;}
		// 端末名称
		public string HostName{get;set;}
		// ファイル名
		public string FileName{get;set;}
		// フォルダパス
		public string FolderPath{get;set;}
		// 断片長
		public int PieceLength{get;set;}
		// エージェント用コメント
		public string AgentComments{get;set;}
		// ユーザーコード
		public string UserCD{get;set;}
		// ユーザー表示名称
		public string UserName{get;set;}
		// 匿名ダウンロード パスワード
		public string AnonymousDownloadPassword{get;set;}
		// ストレージアクセス方法
		public DTSStorageAccessTypeCode DTSStorageAccessType{get;set;}
		// S3サーバーサイド暗号化
		public bool S3ServerSideEncoding{get;set;}
		// S3 リージョンシステム名称
		public string S3RegionSystemName{get;set;}
		// S3 バケット名
		public string S3BucketName{get;set;}
		// 次回データ削除日時
		public UTCDateTime NextDataRemoveTime{get;set;}
		// ブラウザからのダウンロード可能確認
		public bool AllowBrowserDownload
		{
			// All five checks must pass, in this order. For example, a Complete standard upload
			// with AllowDownload set but NoRemove false still returns false.
			get
			{
				if(DTSDatasetType != DTSDatasetTypeCode.Standard) return(false);			// 標準データセット以外の場合はダウンロード不可能
				if(DTSUploadStatus != DTSUploadStatusCode.Complete) return(false);			// 正常にアップロード完了していない場合はダウンロード不可能
				INICentralValues x=INICentralValues.GetInstance();
				// The size compared is UploadLength, the count of bytes uploaded, not FileLength.
				// The limit comes from the INICentralValues singleton.
				if(UploadLength > x.DTS_MaximumBrowserDownloadSize) return(false);			// 最大ブラウザダウンロードサイズを超えている場合はダウンロード不可能
				if(!AllowDownload) return(false);											// ダウンロードが許可されていない場合はダウンロード不可能
				if(!NoRemove) return(false);												// 無削除指定ファイルでない場合はダウンロード不可能
				return(true);
			}
		}

		// 匿名ダウンロードでの有効確認
		public bool	CheckInAnonymousDownload(UTCDateTime inNow)
		{
			// An expiry exactly equal to inNow still passes, because the test is a strict
			// less-than.
			if(!AllowBrowserDownload) return(false);										// ブラウザからのダウンロードができない場合はダウンロード不可能
			if(AnonymousDownloadExpireTime.DateTime < inNow.DateTime) return(false);		// 匿名ダウンロード有効期間外の場合はダウンロード不可能
			return(true);
		}
		#region SQL

		#region 単純レコード取得 :s_date
		// 単純レコード取得
		public static TBLDTSUpload[] GetTBLDTSUploads(string	inSelect,
														UCSDBConnectOwner	inUCSDBConnectOwner)
		{
			// The caller supplies the whole SELECT. It must return every E02T column that
			// SetRecord reads by name, or the reader's indexer throws.
			return(doGetTBLDTSUploads(GetSQLCommand(inSelect,inUCSDBConnectOwner)));
		}
		public static TBLDTSUpload[] GetTBLDTSUploads(	string				inSelect,
														UCSDBConnectOwner	inUCSDBConnectOwner,
														int					inCommandTimeout)
		{
			return(doGetTBLDTSUploads(GetSQLCommand(inSelect,inUCSDBConnectOwner,inCommandTimeout)));
		}
		public static TBLDTSUpload[] GetTBLDTSUploads(	string					inSelect,
														UCSDBTransactionOwner	inUCSDBTransactionOwner)
		{
			return(doGetTBLDTSUploads(GetSQLCommand(inSelect,inUCSDBTransactionOwner)));
		}
		public static TBLDTSUpload[] GetTBLDTSUploads(	string					inSelect,
														UCSDBTransactionOwner	inUCSDBTransactionOwner,
														int						inCommandTimeout)
		{
			return(doGetTBLDTSUploads(GetSQLCommand(inSelect,inUCSDBTransactionOwner,inCommandTimeout)));
		}
		/// <summary>
		/// Builds one instance per row through the SqlDataReader constructor. An empty result gives
		/// an empty array, not null.
		/// </summary>
		private static TBLDTSUpload[] doGetTBLDTSUploads(SqlCommand incmd)
		{
			List<TBLDTSUpload> l=new List<TBLDTSUpload>();
			using(SqlDataReader r=incmd.ExecuteReader())
			{
				while(r.Read())
				{
					TBLDTSUpload n=new TBLDTSUpload(r);
					l.Add(n);
				}
			}
			return(l.ToArray());
		}
		#endregion
		#region ユニークキー取得 :s_date
		// ユニークキー取得(通常)
		public static TBLDTSUpload GetTBLDTSUpload(	UCSDBConnectOwner		inUCSDBConnectOwner,
													string					inPrimaryKey)
		{
			return(doGetTBLDTSUpload(GetSQLCommand(	string.Format(c_UniqueSelect,DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBConnectOwner)));
		}
		public static TBLDTSUpload GetTBLDTSUpload(	UCSDBConnectOwner		inUCSDBConnectOwner,
													string					inPrimaryKey,
													int						inCommandTimeout)
		{
			return(doGetTBLDTSUpload(GetSQLCommand(	string.Format(c_UniqueSelect,DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBConnectOwner,inCommandTimeout)));
		}
		public static TBLDTSUpload GetTBLDTSUpload(	UCSDBTransactionOwner	inUCSDBTransactionOwner,
													string					inPrimaryKey)
		{
			return(doGetTBLDTSUpload(GetSQLCommand(	string.Format(c_UniqueSelect,DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBTransactionOwner)));
		}
		public static TBLDTSUpload GetTBLDTSUpload(	UCSDBTransactionOwner	inUCSDBTransactionOwner,
													string					inPrimaryKey,
													int						inCommandTimeout)
		{
			return(doGetTBLDTSUpload(GetSQLCommand(	string.Format(c_UniqueSelect,DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBTransactionOwner,inCommandTimeout)));
		}
		// レコードロックしてユニークキー取得
		public static TBLDTSUpload GetTBLDTSUploadWithLock(	UCSDBTransactionOwner		inUCSDBTransactionOwner,
																string					inPrimaryKey)
		{
			return(doGetTBLDTSUpload(GetSQLCommand(	string.Format(c_UniqueSelectLock,DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBTransactionOwner)));
		}
		public static TBLDTSUpload GetTBLDTSUploadWithLock(	UCSDBTransactionOwner		inUCSDBTransactionOwner,
																string					inPrimaryKey,
																int						inCommandTimeout)
		{
			return(doGetTBLDTSUpload(GetSQLCommand(	string.Format(c_UniqueSelectLock,DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBTransactionOwner,inCommandTimeout)));
		}
		// ユニークキー取得
		private static TBLDTSUpload doGetTBLDTSUpload(	SqlCommand incmd)
		{
			// Only the first row is used. The query filters on E02000, so at most one row is
			// expected. No row gives null.
			using(SqlDataReader r=incmd.ExecuteReader())
			{
				if(!r.HasRows) return(null);
				if(!r.Read()) return(null);
				return(new TBLDTSUpload(r));
			}
		}
		#endregion
		#region insert
		// 挿入
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Runs with the base class CommandTimeout.
			Insert(inUCSDBTransactionOwner,CommandTimeout);
		}
		public void Insert(	UCSDBTransactionOwner	inUCSDBTransactionOwner,
							int						inCommandTimeout)
		{
			using(SqlCommand c=GetSQLCommand(InsertSQL(),inUCSDBTransactionOwner,inCommandTimeout))
			{
				// Exactly one inserted row is treated as success. Any other count throws with that
				// count in the message.
				int i=c.ExecuteNonQuery();
				if(i == 1) return;
				throw(new SQLNonQueryException("Insert Error : UpCount="+i.ToString()));
			}
		}
		// SQL文作成(更新前作業)
		private string InsertSQL()
		{
			// Stamps CreateTime and makes UpdateTime the same instant on every insert.
			// Restore_Insert skips this step so that it keeps the stamps it decoded.
			CreateTime=UTCDateTime.NowDateTime;
			UpdateTime.DateTime=CreateTime.DateTime;
			return(doGetInsertSQL());
		}
		// SQL文作成
		private string doGetInsertSQL()
		{
			// The column list and the value list must stay in the same order. UploadStartYYYYMM
			// and UploadEndYYYYMM are derived values written to E02202 and E02222, and SetRecord
			// never reads them back.
			return("insert into E02T"
					+" ("
					+"E02000"
					+",E02001"
					+",E02002"
					+",E02003"
					+",E02004"
					+",E02100"
					+",E02110"
					+",E02111"
					+",E02112"
					+",E02113"
					+",E02114"
					+",E02115"
					+",E02116"
					+",E02200"
					+",E02201"
					+",E02202"
					+",E02203"
					+",E02210"
					+",E02211"
					+",E02212"
					+",E02220"
					+",E02221"
					+",E02222"
					+",E02300"
					+",E02310"
					+",E02311"
					+",E02400"
					+",E02410"
					+",E02420"
					+",E02421"
					+",E02430"
					+",E02900"
					+",E02901"
					+",E02902"
					+",E02903"
					+") values ("
					+DBTableSQLBase.SetDBString(UploadID)
					+","+DBTableSQLBase.SetDBString(DatasetID)
					+","+DBTableSQLBase.SetDBInt((int)DTSUploadAgentType)
					+","+DBTableSQLBase.SetDBInt((int)DTSDatasetType)
					+","+DBTableSQLBase.SetDBString(UserID)
					+","+DBTableSQLBase.SetDBString(HostID)
					+","+DBTableSQLBase.SetDBLong(FileLength)
					+","+DBTableSQLBase.SetDBString(FileID)
					+","+DBTableSQLBase.SetDBString(FileName_HEX)
					+","+DBTableSQLBase.SetDBUTCDateTime(FileCreateTime)
					+","+DBTableSQLBase.SetDBUTCDateTime(FileUpdateTime)
					+","+DBTableSQLBase.SetDBLong(UploadPosition)
					+","+DBTableSQLBase.SetDBLong(UploadLength)
					+","+DBTableSQLBase.SetDBInt((int)DTSUploadStatus)
					+","+DBTableSQLBase.SetDBUTCDateTime(UploadStartTime)
					+","+DBTableSQLBase.SetDBString(UploadStartYYYYMM)
					+","+DBTableSQLBase.SetDBBoolString(AllowPipelineDownload)
					+","+DBTableSQLBase.SetDBUTCDateTime(UploadBeatTime)
					+","+DBTableSQLBase.SetDBUTCDateTime(UploadTimeoutOccurredTime)
					+","+DBTableSQLBase.SetDBUTCDateTime(UploadTimeoutNextTime)
					+","+DBTableSQLBase.SetDBInt(UploadProgress)
					+","+DBTableSQLBase.SetDBUTCDateTime(UploadEndTime)
					+","+DBTableSQLBase.SetDBString_Null(UploadEndYYYYMM)
					+","+DBTableSQLBase.SetDBBoolString(AllowDownload)
					+","+DBTableSQLBase.SetDBUTCDateTime(AnonymousDownloadAuthorizationTime)
					+","+DBTableSQLBase.SetDBUTCDateTime(AnonymousDownloadExpireTime)
					+","+DBTableSQLBase.SetDBInt((int)DTSRemoveRequest)
					+","+DBTableSQLBase.SetDBUTCDateTime(DataExpireTime)
					+","+DBTableSQLBase.SetDBUTCDateTime(DataRemoveOrderTime)
					+","+DBTableSQLBase.SetDBUTCDateTime(DataRemoveEndTime)
					+","+DBTableSQLBase.SetDBBoolString_Null(NoRemove)
					+","+DBTableSQLBase.SetDBString(Information)
					+","+DBTableSQLBase.SetDBUTCDateTime(CreateTime)
					+","+DBTableSQLBase.SetDBUTCDateTime(UpdateTime)
					+","+DBTableSQLBase.SetDBInt(UpdateCount)
					+")");
		}
		#endregion
		#region update

		// 更新
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Uses the in-memory UpdateCount as the expected stored counter. This works only if
			// the object reflects the row as last read or written.
			Update(inUCSDBTransactionOwner,UpdateCount,CommandTimeout);
		}
		public void Update(	UCSDBTransactionOwner inUCSDBTransactionOwner,
							int inUpCount)
		{
			Update(inUCSDBTransactionOwner,inUpCount,CommandTimeout);
		}
		public void Update(	UCSDBTransactionOwner 	inUCSDBTransactionOwner,
							int						inUpCount,
							int						inCommandTimeout)
		{
			// カラム情報保存(失敗時復帰用)
			int z=UpdateCount;
			// A copy is taken because UpdateSQL replaces UpdateTime. It is used to put the old
			// value back if the statement fails.
			UTCDateTime v=new UTCDateTime(UpdateTime.DateTime);
			try
			{
				// UpdateSQL runs while this statement is being built, so the counter and the time
				// are already changed before the SQL executes.
				using(SqlCommand c=GetSQLCommand(UpdateSQL(inUpCount),inUCSDBTransactionOwner,inCommandTimeout))
				{
					int i=c.ExecuteNonQuery();
					if(i == 1) return;
					// Zero rows means the stored counter no longer equals inUpCount, or the row is
					// gone. The in-memory values are rolled back so the caller can reload and
					// retry.
					UpdateCount=z;
					UpdateTime=v;		// UpdateSQL内で変更しているのでもとに戻しておく
					throw(new SQLNonQueryException("Update Error : UpCount="+i.ToString()));
				}
			}
			catch
			{
				// Also covers exceptions thrown by ExecuteNonQuery itself. The count-mismatch path
				// reaches this point too, and restoring the same values twice is harmless.
				UpdateCount=z;
				UpdateTime=v;		// UpdateSQL内で変更しているのでもとに戻しておく
				throw;
			}
		}
		// SQL文作成(更新前作業)
		private string UpdateSQL(	int inUpCount)
		{
			// For example, with a counter of 3: the SET writes E02903=4 while the WHERE still
			// requires 3. A second writer that already moved the row to 4 makes this update touch
			// zero rows.
			UpdateCount++;
			UpdateTime=UTCDateTime.NowDateTime;
			return(doGetUpdateSQL(inUpCount));
		}
		// SQL文作成
		private string doGetUpdateSQL(	int inUpCount)
		{
			// UploadID is used only in the WHERE clause, so the key is never changed by an update.
			return("UPDATE E02T"
					+" SET "
					+"E02001="+DBTableSQLBase.SetDBString(DatasetID)
					+",E02002="+DBTableSQLBase.SetDBInt((int)DTSUploadAgentType)
					+",E02003="+DBTableSQLBase.SetDBInt((int)DTSDatasetType)
					+",E02004="+DBTableSQLBase.SetDBString(UserID)
					+",E02100="+DBTableSQLBase.SetDBString(HostID)
					+",E02110="+DBTableSQLBase.SetDBLong(FileLength)
					+",E02111="+DBTableSQLBase.SetDBString(FileID)
					+",E02112="+DBTableSQLBase.SetDBString(FileName_HEX)
					+",E02113="+DBTableSQLBase.SetDBUTCDateTime(FileCreateTime)
					+",E02114="+DBTableSQLBase.SetDBUTCDateTime(FileUpdateTime)
					+",E02115="+DBTableSQLBase.SetDBLong(UploadPosition)
					+",E02116="+DBTableSQLBase.SetDBLong(UploadLength)
					+",E02200="+DBTableSQLBase.SetDBInt((int)DTSUploadStatus)
					+",E02201="+DBTableSQLBase.SetDBUTCDateTime(UploadStartTime)
					+",E02202="+DBTableSQLBase.SetDBString(UploadStartYYYYMM)
					+",E02203="+DBTableSQLBase.SetDBBoolString(AllowPipelineDownload)
					+",E02210="+DBTableSQLBase.SetDBUTCDateTime(UploadBeatTime)
					+",E02211="+DBTableSQLBase.SetDBUTCDateTime(UploadTimeoutOccurredTime)
					+",E02212="+DBTableSQLBase.SetDBUTCDateTime(UploadTimeoutNextTime)
					+",E02220="+DBTableSQLBase.SetDBInt(UploadProgress)
					+",E02221="+DBTableSQLBase.SetDBUTCDateTime(UploadEndTime)
					+",E02222="+DBTableSQLBase.SetDBString_Null(UploadEndYYYYMM)
					+",E02300="+DBTableSQLBase.SetDBBoolString(AllowDownload)
					+",E02310="+DBTableSQLBase.SetDBUTCDateTime(AnonymousDownloadAuthorizationTime)
					+",E02311="+DBTableSQLBase.SetDBUTCDateTime(AnonymousDownloadExpireTime)
					+",E02400="+DBTableSQLBase.SetDBInt((int)DTSRemoveRequest)
					+",E02410="+DBTableSQLBase.SetDBUTCDateTime(DataExpireTime)
					+",E02420="+DBTableSQLBase.SetDBUTCDateTime(DataRemoveOrderTime)
					+",E02421="+DBTableSQLBase.SetDBUTCDateTime(DataRemoveEndTime)
					+",E02430="+DBTableSQLBase.SetDBBoolString_Null(NoRemove)
					+",E02900="+DBTableSQLBase.SetDBString(Information)
					+",E02901="+DBTableSQLBase.SetDBUTCDateTime(CreateTime)
					+",E02902="+DBTableSQLBase.SetDBUTCDateTime(UpdateTime)
					+",E02903="+DBTableSQLBase.SetDBInt(UpdateCount)
					+" WHERE E02000 = "+DBTableSQLBase.SetDBString(UploadID)
					+" and   E02903 = "+DBTableSQLBase.SetDBInt(inUpCount));
		}

		#endregion
		#region delete

		// 削除
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Uses the same counter check as Update. A row changed since it was loaded is not
			// deleted, and the call throws.
			Delete(inUCSDBTransactionOwner,UpdateCount,CommandTimeout);
		}
		public void Delete(	UCSDBTransactionOwner	inUCSDBTransactionOwner,
							int						inUpCount)
		{
			Delete(inUCSDBTransactionOwner,inUpCount,CommandTimeout);
		}
		public void Delete(	UCSDBTransactionOwner	inUCSDBTransactionOwner,
							int						inUpCount,
							int						inCommandTimeout)
		{
			using(SqlCommand c=GetSQLCommand("Delete from E02T"
											+" WHERE E02000 = "+DBTableSQLBase.SetDBString(UploadID)
											+" and E02903 = "+DBTableSQLBase.SetDBInt(inUpCount),
											inUCSDBTransactionOwner,
											inCommandTimeout))
			{
				int i=c.ExecuteNonQuery();
				if(i == 1) return;
				throw(new SQLNonQueryException("Delete Error : UpCount="+i.ToString()));
			}
		} 
		#endregion
		#region リストア

		// リストア新規
		public void Restore_Insert(	UCSDBTransactionOwner 	inUCSDBTransactionOwner,
									string					inUploadID,
									string					inEncodeString)
		{
			// Overwrites every field, including UploadID and UpdateCount, from the decoded string.
			// Timestamps and the counter are therefore inserted as they were stored, not stamped
			// anew. The inUploadID argument is not read by doSetEncodeString.
			doSetEncodeString(inUploadID,inEncodeString);
			using(SqlCommand c=GetSQLCommand(doGetInsertSQL(),inUCSDBTransactionOwner,CommandTimeout))
			{
				int i=c.ExecuteNonQuery();
				if(i == 1) return;
				throw(new SQLNonQueryException("Restore Insert Error : UpCount="+i.ToString()));
			}
		}

		// リストア更新
		public void Restore_Update(	UCSDBTransactionOwner	inUCSDBTransactionOwner,
									string					inUploadID,
									string					inEncodeString)
		{
			// The counter is taken before decoding. The WHERE clause then matches the row's
			// current counter, while the SET writes the counter from the backup.
			int a=UpdateCount;
			doSetEncodeString(inUploadID,inEncodeString);
			using(SqlCommand c=GetSQLCommand(doGetUpdateSQL(a),inUCSDBTransactionOwner,CommandTimeout))
			{
				int i=c.ExecuteNonQuery();
				if(i == 1) return;
				throw(new SQLNonQueryException("Restore Update Error : UpCount="+i.ToString()));
			}
		} 
		#endregion

		#region SQL用共通化メソッド
		// リストア用復号処理
		private const string c_EncodeKey="<ENCODE_KEY>";
		/// <summary>
		/// Field indexes 0 to 32 must match the order written by EncodeString. A string with fewer
		/// items, or with text that fails parsing, throws partway through and leaves the object
		/// partly overwritten.
		/// </summary>
		private void doSetEncodeString(	string	inUploadID,
										string	inEncodeString)
		{	// 複合解除
			BSTRX z=new BSTRX(new CryptoP2(c_EncodeKey).Decode(inEncodeString),BSTRX.StringStyle.Plain);
			// カラムに値を挿入
			UploadID=z[0];												// アップロード対応子
			DatasetID=z[1];												// データセット対応子
			DTSUploadAgentType=(DTSUploadAgentTypeCode)int.Parse(z[2]);	// アップロードエージェント種別
			DTSDatasetType=(DTSDatasetTypeCode)int.Parse(z[3]);			// データセット種別
			UserID=z[4];												// ユーザー対応子
			HostID=z[5];												// 端末対応子
			FileLength=long.Parse(z[6]);								// ファイルサイズ			
			FileID=z[7];												// ファイル対応子
			m_FileName_HEX=z[8];										// ファイル名HEX文字列
			FileCreateTime=new UTCDateTime(z[9]);						// ファイル作成日時
			FileUpdateTime=new UTCDateTime(z[10]);						// ファイル更新日時
			UploadPosition=long.Parse(z[11]);							// アップロード位置
			UploadLength=long.Parse(z[12]);								// アップロード長			
			DTSUploadStatus=(DTSUploadStatusCode)int.Parse(z[13]);		// アップロード状況
			UploadStartTime=new UTCDateTime(z[14]);						// アップロード開始日時
			AllowPipelineDownload=bool.Parse(z[15]);					// 先行データ送信許可
			UploadBeatTime=new UTCDateTime(z[16]);						// アップロードビート日時
			UploadTimeoutOccurredTime=new UTCDateTime(z[17]);			// アップロードタイムアウト発生日時
			UploadTimeoutNextTime=new UTCDateTime(z[18]);				// アップロードタイムアウト次回日時
			UploadProgress=int.Parse(z[19]);							// アップロード進捗			
			UploadEndTime=new UTCDateTime(z[20]);						// アップロード終了日時
			// This is set before the anonymous-download times and before Information, so a false
			// value does not erase those fields after they are restored.
			AllowDownload=bool.Parse(z[21]);							// ダウンロード許可
			AnonymousDownloadAuthorizationTime=new UTCDateTime(z[22]);	// 匿名ダウンロード認可日時
			AnonymousDownloadExpireTime=new UTCDateTime(z[23]);			// 匿名ダウンロード期限切れ日時
			DTSRemoveRequest=(DTSRemoveRequestCode)int.Parse(z[24]);	// データ削除要求
			DataExpireTime=new UTCDateTime(z[25]);						// データ期限切れ日時
			DataRemoveOrderTime=new UTCDateTime(z[26]);					// データ削除指示日時
			DataRemoveEndTime=new UTCDateTime(z[27]);					// データ削除完了日時
			NoRemove=bool.Parse(z[28]);									// 無削除
			// Runs the Information setter, which fills the 14 extension fields, including the
			// anonymous password.
			Information=z[29];											// 付加情報
			CreateTime=new UTCDateTime(z[30]);							// 登録日時
			UpdateTime=new UTCDateTime(z[31]);							// 更新日時
			UpdateCount=int.Parse(z[32]);								// 更新作業回数
		}

		// バックアップ用暗号化文字列取得
		public string EncodeString
		{
			get
			{
				// Holds all 33 columns, with Information packed into slot 29. The whole set is
				// turned into its Plain form and encoded with CryptoP2 under c_EncodeKey.
				BSTRX z=new BSTRX(33);
				z[0]=UploadID;												// アップロード対応子
				z[1]=DatasetID;												// データセット対応子
				z[2]=((int)DTSUploadAgentType).ToString();					// アップロードエージェント種別
				z[3]=((int)DTSDatasetType).ToString();						// データセット種別
				z[4]=UserID;												// ユーザー対応子
				z[5]=HostID;												// 端末対応子
				z[6]=FileLength.ToString();									// ファイルサイズ			
				z[7]=FileID;												// ファイル対応子
				// Reading FileName_HEX may compute and cache the value here if it was not loaded.
				z[8]=FileName_HEX;											// ファイル名HEX文字列
				z[9]=FileCreateTime.SaveDateTimeWithMillisec;				// ファイル作成日時
				z[10]=FileUpdateTime.SaveDateTimeWithMillisec;				// ファイル更新日時
				z[11]=UploadPosition.ToString();							// アップロード位置
				z[12]=UploadLength.ToString();								// アップロード長			
				z[13]=((int)DTSUploadStatus).ToString();					// アップロード状況
				z[14]=UploadStartTime.SaveDateTimeWithMillisec;				// アップロード開始日時
				z[15]=AllowPipelineDownload.ToString();						// 先行データ送信許可
				z[16]=UploadBeatTime.SaveDateTimeWithMillisec;				// アップロードビート日時
				z[17]=UploadTimeoutOccurredTime.SaveDateTimeWithMillisec;	// アップロードタイムアウト発生日時
				z[18]=UploadTimeoutNextTime.SaveDateTimeWithMillisec;		// アップロードタイムアウト次回日時
				z[19]=UploadProgress.ToString();							// アップロード進捗			
				z[20]=UploadEndTime.SaveDateTimeWithMillisec;				// アップロード終了日時
				z[21]=AllowDownload.ToString();								// ダウンロード許可
				z[22]=AnonymousDownloadAuthorizationTime.SaveDateTimeWithMillisec;	// 匿名ダウンロード認可日時
				z[23]=AnonymousDownloadExpireTime.SaveDateTimeWithMillisec;	// 匿名ダウンロード期限切れ日時
				z[24]=((int)DTSRemoveRequest).ToString();					// データ削除要求
				z[25]=DataExpireTime.SaveDateTimeWithMillisec;				// データ期限切れ日時
				z[26]=DataRemoveOrderTime.SaveDateTimeWithMillisec;			// データ削除指示日時
				z[27]=DataRemoveEndTime.SaveDateTimeWithMillisec;			// データ削除完了日時
				z[28]=NoRemove.ToString();									// 無削除
				z[29]=Information;											// 付加情報
				z[30]=CreateTime.SaveDateTimeWithMillisec;					// 登録日時
				z[31]=UpdateTime.SaveDateTimeWithMillisec;					// 更新日時
				z[32]=UpdateCount.ToString();								// 更新作業回数
				return(new CryptoP2(c_EncodeKey).Encode(z.Plain));
			}
		}

		#endregion


		#region コンストラクタ

		/// <summary>
		/// Generates a new GUID for UploadID and fills the default values.
		/// </summary>
		public TBLDTSUpload()
		{
			ClearRecord(null);
		}

		/// <summary>
		/// A null or empty id also falls back to a new GUID, through ClearRecord.
		/// </summary>
		public TBLDTSUpload(string inUploadID)
		{
			ClearRecord(inUploadID);
		}

		public TBLDTSUpload(SqlDataReader inSqlReader)
		{
			SetRecord(inSqlReader);
		}
		#endregion

		#region コンストラクタサブメソッド
		// 初期化
		private void ClearRecord(string inUploadID)
		{
			// A new object starts with status Uploading, NoRemove true, and timeout and removal
			// times at MaxDateTime, which keeps them in the future.
			if(string.IsNullOrEmpty(inUploadID)) UploadID=GUID.GetGUID();
			else UploadID=inUploadID;
			DatasetID=string.Empty;
			DTSUploadAgentType=DTSUploadAgentTypeCode.WindowsCommand;
			DTSDatasetType=DTSDatasetTypeCode.Standard;
			UserID=string.Empty;
			HostID=string.Empty;
			FileLength=0;
			FileID=string.Empty;
			m_FileName_HEX=null;
			FileCreateTime=UTCDateTime.InitialDateTime;
			FileUpdateTime=UTCDateTime.InitialDateTime;
			UploadPosition=0;
			UploadLength=0;
			DTSUploadStatus=DTSUploadStatusCode.Uploading;
			UploadStartTime=UTCDateTime.InitialDateTime;
			AllowPipelineDownload=false;
			UploadBeatTime=UTCDateTime.InitialDateTime;
			UploadTimeoutOccurredTime=UTCDateTime.MaxDateTime;
			UploadTimeoutNextTime=UTCDateTime.MaxDateTime;
			UploadProgress=0;
			UploadEndTime=UTCDateTime.InitialDateTime;
			// AllowDownload is set after the anonymous fields above it are defaulted. Its setter
			// clears them again, which gives the same result.
			AllowDownload=false;
			AnonymousDownloadAuthorizationTime=UTCDateTime.InitialDateTime;
			AnonymousDownloadExpireTime=UTCDateTime.InitialDateTime;
			DTSRemoveRequest=DTSRemoveRequestCode.NoRequest;
			DataExpireTime=UTCDateTime.MaxDateTime;
			DataRemoveOrderTime=UTCDateTime.MaxDateTime;
			DataRemoveEndTime=UTCDateTime.MaxDateTime;
			NoRemove=true;
			CreateTime=UTCDateTime.InitialDateTime;
			UpdateTime=UTCDateTime.InitialDateTime;
			UpdateCount=0;
			KeyFileString=string.Empty;
			HostName=string.Empty;
			FileName=string.Empty;
			FolderPath=string.Empty;
			PieceLength=0;
			AgentComments=string.Empty;
			UserCD=string.Empty;
			UserName=string.Empty;
			AnonymousDownloadPassword=string.Empty;
			S3RegionSystemName=string.Empty;
			S3BucketName=string.Empty;
			// Matches the fallback the Information setter uses when slot 13 is missing.
			NextDataRemoveTime=UTCDateTime.MinDateTime;
		}

		// 値をセットする
		private void SetRecord(SqlDataReader inSqlReader)
		{
			// Reads columns by name, so column order in the caller's SELECT does not matter.
			UploadID=DBSQLControl.GetDBString(inSqlReader["E02000"]);
			DatasetID=DBSQLControl.GetDBString(inSqlReader["E02001"]);
			DTSUploadAgentType=(DTSUploadAgentTypeCode)DBSQLControl.GetDBInt(inSqlReader["E02002"]);
			DTSDatasetType=(DTSDatasetTypeCode)DBSQLControl.GetDBInt(inSqlReader["E02003"]);
			UserID=DBSQLControl.GetDBString(inSqlReader["E02004"]);
			HostID=DBSQLControl.GetDBString(inSqlReader["E02100"]);
			FileLength=DBSQLControl.GetDBLong(inSqlReader["E02110"]);
			FileID=DBSQLControl.GetDBString(inSqlReader["E02111"]);
			m_FileName_HEX=DBSQLControl.GetDBString(inSqlReader["E02112"]);
			FileCreateTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02113"]);
			FileUpdateTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02114"]);
			UploadPosition=DBSQLControl.GetDBLong(inSqlReader["E02115"]);
			UploadLength=DBSQLControl.GetDBLong(inSqlReader["E02116"]);
			DTSUploadStatus=(DTSUploadStatusCode)DBSQLControl.GetDBInt(inSqlReader["E02200"]);
			UploadStartTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02201"]);
			AllowPipelineDownload=DBSQLControl.GetDBBoolString(inSqlReader["E02203"]);
			UploadBeatTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02210"]);
			UploadTimeoutOccurredTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02211"]);
			UploadTimeoutNextTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02212"]);
			UploadProgress=DBSQLControl.GetDBInt(inSqlReader["E02220"]);
			UploadEndTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02221"]);
			AllowDownload=DBSQLControl.GetDBBoolString(inSqlReader["E02300"]);
			AnonymousDownloadAuthorizationTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02310"]);
			AnonymousDownloadExpireTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02311"]);
			DTSRemoveRequest=(DTSRemoveRequestCode)DBSQLControl.GetDBInt(inSqlReader["E02400"]);
			DataExpireTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02410"]);
			DataRemoveOrderTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02420"]);
			DataRemoveEndTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02421"]);
			// A NULL in E02430 reads as false. Such a row then fails the NoRemove check in
			// AllowBrowserDownload.
			NoRemove=DBSQLControl.GetDBBoolString_Null(inSqlReader["E02430"],false);
			// Decoded last among the extension data, through the Information setter.
			Information=DBSQLControl.GetDBString(inSqlReader["E02900"]);
			CreateTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02901"]);
			UpdateTime=DBSQLControl.GetDBUTCDateTime(inSqlReader["E02902"]);
			UpdateCount=DBSQLControl.GetDBInt(inSqlReader["E02903"]);
		}
		#endregion

		#region ページング取得
		/// <summary>
		/// Pages with the base class CommandTimeout. The row-number and offset arguments are passed
		/// unchanged to PageControl.GetPageControlSelectString.
		/// </summary>
		public static TBLDTSUpload[] GetTBLDTSUploadPage(	string					inSelect,
															int						inRowNumber,
															int						inOffset,
															UCSDBConnectOwner		inUCSDBConnectOwner)
		{
			return(GetTBLDTSUploadPage(inSelect,inRowNumber,inOffset,inUCSDBConnectOwner,CommandTimeout));
		}
		public static TBLDTSUpload[] GetTBLDTSUploadPage(	string			inSelect,
															int				inRowNumber,
															int				inOffset,
															UCSDBConnectOwner	inUCSDBConnectOwner,
															int				inCommandTimeout)
		{

			List<TBLDTSUpload> l=new List<TBLDTSUpload>();
			// The query built by PageControl wraps inSelect. Like GetTBLDTSUploads, it must return
			// all E02T columns that SetRecord reads.
			using(SqlCommand c=GetSQLCommand(PageControl.GetPageControlSelectString(inSelect,inRowNumber,inOffset),inUCSDBConnectOwner,inCommandTimeout))
			{
				using(SqlDataReader r=c.ExecuteReader())
				{
					while(r.Read())
					{
						// One instance is built for each row read. An empty page gives an empty
						// array.
						l.Add(new TBLDTSUpload(r));
						r.NextResult();
					}
				}
			}
			return(l.ToArray());
		}
		#endregion
		#endregion
	}
}
