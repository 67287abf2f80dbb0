/*
 * Builds commands for owner databases the way TBLBaseCommon does, with an added rewrite step. When
 * the connection or transaction reports IsSharedOwnerDB, each SQL text first goes through
 * SQLQualification with the owner code, so the listed base table names can be mapped to
 * owner-prefixed names. The mapping for each owner code is built once and cached in a static
 * dictionary guarded by a lock on the TBLBaseOwner type. It is then handed to
 * DBConnectionSQLOwner.ConvertSQL_TableNames for the actual rewrite. Timeouts are read lazily from
 * the same configuration as TBLBaseCommon but kept in separate static fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    public class TBLBaseOwner
    {
        /// <summary>
        /// Separate from TBLBaseCommon's field, so setting one class's CommandTimeout does not
        /// change the other's.
        /// </summary>
        private static int? s_CommandTimeout = null;
        private static int? s_LongUpdateCommandTimeout = null;
        #region common method

        public static int CommandTimeout
        {
            get
            {
                if (!s_CommandTimeout.HasValue)
                {
                    s_CommandTimeout = UCSDBConnectCommon.INICentralENV_AccessInfo.CommandTimeoutSeconds;
                }
                return s_CommandTimeout.Value;
            }
            set
            {
                s_CommandTimeout = value;
            }
        }

        public static int LongUpdateCommandTimeout
        {
            get
            {
                if (!s_LongUpdateCommandTimeout.HasValue)
                {
                    s_LongUpdateCommandTimeout = UCSDBConnectCommon.INICentralENV_AccessInfo.LongUpdateCommandTimeoutSeconds;
                }
                return s_LongUpdateCommandTimeout.Value;
            }
            set
            {
                s_LongUpdateCommandTimeout = value;
            }
        }

        /// <summary>
        /// The rewrite happens before the SqlCommand is created, so CommandText already holds the
        /// owner-specific names; when the connection is not a shared owner database the SQL is used
        /// unchanged.
        /// </summary>
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            if (inUCSDBConnectOwner.IsSharedOwnerDB)
            {
                inSelect = SQLQualification(inSelect, inUCSDBConnectOwner.OwnerCD);
            }
            SqlCommand cmd = new SqlCommand(inSelect, inUCSDBConnectOwner.SQLConnection);
            cmd.CommandTimeout = CommandTimeout;
            return cmd;
        }

        public static SqlCommand GetSQLCommand(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            if (inUCSDBConnectOwner.IsSharedOwnerDB)
            {
                inSelect = SQLQualification(inSelect, inUCSDBConnectOwner.OwnerCD);
            }
            SqlCommand cmd = new SqlCommand(inSelect, inUCSDBConnectOwner.SQLConnection);
            cmd.CommandTimeout = inCommandTimeout;
            return cmd;
        }

        /// <summary>
        /// The transaction overloads check IsSharedOwnerDB and take OwnerCD from the transaction
        /// wrapper rather than from a connection.
        /// </summary>
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            if (inUCSDBTransactionOwner.IsSharedOwnerDB)
            {
                inSelect = SQLQualification(inSelect, inUCSDBTransactionOwner.OwnerCD);
            }
            SqlCommand cmd = new SqlCommand(inSelect, inUCSDBTransactionOwner.Connection, inUCSDBTransactionOwner.Transaction);
            cmd.CommandTimeout = CommandTimeout;
            return cmd;
        }

        public static SqlCommand GetSQLCommand(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            if (inUCSDBTransactionOwner.IsSharedOwnerDB)
            {
                inSelect = SQLQualification(inSelect, inUCSDBTransactionOwner.OwnerCD);
            }
            SqlCommand cmd = new SqlCommand(inSelect, inUCSDBTransactionOwner.Connection, inUCSDBTransactionOwner.Transaction);
            cmd.CommandTimeout = inCommandTimeout;
            return cmd;
        }

        /// <summary>
        /// The command comes from GetSQLCommand, so the shared-database rewrite applies here too.
        /// </summary>
        public static int ExecuteNonQuery(string inSQL, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBConnectOwner, CommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static int ExecuteNonQuery(string inSQL, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBConnectOwner, inCommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static int ExecuteNonQuery(string inSQL, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBTransactionOwner, CommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static int ExecuteNonQuery(string inSQL, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBTransactionOwner, inCommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region Shared Qualification

        /// <summary>
        /// Maps an owner code to its table-name pairs; entries are added once and never removed, so
        /// it grows by one entry for each distinct owner code seen.
        /// </summary>
        private static Dictionary<string, string[][]> s_TableNameQualificationDictionary = new Dictionary<string, string[][]>();
        /// <summary>
        /// Example: with owner code "K7", the pair {"A01T", "K7_A01T"} is among those passed,
        /// together with the SQL, to ConvertSQL_TableNames. The owner code is a dictionary key, so
        /// a null code makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public static string SQLQualification(string inSQL, string inOwnerCD)
        {
            string[][] tableQualifications;
            // Reads and the first fill for an owner code both happen under the lock.
            lock (typeof(TBLBaseOwner))
            {
                if (s_TableNameQualificationDictionary.ContainsKey(inOwnerCD))
                {
                    tableQualifications = s_TableNameQualificationDictionary[inOwnerCD];
                }
                else
                {
                    tableQualifications = CheckTableNameQualifications(inOwnerCD);
                }
            }
            // The conversion runs outside the lock, and the cached array is shared by every caller
            // for that owner code, so any change to it would affect every later rewrite for that
            // owner.
            return DBConnectionSQLOwner.ConvertSQL_TableNames(inSQL, tableQualifications);
        }

        /// <summary>
        /// Checks the dictionary again inside its own lock before building, so a second caller for
        /// the same owner code finds the entry instead of calling Add with a duplicate key, which
        /// would throw ArgumentException. C# locks are re-entrant on the same thread, so being
        /// entered from inside SQLQualification's lock does not block.
        /// </summary>
        private static string[][] CheckTableNameQualifications(string inOwnerCD)
        {
            lock (typeof(TBLBaseOwner))
            {
                if (s_TableNameQualificationDictionary.ContainsKey(inOwnerCD))
                {
                    return s_TableNameQualificationDictionary[inOwnerCD];
                }
                string[][] tableQualifications = GetTableNameQualifications(inOwnerCD);
                s_TableNameQualificationDictionary.Add(inOwnerCD, tableQualifications);
                return tableQualifications;
            }
        }

        /// <summary>
        /// Builds one two-element array per base table: index 0 is the name as written in the SQL,
        /// and index 1 is the owner code, an underscore and that same name. No pair is produced for
        /// any table name outside this list.
        /// </summary>
        private static string[][] GetTableNameQualifications(string inOwnerCD)
        {
            List<string[]> qualificateTables = new List<string[]>()
            {
                new string[]{ "A01T", inOwnerCD + "_A01T" },
                new string[]{ "A03T", inOwnerCD + "_A03T" },
                new string[]{ "A11T", inOwnerCD + "_A11T" },
                new string[]{ "A21T", inOwnerCD + "_A21T" },
                new string[]{ "A22T", inOwnerCD + "_A22T" },
                new string[]{ "A31T", inOwnerCD + "_A31T" },
                new string[]{ "A99T", inOwnerCD + "_A99T" },
                new string[]{ "B01T", inOwnerCD + "_B01T" },
                new string[]{ "B02T", inOwnerCD + "_B02T" },
                new string[]{ "B03T", inOwnerCD + "_B03T" },
                new string[]{ "B04T", inOwnerCD + "_B04T" },
                new string[]{ "C01T", inOwnerCD + "_C01T" },
                new string[]{ "C02T", inOwnerCD + "_C02T" },
                new string[]{ "C11T", inOwnerCD + "_C11T" },
                new string[]{ "C12T", inOwnerCD + "_C12T" },
                new string[]{ "C13T", inOwnerCD + "_C13T" },
                new string[]{ "C21T", inOwnerCD + "_C21T" },
                new string[]{ "C22T", inOwnerCD + "_C22T" },
                new string[]{ "C31T", inOwnerCD + "_C31T" },
                new string[]{ "C99T", inOwnerCD + "_C99T" },
                new string[]{ "D01T", inOwnerCD + "_D01T" },
                new string[]{ "D02T", inOwnerCD + "_D02T" },
                new string[]{ "E01T", inOwnerCD + "_E01T" },
                new string[]{ "E02T", inOwnerCD + "_E02T" },
                new string[]{ "E03T", inOwnerCD + "_E03T" },
                new string[]{ "E04T", inOwnerCD + "_E04T" },
                new string[]{ "J01T", inOwnerCD + "_J01T" },
                new string[]{ "J11T", inOwnerCD + "_J11T" },
                new string[]{ "J13T", inOwnerCD + "_J13T" },
                new string[]{ "J97T", inOwnerCD + "_J97T" },
                new string[]{ "J98T", inOwnerCD + "_J98T" },
                new string[]{ "J99T", inOwnerCD + "_J99T" },
                new string[]{ "K01T", inOwnerCD + "_K01T" },
                new string[]{ "S21T", inOwnerCD + "_S21T" },
                new string[]{ "S33T", inOwnerCD + "_S33T" },
                new string[]{ "V01T", inOwnerCD + "_V01T" },
                new string[]{ "Q01T", inOwnerCD + "_Q01T" },
                new string[]{ "Q02T", inOwnerCD + "_Q02T" },
                new string[]{ "Q03T", inOwnerCD + "_Q03T" },
                new string[]{ "Q04T", inOwnerCD + "_Q04T" },
                new string[]{ "Q05T", inOwnerCD + "_Q05T" },
                new string[]{ "Q11T", inOwnerCD + "_Q11T" },
                new string[]{ "Q12T", inOwnerCD + "_Q12T" },
                new string[]{ "Q13T", inOwnerCD + "_Q13T" },
                new string[]{ "Q14T", inOwnerCD + "_Q14T" },
                new string[]{ "Q17T", inOwnerCD + "_Q17T" },
                new string[]{ "Q18T", inOwnerCD + "_Q18T" },
                new string[]{ "Q19T", inOwnerCD + "_Q19T" },
                new string[]{ "Q21T", inOwnerCD + "_Q21T" },
                new string[]{ "Q22T", inOwnerCD + "_Q22T" },
                new string[]{ "Q31T", inOwnerCD + "_Q31T" },
                new string[]{ "Q99T", inOwnerCD + "_Q99T" },
            };
            // Returns a new array on each call; it only runs when an owner code has no cached
            // entry.
            return qualificateTables.ToArray();
        }
        #endregion
    }
}
