/*
 * Reads, writes and removes the monthly owner billing rows of table U11T. It adds two things to
 * the base class: a month-wide cascading delete, and a way to pack cost-transfer data into the
 * billing code. DeleteMonth walks each U11T row of a month down to its U12T details and their U13T
 * and U14T rows, deleting bottom-up with one owner billing per transaction. SetCostMove and
 * GetCostMove are inverses: one writes BillingCD from a CostMove, the other reads it back and also
 * accepts older codes that lack the prefix. Every static lookup runs a select through GetTBL with
 * Creator as the row factory, then casts the results back to this type.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB {
	public class TBLMonthlyOwnerBilling : TBLMonthlyOwnerBilling_Base {
		/// <summary>
		/// Prefix that marks BillingCD as holding cost-transfer data. On its own it means transfer
		/// is disabled; followed by a packed string it carries the three transfer values.
		/// </summary>
		private const string c_CostMove = "#costmove";


		#region 特別削除

		/// <summary>
		/// 月毎の削除(明細含む)
		/// </summary>
		/// <param name="inYYYYMM">対象月</param>
		/// <param name="inBCLDBConnect">接続</param>
		/// <param name="outDeleteU11T">U11T削除数</param>
		/// <param name="outDeleteU12T">U12T削除数</param>
		/// <param name="outDeleteU13T">U13T削除数</param>
		/// <param name="outDeleteU14T">U14T削除数</param>
		/// <returns>対象月のデータがあればtrue</returns>
		public static bool DeleteMonth(BCLDBConnect inBCLDBConnect, string inYYYYMM, out int outDeleteU11T, out int outDeleteU12T, out int outDeleteU13T, out int outDeleteU14T) {
			// The counters start at zero, so a month with no rows returns false with all four
			// counts still zero.
			outDeleteU11T = 0;
			outDeleteU12T = 0;
			outDeleteU13T = 0;
			outDeleteU14T = 0;

			// U11201 is the usage-month column, as InsertSQL maps it, so this loads every owner
			// billing of the month while holding a TABLOCKX exclusive table lock for the read.
			TBLMonthlyOwnerBilling[] delMonthlyOwnerbillings = GetTBLMonthlyOwnerBillings(string.Format("Select * From U11T with (TABLOCKX) Where U11201 = {0}", DBTableSQLBase.SetDBString(inYYYYMM)), inBCLDBConnect);
			if (delMonthlyOwnerbillings.Length == 0) {
				return false;
			}

			// Each owner billing and its children get their own transaction. Billings handled
			// before a failure stay deleted and committed, and the counts already include them.
			foreach (TBLMonthlyOwnerBilling delMB1 in delMonthlyOwnerbillings) {
				inBCLDBConnect.BeginTransaction();

				// Children are removed before their parent. For each U12T detail of this billing,
				// its U13T and U14T rows go first, then the detail itself, so no lower row is left
				// keyed to a removed detail.
				foreach (TBLMonthlyBillingDetail delMB2 in TBLMonthlyBillingDetail.GetTBLMonthlyBillingDetails(string.Format("Select * From U12T Where U12001 = {0}", DBTableSQLBase.SetDBString(delMB1.MonthlyOwnerBillingID)), inBCLDBConnect)) {
					// The value returned by ExecuteNonQuery is summed, so a single detail can add
					// zero or many to each of the two lower-table counters.
					outDeleteU13T += DBTableSQLBase.ExecuteNonQuery(string.Format("Delete From U13T Where U13001 = {0}", DBTableSQLBase.SetDBString(delMB2.MonthlyBillingDetailID)), inBCLDBConnect);	//料金計算結果(入庫料金＋2段階利用料＋処分費＋作業料)
					outDeleteU14T += DBTableSQLBase.ExecuteNonQuery(string.Format("Delete From U14T Where U14001 = {0}", DBTableSQLBase.SetDBString(delMB2.MonthlyBillingDetailID)), inBCLDBConnect);	//料金計算結果補正

					delMB2.Delete(inBCLDBConnect);
					outDeleteU12T++;
				}

				// The parent U11T row is deleted only after all of its details, and the counter
				// rises by one per owner billing.
				delMB1.Delete(inBCLDBConnect);
				outDeleteU11T++;

				inBCLDBConnect.CommitTransaction();
			}

			return true;
		}

		#endregion


		#region 費用移管

		/// <summary>
		/// 費用移管情報をセットします。
		/// </summary>
		/// <param name="inCostMove">費用移管情報</param>
		public void SetCostMove(CostMove inCostMove) {
			// A disabled transfer stores the bare prefix, and the department, destination and cost
			// center values are dropped.
			if (inCostMove.Disable) {
				BillingCD = c_CostMove;
				return;
			}

			// Slot order (0 department, 1 destination, 2 cost center) must match the indices
			// GetCostMove reads back.
			BSTRX bstrx = new BSTRX(3);
			bstrx[0] = inCostMove.DepartmentName;
			bstrx[1] = inCostMove.DestinationNumber;
			bstrx[2] = inCostMove.CostCenterNumber;

			// The packed string follows the prefix directly. GetCostMove strips exactly the prefix
			// length before unpacking, so nothing else may sit in between.
			BillingCD = c_CostMove + bstrx.Plain;
		}

		/// <summary>
		/// 課金先コードから費用移管情報を取得します。
		/// </summary>
		/// <returns>費用移管情報</returns>
		public CostMove GetCostMove() {
			CostMove retCostMove = new CostMove();
			// A code without the prefix is the old format: the whole code becomes the destination
			// number and transfer stays enabled. An empty BillingCD, as set by ClearRecord, takes
			// this path and yields an empty destination.
			if (!(BillingCD.StartsWith(c_CostMove))) {
				//旧フォーマット
				retCostMove.Disable = false;
				retCostMove.DestinationNumber = BillingCD;
				return retCostMove;
			}

			// An exact match with the prefix is the disabled form that SetCostMove writes.
			if (BillingCD == c_CostMove) {
				retCostMove.Disable = true;
				return retCostMove;
			}

			// Everything after the prefix is unpacked in Plain style, the same style SetCostMove
			// packed it with.
			BSTRX bstrx = new BSTRX(BillingCD.Substring(c_CostMove.Length), BSTRX.StringStyle.Plain);

			retCostMove.Disable = false;
			retCostMove.DepartmentName = bstrx[0];
			retCostMove.DestinationNumber = bstrx[1];
			retCostMove.CostCenterNumber = bstrx[2];
			return retCostMove;
		}
		#endregion


		public TBLMonthlyOwnerBilling() : base() {
		}

		public TBLMonthlyOwnerBilling(DBReaderBase inReader) : base(inReader) {
		}

		public TBLMonthlyOwnerBilling(string inEncodedObject) : base(inEncodedObject) {
		}

		/// <summary>
		/// SQL検索
		/// </summary>
		/// <param name="inSelect">検索SQL</param>
		/// <param name="inConnection">接続</param>
		public static TBLMonthlyOwnerBilling[] GetTBLMonthlyOwnerBillings(string inSelect, DBConnectionBase inConnection) {
			// Creator turns each reader row into this type, which is what lets
			// doGetTBLMonthlyOwnerBillings cast every result.
			return doGetTBLMonthlyOwnerBillings(GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator)));
		}

		/// <summary>
		/// SQL検索
		/// </summary>
		/// <param name="inSelect">検索SQL</param>
		/// <param name="inConnection">接続</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public static TBLMonthlyOwnerBilling[] GetTBLMonthlyOwnerBillings(string inSelect, DBConnectionBase inConnection, int inCommandTimeout) {
			return doGetTBLMonthlyOwnerBillings(GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
		}

		/// <summary>
		/// プライマリーキー検索
		/// </summary>
		/// <param name="inPrimaryKey">プライマリーKEY</param>
		/// <param name="inConnection">接続</param>
		public static TBLMonthlyOwnerBilling GetTBLMonthlyOwnerBilling(string inPrimaryKey, DBConnectionBase inConnection) {
			// c_UniqueSelect is filled with table U11T, key column U11000 and the quoted key. An
			// unknown key gives null, not an exception.
			return doGetTBLMonthlyOwnerBilling(GetTBL(string.Format(c_UniqueSelect, "U11T", "U11000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator)));
		}

		/// <summary>
		/// プライマリーキー検索
		/// </summary>
		/// <param name="inPrimaryKey">プライマリーKEY</param>
		/// <param name="inConnection">接続</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public static TBLMonthlyOwnerBilling GetTBLMonthlyOwnerBilling(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout) {
			return doGetTBLMonthlyOwnerBilling(GetTBL(string.Format(c_UniqueSelect, "U11T", "U11000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
		}

		/// <summary>
		/// プライマリーキー検索(ロック)
		/// </summary>
		/// <param name="inPrimaryKey">プライマリーKEY</param>
		/// <param name="inConnection">接続</param>
		public static TBLMonthlyOwnerBilling GetTBLMonthlyOwnerBillingWithLock(string inPrimaryKey, DBConnectionBase inConnection) {
			// Locking reads are refused with DBUserException when the connection is not inside a
			// transaction; the check runs before any SQL is sent.
			if (!inConnection.InTransaction) {
				throw new DBUserException("Transaction Error");
			}
			return doGetTBLMonthlyOwnerBilling(GetTBL(string.Format(c_UniqueSelectLock, "U11T", "U11000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator)));
		}

		/// <summary>
		/// プライマリーキー検索(ロック)
		/// </summary>
		/// <param name="inPrimaryKey">プライマリーKEY</param>
		/// <param name="inConnection">接続</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public static TBLMonthlyOwnerBilling GetTBLMonthlyOwnerBillingWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout) {
			if (!inConnection.InTransaction) {
				throw new DBUserException("Transaction Error");
			}
			return doGetTBLMonthlyOwnerBilling(GetTBL(string.Format(c_UniqueSelectLock, "U11T", "U11000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
		}

		/// <summary>
		/// SQL検索(ページ対応)
		/// </summary>
		/// <param name="inSelect">検索SQL</param>
		/// <param name="inRowNumber">行数</param>
		/// <param name="inOffset">スキップ行数</param>
		/// <param name="inConnection">接続</param>
		public static TBLMonthlyOwnerBilling[] GetTBLMonthlyOwnerBillingsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection) {
			// Returns up to inRowNumber rows of inSelect's result after skipping inOffset rows.
			return doGetTBLMonthlyOwnerBillings(GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator)));
		}

		/// <summary>
		/// SQL検索(ページ対応)
		/// </summary>
		/// <param name="inSelect">検索SQL</param>
		/// <param name="inRowNumber">行数</param>
		/// <param name="inOffset">スキップ行数</param>
		/// <param name="inConnection">接続</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public static TBLMonthlyOwnerBilling[] GetTBLMonthlyOwnerBillingsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout) {
			return doGetTBLMonthlyOwnerBillings(GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
		}

		/// <summary>
		/// SQL検索結果をTBLMonthlyOwnerBilling型配列にして返却します。
		/// </summary>
		/// <param name="inTableBases">SQL検索結果</param>
		/// <returns>TBLMonthlyOwnerBilling型配列</returns>
		private static TBLMonthlyOwnerBilling[] doGetTBLMonthlyOwnerBillings(DBTableBase[] inTableBases) {
			List<TBLMonthlyOwnerBilling> retValues = new List<TBLMonthlyOwnerBilling>();
			foreach (DBTableBase tableBase in inTableBases) {
				// Results keep the order of the select.
				retValues.Add((TBLMonthlyOwnerBilling)tableBase);
			}
			return retValues.ToArray();
		}

		/// <summary>
		/// SQL検索結果をTBLMonthlyOwnerBilling型にして返却します。
		/// </summary>
		/// <param name="inTableBases">SQL検索結果</param>
		/// <returns>TBLMonthlyOwnerBilling型</returns>
		private static TBLMonthlyOwnerBilling doGetTBLMonthlyOwnerBilling(DBTableBase[] inTableBases) {
			// Exactly one row is required. Zero rows, or more than one for the key, both give
			// null.
			if (inTableBases.Length == 1) {
				return (TBLMonthlyOwnerBilling)inTableBases[0];
			}
			return null;
		}

		/// <summary>
		/// TBLMonthlyOwnerBillingを作成します。
		/// </summary>
		/// <param name="inReader">SQLReader</param>
		/// <returns>TBLMonthlyOwnerBilling</returns>
		private static TBLMonthlyOwnerBilling Creator(DBReaderBase inReader) {
			return new TBLMonthlyOwnerBilling(inReader);
		}
	}
}
