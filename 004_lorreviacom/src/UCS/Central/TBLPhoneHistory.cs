/*
 * Maps one row of table D02T to a TBLPhoneHistory object and back. Static getters run a SELECT
 * through the inherited GetSQLCommand with either a connection owner or a transaction owner. They
 * then hand the reader to doGetTBLPhoneHistorys or doGetTBLPhoneHistory, which build instances
 * through the reader constructor and SetRecord. Insert, Update and Delete write the row keyed by
 * D02000; Update and Delete also require column D02903 to equal an expected update count, and all
 * three throw SQLNonQueryException unless exactly one row is affected. The private Information
 * property packs the user, phone number, timeout and call-time fields into one encoded string
 * stored in column D02101.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
	public class TBLPhoneHistory : TBLBaseOwner
	{
		#region === 選択用SQL文字列 ===

		/// <summary>
		/// Every single-row getter fills {0} with the key as returned by
		/// DBControl.SetDBString(inPrimaryKey), so a lookup always compares D02000 to exactly one
		/// value.
		/// </summary>
		private const string c_UniqueSelect = "Select * From D02T Where D02000 = {0}";
		/// <summary>
		/// Same lookup with the SQL Server UPDLOCK table hint, which keeps other transactions from
		/// taking an update lock on the matched row until the surrounding transaction ends; only
		/// the WithLock getters use it, and they accept only a UCSDBTransactionOwner.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From D02T with (UPDLOCK) Where D02000 = {0}";

		#endregion

		#region === データ取得関数 ===

		/// <summary>
		/// SQL文を作成して、それを実行し、Where条件で絞り込んだ、すべてのレコードを取得する関数
		///		引数：inSelect								：データ選択条件文字列
		///　		inUCSDBConnectOwner							：DBに接続する情報を格納したクラスのインスタンス
		///		返値：TBLPhoneHistory[]						：取得結果の配列
		/// </summary>
		/// <param name="inSelect">SELECT文で記述されたデータ選択条件文字列</param>
		/// <param name="inUCSDBConnectOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <returns>取得結果の配列</returns>
		public static TBLPhoneHistory[] GetTBLPhoneHistorys(
			string inSelect
			, UCSDBConnectOwner inUCSDBConnectOwner
			)
		{
			// inSelect is executed exactly as given, so it must return every D02T column that
			// SetRecord reads by name; a missing column makes the SqlDataReader name indexer throw
			// while the row is mapped.
			return doGetTBLPhoneHistorys(
				GetSQLCommand(inSelect, inUCSDBConnectOwner)
				);
		}

		/// <summary>
		/// SQL文を作成して、それを実行し、Where条件で絞り込んだ、すべてのレコードを取得する関数
		///		引数：inSelect								：データ選択条件文字列
		///　		inUCSDBConnectOwner							：DBに接続する情報を格納したクラスのインスタンス
		///			inCommandTimeout							：データ選択処理待ち時間
		///		返値：TBLPhoneHistory[]						：取得結果の配列
		/// </summary>
		/// <param name="inSelect">SELECT文で記述されたデータ選択条件文字列</param>
		/// <param name="inUCSDBConnectOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <param name="inCommandTimeout">データ選択処理待ち時間</param>
		/// <returns>取得結果の配列</returns>
		public static TBLPhoneHistory[] GetTBLPhoneHistorys(
			string inSelect
			, UCSDBConnectOwner inUCSDBConnectOwner
			, int inCommandTimeout
			)
		{
			// Differs from the overload above only by handing inCommandTimeout to GetSQLCommand.
			return doGetTBLPhoneHistorys(
				GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout)
				);
		}

		/// <summary>
		///  SQL文を作成して、それを実行し、Where条件で絞り込んだ、すべてのレコードを取得する関数
		///		引数：inSelect								：データ選択条件文字列
		///			inUCSDBTransactionOwner						：DBに接続し、トランザクションを管理するクラスのインスタンス
		///		返値：TBLPhoneHistory[]						：取得結果の配列
		/// </summary>
		/// <param name="inSelect">SELECT文で記述されたデータ選択条件文字列</param>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <returns>取得結果の配列</returns>
		public static TBLPhoneHistory[] GetTBLPhoneHistorys(
			string inSelect
			, UCSDBTransactionOwner inUCSDBTransactionOwner
			)
		{
			// Runs the caller's SELECT through the transaction owner instead of a connection
			// owner; the rows are mapped the same way.
			return doGetTBLPhoneHistorys(
				GetSQLCommand(inSelect, inUCSDBTransactionOwner)
				);
		}

		/// <summary>
		/// SQL文を作成して、それを実行し、Where条件で絞り込んだ、すべてのレコードを取得する関数
		///		引数：inSelect								：データ選択条件文字列
		///			inUCSDBTransactionOwner						：DBに接続し、トランザクションを管理するクラスのインスタンス
		///			inCommandTimeout							：データ選択処理待ち時間
		///		返値：TBLPhoneHistory[]						：取得結果の配列
		/// </summary>
		/// <param name="inSelect">SELECT文で記述されたデータ選択条件文字列</param>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <param name="inCommandTimeout">データ選択処理待ち時間</param>
		/// <returns>取得結果の配列</returns>
		public static TBLPhoneHistory[] GetTBLPhoneHistorys(
			string inSelect
			, UCSDBTransactionOwner inUCSDBTransactionOwner
			, int inCommandTimeout
			)
		{
			return doGetTBLPhoneHistorys(
				GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout)
				);
		}

		/// <summary>
		/// SQL文を作成して、取得したレコードの配列をDBから取得する関数
		///		引数：incmd													：SQL文が格納されたSqlCommandクラスのインスタンス
		///		返値：TBLPhoneHistory[]										：Where条件で絞り込んだ、すべてのレコード結果の配列
		/// </summary>
		/// <param name="incmd">SQL文が格納されたSqlCommandクラスのインスタンス</param>
		/// <returns>Where条件で絞り込んだ、すべてのレコード結果の配列</returns>
		private static TBLPhoneHistory[] doGetTBLPhoneHistorys(SqlCommand incmd)
		{
			// Rows are collected in a list because the count is not known until the reader is
			// exhausted; no matching row yields an empty array, not null.
			var Result = new List<TBLPhoneHistory>();

			// Each instance copies all its columns in the constructor before the next Read, so the
			// objects stay valid after the reader is disposed here.
			using (SqlDataReader sdr = incmd.ExecuteReader())
			{
				while (sdr.Read())
				{
					var t = new TBLPhoneHistory(sdr);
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
		///		返値：TBLPhoneHistory								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneHistory GetTBLPhoneHistory(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
		{
			// Key lookups all build their SQL from c_UniqueSelect or c_UniqueSelectLock and go
			// through doGetTBLPhoneHistory, so an unknown key returns null instead of throwing.
			return doGetTBLPhoneHistory(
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
		///		返値：TBLPhoneHistory								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// <param name="inCommandTimeout">データ選択処理待ち時間</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneHistory GetTBLPhoneHistory(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneHistory(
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
		///		返値：TBLPhoneHistory								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneHistory GetTBLPhoneHistory(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLPhoneHistory(
				GetSQLCommand(
					string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey))
					, inUCSDBTransactionOwner
				)
			);
		}

		/// <summary>
		/// GetTBLPhoneHistory(UCSDBTransaction inUCSDBTransactionOwner, string inPrimaryKey，int inCommandTimeout)
		/// PrimaryKey以外による取得処理は禁止
		/// PrimaryKey指定によってPrimaryKeyに一致する1件のレコードのみを取得する関数
		///		テーブルにデータが存在しない場合はnullを返却する
		///		引数：inUCSDBTransactionOwner						：DBに接続し、トランザクションを管理するクラスのインスタンス
		///			inPrimaryKey									：主キー
		///			inCommandTimeout								：データ選択処理待ち時間
		///		返値：TBLPhoneHistory								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続し、トランザクションを管理するクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// /// <param name="inCommandTimeout">データ選択処理待ち時間</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneHistory GetTBLPhoneHistory(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneHistory(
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
		///		返値：TBLPhoneHistory								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneHistory GetTBLPhoneHistoryWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			// Meant for a read that will be followed by Update or Delete in the same transaction:
			// the update lock taken here stops another transaction from locking the same row for
			// update until commit or rollback, so the UpdateCount read here stays the one the
			// later WHERE clause checks.
			return doGetTBLPhoneHistory(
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
		///		返値：TBLPhoneHistory								：取得結果レコードの内容
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">DBに接続する情報を格納したクラスのインスタンス</param>
		/// <param name="inPrimaryKey">主キー</param>
		/// <param name="inCommandTimeout">データ選択処理待ち時間</param>
		/// <returns>取得結果レコードの内容</returns>
		public static TBLPhoneHistory GetTBLPhoneHistoryWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneHistory(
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
		///		返値：TBLPhoneHistory										：取得結果レコードの内容
		/// </summary>
		/// <param name="incmd">PrimaryKeyを指定した条件が記述されたSelect文が格納されたSqlCommandクラスのインスタンス</param>
		/// <returns>取得結果レコードの内容</returns>
		private static TBLPhoneHistory doGetTBLPhoneHistory(SqlCommand incmd)
		{
			using (SqlDataReader sdr = incmd.ExecuteReader())
			{
				// No matching row: null is returned without calling Read.
				if (!sdr.HasRows)
				{
					return null;
				}

				// HasRows does not position the reader, so Read is still needed before the columns
				// can be read.
				if (!sdr.Read())
				{
					return null;
				}

				// Only the first row is mapped; with a primary-key filter at most one row can
				// match.
				return new TBLPhoneHistory(sdr);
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
			// InsertSQL runs before the command exists and stamps CreateTime and UpdateTime on
			// this instance; those stamps stay on the instance whether or not the row-count check
			// below passes.
			using (SqlCommand incmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upcount = incmd.ExecuteNonQuery();

				// Any affected count other than exactly one raises SQLNonQueryException carrying
				// the count; the using block disposes the command either way.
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
			// Passes the instance's current UpdateCount as the value the database row must still
			// hold. Example: an instance read with UpdateCount 3 sends SET D02903=4 WHERE
			// D02903=3.
			Update(inUCSDBTransactionOwner, this.UpdateCount);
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
			// UpdateSQL below raises UpdateCount by one and sets UpdateTime to now before the SQL
			// runs, so the previous values are saved here to be put back if the write does not
			// land.
			int orgupcount = this.UpdateCount;
			// The old update time is rebuilt from its DateTime into a new UTCDateTime instead of
			// keeping the property's current object.
			UTCDateTime orgupdatetime = new UTCDateTime(this.UpdateTime.DateTime);

			try
			{
				// Optimistic concurrency: the WHERE clause matches only while D02903 equals
				// inUpCount. Example: this instance read the row at count 3 and another writer has
				// since raised it to 4; UPDATE ... WHERE D02903=3 affects 0 rows, UpdateCount goes
				// back to 3 with the old time, and the exception is raised.
				using (SqlCommand incmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
				{
					int upcount = incmd.ExecuteNonQuery();

					if (upcount != 1)
					{
						// Restored here and again in the catch below. The catch also covers
						// exceptions from ExecuteNonQuery itself, and restoring twice leaves the
						// same values.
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

				// The bare throw keeps the original exception and stack; the caller sees
				// UpdateCount and UpdateTime as they were before the call.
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
			// Like Update, this deletes only while the row's D02903 still equals this instance's
			// UpdateCount.
			Delete(inUCSDBTransactionOwner, this.UpdateCount);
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
			// A missing row or a changed update count gives 0 affected rows and therefore the
			// exception below; no field of the instance is changed by a delete.
			using (SqlCommand incmd = GetSQLCommand(
				"Delete from D02T"
					+ " where D02000 = " + DBControl.SetDBString(this.PhoneHistoryID)
					+ " and D02903 = " + DBControl.SetDBInt(inUpCount)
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
		public TBLPhoneHistory()
		{
			// A new instance gets a fresh GUID key and default values, ready for Insert.
			ClearRecord();
		}

		/// <summary>
		/// 格納するデータを引数にてセットしながらクラスのインスタンスを初期化する関数
		///		引数：inSqlReader											：テーブルレコードの配列
		/// </summary>
		/// <param name="inSqlReader">テーブルレコードの配列</param>
		public TBLPhoneHistory(SqlDataReader inSqlReader)
		{
			// The reader must already be positioned on a row by Read, which the doGet helpers do
			// before calling this.
			SetRecord(inSqlReader);
		}

		/// <summary>
		/// 更新記録
		/// </summary>
		private string InsertSQL()
		{
			// Called only from Insert. The creation time is now, and the update time is set to the
			// same instant so both columns match on a new row. UpdateCount is written as it
			// stands, which is 0 for an instance from the parameterless constructor.
			this.CreateTime = UTCDateTime.NowDateTime;
			this.UpdateTime.DateTime = this.CreateTime.DateTime;

			// The column list and the VALUES list must stay in the same order. D02101 takes the
			// encoded Information string, and D02201 goes through SetDBString_Null rather than
			// SetDBString.
			return "insert into D02T (D02000,D02001,D02002,D02003,D02101,D02201,D02901,D02902,D02903)"
				+ " values ("
				+ DBControl.SetDBString(this.PhoneHistoryID) + ","
				+ DBControl.SetDBString(this.PhoneIncidentID) + ","
				+ DBControl.SetDBInt((int)this.PhoneCallStatus) + ","
				+ DBControl.SetDBUTCDateTime(this.StatusUpdateTime) + ","
				+ DBControl.SetDBString(this.Information) + ","
				+ DBControl.SetDBString_Null(this.TwilioSID) + ","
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
			// Both counters change before the SQL is built, so the SET clause writes the new count
			// and time while the WHERE clause still tests the old inUpCount; Update puts both back
			// if the write fails.
			this.UpdateTime = UTCDateTime.NowDateTime;

			// D02000 never appears in the SET list because the key only selects the row; D02901 is
			// rewritten with the instance's existing CreateTime.
			return "UPDATE D02T SET"
				+ " D02001=" + DBControl.SetDBString(this.PhoneIncidentID)
				+ ",D02002=" + DBControl.SetDBInt((int)this.PhoneCallStatus)
				+ ",D02003=" + DBControl.SetDBUTCDateTime(this.StatusUpdateTime)
				+ ",D02101=" + DBControl.SetDBString(this.Information)
				+ ",D02201=" + DBControl.SetDBString_Null(this.TwilioSID)
				+ ",D02901=" + DBControl.SetDBUTCDateTime(this.CreateTime)
				+ ",D02902=" + DBControl.SetDBUTCDateTime(this.UpdateTime)
				+ ",D02903=" + DBControl.SetDBInt(this.UpdateCount)
				+ " WHERE D02000 = " + DBControl.SetDBString(this.PhoneHistoryID)
				+ " and   D02903 = " + DBControl.SetDBInt(inUpCount);
		}

		/// <summary>
		/// 自データベース格納されているクラスのインスタンスを初期化する関数
		/// </summary>
		private void ClearRecord()
		{
			// PhoneHistoryID has a private setter and is assigned only here and in SetRecord, so
			// the key of an instance cannot be changed from outside.
			this.PhoneHistoryID = GUID.GetGUID();
			this.PhoneIncidentID = string.Empty;
			this.PhoneCallStatus = PhoneCallStatusCode.InProgress;
			this.StatusUpdateTime = UTCDateTime.MaxDateTime;
			// Goes through the Information setter, which resets all the packed fields when the
			// decoded payload has no items.
			this.Information = string.Empty;
			// Assigned after Information because the Information setter also writes TwilioSID.
			this.TwilioSID = string.Empty;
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
			// Columns are read by name, so a caller's SELECT may list them in any order but must
			// include all nine.
			this.PhoneHistoryID = DBControl.GetDBString(inSqlReader["D02000"]);
			this.PhoneIncidentID = DBControl.GetDBString(inSqlReader["D02001"]);
			// The status is read as a string and parsed; int.Parse throws FormatException on a
			// non-integer, and the number is cast to the enum without a range check.
			this.PhoneCallStatus = (PhoneCallStatusCode)int.Parse(DBControl.GetDBString(inSqlReader["D02002"]));
			this.StatusUpdateTime = DBControl.GetDBUTCDateTime(inSqlReader["D02003"]);
			// Must come before TwilioSID: the Information setter assigns TwilioSID from payload
			// slot 6, and the next statement passes that just-assigned value as the second
			// argument of GetDBString_Null.
			this.Information = DBControl.GetDBString(inSqlReader["D02101"]);
			this.TwilioSID = DBControl.GetDBString_Null(inSqlReader["D02201"], this.TwilioSID);
			this.CreateTime = DBControl.GetDBUTCDateTime(inSqlReader["D02901"]);
			this.UpdateTime = DBControl.GetDBUTCDateTime(inSqlReader["D02902"]);
			this.UpdateCount = DBControl.GetDBInt(inSqlReader["D02903"]);
		}
		#endregion

		/// <summary>
		/// 主キー
		/// </summary>
		public string PhoneHistoryID { get; private set; }

		/// <summary>
		/// 電話発信ID
		/// </summary>
		public string PhoneIncidentID { get; set; }

		/// <summary>
		/// 通話結果
		/// </summary>
		public PhoneCallStatusCode PhoneCallStatus { get; set; }

		/// <summary>
		/// 完了
		/// </summary>
		public bool StatusComplete
		{
			get
			{
				// True only for Completed; while the status is InProgress, this and StatusError
				// are both false.
				return (this.PhoneCallStatus == PhoneCallStatusCode.Completed);
			}
		}

		/// <summary>
		/// エラー終了
		/// </summary>
		public bool StatusError
		{
			get
			{
				// Canceled, Busy, NoAnswer and Failed count as error endings; Completed,
				// InProgress and any other code return false.
				if (this.PhoneCallStatus == PhoneCallStatusCode.Canceled) { return true; }
				if (this.PhoneCallStatus == PhoneCallStatusCode.Busy) { return true; }
				if (this.PhoneCallStatus == PhoneCallStatusCode.NoAnswer) { return true; }
				if (this.PhoneCallStatus == PhoneCallStatusCode.Failed) { return true; }
				return false;
			}
		}

		/// <summary>
		/// ステータス更新日時
		/// </summary>
		public UTCDateTime StatusUpdateTime { get; set; }

		/// <summary>
		/// 情報
		/// </summary>
		private string Information
		{
			get
			{
				// Packs ten fields into one BSTRX and returns its Base64Extension text for column
				// D02101. Slot positions must match the setter below, because stored rows are
				// decoded by index.
				var obj = new BSTRX(10);

				obj[0] = this.MyIndex.ToString();

				obj[1] = this.UserID;

				obj[2] = this.UserCD;

				obj[3] = this.UserName;

				obj[4] = this.PhoneNumber;

				obj[5] = this.CallTimeoutSeconds.ToString();

				// 将来用
				obj[6] = string.Empty;

				// Start and end times are saved as SaveDateTimeWithMillisec text and read back
				// through the UTCDateTime string constructor in the setter.
				obj[7] = this.PhoneStartTime.SaveDateTimeWithMillisec;

				obj[8] = this.PhoneEndTime.SaveDateTimeWithMillisec;

				obj[9] = this.PhoneDurationSeconds.ToString();

				return obj.Base64Extension;
			}
			set
			{
				// Decodes text in the format the getter writes; SetRecord and ClearRecord both
				// pass through here.
				var obj = new BSTRX(value, BSTRX.StringStyle.Base64Extension);

				// An empty payload resets every packed field to a default instead of parsing
				// slots.
				if (obj.Items.Length == 0)
				{
					this.MyIndex = 0;

					this.UserID = string.Empty;

					this.UserCD = string.Empty;

					this.UserName = string.Empty;

					this.PhoneNumber = string.Empty;

					this.CallTimeoutSeconds = 0;

					this.TwilioSID = string.Empty;

					this.PhoneStartTime = UTCDateTime.InitialDateTime;

					this.PhoneEndTime = UTCDateTime.InitialDateTime;

					this.PhoneDurationSeconds = 0;
				}
				else
				{
					// Numeric slots go through int.Parse or float.Parse, so a non-numeric slot
					// throws FormatException while the row is being mapped.
					this.MyIndex = int.Parse(obj[0]);

					this.UserID = obj[1];

					this.UserCD = obj[2];

					this.UserName = obj[3];

					this.PhoneNumber = obj[4];

					this.CallTimeoutSeconds = int.Parse(obj[5]);

					// Slot 6 is read into TwilioSID even though the getter writes an empty string
					// there; SetRecord replaces the value from column D02201 right after.
					this.TwilioSID = obj[6];

					this.PhoneStartTime = new UTCDateTime(obj[7]);

					this.PhoneEndTime = new UTCDateTime(obj[8]);

					this.PhoneDurationSeconds = float.Parse(obj[9]);
				}
			}
		}

		/// <summary>
		/// TwilioSID
		/// </summary>
		public string TwilioSID { get; set; }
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
		/// レジストリ情報:No
		/// </summary>
		public int MyIndex { get; set; }

		/// <summary>
		/// レジストリ情報:ログインID
		/// </summary>
		public string UserID { get; set; }

		/// <summary>
		/// レジストリ情報:ログインCD
		/// </summary>
		public string UserCD { get; set; }

		/// <summary>
		/// レジストリ情報:ログイングループ名
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		/// 架電した接続先の電話番号
		/// </summary>
		public string PhoneNumber { get; set; }
		/// <summary>
		/// Returns PhoneNumber unchanged.
		/// </summary>
		public string EditPhoneNumber()
		{
			return this.PhoneNumber;
		}

		/// <summary>
		/// 応答が無い場合にTimeoutさせるまで待つ秒数
		/// </summary>
		public int CallTimeoutSeconds { get; set; }

		/// <summary>
		/// 通信開始時刻
		/// </summary>
		public UTCDateTime PhoneStartTime { get; set; }

		/// <summary>
		/// 通信終了時刻
		/// </summary>
		public UTCDateTime PhoneEndTime { get; set; }

		/// <summary>
		/// 確定通話時間（秒）
		/// </summary>
		public float PhoneDurationSeconds { get; set; }
	}
}
