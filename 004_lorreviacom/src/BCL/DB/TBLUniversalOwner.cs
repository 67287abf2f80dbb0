/*
 * Maps one owner row and packs its owner settings into an 18-slot BSTRX string in the Information
 * column: GetValue writes the slots and SetValue reads them back, with defaults for strings with
 * fewer slots. Billing and owner attributes are looked up lazily from INI singletons and cached.
 * The cost-move and kicker-plan values each keep a last-month copy, which is taken on the first
 * change after the start of the current month as computed by doGetThisMonth1st. The static loaders
 * run SQL through DBTableSQLBase.GetTBL with Creator and cast each row; the lock variants first
 * require an open transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using KickerPlanCode = lorrevia.com.UCS.Json.KickerPlanCode;

namespace lorrevia.com.BCL.DB
{
    public class TBLUniversalOwner : TBLUniversalOwner_Base
    {
        #region Constructors

        public TBLUniversalOwner()
        {
        }

        public TBLUniversalOwner(DBReaderBase inReader)
            : base(inReader)
        {
        }

        public TBLUniversalOwner(string inEncodedObject)
            : base(inEncodedObject)
        {
        }

        public void SetOwnerIDFromOwnerCD(string inOwnerCD)
        {
            OwnerID = Code_OwnerCD.GetID(inOwnerCD);
        }

        #endregion

        /// <summary>
        /// Stored in slot 1 of Information and used as the key for INIOwnerAttribute; ClearValue
        /// and short Information strings default it to the first configured owner attribute.
        /// </summary>
        public string PrimaryOwnerAttributeCD { get; set; }

        #region INIBillngAttribute

        /// <summary>
        /// Filled on the first read and never reset, so a later change to BillingType does not
        /// change the cached value.
        /// </summary>
        private INIBillingAttribute m_INIBillingAttribute;
        public INIBillingAttribute INIBillingAttribute
        {
            get
            {
                if (m_INIBillingAttribute == null)
                {
                    INICentralValues inicentralvalues = INICentralValues.GetInstance();
                    // SDE, Sales and Internal each map to their own INI attribute; any other
                    // billing type, Admin included, falls through to the admin attribute.
                    if (BillingType == BillingTypeCode.SDE)
                    {
                        m_INIBillingAttribute = inicentralvalues.Owner_BillingAttribute_Online;
                    }
                    else if (BillingType == BillingTypeCode.Sales)
                    {
                        m_INIBillingAttribute = inicentralvalues.Owner_BillingAttribute_Sales;
                    }
                    else if (BillingType == BillingTypeCode.Internal)
                    {
                        m_INIBillingAttribute = inicentralvalues.Owner_BillingAttribute_Internal;
                    }
                    else
                    {
                        m_INIBillingAttribute = inicentralvalues.Owner_BillingAttribute_Admin;
                    }
                }
                return m_INIBillingAttribute;
            }
        }
        #endregion

        #region OwnerAttribute
        /// <summary>
        /// Cache keyed by PrimaryOwnerAttributeCD as it was on the first read; setting the code
        /// afterwards does not clear it.
        /// </summary>
        private INIOwnerAttribute m_INIOwnerAttribute;
        public INIOwnerAttribute INIOwnerAttribute
        {
            get
            {
                if (m_INIOwnerAttribute == null)
                {
                    INISystemValues inivalues = INISystemValues.GetInstance();
                    m_INIOwnerAttribute = inivalues.GetINIOwnerAttribute(PrimaryOwnerAttributeCD);
                }
                return m_INIOwnerAttribute;
            }
        }
        #endregion


        public bool AllowAPI
        {
            get
            {
                // Reads through INIOwnerAttribute, so the first access fixes which attribute set
                // answers.
                return INIOwnerAttribute.AllowAPI;
            }
        }
        public bool AllowPhoneEntry
        {
            get
            {
                // While the owner's start time is still in the future this is false whatever the
                // attribute says; the next two flags apply the same start-time gate.
                if (OwnerStartTime.DateTime > UTCDateTime.NowDateTime.DateTime)
                {
                    return false;
                }
                return INIOwnerAttribute.AllowPhoneEntry;
            }
        }
        public bool AllowCallPhone_Automatic
        {
            get
            {
                if (OwnerStartTime.DateTime > UTCDateTime.NowDateTime.DateTime)
                {
                    return false;
                }
                return INIOwnerAttribute.AllowCallPhone_Automatic;
            }
        }

        public bool AllowCallPhone_Automatic_PhoneEntry
        {
            get
            {
                if (OwnerStartTime.DateTime > UTCDateTime.NowDateTime.DateTime)
                {
                    return false;
                }
                return INIOwnerAttribute.AllowCallPhone_Automatic_PhoneEntry;
            }
        }

        // =======================
        // Cost Start
        // =======================
        public bool RequredCostPersonInBillingType
        {
            get
            {
                // Only Internal and Admin billing require cost persons; SDE, Sales and any other
                // type return false.
                if (BillingType == BillingTypeCode.Internal)
                {
                    return true;
                }
                if (BillingType == BillingTypeCode.Admin)
                {
                    return true;
                }
                return false;
            }
        }

        #region CostPerson Manager/Operator
        // 上位責任者
        public CostPerson CostPerson_Manager { get; private set; }

        // 担当者
        public CostPerson CostPerson_Operator { get; private set; }

        /// <summary>
        /// One timestamp shared by manager and operator, so a change to either one moves it.
        /// </summary>
        public UTCDateTime CostPerson_UpdateTime { get; set; }

        public void UpdateCostManager(
        string inCostPerson_DepartmentName,
        string inCostPerson_PersonName,
        string inCostPerson_MailAddr,
        UTCDateTime inNow)
        {
            doUpdateCostPerson(CostPerson_Manager, inCostPerson_DepartmentName, inCostPerson_PersonName, inCostPerson_MailAddr, inNow);
        }

        public void UpdateCostOperator(
        string inCostPerson_DepartmentName,
        string inCostPerson_PersonName,
        string inCostPerson_MailAddr,
        UTCDateTime inNow)
        {
            doUpdateCostPerson(CostPerson_Operator, inCostPerson_DepartmentName, inCostPerson_PersonName, inCostPerson_MailAddr, inNow);
        }

        private void doUpdateCostPerson(
        CostPerson inCostPerson,
        string inCostPerson_DepartmentName,
        string inCostPerson_PersonName,
        string inCostPerson_MailAddr,
        UTCDateTime inNow)
        {
            // When all three values match, the method returns before writing anything, so
            // CostPerson_UpdateTime only moves on a real change.
            if (inCostPerson.Same(
            inCostPerson_DepartmentName,
            inCostPerson_PersonName,
            inCostPerson_MailAddr))
            {
                return;
            }
            inCostPerson.DepartmentName = inCostPerson_DepartmentName;
            inCostPerson.PersonName = inCostPerson_PersonName;
            inCostPerson.MailAddr = inCostPerson_MailAddr;
            CostPerson_UpdateTime = inNow;
        }
        #endregion

        #region CostMove
        public CostMove CostMove { get; private set; }
        public CostMove CostMove_LastMonth { get; private set; }

        /// <summary>
        /// If CostMove was last updated before this month's start, nothing has been saved for last
        /// month during this month, so the current value is also last month's; otherwise the saved
        /// copy is returned.
        /// </summary>
        public CostMove GetCurrentCostMove_LastMonth(UTCDateTime inNow)
        {
            UTCDateTime thismonth1st = doGetThisMonth1st(inNow);
            if (CostMove_UpdateTime.DateTime < thismonth1st.DateTime)
            {
                // 今月中に『先月用の値』が変更されていないので、現在値を先月の値として返します。
                return CostMove;
            }
            return CostMove_LastMonth;
        }

        public UTCDateTime CostMove_UpdateTime { get; private set; }

        public void UpdateCostMove(
        bool inCostMove_Disable,
        string inCostMove_DepartmentName,
        string inCostMove_DestinationNumber,
        string inCostMove_CostCenterNumber,
        UTCDateTime inNow)
        {
            // An unchanged value returns early, leaving both the last-month copy and the update
            // time as they are.
            if (CostMove.Same(
            inCostMove_Disable,
            inCostMove_DepartmentName,
            inCostMove_DestinationNumber,
            inCostMove_CostCenterNumber))
            {
                return;
            }

            // Only the first change after the month start copies the current value to
            // CostMove_LastMonth; later changes in the same month skip this, so the copy keeps the
            // value in force when the month began.
            UTCDateTime thismonth1st = doGetThisMonth1st(inNow);
            if (CostMove_UpdateTime.DateTime < thismonth1st.DateTime)
            {
                CostMove_LastMonth = CostMove;
            }

            // A new instance replaces CostMove rather than changing the existing one, so the
            // object just moved to CostMove_LastMonth keeps its values.
            CostMove = new CostMove();
            CostMove.DepartmentName = inCostMove_DepartmentName;
            CostMove.DestinationNumber = inCostMove_DestinationNumber;
            CostMove.CostCenterNumber = inCostMove_CostCenterNumber;
            CostMove.Disable = inCostMove_Disable;
            CostMove_UpdateTime = inNow;
        }
        #endregion


        public KickerPlanCode KickerPlan { get; set; }
        public KickerPlanCode KickerPlan_LastMonth { get; set; }

        /// <summary>
        /// Same rule as GetCurrentCostMove_LastMonth, driven by KickerPlan_UpdateTime.
        /// </summary>
        public KickerPlanCode GetCurrentKickerPlan_LastMonth(UTCDateTime inNow)
        {
            UTCDateTime thismonth1st = doGetThisMonth1st(inNow);
            if (KickerPlan_UpdateTime.DateTime < thismonth1st.DateTime)
            {
                // 今月中に『先月用の値』が変更されていないので、現在値を先月の値として返します。
                return KickerPlan;
            }
            return KickerPlan_LastMonth;
        }

        #region KickerPlan
        public void UpdateKickerPlan(KickerPlanCode inKickerPlan, UTCDateTime inNow)
        {
            // Equal plans return early, so the update time and last-month copy only move on a real
            // change.
            if (KickerPlan == inKickerPlan)
            {
                return;
            }

            UTCDateTime thismonth1st = doGetThisMonth1st(inNow);
            // As for CostMove, the plan in force at the month start is saved only on the first
            // change of the month, then the new plan and time are stored.
            if (KickerPlan_UpdateTime.DateTime < thismonth1st.DateTime)
            {
                KickerPlan_LastMonth = KickerPlan;
            }
            KickerPlan = inKickerPlan;
            KickerPlan_UpdateTime = inNow;
        }
        #endregion

        private UTCDateTime doGetThisMonth1st(UTCDateTime inNow)
        {
            INICentralValues inicentralvalues = INICentralValues.INIInstance;
            // Keeps the first six characters of the local date string and appends "01" to build
            // the first day of inNow's month.
            UTCDateTime thismonth1st = new UTCDateTime(inNow.SaveLocalDate.Substring(0, 6) + "01", true);
            // The month start is never earlier than Owner_CostMove_LastMonthPoint; if it would be,
            // that point is used, so updates made before it count as earlier-month updates.
            if (thismonth1st.DateTime < inicentralvalues.Owner_CostMove_LastMonthPoint.DateTime)
            { // 運用開始30日前に、Web請求になったお客様では、運用開始年月からスタートになります。
                return inicentralvalues.Owner_CostMove_LastMonthPoint;
            }
            return thismonth1st;
        }


        public UTCDateTime KickerPlan_UpdateTime { get; set; }
        // =======================
        // Cost End
        // =======================

        // =======================
        // Initialize Start
        // =======================
        protected override void ClearValue()
        {
            // Resets every packed field to its default; plan values start at Plan_A and timestamps
            // at InitialDateTime.
            PrimaryOwnerAttributeCD = doGetDefaultOwnerAttributeCD();
            CostPerson_Manager = new CostPerson();
            CostPerson_Operator = new CostPerson();
            CostPerson_UpdateTime = UTCDateTime.InitialDateTime;
            CostMove = new CostMove();
            CostMove_LastMonth = new CostMove();
            CostMove_UpdateTime = UTCDateTime.InitialDateTime;
            KickerPlan = KickerPlanCode.Plan_A;
            KickerPlan_LastMonth = KickerPlanCode.Plan_A;
            KickerPlan_UpdateTime = UTCDateTime.InitialDateTime;
        }

        private string doGetDefaultOwnerAttributeCD()
        {
            INISystemValues inivalues = INISystemValues.GetInstance();
            // With no owner attributes configured there is no default code, so ClearValue and
            // SetValue both fail with this exception.
            if (inivalues.INIOwnerAttributes.Length == 0)
            {
                throw new DBUserException("OwnerAttribute Not Define");
            }
            return inivalues.INIOwnerAttributes[0].OwnerAttributeCD;
        }

        protected override void GetValue()
        {
            // The slot positions here must match the indexes read in SetValue; slots 0, 2, 3, 7 to
            // 10 and 12 are always written empty.
            BSTRX information = new BSTRX(18);
            information[0] = string.Empty;
            information[1] = PrimaryOwnerAttributeCD;
            information[2] = string.Empty;
            information[3] = string.Empty;
            information[4] = CostPerson_Manager.EncodeString;
            information[5] = CostPerson_Operator.EncodeString;
            information[6] = CostPerson_UpdateTime.SaveDateTimeWithMillisec;
            information[7] = string.Empty;
            information[8] = string.Empty;
            information[9] = string.Empty;
            information[10] = string.Empty;
            information[11] = CostMove_UpdateTime.SaveDateTimeWithMillisec;
            information[12] = string.Empty;
            // Plans are stored as their integer value in text and read back with int.Parse.
            information[13] = ((int)KickerPlan).ToString();
            information[14] = ((int)KickerPlan_LastMonth).ToString();
            information[15] = KickerPlan_UpdateTime.SaveDateTimeWithMillisec;
            information[16] = CostMove.EncodeString;
            information[17] = CostMove_LastMonth.EncodeString;
            Information = information.Plain;
        }

        protected override void SetValue()
        {
            BSTRX information = new BSTRX(Information, BSTRX.StringStyle.Plain);
            // A string with fewer than two items carries no attribute code, so the configured
            // default is used.
            if (information.Items.Length < 2)
            {
                PrimaryOwnerAttributeCD = doGetDefaultOwnerAttributeCD();
            }
            else
            {
                PrimaryOwnerAttributeCD = information[1];
            }
            // Fewer than 18 items means no cost data, so every cost field is reset; unlike
            // ClearValue, KickerPlan_UpdateTime gets a fixed timestamp instead of InitialDateTime.
            if (information.Items.Length < 18)
            {
                CostPerson_Manager = new CostPerson();
                CostPerson_Operator = new CostPerson();
                CostPerson_UpdateTime = UTCDateTime.InitialDateTime;
                CostMove = new CostMove();
                CostMove_LastMonth = new CostMove();
                CostMove_UpdateTime = UTCDateTime.InitialDateTime;
                KickerPlan = KickerPlanCode.Plan_A;
                KickerPlan_LastMonth = KickerPlanCode.Plan_A;
                KickerPlan_UpdateTime = new UTCDateTime("20200401000000", true);
                return;
            }
            // Only slots 4 to 6, 11 and 13 to 17 are read; the empty slots written by GetValue are
            // ignored.
            CostPerson_Manager = new CostPerson(information[4]);
            CostPerson_Operator = new CostPerson(information[5]);
            CostPerson_UpdateTime = new UTCDateTime(information[6]);
            CostMove_UpdateTime = new UTCDateTime(information[11]);
            // int.Parse throws FormatException if these slots do not hold integer text.
            KickerPlan = (KickerPlanCode)int.Parse(information[13]);
            KickerPlan_LastMonth = (KickerPlanCode)int.Parse(information[14]);
            KickerPlan_UpdateTime = new UTCDateTime(information[15]);
            CostMove = new CostMove(information[16]);
            CostMove_LastMonth = new CostMove(information[17]);
        }
        // =======================
        // Initialize End
        // =======================

        /**************************************************
         * 一時楽テーブルから(１つの)TBLのListを取得
         *************************************************/
        public static TBLUniversalOwner[] GetTBLUniversalOwners(string inSelect, DBConnectionBase inConnection)
        {
            // GetTBL calls Creator for each row read, and doGetTBLUniversalOwners casts the
            // results to this type.
            return doGetTBLUniversalOwners(DBTableSQLBase.GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator)));
        }
        public static TBLUniversalOwner[] GetTBLUniversalOwners(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLUniversalOwners(DBTableSQLBase.GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }

        /**************************************************
         * 一時楽テーブルから(１つの)TBLを取得
         *************************************************/
        public static TBLUniversalOwner GetTBLUniversalOwner(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The key goes through DBTableSQLBase.SetDBString, then is formatted into
            // c_UniqueSelect with the U01T table and U01000 column names; the result is null
            // unless exactly one row comes back.
            return doGetTBLUniversalOwner(DBTableSQLBase.GetTBL(
                string.Format(c_UniqueSelect,
                    "U01T",
                    "U01000",
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                inConnection,
                new NewObjectDelegate(Creator)));
        }
        public static TBLUniversalOwner GetTBLUniversalOwner(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLUniversalOwner(DBTableSQLBase.GetTBL(
                string.Format(c_UniqueSelect,
                    "U01T",
                    "U01000",
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                inConnection,
                new NewObjectDelegate(Creator),
                inCommandTimeout));
        }

        public static TBLUniversalOwner GetTBLUniversalOwnerWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The locking select is only allowed inside a transaction; without one this throws
            // before any SQL runs.
            if (!inConnection.InTransaction)
            {
                throw new DBUserException("Transaction Error");
            }
            return doGetTBLUniversalOwner(DBTableSQLBase.GetTBL(
                string.Format(c_UniqueSelectLock,
                    "U01T",
                    "U01000",
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                inConnection,
                new NewObjectDelegate(Creator)));
        }
        public static TBLUniversalOwner GetTBLUniversalOwnerWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (!inConnection.InTransaction)
            {
                throw new DBUserException("Transaction Error");
            }
            // Same as the overload above but with c_UniqueSelectLock and a command timeout passed
            // through to GetTBL.
            return doGetTBLUniversalOwner(DBTableSQLBase.GetTBL(
                string.Format(c_UniqueSelectLock,
                    "U01T",
                    "U01000",
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                inConnection,
                new NewObjectDelegate(Creator),
                inCommandTimeout));
        }

        /**************************************************
         *  一時楽テーブルから(範囲指定で)TBLのListを取得
         *************************************************/
        public static TBLUniversalOwner[] GetTBLUniversalOwnersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            // Row number and offset go to GetTBL to select one page of the query's rows.
            return doGetTBLUniversalOwners(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator)));
        }
        public static TBLUniversalOwner[] GetTBLUniversalOwnersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLUniversalOwners(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }

        private static TBLUniversalOwner[] doGetTBLUniversalOwners(DBTableBase[] inTableBases)
        {
            List<TBLUniversalOwner> tableBases = new List<TBLUniversalOwner>();
            foreach (DBTableBase tableBase in inTableBases)
            {
                // The cast holds because each loader passes Creator, which builds only
                // TBLUniversalOwner rows.
                tableBases.Add((TBLUniversalOwner)tableBase);
            }
            return tableBases.ToArray();
        }
        private static TBLUniversalOwner doGetTBLUniversalOwner(DBTableBase[] inTableBases)
        {
            // Zero rows or more than one both give null, so callers cannot tell a missing key from
            // a duplicate.
            if (inTableBases.Length == 1)
            {
                return (TBLUniversalOwner)inTableBases[0];
            }
            return null;
        }

        /// <summary>
        /// Delegate handed to GetTBL so each reader row becomes a TBLUniversalOwner through the
        /// reader constructor.
        /// </summary>
        private static TBLUniversalOwner Creator(DBReaderBase inReader)
        {
            return new TBLUniversalOwner(inReader);
        }
    }
}
