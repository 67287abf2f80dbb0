/*
 * Maps one row of table D01T to a TBLPhoneIncident object and back. Static getters run a SELECT
 * through the inherited GetSQLCommand with a connection or transaction owner, and each returned
 * row becomes an instance through the reader constructor and SetRecord. Insert, Update and Delete
 * write the row keyed by D01000; Update and Delete also require D01903 to equal an expected update
 * count, and all three throw SQLNonQueryException unless exactly one row is affected. The private
 * Information property packs the contact user IDs, caller number, retry limit, last failure reason
 * and retry interval into one encoded string in D01101. A paged read built by PageControl is also
 * provided.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
	public class TBLPhoneIncident : TBLBaseOwner
	{
		#region === 選択用SQL文字列 ===

		/// <summary>
		/// Each key lookup fills {0} with DBControl.SetDBString(inPrimaryKey), so the query
		/// compares D01000 to one value.
		/// </summary>
		private const string c_UniqueSelect = "Select * From D01T Where D01000 = {0}";
		/// <summary>
		/// Adds the SQL Server UPDLOCK hint, so other transactions cannot lock the row for update
		/// until this transaction ends; only the WithLock getters, which take a
		/// UCSDBTransactionOwner, use it.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From D01T with (UPDLOCK) Where D01000 = {0}";

		#endregion

		#region === データ取得関数 ===

		/// <summary>
		/// SQL文を作成して、それを実行し、Where条件で絞り込んだ、すべてのレコードを取得する関数
		///		引数：inSelect								：データ選択条件文字列
		///　		inUCSDBConnectOwner							：DBに接続する情報を格納したクラスのインスタンス
		///		返値：TBLPhoneIncident[]						：取得結果の配列
		/// </summary>
		/// <param name="inSelect">SELECT文で記述されたデータ選択条件文字列</param>
		/// <param name="inUCSDBConnectOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <returns>取得結果の配列</returns>
		public static TBLPhoneIncident[] GetTBLPhoneIncidents(
			string inSelect
			, UCSDBConnectOwner inUCSDBConnectOwner
			)
		{
			// inSelect runs exactly as given and must return every D01T column that SetRecord
			// reads by name, or the reader's name indexer throws during mapping.
			return doGetTBLPhoneIncidents(
				GetSQLCommand(inSelect, inUCSDBConnectOwner)
				);
		}

		/// <summary>
		/// SQL文を作成して、それを実行し、Where条件で絞り込んだ、すべてのレコードを取得する関数
		///		引数：inSelect								：データ選択条件文字列
		///　		inUCSDBConnectOwner							：DBに接続する情報を格納したクラスのインスタンス
		///			inCommandTimeout							：データ選択処理待ち時間
		///		返値：TBLPhoneIncident[]						：取得結果の配列
		/// </summary>
		/// <param name="inSelect">SELECT文で記述されたデータ選択条件文字列</param>
		/// <param name="inUCSDBConnectOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <param name="inCommandTimeout">データ選択処理待ち時間</param>
		/// <returns>取得結果の配列</returns>
		public static TBLPhoneIncident[] GetTBLPhoneIncidents(
			string inSelect
			, UCSDBConnectOwner inUCSDBConnectOwner
			, int inCommandTimeout
			)
		{
			// Differs from the overload above only by passing inCommandTimeout on to
			// GetSQLCommand.
			return doGetTBLPhoneIncidents(
				GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout)
				);
		}

		/// <summary>
		///  SQL文を作成して、それを実行し、Where条件で絞り込んだ、すべてのレコードを取得する関数
		///		引数：inSelect								：データ選択条件文字列
		///			inUCSDBTransactionOwner						：DBに接続し、トランザクションを管理するクラスのインスタンス
		///		返値：TBLPhoneIncident[]						：取得結果の配列
		/// </summary>
		/// <param name="inSelect">SELECT文で記述されたデータ選択条件文字列</param>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <returns>取得結果の配列</returns>
		public static TBLPhoneIncident[] GetTBLPhoneIncidents(
			string inSelect
			, UCSDBTransactionOwner inUCSDBTransactionOwner
			)
		{
			// Same mapping, but the command comes from the transaction owner.
			return doGetTBLPhoneIncidents(
				GetSQLCommand(inSelect, inUCSDBTransactionOwner)
				);
		}

		/// <summary>
		/// SQL文を作成して、それを実行し、Where条件で絞り込んだ、すべてのレコードを取得する関数
		///		引数：inSelect								：データ選択条件文字列
		///			inUCSDBTransactionOwner						：DBに接続し、トランザクションを管理するクラスのインスタンス
		///			inCommandTimeout							：データ選択処理待ち時間
		///		返値：TBLPhoneIncident[]						：取得結果の配列
		/// </summary>
		/// <param name="inSelect">SELECT文で記述されたデータ選択条件文字列</param>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <param name="inCommandTimeout">データ選択処理待ち時間</param>
		/// <returns>取得結果の配列</returns>
		public static TBLPhoneIncident[] GetTBLPhoneIncidents(
			string inSelect
			, UCSDBTransactionOwner inUCSDBTransactionOwner
			, int inCommandTimeout
			)
		{
			return doGetTBLPhoneIncidents(
				GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout)
				);
		}

		/// <summary>
		/// SQL文を作成して、取得したレコードの配列をDBから取得する関数
		///		引数：incmd													：SQL文が格納されたSqlCommandクラスのインスタンス
		///		返値：TBLPhoneIncident[]										：Where条件で絞り込んだ、すべてのレコード結果の配列
		/// </summary>
		/// <param name="incmd">SQL文が格納されたSqlCommandクラスのインスタンス</param>
		/// <returns>Where条件で絞り込んだ、すべてのレコード結果の配列</returns>
		private static TBLPhoneIncident[] doGetTBLPhoneIncidents(SqlCommand incmd)
		{
			// A query that matches nothing returns an empty array, not null.
			var Result = new List<TBLPhoneIncident>();

			// Each row is fully copied into its instance before the next Read, so the results stay
			// valid after the reader is disposed.
			using (SqlDataReader sdr = incmd.ExecuteReader())
			{
				while (sdr.Read())
				{
					var t = new TBLPhoneIncident(sdr);
					Result.Add(t);
				}
			}

			return Result.ToArray();
		}

		/// <summary>
		/// PrimaryKey以外による取得処理は禁止
		/// PrimaryKey指定によってPrimaryKeyに一致する1件のレコードのみを取得する関数
		///		テーブルにデータが存在しない場合はnullを返却する
		///		引数：inUCSDBConnectOwner							：DBに接続する情報を格納したクラスのインスタンス
		///			inPrimaryKey									：主キー
		///		返値：TBLPhoneIncident								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneIncident GetTBLPhoneIncident(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
		{
			// All single-row getters delegate to doGetTBLPhoneIncident, so an unknown key yields
			// null rather than an exception.
			return doGetTBLPhoneIncident(
				GetSQLCommand(
					string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey))
					, inUCSDBConnectOwner
				)
			);
		}

		/// <summary>
		/// PrimaryKey以外による取得処理は禁止
		/// PrimaryKey指定によってPrimaryKeyに一致する1件のレコードのみを取得する関数
		///		テーブルにデータが存在しない場合はnullを返却する
		///		引数：inUCSDBConnectOwner							：DBに接続する情報を格納したクラスのインスタンス
		///			inPrimaryKey									：主キー
		///			inCommandTimeout								：データ選択処理待ち時間
		///		返値：TBLPhoneIncident								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// <param name="inCommandTimeout">データ選択処理待ち時間</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneIncident GetTBLPhoneIncident(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneIncident(
				GetSQLCommand(
					string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey))
					, inUCSDBConnectOwner
					, inCommandTimeout
				)
			);
		}

		/// <summary>
		/// PrimaryKey以外による取得処理は禁止
		/// PrimaryKey指定によってPrimaryKeyに一致する1件のレコードのみを取得する関数
		///		テーブルにデータが存在しない場合はnullを返却する
		///		引数：inUCSDBTransactionOwner						：DBに接続し、トランザクションを管理するクラスのインスタンス
		///			inPrimaryKey									：主キー
		///		返値：TBLPhoneIncident								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneIncident GetTBLPhoneIncident(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLPhoneIncident(
				GetSQLCommand(
					string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey))
					, inUCSDBTransactionOwner
				)
			);
		}

		/// <summary>
		/// GetTBLPhoneIncident(UCSDBTransaction inUCSDBTransactionOwner, string inPrimaryKey，int inCommandTimeout)
		/// PrimaryKey以外による取得処理は禁止
		/// PrimaryKey指定によってPrimaryKeyに一致する1件のレコードのみを取得する関数
		///		テーブルにデータが存在しない場合はnullを返却する
		///		引数：inUCSDBTransactionOwner						：DBに接続し、トランザクションを管理するクラスのインスタンス
		///			inPrimaryKey									：主キー
		///			inCommandTimeout								：データ選択処理待ち時間
		///		返値：TBLPhoneIncident								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// /// <param name="inCommandTimeout">データ選択処理待ち時間</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneIncident GetTBLPhoneIncident(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneIncident(
				GetSQLCommand(
					string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey))
					, inUCSDBTransactionOwner
					, inCommandTimeout
				)
			);
		}

		/// <summary>
		/// PrimaryKey以外による取得処理は禁止
		/// PrimaryKey指定によってPrimaryKeyに一致する1件のレコードのみを取得する関数
		///		テーブルにデータが存在しない場合はnullを返却する
		///		引数：inUCSDBConnectOwner							：DBに接続する情報を格納したクラスのインスタンス
		///			inPrimaryKey									：主キー
		///		返値：TBLPhoneIncident								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneIncident GetTBLPhoneIncidentWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			// Intended for a read that a later Update or Delete in the same transaction relies on:
			// the update lock keeps the D01903 value read here from being changed by another
			// transaction before commit or rollback.
			return doGetTBLPhoneIncident(
				GetSQLCommand(
					string.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey))
					, inUCSDBTransactionOwner
				)
			);
		}

		/// <summary>
		/// PrimaryKey以外による取得処理は禁止
		/// PrimaryKey指定によってPrimaryKeyに一致する1件のレコードのみを取得する関数
		///		テーブルにデータが存在しない場合はnullを返却する
		///		引数：inUCSDBConnectOwner							：DBに接続する情報を格納したクラスのインスタンス
		///			inPrimaryKey									：主キー
		///			inCommandTimeout								：データ選択処理待ち時間
		///		返値：TBLPhoneIncident								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// <param name="inCommandTimeout">データ選択処理待ち時間</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneIncident GetTBLPhoneIncidentWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneIncident(
				GetSQLCommand(
					string.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey))
					, inUCSDBTransactionOwner
					, inCommandTimeout
				)
			);
		}

		/// <summary>
		/// PrimaryKey指定によってPrimaryKeyに一致する1件のレコードのみを取得する関数
		///		テーブルにデータが存在しない場合はnullを返却する
		///		引数：incmd														：PrimaryKeyを指定した条件が記述されたSelect文が格納されたSqlCommandクラスのインスタンス
		///		返値：TBLPhoneIncident										：取得結果レコードの内容
		/// </summary>
		/// <param name="incmd">PrimaryKeyを指定した条件が記述されたSelect文が格納されたSqlCommandクラスのインスタンス</param>
		/// <returns>取得結果レコードの内容</returns>
		private static TBLPhoneIncident doGetTBLPhoneIncident(SqlCommand incmd)
		{
			using (SqlDataReader sdr = incmd.ExecuteReader())
			{
				// No row for the key: null is returned before Read is called.
				if (!sdr.HasRows)
				{
					return null;
				}

				// HasRows alone does not move the reader onto a row, so Read is still required.
				if (!sdr.Read())
				{
					return null;
				}

				// Only the first row is mapped; a primary-key filter matches at most one.
				return new TBLPhoneIncident(sdr);
			}
		}

		#endregion

		#region === データ操作関数 ===

		/// <summary>
		/// 自データベース格納されているクラスのインスタンスの内容に基づいて、SQL文を作成し、
		/// 先陣DBレコードのデータを更新する関数。更新対象は、自データベースクラスのインスタンスにて主キーに
		/// 読んでいるPrimaryKeyが同一であるレコードであること
		///		引数：inUCSDBTransactionOwner							：DBに接続し、トランザクションを管理するクラスのインスタンス
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>

		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Uses the inherited default CommandTimeout.
			Insert(inUCSDBTransactionOwner, CommandTimeout);
		}

		/// <summary>
		/// 自データベース格納されているクラスのインスタンスの内容に基づいて、SQL文を作成し、
		/// 先陣DBレコードのデータを更新する関数。更新対象は、自データベースクラスのインスタンスにて主キーに
		/// 読んでいるPrimaryKeyが同一であるレコードであること
		///		引数：inUCSDBTransactionOwner							：DBに接続し、トランザクションを管理するクラスのインスタンス
		///			inCommandTimeout									：データ操作処理待ち時間
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <param name="inCommandTimeout">データ操作処理待ち時間</param>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			// InsertSQL stamps CreateTime and UpdateTime on the instance while the SQL is built;
			// the stamps remain whether or not the insert succeeds.
			using (SqlCommand incmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upcount = incmd.ExecuteNonQuery();

				// Exactly one inserted row is required; any other count throws with the count in
				// the message.
				if (upcount != 1)
				{
					throw new SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString());
				}
			}
		}

		/// <summary>
		/// 自データベース格納されているクラスのインスタンスの内容に基づいて、SQL文を作成し、
		/// 先陣DBレコードのデータを更新する関数。更新対象は、自データベースクラスのインスタンスにて
		/// 主キーに読んでいるPrimaryKeyが同一であるレコードであること
		/// Updateの成否にかかわらず、共通項目３をこの関数内部で更新を行うこととする
		///		引数：inUCSDBTransactionOwner							：DBに接続し、トランザクションを管理するクラスのインスタンス
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Sends the current UpdateCount as the value the row must still hold. Example: an
			// instance read at count 7 updates with SET D01903=8 WHERE D01903=7.
			Update(inUCSDBTransactionOwner, UpdateCount);
		}

		/// <summary>
		/// 自データベース格納されているクラスのインスタンスの内容に基づいて、SQL文を作成し、
		/// 先陣DBレコードのデータを更新する関数。更新対象は、自データベースクラスのインスタンスにて主キーに
		/// 読んでいるPrimaryKeyが同一であるレコードであること
		/// Updateの成否にかかわらず、共通項目３をこの関数内部で更新を行うこととする
		///		引数：inUCSDBTransactionOwner							：DBに接続し、トランザクションを管理するクラスのインスタンス
		///			inUpCount											：更新操作前の更新回数
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <param name="inUpCount">更新操作前の更新回数</param>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			// Uses the inherited default CommandTimeout.
			Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// 自データベース格納されているクラスのインスタンスの内容に基づいて、SQL文を作成し、
		/// 先陣DBレコードのデータを更新する関数。更新対象は、自データベースクラスのインスタンスにて主キーに
		/// 読んでいるPrimaryKeyが同一であるレコードであること
		/// Updateの成否にかかわらず、共通項目３をこの関数内部で更新を行うこととする
		///		引数：inUCSDBTransactionOwner							：DBに接続し、トランザクションを管理するクラスのインスタンス
		///			inUpCount											：更新操作前の更新回数
		///			inCommandTimeout									：データ操作処理待ち時間
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <param name="inUpCount">更新操作前の更新回数</param>
		/// <param name="inCommandTimeout">データ操作処理待ち時間</param>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// UpdateSQL raises UpdateCount and replaces UpdateTime before the command runs, so
			// both are saved here for restoring on failure.
			int orgupcount = this.UpdateCount;
			// The old time is rebuilt from its DateTime into a new UTCDateTime instead of keeping
			// the current property object.
			UTCDateTime orgupdatetime = new UTCDateTime(this.UpdateTime.DateTime);

			try
			{
				// The WHERE clause matches only while D01903 equals inUpCount. If another writer
				// has raised the count since this instance was read, 0 rows change and the
				// counters are rolled back before the exception.
				using (SqlCommand incmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
				{
					int upcount = incmd.ExecuteNonQuery();

					if (upcount != 1)
					{
						// Restored both here and in the catch, which also handles exceptions from
						// ExecuteNonQuery; a second restore writes the same values.
						this.UpdateCount = orgupcount;
						this.UpdateTime = orgupdatetime;

						throw new SQLNonQueryException("Update Error : UpCount=" + upcount.ToString());
					}
				}
			}
			catch
			{
				this.UpdateCount = orgupcount;
				this.UpdateTime = orgupdatetime;

				// The bare throw keeps the original exception, with this instance's update count
				// and time as before the call.
				throw ;
			}
		}

		/// <summary>
		/// DBレコードのデータを削除する関数。
		/// 削除対象は、DBにて主キーに読んでいるPrimaryKeyが同一であるレコードであること
		///		引数：inUCSDBTransactionOwner							：DBに接続し、トランザクションを管理するクラスのインスタンス
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Deletes only if the row's D01903 still equals this instance's UpdateCount.
			Delete(inUCSDBTransactionOwner, UpdateCount);
		}

		/// <summary>
		/// DBレコードのデータを削除する関数。
		/// 削除対象は、DBにて主キーに読んでいるPrimaryKeyが同一であるレコードであること
		///		引数：inUCSDBTransactionOwner							：DBに接続し、トランザクションを管理するクラスのインスタンス
		///			inUpCount											：削除操作前の更新回数
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <param name="inUpCount">削除操作前の更新回数</param>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			// Uses the inherited default TBLBaseOwner.CommandTimeout.
			Delete(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
		}

		/// <summary>
		/// DBレコードのデータを削除する関数。
		/// 削除対象は、DBにて主キーに読んでいるPrimaryKeyが同一であるレコードであること
		///		引数：inUCSDBTransactionOwner							：DBに接続し、トランザクションを管理するクラスのインスタンス
		///			inUpCount											：削除操作前の更新回数
		///			inCommandTimeout									：データ操作処理待ち時間
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <param name="inUpCount">削除操作前の更新回数</param>
		/// <param name="inCommandTimeout">データ操作処理待ち時間</param>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// A missing row or a changed count affects 0 rows and raises the exception below; the
			// instance itself is left untouched.
			using (SqlCommand incmd = GetSQLCommand(
				"Delete from D01T"
					+ " where D01000 = " + DBControl.SetDBString(this.PhoneIncidentID)
					+ " and D01903 = " + DBControl.SetDBInt(inUpCount)
					, inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upcount = incmd.ExecuteNonQuery();

				if (upcount != 1)
				{
					throw new SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString());
				}
			}
		}


		#endregion

		#region === コンストラクタ ===

		/// <summary>
		/// 自データベース格納されているクラスのインスタンスを初期化する関数
		/// </summary>
		public TBLPhoneIncident()
		{
			// New instances get a fresh GUID key and default values.
			ClearRecord();
		}

		/// <summary>
		/// 格納するデータを引数にてセットしながらクラスのインスタンスを初期化する関数
		///		引数：inSqlReader											：テーブルレコードの配列
		/// </summary>
		/// <param name="inSqlReader">テーブルレコードの配列</param>
		public TBLPhoneIncident(SqlDataReader inSqlReader)
		{
			// The reader must already be on a row, which the getters ensure by calling Read first.
			SetRecord(inSqlReader);
		}

		/// <summary>
		/// 更新記録
		/// </summary>
		private string InsertSQL()
		{
			// Called only from Insert. Creation time is now, and the update time takes the same
			// instant so both columns match on insert.
			this.CreateTime = UTCDateTime.NowDateTime;
			this.UpdateTime.DateTime = this.CreateTime.DateTime;

			// The column list and the values must stay in the same order; the three enum fields
			// are written as their integer values.
			return "insert into D01T (D01000,D01001,D01002,D01003,D01004,D01005,D01101,D01201,D01202,D01901,D01902,D01903)"
				+ " values ("
				+ DBControl.SetDBString(this.PhoneIncidentID) + ","
				+ DBControl.SetDBString(this.ConsoleNotificationID) + ","
				+ DBControl.SetDBInt((int)this.PhoneIncidentReason) + ","
				+ DBControl.SetDBInt((int)this.PhoneCallType) + ","
				+ DBControl.SetDBInt((int)this.PhoneIncidentStatus) + ","
				+ DBControl.SetDBString(this.PhoneNotificationID) + ","
				+ DBControl.SetDBString(this.Information) + ","
				+ DBControl.SetDBUTCDateTime(this.StartTime) + ","
				+ DBControl.SetDBUTCDateTime(this.EndTime) + ","
				+ DBControl.SetDBUTCDateTime(this.CreateTime) + ","
				+ DBControl.SetDBUTCDateTime(this.UpdateTime) + ","
				+ DBControl.SetDBInt(this.UpdateCount) + ")";
		}

		/// <summary>
		/// 更新記録
		/// </summary>
		private string UpdateSQL(int inUpCount)
		{
			//更新日時更新
			this.UpdateCount += 1;
			// Count and time are changed before the SQL text is built, so SET writes the new
			// values while WHERE still tests inUpCount.
			this.UpdateTime = UTCDateTime.NowDateTime;

			// D01000 is not in the SET list because it only selects the row; D01901 is rewritten
			// with the existing CreateTime.
			return "UPDATE D01T SET"
				+ " D01001=" + DBControl.SetDBString(this.ConsoleNotificationID)
				+ ",D01002=" + DBControl.SetDBInt((int)this.PhoneIncidentReason)
				+ ",D01003=" + DBControl.SetDBInt((int)this.PhoneCallType)
				+ ",D01004=" + DBControl.SetDBInt((int)this.PhoneIncidentStatus)
				+ ",D01005=" + DBControl.SetDBString(this.PhoneNotificationID)
				+ ",D01101=" + DBControl.SetDBString(this.Information)
				+ ",D01201=" + DBControl.SetDBUTCDateTime(this.StartTime)
				+ ",D01202=" + DBControl.SetDBUTCDateTime(this.EndTime)
				+ ",D01901=" + DBControl.SetDBUTCDateTime(this.CreateTime)
				+ ",D01902=" + DBControl.SetDBUTCDateTime(this.UpdateTime)
				+ ",D01903=" + DBControl.SetDBInt(this.UpdateCount)
				+ " WHERE D01000 = " + DBControl.SetDBString(this.PhoneIncidentID)
				+ " and   D01903 = " + DBControl.SetDBInt(inUpCount);
		}

		/// <summary>
		/// 自データベース格納されているクラスのインスタンスを初期化する関数
		/// </summary>
		private void ClearRecord()
		{
			// PhoneIncidentID has a public setter, so assigning it after a read changes which row
			// Update and Delete target; new instances start with a fresh GUID.
			this.PhoneIncidentID = GUID.GetGUID();
			this.ConsoleNotificationID = string.Empty;
			this.PhoneIncidentReason = PhoneIncidentReasonCode.Notification;
			this.PhoneCallType = PhoneCallTypeCode.Automatic;
			this.PhoneIncidentStatus = PhoneIncidentStatusCode.InProgress;
			this.PhoneNotificationID = string.Empty;
			// Passes through the Information setter, which resets the packed fields when the
			// decoded payload has no items.
			this.Information = string.Empty;
			this.StartTime = UTCDateTime.InitialDateTime;
			this.EndTime = UTCDateTime.MaxDateTime;
			this.CreateTime = UTCDateTime.InitialDateTime;
			this.UpdateTime = UTCDateTime.InitialDateTime;
			this.UpdateCount = 0;
		}

		/// <summary>
		/// 格納するデータを引数にてセットしながらクラスのインスタンスを初期化する関数
		///		引数：inSqlReader											：テーブルレコードの配列
		/// </summary>
		/// <param name="inSqlReader">テーブルレコードの配列</param>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			// Columns are read by name, so the SELECT may order them freely but must include all
			// twelve.
			this.PhoneIncidentID = DBControl.GetDBString(inSqlReader["D01000"]);
			this.ConsoleNotificationID = DBControl.GetDBString(inSqlReader["D01001"]);
			// Enum columns are read as strings and parsed; int.Parse throws FormatException on
			// non-integers, and the number is cast without a range check.
			this.PhoneIncidentReason = (PhoneIncidentReasonCode)int.Parse(DBControl.GetDBString(inSqlReader["D01002"]));
			this.PhoneCallType = (PhoneCallTypeCode)int.Parse(DBControl.GetDBString(inSqlReader["D01003"]));
			this.PhoneIncidentStatus = (PhoneIncidentStatusCode)int.Parse(DBControl.GetDBString(inSqlReader["D01004"]));
			this.PhoneNotificationID = DBControl.GetDBString(inSqlReader["D01005"]);
			// Decoding here fills UserIDs, FromPhoneNumber, MaximumRetryCount, PhoneFailureReason
			// and RetryIntervalMinutes.
			this.Information = DBControl.GetDBString(inSqlReader["D01101"]);
			this.StartTime = DBControl.GetDBUTCDateTime(inSqlReader["D01201"]);
			this.EndTime = DBControl.GetDBUTCDateTime(inSqlReader["D01202"]);
			this.CreateTime = DBControl.GetDBUTCDateTime(inSqlReader["D01901"]);
			this.UpdateTime = DBControl.GetDBUTCDateTime(inSqlReader["D01902"]);
			this.UpdateCount = DBControl.GetDBInt(inSqlReader["D01903"]);
		}
		#endregion

		/// <summary>
		/// 電話発信ID
		/// </summary>
		public string PhoneIncidentID { get; set; }

		/// <summary>
		/// コンソール通知ID
		/// </summary>
		public string ConsoleNotificationID { get; set; }

		/// <summary>
		/// 対象理由
		/// </summary>
		public PhoneIncidentReasonCode PhoneIncidentReason { get; set; }

		/// <summary>
		/// 発信種類
		/// </summary>
		public PhoneCallTypeCode PhoneCallType { get; set; }

		/// <summary>
		/// ステータス
		/// </summary>
		public PhoneIncidentStatusCode PhoneIncidentStatus { get; set; }

		/// <summary>
		/// 電話通知ID
		/// </summary>
		public string PhoneNotificationID { get; set; }

		/// <summary>
		/// 情報
		/// </summary>
		private string Information
		{
			get
			{
				// Five slots whose positions must match the setter below, since stored rows are
				// decoded by index.
				var obj = new BSTRX(5);

				// The UserIDs array is first packed into one Plain-style BSTRX string so that the
				// whole list fits in slot 0; the setter splits it back with StringStyle.Plain.
				obj[0] = new BSTRX(this.UserIDs).Plain;

				obj[1] = this.FromPhoneNumber;

				obj[2] = this.MaximumRetryCount.ToString();

				// The failure reason is stored as its integer value and cast back to the enum by
				// the setter.
				obj[3] = ((int)this.PhoneFailureReason).ToString();

				obj[4] = this.RetryIntervalMinutes.ToString();

				return obj.Base64Extension;
			}
			set
			{
				// Decodes text in the Base64Extension format the getter writes.
				var obj = new BSTRX(value, BSTRX.StringStyle.Base64Extension);

				// An empty payload sets every packed field to a default instead of parsing.
				if (obj.Items.Length == 0)
				{
					this.UserIDs = new string[] { };

					this.FromPhoneNumber = string.Empty;

					this.MaximumRetryCount = 0;

					this.PhoneFailureReason = PhoneFailureReasonCode.None;

					this.RetryIntervalMinutes = 0;
				}
				else
				{
					// Rebuilds the user ID array from the nested Plain string stored in slot 0.
					this.UserIDs = new BSTRX(obj[0], BSTRX.StringStyle.Plain).Items;

					this.FromPhoneNumber = obj[1];

					// int.Parse throws FormatException if slot 2 or slot 3 is not an integer.
					this.MaximumRetryCount = int.Parse(obj[2]);

					this.PhoneFailureReason = (PhoneFailureReasonCode)int.Parse(obj[3]);

					// Slot 4 is read only when present. A payload of four items gives
					// RetryIntervalMinutes 0, while five or more parse slot 4. Example: items ids,
					// number, "3", "0" give MaximumRetryCount 3, the enum value 0 and
					// RetryIntervalMinutes 0.
					if (obj.Items.Length > 4)
					{
						this.RetryIntervalMinutes = int.Parse(obj[4]);
					}
					else
					{
						this.RetryIntervalMinutes = 0;
					}
				}
			}
		}

		/// <summary>
		/// 開始時刻
		/// </summary>
		public UTCDateTime StartTime { get; set; }

		/// <summary>
		/// 終了時刻
		/// </summary>
		public UTCDateTime EndTime { get; set; }

		/// <summary>
		/// 作成時間
		/// </summary>
		public UTCDateTime CreateTime { get; private set; }

		/// <summary>
		/// 更新時間
		/// </summary>
		public UTCDateTime UpdateTime { get; private set; }

		/// <summary>
		/// 更新回数
		/// </summary>
		public int UpdateCount { get; private set; }

		/// <summary>
		/// 連絡先ユーザIDの配列
		/// </summary>
		public string[] UserIDs { get; set; }

		/// <summary>
		/// 発信元電話番号
		/// </summary>
		public string FromPhoneNumber { get; set; }
		/// <summary>
		/// Returns FromPhoneNumber unchanged.
		/// </summary>
		public string EditFromPhoneNumber()
		{
			return this.FromPhoneNumber;
		}

		/// <summary>
		/// 繰り返し発信の上限回数
		/// </summary>
		public int MaximumRetryCount { get; set; }

		/// <summary>
		/// 最終失敗理由
		/// </summary>
		public PhoneFailureReasonCode PhoneFailureReason { get; set; }

		/// <summary>
		/// リトライ間隔
		/// </summary>
		public int RetryIntervalMinutes { get; set; }

		#region ページ制御
		/// <summary>
		/// SQL文を作成して、それを実行し、Where条件で絞り込んだ、所定範囲のレコードを取得する関数
		///		引数：inSelect												：データ選択条件文字列
		///			inRowNumber												：ページ段数
		///			inOffset												：オフセット値
		///			inUCSDBConnectOwner										：DBに接続する情報を格納したクラスのインスタンス
		///		返値：TBLPhoneIncident[]										：取得結果の配列
		/// </summary>
		/// <param name="inSelect">SELECT文で記述されたデータ選択条件文字列</param>
		/// <param name="inRowNumber">ページ段数</param>
		/// <param name="inOffset">オフセット値</param>
		/// <param name="inUCSDBConnectOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <returns>取得結果の配列</returns>
		public static TBLPhoneIncident[] GetTBLPhoneIncidentPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Uses the inherited default TBLBaseOwner.CommandTimeout.
			return GetTBLPhoneIncidentPage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, TBLBaseOwner.CommandTimeout);
		}

		/// <summary>
		/// SQL文を作成して、それを実行し、Where条件で絞り込んだ、所定範囲のレコードを取得する関数
		///		引数：inSelect												：データ選択条件文字列
		///			inRowNumber												：ページ段数
		///			inOffset												：オフセット値
		///			inUCSDBConnectOwner										：DBに接続する情報を格納したクラスのインスタンス
		///			inCommandTimeout										：データ選択処理待ち時間
		///		返値：TBLPhoneIncident[]										：取得結果の配列
		/// </summary>
		/// <param name="inSelect">SELECT文で記述されたデータ選択条件文字列</param>
		/// <param name="inRowNumber">ページ段数</param>
		/// <param name="inOffset">オフセット値</param>
		/// <param name="inUCSDBConnectOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <param name="inCommandTimeout">データ選択処理待ち時間</param>
		/// <returns>取得結果の配列</returns>
		public static TBLPhoneIncident[] GetTBLPhoneIncidentPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			var Result = new List<TBLPhoneIncident>();
			// PageControl.GetPageControlSelectString builds the paged statement from inSelect,
			// inRowNumber and inOffset. The command and the reader are both disposed by their
			// using blocks.
			using (SqlCommand incmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
			{
				using (SqlDataReader sdr = incmd.ExecuteReader())
				{
					while (sdr.Read())
					{
						Result.Add(new TBLPhoneIncident(sdr));
						sdr.NextResult();
					}
				}
			}
			// Rows read from the reader are returned as TBLPhoneIncident instances; if none are
			// read, the result is an empty array, not null.
			return Result.ToArray();
		}
		#endregion
	}

}
