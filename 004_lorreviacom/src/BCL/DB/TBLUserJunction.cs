using System.Collections.Generic;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
	/// <summary>
	/// ユーザジャンクション
	/// </summary>
	public class TBLUserJunction : TBLUserJunction_Base
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public TBLUserJunction() : base() { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inReader">DBReaderBase object</param>
		public TBLUserJunction(DBReaderBase inReader) : base(inReader){}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inEncodedObject">encoded object</param>
		public TBLUserJunction(string inEncodedObject) : base(inEncodedObject){}

		#endregion

		#region Method

		/// <summary>
		/// 条件でユーザジャンクション情報を取得する
		/// </summary>
		/// <param name="inSelect">where clauseなどを含むSQL文</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <returns>TBLUserJunction objects</returns>
		public static TBLUserJunction[] GetTBLUserJunctions(string inSelect, DBConnectionBase inConnection)
		{
			// The caller's SQL is passed through unchanged. Rows come back in the order GetTBL
			// returns them, with none filtered here.
			return(doGetTBLUserJunctions(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator)));
		}

		/// <summary>
		/// 条件でユーザジャンクション情報を取得する
		/// </summary>
		/// <param name="inSelect">where clauseなどを含むSQL文</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <param name="inCommandTimeout">コマンドタイムアウトするまで待機する時間(単位:秒)</param>
		/// <returns>TBLUserJunction objects</returns>
		public static TBLUserJunction[] GetTBLUserJunctions(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return(doGetTBLUserJunctions(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator, inCommandTimeout)));
		}


		/// <summary>
		/// 主キーを使用して、ユーザジャンクション情報を取得する
		/// </summary>
		/// <param name="inPrimaryKey">primary key (型が異なる場合は文字列形式で与えること; パースエラーが発生する場合がある)</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <returns>TBLUserJunction object</returns>
		public static TBLUserJunction GetTBLUserJunction(string inPrimaryKey, DBConnectionBase inConnection)
		{
			// The key passes through SetDBString before being formatted into c_UniqueSelect. Keys
			// of other types must be given in string form and may fail to parse.
			return(doGetTBLUserJunction(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "U21T", "U21000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator)));
		}

		/// <summary>
		/// 主キーを使用して、ユーザジャンクション情報を取得する
		/// </summary>
		/// <param name="inPrimaryKey">primary key (型が異なる場合は文字列形式で与えること; パースエラーが発生する場合がある)</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <param name="inCommandTimeout">コマンドタイムアウトするまで待機する時間(単位:秒)</param>
		/// <returns>TBLUserJunction object</returns>
		public static TBLUserJunction GetTBLUserJunction(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return(doGetTBLUserJunction(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "U21T", "U21000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout)));
		}

		/// <summary>
		/// 主キーを使用して、ユーザジャンクション情報を行ロックして取得する
		/// </summary>
		/// <param name="inPrimaryKey">primary key (型が異なる場合は文字列形式で与えること; パースエラーが発生する場合がある)</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <returns>TBLUserJunction object</returns>
		public static TBLUserJunction GetTBLUserJunctionWithLock(string inPrimaryKey, DBConnectionBase inConnection)
		{
			// Lock reads require an open transaction. Otherwise DBUserException("Transaction
			// Error") is thrown and nothing is queried.
			if( !inConnection.InTransaction )
			{
				throw new DBUserException("Transaction Error");
			}

			return(doGetTBLUserJunction(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "U21T", "U21000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator)));
		}

		/// <summary>
		/// 主キーを使用して、ユーザジャンクション情報を行ロックして取得する
		/// </summary>
		/// <param name="inPrimaryKey">primary key (型が異なる場合は文字列形式で与えること; パースエラーが発生する場合がある)</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <param name="inCommandTimeout">コマンドタイムアウトするまで待機する時間(単位:秒)</param>
		/// <returns>TBLUserJunction object</returns>
		public static TBLUserJunction GetTBLUserJunctionWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			if( !inConnection.InTransaction )
			{
				throw new DBUserException("Transaction Error");
			}

			return(doGetTBLUserJunction(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "U21T", "U21000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout)));
		}
		/// <summary>
		/// 条件でユーザジャンクション情報を取得する
		/// </summary>
		/// <param name="inSelect">where clauseなどを含むSQL文</param>
		/// <param name="inRowNumber">取得するレコード数</param>
		/// <param name="inOffset">取得オフセット</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <returns>TBLUserJunction objects</returns>
		public static TBLUserJunction[] GetTBLUserJunctionsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
		{
			// inRowNumber is the number of rows to fetch and inOffset the starting offset; both go
			// to GetTBL unchanged.
			return(doGetTBLUserJunctions(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator)));
		}

		/// <summary>
		/// 条件でユーザジャンクション情報を取得する
		/// </summary>
		/// <param name="inSelect">where clauseなどを含むSQL文</param>
		/// <param name="inRowNumber">取得するレコード数</param>
		/// <param name="inOffset">取得オフセット</param>
		/// <param name="inConnection">DBConnectionBase object</param>
		/// <param name="inCommandTimeout">コマンドタイムアウトするまで待機する時間(単位:秒)</param>
		/// <returns>TBLUserJunction objects</returns>
		public static TBLUserJunction[] GetTBLUserJunctionsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return(doGetTBLUserJunctions(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout)));
		}

		private static TBLUserJunction[] doGetTBLUserJunctions(DBTableBase[] inTableBases)
		{
			List<TBLUserJunction> res = new List<TBLUserJunction>();
			// Each element is cast by the typed foreach, which throws if it is not a
			// TBLUserJunction. Creator builds only that type.
			foreach(TBLUserJunction objs in inTableBases)
			{
				res.Add(objs);
			}
			return(res.ToArray());
		}

		private static TBLUserJunction doGetTBLUserJunction(DBTableBase[] inTableBases)
		{
			// Null means no match or an ambiguous result of several rows. Callers must check for
			// null before use.
			if(inTableBases.Length == 1)
			{
				return((TBLUserJunction)inTableBases[0]);
			}
			return(null);
		}

		/// <summary>
		/// Passed to GetTBL so each reader row becomes a TBLUserJunction through the reader
		/// constructor.
		/// </summary>
		private static TBLUserJunction Creator(DBReaderBase inReader)
		{
			return(new TBLUserJunction(inReader));
		}
		#endregion
	}
}
