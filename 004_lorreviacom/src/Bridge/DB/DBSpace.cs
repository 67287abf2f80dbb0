/*
 * Reports SQL Server storage use for the connected database from two catalog queries.
 * sys.database_files gives each file's size in pages, and sys.dm_db_partition_stats joined to
 * sys.objects gives each partition's reserved and used pages. Each result row becomes a read-only
 * member object, and GetDBSpace adds them up into three byte totals. All page counts become bytes
 * at 8 × 1024 bytes per page.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace lorrevia.com.Bridge.DB{

	public class DBSpace{

		public static DBSpace_ObjectMember[] GetObjectMembers(SqlConnection inSqlConnection, int inCommandTimeoutSeconds){
			
			// Returns one row per partition of every object, system objects included, ordered by
			// object name.
			SqlCommand 	tSqlCommand = new SqlCommand(
				"select name, type, index_id, row_count, reserved_page_count, used_page_count from sys.dm_db_partition_stats, sys.objects where sys.dm_db_partition_stats.object_id = sys.objects.object_id order by name",
				inSqlConnection
			);
			
			// Applies the caller's timeout in seconds; SqlCommand treats 0 as no limit.
			tSqlCommand.CommandTimeout = inCommandTimeoutSeconds;

			List<DBSpace_ObjectMember> tObjectMemberList = new List<DBSpace_ObjectMember>();

			using(SqlDataReader tSqlDataReader = tSqlCommand.ExecuteReader()){
				while(tSqlDataReader.Read()){				
					tObjectMemberList.Add(new DBSpace_ObjectMember(tSqlDataReader));
				}
			}

			return tObjectMemberList.ToArray();
		}//GetObjectMembers()

		public static DBSpace_FileMember[] GetFileMembers(SqlConnection inSqlConnection, int inCommandTimeoutSeconds){

			SqlCommand 	tSqlCommand = new SqlCommand(
				"select name, type, state, size from sys.database_files order by name",
				inSqlConnection
			);
			
			tSqlCommand.CommandTimeout = inCommandTimeoutSeconds;

			List<DBSpace_FileMember> tFileMemberList = new List<DBSpace_FileMember>();

			using(SqlDataReader tSqlDataReader = tSqlCommand.ExecuteReader()){
				while(tSqlDataReader.Read()){
					tFileMemberList.Add(new DBSpace_FileMember(tSqlDataReader));
				}
			}

			return tFileMemberList.ToArray();
		}//GetFileMembers()

		public static void GetDBSpace(SqlConnection inSqlConnection, int inCommandTimeoutSeconds, out long outAllocateBytes, out long outReservedBytes, out long outUsedBytes){

			// The outputs start at zero, so an empty result still yields 0 for each total.
			outAllocateBytes = 0;
			outReservedBytes = 0;
			outUsedBytes = 0;
			
			// Only online row-data files count toward the allocated total. GetFileMembers closes
			// its reader before returning, so the second query can run on the same connection.
			foreach(DBSpace_FileMember tFileMember in GetFileMembers(inSqlConnection, inCommandTimeoutSeconds)){

				if(tFileMember.FileType == DBSpace_FileMember.FileTypeCode.RowData
						&& tFileMember.StateType == DBSpace_FileMember.StateTypeCode.Online){
					
					outAllocateBytes += tFileMember.AllocateBytes;
				}
			}
			
			// Every partition row is added, system and user objects alike, so the reserved and
			// used totals include system tables.
			foreach(DBSpace_ObjectMember tObjectMember in GetObjectMembers(inSqlConnection, inCommandTimeoutSeconds)){
				
				outReservedBytes += tObjectMember.ReservedBytes;
				outUsedBytes += tObjectMember.UsedBytes;
			}
		}//GetDBSpace()
	}//DBSpace
	
	/// <summary>
	/// Holds one row of sys.database_files, with the file size kept as a page count.
	/// </summary>
	public class DBSpace_FileMember{

		//*****************************************************************************
		//* Property
		//*****************************************************************************
		public string Name{
			
			get;
			private set;
		}//Name()

		public FileTypeCode FileType{
			
			get;
			private set;
		}//FileType()

		public StateTypeCode StateType{
			
			get;
			private set;
		}//StateType()

		//page count(8Kbyte/page)
		public long AllocatePageCount{
			
			get;
			private set;
		}//AllocatePageCount()

		public long AllocateBytes{
			
			get{
				// Example: 1,280 pages × 8 × 1024 = 10,485,760 bytes, computed in long arithmetic.
				return AllocatePageCount * 8 * 1024;
			}
		}//AllocateBytes()

		//FileType
		public enum FileTypeCode{
			RowData = 100,
			Log = 200,
			Other = 900,
		}//FileTypeCode

		//StatueType
		public enum StateTypeCode{
			Online = 100,
			OffLine = 200,
			Other = 900,
		}//StateTypeCode

		//*****************************************************************************
		//* Constructor
		//*****************************************************************************
		//SqlDataReaderを渡し、読み込みを行う
		internal DBSpace_FileMember(SqlDataReader inSqlDataReader){
			
			Name = inSqlDataReader["name"].ToString();
			
			string 	tType = inSqlDataReader["type"].ToString();

			// In sys.database_files, type 0 is a rows data file and 1 a log file; every other
			// value becomes Other.
			if(tType == "0"){
				FileType = FileTypeCode.RowData;
			}
			else if(tType == "1"){
				FileType = FileTypeCode.Log;
			}
			else{
				FileType = FileTypeCode.Other;
			}
			
			string 	tState = inSqlDataReader["state"].ToString();
			
			// State 0 is ONLINE and 6 is OFFLINE; other states, such as restoring or recovering,
			// become Other.
			if(tState == "0"){
				StateType = StateTypeCode.Online;
			}
			else if(tState == "6"){
				StateType = StateTypeCode.OffLine;
			}
			else{
				StateType = StateTypeCode.Other;
			}

			int tSize;
			
			// A non-numeric size, or DBNull read as an empty string, throws DBUserException
			// instead of loading.
			if(int.TryParse(inSqlDataReader["size"].ToString(), out tSize) == false){
				throw new DBUserException("Value Error -- DBSpace_FileMember : size : " + inSqlDataReader["size"].ToString());
			}
			
			AllocatePageCount = tSize;
			
		}//constructor
	}//DBSpace_FileMember
	
	/// <summary>
	/// Holds one partition row from sys.dm_db_partition_stats with its object's name and type; an
	/// object with several partitions or indexes produces several members with the same name.
	/// </summary>
	public class DBSpace_ObjectMember{
		
		//*****************************************************************************
		//* Property
		//*****************************************************************************
		public string Name{
			
			get;
			private set;
		}//Name()
		
		public ObjectTypeCode ObjectType{
			
			get;
			private set;
		}//ObjectType()

		//table item row count
		public long RowCount{
			
			get;
			private set;
		}//RowCount()

		public long ReservedPageCount{

			get;
			private set;
		}//ReservedPageCount()
		
		public long ReservedBytes{
			
			get{
				return ReservedPageCount * 8 * 1024;
			}
		}//ReservedBytes()
		
		public long UsedPageCount{
			
			get;
			private set;
		}//UsedPageCount()
		
		public long UsedBytes{
			
			get{
				return UsedPageCount * 8 * 1024;
			}
		}//UsedBytes()

		//this object type
		public enum ObjectTypeCode{
			System = 100,
			User = 200,
		}//ObjectType

		//*****************************************************************************
		//* Constructor
		//*****************************************************************************
		//SqlDataReaderを渡し、読み込みを行う
		internal DBSpace_ObjectMember(SqlDataReader inSqlDataReader){
			
			Name = inSqlDataReader["name"].ToString();
			
			// Only type "U", a user table, counts as User; every other object type, such as views
			// or internal tables, becomes System.
			if(inSqlDataReader["type"].ToString() == "U"){
				ObjectType = ObjectTypeCode.User;
			}
			else{
				ObjectType = ObjectTypeCode.System;
			}
			
			int 	tValue;
			
			// Each count is parsed as int before widening to long, so a value above 2,147,483,647,
			// or an empty DBNull value, throws DBUserException.
			if(int.TryParse(inSqlDataReader["row_count"].ToString(), out tValue) == false){
				throw new DBUserException("Value Error -- DB Space : row_count : " + inSqlDataReader["row_count"].ToString());
			}
			
			RowCount = tValue;
			
			if(int.TryParse(inSqlDataReader["reserved_page_count"].ToString(), out tValue) == false){
				throw new DBUserException("Value Error -- DB Space : reserved_page_count : " + inSqlDataReader["reserved_page_count"].ToString());
			}
			
			ReservedPageCount = tValue;
			
			if(int.TryParse(inSqlDataReader["used_page_count"].ToString(), out tValue) == false){
				throw new DBUserException("Value Error -- DB Space : used_page_count : " + inSqlDataReader["used_page_count"].ToString());
			}

			UsedPageCount = tValue;
		}//constructor
	}//DBSpace_ObjectMember
}//lorrevia.com.Bridge.DB
