/*
 * Gives each known message code its text from the "MessageConstant" resource. MessageResources
 * builds, once, one MessageResource per code from doGetMessageCDs. Each constructor derives a
 * resource ID from the code and fetches Subject and Body at once, while Title is fetched on first
 * read. GetMessageResource looks a code up in that cached list, and ForTranspoter and ForKicker
 * classify a message by code prefix. UCSMonitorComResource is the single shared resource object
 * that every lookup goes through, created on first use under a named mutex.
 */
using System;

using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Resource
{
    /// <summary>
    /// メッセージリソース
    /// </summary>
    public class MessageResource
    {
        #region static

        /// <summary>
        /// Filled by the first read of MessageResources and reused afterward; nothing resets it.
        /// </summary>
        private static MessageResource[] s_MessageResources;

        #endregion
        #region static property

        /// <summary>
        /// メッセージリソース一覧取得
        /// </summary>
        /// <value>メッセージリソース一覧</value>
        public static MessageResource[] MessageResources
        {
            get
            {
                if (s_MessageResources == null)
                {
                    string[] messageCDs = doGetMessageCDs();

                    // Entries are built into a local array and stored only when complete, so a
                    // reader never sees a partly filled array. If two threads arrive first at the
                    // same time, each may build one, and the last assignment is kept.
                    MessageResource[] newMessageResources = new MessageResource[messageCDs.Length];
                    for (int index = 0; index < messageCDs.Length; index++)
                    {
                        newMessageResources[index] = new MessageResource(messageCDs[index]);
                    }
                    s_MessageResources = newMessageResources;
                }
                return s_MessageResources;
            }
        }

        #endregion
        #region static method

        /// <summary>
        /// 対象のメッセージリソースの取得
        /// </summary>
        /// <param name="inMessgeCD">メッセージCD</param>
        /// <returns>対象のメッセージリソース</returns>
        public static MessageResource GetMessageResource(string inMessgeCD)
        {
            // Matching is exact after upper-casing the argument, so "0010-010-a" finds
            // "0010-010-A". Codes not in the list return null, and a null argument throws
            // NullReferenceException.
            string messageCD = inMessgeCD.ToUpper();
            foreach (MessageResource messageResource in MessageResources)
            {
                if (messageResource.MessageCD == messageCD)
                    return messageResource;
            }

            return null;
        }

        /// <summary>
        /// メッセージCD一覧の取得
        /// </summary>
        /// <returns>メッセージCD一覧</returns>
        private static string[] doGetMessageCDs()
        {
            // Each code here has its Subject and Body looked up, under keys built from the code,
            // when the list is first built.
            return new string[]
            {
                "0000-000-X"

                ,"0010-010-A"
                ,"0010-010-B"
                ,"0010-010-C"
                ,"0010-010-D"
                ,"0010-011-A"

                ,"0010-020-A"
                ,"0010-020-B"
                ,"0010-020-C"
                ,"0010-020-D"
                ,"0010-021-A"

                ,"0010-030-A"
                ,"0010-030-B"
                ,"0010-030-C"
                ,"0010-030-D"
                ,"0010-031-A"

                ,"0010-900-A"
                ,"0010-900-B"
                ,"0010-900-C"
                ,"0010-900-D"

                ,"0010-910-A"
                ,"0010-910-B"
                ,"0010-910-C"
                ,"0010-910-D"

                ,"0010-920-A"
                ,"0010-920-B"
                ,"0010-920-C"
                ,"0010-920-D"

                ,"0020-010-A"
                ,"0020-020-A"

                ,"0030-010-A"
                ,"0030-010-B"
                ,"0030-010-C"
                ,"0030-010-D"

                ,"0040-010-A"
                ,"0040-010-B"

                ,"0050-010-A"
                ,"0050-010-B"

                ,"0060-010-A"
                ,"0060-010-B"
                ,"0060-010-C"
                ,"0060-010-D"

                ,"0070-010-A"
                ,"0070-010-B"
                ,"0070-010-C"
                ,"0070-010-D"

                ,"0080-010-A"
                ,"0080-010-B"
                ,"0080-010-C"
                ,"0080-010-D"

                ,"0090-010-A"
                ,"0090-010-B"
                ,"0090-010-C"
                ,"0090-010-D"

                ,"0100-010-A"

                ,"0110-010-A"
                ,"0110-020-A"
                ,"0110-030-C"
                ,"0110-040-C"
                ,"0110-050-D"
                ,"0110-060-D"

                ,"0120-010-A"
                ,"0120-010-B"

                ,"0130-010-A"
                ,"0130-010-B"

                ,"0200-010-A"
                ,"0200-010-B"
                ,"0200-010-C"
                ,"0200-010-D"

                ,"9901-100-C"

                ,"9901-200-A"
                ,"9901-210-A"

                ,"9901-300-A"
                ,"9901-300-B"

                ,"9901-400-A"
                ,"9901-410-A"

                ,"9901-500-A"

                ,"9901-600-A"
                ,"9901-600-B"
                ,"9901-601-A"
                ,"9901-601-B"
                ,"9901-610-A"
                ,"9901-620-A"
                ,"9901-630-A"
                ,"9901-631-C"
                ,"9901-632-A"
                ,"9901-640-A"
                ,"9901-690-B"
                ,"9901-691-A"

                ,"9901-900-A"
                ,"9901-901-C"
            };
        }

        #endregion

        /// <summary>
        /// MessageCD
        /// </summary>
        /// <value>MessageCD</value>
        public string MessageCD { get; private set; }

        /// <summary>
        /// MessageResourceID
        /// </summary>
        /// <value>MessageResourceID</value>
        public string MessageResourceID { get; private set; }

        /// <summary>
        /// Null until Title is first read; a lookup that returns null leaves it null, so the lookup
        /// repeats on the next read.
        /// </summary>
        private string m_Title = null;
        /// <summary>
        /// Title
        /// </summary>
        /// <value>Title</value>
        public string Title
        {
            get
            {
                if (m_Title == null)
                {
                    // For example, MessageResourceID msg0010_010_A gives the key
                    // msg0010_010_A_Title.
                    string messageResourceID = MessageResourceID + "_Title";
                    m_Title = UCSMonitorComResource.MyResource.GetMessage(messageResourceID);
                }

                return m_Title;
            }
        }

        /// <summary>
        /// Subject
        /// </summary>
        /// <value>Subject</value>
        public string Subject { get; private set; }

        /// <summary>
        /// Body
        /// </summary>
        /// <value>Body</value>
        public string Body { get; private set; }

        /// <summary>
        /// 輸送者メッセージか判定
        /// </summary>
        /// <value>輸送者メッセージならTrue</value>
        public bool ForTranspoter
        {
            get
            {
                // True for codes starting 9901-4 or 9901-5, which in the list are 9901-400-A,
                // 9901-410-A and 9901-500-A.
                if (MessageCD.StartsWith("9901-4"))
                    return true;
                if (MessageCD.StartsWith("9901-5"))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// キッカー向けメッセージか判定
        /// </summary>
        /// <value>キッカー向けメッセージならTrue</value>
        public bool ForKicker
        {
            get
            {
                // True for the 9901-6 codes in the list, from 9901-600-A through 9901-691-A.
                if (MessageCD.StartsWith("9901-6"))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inMessageCD">メッセージCD</param>
        public MessageResource(string inMessageCD)
        {
            MessageCD = inMessageCD;

            // Every hyphen becomes an underscore after the msg prefix: "0010-010-A" gives
            // msg0010_010_A, the stem of the _Subject, _Body and _Title keys.
            MessageResourceID = "msg" + inMessageCD.Replace("-", "_");

            string subjectID = MessageResourceID + "_Subject";
            // Subject and Body are looked up here in the constructor, so every object costs two
            // resource reads when created.
            Subject = UCSMonitorComResource.MyResource.GetMessage(subjectID);

            string bodyID = MessageResourceID + "_Body";
            Body = UCSMonitorComResource.MyResource.GetMessage(bodyID);

        }
    }

    /// <summary>
    /// 分配ジョブ見える化リソースリソース
    /// </summary>
    public class UCSMonitorComResource : lorrevia.com.Bridge.Common.ResourceBase
    {
        #region static

        /// <summary>
        /// Shared by every MessageResource lookup and set once through MyResource.
        /// </summary>
        private static UCSMonitorComResource s_UCSSMonitorComResource = null;

        #endregion
        #region static property

        /// <summary>
        /// リソースの取得
        /// </summary>
        /// <value>リソース</value>
        public static UCSMonitorComResource MyResource
        {
            get
            {
                // Checks twice. The outer test skips the mutex once the object exists, and the
                // inner test, made while holding the WaitMutex named after this type's full name,
                // stops a thread that waited on the mutex from creating a second instance.
                if (s_UCSSMonitorComResource == null)
                {
                    using (new lorrevia.com.Bridge.Common.WaitMutex(typeof(UCSMonitorComResource).FullName))
                    {
                        if (s_UCSSMonitorComResource == null)
                        {
                            s_UCSSMonitorComResource = new UCSMonitorComResource("MessageConstant");
                        }
                    }
                }
                return s_UCSSMonitorComResource;
            }
        }

        #endregion
        #region static method

        /// <summary>
        /// 対象のメッセージリソースの取得
        /// </summary>
        /// <param name="inMessageCD">メッセージCD</param>
        /// <returns>リソース</returns>
        public static MessageResource GetMessageResource(string inMessageCD)
        {
            // Unlike MessageResource.GetMessageResource, this neither upper-cases the code nor
            // checks it against the cached list; it returns a new object with fresh Subject and
            // Body lookups on every call.
            return new MessageResource(inMessageCD);
        }

        #endregion
        #region constructor

        /// <summary>
        /// インスタンス作成
        /// </summary>
        /// <param name="inResourceName">リソース名、リソースコードは無し</param>
        public UCSMonitorComResource(string inResourceName)
            : base(inResourceName)
        {
        }

        #endregion
    }
}
