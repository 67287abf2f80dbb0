/*
 * Validates and normalizes single text fields. Each class pairs a result enum with a static Check
 * method. Check trims the raw input, changes its case for some fields, then tests it in a fixed
 * order: null, blank, length, then character rules, and the first failure found is returned. The
 * normalized text is always handed back through the out parameter, even when the result is a
 * failure, and a null input becomes an empty string. The members OK, Empty, Overflow and
 * FormatError carry the same numbers, 0, 100, 200 and 300, in every enum that has them. Each
 * Description property fetches its display text from ResourceDescription by key, and
 * Code_CloudCD.GetID runs Check before hashing the value.
 */
using System;
using System.Net.Mail;
using System.Web;
using System.Web.Security;
using System.Security;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Application code used for queries. A null or blank value is accepted as OK with an empty out
    /// value, which is why this enum has no Empty member. Any other value must pass the 32 limit
    /// and the same pattern that Code_ClassCD uses.
    /// </summary>
    public class Code_ApplicationCD4Query
    {
        // 文字種
        private const string c_Pattern_ApplicationCD = @"^[A-Z]([0-9]|[A-Z]|_){0,31}$";

        public enum CheckResultCode : int
        {
            OK           = 0,  // 正常な値
            Overflow     = 200,// 文字長違反
            FormatError  = 300 // 入力文字列に解析不可能な文字が存在する
        }
        /// <summary>
        /// Uppercases after trimming, so " app_01 " becomes "APP_01" and then matches the pattern.
        /// The pattern is a capital letter followed by at most 31 capitals, digits or underscores,
        /// 1 to 32 characters in all. "1APP" returns FormatError because the first character must
        /// be a letter.
        /// </summary>
        public static Code_ApplicationCD4Query.CheckResultCode Check(string inApplicationCD, out string outApplicationCD)
        {
            if (inApplicationCD == null)
            {
                outApplicationCD = string.Empty;
                return CheckResultCode.OK;
            }
            outApplicationCD = inApplicationCD.Trim().ToUpper();
            if (outApplicationCD.Length == 0)
            {
                return CheckResultCode.OK;
            }
            // Length is judged before format, so a 40-character value full of illegal characters
            // reports Overflow, not FormatError; only one code is ever returned.
            if (CheckMethod.AllowedStringLength(outApplicationCD) > 32)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.RegularExpression(outApplicationCD, Code_ApplicationCD4Query.c_Pattern_ApplicationCD, true) == false)
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        /// <summary>
        /// Reads the text from ResourceDescription on every access; this class keeps no copy of it.
        /// </summary>
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_ApplicationCD4Query");
            }
        }
    }
    /// <summary>
    /// Required free-text name: null or blank gives Empty, and the trimmed text keeps its original
    /// case.
    /// </summary>
    public class Code_ApplicationName
    {
        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// Free text is not held to a regex. It must pass the shared IsAllowedString rule and then
        /// the control-character test, and both failures map to the same FormatError, so the caller
        /// cannot tell which one fired.
        /// </summary>
        public static Code_ApplicationName.CheckResultCode Check(string inApplicationName, out string outApplicationName)
        {
            if (inApplicationName == null)
            {
                outApplicationName = string.Empty;
                return CheckResultCode.Empty;
            }
            outApplicationName = inApplicationName.Trim();
            if (outApplicationName.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            // The limit of 40 is measured by CheckMethod.AllowedStringLength rather than by
            // Length, so the count is whatever that helper defines it to be.
            if (CheckMethod.AllowedStringLength(outApplicationName) > 40)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.IsAllowedString(outApplicationName) == false)
            {
                return CheckResultCode.FormatError;
            }
            if (CheckMethod.Include_ControlChar(outApplicationName))
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_ApplicationName");
            }
        }
    }
    /// <summary>
    /// Required access key: trimmed and uppercased, limited to 20, and held to single-byte
    /// characters instead of a pattern.
    /// </summary>
    public class Code_AWSAccessKey
    {
        public enum CheckResultCode : int
        {
            OK = 0,         // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        public static Code_AWSAccessKey.CheckResultCode Check(string inAWSAccessKey, out string outAWSAccessKey)
        {
            if (inAWSAccessKey == null)
            {
                outAWSAccessKey = string.Empty;
                return CheckResultCode.Empty;
            }
            // The out value is uppercased, so a lowercase key such as "akia" comes back as "AKIA"
            // even though no character pattern is applied.
            outAWSAccessKey = inAWSAccessKey.Trim().ToUpper();
            if (outAWSAccessKey.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outAWSAccessKey) > 20)
            {
                return CheckResultCode.Overflow;
            }
            // Both the byte count and the character count it is compared with come from the
            // untrimmed input, so surrounding spaces add one to each side and cancel out. The two
            // counts agree only when every character converts to one byte. "ABC" gives 3 and 3 and
            // passes, while any character needing two or more bytes makes the array longer and
            // returns FormatError.
            byte[] byteStr = ConvertMethod.String2UTF8Byte(inAWSAccessKey);
            if (inAWSAccessKey.Length != byteStr.Length) // 全角文字はNG
            {
                return CheckResultCode.FormatError;
            }
            // Passing the byte comparison does not clear the value. Include_ControlChar is a
            // separate test, and its failure also maps to FormatError.
            if (CheckMethod.Include_ControlChar(outAWSAccessKey))
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_AWSAccessKey");
            }
        }
    }
    /// <summary>
    /// Required certificate name, checked like the other free-text names but with a limit of 50.
    /// </summary>
    public class Code_AWSCertificateName
    {
        public enum CheckResultCode : int
        {
            OK = 0,         // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// Trimmed only; case is kept. The order is Empty, then Overflow past 50, then
        /// IsAllowedString, then the control-character test.
        /// </summary>
        public static Code_AWSCertificateName.CheckResultCode Check(string inAWSCertificateName, out string outAWSCertificateName)
        {
            if (inAWSCertificateName == null)
            {
                outAWSCertificateName = string.Empty;
                return CheckResultCode.Empty;
            }
            outAWSCertificateName = inAWSCertificateName.Trim();
            if (outAWSCertificateName.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outAWSCertificateName) > 50)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.IsAllowedString(outAWSCertificateName) == false)
            {
                return CheckResultCode.FormatError;
            }
            if (CheckMethod.Include_ControlChar(outAWSCertificateName))
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_AWSCertificateName");
            }
        }
    }
    /// <summary>
    /// Required password, limited to 50 and held to a fixed set of characters by the pattern below.
    /// </summary>
    public class Code_AWSCredentialPassword
    {
        /// <summary>
        /// Accepts 1 to 50 characters drawn from lowercase letters, digits and the listed symbols.
        /// The character class holds no space and no uppercase letter, and its {1,50} bound repeats
        /// the length limit checked just before it.
        /// </summary>
        private const string c_Pattern_AWSCredentialPassword = @"^[-+_*=@\[\]^{}()$!%&#<>?:;/\|\.a-z0-9]{1,50}$";

        public enum CheckResultCode : int
        {
            OK = 0,         // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// Trimmed but not case-changed. The regex alone decides the character set here; there is
        /// no separate control-character test.
        /// </summary>
        public static Code_AWSCredentialPassword.CheckResultCode Check(string inAWSCredentialPassword, out string outAWSCredentialPassword)
        {
            if (inAWSCredentialPassword == null)
            {
                outAWSCredentialPassword = string.Empty;
                return CheckResultCode.Empty;
            }
            outAWSCredentialPassword = inAWSCredentialPassword.Trim();
            if (outAWSCredentialPassword.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outAWSCredentialPassword) > 50)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.RegularExpression(outAWSCredentialPassword, c_Pattern_AWSCredentialPassword, true) == false)
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        /// <summary>
        /// Passes the permitted symbols as an argument to GetMessage. The string mirrors the symbol
        /// part of the pattern above, so a change to one calls for the same change in the other.
        /// </summary>
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage(
                        "Description_AWSCredentialPassword",
                        new string[] { "-+_*=@[]^{}()$!%&#<>?:;/|." });
            }
        }
    }
    /// <summary>
    /// Required region name: lowercased and trimmed, then tested against a pattern of lowercase
    /// letters, digits and hyphens.
    /// </summary>
    public class Code_AWSRegionSystemName
    {
        private const string c_Pattern_RegionSystemName = @"^[-0-9a-z]{1,40}$";

        public enum CheckResultCode : int
        {
            OK = 0,         // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// Lowers the case before trimming, and that order does not change the result: "US-East-1 "
        /// becomes "us-east-1" and matches.
        /// </summary>
        public static Code_AWSRegionSystemName.CheckResultCode Check(string inAWSRegionSystemName, out string outAWSRegionSystemName)
        {
            if (inAWSRegionSystemName == null)
            {
                outAWSRegionSystemName = string.Empty;
                return CheckResultCode.Empty;
            }
            outAWSRegionSystemName = inAWSRegionSystemName.ToLower().Trim();
            if (outAWSRegionSystemName.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            // Uses the plain string Length and a limit of 20, tighter than the 40 the pattern
            // allows. A 25-character name therefore returns Overflow and never reaches the regex.
            if (outAWSRegionSystemName.Length > 20)
            {
                return CheckResultCode.Overflow;
            }
            // This is the only RegularExpression call in these classes that passes false as its
            // third argument; every other call passes true.
            if (CheckMethod.RegularExpression(outAWSRegionSystemName, Code_AWSRegionSystemName.c_Pattern_RegionSystemName, false) == false)
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_AWSRegionSystemName");
            }
        }
    }
    /// <summary>
    /// Required secret key with the single-byte rule of Code_AWSAccessKey, but its case is kept and
    /// the limit is 40.
    /// </summary>
    public class Code_AWSSecretAccessKey
    {
        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// Trimmed without a case change, so the out value keeps mixed case exactly as entered
        /// apart from the outer spaces.
        /// </summary>
        public static CheckResultCode Check(string inAWSSecretAccessKey, out string outAWSSecretAccessKey)
        {
            if (inAWSSecretAccessKey == null)
            {
                outAWSSecretAccessKey = string.Empty;
                return CheckResultCode.Empty;
            }
            outAWSSecretAccessKey = inAWSSecretAccessKey.Trim();
            if (outAWSSecretAccessKey.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outAWSSecretAccessKey) > 40)
            {
                return CheckResultCode.Overflow;
            }
            // Same single-byte comparison on the untrimmed input. Forty ASCII characters pass; a
            // single letter that converts to more than one byte makes the array longer than the
            // string and returns FormatError.
            byte[] byteStr = ConvertMethod.String2UTF8Byte(inAWSSecretAccessKey);
            if (inAWSSecretAccessKey.Length != byteStr.Length) // 全角文字はNG
            {
                return CheckResultCode.FormatError;
            }
            if (CheckMethod.Include_ControlChar(outAWSSecretAccessKey))
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_AWSSecretAccessKey");
            }
        }
    }
    /// <summary>
    /// Required application ID: trimmed, case kept, at most 128, single-byte characters only, and
    /// no control characters.
    /// </summary>
    public class Code_AzureApplicationID
    {
        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        public static Code_AzureApplicationID.CheckResultCode Check(string inAzureApplicationID, out string outAzureApplicationID)
        {
            if (inAzureApplicationID == null)
            {
                outAzureApplicationID = string.Empty;
                return CheckResultCode.Empty;
            }
            outAzureApplicationID = inAzureApplicationID.Trim();
            if (outAzureApplicationID.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outAzureApplicationID) > 128)
            {
                return CheckResultCode.Overflow;
            }
            // The char-versus-byte comparison stands in for a pattern. Any single-byte printable
            // character is accepted, so hyphens, braces and dots all pass.
            byte[] byteStr = ConvertMethod.String2UTF8Byte(inAzureApplicationID);
            if (inAzureApplicationID.Length != byteStr.Length) // 全角文字はNG
            {
                return CheckResultCode.FormatError;
            }
            if (CheckMethod.Include_ControlChar(outAzureApplicationID))
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_AzureApplicationID");
            }
        }
    }
    /// <summary>
    /// Required client secret, held to the same 128 limit and single-byte rule as
    /// Code_AzureApplicationID.
    /// </summary>
    public class Code_AzureClientSecret
    {
        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        public static Code_AzureClientSecret.CheckResultCode Check(string inAzureClientSecret, out string outAzureClientSecret)
        {
            if (inAzureClientSecret == null)
            {
                outAzureClientSecret = string.Empty;
                return CheckResultCode.Empty;
            }
            outAzureClientSecret = inAzureClientSecret.Trim();
            if (outAzureClientSecret.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outAzureClientSecret) > 128)
            {
                return CheckResultCode.Overflow;
            }
            // A secret containing a character that takes more than one byte fails here with
            // FormatError, after the 128 length check has already passed.
            byte[] byteStr = ConvertMethod.String2UTF8Byte(inAzureClientSecret);
            if (inAzureClientSecret.Length != byteStr.Length) // 全角文字はNG
            {
                return CheckResultCode.FormatError;
            }
            if (CheckMethod.Include_ControlChar(outAzureClientSecret))
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_AzureClientSecret");
            }
        }
    }
    /// <summary>
    /// Required password with the same pattern and limit of 50 as Code_AWSCredentialPassword.
    /// </summary>
    public class Code_AzureCredentialPassword
    {
        /// <summary>
        /// Same character class as the other password patterns: lowercase letters, digits and the
        /// listed symbols, 1 to 50 characters.
        /// </summary>
        private const string c_Pattern_AzureCredentialPassword = @"^[-+_*=@\[\]^{}()$!%&#<>?:;/\|\.a-z0-9]{1,50}$";

        public enum CheckResultCode : int
        {
            OK = 0,         // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// No case change before the regex, so the value is matched exactly as typed, minus outer
        /// spaces.
        /// </summary>
        public static Code_AzureCredentialPassword.CheckResultCode Check(string inAzureCredentialPassword, out string outAzureCredentialPassword)
        {
            if (inAzureCredentialPassword == null)
            {
                outAzureCredentialPassword = string.Empty;
                return CheckResultCode.Empty;
            }
            outAzureCredentialPassword = inAzureCredentialPassword.Trim();
            if (outAzureCredentialPassword.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outAzureCredentialPassword) > 50)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.RegularExpression(outAzureCredentialPassword, c_Pattern_AzureCredentialPassword, true) == false)
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        /// <summary>
        /// The symbol list passed to GetMessage must track the pattern above for the shown
        /// description to stay accurate.
        /// </summary>
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage(
                        "Description_AzureCredentialPassword",
                        new string[] { "-+_*=@[]^{}()$!%&#<>?:;/|." });
            }
        }
    }
    /// <summary>
    /// Required directory ID, checked with the same 128 limit and single-byte rule as the other ID
    /// and secret fields.
    /// </summary>
    public class Code_AzureDirectoryID
    {
        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        public static Code_AzureDirectoryID.CheckResultCode Check(string inAzureDirectoryID, out string outAzureDirectoryID)
        {
            if (inAzureDirectoryID == null)
            {
                outAzureDirectoryID = string.Empty;
                return CheckResultCode.Empty;
            }
            outAzureDirectoryID = inAzureDirectoryID.Trim();
            if (outAzureDirectoryID.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outAzureDirectoryID) > 128)
            {
                return CheckResultCode.Overflow;
            }
            // Compares the untrimmed string with its byte array. Only characters that each convert
            // to a single byte keep the two lengths equal.
            byte[] byteStr = ConvertMethod.String2UTF8Byte(inAzureDirectoryID);
            if (inAzureDirectoryID.Length != byteStr.Length) // 全角文字はNG
            {
                return CheckResultCode.FormatError;
            }
            if (CheckMethod.Include_ControlChar(outAzureDirectoryID))
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_AzureDirectoryID");
            }
        }
    }
    /// <summary>
    /// Required display name: free text whose limit is counted in bytes rather than characters.
    /// </summary>
    public class Code_AzureDisplayName
    {
        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        public static Code_AzureDisplayName.CheckResultCode Check(string inAzureDisplayName, out string outAzureDisplayName)
        {
            if (inAzureDisplayName == null)
            {
                outAzureDisplayName = string.Empty;
                return CheckResultCode.Empty;
            }
            outAzureDisplayName = inAzureDisplayName.Trim();
            if (outAzureDisplayName.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            // Limits bytes, not characters, and takes them from the untrimmed input, so leading or
            // trailing spaces count toward 64 even though they are removed from the out value.
            // Sixty-four ASCII characters fit exactly, while 22 characters of three bytes each
            // give 66 and return Overflow.
            if (ConvertMethod.String2UTF8Byte(inAzureDisplayName).Length > 64)
            {
                return CheckResultCode.Overflow;
            }
            // After the byte limit, the same IsAllowedString and control-character tests as the
            // other free-text names apply.
            if (CheckMethod.IsAllowedString(outAzureDisplayName) == false)
            {
                return CheckResultCode.FormatError;
            }
            if (CheckMethod.Include_ControlChar(outAzureDisplayName))
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_AzureDisplayName");
            }
        }
    }
    /// <summary>
    /// Required billing code: trimmed and uppercased, limited to 100, and checked against a pattern
    /// of letters and digits with no underscore or symbol.
    /// </summary>
    public class Code_BillingCD
    {
        // 文字種
        private const string c_Pattern_BillingCD = @"^([0-9]|[a-z]){1,100}$";

        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// A 101-character code returns Overflow before the pattern is tried, and the {1,100} bound
        /// in the pattern repeats that limit.
        /// </summary>
        public static CheckResultCode Check(string inBillingCD, out string outBillingCD)
        {
            if (inBillingCD == null)
            {
                outBillingCD = string.Empty;
                return CheckResultCode.Empty;
            }
            outBillingCD = inBillingCD.Trim().ToUpper();
            if (outBillingCD.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outBillingCD) > 100)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.RegularExpression(outBillingCD, c_Pattern_BillingCD, true) == false)
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_BillingCD");
            }
        }
    }
    /// <summary>
    /// Required download password, checked with the same pattern and limit of 50 as the credential
    /// passwords.
    /// </summary>
    public class Code_AnonymousDownloadPassword
    {
        /// <summary>
        /// Lowercase letters, digits and the listed symbols only, 1 to 50 characters, with no space
        /// allowed.
        /// </summary>
        private const string c_Pattern_AnonymosDownloadPassword = @"^[-+_*=@\[\]^{}()$!%&#<>?:;/\|\.a-z0-9]{1,50}$";

        public enum CheckResultCode : int
        {
            OK = 0,         // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// Trimmed, not case-changed. A blank value returns Empty, and the regex is the only
        /// character test.
        /// </summary>
        public static Code_AnonymousDownloadPassword.CheckResultCode Check(string inAnonymosDownloadPassword, out string outAnonymosDownloadPassword)
        {
            if (inAnonymosDownloadPassword == null)
            {
                outAnonymosDownloadPassword = string.Empty;
                return CheckResultCode.Empty;
            }
            outAnonymosDownloadPassword = inAnonymosDownloadPassword.Trim();
            if (outAnonymosDownloadPassword.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outAnonymosDownloadPassword) > 50)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.RegularExpression(outAnonymosDownloadPassword, c_Pattern_AnonymosDownloadPassword, true) == false)
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        /// <summary>
        /// Passes the same symbol list as the pattern to the message, and the resource key is used
        /// exactly as written.
        /// </summary>
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage(
                        "Description_AnonymosDownloadPassword",
                        new string[] { "-+_*=@[]^{}()$!%&#<>?:;/|." });
            }
        }
    }
    /// <summary>
    /// Required calendar code: trimmed, uppercased, limited to 20, and made of letters, digits and
    /// underscores.
    /// </summary>
    public class Code_CalendarCD
    {
        // 文字種
        private const string c_Pattern_CalendarCD = @"^([0-9]|[a-z]|_){1,20}$";

        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// Because the value is uppercased first, "cal_2024 " comes back as "CAL_2024". A hyphen or
        /// space inside the code gives FormatError.
        /// </summary>
        public static CheckResultCode Check(string inCalendarCD, out string outCalendarCD)
        {
            if (inCalendarCD == null)
            {
                outCalendarCD = string.Empty;
                return CheckResultCode.Empty;
            }
            outCalendarCD = inCalendarCD.Trim().ToUpper();
            if (outCalendarCD.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outCalendarCD) > 20)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.RegularExpression(outCalendarCD, c_Pattern_CalendarCD, true) == false)
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_CalendarCD");
            }
        }
    }
    /// <summary>
    /// Required calendar name: free text with a limit of 30, checked by IsAllowedString and then
    /// the control-character test.
    /// </summary>
    public class Code_CalendarName
    {
        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// Case is kept. The first rule broken, Empty, Overflow or FormatError, is the one
        /// reported.
        /// </summary>
        public static Code_CalendarName.CheckResultCode Check(string inCalendarName, out string outCalendarName)
        {
            if (inCalendarName == null)
            {
                outCalendarName = string.Empty;
                return CheckResultCode.Empty;
            }
            outCalendarName = inCalendarName.Trim();
            if (outCalendarName.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outCalendarName) > 30)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.IsAllowedString(outCalendarName) == false)
            {
                return CheckResultCode.FormatError;
            }
            if (CheckMethod.Include_ControlChar(outCalendarName))
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_CalendarName");
            }
        }
    }
    /// <summary>
    /// Calendar code used for queries. A null or blank value returns OK with an empty out value, so
    /// the enum has no Empty member; other values follow the Code_CalendarCD rules.
    /// </summary>
    public class Code_CalendarCD4Query
    {
        // 文字種
        private const string c_Pattern_CalendarCD = @"^([0-9]|[a-z]|_){1,20}$";

        public enum CheckResultCode : int
        {
            OK          = 0,// 正常な値
            Overflow    = 200, // 文字長違反
            FormatError = 300  // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// Only a non-blank value is judged: over 20 gives Overflow, and a character outside
        /// letters, digits and underscore gives FormatError.
        /// </summary>
        public static Code_CalendarCD4Query.CheckResultCode Check(string inCalendarCD, out string outCalendarCD)
        {
            if (inCalendarCD == null)
            {
                outCalendarCD = string.Empty;
                return CheckResultCode.OK;
            }
            outCalendarCD = inCalendarCD.Trim().ToUpper();
            if (outCalendarCD.Length == 0)
            {
                return CheckResultCode.OK;
            }
            if (CheckMethod.AllowedStringLength(outCalendarCD) > 20)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.RegularExpression(outCalendarCD, Code_CalendarCD4Query.c_Pattern_CalendarCD, true) == false)
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_CalendarCD4Query");
            }
        }
    }
    /// <summary>
    /// Required certificate name: free text limited to 40, unlike the limit of 50 in
    /// Code_AWSCertificateName.
    /// </summary>
    public class Code_CertificateName
    {
        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// Trimmed with case kept, then tested for length, allowed characters and control
        /// characters in that order.
        /// </summary>
        public static Code_CertificateName.CheckResultCode Check(string inCertificateName, out string outCertificateName)
        {
            if (inCertificateName == null)
            {
                outCertificateName = string.Empty;
                return CheckResultCode.Empty;
            }
            outCertificateName = inCertificateName.Trim();
            if (outCertificateName.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outCertificateName) > 40)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.IsAllowedString(outCertificateName) == false)
            {
                return CheckResultCode.FormatError;
            }
            if (CheckMethod.Include_ControlChar(outCertificateName))
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_CertificateName");
            }
        }
    }
    /// <summary>
    /// Required class code: a capital letter followed by up to 31 capitals, digits or underscores,
    /// after trimming and uppercasing.
    /// </summary>
    public class Code_ClassCD
    {
        // 文字種
        private const string c_Pattern_ClassCD = @"^[A-Z]([0-9]|[A-Z]|_){0,31}$";

        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// "cls_a" becomes "CLS_A" and passes; "_CLS" returns FormatError because the first
        /// character must be a letter; a blank value returns Empty.
        /// </summary>
        public static CheckResultCode Check(string inClassCD, out string outClassCD)
        {
            if (inClassCD == null)
            {
                outClassCD = string.Empty;
                return CheckResultCode.Empty;
            }
            outClassCD = inClassCD.Trim().ToUpper();
            if (outClassCD.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outClassCD) > 32)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.RegularExpression(outClassCD, c_Pattern_ClassCD, true) == false)
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_ClassCD");
            }
        }
    }
    /// <summary>
    /// Class code used for queries. A null or blank value is OK with an empty out value; anything
    /// else faces the same 32 limit and pattern as Code_ClassCD.
    /// </summary>
    public class Code_ClassCD4Query
    {
        // 文字種
        private const string c_Pattern_ClassCD = @"^[A-Z]([0-9]|[A-Z]|_){0,31}$";

        public enum CheckResultCode : int
        {
            OK          = 0,// 正常な値
            Overflow    = 200, // 文字長違反
            FormatError = 300  // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// Shares the Code_ClassCD steps except at the start, where the missing-value cases return
        /// OK instead of Empty.
        /// </summary>
        public static Code_ClassCD4Query.CheckResultCode Check(string inClassCD, out string outClassCD)
        {
            if (inClassCD == null)
            {
                outClassCD = string.Empty;
                return CheckResultCode.OK;
            }
            outClassCD = inClassCD.Trim().ToUpper();
            if (outClassCD.Length == 0)
            {
                return CheckResultCode.OK;
            }
            if (CheckMethod.AllowedStringLength(outClassCD) > 32)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.RegularExpression(outClassCD, Code_ClassCD4Query.c_Pattern_ClassCD, true) == false)
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_ClassCD4Query");
            }
        }
    }
    /// <summary>
    /// Required class name: free text limited to 40, checked by IsAllowedString and then the
    /// control-character test.
    /// </summary>
    public class Code_ClassName
    {
        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        public static Code_ClassName.CheckResultCode Check(string inClassName, out string outClassName)
        {
            if (inClassName == null)
            {
                outClassName = string.Empty;
                return CheckResultCode.Empty;
            }
            outClassName = inClassName.Trim();
            if (outClassName.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outClassName) > 40)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.IsAllowedString(outClassName) == false)
            {
                return CheckResultCode.FormatError;
            }
            if (CheckMethod.Include_ControlChar(outClassName))
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_ClassName");
            }
        }

    }
    /// <summary>
    /// Required cloud code: trimmed and lowercased, 2 to 16 characters, starting with a letter.
    /// </summary>
    public class Code_CloudCD
    {
        // 文字種
        private const string c_Pattern_CloudCD = @"^[a-z]([0-9]|[a-z]|_){1,15}$";

        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// The pattern needs a letter followed by 1 to 15 letters, digits or underscores. "a" alone
        /// returns FormatError, "AWS_01" becomes "aws_01" and passes, and a 17-character value
        /// stops at the 16 limit with Overflow.
        /// </summary>
        public static CheckResultCode Check(string inCloudCD, out string outCloudCD)
        {
            if (inCloudCD == null)
            {
                outCloudCD = string.Empty;
                return CheckResultCode.Empty;
            }
            outCloudCD = inCloudCD.Trim().ToLower();
            if (outCloudCD.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            if (CheckMethod.AllowedStringLength(outCloudCD) > 16)
            {
                return CheckResultCode.Overflow;
            }
            if (CheckMethod.RegularExpression(outCloudCD, c_Pattern_CloudCD, true) == false)
			{
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
			get
			{
				return ResourceDescription.GetMessage("Description_CloudCD");
			}
        }
        /// <summary>
        /// Derives an ID as the hex text of the MD5 hash of the normalized code, so " AWS " and
        /// "aws" give the same ID. Any result other than OK, including Empty for null, throws
        /// UserException carrying the raw input.
        /// </summary>
        public static string GetID(string inCloudCD)
        {
            string stan;
            if (Code_CloudCD.Check(inCloudCD, out stan) != Code_CloudCD.CheckResultCode.OK)
            {
                throw new UserException("Invalid CloudCD by GetCloudID : " + inCloudCD);
            }
            // Hashes stan, the trimmed and lowercased value, not the raw input. Changing the
            // normalization in Check would change every ID produced here.
            return ConvertMethod.Byte2HexString(ConvertMethod.GetMD5_UTF8(stan));
        }
    }
    /// <summary>
    /// Required counter code: trimmed only, limited to 32, and held to a pattern of digits,
    /// capitals and a few symbols.
    /// </summary>
    public class Code_CounterCD
    {
        // 文字種
        private const string c_Pattern_CounterCD = @"^([0-9]|[A-Z]|_|-|\(|\)|\[|\]|{|}|\.){1,32}$";

        public enum CheckResultCode : int
        {
            OK = 0, // 正常な値
            Empty = 100,    // 入力されていない
            Overflow = 200, // 文字長違反
            FormatError = 300 // 入力文字列に解析不可能な文字が存在
        }
        /// <summary>
        /// No case change is applied, so lowercase letters are passed to the regex as typed.
        /// </summary>
        public static CheckResultCode Check(string inCounterCD, out string outCounterCD)
        {
            if (inCounterCD == null)
            {
                outCounterCD = string.Empty;
                return CheckResultCode.Empty;
            }
            outCounterCD = inCounterCD.Trim();
            if (outCounterCD.Length == 0)
            {
                return CheckResultCode.Empty;
            }
            // Uses the plain string Length against 32, the same bound the pattern's {1,32}
            // repeats.
            if (outCounterCD.Length > 32)
            {
                return CheckResultCode.Overflow;
            }
            // Allowed characters are digits, capital letters, underscore, hyphen, parentheses,
            // square and curly brackets, and dot; a space inside the code gives FormatError.
            if (CheckMethod.RegularExpression(outCounterCD, c_Pattern_CounterCD, true) == false)
            {
                return CheckResultCode.FormatError;
            }
            return CheckResultCode.OK;
        }
        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_CounterCD");
            }
        }
    }
}
