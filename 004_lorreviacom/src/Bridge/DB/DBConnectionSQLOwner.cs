/*
 * Lets SQL written with bare table names run against tables stored under owner-prefixed names. It
 * builds a list of bare-to-prefixed name pairs, taken either from the caller or from a database
 * query for user tables that start with the owner code and an underscore. ConvertTableName then
 * rewrites a statement with that list, leaving single-quoted literals untouched and replacing
 * names only in the text between them. Each constructor first runs the base connection
 * constructor, then sets the owner code, which both GetTableName and CreateTableNameConverts read.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace lorrevia.com.Bridge.DB{

	//概要：API開発の例で使用しているSQL Server Express。
	//       Administratorからはdbo以下のテーブル名で発行できるが、API開発者の権限
	//       では、Administratorと同一名のテーブル(例：Sample)へアクセスできない。
	//       第2のオーナー名を生成し(Sample)、テーブル名をAdministrator_Sample形式
	//       で記述することを可能にするクラス。
	public class DBConnectionSQLOwner : DBConnectionSQL{

		//*****************************************************************************
		//* Property
		//*****************************************************************************
		public string OwnerCD{

			get{
				return m_OwnerCD;
			}
		}//OwnerCD()

		//*****************************************************************************
		//* Memeber
		//*****************************************************************************
		private string 	m_OwnerCD;
		/// <summary>
		/// Each entry holds two strings: the bare table name, then the owner code, an underscore
		/// and that name.
		/// </summary>
		private string[][] 	m_TableNameConverts;

		//*****************************************************************************
		//* My Method
		//*****************************************************************************
		//SQL Query this database.
		private string[] GetTableName(){
			
			//sqlcmd SQLオーナー情報query
			string 	tQuery = "select name from sys.objects where SUBSTRING(name, 1, @PrefixLength) = @OwnerPrefix and type = 'U'";
			
			List<string> 	tTableNames = new List<string>();

			// Uses base.Connection from inside the constructor, after the base constructor has
			// run.
			using(SqlCommand tCommand = new SqlCommand(tQuery, base.Connection)){

				// Example: owner "ADM" gives the prefix "ADM_" with length 4, so the user table
				// "ADM_Sample" matches and Substring(4) stores "Sample".
				tCommand.Parameters.AddWithValue("@PrefixLength", m_OwnerCD.Length + 1);
				tCommand.Parameters.AddWithValue("@OwnerPrefix", m_OwnerCD + "_");

				using(SqlDataReader tReader = tCommand.ExecuteReader()){
					while(tReader.Read()){
				
						//SQL-query統制上、つねにオーナー名は先頭につく。
						tTableNames.Add(tReader["name"].ToString().Substring(m_OwnerCD.Length + 1));
					}//read record
				}//create reader
			}//create command

			return tTableNames.ToArray();
		}//GetTableName()

		private void CreateTableNameConverts(string[] inTableNames){

			string[][] 	tTableNameConverts = new string[inTableNames.Length][];

			for(int index = 0;index < inTableNames.Length;index++){

				// Example for owner "ADM": ["Sample"] becomes [["Sample", "ADM_Sample"]].
				tTableNameConverts[index] = new string[2]{
																		inTableNames[index],
																		m_OwnerCD + "_" + inTableNames[index]
																	};
			}

			m_TableNameConverts = tTableNameConverts;
		}//CreateTableNameConverts()

		//SQL文のテーブル名を変更する
		public override string ConvertTableName(string inSQL){

			return ConvertSQL_TableNames(inSQL, m_TableNameConverts);
		}//ConvertTableName()

		/// <summary>
		/// Example with the pair Sample to ADM_Sample: "select * from Sample where n = 'Sample'"
		/// becomes "select * from ADM_Sample where n = 'Sample'". A doubled quote inside a literal,
		/// as in 'it''s', closes and reopens a literal with nothing between, so the literal comes
		/// through unchanged.
		/// </summary>
		public static string ConvertSQL_TableNames(string inSQL, string[][] inTableNameConverts){
			
			bool	tInBarket = false;
			StringBuilder	tResult = new StringBuilder();
			StringBuilder	tProcess = new StringBuilder();

			for(int tIndex = 0;tIndex < inSQL.Length;tIndex++){
				
				// An opening quote sends the pending text through ChangeTableNames; a closing
				// quote copies the whole literal, quotes included, without changes.
				if(inSQL.Substring(tIndex, 1) == "'"){
					
					if(tInBarket){
						//予約語(カッコ内での処理)
						tProcess.Append(inSQL.Substring(tIndex, 1));

						tResult.Append(tProcess.ToString());
						tInBarket = false;
						tProcess = new StringBuilder();
					}//end if
					else{
						//プレ予約語(カッコ内の手前での処理)
						tResult.Append(ChangeTableNames(tProcess.ToString(), inTableNameConverts));
						
						tInBarket = true;
						tProcess = new StringBuilder();
						tProcess.Append(inSQL.Substring(tIndex, 1));
					}//end else
				}//end if "
				else{
					//通常処理
					tProcess.Append(inSQL.Substring(tIndex, 1));
				}//end else ""
			}//end for
			
			// An odd number of quotes leaves a literal open at the end, so the method throws
			// instead of returning part of the statement.
			if(tInBarket){
				throw new DBUserException("SQL Quotation mark Error:" + inSQL);
			}
			
			// Text after the last closing quote, or the whole statement when it had no quotes,
			// still needs converting.
			tResult.Append(ChangeTableNames(tProcess.ToString(), inTableNameConverts));

			return tResult.ToString();
		}//ConvertSQL_TableNames()
		
		private static string ChangeTableNames(string inSQL, string[][] inTableNameConverts){
			
			// Empty segments occur before a leading quote and between adjacent literals.
			if(inSQL.Length == 0){
				return string.Empty;
			}
			
			for(int tIndex = 0;tIndex < inTableNameConverts.Length;tIndex++){
				// Replace is case-sensitive and also matches inside longer words, so "Sample"
				// turns "SampleLog" into "ADM_SampleLog"; the pairs apply in array order, each to
				// the result of the one before.
				inSQL = inSQL.Replace(inTableNameConverts[tIndex][0], inTableNameConverts[tIndex][1]);
			}
			
			return inSQL;
		}//end ChangeTableNames()

		//*****************************************************************************
		//* Constructor
		//*****************************************************************************
		public DBConnectionSQLOwner(
			string inAPPName,
			string inDB_FQDN,
			string inDB_DBName,
			string inDB_UserCD,
			string inDB_Password,
			string inOwnerCD,
			string[] inTableNames
		) : base(
			inAPPName,
			inDB_FQDN,
			inDB_DBName,
			inDB_UserCD,
			inDB_Password
		){

			// Set before CreateTableNameConverts, which builds the prefixed names from it.
			m_OwnerCD = inOwnerCD;
			
			CreateTableNameConverts(inTableNames);
		}//costructor
		
		public DBConnectionSQLOwner(
			string inAPPName,
			string inDB_FQDN,
			string inDB_Port,
			string inDB_DBName,
			int inConnectionTimeoutSeconds,
			int inMaxPoolSize,
			string inDB_UserCD,
			string inDB_Password,
			string inOwnerCD,
			string[] inTableNames
		) : base(
			inAPPName,
			inDB_FQDN,
			inDB_Port,
			inDB_DBName,
			inConnectionTimeoutSeconds,
			inMaxPoolSize,
			inDB_UserCD,
			inDB_Password
		){

			m_OwnerCD = inOwnerCD;
			
			CreateTableNameConverts(inTableNames);
		}//constructor
		
		//SQL Query する
		public DBConnectionSQLOwner(
			string inAPPName,
			string inDB_FQDN,
			string inDB_DBName,
			string inDB_UserCD,
			string inDB_Password,
			string inOwnerCD
		) : base(
			inAPPName,
			inDB_FQDN,
			inDB_DBName,
			inDB_UserCD,
			inDB_Password
		){

			m_OwnerCD = inOwnerCD;

			// Without a caller-supplied list the names are read from the database, so the
			// connection is used during construction and m_OwnerCD must be set first.
			CreateTableNameConverts(GetTableName());
		}//costructor
		
		public DBConnectionSQLOwner(
			string inAPPName,
			string inDB_FQDN,
			string inDB_Port,
			string inDB_DBName,
			int inConnectionTimeoutSeconds,
			int inMaxPoolSize,
			string inDB_UserCD,
			string inDB_Password,
			string inOwnerCD
		) : base(
			inAPPName,
			inDB_FQDN,
			inDB_Port,
			inDB_DBName,
			inConnectionTimeoutSeconds,
			inMaxPoolSize,
			inDB_UserCD,
			inDB_Password
		){

			m_OwnerCD = inOwnerCD;

			CreateTableNameConverts(GetTableName());
		}//constructor
	}//DBConnectionSQLOwner()
}//lorrevia.com.Bridge.DB
