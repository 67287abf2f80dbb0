/*
 * Defines the JSON data contracts for user records, user lists, user creation and its result,
 * phone numbers, password resets, user updates, and node and owner watch settings. Each contract
 * has a static GetObject that deserializes with DataContractJsonSerializer, and a static
 * GetJsonString that serializes; the instance GetJsonString override delegates to that static
 * method. The request contracts (insert, update, reset-password, node and owner watch) then pass
 * each deserialized field through JsonCommon or JsonCheckCommon checks and write each returned
 * value back before the object is handed on. JsonUser and JsonPhoneNumber can also be built from a
 * TBLUser row, mapping its role or phone status onto this namespace's codes.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Json;
using lorrevia.com.BCL;
using lorrevia.com.BCL.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.LB4.Json;

namespace lorrevia.com.UCS.Json
{
    //=========================================================================
    // ユーザー情報
    //=========================================================================
    [DataContract]
    public class JsonUser : JsonBase
    {
        /// <summary>
        /// Deserializes without validating any field, unlike the request contracts further down.
        /// Malformed JSON surfaces as the serializer's own exception.
        /// </summary>
        public static JsonUser GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUser));
            // Encoding.Unicode produces UTF-16 little-endian bytes. The JSON reader detects UTF-8
            // or UTF-16 from the bytes, so it reads this stream without being told the encoding.
            MemoryStream stream1 = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            // ReadObject creates the instance without running the public constructor. Members
            // missing from the JSON keep their type defaults: null strings and arrays, false
            // booleans.
            return (JsonUser)serializer.ReadObject(stream1);
        }

        /// <summary>
        /// The serializer is built for JsonUser itself, so only the [DataMember] properties below
        /// appear in the output.
        /// </summary>
        public static String GetJsonString(JsonUser inJsonUser)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUser));
            MemoryStream stream1 = new MemoryStream();

            // WriteObject leaves the stream positioned at its end.
            serializer.WriteObject(stream1, inJsonUser);
            // Rewinding is required; without it ReadToEnd would start at the end and return an
            // empty string.
            stream1.Position = 0;

            // The serializer writes UTF-8 by default, which matches StreamReader's default
            // decoding.
            return new StreamReader(stream1).ReadToEnd();
        }

        public JsonUser()
        {
        }

        /// <summary>
        /// Builds the outgoing view of a user from a database row. The owner codes come from the
        /// caller rather than the row, so the caller decides which owners are listed.
        /// </summary>
        public JsonUser(TBLUser inTBLUser, String[] inAllowOwnerCDs)
        {
            UserID = inTBLUser.UserID;
            UserCD = inTBLUser.UserCD;
            UserName = inTBLUser.UserName;
            MailAddr = inTBLUser.MailAddr;
            // Maps the database row's role one value at a time, so a new role must be added to
            // this chain.
            if (inTBLUser.UserRoleType == UserRoleTypeCode.FullController)
            {
                UserRoleType = lorrevia.com.UCS.Json.UserRoleTypeCode.FullController;
            }
            else if (inTBLUser.UserRoleType == UserRoleTypeCode.Controller)
            {
                UserRoleType = lorrevia.com.UCS.Json.UserRoleTypeCode.Controller;
            }
            else if (inTBLUser.UserRoleType == UserRoleTypeCode.Sales)
            {
                UserRoleType = lorrevia.com.UCS.Json.UserRoleTypeCode.Sales;
            }
            else if (inTBLUser.UserRoleType == UserRoleTypeCode.EnterpriseAdmin)
            {
                UserRoleType = lorrevia.com.UCS.Json.UserRoleTypeCode.EnterpriseAdmin;
            }
            else if (inTBLUser.UserRoleType == UserRoleTypeCode.NodeAdmin)
            {
                UserRoleType = lorrevia.com.UCS.Json.UserRoleTypeCode.NodeAdmin;
            }
            else if (inTBLUser.UserRoleType == UserRoleTypeCode.ServiceAdmin)
            {
                UserRoleType = lorrevia.com.UCS.Json.UserRoleTypeCode.ServiceAdmin;
            }
            else if (inTBLUser.UserRoleType == UserRoleTypeCode.User)
            {
                UserRoleType = lorrevia.com.UCS.Json.UserRoleTypeCode.User;
            }
            else
            {
                // Any role not matched above stops construction here. The UserCD in the message
                // identifies the row, and none of the later fields are copied.
                throw new UserException("Role Not Support:" + inTBLUser.UserCD);
            }
            Enable = inTBLUser.Enable;
            // The row's Remarks column is exposed under the JSON name UserRemarks.
            UserRemarks = inTBLUser.Remarks;
            LoginLockout = inTBLUser.LoginLockout;
            // The caller's array reference is stored as is, so later changes to that array show up
            // in this object.
            AllowOwnerCDs = inAllowOwnerCDs;
            AllowWebLogin = inTBLUser.AllowWebLogin;
            AllowAPI = inTBLUser.AllowAPI;
            AllowDTSUpload = inTBLUser.AllowDTSUpload;
            AllowDTSDownload = inTBLUser.AllowDTSDownload;
            UseTwoFactorAuth = inTBLUser.UseTwoFactorAuth;
            ForceTwoFactorAuth = inTBLUser.ForceTwoFactorAuth;
            AllowViewBillingInfo = inTBLUser.AllowViewBillingInfo;
            ReceiveCenterNotification = inTBLUser.ReceiveCenterNotification;
            ReceiveMailNotification = inTBLUser.ReceiveMailNotification;
        }


        /// <summary>
        /// Routes serialization through the static method for this concrete type, so a caller
        /// holding a JsonBase reference still gets JsonUser's members.
        /// </summary>
        public override String GetJsonString()
        {
            return JsonUser.GetJsonString(this);
        }

        //=========================================================================
        // プロパティ
        //=========================================================================
        [DataMember]
        public String UserID
        {
            get;
            set;
        }

        [DataMember]
        public String UserCD
        {
            get;
            set;
        }

        [DataMember]
        public String UserName
        {
            get;
            set;
        }

        [DataMember]
        public UserRoleTypeCode UserRoleType
        {
            get;
            set;
        }

        [DataMember]
        public String MailAddr
        {
            get;
            set;
        }

        [DataMember]
        public Boolean Enable
        {
            get;
            set;
        }

        [DataMember]
        public Boolean LoginLockout
        {
            get;
            set;
        }

        [DataMember]
        public String UserRemarks
        {
            get;
            set;
        }

        /// <summary>
        /// A null array is written as JSON null, because DataMember emits default values unless
        /// told otherwise.
        /// </summary>
        [DataMember]
        public string[] AllowOwnerCDs
        {
            get;
            set;
        }

        [DataMember]
        public Boolean AllowWebLogin
        {
            get;
            set;
        }

        [DataMember]
        public Boolean AllowAPI
        {
            get;
            set;
        }

        [DataMember]
        public Boolean AllowDTSUpload
        {
            get;
            set;
        }

        [DataMember]
        public Boolean AllowDTSDownload
        {
            get;
            set;
        }

        [DataMember]
        public Boolean UseTwoFactorAuth
        {
            get;
            set;
        }

        [DataMember]
        public Boolean ForceTwoFactorAuth
        {
            get;
            set;
        }

        [DataMember]
        public Boolean AllowViewBillingInfo
        {
            get;
            set;
        }

        [DataMember]
        public Boolean ReceiveCenterNotification
        {
            get;
            set;
        }

        [DataMember]
        public Boolean ReceiveMailNotification
        {
            get;
            set;
        }

    }
    //=========================================================================
    // ユーザー情報（複数）
    //=========================================================================
    [DataContract]
    public class JsonUsers : JsonBase
    {
        /// <summary>
        /// Reads a list wrapper. The element objects are deserialized without the role mapping or
        /// checks used elsewhere.
        /// </summary>
        public static JsonUsers GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUsers));
            MemoryStream stream1 = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            // If the JSON has no Users member, Users stays null rather than becoming an empty
            // array.
            return (JsonUsers)serializer.ReadObject(stream1);
        }

        /// <summary>
        /// Each JsonUser element is serialized through the same contract as JsonUser.GetJsonString.
        /// </summary>
        public static String GetJsonString(JsonUsers inJsonUsers)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUsers));
            MemoryStream stream1 = new MemoryStream();

            serializer.WriteObject(stream1, inJsonUsers);
            stream1.Position = 0;

            return new StreamReader(stream1).ReadToEnd();
        }

        public JsonUsers()
        {
        }

        /// <summary>
        /// Delegates to the static serializer so the Users array is emitted under JsonUsers'
        /// contract.
        /// </summary>
        public override String GetJsonString()
        {
            return JsonUsers.GetJsonString(this);
        }

        //=========================================================================
        // プロパティ
        //=========================================================================
        [DataMember]
        public JsonUser[] Users
        {
            get;
            set;
        }

    }



    //=========================================================================
    // ユーザー情報（登録）
    //=========================================================================
    [DataContract]
    public class JsonUser_Insert : JsonBase
    {
        //=========================================================================
        // staticメソッド
        //=========================================================================
        public static JsonUser_Insert GetObject(string inJsonString, Boolean inAllowAutoCD)
        {
            // Reads a create-user request and normalizes it. The order of the checks matters
            // because several checks take values returned by earlier ones.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUser_Insert));
            MemoryStream stream1 = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            // The constructor does not run here, so the generated password is not present.
            // UserPassword holds only what the JSON supplied, or null if the member is absent.
            JsonUser_Insert ret = (JsonUser_Insert)serializer.ReadObject(stream1);

            // Each check's return value replaces the field, so later code and later checks see the
            // normalized value, not the raw input.
            ret.UserCD = JsonCommon.CheckUserCD(ret.UserCD);
            ret.UserName = JsonCommon.CheckUserName(ret.UserName);
            // The role is checked before the mail address, owner codes, API flag and billing flag,
            // because each of those checks takes the role as input.
            ret.UserRoleType = JsonCommon.CheckUserRoleType(ret.UserRoleType);
            // The comparison uses the role returned by the check. An EnterpriseAdmin user cannot
            // be created through this request, while JsonUser_Update.GetObject has no such
            // rejection.
            if (ret.UserRoleType == lorrevia.com.UCS.Json.UserRoleTypeCode.EnterpriseAdmin)
            {
                throw new JsonCheckException("Invalid UserRoleType(Not Allowed EnterpriseAdmin)");
            }
            // The mail address check receives the already checked role, so the rule applied to the
            // address follows the normalized role.
            ret.MailAddr = JsonCommon.CheckMailAddr(ret.UserRoleType, ret.MailAddr);
            ret.UserRemarks = JsonCommon.CheckUserRemarks(ret.UserRemarks);
            // inAllowAutoCD is passed only to the owner-codes check; no other step in this method
            // reads it.
            ret.AllowOwnerCDs = JsonCommon.CheckAllowOwnerCDs(ret.AllowOwnerCDs, ret.UserRoleType, inAllowAutoCD);
            // AllowAPI is normalized before the two DTS checks, because they take its returned
            // value.
            ret.AllowAPI = JsonCommon.CheckAllowAPI(ret.AllowAPI, ret.UserRoleType);
            // The DTS flags are nullable, so a missing member reaches the check as null rather
            // than false.
            ret.AllowDTSUpload = JsonCommon.CheckAllowDTSUpload(ret.AllowAPI, ret.AllowDTSUpload);
            ret.AllowDTSDownload = JsonCommon.CheckAllowDTSDownload(ret.AllowAPI, ret.AllowDTSDownload);
            // AllowWebLogin is not checked itself; its value as sent is what governs the
            // ForceTwoFactorAuth check.
            ret.ForceTwoFactorAuth = JsonCommon.CheckForceTwoFactorAuth(ret.AllowWebLogin, ret.ForceTwoFactorAuth);
            ret.AllowViewBillingInfo = JsonCommon.CheckAllowViewBillingInfo(ret.AllowViewBillingInfo, ret.UserRoleType);
            // The password comes from the request, because the constructor's generated password
            // does not exist on deserialized objects.
            ret.UserPassword = JsonCommon.CheckUserPassword(ret.UserPassword);
	    // A request that omits ReceiveMailNotification is stored as false, so later code never
	    // sees null here. For example, a body of {"UserCD":"a"} leaves the member null, and this
	    // branch sets it to false.
	    if (!(ret.ReceiveMailNotification.HasValue))
            {
                ret.ReceiveMailNotification = false;
            }
            
            return ret;
        }

        public static String GetJsonString(JsonUser_Insert inJsonUser_Insert)
        {
            // UserPassword is a DataMember, so the JSON written here includes the password value.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUser_Insert));
            MemoryStream stream1 = new MemoryStream();

            serializer.WriteObject(stream1, inJsonUser_Insert);
            stream1.Position = 0;

            return new StreamReader(stream1).ReadToEnd();
        }


        //=========================================================================
        // コンストラクタ
        //=========================================================================
        public JsonUser_Insert()
        {
            // A password is generated only when the object is created with new. Objects produced
            // by GetObject skip this constructor.
            UserPassword = GenerateMethod.GeneratePassword();
        }

        //=========================================================================
        // public メソッド
        //=========================================================================
        public override String GetJsonString()
        {
            return JsonUser_Insert.GetJsonString(this);
        }

        //=========================================================================
        // プロパティ
        //=========================================================================
        [DataMember]
        public String UserCD
        {
            get;
            set;
        }

        [DataMember]
        public String UserName
        {
            get;
            set;
        }

        [DataMember]
        public UserRoleTypeCode UserRoleType
        {
            get;
            set;
        }

        [DataMember]
        public String MailAddr
        {
            get;
            set;
        }

        /// <summary>
        /// Enable is not passed to any check. A request that omits it reads as false.
        /// </summary>
        [DataMember]
        public Boolean Enable
        {
            get;
            set;
        }

        [DataMember]
        public String UserRemarks
        {
            get;
            set;
        }

        [DataMember]
        public string[] AllowOwnerCDs
        {
            get;
            set;
        }

        [DataMember]
        public Boolean AllowWebLogin
        {
            get;
            set;
        }

        [DataMember]
        public Boolean AllowAPI
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable lets the check tell an omitted member (null) from an explicit false.
        /// </summary>
        [DataMember]
        public Nullable<Boolean> AllowDTSUpload
        {
            get;
            set;
        }

        [DataMember]
        public Nullable<Boolean> AllowDTSDownload
        {
            get;
            set;
        }

        [DataMember]
        public Nullable<Boolean> ForceTwoFactorAuth
        {
            get;
            set;
        }

        [DataMember]
        public Nullable<Boolean> AllowViewBillingInfo
        {
            get;
            set;
        }

        /// <summary>
        /// ReceiveCenterNotification is a plain Boolean with no check, so an omitted member becomes
        /// false.
        /// </summary>
        [DataMember]
        public Boolean ReceiveCenterNotification
        {
            get;
            set;
        }

        [DataMember]
        public Nullable<Boolean> ReceiveMailNotification
        {
            get;
            set;
        }

        /// <summary>
        /// Holds either the generated password or the requested one, depending on whether the
        /// object came from the constructor or from GetObject.
        /// </summary>
        [DataMember]
        public String UserPassword
        {
            get;
            set;
        }

    }

    //=========================================================================
    // ユーザー情報（登録結果）
    //=========================================================================
    [DataContract]
    public class JsonUser_Insert_Result : JsonBase
    {
        //=========================================================================
        // staticメソッド
        //=========================================================================
        public static JsonUser_Insert_Result GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUser_Insert_Result));
            MemoryStream stream1 = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            // The result is returned as read, with no checks; an absent UserID stays null.
            return (JsonUser_Insert_Result)serializer.ReadObject(stream1);
        }

        /// <summary>
        /// Serializes the result of a user insert; UserID is its only member.
        /// </summary>
        public static String GetJsonString(JsonUser_Insert_Result inJsonUser_Post)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUser_Insert_Result));
            MemoryStream stream1 = new MemoryStream();

            serializer.WriteObject(stream1, inJsonUser_Post);
            stream1.Position = 0;

            return new StreamReader(stream1).ReadToEnd();
        }


        //=========================================================================
        // コンストラクタ
        //=========================================================================
        public JsonUser_Insert_Result()
        {
        }

        //=========================================================================
        // public メソッド
        //=========================================================================
        public override String GetJsonString()
        {
            return JsonUser_Insert_Result.GetJsonString(this);
        }

        //=========================================================================
        // プロパティ
        //=========================================================================
        [DataMember]
        public String UserID
        {
            // The single member carried back after a user is created.
            get;
            set;
        }
    }

    //=========================================================================
    // 電話番号
    //=========================================================================
    [DataContract]
    public class JsonPhoneNumber : JsonBase
    {
        //=========================================================================
        // staticメソッド
        //=========================================================================
        public static JsonPhoneNumber GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPhoneNumber));
            MemoryStream stream1 = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonPhoneNumber)serializer.ReadObject(stream1);
        }

        public static String GetJsonString(JsonPhoneNumber inJsonPhoneNumber)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPhoneNumber));
            MemoryStream stream1 = new MemoryStream();

            serializer.WriteObject(stream1, inJsonPhoneNumber);
            stream1.Position = 0;

            return new StreamReader(stream1).ReadToEnd();
        }

        public JsonPhoneNumber()
        {
        }

        /// <summary>
        /// Builds the phone view from a user row. Unlike JsonUser's role mapping, this status
        /// mapping never throws.
        /// </summary>
        public JsonPhoneNumber(TBLUser inTBLUser)
        {
            PhoneNumber = inTBLUser.PhoneNumber;
            if (inTBLUser.PhoneNumberStatus == PhoneNumberStatusCode.None)
            {
                PhoneNumberStatus = lorrevia.com.UCS.Json.PhoneNumberStatusCode.None;
            }
            else if (inTBLUser.PhoneNumberStatus == PhoneNumberStatusCode.Confirming)
            {
                PhoneNumberStatus = lorrevia.com.UCS.Json.PhoneNumberStatusCode.Confirming;
            }
            else if (inTBLUser.PhoneNumberStatus == PhoneNumberStatusCode.Ready)
            {
                PhoneNumberStatus = lorrevia.com.UCS.Json.PhoneNumberStatusCode.Ready;
            }
            else
            {
                // Any status other than None, Confirming or Ready, including Reject itself, falls
                // through to Reject.
                PhoneNumberStatus = lorrevia.com.UCS.Json.PhoneNumberStatusCode.Reject;
            }
            PhoneIncidentID = inTBLUser.PhoneIncidentID;
            // The row's CallTimeoutSeconds value is copied unchanged into CallTimeout.
            CallTimeout = inTBLUser.CallTimeoutSeconds;
            
        }
        public override String GetJsonString()
        {
            return JsonPhoneNumber.GetJsonString(this);
        }

        //=========================================================================
        // プロパティ
        //=========================================================================
        [DataMember]
        public String PhoneNumber
        {
            get;
            set;
        }
        /// <summary>
        /// Returns the stored number unchanged. As a method rather than a [DataMember] property, it
        /// is not part of the JSON.
        /// </summary>
        public String EditPhoneNumber()
        {
            return PhoneNumber;
        }

        /// <summary>
        /// The status holds one of the four values set by the row constructor, or whatever the JSON
        /// supplied when read through GetObject.
        /// </summary>
        [DataMember]
        public PhoneNumberStatusCode PhoneNumberStatus
        {
            get;
            set;
        }

        [DataMember]
        public String PhoneIncidentID
        {
            get;
            set;
        }

        [DataMember]
        public int CallTimeout
        {
            get;
            set;
        }


    }


    //=========================================================================
    // ユーザー情報(パスワードリセット)
    //=========================================================================
    [DataContract]
    public class JsonUser_ResetPassword : JsonBase
    {
        //=========================================================================
        // staticメソッド
        //=========================================================================
        public static JsonUser_ResetPassword GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUser_ResetPassword));
            MemoryStream stream1 = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            // The constructor's generated password is absent here, so UserPassword holds only what
            // the request sent.
            JsonUser_ResetPassword ret = (JsonUser_ResetPassword)serializer.ReadObject(stream1);

            // The password check's return value replaces the requested one.
            ret.UserPassword = JsonCommon.CheckUserPassword(ret.UserPassword);
            // An omitted ResetTwoFactorAuth is normalized to false, so callers can read .Value
            // without a null check.
            if (!(ret.ResetTwoFactorAuth.HasValue))
            {
                ret.ResetTwoFactorAuth = false;
            }

            return ret;
        }

        public static String GetJsonString(JsonUser_ResetPassword inJsonUser_ResetPassword)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUser_ResetPassword));
            MemoryStream stream1 = new MemoryStream();

            serializer.WriteObject(stream1, inJsonUser_ResetPassword);
            stream1.Position = 0;

            return new StreamReader(stream1).ReadToEnd();
        }


        //=========================================================================
        // コンストラクタ
        //=========================================================================
        public JsonUser_ResetPassword()
        {
            // Generates a password only for instances created with new, not for those read by
            // GetObject.
            UserPassword = GenerateMethod.GeneratePassword();
        }

        //=========================================================================
        // public メソッド
        //=========================================================================
        public override String GetJsonString()
        {
            return JsonUser_ResetPassword.GetJsonString(this);
        }

        //=========================================================================
        // プロパティ
        //=========================================================================
        [DataMember]
        public String UserPassword
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable so that an omitted member can be detected and defaulted to false in GetObject.
        /// </summary>
        [DataMember]
        public Nullable<Boolean> ResetTwoFactorAuth
        {
            get;
            set;
        }
    }



    //=========================================================================
    // ユーザー情報(更新)
    //=========================================================================
    [DataContract]
    public class JsonUser_Update : JsonBase
    {
        //=========================================================================
        // staticメソッド
        //=========================================================================
        public static JsonUser_Update GetObject(string inJsonString, Boolean inAllowAutoCD)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUser_Update));
            MemoryStream stream1 = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            // Update requests run the same check sequence as inserts, but with no EnterpriseAdmin
            // rejection and no password field.
            JsonUser_Update ret = (JsonUser_Update)serializer.ReadObject(stream1);

            // Each check's result overwrites the field, so the role used below is the normalized
            // one.
            ret.UserCD = JsonCommon.CheckUserCD(ret.UserCD);
            ret.UserName = JsonCommon.CheckUserName(ret.UserName);
            // The role is checked before the mail address, owner codes, API and billing checks
            // that take it as input.
            ret.UserRoleType = JsonCommon.CheckUserRoleType(ret.UserRoleType);
            ret.MailAddr = JsonCommon.CheckMailAddr(ret.UserRoleType, ret.MailAddr);
            ret.UserRemarks = JsonCommon.CheckUserRemarks(ret.UserRemarks);
            ret.AllowOwnerCDs = JsonCommon.CheckAllowOwnerCDs(ret.AllowOwnerCDs, ret.UserRoleType, inAllowAutoCD);
            ret.AllowAPI = JsonCommon.CheckAllowAPI(ret.AllowAPI, ret.UserRoleType);
            // Both DTS checks use the AllowAPI value just returned by its check.
            ret.AllowDTSUpload = JsonCommon.CheckAllowDTSUpload(ret.AllowAPI, ret.AllowDTSUpload);
            ret.AllowDTSDownload = JsonCommon.CheckAllowDTSDownload(ret.AllowAPI, ret.AllowDTSDownload);
            // The AllowWebLogin value is used as sent, since no check normalizes it.
            ret.ForceTwoFactorAuth = JsonCommon.CheckForceTwoFactorAuth(ret.AllowWebLogin, ret.ForceTwoFactorAuth);
            ret.AllowViewBillingInfo = JsonCommon.CheckAllowViewBillingInfo(ret.AllowViewBillingInfo, ret.UserRoleType);
	    // A missing ReceiveMailNotification becomes false, the same default used for inserts.
	    if (!(ret.ReceiveMailNotification.HasValue))
            {
                ret.ReceiveMailNotification = false;
            }

            return ret;
        }

        public static String GetJsonString(JsonUser_Update inJsonUser_Update)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonUser_Update));
            MemoryStream stream1 = new MemoryStream();

            serializer.WriteObject(stream1, inJsonUser_Update);
            stream1.Position = 0;

            return new StreamReader(stream1).ReadToEnd();
        }


        //=========================================================================
        // コンストラクタ
        //=========================================================================
        public JsonUser_Update()
        {
        }

        //=========================================================================
        // public メソッド
        //=========================================================================
        public override String GetJsonString()
        {
            return JsonUser_Update.GetJsonString(this);
        }

        //=========================================================================
        // プロパティ
        //=========================================================================
        [DataMember]
        public String UserCD
        {
            get;
            set;
        }

        [DataMember]
        public String UserName
        {
            get;
            set;
        }

        [DataMember]
        public UserRoleTypeCode UserRoleType
        {
            get;
            set;
        }

        [DataMember]
        public String MailAddr
        {
            get;
            set;
        }

        [DataMember]
        public Boolean Enable
        {
            get;
            set;
        }

        [DataMember]
        public String UserRemarks
        {
            get;
            set;
        }

        [DataMember]
        public string[] AllowOwnerCDs
        {
            get;
            set;
        }

        [DataMember]
        public Boolean AllowWebLogin
        {
            get;
            set;
        }

        [DataMember]
        public Boolean AllowAPI
        {
            get;
            set;
        }

        [DataMember]
        public Nullable<Boolean> AllowDTSUpload
        {
            get;
            set;
        }

        [DataMember]
        public Nullable<Boolean> AllowDTSDownload
        {
            get;
            set;
        }

        [DataMember]
        public Nullable<Boolean> ForceTwoFactorAuth
        {
            get;
            set;
        }

        [DataMember]
        public Nullable<Boolean> AllowViewBillingInfo
        {
            get;
            set;
        }

        [DataMember]
        public Boolean ReceiveCenterNotification
        {
            get;
            set;
        }

        [DataMember]
        public Nullable<Boolean> ReceiveMailNotification
        {
            get;
            set;
        }
    }

    //=========================================================================
    // ノード監視情報(更新)
    //=========================================================================
    [DataContract]
    public class JsonWatch_Node_Update : JsonNodeBase
    {
        //=========================================================================
        // staticメソッド
        //=========================================================================
        public static JsonWatch_Node_Update GetObject(TBLOwner inTBLOwner, TBLNode inTBLNode, string inJsonString)
        {
            // Reads a node watch update, enforces that the four heartbeat members are sent all
            // together or not at all, then checks each one and the tags.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonWatch_Node_Update));
            MemoryStream stream1 = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            // Members marked IsRequired = false may be missing; they come back as null instead of
            // causing an error.
            JsonWatch_Node_Update ret = (JsonWatch_Node_Update)serializer.ReadObject(stream1);

            // The node row's AllowSalesNodeType is handed to the base before any check runs. The
            // heartbeat checks below read Base_NodeType and Base_CloudType from the base.
            ret.SetAllowSalesNodeType(inTBLNode.AllowSalesNodeType);
            // Without UseHeartBeatWatch, none of the other heartbeat members may be sent. For
            // example, a body with only HeartBeatWatchTimeout set to 60 fails on the first test
            // below.
            if (ret.UseHeartBeatWatch == null)
            {
                if (ret.HeartBeatWatchTimeout != null)
                {
                    throw new JsonCheckException("Invalid HeartBeatWatchTimeout(Not Null)");
                }
                if (ret.UseHeartBeatRepeat != null)
                {
                    throw new JsonCheckException("Invalid UseHeartBeatRepeat(Not Null)");
                }
                if (ret.HeartBeatRepeatTimeout != null)
                {
                    throw new JsonCheckException("Invalid HeartBeatRepeatTimeout(Not Null)");
                }
            }
            else
            {
                // With UseHeartBeatWatch present, all three other members are required. For
                // example, a body with UseHeartBeatWatch true and HeartBeatWatchTimeout 60 but no
                // UseHeartBeatRepeat fails on the second test.
                if (ret.HeartBeatWatchTimeout == null)
                {
                    throw new JsonCheckException("Invalid HeartBeatWatchTimeout(Null)");
                }
                if (ret.UseHeartBeatRepeat == null)
                {
                    throw new JsonCheckException("Invalid UseHeartBeatRepeat(Null)");
                }
                if (ret.HeartBeatRepeatTimeout == null)
                {
                    throw new JsonCheckException("Invalid HeartBeatRepeatTimeout(Null)");
                }

                // The null tests above ensure that every .Value read from here on has a value.
                ret.UseHeartBeatWatch = JsonCommon.CheckUseHeartBeatWatch(ret.Base_NodeType, ret.Base_CloudType, ret.UseHeartBeatWatch.Value);
                // This timeout check receives the owner row and the UseHeartBeatWatch value just
                // returned, not the one from the request.
                ret.HeartBeatWatchTimeout = JsonCommon.CheckHeartBeatWatchTimeout(inTBLOwner, ret.Base_NodeType, ret.Base_CloudType, ret.UseHeartBeatWatch.Value, ret.HeartBeatWatchTimeout.Value);
                // It uses the normalized UseHeartBeatWatch, so the repeat flag is judged against
                // the checked watch flag.
                ret.UseHeartBeatRepeat = JsonCommon.CheckUseHeartBeatRepeat(ret.Base_NodeType, ret.Base_CloudType, ret.UseHeartBeatWatch.Value, ret.UseHeartBeatRepeat.Value);
                // The repeat timeout is checked against the UseHeartBeatRepeat value returned by
                // the previous line.
                ret.HeartBeatRepeatTimeout = JsonCommon.CheckHeartBeatRepeatTimeout(ret.Base_NodeType, ret.Base_CloudType, ret.UseHeartBeatRepeat.Value, ret.HeartBeatRepeatTimeout.Value);
            }

            // Tags are checked only when sent; an omitted Tags member stays null and passes
            // through.
            if(ret.Tags != null)
            {
                try
                {
                    // The tag check's return value replaces the sent tags.
                    ret.Tags = JsonCheckCommon.CheckUserTags(ret.Tags);
                }
                catch (lorrevia.com.LB4.Json.JsonCheckException e)
                {
                    // The LB4 check exception is rethrown as the JsonCheckException type used by
                    // the rest of this method, with "Invalid Tags:" prefixed to its reason.
                    throw new JsonCheckException("Invalid Tags:" + e.Reason);
                }
            }

            return ret;
        }

        public static String GetJsonString(JsonWatch_Node_Update inJsonWatch_Node_Update)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonWatch_Node_Update));
            MemoryStream stream1 = new MemoryStream();

            serializer.WriteObject(stream1, inJsonWatch_Node_Update);
            stream1.Position = 0;

            return new StreamReader(stream1).ReadToEnd();
        }


        //=========================================================================
        // コンストラクタ
        //=========================================================================
        public JsonWatch_Node_Update()
        {
        }

        //=========================================================================
        // public メソッド
        //=========================================================================
        public override String GetJsonString()
        {
            return JsonWatch_Node_Update.GetJsonString(this);
        }

        //=========================================================================
        // プロパティ
        //=========================================================================
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<Boolean> UseHeartBeatWatch
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<int> HeartBeatWatchTimeout
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<Boolean> UseHeartBeatRepeat
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<int> HeartBeatRepeatTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// PutMessage, UseMail and UsePhone are not checked in GetObject; they are passed on as
        /// sent, with null meaning omitted.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<Boolean> PutMessage
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<Boolean> UseMail
        {
            get;
            set;
        }
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<Boolean> UsePhone
        {
            get;
            set;
        }
        /// <summary>
        /// With EmitDefaultValue true, a null Tags array is serialized as JSON null rather than
        /// dropped.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string[] Tags
        {
            get;
            set;
        }

    }

    //=========================================================================
    // オーナー監視情報(更新)
    //=========================================================================
    [DataContract]
    public class JsonWatch_Owner_Update : JsonBase
    {
        //=========================================================================
        // staticメソッド
        //=========================================================================
        public static JsonWatch_Owner_Update GetObject(TBLOwner inTBLOwner, string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonWatch_Owner_Update));
            MemoryStream stream1 = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            // Only SystemMessageVersion is checked; the other owner watch members pass through as
            // sent.
            JsonWatch_Owner_Update ret = (JsonWatch_Owner_Update)serializer.ReadObject(stream1);

            // The version check runs only when the member is present. An omitted version stays
            // null, and the check is never called with a default.
            if (ret.SystemMessageVersion.HasValue)
            {
                // The checked value replaces the requested version.
                ret.SystemMessageVersion = JsonCommon.CheckSystemMessageVersion(ret.SystemMessageVersion.Value);
            }
            return ret;
        }

        public static String GetJsonString(JsonWatch_Owner_Update inJsonWatch_Owner_Update)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonWatch_Owner_Update));
            MemoryStream stream1 = new MemoryStream();

            serializer.WriteObject(stream1, inJsonWatch_Owner_Update);
            stream1.Position = 0;

            return new StreamReader(stream1).ReadToEnd();
        }


        //=========================================================================
        // コンストラクタ
        //=========================================================================
        public JsonWatch_Owner_Update()
        {
        }

        //=========================================================================
        // public メソッド
        //=========================================================================
        public override String GetJsonString()
        {
            return JsonWatch_Owner_Update.GetJsonString(this);
        }

        //=========================================================================
        // プロパティ
        //=========================================================================
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<Boolean> UseHeartBeatWatch
        {
            get;
            set;
        }

        /// <summary>
        /// These nullable flags keep null for omitted members, and null is written back out as JSON
        /// null.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<Boolean> PutMessage
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<Boolean> UseMail
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<Boolean> UsePhone
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Nullable<SystemMessageVersionCode> SystemMessageVersion
        {
            get;
            set;
        }
    }
}
