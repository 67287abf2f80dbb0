/*
 * Adds static lookups for table D11T on top of TBLMemoStore_Base. Each query runs through
 * DBTableSQL.GetTBL with Creator as the factory for rows. The results are cast to TBLMemoStore by
 * DoGetTBLMemoStores for lists, or by DoGetTBLMemoStore for key lookups. The WithLock variants use
 * the c_UniqueSelectLock template and refuse to run outside a transaction.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
	public class TBLMemoStore : TBLMemoStore_Base
	{
		/// <summary>
		/// Matches ID, owner and the use type's integer value; returns null when no row comes back,
		/// or the first row when several do.
		/// </summary>
		public static TBLMemoStore FindTBLMemoStore(StoreDBConnect inStoreDBConnect, string inMemoID, string inOwnerID, UseTypeCode inUseType) {
			string sqlselect = "Select * From D11T Where D11000 = {0} and D11001 = {1} and D11101 = {2}";
			string dbMemoID = DBTableSQL.SetDBString(inMemoID);
			string dbOwnerID = DBTableSQL.SetDBString(inOwnerID);
			int dbUseType = (int)inUseType;
			TBLMemoStore[] rtnObj = GetTBLMemoStores(string.Format(sqlselect,dbMemoID,dbOwnerID,dbUseType.ToString()),inStoreDBConnect);
			if (rtnObj.Length == 0) {
				return null;
			}
			return rtnObj[0];
		}
		public TBLMemoStore()
		{}

		public TBLMemoStore(DBReaderBase inReader)
			: base(inReader)
		{}

		public TBLMemoStore(string inEncodedObject)
			: base(inEncodedObject)
		{}

		/// <summary>
		/// Runs a SELECT written by the caller and returns every row as a TBLMemoStore, or an empty
		/// array when GetTBL returns no rows.
		/// </summary>
		public static TBLMemoStore[] GetTBLMemoStores(string inSelect, DBConnectionBase inConnection)
		{
			return DoGetTBLMemoStores(DBTableSQL.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
		}
		public static TBLMemoStore[] GetTBLMemoStores(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return DoGetTBLMemoStores(DBTableSQL.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
		}
		/// <summary>
		/// Fills the c_UniqueSelect template with the table name, the D11000 key column and the
		/// quoted key.
		/// </summary>
		public static TBLMemoStore GetTBLMemoStore(string inPrimaryKey, DBConnectionBase inConnection)
		{
			return DoGetTBLMemoStore(DBTableSQL.GetTBL(string.Format(DBTableSQL.c_UniqueSelect,"D11T","D11000",DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator)));
		}

		public static TBLMemoStore GetTBLMemoStore(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return DoGetTBLMemoStore(DBTableSQL.GetTBL(string.Format(DBTableSQL.c_UniqueSelect,"D11T","D11000",DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
		}

		/// <summary>
		/// Checks InTransaction before querying and throws UserException otherwise, so the row lock
		/// is only ever requested inside a transaction.
		/// </summary>
		public static TBLMemoStore GetTBLMemoStoreWithLock(string inPrimaryKey, DBConnectionBase inConnection)
		{
		 	if (!inConnection.InTransaction)
		 		throw new UserException("Transaction Error");

			return DoGetTBLMemoStore(DBTableSQL.GetTBL(string.Format(DBTableSQL.c_UniqueSelectLock,"D11T","D11000",DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator)));
		}

		public static TBLMemoStore GetTBLMemoStoreWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
		 	if (!inConnection.InTransaction)
		 		throw new UserException("Transaction Error");

			return DoGetTBLMemoStore(DBTableSQL.GetTBL(string.Format(DBTableSQL.c_UniqueSelectLock,"D11T","D11000",DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
		}

		/// <summary>
		/// inRowNumber and inOffset go straight to GetTBL to limit which rows of the caller's
		/// SELECT are returned.
		/// </summary>
		public static TBLMemoStore[] GetTBLMemoStoresPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
		{
			return DoGetTBLMemoStores(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
		}

		public static TBLMemoStore[] GetTBLMemoStoresPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return DoGetTBLMemoStores(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
		}

		/// <summary>
		/// Casts each element to TBLMemoStore, so an element of any other type would throw
		/// InvalidCastException.
		/// </summary>
		private static TBLMemoStore[] DoGetTBLMemoStores(DBTableBase[] inTableBases)
		{
			List<TBLMemoStore> rtnObjList = new List<TBLMemoStore>();
			foreach (DBTableBase inTableBase in inTableBases) {
				rtnObjList.Add((TBLMemoStore)inTableBase);
			}
			return rtnObjList.ToArray();
		}

		/// <summary>
		/// Returns the record only when exactly one row came back; zero rows, or two or more, give
		/// null.
		/// </summary>
		private static TBLMemoStore DoGetTBLMemoStore(DBTableBase[] inTableBases)
		{
			if (inTableBases.Length == 1)
				return (TBLMemoStore)inTableBases[0];
			else
				return null;
		}

		/// <summary>
		/// Passed to GetTBL as NewObjectDelegate; builds each object from the reader's current row.
		/// </summary>
		private static TBLMemoStore Creator(DBReaderBase inReader)
		{
			return new TBLMemoStore(inReader);
		}
	}
}
