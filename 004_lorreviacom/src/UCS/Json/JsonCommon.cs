/*
 * Validates and converts values from incoming JSON requests. Each Check method either returns the
 * accepted value or throws JsonCheckException with a message naming the field and the reason. Most
 * format checks go to a Code_* class, which gives back a CheckResultCode and a value through an
 * out parameter. Others read settings from INICentralValues, INISystemValues or INIRefreshValues,
 * or from attribute objects the caller passes in. Many checks take values that other checks here
 * have already accepted, such as billing type, no-charge flag, user role, node type, cloud type
 * and instance type, so callers should validate those first and pass the results along.
 * CheckCostPerson and CheckCostMove write cleaned values back into the JSON objects they receive,
 * and GetCount runs a SQL query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;
using lorrevia.com.BCL.DB;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Holds only static members and one constant, so callers use it without creating an instance
    /// and no state carries over between calls.
    /// </summary>
    public class JsonCommon
    {
        
        /// <summary>
        /// Has eight characters and ends in "01", so it passes the length and first-of-month rules
        /// in CheckStartDate.
        /// </summary>
        public const string c_InitStartDateString = "19700101";

        #region GetCount

        /// <summary>
        /// Runs inSQL through TBLConsoleInfo.GetDataReader and returns the first column of the
        /// first row as an int, or 0 when there are no rows. The SQL text is passed on unchanged,
        /// so the caller builds the whole statement, and the using block disposes the reader on
        /// every path.
        /// </summary>
        public static int GetCount(UCSDBConnectOwner inUCSDBConnectOwner, string inSQL)
        {
            int rv = 0;
            using (SqlDataReader lReader = TBLConsoleInfo.GetDataReader(inUCSDBConnectOwner, inSQL))
            {
                // When there are no rows, or Read returns false, rv keeps its starting value of 0,
                // so an empty result looks the same as a count of zero.
                if (lReader.HasRows)
                {
                    if (lReader.Read())
                    {
                        // The cell goes through DBControl.GetDBString and then int.Parse.
                        // int.Parse throws FormatException for text that is not an integer and
                        // OverflowException for values outside the Int32 range, and neither
                        // exception is caught here.
                        rv = int.Parse(DBControl.GetDBString(lReader[0]));
                    }
                }
            }
            return rv;
        }

        #endregion


        #region OwnerCD

        /// <summary>
        /// inAllowAutoCD picks the checker: Check_All when it is true, Check_Manual when it is
        /// false. Any result other than OK throws with the result-code name and the raw input. On
        /// success the value written to the out parameter is returned, so callers must keep the
        /// return value and not their input.
        /// </summary>
        public static string CheckOwnerCD(string inOwnerCD, bool inAllowAutoCD)
        {
            string lOwnerCD;
            Code_OwnerCD.CheckResultCode lResultCode;

            // Only the choice of checker depends on the flag; the error handling after it is the
            // same for both.
            if (inAllowAutoCD)
            {
                lResultCode = Code_OwnerCD.Check_All(inOwnerCD, out lOwnerCD);
            }
            else
            {
                lResultCode = Code_OwnerCD.Check_Manual(inOwnerCD, out lOwnerCD);
            }
            if (lResultCode != Code_OwnerCD.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid OwnerCD(" + lResultCode.ToString() + "):" + inOwnerCD);
            }
            return lOwnerCD;
        }

        /// <summary>
        /// Checks an owner code for insertion. An empty code is accepted only when auto codes are
        /// allowed and the billing type is not Admin, and then string.Empty is returned. A
        /// non-empty code goes through Check_Manual for Admin, or whenever auto codes are
        /// disallowed. Otherwise it goes through Check_Auto and must also start with the prefix
        /// chosen by GetOwnerCD_AutoPrefix.
        /// </summary>
        public static string CheckOwnerCD_Insert(
            string inOwnerCD,
            BillingTypeCode inBillingType,
            bool inNoCharge,
            bool inAllowAutoCD,
            string inPrefix_AutoCD,
            string inPrefix_Trial)
        {
            // Null and "" are both treated as empty here.
            if (String.IsNullOrEmpty(inOwnerCD))
            {
                // Disallowing auto codes is checked before the Admin rule, so an Admin request
                // with auto codes disabled fails with the "Not Allowed" message.
                if (inAllowAutoCD == false)
                {
                    throw new JsonCheckException(
                        "Invalid OwnerCD(Empty/Not Allowed)");
                }
                if (inBillingType == BillingTypeCode.Admin)
                {
                    throw new JsonCheckException(
                        "Invalid OwnerCD(Empty/Billing Type Not Allowed");
                }
                // Returns string.Empty, not the input, so a null input never reaches the caller.
                return string.Empty;
            }
            //--
            bool lDoManual;
            // Admin always takes the manual path, whatever inAllowAutoCD says.
            if (inBillingType == BillingTypeCode.Admin)
            {
                lDoManual = true;
            }
            else
            {
                if (inAllowAutoCD == false)
                {
                    lDoManual = true;
                }
                else
                {
                    lDoManual = false;
                }
            }
            string lOwnerCD;
            // The inner braces scope lResultCode, so each branch can declare its own variable with
            // the same name.
            if (lDoManual)
            {
                {
                    Code_OwnerCD.CheckResultCode lResultCode = Code_OwnerCD.Check_Manual(inOwnerCD, out lOwnerCD);
                    if (lResultCode != Code_OwnerCD.CheckResultCode.OK)
                    {
                        throw new JsonCheckException(
                            "Invalid OwnerCD(" + lResultCode.ToString() + "):" + inOwnerCD);
                    }
                }
            }
            else
            {
                {
                    // The prefix test below uses lOwnerCD, the value Check_Auto writes out, not
                    // the raw input.
                    Code_OwnerCD.CheckResultCode lResultCode = Code_OwnerCD.Check_Auto(inOwnerCD, out lOwnerCD);
                    if (lResultCode != Code_OwnerCD.CheckResultCode.OK)
                    {
                        throw new JsonCheckException(
                            "Invalid OwnerCD(" + lResultCode.ToString() + "):" + inOwnerCD);
                    }
                    // For example, with Online billing and NoCharge true the expected prefix is
                    // inPrefix_Trial; with Sales billing and NoCharge true it is inPrefix_AutoCD.
                    string lExPrefix = GetOwnerCD_AutoPrefix(inBillingType, inNoCharge, inPrefix_AutoCD, inPrefix_Trial);
                    // StartsWith(string) compares using the current culture. A prefix mismatch
                    // throws, even though Check_Auto has already returned OK.
                    if (lOwnerCD.StartsWith(lExPrefix) == false)
                    {
                        throw new JsonCheckException(
                            "Invalid OwnerCD(Prefix Error):" + inOwnerCD);
                    }
                }
            }
            return lOwnerCD;
        }

        /// <summary>
        /// Returns the trial prefix only for the combination of Online billing and NoCharge true;
        /// every other combination gets inPrefix_AutoCD.
        /// </summary>
        public static string GetOwnerCD_AutoPrefix(BillingTypeCode inBillingType, bool inNoCharge,
            string inPrefix_AutoCD, string inPrefix_Trial)
        {
            // Any billing type other than Online returns the auto-code prefix straight away, so
            // NoCharge is not looked at for those types.
            if (inBillingType != BillingTypeCode.Online)
            {
                return inPrefix_AutoCD;
            }
            if (inNoCharge == false)
            {
                return inPrefix_AutoCD;
            }
            return inPrefix_Trial;
        }

        #endregion

        #region OwnerName

        /// <summary>
        /// Passes the name to Code_OwnerName.Check. A result other than OK throws with the
        /// result-code name and the raw input; otherwise the value written out by the checker is
        /// returned.
        /// </summary>
        public static string CheckOwnerName(string inOwnerName)
        {
            string lOwnerName;
            Code_OwnerName.CheckResultCode lResultCode =
                Code_OwnerName.Check(inOwnerName, out lOwnerName);
            if (lResultCode != Code_OwnerName.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid OwnerName(" + lResultCode.ToString() + "):" + inOwnerName);
            }
            return lOwnerName;
        }


        #endregion

        #region NoCharge

        /// <summary>
        /// Admin billing must be no-charge: Admin with inNoCharge false throws. For every other
        /// billing type the flag is returned unchanged.
        /// </summary>
        public static bool CheckNoCharge(
            BillingTypeCode inBillingType, bool inNoCharge)
        {
            if (inBillingType == BillingTypeCode.Admin)
            {
                if (inNoCharge == false)
                {
                    throw new JsonCheckException(
                        "Invalid BillingType(Charge Not Allowed)");
                }
            }
            return inNoCharge;
        }

        #endregion

        #region BillingType

        /// <summary>
        /// Maps the JSON billing type to the database enum by name, except that Online becomes SDE.
        /// Any value that is not Sales, Online or Internal becomes Admin, including numbers the
        /// JSON enum does not define, so run CheckBillingType first if such values must be
        /// rejected.
        /// </summary>
        public static lorrevia.com.BCL.DB.BillingTypeCode GetBillingType_Json2DB(BillingTypeCode inBillingType)
        {
            if (inBillingType == BillingTypeCode.Sales)
            {
                return lorrevia.com.BCL.DB.BillingTypeCode.Sales;
            }
            if (inBillingType == BillingTypeCode.Online)
            {
                return lorrevia.com.BCL.DB.BillingTypeCode.SDE;
            }
            if (inBillingType == BillingTypeCode.Internal)
            {
                return lorrevia.com.BCL.DB.BillingTypeCode.Internal;
            }
            // Reached for Admin and also for any other value, since there is no default error.
            return lorrevia.com.BCL.DB.BillingTypeCode.Admin;
        }

        /// <summary>
        /// Reverses GetBillingType_Json2DB: SDE becomes Online. Any database value other than
        /// Sales, SDE or Internal becomes Admin.
        /// </summary>
        public static BillingTypeCode GetBillingType_DB2Json(lorrevia.com.BCL.DB.BillingTypeCode inBillingType)
        {
            if (inBillingType == lorrevia.com.BCL.DB.BillingTypeCode.Sales)
            {
                return BillingTypeCode.Sales;
            }
            if (inBillingType == lorrevia.com.BCL.DB.BillingTypeCode.SDE)
            {
                return BillingTypeCode.Online;
            }
            if (inBillingType == lorrevia.com.BCL.DB.BillingTypeCode.Internal)
            {
                return BillingTypeCode.Internal;
            }
            return BillingTypeCode.Admin;
        }

        #endregion

        #region BillingCD

        /// <summary>
        /// Checks the billing code in a fixed order. First, when Owner_AllowCostMove is on, Admin
        /// and Internal must leave it empty. Next, any no-charge request must leave it empty. Only
        /// charged requests reach Code_BillingCD. For example, with cost move off, an Internal
        /// charged request still needs a valid billing code, while an Admin request, which
        /// CheckNoCharge forces to no-charge, needs an empty one.
        /// </summary>
        public static string CheckBillingCD(BillingTypeCode inBillingType, bool inNoCharge, string inBillingCD)
        {
            // The setting is read from INICentralValues.INIInstance on every call, so a change to
            // that instance affects later checks.
            if (INICentralValues.INIInstance.Owner_AllowCostMove)
            {
                if (inBillingType == BillingTypeCode.Admin || inBillingType == BillingTypeCode.Internal)
                {
                    if (string.IsNullOrEmpty(inBillingCD) == false)
                    {
                        throw new JsonCheckException(
                                "Invalid BillingCD(Not Empty)");
                    }
                    // Returns string.Empty, so a null input comes back as "".
                    return string.Empty;
                }
            }
            //--
            if (inNoCharge)
            {
                // When cost move is off, this is the only rule that empties the code for Admin,
                // because Admin is always no-charge.
                if (string.IsNullOrEmpty(inBillingCD) == false)
                {
                    throw new JsonCheckException(
                            "Invalid BillingCD(Not Empty)");
                }
                return string.Empty;
            }
            //--
            string lBillingCD;
            // A result other than OK throws with the result-code name and the raw input; otherwise
            // the value written out by the checker is returned.
            Code_BillingCD.CheckResultCode lResultCode = Code_BillingCD.Check(inBillingCD, out lBillingCD);
            if (lResultCode != Code_BillingCD.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid BillingCD(" + lResultCode.ToString() + "):" + inBillingCD);
            }
            return lBillingCD;
        }

        #endregion

        #region DepartmentCD

        /// <summary>
        /// An empty code is accepted for Admin and Internal, and for other billing types when
        /// department control is off; it throws only for other types when control is on. A
        /// non-empty code is rejected for Admin, for Internal, and whenever department control is
        /// off. Only a non-empty code for another billing type with control on reaches
        /// Code_DepartmentCD.
        /// </summary>
        public static string CheckDepartmentCD(bool inUse_App_DepartmentControl, BillingTypeCode inBillingType, string inDepartmentCD)
        {
            if (string.IsNullOrEmpty(inDepartmentCD))
            {
                // Admin and Internal are checked before the department-control flag, so they
                // accept an empty code even when control is on.
                if (inBillingType == BillingTypeCode.Admin ||inBillingType == BillingTypeCode.Internal)
                {
                     return string.Empty;
                 }
                if (inUse_App_DepartmentControl)
                {
                    throw new JsonCheckException(
                        "Invalid DepartmentCD(Empty)");
                }
                return string.Empty;
            } 
            
            //--
            if (inBillingType == BillingTypeCode.Admin)
            {
                throw new JsonCheckException("Invalid DepartmentCD(Not Empty)");
            }
            //--
            if (inBillingType == BillingTypeCode.Internal)
            {
                throw new JsonCheckException("Invalid DepartmentCD(Not Empty)");
            }
            //--
            if (inUse_App_DepartmentControl == false)
            {
                throw new JsonCheckException("Invalid DepartmentCD(Not Empty)");
            }
            //--
            string lDepartmentCD;
            // A result other than OK throws with the result-code name and the raw input; otherwise
            // the value written out by the checker is returned.
            Code_DepartmentCD.CheckResultCode lResultCode = Code_DepartmentCD.Check(inDepartmentCD, out lDepartmentCD);
            if (lResultCode != Code_DepartmentCD.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid DepartmentCD(" + lResultCode.ToString() + "):" + inDepartmentCD);
            }
            return lDepartmentCD;
        }

        #endregion

        #region OwnerAttributeCD

        /// <summary>
        /// Runs in two stages. Code_OwnerAttributeCD checks the format. Then the value it writes
        /// out, not the raw input, must be found by INISystemValues.CheckOwnerAttributeCD.
        /// </summary>
        public static string CheckOwnerAttributeCD(string inOwnerAttributeCD)
        {
            string lOwnerAttributeCD;
            Code_OwnerAttributeCD.CheckResultCode lResultCode = Code_OwnerAttributeCD.Check(inOwnerAttributeCD, out lOwnerAttributeCD);
            if (lResultCode != Code_OwnerAttributeCD.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid OwnerAttributeCD(" + lResultCode.ToString() + "):" + inOwnerAttributeCD);
            }
            //--
            if (INISystemValues.GetInstance().CheckOwnerAttributeCD(lOwnerAttributeCD) == false)
            {
                throw new JsonCheckException(
                    "Invalid OwnerAttributeCD(Not Found):" + inOwnerAttributeCD);
            }
            return lOwnerAttributeCD;          
        }

        #endregion

        #region CheckCostPerson

        /// <summary>
        /// A cost person is required only when inAllowCostPerson is true and the billing type is
        /// Internal; in every other case a non-null object throws. When required, the department
        /// name, person name and mail address are each checked and written back into
        /// inJsonCostPerson, so the caller's object holds the cleaned values afterwards.
        /// </summary>
        public static void CheckCostPerson(
            bool inAllowCostPerson, string inCostPerson_MailAddrPattern,
            BillingTypeCode inBillingType, JsonCostPerson inJsonCostPerson)
        {
            // Both conditions must hold; Internal billing with cost person off falls to the else
            // branch and must send null.
            if (inAllowCostPerson &&
                inBillingType == BillingTypeCode.Internal)
            {
                if (inJsonCostPerson == null)
                {
                    throw new JsonCheckException(
                        "Invalid CostPerson(Not Specified)");
                }
                //--DepartmentName
                {
                    string lDepartmentName;
                    // The person's department name goes through the same Code_DepartmentName check
                    // that CheckCostMove uses.
                    var lResultCode = Code_DepartmentName.Check(inJsonCostPerson.DepartmentName, out lDepartmentName);
                    if (lResultCode != Code_DepartmentName.CheckResultCode.OK)
                    {
                        // The message includes the raw input but not the result code.
                        throw new JsonCheckException(
                            "Invalid CostPerson/DepartmentName : " + inJsonCostPerson.DepartmentName);
                    }
                    inJsonCostPerson.DepartmentName = lDepartmentName;
                }
                //--PersonName
                {
                    string lPersonName;
                    // The person name goes through Code_WebUserName, the same checker that
                    // CheckUserName uses.
                    var lResultCode = Code_WebUserName.Check(inJsonCostPerson.PersonName, out lPersonName);
                    if (lResultCode != Code_WebUserName.CheckResultCode.OK)
                    {
                        throw new JsonCheckException(
                            "Invalid CostPerson/PersonName : " + inJsonCostPerson.PersonName);
                    }
                    inJsonCostPerson.PersonName = lPersonName;
                }
                //--MailAddr
                {
                    // The address is trimmed and lower-cased before both checks, so the pattern is
                    // tested against the lower-case form, and that form is what gets stored.
                    string lMail = inJsonCostPerson.MailAddr.Trim().ToLower();
                    if (CheckMethod.IsMailAddr(lMail) == false)
                    {
                        throw new JsonCheckException(
                            "Invalid CostPerson/MailAddr : " + inJsonCostPerson.MailAddr);
                    }
                    // After passing the general address check, the address must also match
                    // inCostPerson_MailAddrPattern, which the caller supplies.
                    if (CheckMethod.RegularExpression(lMail, inCostPerson_MailAddrPattern, true) == false) {
                        throw new JsonCheckException(
                            "Invalid CostPerson/MailAddr : " + inJsonCostPerson.MailAddr);
                    }
                    inJsonCostPerson.MailAddr = lMail;
                }
            }
            else
            {
                if (inJsonCostPerson != null)
                {
                    throw new JsonCheckException(
                        "Invalid CostPerson(Specified)");
                }
            }
        }

        #endregion

        #region JsonCostMove

        /// <summary>
        /// When doNumberReqired is true, the cost-move object must have a department name and a
        /// cost center number; a destination number is optional but checked when present. Each
        /// value is written back in checked form. Otherwise an object may still be sent, but all
        /// three fields must be empty. For example, an Internal charged request with cost move
        /// allowed and Disable set, but DepartmentName filled, throws "CostMove_Department
        /// Specified".
        /// </summary>
        public static void CheckCostMove(bool inAllowCostMove,
            BillingTypeCode inBillingType, bool inNoCharge,
            JsonCostMove inJsonCostMove)
        {
            if (doNumberReqired(inAllowCostMove,
                    inBillingType, inNoCharge, inJsonCostMove))
            {
                if (inJsonCostMove == null)
                {
                    throw new JsonCheckException(
                        "CostMove Not Specified");
                }
                // Emptiness is tested on the raw fields before any format checker runs.
                if (string.IsNullOrEmpty(inJsonCostMove.DepartmentName))
                {
                    throw new JsonCheckException(
                        "CostMove_Department Not Specified");
                }
                if (string.IsNullOrEmpty(inJsonCostMove.CostCenterNumber))
                {
                    throw new JsonCheckException(
                        "CostMove_CostCenterNumber Not Specified");
                }
                //--
                {
                    string lDepartmentName;
                    // The department name is replaced in the object by the value written out by
                    // the checker.
                    var lResultCode = Code_DepartmentName.Check(inJsonCostMove.DepartmentName, out lDepartmentName);
                    if (lResultCode != Code_DepartmentName.CheckResultCode.OK)
                    {
                        throw new JsonCheckException(
                            "Invalid CostMove_DestinationNumber");
                    }
                    inJsonCostMove.DepartmentName = lDepartmentName;
                }
                //--
                {
                    // An empty destination number is left as it is and not written back.
                    if (string.IsNullOrEmpty(inJsonCostMove.DestinationNumber) == false)
                    {
                        string lDestinationNumber;
                        // The destination number and the cost center number share the
                        // Code_IxterioCostNumber format.
                        var lResultCode = Code_IxterioCostNumber.Check(inJsonCostMove.DestinationNumber, out lDestinationNumber);
                        if (lResultCode != Code_IxterioCostNumber.CheckResultCode.OK)
                        {
                            throw new JsonCheckException(
                                "Invalid CostMove_DestinationNumber");
                        }
                        inJsonCostMove.DestinationNumber = lDestinationNumber;
                    }
                }
                //--
                {
                    string lCostCenterNumber;
                    var lResultCode = Code_IxterioCostNumber.Check(inJsonCostMove.CostCenterNumber, out lCostCenterNumber);
                    if (lResultCode != Code_IxterioCostNumber.CheckResultCode.OK)
                    {
                        throw new JsonCheckException(
                            "Invalid CostMove_CostCenterNumber");
                    }
                    inJsonCostMove.CostCenterNumber = lCostCenterNumber;
                }
            }
            else
            {
                // A null object passes without error here, as does an object whose three fields
                // are all empty.
                if (inJsonCostMove != null)
                {
                    if (string.IsNullOrEmpty(inJsonCostMove.DepartmentName) == false)
                    {
                        throw new JsonCheckException(
                            "CostMove_Department Specified");
                    }
                    if (string.IsNullOrEmpty(inJsonCostMove.DestinationNumber) == false)
                    {
                        throw new JsonCheckException(
                            "CostMove_DestinationNumber Specified");
                    }
                    if (string.IsNullOrEmpty(inJsonCostMove.CostCenterNumber) == false)
                    {
                        throw new JsonCheckException(
                            "CostMove_CostCenterNumber Specified");
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when cost move is allowed, billing is Internal, the request is
        /// charged, the object is non-null and Disable is false. A null object counts as not
        /// required, so it goes to the else branch of CheckCostMove and passes there.
        /// </summary>
        private static bool doNumberReqired(bool inAllowCostMove,
            BillingTypeCode inBillingType, bool inNoCharge,
            JsonCostMove inJsonCostMove)
        {
            if (inAllowCostMove == false)
            {
                return false;
            }
            if (inBillingType != BillingTypeCode.Internal)
            {
                return false;
            }
            if (inNoCharge)
            {
                return false;
            }
            if (inJsonCostMove == null)
            {
                return false;
            }
            if (inJsonCostMove.Disable)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region JsonKickerPlanCD

        /// <summary>
        /// When inLB4Enable is true the plan must be given, and its number must be one that
        /// EnumMethod.TryParse_Number accepts for KickerPlanCode. When the flag is false the plan
        /// must be null. Nothing is returned, and the parsed value is not used after the check.
        /// </summary>
        public static void CheckKickerPlan(bool inLB4Enable, KickerPlanCode? inKickerPlan)
        {
            if (inLB4Enable)
            {
                if (!inKickerPlan.HasValue)
                {
                    throw new JsonCheckException(
                        "KickerPlan Not Specified");
                }
                KickerPlanCode lKickerPlan;
                // The cast to int lets numbers the enum does not name be caught, since C# enums
                // can hold any value of their underlying type.
                if (!EnumMethod.TryParse_Number<KickerPlanCode>((int) inKickerPlan.Value, out lKickerPlan))
                {
                    throw new JsonCheckException(
                        "Invalid KickerPlan : " + ((int) inKickerPlan.Value).ToString());
                }
            }
            else
            {
                if (inKickerPlan.HasValue)
                {
                    throw new JsonCheckException(
                        "KickerPlan Specified");
                }
            }
        }

        #endregion

        #region StartDate


        /// <summary>
        /// Checks a start date in three steps: the string must have exactly eight characters,
        /// UTCDateTime.TryParse must accept it, and a date not ending in "01" is rejected when the
        /// billing attribute requires the first day. Which flag applies depends on inNoChage:
        /// DateLimitation_1st_Trial for no-charge requests, DateLimitation_1st otherwise. Returns
        /// the parsed value.
        /// </summary>
        public static UTCDateTime CheckStartDate(INICentralValues inINICentralValues,
            INIBillingAttribute inINIBillingAttribute, bool inNoChage, string inDateString)
        {
            // The length check runs before parsing, so eight characters is a firm rule whatever
            // the parser would accept.
            if (inDateString.Length != 8)
            {
                throw new JsonCheckException(
                    "Invalid StartDate(Length Error):" + inDateString);
            }
            //--
            UTCDateTime rv;
            if (UTCDateTime.TryParse(inDateString, true, out rv) == false)
            {
                throw new JsonCheckException(
                    "Invalid StartDate(Parse Error):" + inDateString);
            }
            //--
            if (inDateString.EndsWith("01") == false)
            {
                if (inNoChage)
                {
                    if (inINIBillingAttribute.DateLimitation_1st_Trial)
                    {
                        throw new JsonCheckException(
                            "Invalid StartDate(Not 1st):" + inDateString);
                    }
                }
                else
                {
                    if (inINIBillingAttribute.DateLimitation_1st)
                    {
                        throw new JsonCheckException(
                            "Invalid StartDate(Not 1st):" + inDateString);
                    }
                }
            }
            return rv;
        }

        /// <summary>
        /// Uses the same length and parse rules as CheckStartDate but has no first-of-month rule
        /// and needs no settings.
        /// </summary>
        public static UTCDateTime CheckStartDate_AppOwner(string inDateString)
        {
            if (inDateString.Length != 8) {
                throw new JsonCheckException(
                    "Invalid StartDate(Length Error):" + inDateString);
            }
            //--
            UTCDateTime rv;
            if (UTCDateTime.TryParse(inDateString, true, out rv) == false) {
                throw new JsonCheckException(
                    "Invalid StartDate(Parse Error):" + inDateString);
            }
            return rv;
        }

        #endregion

        #region BillingType

        /// <summary>
        /// First rejects numbers that BillingTypeCode does not define. Then Online needs
        /// Owner_AllowBillingOnline and Internal needs Owner_AllowBillingInternal on the given
        /// settings. Any other defined type passes without a settings check.
        /// </summary>
        public static BillingTypeCode CheckBillingType(INICentralValues inINICentralValues, BillingTypeCode inBillingType)
        {
            int lNumber = (int)inBillingType;
            // The cast to int lets undefined numbers be caught, since an enum field can hold any
            // integer of its underlying type.
            if (EnumMethod.IsDefined_Number<BillingTypeCode>(lNumber) == false)
            {
                throw new JsonCheckException(
                  "Invalid BillingType(Not Define):" + lNumber.ToString());
            }
            //--
            if (inBillingType == BillingTypeCode.Online)
            {
                if (inINICentralValues.Owner_AllowBillingOnline == false)
                {
                    throw new JsonCheckException(
                        "Invalid BillingType(Not Allowed)");
                }
            }
            else if (inBillingType == BillingTypeCode.Internal)
            {
                if (inINICentralValues.Owner_AllowBillingInternal == false)
                {
                    throw new JsonCheckException(
                        "Invalid BillingType(Not Allowed)");
                }
            }
            return inBillingType;
        }

        #endregion

        #region CheckWebGateRouteCD

        /// <summary>
        /// Code_WebGateRouteCD checks the format, then the value it writes out must be found by
        /// INISystemValues.CheckWebGateRouteCD. A result other than OK throws with the result-code
        /// name and the raw input; a code not found throws with its own message.
        /// </summary>
        public static string CheckWebGateRouteCD(string inWebGateRouteCD)
        {
            string lWebGateRouteCD;
            Code_WebGateRouteCD.CheckResultCode lResultCode = Code_WebGateRouteCD.Check(inWebGateRouteCD, out lWebGateRouteCD);
            if (lResultCode != Code_WebGateRouteCD.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid WebGateRouteCD(" + lResultCode.ToString() + "):" + inWebGateRouteCD);
            }
            //--
            if (INISystemValues.GetInstance().CheckWebGateRouteCD(lWebGateRouteCD) == false)
            {
                throw new JsonCheckException(
                    "Not Found WebGateRouteCD:" + inWebGateRouteCD);
            }
            return lWebGateRouteCD;
        }

        #endregion


        #region CheckUserCD

        #region Check_MailAddr

        /// <summary>
        /// Null or empty throws. Otherwise the address is lower-cased and checked: the Sales role
        /// uses CheckMethod.IsMailAddr_Multi and every other role uses IsMailAddr. The lower-case
        /// form is returned, so stored addresses do not depend on the case the client used.
        /// </summary>
        public static string CheckMailAddr(UserRoleTypeCode inUserRoleType, string inMailAddr)
        {
            if (string.IsNullOrEmpty(inMailAddr))
            {
                throw new JsonCheckException(
                    "Invalid MailAddr(NullOrEmpty)");
            }
            //--
            string lMailAddr = inMailAddr.ToLower();
            if (inUserRoleType == UserRoleTypeCode.Sales)
            {
                if (CheckMethod.IsMailAddr_Multi(lMailAddr) == false)
                {
                    throw new JsonCheckException(
                        "Invalid MailAddr:" + inMailAddr);
                }
            }
            else
            {
                if (CheckMethod.IsMailAddr(lMailAddr) == false)
                {
                    throw new JsonCheckException(
                        "Invalid MailAddr:" + inMailAddr);
                }
            }
            return lMailAddr;
        }

        #endregion

        #region UserCD

        /// <summary>
        /// Passes the code to Code_WebUserCD.Check. A result other than OK throws with the
        /// result-code name and the raw input; otherwise the value written out by the checker is
        /// returned.
        /// </summary>
        public static string CheckUserCD(string inUserCD)
        {
            string lUserCD;
            Code_WebUserCD.CheckResultCode lResultCode =
                Code_WebUserCD.Check(inUserCD, out lUserCD);
            if (lResultCode != Code_WebUserCD.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid UserCD(" + lResultCode.ToString() + "):" + inUserCD);
            }
            return lUserCD;
        }

        #endregion

        #region UserName

        /// <summary>
        /// Uses Code_WebUserName, the same checker CheckCostPerson applies to a person name.
        /// </summary>
        public static string CheckUserName(string inUserName)
        {
            string lUserName;
            Code_WebUserName.CheckResultCode lResultCode = Code_WebUserName.Check(inUserName, out lUserName);
            if (lResultCode != Code_WebUserName.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid UserName(" + lResultCode.ToString() + "):" + inUserName);
            }
            return lUserName;
        }

        #endregion

        #region UserRoleType

        /// <summary>
        /// Only rejects numbers UserRoleTypeCode does not define; whether a role is allowed is left
        /// to CheckUserRoleType4General or CheckUserRoleType4Center.
        /// </summary>
        public static UserRoleTypeCode CheckUserRoleType(UserRoleTypeCode inUserRoleType)
        {
            int lNumber = (int)inUserRoleType;
            if (EnumMethod.IsDefined_Number<UserRoleTypeCode>(lNumber) == false)
            {
                throw new JsonCheckException(
                  "Invalid UserRoleType(Not Define):" + lNumber.ToString());
            }
            //--
            return inUserRoleType;
        }

        /// <summary>
        /// Accepts only EnterpriseAdmin, NodeAdmin, ServiceAdmin and User, and throws for any other
        /// value, including the roles CheckUserRoleType4Center accepts.
        /// </summary>
        public static void CheckUserRoleType4General(UserRoleTypeCode inUserRoleType)
        {
            switch(inUserRoleType)
            {
                case UserRoleTypeCode.EnterpriseAdmin:
                case UserRoleTypeCode.NodeAdmin:
                case UserRoleTypeCode.ServiceAdmin:
                case UserRoleTypeCode.User:
                    break;
                default:
                    throw new JsonCheckException(
                        "Invalid UserRoleType(Not Allow):" + inUserRoleType.ToString());
            }
        }

        /// <summary>
        /// Accepts only FullController, Controller and Sales, and throws for any other value,
        /// including the roles CheckUserRoleType4General accepts.
        /// </summary>
        public static void CheckUserRoleType4Center(UserRoleTypeCode inUserRoleType)
        {
            switch (inUserRoleType)
            {
                case UserRoleTypeCode.FullController:
                case UserRoleTypeCode.Controller:
                case UserRoleTypeCode.Sales:
                    break;
                default:
                    throw new JsonCheckException(
                        "Invalid UserRoleType(Not Allow):" + inUserRoleType.ToString());
            }
        }

        #endregion

        #region UserRemarks

        /// <summary>
        /// Passes the remarks to Code_WebUserRemarks.Check. A result other than OK throws with the
        /// result-code name and the raw input; otherwise the value written out by the checker is
        /// returned.
        /// </summary>
        public static string CheckUserRemarks(string inUserRemarks)
        {
            string lUserRemarks;
            Code_WebUserRemarks.CheckResultCode lResultCode = Code_WebUserRemarks.Check(inUserRemarks, out lUserRemarks);
            if (lResultCode != Code_WebUserRemarks.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid UserRemarks(" + lResultCode.ToString() + "):" + inUserRemarks);
            }
            return lUserRemarks;
        }

        #endregion

        #region CheckUserPassword

        /// <summary>
        /// On failure the message holds only the result-code name, so the submitted password does
        /// not appear in it.
        /// </summary>
        public static string CheckUserPassword(string inUserPassword)
        {
            string lUserPassword;
            Code_WebUserPassword.CheckResultCode lResultCode = Code_WebUserPassword.Check(inUserPassword, out lUserPassword);
            if (lResultCode != Code_WebUserPassword.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid UserPassword(" + lResultCode.ToString());
            }
            return lUserPassword;
        }

        #endregion

        #region AllowOwnerCDs

        /// <summary>
        /// A null list returns an empty array for every role. An empty list throws for Controller
        /// and returns an empty array for other roles. A non-empty list is rejected for
        /// FullController, Sales and EnterpriseAdmin. Otherwise each entry goes through
        /// CheckOwnerCD, then the list is sorted and searched for duplicates. The returned array is
        /// sorted, so its order can differ from the request.
        /// </summary>
        public static string[] CheckAllowOwnerCDs(
            string[] inAllowOwnerCDs, UserRoleTypeCode inUserRoleType, bool inAllowAutoCD)
        {
            // Because null returns before the Controller rule, a Controller request with a null
            // list passes while one with an empty array throws.
            if (inAllowOwnerCDs == null)
            {
                return new string[0];
            }
            if (inAllowOwnerCDs.Length == 0)
            {
                if (inUserRoleType == UserRoleTypeCode.Controller)
                {
                    throw new JsonCheckException(
                        "AllowOwnerCDs Not Specified (Role:" + inUserRoleType.ToString() + ")");
                }
                return new string[0];
            }
            if (inUserRoleType == UserRoleTypeCode.FullController)
            {
                throw new JsonCheckException(
                    "AllowOwnerCDs Specified (Role:" + inUserRoleType.ToString() + ")");
            }
            if (inUserRoleType == UserRoleTypeCode.Sales)
            {
                throw new JsonCheckException(
                    "AllowOwnerCDs Specified (Role:" + inUserRoleType.ToString() + ")");
            }
            if (inUserRoleType == UserRoleTypeCode.EnterpriseAdmin)
            {
                throw new JsonCheckException(
                    "AllowOwnerCDs Specified (Role:" + inUserRoleType.ToString() + ")");
            }
            //--
            List<string> lOwnerCDs = new List<string>();
            foreach (string lOwnerCD in inAllowOwnerCDs)
            {
                // A single bad entry throws from CheckOwnerCD and aborts the whole list.
                lOwnerCDs.Add(CheckOwnerCD(lOwnerCD,inAllowAutoCD));
            }
            // string.Compare uses a culture-aware comparison; sorting puts equal strings next to
            // each other, so checking neighbours finds every duplicate.
            lOwnerCDs.Sort(string.Compare);
            // For example, the list B, A, B sorts to A, B, B; at i = 2 the two B entries match and
            // the exception names B. Duplicates are judged after CheckOwnerCD, so two inputs it
            // writes out as the same value also clash.
            for (int i = 1; i < lOwnerCDs.Count; i++)
            {
                if (lOwnerCDs[i - 1] == lOwnerCDs[i])
                {
                    throw new JsonCheckException(
                        "AllowOwnerCDs Duplicated (OwnerCD:" + lOwnerCDs[i] + ")");
                }
            }
            return lOwnerCDs.ToArray();
        }

        #endregion

        #region AllowAPI

        /// <summary>
        /// Sales may not have API access: Sales with true throws. Every other role gets the flag
        /// back unchanged.
        /// </summary>
        public static bool CheckAllowAPI(
            bool inAllowAPI, UserRoleTypeCode inUserRoleType)
        {
            if (inUserRoleType == UserRoleTypeCode.Sales)
            {
                if (inAllowAPI)
                {
                    throw new JsonCheckException(
                        "AllowAPI Specified (Role:" + inUserRoleType.ToString() + ")");
                }
            }
            return inAllowAPI;
        }

        #endregion

        #region AllowDTSUpload

        /// <summary>
        /// A missing value becomes false. An explicit true needs inAllowAPI to be true; an explicit
        /// false is always accepted.
        /// </summary>
        public static bool CheckAllowDTSUpload(bool inAllowAPI, bool? inAllowDTSUpload)
        {
            if (inAllowDTSUpload.HasValue == false)
            {
                return false;
            }
            bool lTemp = inAllowDTSUpload.Value;
            if (lTemp)
            {
                if (inAllowAPI == false)
                {
                    throw new JsonCheckException(
                        "AllowDTSUpload Specified (AllowAPI:false)");
                }
            }
            return lTemp;
        }

        #endregion

        #region AllowDTSDownload

        /// <summary>
        /// Follows the same rules as CheckAllowDTSUpload: missing becomes false, and true needs API
        /// access.
        /// </summary>
        public static bool CheckAllowDTSDownload(bool inAllowAPI, bool? inAllowDTSDownload)
        {
            if (inAllowDTSDownload.HasValue == false)
            {
                return false;
            }
            bool lTemp = inAllowDTSDownload.Value;
            if (lTemp)
            {
                if (inAllowAPI == false)
                {
                    throw new JsonCheckException(
                        "AllowDTSDownload Specified (AllowAPI:false)");
                }
            }
            return lTemp;
        }

        #endregion

        #region ForceTwoFactorAuth
        
        /// <summary>
        /// A missing value becomes false. Forcing two-factor auth needs web login to be allowed;
        /// false is always accepted.
        /// </summary>
        public static bool CheckForceTwoFactorAuth(bool inAllowWebLogin, bool? inForceTwoFactorAuth)
        {
            if (inForceTwoFactorAuth.HasValue == false)
            {
                return false;
            }
            bool lTemp = inForceTwoFactorAuth.Value;
            if (lTemp)
            {
                if (inAllowWebLogin == false)
                {
                    throw new JsonCheckException(
                        "ForceTwoFactorAuth Specified (AllowWebLogin:false)");
                }
            }
            return lTemp;
        }
        #endregion
        #region AllowViewBillingInfo

        /// <summary>
        /// A missing value returns false without looking at the role. Only an explicit false is
        /// rejected for EnterpriseAdmin and Sales, so for those roles omitting the field passes
        /// while sending false throws.
        /// </summary>
        public static bool CheckAllowViewBillingInfo(bool? inAllowViewBillingInfo, UserRoleTypeCode inUserRoleType)
        {
            if (inAllowViewBillingInfo.HasValue == false)
            {
                return false;
            }
            bool lTemp = inAllowViewBillingInfo.Value;
            if (lTemp == false)
            {
                if (inUserRoleType == UserRoleTypeCode.EnterpriseAdmin) {
                    throw new JsonCheckException(
                        "AllowViewBillingInfo Not Specified (Role:EnterpriseAdmin)");
                }
                if (inUserRoleType == UserRoleTypeCode.Sales) {
                    throw new JsonCheckException(
                        "AllowViewBillingInfo Not Specified (Role:Sales)");
                }
            }
            return lTemp;
        }

        #endregion

        #region NewPrimaryOwnerID

        /// <summary>
        /// A null input becomes string.Empty before the format check, so
        /// GUID.CheckGUIDString_UnFormat never receives null. The same string that was checked is
        /// returned.
        /// </summary>
        public static string CheckNewPrimaryOwnerID(string inGUID)
        {
            string lUserGUID;
            if (string.IsNullOrEmpty(inGUID))
            {
                lUserGUID = string.Empty;
            }
            else
            {
                lUserGUID = inGUID;
            }
            if (GUID.CheckGUIDString_UnFormat(lUserGUID) == false)
            {
                throw new JsonCheckException(
                    "Invalid NewPrimaryOwnerID:" + lUserGUID);
            }
            return lUserGUID;
        }

        #endregion

        #endregion


        #region PhoneNumber

        /// <summary>
        /// Code_PhoneNumber checks the format, then INISystemValues.CheckPhoneNumber looks at the
        /// value it wrote out. Only a result equal to PhoneCheckResultCode_Price.Error is rejected,
        /// so every other result code is accepted.
        /// </summary>
        public static string CheckPhoneNumber(string inPhoneNumber)
        {
            string lPhone;
            Code_PhoneNumber.CheckResultCode lResultCode = Code_PhoneNumber.Check(inPhoneNumber, out lPhone);
            if (lResultCode != Code_PhoneNumber.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid Phone(" + lResultCode.ToString() + "):" + inPhoneNumber);
            }
            //--
            if (INISystemValues.GetInstance().CheckPhoneNumber(lPhone) ==
                INISystemValues.PhoneCheckResultCode_Price.Error)
            {
                throw new JsonCheckException(
                    "Invalid Phone(Country Code):" + inPhoneNumber);
            }
            return lPhone;
        }

        #endregion

        #region CallTimeout

        /// <summary>
        /// Both limits come from INISystemValues and are inclusive: a value equal to the minimum or
        /// the maximum passes. Nothing is returned, so the caller keeps its own value.
        /// </summary>
        public static void CheckCallTimeoutSeconds(int inCallTimeoutSeconds)
        {
            // The instance is fetched once, so both limits are read from the same object.
            INISystemValues lINISystemValues = INISystemValues.GetInstance();
            if (inCallTimeoutSeconds < lINISystemValues.Twilio_CallTimeoutSeconds_Minimum)
            {
                throw new JsonCheckException(
                    "Invalid CallTimeout(Minimum Error)");
            }
            if (inCallTimeoutSeconds > lINISystemValues.Twilio_CallTimeoutSeconds_Maximum)
            {
                throw new JsonCheckException(
                    "Invalid CallTimeout(Maximum Error)");
            }
        }

        #endregion

        #region PhoneNumberAction

        /// <summary>
        /// Only rejects numbers PhoneNumberActionCode does not define; the value is returned
        /// unchanged.
        /// </summary>
        public static PhoneNumberActionCode CheckPhoneNumberAction(
            PhoneNumberActionCode inPhoneNumberAction)
        {
            int lNumber = (int)inPhoneNumberAction;
            if (EnumMethod.IsDefined_Number<PhoneNumberActionCode>(lNumber) == false)
            {
                throw new JsonCheckException(
                  "Invalid PhoneNumberAction(Not Define):" + lNumber.ToString());
            }
            //--
            return inPhoneNumberAction;
        }

        #endregion


        #region CheckNodeCD

        /// <summary>
        /// Passes the code to Code_NodeCD.Check. A result other than OK throws with the result-code
        /// name and the raw input; otherwise the value written out by the checker is returned.
        /// </summary>
        public static string CheckNodeCD(string inNodeCD)
        {
            string lNodeCD;
            Code_NodeCD.CheckResultCode lResultCode =
                Code_NodeCD.Check(inNodeCD, out lNodeCD);
            if (lResultCode != Code_NodeCD.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid NodeCD(" + lResultCode.ToString() + "):" + inNodeCD);
            }
            return lNodeCD;
        }

        #endregion

        #region NodeName

        /// <summary>
        /// Passes the name to Code_NodeName.Check. A result other than OK throws with the
        /// result-code name and the raw input; otherwise the value written out by the checker is
        /// returned.
        /// </summary>
        public static string CheckNodeName(string inNodeName)
        {
            string lNodeName;
            Code_NodeName.CheckResultCode lResultCode = Code_NodeName.Check(inNodeName, out lNodeName);
            if (lResultCode != Code_NodeName.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid NodeName(" + lResultCode.ToString() + "):" + inNodeName);
            }
            return lNodeName;
        }

        #endregion

        #region NodeType

        /// <summary>
        /// Only rejects numbers NodeTypeCode does not define; the node-type rules are applied by
        /// the cloud, instance, endpoint and watch checks that take it.
        /// </summary>
        public static NodeTypeCode CheckNodeType(NodeTypeCode inNodeType)
        {
            int lNumber = (int)inNodeType;
            if (EnumMethod.IsDefined_Number<NodeTypeCode>(lNumber) == false)
            {
                throw new JsonCheckException(
                  "Invalid NodeType(Not Define):" + lNumber.ToString());
            }
            //--
            return inNodeType;
        }

        #endregion

        #region CloudType

        /// <summary>
        /// Undefined numbers are rejected first. NetworkDevice and SQLAzure nodes allow only
        /// CloudTypeCode.Default. Linux allows any defined type except AzurePaaS. Any other node
        /// type accepts any defined cloud type.
        /// </summary>
        public static CloudTypeCode CheckCloudType(NodeTypeCode inNodeType, CloudTypeCode inCloudType)
        {
            // Every error from this method reports the cloud type's number, not its name.
            int lNumber = (int)inCloudType;
            if (EnumMethod.IsDefined_Number<CloudTypeCode>(lNumber) == false)
            {
                throw new JsonCheckException(
                  "Invalid CloudType(Not Define):" + lNumber.ToString());
            }
            //--
            if (inNodeType == NodeTypeCode.NetworkDevice)
            {
                if (inCloudType != CloudTypeCode.Default)
                {
                    throw new JsonCheckException(
                      "Invalid CloudType(Not Allowed):" + lNumber.ToString());
                }
            }
            else if (inNodeType == NodeTypeCode.SQLAzure)
            {
                if (inCloudType != CloudTypeCode.Default)
                {
                    throw new JsonCheckException(
                      "Invalid CloudType(Not Allowed):" + lNumber.ToString());
                }
            }
            else if (inNodeType == NodeTypeCode.Linux)
            {
                if (inCloudType == CloudTypeCode.AzurePaaS)
                {
                    throw new JsonCheckException(
                      "Invalid CloudType(Not Allowed):" + lNumber.ToString());
                }
            }
            return inCloudType;
        }

        #endregion

        #region CloudSubType

        /// <summary>
        /// Undefined numbers are rejected first. NetworkDevice and SQLAzure must use NotUse. For
        /// other node types the sub type depends on the cloud type: with Default it must be
        /// something other than NotUse, with any other cloud type it must be NotUse. For example,
        /// Windows with AmazonEC2 and NotUse passes, while Windows with Default and NotUse throws.
        /// </summary>
        public static CloudSubTypeCode CheckCloudSubType(
            NodeTypeCode inNodeType, CloudTypeCode inCloudType, CloudSubTypeCode inCloudSubType)
        {
            int lNumber = (int)inCloudSubType;
            if (EnumMethod.IsDefined_Number<CloudSubTypeCode>(lNumber) == false)
            {
                throw new JsonCheckException(
                  "Invalid CloudSubType(Not Define):" + lNumber.ToString());
            }
            //--
            if (inNodeType == NodeTypeCode.NetworkDevice)
            {
                if (inCloudSubType != CloudSubTypeCode.NotUse)
                {
                    throw new JsonCheckException(
                      "Invalid CloudSubType(Not Allowed):" + lNumber.ToString());
                }
            }
            else if (inNodeType == NodeTypeCode.SQLAzure)
            {
                if (inCloudSubType != CloudSubTypeCode.NotUse)
                {
                    throw new JsonCheckException(
                      "Invalid CloudSubType(Not Allowed):" + lNumber.ToString());
                }
            }
            else
            {
                // This branch assumes the cloud type has already passed CheckCloudType for the
                // same node type.
                if (inCloudType == CloudTypeCode.Default)
                {
                    if (inCloudSubType == CloudSubTypeCode.NotUse)
                    {
                        throw new JsonCheckException(
                          "Invalid CloudSubType(Not Allowed):" + lNumber.ToString());
                    }
                }
                else
                {
                    if (inCloudSubType != CloudSubTypeCode.NotUse)
                    {
                        throw new JsonCheckException(
                          "Invalid CloudSubType(Not Allowed):" + lNumber.ToString());
                    }
                }
            }
            return inCloudSubType;
        }

        #endregion

        #region InstanceType

        /// <summary>
        /// Undefined numbers are rejected first. Multi is allowed only for Windows and Linux, and
        /// AzurePaaS requires Multi. Since CheckCloudType keeps AzurePaaS off Linux, NetworkDevice
        /// and SQLAzure, an accepted AzurePaaS node is a Windows node with instance type Multi.
        /// </summary>
        public static InstanceTypeCode CheckInstanceType(
            NodeTypeCode inNodeType, CloudTypeCode inCloudType, InstanceTypeCode inInstanceType)
        {
            int lNumber = (int)inInstanceType;
            if (EnumMethod.IsDefined_Number<InstanceTypeCode>(lNumber) == false)
            {
                throw new JsonCheckException(
                  "Invalid InstanceType(Not Define):" + lNumber.ToString());
            }
            //--
            switch (inNodeType)
            {
                case NodeTypeCode.Windows:
                case NodeTypeCode.Linux:
                    break;
                default:
                    if (inInstanceType == InstanceTypeCode.Multi)
                    {
                        throw new JsonCheckException(
                          "Invalid InstanceType(Not Allowed):" + lNumber.ToString());
                    }
                    break;
            }
            // This check runs for every node type after the switch, so a non-Windows, non-Linux
            // node with AzurePaaS fails either here or in the switch.
            if (inCloudType == CloudTypeCode.AzurePaaS)
            {
                if (inInstanceType != InstanceTypeCode.Multi)
                {
                    throw new JsonCheckException(
                      "Invalid InstanceType(Not Allowed):" + lNumber.ToString());
                }
            }
            return inInstanceType;
        }

        #endregion

        #region Check_Node_LimitDays

        /// <summary>
        /// When statistics are allowed, the day count must be accepted by
        /// INISystemValues.Check_Node_Allows_StatisticsLimitDays. When they are not, it must be 0.
        /// The value is returned unchanged.
        /// </summary>
        public static int CheckLimitDays(bool inAllowStatistics, int inLimitDays)
        {
            if (inAllowStatistics)
            {
                if (INISystemValues.GetInstance().Check_Node_Allows_StatisticsLimitDays(inLimitDays) == false)
                {
                    throw new JsonCheckException(
                      "Invalid LimitDays(Not Define):" + inLimitDays.ToString());
                }
            }
            else
            {
                if (inLimitDays != 0)
                {
                    throw new JsonCheckException(
                      "Invalid LimitDays(Not Allowed):" + inLimitDays.ToString());
                }
            }
            return inLimitDays;
        }

        #endregion

        #region CheckEndpointNumber

        /// <summary>
        /// With UseControlEndpointSeparate, the ping, HTTP and TCP port limits are each checked,
        /// and the endpoint total becomes their sum; inEndpointNumber is not read. Otherwise the
        /// single inEndpointNumber is checked and copied into all four outputs. Then a total of 0
        /// is rejected for NetworkDevice and a non-zero total for SQLAzure. For example, ping 5,
        /// HTTP 10 and TCP 0 give a total of 15, as long as 5 and 10 are allowed values.
        /// </summary>
        public static void CheckEndpointNumber(
            INIOwnerAttribute inINIOwnerAttribute, NodeTypeCode inNodeType,
            int inEndpointNumber, 
            int inPingWatchMaxNumber,
            int inHttpWatchMaxNumber,
            int inTCPPortWatchMaxNumber,
            out int outEndpointNumber,
            out int outPingWatchMaxNumber,
            out int outHttpWatchMaxNumber,
            out int outTCPPortWatchMaxNumber)
        {
            // In this mode each kind is checked on its own, and their sum is not checked against
            // the allowed list.
            if (inINIOwnerAttribute.UseControlEndpointSeparate)
            {
                if (doCheck_Node_Allows_EndpointWatchNumber(inPingWatchMaxNumber) == false)
                {
                    throw new JsonCheckException(
                        "Invalid PingWatchMaxNumber(Not Define):" + inPingWatchMaxNumber.ToString());
                }
                if (doCheck_Node_Allows_EndpointWatchNumber(inHttpWatchMaxNumber) == false)
                {
                    throw new JsonCheckException(
                        "Invalid HttpWatchMaxNumber(Not Define):" + inHttpWatchMaxNumber.ToString());
                }
                if (doCheck_Node_Allows_EndpointWatchNumber(inTCPPortWatchMaxNumber) == false)
                {
                    throw new JsonCheckException(
                        "Invalid TCPPortWatchMaxNumber(Not Define):" + inTCPPortWatchMaxNumber.ToString());
                }
                //--
                outPingWatchMaxNumber = inPingWatchMaxNumber;
                outHttpWatchMaxNumber = inHttpWatchMaxNumber;
                outTCPPortWatchMaxNumber = inTCPPortWatchMaxNumber;
                // Every out parameter is set before the node-type checks below, as C# requires on
                // every normal return path.
                outEndpointNumber = outPingWatchMaxNumber + outHttpWatchMaxNumber +outTCPPortWatchMaxNumber;
            }
            else
            {
                if (doCheck_Node_Allows_EndpointWatchNumber(inEndpointNumber) == false)
                {
                    throw new JsonCheckException(
                        "Invalid EndpointNumber(Not Define):" + inEndpointNumber.ToString());
                }
                outEndpointNumber = inEndpointNumber;
                // In this mode each kind's limit equals the whole endpoint number, not a share of
                // it.
                outPingWatchMaxNumber = inEndpointNumber;
                outHttpWatchMaxNumber = inEndpointNumber;
                outTCPPortWatchMaxNumber = inEndpointNumber;
            }
            //--
            if (outEndpointNumber == 0)
            {
                if (inNodeType == NodeTypeCode.NetworkDevice)
                {
                    throw new JsonCheckException(
                        "Invalid EndpointNumber(Required)");
                }
            }
            else
            {
                if (inNodeType == NodeTypeCode.SQLAzure)
                {
                    throw new JsonCheckException(
                        "Invalid EndpointNumber(Not Allowed)");
                }
            }
        }

        /// <summary>
        /// Zero always counts as allowed without asking INISystemValues; any other number must be
        /// accepted by Check_Node_Allows_EndpointWatchNumber.
        /// </summary>
        private static bool doCheck_Node_Allows_EndpointWatchNumber(int inEndpointNumber)
        {
            if (inEndpointNumber == 0)
            {
                return true;
            }
            if (INISystemValues.GetInstance().Check_Node_Allows_EndpointWatchNumber(inEndpointNumber) ==
                false)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region CheckAllowAPIWatch

        /// <summary>
        /// False is returned at once for every combination. True passes only for a Windows or Linux
        /// node whose instance type is not Multi and whose cloud type is AmazonEC2; anything else
        /// throws with a message naming the rule that failed.
        /// </summary>
        public static bool CheckAllowAPIWatch(NodeTypeCode inNodeType, CloudTypeCode inCloudType, InstanceTypeCode inInstanceType, bool inAllowAPIWatch)
        {
            if (inAllowAPIWatch == false)
            {
                return false;
            }
            switch (inNodeType)
            {
                case NodeTypeCode.Windows:         
                case NodeTypeCode.Linux:
                    if (inInstanceType == InstanceTypeCode.Multi)
                    {
                        throw new JsonCheckException(
                          "Invalid AllowAPIWatch(InstanceType Not Allowed):" + inAllowAPIWatch.ToString());
                    }
                    if (inCloudType != CloudTypeCode.AmazonEC2)
                    {
                        throw new JsonCheckException(
                          "Invalid AllowAPIWatch(CloudType Not Allowed):" + inAllowAPIWatch.ToString());
                    }
                    return inAllowAPIWatch;
                default:
                    throw new JsonCheckException(
                      "Invalid AllowAPIWatch(NodeType Not Allowed):" + inAllowAPIWatch.ToString());
            }
        }

        #endregion

        #region CheckAllowAgent

        /// <summary>
        /// When the owner attribute does not control agent watch, the input flag is ignored: the
        /// result is true for Windows and Linux and false for every other node type. When it does,
        /// false always passes, and true passes only for Windows and Linux and throws otherwise.
        /// </summary>
        public static bool CheckAllowAgent(
            INIOwnerAttribute inINIOwnerAttribute,
            NodeTypeCode inNodeType, bool inAllowAgentXXXX)
        {
            if (inINIOwnerAttribute.UseControlAgentWatch == false)
            {
                if (inNodeType == NodeTypeCode.Windows)
                {
                    return true;
                }
                else if (inNodeType == NodeTypeCode.Linux)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            if (inAllowAgentXXXX == false)
            {
                return false;
            }
            switch (inNodeType)
            {
                case NodeTypeCode.Windows:
                case NodeTypeCode.Linux:
                    return true;
                default:
                    throw new JsonCheckException(
                      "Invalid AllowAgent(Not Allowed):" + inAllowAgentXXXX.ToString());
            }
        }

        #endregion

        #region PhoneCall

        /// <summary>
        /// When the owner attribute does not control phone calls per node, the result is always
        /// true, whatever was requested; otherwise the request flag is returned unchanged.
        /// </summary>
        public static bool CheckAllowPhoneCall_Node(INIOwnerAttribute inINIOwnerAttribute, bool inAllowPhoneCall)
        {
            if (inINIOwnerAttribute.UseControlCallPhoneNode == false)
            {
                return true;
            }
            return inAllowPhoneCall;
        }

        #endregion

        #region CheckUseHeartBeatWatch

        /// <summary>
        /// False passes for any node type. True is allowed only for Windows and Linux and throws
        /// otherwise.
        /// </summary>
        public static bool CheckUseHeartBeatWatch(
            NodeTypeCode inNodeType, CloudTypeCode inCloudType, bool inUseHeartBeatWatch)
        {
            if (inUseHeartBeatWatch == false)
            {
                return false;
            }
            switch (inNodeType)
            {
                case NodeTypeCode.Windows:
                case NodeTypeCode.Linux:
                    return inUseHeartBeatWatch;
                default:
                    throw new JsonCheckException(
                      "Invalid UseHeartBeatWatch(Not Allowed):" + inUseHeartBeatWatch.ToString());
            }
        }
        
        #endregion

        #region CheckHeartBeatWatchTimeout

        /// <summary>
        /// A timeout of 0 is accepted only when heartbeat watch is off, and then 0 is returned. A
        /// non-zero timeout must pass doCheckHeartBeatTimeout and then belong to a Windows or Linux
        /// node, even when watch is off. So Windows with watch off and a valid timeout returns that
        /// timeout, while a valid timeout on any other node type throws.
        /// </summary>
        public static int CheckHeartBeatWatchTimeout(TBLOwner inTBLOwner, NodeTypeCode inNodeType,
            CloudTypeCode inCloudType, bool inUseHeartBeatWatch, int inHeartBeatWatchTimeout)
        {
            if (inHeartBeatWatchTimeout == 0)
            {
                if (inUseHeartBeatWatch)
                {
                    throw new JsonCheckException(
                      "Invalid HeartBeatWatchTimeout(Required):" + inHeartBeatWatchTimeout.ToString());
                }
                return 0;
            }
            // The range check runs before the node-type check, so a bad value on a non-Windows
            // node reports the range error first.
            if (doCheckHeartBeatTimeout(inTBLOwner, inHeartBeatWatchTimeout) == false)
            {
                throw new JsonCheckException(
                  "Invalid HeartBeatWatchTimeout:" + inHeartBeatWatchTimeout.ToString());
            }
            //--
            switch (inNodeType)
            {
                case NodeTypeCode.Windows:
                case NodeTypeCode.Linux:
                    return inHeartBeatWatchTimeout;
                default:
                    throw new JsonCheckException(
                      "Invalid HeartBeatWatchTimeout(Not Allowed):" + inHeartBeatWatchTimeout.ToString());
            }
        }

        /// <summary>
        /// The lower limit is the owner's MinimumHeartBeatWatchMunutes, taken from INIRefreshValues
        /// by inTBLOwner.OwnerCD; the upper limit is 1440; the value must also be a multiple of 5.
        /// For example, if the owner's minimum were 10, then 10 and 1440 pass, 12 fails the
        /// multiple-of-5 rule and 1445 fails the upper limit.
        /// </summary>
        private static bool doCheckHeartBeatTimeout(TBLOwner inTBLOwner, int inTimeout)
        {
            UCSOwnerValue lUCSOwnerValue = INIRefreshValues.INIInstance.GetUCSOwnerValue(inTBLOwner.OwnerCD);
            if (inTimeout < lUCSOwnerValue.MinimumHeartBeatWatchMunutes)
            {
                return false;
            }
            if (inTimeout > 1440)
            {
                return false;
            }
            if (inTimeout % 5 != 0)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region CheckUseHeartBeatRepeat

        /// <summary>
        /// The result always equals inUseHeartBeatRepeat; no other parameter changes it.
        /// </summary>
        public static bool CheckUseHeartBeatRepeat(
            NodeTypeCode inNodeType, CloudTypeCode inCloudType, 
            bool inUseHeartBeatWatch, bool inUseHeartBeatRepeat)
        {
            if (inUseHeartBeatRepeat == false)
            {
                return false;
            }
            return inUseHeartBeatRepeat;
        }

        #endregion

        #region CheckHeartBeatRepeatTimeout

        /// <summary>
        /// Works like CheckHeartBeatWatchTimeout: 0 is accepted only when repeat is off, a non-zero
        /// value must pass doCheckHeartBeatRepeatTimeout, and then only Windows and Linux nodes are
        /// accepted. Unlike the watch timeout, the bounds are fixed and do not depend on the owner.
        /// </summary>
        public static int CheckHeartBeatRepeatTimeout(NodeTypeCode inNodeType,
            CloudTypeCode inCloudType, bool inUseHeartBeatRepeat, int inHeartBeatRepeatTimeout)
        {
            if (inHeartBeatRepeatTimeout == 0)
            {
                if (inUseHeartBeatRepeat)
                {
                    throw new JsonCheckException(
                      "Invalid HeartBeatRepeatTimeout(Required):" + inHeartBeatRepeatTimeout.ToString());
                }
                return 0;
            }
            if (doCheckHeartBeatRepeatTimeout(inHeartBeatRepeatTimeout) == false)
            {
                throw new JsonCheckException(
                  "Invalid HeartBeatRepeatTimeout:" + inHeartBeatRepeatTimeout.ToString());
            }
            //--
            switch (inNodeType)
            {
                case NodeTypeCode.Windows:
                case NodeTypeCode.Linux:
                    return inHeartBeatRepeatTimeout;
                default:
                    throw new JsonCheckException(
                      "Invalid HeartBeatRepeatTimeout(Not Allowed):" + inHeartBeatRepeatTimeout.ToString());
            }
        }
        
        /// <summary>
        /// Accepts multiples of 5 from 15 to 1440 inclusive; for example 15 and 20 pass, 10 is
        /// below the minimum and 17 fails the multiple-of-5 rule.
        /// </summary>
        private static bool doCheckHeartBeatRepeatTimeout(int inTimeout)
        {
            if (inTimeout < 15)
            {
                return false;
            }
            if (inTimeout > 1440)
            {
                return false;
            }
            if (inTimeout % 5 != 0)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region CheckSystemMessageVersion

        /// <summary>
        /// Only rejects numbers SystemMessageVersionCode does not define; the value is returned
        /// unchanged.
        /// </summary>
        public static SystemMessageVersionCode CheckSystemMessageVersion(SystemMessageVersionCode inSystemMessageVersion)
        {
            int lNumber = (int)inSystemMessageVersion;
            if (EnumMethod.IsDefined_Number<SystemMessageVersionCode>(lNumber) == false) {
                throw new JsonCheckException(
                    "Invalid SystemMessageVersion:" + lNumber.ToString());
            }
            return inSystemMessageVersion;
        }

        #endregion

        #region Message

        /// <summary>
        /// The name must be 1 to 50 characters taken from hyphen, dot, underscore, "#", digits and
        /// lower-case letters, with the pattern anchored at both ends, so "web-01.local" passes and
        /// a name with a space fails. The input is returned unchanged.
        /// </summary>
        public static string CheckHostName(string inHostName)
        {
            if (CheckMethod.RegularExpression(inHostName, "^[-._#0-9a-z]{1,50}$", true) == false)
            {
                throw new JsonCheckException("Invalid HostName:" + inHostName);
            }
            return inHostName;
        }

        /// <summary>
        /// Only rejects numbers MessageTypeCode does not define; nothing is returned.
        /// </summary>
        public static void CheckMessageType(MessageTypeCode inMessageType)
        {
            int lNumber = (int)inMessageType;
            if (EnumMethod.IsDefined_Number<MessageTypeCode>(lNumber) == false)
            {
                throw new JsonCheckException("Invalid MessageType:" + lNumber.ToString());
            }
        }

        /// <summary>
        /// Returns the subject after doShrinkMessage, not the input. Line breaks and tabs are
        /// removed without being replaced by spaces, so "Disk" followed by a line break and "Full"
        /// becomes "DiskFull". A subject that becomes empty throws.
        /// </summary>
        public static string CheckSubject(string inSubject)
        {
            string lSubject = doShrinkMessage(inSubject);
            if (lSubject.Length == 0)
            {
                throw new JsonCheckException("Subject is Empty");
            }
            return lSubject;
        }

        /// <summary>
        /// Removes every carriage return, line feed and tab anywhere in the text, then trims
        /// whitespace from both ends; a text holding only such characters and spaces becomes "".
        /// </summary>
        private static string doShrinkMessage(string inMessage)
        {
            return
                inMessage
                    .Replace(Environment.NewLine, string.Empty)
                    .Replace("\r", string.Empty)
                    .Replace("\n", string.Empty)
                    .Replace("\t", string.Empty)
                    .Trim();
        }

        /// <summary>
        /// Uses the same shrinking only to test for emptiness; nothing is returned, so the caller
        /// keeps the original body with its line breaks.
        /// </summary>
        public static void CheckBody(string inBody)
        {
            if (doShrinkMessage(inBody).Length == 0)
            {
                throw new JsonCheckException("Body is Empty");
            }
        }

        #endregion

        #region Message_Customize

        /// <summary>
        /// Code_MessageCD.Check also reports the kind of code. Only GeneralMessageCD and
        /// CenterMessageCD kinds are accepted, and only when MessageResource has a resource for the
        /// checked code. Any other kind leaves the switch and reaches the final throw.
        /// </summary>
        public static string CheckMessageCustomize_MessageCD(string inMessageCD)
        {
            string lMessageCD;
            Code_MessageCD.MessageCDTypeCode lMessageCDType;
            // The format result is checked before the kind, so a malformed code reports its result
            // code rather than the kind error.
            Code_MessageCD.CheckResultCode lResultCode = Code_MessageCD.Check(inMessageCD, out lMessageCD, out lMessageCDType);
            if (lResultCode != Code_MessageCD.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid MessageCD(" + lResultCode.ToString() + "):" + inMessageCD);
            }
            //--
            switch (lMessageCDType)
            {
                case Code_MessageCD.MessageCDTypeCode.GeneralMessageCD:
                case Code_MessageCD.MessageCDTypeCode.CenterMessageCD:
                    if (MessageResource.GetMessageResource(lMessageCD) == null)
                    {
                        throw new JsonCheckException(
                            "Invalid MessageCD(Not Found):" + inMessageCD);
                    }
                    return lMessageCD;
            }
            throw new JsonCheckException(
                        "Invalid MessageCD(Not Allowed MessageType):" + inMessageCD);
        }

        /// <summary>
        /// Unlike CheckSubject, this uses Code_Message_Subject and returns the value that checker
        /// writes out.
        /// </summary>
        public static string CheckMessageCustomize_Subject(string inSubject)
        {
            string lSubject;
            Code_Message_Subject.CheckResultCode lResultCode =
                Code_Message_Subject.Check(inSubject, out lSubject);
            if (lResultCode != Code_Message_Subject.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid Subject(" + lResultCode.ToString() + "):" + inSubject);
            }
            return lSubject;
        }

        /// <summary>
        /// Unlike CheckBody, this returns a value: the one Code_Message_Body writes out, which the
        /// caller should store.
        /// </summary>
        public static string CheckMessageCustomize_Body(string inBody)
        {
            string lBody;
            Code_Message_Body.CheckResultCode lResultCode =
                Code_Message_Body.Check(inBody, out lBody);
            if (lResultCode != Code_Message_Body.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid Body(" + lResultCode.ToString() + "):" + inBody);
            }
            return lBody;
        }

        #endregion


        #region AWS

        /// <summary>
        /// Passes the name to Code_AWSCertificateName.Check. A result other than OK throws with the
        /// result-code name and the raw input; otherwise the value written out by the checker is
        /// returned.
        /// </summary>
        public static string CheckAWSCertificateName(string inCertificateName)
        {
            string lCertificateName;
            Code_AWSCertificateName.CheckResultCode lResultCode = Code_AWSCertificateName.Check(inCertificateName, out lCertificateName);
            if (lResultCode != Code_AWSCertificateName.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid CertificateName(" + lResultCode.ToString() + "):" + inCertificateName);
            }
            return lCertificateName;
        }

        /// <summary>
        /// The error message includes the raw access key along with the result code.
        /// </summary>
        public static string CheckAWSAccessKey(string inAccessKey)
        {
            string lAccessKey;
            Code_AWSAccessKey.CheckResultCode lResultCode = Code_AWSAccessKey.Check(inAccessKey, out lAccessKey);
            if (lResultCode != Code_AWSAccessKey.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid AccessKey(" + lResultCode.ToString() + "):" + inAccessKey);
            }
            return lAccessKey;
        }

        /// <summary>
        /// On failure only the result-code name goes into the message, so the submitted secret key
        /// does not appear in it.
        /// </summary>
        public static string CheckAWSSecretAccessKey(string inSecretAccessKey)
        {
            string lSecretAccessKey;
            Code_AWSSecretAccessKey.CheckResultCode lResultCode = Code_AWSSecretAccessKey.Check(inSecretAccessKey, out lSecretAccessKey);
            if (lResultCode != Code_AWSSecretAccessKey.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid SecretAccessKey(" + lResultCode.ToString() + ")");
            }
            return lSecretAccessKey;
        }

        /// <summary>
        /// Like the secret key, the submitted password is left out of the error message.
        /// </summary>
        public static string CheckAWSCredentialPassword(string inCredentialPassword)
        {
            string lCredentialPassword;
            Code_AWSCredentialPassword.CheckResultCode lResultCode = Code_AWSCredentialPassword.Check(inCredentialPassword, out lCredentialPassword);
            if (lResultCode != Code_AWSCredentialPassword.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid CredentialPassword(" + lResultCode.ToString() + ")");
            }
            return lCredentialPassword;
        }

        #endregion

        #region Azure

        /// <summary>
        /// Passes the name to Code_AzureDisplayName.Check. A result other than OK throws with the
        /// result-code name and the raw input; otherwise the value written out by the checker is
        /// returned.
        /// </summary>
        public static string CheckAzureDisplayName(string inDisplayName)
        {
            string lDisplayName;
            Code_AzureDisplayName.CheckResultCode lResultCode = Code_AzureDisplayName.Check(inDisplayName, out lDisplayName);
            if (lResultCode != Code_AzureDisplayName.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid DisplayName(" + lResultCode.ToString() + "):" + inDisplayName);
            }
            return lDisplayName;
        }

        /// <summary>
        /// Follows the same pattern with Code_AzureApplicationID, and the raw ID appears in the
        /// error message.
        /// </summary>
        public static string CheckAzureApplicationID(string inApplicationID)
        {
            string lApplicationID;
            Code_AzureApplicationID.CheckResultCode lResultCode = Code_AzureApplicationID.Check(inApplicationID, out lApplicationID);
            if (lResultCode != Code_AzureApplicationID.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid ApplicationID(" + lResultCode.ToString() + "):" + inApplicationID);
            }
            return lApplicationID;
        }

        /// <summary>
        /// Follows the same pattern with Code_AzureDirectoryID, and the raw ID appears in the error
        /// message.
        /// </summary>
        public static string CheckAzureDirectoryID(string inDirectoryID)
        {
            string lDirectoryID;
            Code_AzureDirectoryID.CheckResultCode lResultCode = Code_AzureDirectoryID.Check(inDirectoryID, out lDirectoryID);
            if (lResultCode != Code_AzureDirectoryID.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid DirectoryID(" + lResultCode.ToString() + "):" + inDirectoryID);
            }
            return lDirectoryID;
        }

        /// <summary>
        /// The submitted client secret is left out of the error message; only the result-code name
        /// is reported.
        /// </summary>
        public static string CheckAzureClientSecret(string inClientSecret)
        {
            string lClientSecret;
            Code_AzureClientSecret.CheckResultCode lResultCode = Code_AzureClientSecret.Check(inClientSecret, out lClientSecret);
            if (lResultCode != Code_AzureClientSecret.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid ClientSecret(" + lResultCode.ToString() + ")");
            }
            return lClientSecret;
        }

        /// <summary>
        /// Uses the Azure checker but the same message text as CheckAWSCredentialPassword, so the
        /// message alone does not show which provider failed.
        /// </summary>
        public static string CheckAzureCredentialPassword(string inCredentialPassword)
        {
            string lCredentialPassword;
            Code_AzureCredentialPassword.CheckResultCode lResultCode = Code_AzureCredentialPassword.Check(inCredentialPassword, out lCredentialPassword);
            if (lResultCode != Code_AzureCredentialPassword.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid CredentialPassword(" + lResultCode.ToString() + ")");
            }
            return lCredentialPassword;
        }

        #endregion

        #region Notification

        /// <summary>
        /// Any result other than OK throws; the message includes the raw input but not the result
        /// code. Otherwise the value written out by the checker is returned.
        /// </summary>
        public static string CheckNotificationCD_SendxxxEx(string inNotificationCD)
        {
            string lNotificationCD;
            if (Code_MessageCD_SendxxxEx.Check(inNotificationCD, out lNotificationCD) != Code_MessageCD_SendxxxEx.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid NotificationCD:" + inNotificationCD);
            }
            return lNotificationCD;
        }

        #endregion

        #region Hook

        /// <summary>
        /// Any result other than OK throws; the message includes the raw input but not the result
        /// code. Otherwise the value written out by the checker is returned.
        /// </summary>
        public static string CheckHookName(string inHookName)
        {
            string lHookName;
            if (Code_HookName.Check(inHookName, out lHookName) != Code_HookName.CheckResultCode.OK)
            {
                throw new JsonCheckException(
                    "Invalid HookName:" + inHookName);
            }
            return lHookName;
        }

        #endregion

        #region NotificationType

        /// <summary>
        /// Only rejects numbers NotificationTypeCode does not define; the value is returned
        /// unchanged.
        /// </summary>
        public static NotificationTypeCode CheckNotificationType(NotificationTypeCode inNotificationType)
        {
            int lNumber = (int)inNotificationType;
            if (EnumMethod.IsDefined_Number<NotificationTypeCode>(lNumber) == false)
            {
                throw new JsonCheckException(
                  "Invalid NotificationType:" + lNumber.ToString());
            }
            return inNotificationType;
        }

        #endregion




    }
}
