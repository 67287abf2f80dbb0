/*
 * Collects a sender, four address lists, a subject, a body and attachment paths, then turns them
 * into a System.Net.Mail.MailMessage in GetMailMessage. Each address list can be read or set three
 * ways: as an array copy, as the live List, or as one string handled by
 * Common.CheckMethod.CombineMailAddr and SplitMailAddr. When Subject_UseOriginalEditor is true, as
 * the constructor leaves it, doOriginalEdit splits the subject and each attachment file name into
 * UTF-8 byte chunks. doSetBEncode then writes each chunk as a "=?utf-8?B?...?=" word, with a space
 * between words. The constructor sets every string and list to empty, which GetMailMessage depends
 * on, since it reads them without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Mail;

namespace lorrevia.com.Bridge.Mail
{
    /// <summary>
    /// メールメッセージ
    /// </summary>
    /// <remarks>
    /// SMTP送信用のメールメッセージを構築するためのクラス。
    /// 添付ファイルは、物理ファイルを指定可能。
    /// </remarks>
    public class SMTPMessage : Common.DisposeBase
    {
        /// <summary>
        /// 送信元アドレス
        /// </summary>
        private string m_From;

        /// <summary>
        /// 送信先アドレス
        /// </summary>
        private List<string> m_ToList;

        /// <summary>
        /// CC
        /// </summary>
        private List<string> m_CCList;

        /// <summary>
        /// BCC
        /// </summary>
        private List<string> m_BCCList;

        /// <summary>
        /// 応答アドレス
        /// </summary>
        private List<string> m_ReplyToList;

        /// <summary>
        /// 件名
        /// </summary>
        private string m_Subject;

        /// <summary>
        /// 本文
        /// </summary>
        private string m_Body;

        /// <summary>
        /// 添付ファイルパスのリスト
        /// </summary>
        private List<string> m_AttachmentsPaths;

        /// <summary>
        /// 送信元アドレス(from)
        /// </summary>
        public string From
        {
            get
            {
                return m_From;
            }
            set
            {
                m_From = value;
            }
        }

        /// <summary>
        /// 送信先アドレス(to)のアドレス配列
        /// </summary>
        public string[] Tos
        {
            get
            {
                // ToArray returns a copy, so editing the returned array does not change the list
                // used for sending.
                return m_ToList.ToArray();
            }
            set
            {
                // Copies the array into a new list; a null array makes the List constructor throw
                // ArgumentNullException.
                m_ToList = new List<string>(value);
            }
        }

        /// <summary>
        /// 送信先アドレス(to)のアドレスリスト
        /// </summary>
        public List<string> ToList
        {
            get
            {
                // Returns the live list, so a caller's Add or Remove shows up in the next
                // GetMailMessage call.
                return m_ToList;
            }
            set
            {
                // The list is stored as given, not copied; a null here makes GetMailMessage throw
                // when it loops over the To addresses.
                m_ToList = value;
            }
        }

        /// <summary>
        /// Tosへのアクセス用プロパティ
        /// </summary>
        /// <remarks>
        /// デシリアライザのエンコードにString型が使われている場合のバグ回避用
        /// </remarks>
        public string TosString
        {
            get
            {
                // Joins the current To list into one string through GetAddrString.
                return GetAddrString(m_ToList);
            }
            set
            {
                // Replaces the whole To list with a new list built from the split string.
                m_ToList = SetAddrString(value);
            }
        }

        /// <summary>
        /// アドレスリスト=>アドレス文字列
        /// </summary>
        /// <param name="inAddrList">アドレスリスト(リスト形式)</param>
        /// <returns>アドレス((xxx@xxxx,yyy@yyyy,zzzz@zzzz形式)</returns>
        private static string GetAddrString(List<string> inAddrList)
        {
            // Passes an array copy, so CombineMailAddr cannot modify the stored list.
            return Common.CheckMethod.CombineMailAddr(inAddrList.ToArray());
        }

        /// <summary>
        /// アドレス文字列=>アドレスリスト
        /// </summary>
        /// <param name="inAddrString">アドレス((xxx@xxxx,yyy@yyyy,zzzz@zzzz形式)</param>
        /// <returns>アドレスリスト(リスト形式)</returns>
        private static List<string> SetAddrString(string inAddrString)
        {
            // Wraps the split result in a new list, so the setters never share a list with the
            // caller.
            return new List<string>(Common.CheckMethod.SplitMailAddr(inAddrString));
        }


        /// <summary>
        /// CCのアドレス配列
        /// </summary>
        public string[] CCs
        {
            get
            {
                return m_CCList.ToArray();
            }
            set
            {
                m_CCList = new List<string>(value);
            }
        }

        /// <summary>
        /// CCのアドレスリスト
        /// </summary>
        public List<string> CCList
        {
            get
            {
                return m_CCList;
            }
            set
            {
                m_CCList = value;
            }
        }

        /// <summary>
        /// CCsへのアクセス用プロパティ
        /// </summary>
        /// <remarks>
        /// デシリアライザのエンコードにString型が使われている場合のバグ回避用
        /// </remarks>
        public string CCsString
        {
            get
            {
                return GetAddrString(m_CCList);
            }
            set
            {
                m_CCList = SetAddrString(value);
            }
        }

        /// <summary>
        /// BCCのアドレス配列
        /// </summary>
        public string[] BCCs
        {
            get
            {
                return m_BCCList.ToArray();
            }
            set
            {
                m_BCCList = new List<string>(value);
            }
        }

        /// <summary>
        /// BCCのアドレスリスト
        /// </summary>
        public List<string> BCCList
        {
            get
            {
                return m_BCCList;
            }
            set
            {
                m_BCCList = value;
            }
        }

        /// <summary>
        /// BCCsへのアクセス用プロパティ
        /// </summary>
        /// <remarks>
        /// デシリアライザのエンコードにString型が使われている場合のバグ回避用
        /// </remarks>
        public string BCCsString
        {
            get
            {
                return GetAddrString(m_BCCList);
            }
            set
            {
                m_BCCList = SetAddrString(value);
            }
        }

        /// <summary>
        /// 応答のアドレス配列
        /// </summary>
        public string[] ReplyTos
        {
            get
            {
                return m_ReplyToList.ToArray();
            }
            set
            {
                m_ReplyToList = new List<string>(value);
            }
        }

        /// <summary>
        /// 応答のアドレスリスト
        /// </summary>
        public List<string> ReplyToList
        {
            get
            {
                return m_ReplyToList;
            }
            set
            {
                m_ReplyToList = value;
            }
        }

        /// <summary>
        /// ReplyTosへのアクセス用プロパティ
        /// </summary>
        /// <remarks>
        /// デシリアライザのエンコードにString型が使われている場合のバグ回避用
        /// </remarks>
        public string ReplyTosString
        {
            get
            {
                return GetAddrString(m_ReplyToList);
            }
            set
            {
                m_ReplyToList = SetAddrString(value);
            }
        }

        /// <summary>
        /// 件名
        /// </summary>
        public string Subject 
        {
            get
            {
                return m_Subject;
            }
            set
            {
                m_Subject = value;
            }
        }
        /// <summary>
        /// 本文
        /// </summary>
        public string Body
        {
            get
            {
                return m_Body;
            }
            set
            {
                m_Body = value;
            }
        }
        /// <summary>
        /// 添付ファイルパスのリスト
        /// </summary>
        public List<string> AttachmentFiles
        {
            get
            {
                return m_AttachmentsPaths;
            }
            set
            {
                m_AttachmentsPaths = value;
            }
        }

        /// <summary>
        /// 件名の独自エンコーディング使用ON/OFF
        /// </summary>
        public bool Subject_UseOriginalEditor { get; set; }

        /// <summary>
        /// 件名 1st エンコーディングに使われるバイト数最大値 
        /// </summary>
        /// <remarks>Base64エンコードされて、 stsやcoreでデコードされた文字列が outlookで正常に解釈されない問題の回避・・・</remarks>
        public int Subject_HeaderBytes_Maximum_1st { get; set; }

        /// <summary>
        /// 件名 1st エンコーディングに使われる値の初期値
        /// </summary>
        public static int Default_Subject_HeaderBytes_Maximum_1st { get { return 36; } }

        /// <summary>
        /// 件名 2nd 以降エンコーディングに使われるバイト数最大値 
        /// </summary>
        /// <remarks>Base64エンコードされて、 stsやcoreでデコードされた文字列が outlookで正常に解釈されない問題の回避・・・</remarks>
        public int Subject_HeaderBytes_Maximum_2nd { get; set; }

        /// <summary>
        /// 件名 2nd 以降エンコーディングに使われる値の初期値
        /// </summary>
        public static int Default_Subject_HeaderBytes_Maximum_2nd { get { return 42; } }

        /// <summary>
        /// 本文のエンコーディング
        /// </summary>
        public MailEncoding Body_MailEncoding { get; set; }

        /// <summary>
        /// ここにある値・情報から、STMPに渡すMailMessageを生成する
        /// </summary>
        /// <returns>MailMessage</returns>
        internal MailMessage GetMailMessage()
        {
            // Each call builds a new MailMessage; attachments added below may hold open file
            // streams until the message is disposed.
            MailMessage aMailMessage = new MailMessage();

            // MailAddress rejects an empty string, and the constructor starts From as empty, so
            // From must be set before this is called.
            aMailMessage.From = new MailAddress(m_From);

            foreach (string aAddress in m_ToList)
            {
                // Empty entries are skipped rather than passed to Add; the same rule applies to
                // CC, BCC and Reply-To below.
                if (aAddress.Length != 0)
                {
                    aMailMessage.To.Add(aAddress);
                }
            }

            foreach (string aAddress in m_CCList)
            {
                if (aAddress.Length != 0)
                {
                    aMailMessage.CC.Add(aAddress);
                }
            }

            foreach (string aAddress in m_BCCList)
            {
                if (aAddress.Length != 0)
                {
                    aMailMessage.Bcc.Add(aAddress);
                }
            }

            foreach (string aAddress in m_ReplyToList)
            {
                if (aAddress.Length != 0)
                {
                    aMailMessage.ReplyToList.Add(aAddress);
                }
            }

            // With the flag on, the subject is handed over already B-encoded; with it off, the raw
            // text is left to the framework.
            if (Subject_UseOriginalEditor)
            {
                aMailMessage.Subject = doOriginalEdit(m_Subject);
            }
            else
            {
                aMailMessage.Subject = m_Subject;
            }
            aMailMessage.Body = m_Body;

            // Any Body_MailEncoding value other than UTF_8 falls back to Common.TextEncode.JIS.
            if (Body_MailEncoding == MailEncoding.UTF_8)
            {
                aMailMessage.BodyEncoding = Encoding.UTF8;
            }
            else
            {
                aMailMessage.BodyEncoding = Common.TextEncode.JIS;
            }

            // The body is always sent as plain text.
            aMailMessage.IsBodyHtml = false;

            // Attachments are built in list order; a missing file throws from doGetAttachment and
            // no message is returned.
            foreach (string aPath in m_AttachmentsPaths)
            {
                aMailMessage.Attachments.Add(doGetAttachment(aPath));
            }

            return aMailMessage;
        }

        /// <summary>
        /// inFilePathから添付ファイルを作る
        /// </summary>
        /// <param name="inFilePath">添付ファイル実体のパス</param>
        /// <returns>Attachment</returns>
        private Attachment doGetAttachment(string inFilePath)
        {
            // Checks existence first, so a bad path gives a UserException that names the path.
            System.IO.FileInfo aFileInfo = new System.IO.FileInfo(inFilePath);
            if (aFileInfo.Exists == false) { throw new Common.UserException("Attachment File Not Found : " + inFilePath); }

            // Uses the same flag as the subject, so turning the subject encoding off also stops
            // file name encoding.
            if (Subject_UseOriginalEditor == false)
            {
                // 旧来の件名通りの場合は、そのまま作る
                return new Attachment(inFilePath);
            }
            else
            {
                // 件名がこだわる項目の場合は、ファイル名もエンコードする場合がある
                string fileExtension = aFileInfo.Extension.ToLower();
                // The extension is lowercased, so ".PDF" and ".pdf" both map to application/pdf.
                string contentType = null;

                // Only .pdf and .zip get their own content type; every other extension is sent as
                // application/octet-stream.
                if (fileExtension == ".pdf")
                { contentType = "application/pdf"; }
                else if (fileExtension == ".zip")
                { contentType = "application/zip"; }
                else
                { contentType = "application/octet-stream"; }

                // OpenRead opens a stream that the Attachment keeps for reading when the message
                // is sent.
                System.Net.Mail.Attachment aAttachment
                    = new System.Net.Mail.Attachment(aFileInfo.OpenRead(), new System.Net.Mime.ContentType(contentType));

                // The file name goes through the same chunking as the subject; a name of 36 UTF-8
                // bytes or fewer becomes a single encoded word.
                aAttachment.ContentDisposition.FileName = doOriginalEdit(aFileInfo.Name);

                return aAttachment;

            }
            
        }

        /// <summary>
        /// 独自エンコーディング対応
        /// </summary>
        /// <remarks>件名が長すぎるとSMTPのメッセージが分割されてしまうため、</remarks>
        /// <param name="inSubject">件名</param>
        /// <returns>独自エンコーディングした件名</returns>
        private string doOriginalEdit(string inSubject)
        {
            // Collects the encoded words, with a space between each pair.
            System.Text.StringBuilder aStringBuilder = new System.Text.StringBuilder();

            // Holds one encoded word's bytes. Its length has to stay at or above the larger of the
            // two byte limits plus 4, the most a single character adds. With 78 bytes the limits
            // must be no more than 74, or Array.Copy below runs past the end.
            byte[] aSubjectBytes = new byte[78];   // Subject_HeaderBytes_Maximum_2より大きいサイズで取って置いてください。
            // Counts the bytes already placed in the current chunk.
            int aPosition = 0;

            // The first chunk is limited to Subject_HeaderBytes_Maximum_1st (36 by default); every
            // later chunk uses the 2nd limit (42 by default).
            int aBytesMax = Subject_HeaderBytes_Maximum_1st;
            for (int i = 0; i < inSubject.Length; i++)
            {
                // Works one UTF-16 unit at a time, except that a surrogate pair is taken together
                // and encoded as one 4-byte sequence.
                int aCharLength = char.IsSurrogatePair(inSubject, i) ? 2 : 1;
                // A lone surrogate is converted by the UTF-8 encoder's replacement fallback rather
                // than paired.
                byte[] aCharBytes = System.Text.Encoding.UTF8.GetBytes(inSubject.Substring(i, aCharLength));
                // Skips the low surrogate that has just been encoded with its pair.
                i += aCharLength - 1;

                // Flushes before copying, so a character's bytes never span two chunks. Example:
                // 20 three-byte characters are 60 bytes; the 13th character would reach 39 > 36,
                // so 12 go in the first word and the last 8 (24 bytes) in the second.
                if (aPosition + aCharBytes.Length > aBytesMax)
                {
                    // If one character is larger than the limit, this flush sees a zero position
                    // and writes nothing, and the character is still copied into a chunk that
                    // exceeds the limit.
                    doSetBEncode(aStringBuilder, aSubjectBytes, aPosition);
                    aPosition = 0;
                    // Only the first flush changes the limit; every later chunk keeps the 2nd
                    // value.
                    aBytesMax = Subject_HeaderBytes_Maximum_2nd;
                }

                Array.Copy(aCharBytes, 0, aSubjectBytes, aPosition, aCharBytes.Length);
                aPosition += aCharBytes.Length;
            }

            // Writes whatever is left; an empty subject leaves the builder empty, so the result is
            // "".
            doSetBEncode(aStringBuilder, aSubjectBytes, aPosition);

            return aStringBuilder.ToString();
        }

        /// <summary>
        /// 独自エンコーディングしたものを、inStringBuilderにいわゆる連結していく
        /// </summary>
        /// <param name="inStringBuilder">文字列加算用オブジェクト</param>
        /// <param name="inSubjectBytes">バイト文字配列</param>
        /// <param name="inPosition">バイト文字配列のLength</param>
        private void doSetBEncode(StringBuilder inStringBuilder, byte[] inSubjectBytes, int inPosition)
        {
            // An empty chunk adds nothing and no separator.
            if (inPosition == 0) { return; }
            // A space goes before every word except the first.
            if (inStringBuilder.Length != 0) { inStringBuilder.Append(" "); }

            // Only the first inPosition bytes are copied, because bytes from earlier, longer
            // chunks are still in the buffer past that point.
            byte[] aUTF8Bytes = new byte[inPosition];

            Array.Copy(inSubjectBytes, 0, aUTF8Bytes, 0, inPosition);
            string a64EncodeString = Common.ConvertMethod.Byte2Base64(aUTF8Bytes);

            // Adds 12 characters of wrapping around the Base64 text. With standard Base64, a
            // 36-byte chunk becomes 48 characters (a 60-character word) and a 42-byte chunk
            // becomes 56 characters (a 68-character word).
            inStringBuilder.Append(string.Format("=?{0}?B?{1}?=", "utf-8", a64EncodeString));
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SMTPMessage()
        {
            m_From = string.Empty;
            // Empty lists, not null, so GetMailMessage can loop over every list without checks.
            m_ToList = new List<string>();
            m_CCList = new List<string>();
            m_BCCList = new List<string>();
            m_ReplyToList = new List<string>();
            m_Subject = string.Empty;
            m_Body = string.Empty;
            m_AttachmentsPaths = new List<string>();

            // Subject and file name encoding are on unless a caller turns them off.
            Subject_UseOriginalEditor = true;
            // Sets the defaults 36 and 42, both well under the 74-byte bound that the 78-byte
            // buffer in doOriginalEdit allows.
            Subject_HeaderBytes_Maximum_1st = Default_Subject_HeaderBytes_Maximum_1st;
            Subject_HeaderBytes_Maximum_2nd = Default_Subject_HeaderBytes_Maximum_2nd;

            // Body text defaults to UTF-8; any other value selects JIS in GetMailMessage.
            Body_MailEncoding = MailEncoding.UTF_8;
        }
    }
}
