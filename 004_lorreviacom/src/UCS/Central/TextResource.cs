/*
 * Supplies default text templates (mail bodies, message JSON, daily report head and tail, phone
 * entry notices) read from text files embedded in the executing assembly. Each public static
 * property has its own static backing field. It fills that field on first read through
 * doGetResourceString and returns the cached string afterwards. If a load throws, the field stays
 * null and the next read tries again. The loader drops blank lines, turns a literal <empty> line
 * into an empty line, and ends every kept line with the platform newline.
 */
using System;
using System.Linq;
using System.Text;

using System.Reflection;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TextResource
    {
        #region Member

        /// <summary>
        /// These backing caches use null to mean "not loaded yet". An empty resource is cached as
        /// "" and is not read again.
        /// </summary>
        private static string s_OwnerEntryMail_Body;

        private static string s_OwnerEntryMail_Body_Trial;

        private static string s_OwnerRemoveMail_Body;

        private static string s_OwnerDeleteMail_Body;

        private static string s_NodeDeleteMail_Body;

        private static string s_NodeMail_Body;

        private static string s_CenterUserEntryMail_Body;

        private static string s_CenterUserPasswordResetMail_Body;

        private static string s_UserEntryMail_Body;

        private static string s_UserPasswordResetMail_Body;

        private static string s_AppOwnerEntryMail_Body;

        private static string s_AppOwnerMoveToMail_Body;

        private static string s_AppOwnerRemoveMail_Body;

        private static string s_Message_Node_Entry;

        private static string s_Message_Node_Update;

        private static string s_Message_Node_Remove;

        private static string s_Message_NodeCost_Update;

        private static string s_Message_NodeCost_Notes;

        private static string s_Daily_MailBody_Start;

        private static string s_Daily_MailBody_End;

        private static string s_PhoneEntry_EMailBody;

        private static string s_PhoneEntry_SMSMessage;


        #endregion


        /// <summary>
        /// メールボディ - オーナー登録
        /// </summary>
        public static string Default_OwnerEntryMail_Body
        {
            get
            {
                // On first read this loads "lorrevia.com.UCS.Central.OwnerEntryMail_Body.txt".
                // Every property below repeats this pattern with its own field and resource name.
                if (s_OwnerEntryMail_Body == null)
                {
                    s_OwnerEntryMail_Body = doGetResourceString("OwnerEntryMail_Body");
                }

                return s_OwnerEntryMail_Body;
            }
        }

        /// <summary>
        /// メールボディ - オーナー登録（トライアル）
        /// </summary>
        public static string Default_OwnerEntryMail_Body_Trial
        {
            get
            {
                if (s_OwnerEntryMail_Body_Trial == null)
                {
                    // The trial variant has its own file and cache; nothing here derives it from
                    // the non-trial body.
                    s_OwnerEntryMail_Body_Trial = doGetResourceString("OwnerEntryMail_Body_Trial");
                }

                return s_OwnerEntryMail_Body_Trial;
            }
        }

        /// <summary>
        /// メールボディ - オーナー削除
        /// </summary>
        public static string Default_OwnerRemoveMail_Body
        {
            get
            {
                if (s_OwnerRemoveMail_Body == null)
                {
                    s_OwnerRemoveMail_Body = doGetResourceString("OwnerRemoveMail_Body");
                }

                return s_OwnerRemoveMail_Body;
            }
        }

        /// <summary>
        /// メールボディ - オーナー完全削除
        /// </summary>
        public static string Default_OwnerDeleteMail_Body
        {
            get
            {
                if (s_OwnerDeleteMail_Body == null)
                {
                    // The resource name has an underscore before "Mail" and does not match the
                    // property name, so the embedded file must carry exactly this name.
                    s_OwnerDeleteMail_Body = doGetResourceString("OwnerDelete_Mail_Body");
                }

                return s_OwnerDeleteMail_Body;
            }
        }

        /// <summary>
        /// メールボディ - ノード完全削除
        /// </summary>
        public static string Default_NodeDeleteMail_Body
        {
            get
            {
                if (s_NodeDeleteMail_Body == null)
                {
                    // As with the owner delete body, the file name "NodeDelete_Mail_Body" differs
                    // from the property name by the underscore before "Mail".
                    s_NodeDeleteMail_Body = doGetResourceString("NodeDelete_Mail_Body");
                }

                return s_NodeDeleteMail_Body;
            }
        }

        /// <summary>
        /// メールボディ - サーバー追加通知
        /// </summary>
        public static string Default_NodeMail_Body
        {
            get
            {
                if (s_NodeMail_Body == null)
                {
                    s_NodeMail_Body = doGetResourceString("NodeMail_Body");
                }

                return s_NodeMail_Body;
            }
        }

        /// <summary>
        /// メールボディ - センターユーザー登録
        /// </summary>
        public static string Default_CenterUserEntryMail_Body
        {
            get
            {
                if (s_CenterUserEntryMail_Body == null)
                {
                    s_CenterUserEntryMail_Body = doGetResourceString("CenterUserEntryMail_Body");
                }

                return s_CenterUserEntryMail_Body;
            }
        }


        /// <summary>
        /// メールボディ - センターユーザーパスワードリセット
        /// </summary>
        public static string Default_CenterUserPasswordResetMail_Body
        {
            get
            {
                if (s_CenterUserPasswordResetMail_Body == null)
                {
                    s_CenterUserPasswordResetMail_Body = doGetResourceString("CenterUserPasswordResetMail_Body");
                }

                return s_CenterUserPasswordResetMail_Body;
            }
        }

        /// <summary>
        /// メールボディ - ユーザー登録
        /// </summary>
        public static string Default_UserEntryMail_Body
        {
            get
            {
                if (s_UserEntryMail_Body == null)
                {
                    s_UserEntryMail_Body = doGetResourceString("UserEntryMail_Body");
                }

                return s_UserEntryMail_Body;
            }
        }


        /// <summary>
        /// メールボディ - ユーザーパスワードリセット
        /// </summary>
        public static string Default_UserPasswordResetMail_Body
        {
            get
            {
                if (s_UserPasswordResetMail_Body == null)
                {
                    s_UserPasswordResetMail_Body = doGetResourceString("UserPasswordResetMail_Body");
                }

                return s_UserPasswordResetMail_Body;
            }
        }

        /// <summary>
        /// メールボディ - アプリケーションオーナー登録
        /// </summary>
        public static string Default_AppOwnerEntryMail_Body
        {
            get
            {
                if (s_AppOwnerEntryMail_Body == null)
                {
                    s_AppOwnerEntryMail_Body = doGetResourceString("AppOwnerEntryMail_Body");
                }

                return s_AppOwnerEntryMail_Body;
            }
        }


        /// <summary>
        /// メールボディ - アプリケーションオーナー移動
        /// </summary>
        public static string Default_AppOwnerMoveToMail_Body
        {
            get
            {
                if (s_AppOwnerMoveToMail_Body == null)
                {
                    s_AppOwnerMoveToMail_Body = doGetResourceString("AppOwnerMoveToMail_Body");
                }

                return s_AppOwnerMoveToMail_Body;
            }
        }


        /// <summary>
        /// メールボディ - アプリケーションオーナー削除
        /// </summary>
        public static string Default_AppOwnerRemoveMail_Body
        {
            get
            {
                if (s_AppOwnerRemoveMail_Body == null)
                {
                    s_AppOwnerRemoveMail_Body = doGetResourceString("AppOwnerRemoveMail_Body");
                }

                return s_AppOwnerRemoveMail_Body;
            }
        }

        /// <summary>
        /// サーバーのメッセージJSON - サーバー登録
        /// </summary>
        public static string Default_Message_Node_Entry
        {
            get
            {
                if (s_Message_Node_Entry == null)
                {
                    // Message JSON templates pass through the same line loader. Indentation is
                    // trimmed and blank lines are removed, so only line order survives from the
                    // file layout.
                    s_Message_Node_Entry = doGetResourceString("Message_Node_Entry");
                }

                return s_Message_Node_Entry;
            }
        }

        /// <summary>
        /// サーバーのメッセージJSON - サーバー訂正
        /// </summary>
        public static string Default_Message_Node_Update
        {
            get
            {
                if (s_Message_Node_Update == null)
                {
                    s_Message_Node_Update = doGetResourceString("Message_Node_Update");
                }

                return s_Message_Node_Update;
            }
        }

        /// <summary>
        /// サーバーのメッセージJSON - サーバー削除
        /// </summary>
        public static string Default_Message_Node_Remove
        {
            get
            {
                if (s_Message_Node_Remove == null)
                {
                    s_Message_Node_Remove = doGetResourceString("Message_Node_Remove");
                }

                return s_Message_Node_Remove;
            }
        }

        /// <summary>
        /// 外部料金のメッセージJSON - 外部料金登録／訂正
        /// </summary>
        public static string Default_Message_NodeCost_Update
        {
            get
            {
                if (s_Message_NodeCost_Update == null)
                {
                    s_Message_NodeCost_Update = doGetResourceString("Message_NodeCost_Update");
                }

                return s_Message_NodeCost_Update;
            }
        }

        /// <summary>
        /// 外部料金のメッセージJSON - 備考
        /// </summary>
        public static string Default_Message_NodeCost_Notes
        {
            get
            {
                if (s_Message_NodeCost_Notes == null)
                {
                    // The notes text is cached separately from the update template, so each can be
                    // read without loading the other.
                    s_Message_NodeCost_Notes = doGetResourceString("Message_NodeCost_Notes");
                }

                return s_Message_NodeCost_Notes;
            }
        }

        /// <summary>
        /// 日報メールのメールボディ - 先頭
        /// </summary>
        public static string Default_Daily_MailBody_Start
        {
            get
            {
                if (s_Daily_MailBody_Start == null)
                {
                    // Because the loader ends each kept line with a newline, anything appended
                    // after this start text begins on a new line.
                    s_Daily_MailBody_Start = doGetResourceString("Daily_MailBody_Start");
                }

                return s_Daily_MailBody_Start;
            }
        }

        /// <summary>
        /// 日報メールのメールボディ - 末尾
        /// </summary>
        public static string Default_Daily_MailBody_End
        {
            get
            {
                if (s_Daily_MailBody_End == null)
                {
                    // The end text also ends with a newline, so a daily body built from start,
                    // content and end finishes with a line break.
                    s_Daily_MailBody_End = doGetResourceString("Daily_MailBody_End");
                }

                return s_Daily_MailBody_End;
            }
        }

        /// <summary>
        /// PhoneEntry（製品確認通知） - デフォルトのE-Mail メッセージ
        /// </summary>
        public static string Default_PhoneEntry_EMailBody
        {
            get
            {
                if (s_PhoneEntry_EMailBody == null)
                {
                    // The e-mail body for phone entry comes from its own file and is independent
                    // of the SMS text below.
                    s_PhoneEntry_EMailBody = doGetResourceString("PhoneEntry_EMailBody");
                }

                return s_PhoneEntry_EMailBody;
            }
        }


        /// <summary>
        /// PhoneEntry（製品確認通知） - デフォルトのSMS メッセージ
        /// </summary>
        public static string Default_PhoneEntry_SMSMessage
        {
            get
            {
                if (s_PhoneEntry_SMSMessage == null)
                {
                    // Even a one-line SMS template comes back with a trailing newline added by the
                    // loader.
                    s_PhoneEntry_SMSMessage = doGetResourceString("PhoneEntry_SMSMessage");
                }

                return s_PhoneEntry_SMSMessage;
            }
        }


        /// <summary>
        /// Builds the resource name as "lorrevia.com.UCS.Central.&lt;name&gt;.txt" and reads it
        /// line by line with the system default encoding, so the embedded files must be saved in
        /// that encoding.
        /// </summary>
        private static string doGetResourceString(string inResourceName)
        {
            // Collects kept lines in file order, each followed by a newline.
            StringBuilder mail = new StringBuilder();

            using (TextReader reader = new TextReader(Assembly.GetExecutingAssembly(), "lorrevia.com.UCS.Central." + inResourceName + ".txt", Encoding.Default))
            {
                // The loop runs while Read reports another line, and the current line is taken
                // from reader.Line.
                while (reader.Read())
                {
                    // Trim removes leading and trailing whitespace, so any indentation in the file
                    // is lost.
                    string line = reader.Line.Trim();
                    // Blank or whitespace-only lines are skipped entirely and add no newline. To
                    // get a blank line in the output, the file must contain <empty> instead.
                    if (!string.IsNullOrEmpty(line))
                    {
                        // The comparison ignores case, so "<EMPTY>" also matches; such a line adds
                        // only the newline. For example, the lines "Hello", "", "<empty>",
                        // "Thanks" produce "Hello" NL NL "Thanks" NL.
                        if (string.Compare(line, "<empty>", true) != 0)
                        {
                            mail.Append(line);
                        }

                        mail.Append(Environment.NewLine);
                    }
                }
            }

            // A file with only blank lines returns "". That value is non-null, so the calling
            // property caches it and never reloads.
            return mail.ToString();
        }
       

    }
}
