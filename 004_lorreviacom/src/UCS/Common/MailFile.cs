/*
 * Represents one outgoing mail stored as a UTF-8 text file, built either from caller values for a
 * new message or by parsing an existing file. The first line holds the ID, sender, subject, body
 * and two flags as one BSTRX record in Base64Extension form. The next three lines hold the To, CC
 * and BCC lists. Every further line holds one attachment: its file name followed by Base64 chunks.
 * Save writes to a temporary file and then moves it into place. Reading and saving both hold a
 * WaitMutex whose name is built from the lowercased file name. Attachments read back are rebuilt
 * as files in fresh temp folders.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

using TextReader = lorrevia.com.Bridge.Common.TextReader;
using TextWriter = lorrevia.com.Bridge.Common.TextWriter;
using BinaryReader = lorrevia.com.Bridge.Common.BinaryReader;
using BinaryWriter = lorrevia.com.Bridge.Common.BinaryWriter;


namespace lorrevia.com.UCS.Common
{
    public class MailFile
    {
        public const string c_FileExtension = ".ucsmail";
        /// <summary>
        /// Suffix that Rename2FailFile puts in place of c_FileExtension.
        /// </summary>
        public const string c_FailExtension = ".ucsmail_error";

        /// <summary>
        /// For a loaded file this keeps the trailing separator, because it is cut from the full
        /// path rather than taken with GetDirectoryName. Path.Combine in MailFilePath accepts
        /// either form.
        /// </summary>
        private string m_MailFolderPath;
        private string m_MailFileName;

        private bool m_TroubleMail;

        private string m_MailID;
        private string m_From;
        private string[] m_Tos;
        private string[] m_CCs;
        private string[] m_BCCs;
        private string m_Subject;
        private string m_Body;
        private string[] m_AttachFilePaths;

        /// <summary>
        /// The mail ID alone fixes the file name, so each ID maps to exactly one file in a folder.
        /// </summary>
        public static string GetMailFileName(string inMailID)
        {
            return inMailID + c_FileExtension;
        }

        // 送信した時間などは含まない

        public string MailFolderPath
        {
            get
            {
                return m_MailFolderPath;
            }
        }

        public string MailFileName
        {
            get
            {
                return m_MailFileName;
            }
        }
        public string MailFilePath
        {
            get
            {
                return Path.Combine(m_MailFolderPath, m_MailFileName);
            }
        }

        public bool TroubleMail
        {
            get
            {
                return m_TroubleMail;
            }
        }

        public string MailID
        {
            get
            {
                return m_MailID;
            }
        }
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
        /// ReplyToがある場合に、そちらに送信を行う
        /// Default false
        /// </summary>
        public bool UseReplyTos
        {
            get;
            set;
        }

        public string[] Tos
        {
            get
            {
                return m_Tos;
            }
        }
        public string[] CCs
        {
            get
            {
                return m_CCs;
            }
        }
        public string[] BCCs
        {
            get
            {
                return m_BCCs;
            }
        }
        public string Subject
        {
            get
            {
                return m_Subject;
            }
        }
        public string Body
        {
            get
            {
                return m_Body;
            }
        }

        public string[] AttachFilePaths
        {
            get
            {
                return m_AttachFilePaths;
            }
            set
            {
                m_AttachFilePaths = value;
            }
        }

        // 新規作成用
        public MailFile(string inOwnerCD, string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody)
            : this(inOwnerCD, false, inFrom, inTos, inCCs, inBCCs, inSubject, inBody, new string[0])
        {
        }
        public MailFile(string inOwnerCD, string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody, string[] inAttachFilePaths)
            : this(inOwnerCD, false, inFrom, inTos, inCCs, inBCCs, inSubject, inBody, inAttachFilePaths)
        {
        }
        public MailFile(string inOwnerCD, bool inTroubleMail, string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody)
            : this(inOwnerCD, inTroubleMail, inFrom, inTos, inCCs, inBCCs, inSubject, inBody, new string[0])
        {
        }
        /// <summary>
        /// Every new mail gets a fresh GUID as its ID and file name. An empty owner code puts the
        /// file directly in INISystem.MailFolderPath; any other code puts it in a subfolder of that
        /// name, created here if missing. Address lists drop empty entries, and attachment paths
        /// are kept as given and are only read at Save.
        /// </summary>
        public MailFile(string inOwnerCD, bool inTroubleMail, string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody, string[] inAttachFilePaths)
        {
            // トラブルメール
            m_TroubleMail = inTroubleMail;

            // メールファイル情報
            m_MailID = GUID.GetGUID();
            m_MailFileName = GetMailFileName(m_MailID);

            // Mail用のフォルダを作成して、
            // 指定があったら、オーナーパスを追加する
            if (inOwnerCD.Length == 0)
            {
                m_MailFolderPath = INISystem.MailFolderPath;
            }
            else
            {
                m_MailFolderPath = System.IO.Path.Combine(INISystem.MailFolderPath, inOwnerCD);
                if (!System.IO.Directory.Exists(m_MailFolderPath))
                {
                    System.IO.Directory.CreateDirectory(m_MailFolderPath);
                }
            }

            // 各メールタイトル等
            m_From = inFrom;
            // A new mail always starts with reply-to sending off; callers set UseReplyTos
            // afterwards.
            this.UseReplyTos = false;
            m_Tos = SetMailAddr(inTos);
            m_CCs = SetMailAddr(inCCs);
            m_BCCs = SetMailAddr(inBCCs);
            m_Subject = inSubject;
            m_Body = inBody;

            // 各ファイル情報
            m_AttachFilePaths = inAttachFilePaths;
        }

        /// <summary>
        /// Removes zero-length entries only. Whitespace-only entries stay here and are trimmed and
        /// split on ';' later, in doGetMailAddrString at Save time.
        /// </summary>
        private string[] SetMailAddr(string[] inAddrs)
        {
            List<string> addrs = new List<string>();
            foreach (string addr in inAddrs)
            {
                // 長さが0の時はリストに追加しない
                if (addr.Length != 0)
                {
                    addrs.Add(addr);
                }
            }
            return addrs.ToArray();
        }

        // 読み込み用
        public MailFile(string inFilePath)
        {
            // Parses a file written by Save. Reading fails with a UserException when any of the
            // first four lines is missing.
            m_MailFileName = System.IO.Path.GetFileName(inFilePath);
            m_MailFolderPath = inFilePath.Substring(0, inFilePath.Length - m_MailFileName.Length);

            // The mutex is taken before the file is opened, under the same name that Save uses.
            using (WaitMutex mutex = new WaitMutex(GetMutexName()))
            using (TextReader reader = new TextReader(inFilePath, System.IO.FileShare.Read, Encoding.UTF8))
            {
                // 形式チェック
                if (!reader.Read())
                {
                    throw new UserException("MailFile Format Error");
                }

                // メールファイル情報
                BSTRX bstr = new BSTRX(reader.Line, BSTRX.StringStyle.Base64Extension);

                // Items 0 to 3 must exist. Items 4 and 5 are optional, so records holding only
                // four fields still load, with both flags false.
                m_MailID = bstr[0];

                // 各メールタイトル等
                m_From = bstr[1];
                m_Subject = bstr[2];
                m_Body = bstr[3];

                // トラブルメール
                // 5行目が無い場合は、デフォルトはfalse
                if (bstr.Items.Length < 5)
                {
                    m_TroubleMail = false;
                }
                else
                {
                    // bool.Parse accepts the "True" or "False" that Save writes, in any letter
                    // case, and throws on any other text.
                    m_TroubleMail = bool.Parse(bstr[4]);
                }

                // ReplyTos
                // 6行目が無い場合は、デフォルトはfalse
                if (bstr.Items.Length < 6)
                {
                    this.UseReplyTos = false;
                }
                else
                {
                    this.UseReplyTos = bool.Parse(bstr[5]);
                }

                // Tos
                if (!reader.Read())
                {
                    throw new UserException("MailFile Format Error in Tos");
                }
                // Each address line is a BSTRX record; SetMultiLine removes its empty items.
                m_Tos = SetMultiLine(reader.Line);

                // CCs
                if (!reader.Read())
                {
                    throw new UserException("MailFile Format Error in CCs");
                }
                m_CCs = SetMultiLine(reader.Line);

                // BCCs
                if (!reader.Read())
                {
                    throw new UserException("MailFile Format Error in BCCs");
                }
                m_BCCs = SetMultiLine(reader.Line);

                // 各ファイル情報
                List<string> attachFilePaths = new List<string>();

                // Every line after BCCs is an attachment. Each is written to disk as it is read,
                // so loading a mail with attachments creates temp files.
                while (reader.Read())
                {
                    attachFilePaths.Add(SetAttachFile(reader.Line));
                }

                // These paths point to the temp copies, not to the paths the mail was saved from.
                m_AttachFilePaths = attachFilePaths.ToArray();
            }
        }

        /// <summary>
        /// Includes the type name and lowercases the file name, so file names that differ only in
        /// case share one mutex name.
        /// </summary>
        private string GetMutexName()
        {
            return this.GetType().ToString() + "." + m_MailFileName.ToLower();
        }

        /// <summary>
        /// Writes "&lt;MailID&gt;.tmp" in the mail folder and then moves it to the final name, so
        /// the .ucsmail file appears only once it is complete. File.Move fails when the target
        /// already exists, so saving over an existing mail file throws.
        /// </summary>
        public void Save()
        {
            using (WaitMutex mutex = new WaitMutex(GetMutexName()))
            {
                // 一時ファイル
                string tempMailFile = System.IO.Path.Combine(this.MailFolderPath, this.MailID + ".tmp");

                // 書き込み
                using (TextWriter writer = new TextWriter(tempMailFile, System.IO.FileShare.None, FileMode.Create, Encoding.UTF8))
                {
                    // メールファイル情報
                    BSTRX bstr = new BSTRX(6);

                    // The six fields keep a fixed order that the reading constructor relies on:
                    // ID, from, subject, body, trouble flag, reply-to flag.
                    bstr[0] = m_MailID;

                    bstr[1] = m_From;
                    bstr[2] = m_Subject;
                    bstr[3] = m_Body;

                    // トラブルメール
                    bstr[4] = m_TroubleMail.ToString();

                    // ReplyTox
                    bstr[5] = this.UseReplyTos.ToString();

                    writer.Write(bstr.Base64Extension);

                    // Tos
                    writer.Write(doGetMailAddrString(m_Tos));

                    // CCs
                    writer.Write(doGetMailAddrString(m_CCs));

                    // BCCs
                    writer.Write(doGetMailAddrString(m_BCCs));

                    // 各ファイル情報
                    foreach (string filePath in m_AttachFilePaths)
                    {
                        // Each attachment is read from its path here. One above the configured
                        // maximum throws from GetAttachFile, so the move below is not reached.
                        writer.Write(GetAttachFile(filePath));
                    }
                }

                // 移動
                System.IO.File.Move(tempMailFile, this.MailFilePath);
            }
        }

        /// <summary>
        /// Decodes one address line written by doGetMailAddrString.
        /// </summary>
        private string[] SetMultiLine(string inString)
        {
            BSTRX bstr = new BSTRX(inString, BSTRX.StringStyle.Base64Extension);

            // 正常なデータにも、Length 0 は存在するが除去する
            return SetMailAddr(bstr.Items);
        }

        /// <summary>
        /// Each entry may hold several addresses separated by ';'. For example, the entries "A; B;"
        /// and " " give the list "A", "B". The first splits into "A" and " B", which trims to "B".
        /// The second trims to empty and is dropped. The cleaned list is encoded as one BSTRX line.
        /// </summary>
        private string doGetMailAddrString(string[] inMailAddrs)
        {
            List<string> mailAddrs = new List<string>();

            foreach (string mailAddrLine in inMailAddrs)
            {
                // Split(';')で分離
                string[] splitted = mailAddrLine.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // Trim()でトリムし、かつ、Length == 0 のものを除去する
                foreach (string addr in splitted)
                {
                    string a = addr.Trim();
                    if (a.Length > 0)
                    {
                        mailAddrs.Add(a);
                    }
                }
            }

            return new BSTRX(mailAddrs).Base64Extension;
        }

        /// <summary>
        /// Item 0 is the original file name; items from 1 on are Base64 chunks joined in order. The
        /// file goes into a new GUID-named folder under the BRG temp folder, so attachments with
        /// the same name from different mails never collide.
        /// </summary>
        private string SetAttachFile(string inString)
        {
            BSTRX attachFileEnvelope = new BSTRX(inString, BSTRX.StringStyle.Base64Extension);

            if (attachFileEnvelope.Items.Length == 0)
            {
                throw new UserException("MailFile Format Error in AttachFile");
            }

            // フォルダ作成
            string attachFileFolderPath = Path.Combine(UCSEnvironments.BRGEnvironments.TempFolderPath, GUID.GetGUID());
            System.IO.Directory.CreateDirectory(attachFileFolderPath);

            // 書き込み
            string writeAttachFilePath = Path.Combine(attachFileFolderPath, Path.GetFileName(attachFileEnvelope[0]));

            // 書き込み先が作成したフォルダの直下であることを確認する
            if (!string.Equals(Path.GetDirectoryName(Path.GetFullPath(writeAttachFilePath)), Path.GetFullPath(attachFileFolderPath), StringComparison.OrdinalIgnoreCase))
            {
                // Path.GetFileName strips directory parts from the stored name, and the check
                // above confirms the full path still lies directly in the new folder. Names that
                // resolve anywhere else are rejected as a format error.
                throw new UserException("MailFile Format Error in AttachFile");
            }

            using (BinaryWriter writer = new BinaryWriter(writeAttachFilePath, FileShare.None, FileMode.Create))
            {
                // Starts at 1 because item 0 is the name, so an envelope holding only a name
                // yields an empty file.
                for (int i = 1; i < attachFileEnvelope.Items.Length; i++)
                {
                    writer.Write(ConvertMethod.Base642Byte(attachFileEnvelope[i]));
                }
            }

            return writeAttachFilePath;
        }

        /// <summary>
        /// Builds the attachment line: the file name without its folder, then the content in chunks
        /// of INIUCSMail.AttachFileSeparateSizeBytes, each Base64-encoded as its own item. With the
        /// default 256 KB, each Read call asks for 262144 bytes.
        /// </summary>
        private string GetAttachFile(string inFilePath)
        {
            // 読み込ませるファイル
            BSTRX attachFileEnvelope = new BSTRX();

            // ファイル名前（保存）
            attachFileEnvelope.ItemList.Add(System.IO.Path.GetFileName(inFilePath));

            // 保存
            using (BinaryReader reader = new BinaryReader(inFilePath, FileShare.Read))
            {
                // 閾値チェック
                if (reader.FileLength > INIUCSMail.AttachFileMaximumSizeBytes)
                {
                    // Files larger than INIUCSMail.AttachFileMaximumSizeBytes (10485760 bytes by
                    // default) are refused before any content is read. A file of exactly that size
                    // is allowed.
                    throw new UserException("MailFile Error --- Attachment File Maximum Size Error");
                }

                // 区切りながら読み込む
                while (reader.Read(INIUCSMail.AttachFileSeparateSizeBytes))
                {
                    attachFileEnvelope.ItemList.Add(ConvertMethod.Byte2Base64(reader.Binary));
                }
            }

            return attachFileEnvelope.Base64Extension;
        }

        /// <summary>
        /// Renames the file on disk to "&lt;MailID&gt;.ucsmail_error" in the same folder and
        /// updates the name this object reports.
        /// </summary>
        public void Rename2FailFile()
        {
            FileInfo mailFileInfo = new FileInfo(this.MailFilePath);

            // The FileInfo above was built from the old path, so changing m_MailFileName first
            // makes MailFilePath give the new target for MoveTo.
            m_MailFileName = m_MailID + c_FailExtension;

            mailFileInfo.MoveTo(this.MailFilePath);
        }
    }
}
