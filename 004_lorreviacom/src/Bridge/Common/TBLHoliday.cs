/*
 * Keeps a sorted integer array of days in step with the base record's DaysString text through the
 * GetValue, SetValue and ClearValue hooks. It also provides static queries that turn selected T02T
 * rows into TBLHoliday objects. Each query takes or formats a SELECT and passes it to
 * DBTableSQLBase.GetTBL with the Creator factory. The results are cast into an array or a single
 * record.
 */
namespace lorrevia.com.Bridge.Common
{
    using lorrevia.com.Bridge.DB;
    using System;
    using System.Collections.Generic;

    public class TBLHoliday : TBLHoliday_Base
    {
        /// <summary>
        /// Parsed form of DaysString; it is an empty array after ClearValue.
        /// </summary>
        private int[] m_Days;

        public TBLHoliday()
        {
        }

        public TBLHoliday(DBReaderBase inReader) : base(inReader)
        {
        }

        public TBLHoliday(string inEncodedObject) : base(inEncodedObject)
        {
        }

        protected override void ClearValue()
        {
            m_Days = new int[0];
        }

        /// <summary>
        /// Writes one CSV item per number, in the array's current order, into DaysString before any
        /// SQL or encoding. m_Days must not be null here, because its Length is read.
        /// </summary>
        protected override void GetValue()
        {
            CSV csv = new CSV(m_Days.Length);
            for (int i = 0; i < m_Days.Length; i++)
            {
                csv[i] = m_Days[i].ToString();
            }
            DaysString = csv.Plain;
        }

        /// <summary>
        /// Parses each CSV item with int.Parse, which throws on a non-numeric item, and sorts the
        /// result in ascending order. For example, items "15" and "3" become {3, 15}.
        /// </summary>
        protected override void SetValue()
        {
            CSV csv = new CSV(DaysString, CSV.StringStyle.Plain);
            List<int> list = new List<int>();
            foreach (string str in csv.Items)
            {
                list.Add(int.Parse(str));
            }
            list.Sort();
            m_Days = list.ToArray();
        }

        /// <summary>
        /// Returns the array itself, not a copy, so a caller's changes reach the next GetValue. A
        /// value that is set is stored as given and is sorted only after the next load.
        /// </summary>
        public int[] Days
        {
            get
            {
                return m_Days;
            }
            set
            {
                m_Days = value;
            }
        }

        /// <summary>
        /// Runs a SELECT supplied by the caller and returns every row as a TBLHoliday. The overload
        /// that takes a timeout passes it to GetTBL.
        /// </summary>
        public static TBLHoliday[] GetTBLHolidays(string inSelect, DBConnectionBase inConnection)
        {
            return doGetTBLHolidays(DBTableSQLBase.GetTBL(inSelect, inConnection, new NewObjectDelegate(TBLHoliday.Creator)));
        }

        public static TBLHoliday[] GetTBLHolidays(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLHolidays(DBTableSQLBase.GetTBL(inSelect, inConnection, new NewObjectDelegate(TBLHoliday.Creator), inCommandTimeout));
        }

        /// <summary>
        /// Formats c_UniqueSelect with table T02T, key column T02000 and the key through
        /// SetDBString. It returns null unless exactly one row comes back.
        /// </summary>
        public static TBLHoliday GetTBLHoliday(string inPrimaryKey, DBConnectionBase inConnection)
        {
            return doGetTBLHoliday(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "T02T", "T02000", SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(TBLHoliday.Creator)));
        }

        public static TBLHoliday GetTBLHoliday(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLHoliday(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "T02T", "T02000", SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(TBLHoliday.Creator), inCommandTimeout));
        }

        /// <summary>
        /// Locking read through c_UniqueSelectLock. It throws UserException before querying unless
        /// inConnection is in a transaction.
        /// </summary>
        public static TBLHoliday GetTBLHolidayWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            if (!inConnection.InTransaction)
            {
                throw new UserException("Transaction Error");
            }
            return doGetTBLHoliday(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "T02T", "T02000", SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(TBLHoliday.Creator)));
        }

        public static TBLHoliday GetTBLHolidayWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (!inConnection.InTransaction)
            {
                throw new UserException("Transaction Error");
            }
            return doGetTBLHoliday(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "T02T", "T02000", SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(TBLHoliday.Creator), inCommandTimeout));
        }

        /// <summary>
        /// Paged form of GetTBLHolidays; inRowNumber and inOffset go to GetTBL unchanged.
        /// </summary>
        public static TBLHoliday[] GetTBLHolidaysPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            return doGetTBLHolidays(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(TBLHoliday.Creator)));
        }

        public static TBLHoliday[] GetTBLHolidaysPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLHolidays(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(TBLHoliday.Creator), inCommandTimeout));
        }

        /// <summary>
        /// The foreach casts each element to TBLHoliday, so an element of any other type throws
        /// InvalidCastException.
        /// </summary>
        private static TBLHoliday[] doGetTBLHolidays(DBTableBase[] inTableBases)
        {
            List<TBLHoliday> list = new List<TBLHoliday>();
            foreach (TBLHoliday holiday in inTableBases)
            {
                list.Add(holiday);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Zero rows and several rows both give null.
        /// </summary>
        private static TBLHoliday doGetTBLHoliday(DBTableBase[] inTableBases)
        {
            if (inTableBases.Length == 1)
            {
                return (TBLHoliday)inTableBases[0];
            }
            return null;
        }

        /// <summary>
        /// Factory handed to GetTBL. The reader constructor loads the columns, and SetValue then
        /// fills Days.
        /// </summary>
        private static TBLHoliday Creator(DBReaderBase inReader)
        {
            return new TBLHoliday(inReader);
        }
    }
}
