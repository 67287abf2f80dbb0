/*
 * Holds the command timeouts and command factories shared by table classes such as
 * TBLAnotherJunction. Timeouts are read lazily from UCSDBConnectCommon.INICentralENV_AccessInfo on
 * first use and can be replaced through the setters. GetSQLCommand binds SQL text either to a
 * plain connection or to a connection plus its transaction. ExecuteNonQuery wraps that command in
 * a using block and returns the affected row count.
 */
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    public class TBLBaseCommon
    {
        /// <summary>
        /// Null until first read or set; the getter then fills it once from configuration, and
        /// later reads return the cached value.
        /// </summary>
        private static int? s_CommandTimeout = null;
        private static int? s_LongUpdateCommandTimeout = null;

        #region common method

        /// <summary>
        /// A value assigned here replaces the configured one for every later command built with the
        /// default timeout; commands already created keep their own timeout.
        /// </summary>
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
        /// Applies the shared default CommandTimeout; the returned command belongs to the caller,
        /// who must dispose it.
        /// </summary>
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon)
        {
            SqlCommand cmd = new SqlCommand(inSelect, inUCSDBConnectCommon.SQLConnection);
            cmd.CommandTimeout = CommandTimeout;
            return cmd;
        }

        public static SqlCommand GetSQLCommand(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            SqlCommand cmd = new SqlCommand(inSelect, inUCSDBConnectCommon.SQLConnection);
            cmd.CommandTimeout = inCommandTimeout;
            return cmd;
        }

        /// <summary>
        /// Attaches the transaction to the command, which SqlClient requires when the connection
        /// has an open local transaction.
        /// </summary>
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            SqlCommand cmd = new SqlCommand(inSelect, inUCSDBTransactionCommon.Connection, inUCSDBTransactionCommon.Transaction);
            cmd.CommandTimeout = CommandTimeout;
            return cmd;
        }

        public static SqlCommand GetSQLCommand(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            SqlCommand cmd = new SqlCommand(inSelect, inUCSDBTransactionCommon.Connection, inUCSDBTransactionCommon.Transaction);
            cmd.CommandTimeout = inCommandTimeout;
            return cmd;
        }

        /// <summary>
        /// Returns the count ExecuteNonQuery reports, and the command is disposed on return.
        /// </summary>
        public static int ExecuteNonQuery(string inSQL, UCSDBConnectCommon inUCSDBConnectCommon)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBConnectCommon, CommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static int ExecuteNonQuery(string inSQL, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBConnectCommon, inCommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static int ExecuteNonQuery(string inSQL, UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBTransactionCommon, CommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static int ExecuteNonQuery(string inSQL, UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBTransactionCommon, inCommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
