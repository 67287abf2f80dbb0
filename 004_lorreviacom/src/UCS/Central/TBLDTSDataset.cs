/*
 * Maps one row of table E01T to an object and back: static readers run a SELECT through a
 * connection or transaction owner and build one instance per row, and instance methods write the
 * current field values back as INSERT, UPDATE or DELETE text inside a transaction. Column E01903
 * serves as a row version: updates and deletes match on it, and updates raise it by one, so a
 * stale copy changes no rows and throws. The settings block in column E01900 is packed into one
 * string by the private Information property and unpacked into separate public properties.
 * EncodeString and the Restore methods carry a whole record as an encrypted string and write it
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// Each instance holds one E01T row; the base class provides GetSQLCommand and CommandTimeout.
	/// </summary>
	public class TBLDTSDataset : TBLBaseOwner
	{
		/// <summary>
		/// The {0} slot takes a key already quoted by DBTableSQLBase.SetDBString, so the caller
		/// passes a raw key.
		/// </summary>
		private const string c_UniqueSelect = "Select * From E01T Where E01000 = {0}";
		/// <summary>
		/// UPDLOCK makes SQL Server hold an update lock on the row until the surrounding
		/// transaction ends, which is why only transaction overloads use this query.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From E01T with (UPDLOCK) Where E01000 = {0}";

		/// <summary>
		/// EncodeString and doSetEncodeString both build their CryptoP2 from this same constant, so
		/// a string can only be restored with the key that encoded it.
		/// </summary>
		private const string c_EncodeKey = "ENCODE_KEY_PLACEHOLDER";
		//--------------------------------------------------------------------------------------
		#region GetDB
		public static TBLDTSDataset[] GetTBLDTSDatasets(String inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// inSelect is run as given, so it must select every column that SetRecord reads.
			return doGetTBLDTSDatasets(GetSQLCommand(inSelect,inUCSDBConnectOwner));
		}

		public static TBLDTSDataset[] GetTBLDTSDatasets(String inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			return doGetTBLDTSDatasets(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
		}

		public static TBLDTSDataset[] GetTBLDTSDatasets(String inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			return doGetTBLDTSDatasets(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
		}

		public static TBLDTSDataset[] GetTBLDTSDatasets(String inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			return doGetTBLDTSDatasets(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Shared by the four list overloads; it turns each row into an instance through the reader
		/// constructor and returns an empty array when nothing matches.
		/// </summary>
		private static TBLDTSDataset[] doGetTBLDTSDatasets(SqlCommand incmd)
		{
			List<TBLDTSDataset> result = new List<TBLDTSDataset>();

			using (SqlDataReader reader = incmd.ExecuteReader())
			{
				while (reader.Read())
				{
					TBLDTSDataset work = new TBLDTSDataset(reader);
					result.Add(work);
				}
			}

			return result.ToArray();
		}
		//--------------------------------------------------------------------------------------
		public static TBLDTSDataset GetTBLDTSDataset(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
		{
			// Primary key lookup; the result is null when no row has this E01000 value.
			return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
		}

		public static TBLDTSDataset GetTBLDTSDataset(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
		}

		public static TBLDTSDataset GetTBLDTSDataset(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		public static TBLDTSDataset GetTBLDTSDataset(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Reads the row under an update lock so the caller can change it later in the same
		/// transaction while other writers wait.
		/// </summary>
		public static TBLDTSDataset GetTBLDTSDatasetWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		public static TBLDTSDataset GetTBLDTSDatasetWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Only the first row is read. The HasRows check and the Read check both lead to null, so
		/// callers must test for null rather than expect an exception.
		/// </summary>
		private static TBLDTSDataset doGetTBLDTSDataset(SqlCommand incmd)
		{
			using (SqlDataReader reader = incmd.ExecuteReader())
			{
				if (!reader.HasRows) return null;

				if (!reader.Read()) return null;

				return new TBLDTSDataset(reader);
			}
		}


		//--------------------------------------------------------------------------------------
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Uses the base class CommandTimeout when the caller gives none.
			Insert(inUCSDBTransactionOwner, CommandTimeout);
		}

		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upCount = cmd.ExecuteNonQuery();

				// Anything other than exactly one inserted row is reported as
				// SQLNonQueryException.
				if (upCount == 1) return;

				throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
			}
		}

		private String InsertSQL()
		{
			// Both times are stamped here, before the SQL text is built. For example, a new record
			// inserted at 10:00 stores 10:00 in both E01901 and E01902.
			CreateTime = UTCDateTime.NowDateTime;
			UpdateTime.DateTime = CreateTime.DateTime;

			return doGetInserSQL();
		}

		/// <summary>
		/// The current UpdateCount is written unchanged, so a record built by the default
		/// constructor is inserted with version 0.
		/// </summary>
		private String doGetInserSQL()
		{
			return "insert into E01T (E01000,E01001,E01002,E01003,E01100,E01110,E01900,E01901,E01902,E01903) values (" +
						DBTableSQLBase.SetDBString(DatasetID) + "," +
						DBTableSQLBase.SetDBString(DatasetCD) + "," +
						DBTableSQLBase.SetDBBoolString(AllowUpload) + "," +
						DBTableSQLBase.SetDBInt((int)DTSDatasetType) + "," +
						DBTableSQLBase.SetDBInt((int)DTSStorageType) + "," +
						DBTableSQLBase.SetDBString_Null(AWSCertificateID) + "," +
						DBTableSQLBase.SetDBString(Information) + "," +
						DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
						DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
						DBTableSQLBase.SetDBInt(UpdateCount) + ")";
		}


		//--------------------------------------------------------------------------------------
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// With no expected version given, the in-memory UpdateCount is used, which is the
			// version this copy was read with.
			Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
		}

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// Optimistic update. If UpdateCount is 5, the SQL sets E01903 to 6 WHERE E01903 = 5. If
		/// another writer has already moved the row to 6, no row matches, the exception is thrown,
		/// and the object goes back to 5 and its old UpdateTime.
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			int		oldCount = UpdateCount;
			// UpdateTime is copied into a new UTCDateTime so the old value stays as it was when
			// UpdateSQL replaces the property.
			UTCDateTime	oldTime = new UTCDateTime(UpdateTime.DateTime);

			try
			{
				using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
				{
					int upCount = cmd.ExecuteNonQuery();

					// Zero rows mean the key is gone or the version no longer matches.
					if (upCount != 1)
					{
						UpdateCount = oldCount;
						UpdateTime = oldTime;

						throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
					}
				}
			}
			catch
			{
				// Also covers errors thrown while building or running the command, so a failed
				// update never leaves the object with a raised count.
				UpdateCount = oldCount;
				UpdateTime = oldTime;

				throw;
			}
		}

		private String UpdateSQL(int inUpCount)
		{
			// The counter is raised before the text is built: the new value goes into SET, while
			// inUpCount stays in WHERE.
			UpdateCount += 1;
			UpdateTime = UTCDateTime.NowDateTime;

			return doGetUpadateSQL(inUpCount);
		}

		/// <summary>
		/// E01000 is only in the WHERE clause, so the key is never changed by an update. E01901 is
		/// written back with its current value.
		/// </summary>
		private String doGetUpadateSQL(int inUpCount)
		{
			return "UPDATE E01T SET E01001=" + DBTableSQLBase.SetDBString(DatasetCD) +
				 ",E01002=" + DBTableSQLBase.SetDBBoolString(AllowUpload) +
				 ",E01003=" + DBTableSQLBase.SetDBInt((int)DTSDatasetType) +
				 ",E01100=" + DBTableSQLBase.SetDBInt((int)DTSStorageType) +
				 ",E01110=" + DBTableSQLBase.SetDBString_Null(AWSCertificateID) +
				 ",E01900=" + DBTableSQLBase.SetDBString(Information) +
				 ",E01901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) +
				 ",E01902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) +
				 ",E01903=" + DBTableSQLBase.SetDBInt(UpdateCount) +
				" WHERE E01000 = " + DBTableSQLBase.SetDBString(DatasetID) + 
				" and   E01903 = " + DBTableSQLBase.SetDBInt(inUpCount);
		}

		//--------------------------------------------------------------------------------------
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Deletes only if the row still has the version this copy holds; otherwise zero rows
			// match and the method throws.
			Delete(inUCSDBTransactionOwner, UpdateCount);
		}

		public void Delete (UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			using (SqlCommand cmd = GetSQLCommand("Delete from E01T WHERE E01000 = " + DBTableSQLBase.SetDBString(DatasetID) +
														" and E01903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upCount = cmd.ExecuteNonQuery();

				if (upCount == 1) return;

				throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
			}
		}
		//--------------------------------------------------------------------------------------
		public void Restore_Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, String inDatasetID, String inEncodeString)
		{
			// Every stored field, including times and UpdateCount, is taken from the decoded
			// string. Unlike Insert, no new timestamps are stamped.
			doSetEncodeString(inDatasetID, inEncodeString);

			using (SqlCommand cmd = GetSQLCommand(doGetInserSQL(), inUCSDBTransactionOwner, CommandTimeout))
			{
				int upCount = cmd.ExecuteNonQuery();

				if (upCount == 1) return;

				throw new SQLNonQueryException("Restore_Insert  Error : UpCount=" + upCount.ToString());
			}
		}

		public void Restore_Update(UCSDBTransactionOwner inUCSDBTransactionOwner, String inDatasetID, String inEncodeString)
		{
			// The version is captured before decoding overwrites UpdateCount. WHERE then matches
			// the version this object held, while SET writes the count, times and other fields
			// taken from the string.
			int	oldCount = UpdateCount;

			doSetEncodeString(inDatasetID, inEncodeString);

			using (SqlCommand cmd = GetSQLCommand(doGetUpadateSQL(oldCount), inUCSDBTransactionOwner, CommandTimeout))
			{
				int upCount = cmd.ExecuteNonQuery();

				if (upCount == 1) return;

				throw new SQLNonQueryException("Restore_Update Error : UpCount=" + upCount.ToString());
			}
		}

		/// <summary>
		/// Reverses EncodeString: it decrypts, splits into fields, and assigns slots 0 to 5 and 9
		/// to 12, skipping the empty slots 6 to 8. inDatasetID is not read; the key comes from slot
		/// 0.
		/// </summary>
		private void doSetEncodeString(String inDatasetID, String inEncodeString)
		{
			CryptoP2	crypt = new CryptoP2(c_EncodeKey);
			BSTRX	plain = new BSTRX(crypt.Decode(inEncodeString), BSTRX.StringStyle.Plain);

			DatasetID = plain[0];
			DatasetCD = plain[1];
			// bool.Parse accepts the "True" or "False" written by bool.ToString, and int.Parse
			// throws on malformed text, so a damaged string fails here before any SQL runs.
			AllowUpload = bool.Parse(plain[2]);
			DTSDatasetType = (DTSDatasetTypeCode)(int.Parse(plain[3]));
			DTSStorageType = (DTSStorageTypeCode)(int.Parse(plain[4]));
			AWSCertificateID = plain[5];
			// Setting Information also fills every settings property through its setter.
			Information = plain[9];
			CreateTime = new UTCDateTime(plain[10]);
			UpdateTime = new UTCDateTime(plain[11]);
			UpdateCount = int.Parse(plain[12]);
		}

		//--------------------------------------------------------------------------------------
		public TBLDTSDataset() { ClearRecord(); }
		/// <summary>
		/// The reader must already be on a row; SetRecord reads the columns by name.
		/// </summary>
		public TBLDTSDataset(SqlDataReader inSqlReader) { SetRecord(inSqlReader); }

		/// <summary>
		/// Defaults for a new record: a fresh GUID key, version 0, and initial times until Insert
		/// stamps them.
		/// </summary>
		private void ClearRecord()
		{
			DatasetID = GUID.GetGUID();
			DatasetCD = string.Empty;
			AllowUpload = true;
			DTSDatasetType = DTSDatasetTypeCode.Standard;
			DTSStorageType = DTSStorageTypeCode.Standard;
			AWSCertificateID = string.Empty;
			CreateTime = UTCDateTime.InitialDateTime;
			UpdateTime = UTCDateTime.InitialDateTime;
			UpdateCount = 0;

			// Information Info
			DatasetName = string.Empty;
			UploadTimeoutMinutes = 10;
			UploadTimeoutRepeatMinutes = 30;
			DownloadTimeoutMinutes = 10;
			DownloadTimeoutRepeatMinutes = 30;
			AllowUploadOtherLinkUsers = false;
			AllowDownloadOtherLinkUsers = false;
			// -1 is the value new records store for both of these settings.
			DataExpireDays = -1;
			DataMaximumGeneration = -1;
			AllowPipelineDownload = false;
			S3ServerSideEncoding = false;
			S3RegionSystemName = string.Empty;
			S3BucketName = string.Empty;
		}

		/// <summary>
		/// The E01900 text is unpacked by the Information setter, so a malformed settings block
		/// throws here while the row is being read.
		/// </summary>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			DatasetID = DBSQLControl.GetDBString(inSqlReader["E01000"]);
			DatasetCD = DBSQLControl.GetDBString(inSqlReader["E01001"]);
			AllowUpload = DBSQLControl.GetDBBoolString (inSqlReader["E01002"]);
			DTSDatasetType = (DTSDatasetTypeCode)(DBSQLControl.GetDBInt(inSqlReader["E01003"]));
			DTSStorageType = (DTSStorageTypeCode)(DBSQLControl.GetDBInt(inSqlReader["E01100"]));
			// A NULL certificate column becomes an empty string, so this property is not null
			// after a read.
			AWSCertificateID = DBSQLControl.GetDBString_Null(inSqlReader["E01110"], string.Empty);
			Information = DBSQLControl.GetDBString(inSqlReader["E01900"]);
			CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E01901"]);
			UpdateTime = DBSQLControl.GetDBUTCDateTime (inSqlReader["E01902"]);
			UpdateCount = DBSQLControl.GetDBInt(inSqlReader["E01903"]);
		}

		//--------------------------------------------------------------------------------------
		public String EncodeString
		{
			// Packs the stored columns into 13 slots, with slots 6 to 8 left empty. Times keep
			// milliseconds so they survive the round trip through doSetEncodeString.
			get
			{
				BSTRX	plain = new BSTRX(13);

				plain[0] = DatasetID;
				plain[1] = DatasetCD;
				plain[2] = AllowUpload.ToString();
				plain[3] = ((int)DTSDatasetType).ToString();
				plain[4] = ((int)DTSStorageType).ToString();
				plain[5] = AWSCertificateID;
				plain[6] = string.Empty;
				plain[7] = string.Empty;
				plain[8] = string.Empty;
				plain[9] = Information;
				plain[10] = CreateTime.SaveDateTimeWithMillisec;
				plain[11] = UpdateTime.SaveDateTimeWithMillisec;
				plain[12] = UpdateCount.ToString();

				CryptoP2 crypt = new CryptoP2(c_EncodeKey);

				return crypt.Encode(plain.Plain);
			}
		}

		//--------------------------------------------------------------------------------------

		public String DatasetID { get; private set; }
		/// <summary>
		/// DatasetID has a private setter; it is assigned only by ClearRecord, SetRecord and
		/// doSetEncodeString.
		/// </summary>
		public String DatasetCD { get; set; }
		public bool AllowUpload { get; set; }
		public DTSDatasetTypeCode DTSDatasetType { get; set; }
		public DTSStorageTypeCode DTSStorageType { get; set; }
		public String AWSCertificateID { get; set; }
		/// <summary>
		/// CreateTime, UpdateTime and UpdateCount have private setters; they change only through
		/// reads, Insert, Update and restore.
		/// </summary>
		public UTCDateTime CreateTime { get; private set; }
		public UTCDateTime UpdateTime { get; private set; }
		/// <summary>
		/// UpdateCount is the row version matched in the WHERE clause by Update and Delete.
		/// </summary>
		public int UpdateCount { get; private set; }


		//-----------------------Information欄Info-----------------------------------------
		private String Information
		{
			// Joins the thirteen settings in a fixed order into one Base64Extension string for
			// column E01900. The setter reads the same indices, so the two must stay in step when
			// a setting is added.
			get
			{
				BSTRX	plain = new BSTRX(13);

				plain[0] = DatasetName;
				plain[1] = UploadTimeoutMinutes.ToString();
				plain[2] = UploadTimeoutRepeatMinutes.ToString();
				plain[3] = DownloadTimeoutMinutes.ToString();
				plain[4] = DownloadTimeoutRepeatMinutes.ToString();
				plain[5] = AllowUploadOtherLinkUsers.ToString();
				plain[6] = AllowDownloadOtherLinkUsers.ToString();
				plain[7] = DataExpireDays.ToString();
				plain[8] = DataMaximumGeneration.ToString();
				plain[9] = AllowPipelineDownload.ToString();
				plain[10] = S3ServerSideEncoding.ToString();
				plain[11] = S3RegionSystemName;
				plain[12] = S3BucketName;

				return plain.Base64Extension;
			}
			set
			{
				// Expects all thirteen slots. int.Parse and bool.Parse throw on bad text, so the
				// properties assigned before the bad slot keep their new values.
				BSTRX	work = new BSTRX(value, BSTRX.StringStyle.Base64Extension);

				DatasetName = work[0];
				UploadTimeoutMinutes = int.Parse(work[1]);
				UploadTimeoutRepeatMinutes = int.Parse(work[2]);
				DownloadTimeoutMinutes = int.Parse(work[3]);
				DownloadTimeoutRepeatMinutes = int.Parse(work[4]);
				AllowUploadOtherLinkUsers = bool.Parse(work[5]);
				AllowDownloadOtherLinkUsers = bool.Parse(work[6]);
				DataExpireDays = int.Parse(work[7]);
				DataMaximumGeneration = int.Parse(work[8]);
				AllowPipelineDownload = bool.Parse(work[9]);
				S3ServerSideEncoding = bool.Parse(work[10]);
				S3RegionSystemName = work[11];
				S3BucketName = work[12];
			}
		}

		//--------------------------------------------------------------------------------------

		public String DatasetName { get; set; }
		public int UploadTimeoutMinutes { get; set; }
		public int UploadTimeoutRepeatMinutes { get; set; }
		public int DownloadTimeoutMinutes { get; set; }
		public int DownloadTimeoutRepeatMinutes { get; set; }
		public bool AllowUploadOtherLinkUsers { get; set; }
		public bool AllowDownloadOtherLinkUsers { get; set; }
		public int DataExpireDays { get; set; }
		public int DataMaximumGeneration { get; set; }
		public bool AllowPipelineDownload { get; set; }
		public bool S3ServerSideEncoding { get; set; }
		public String S3RegionSystemName { get; set; }
		public String S3BucketName { get; set; }


		//--------------------------------------------------------------------------------------
		public static TBLDTSDataset[] GetTBLDTSDatasetPage(String inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Forwards the base class CommandTimeout.
			return GetTBLDTSDatasetPage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
		}

		public static TBLDTSDataset[] GetTBLDTSDatasetPage(String inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			List<TBLDTSDataset> result = new List<TBLDTSDataset>();

			// PageControl wraps inSelect into a script that returns the requested rows; the reader
			// loop below then gathers one row from each result set.
			using (SqlCommand cmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
			{
				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						result.Add(new TBLDTSDataset(reader));
						// Each FETCH of the page script returns its own one-row result set, so after
						// reading a row the reader moves to the next result.
						reader.NextResult();
					}
				}
			}

			return result.ToArray();
		}
		#endregion
	}
}
