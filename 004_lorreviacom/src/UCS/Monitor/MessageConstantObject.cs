/*
 * Holds a message code with its subject and body, and lets callers wrap the subject or body in a
 * template where %Subject% or %Body% marks where the current text goes. Each Replace method
 * overwrites its property, so calling it again wraps the already-wrapped text.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using System;
using System.Collections.Generic;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// InstanceStatusクラスにおいて、定型文に置換するが対象が固定の場合に用いる。
    /// </summary>
    public class MessageConstantObject
    {
        /// <summary>
        /// メッセージコード
        /// </summary>
        public string MessageCD { get; private set; }
        /// <summary>
        /// 件名
        /// </summary>
        public string Subject { get; private set; }
        /// <summary>
        /// 本文
        /// </summary>
        public string Body { get; private set; }
        /// <summary>
        /// 件名をテンプレートに当てはめる。
        /// </summary>
        /// <param name="inTemplateSubject">件名のテンプレート</param>
        public void ReplaceSubject4Template(string inTemplateSubject)
        {
            // The comparison ignores case and checks the whole string. A template that is nothing
            // but the placeholder would reproduce the subject, so it returns early and leaves the
            // subject unchanged.
            if (String.Compare(inTemplateSubject, "%Subject%", true) == 0)
            {
                return;
            }
            var f_ReplaceDictionary = new Dictionary<string, string>();
            f_ReplaceDictionary.Add("%Subject%", Subject);
            // With the template "[Alert] %Subject%" and the subject "Disk full", the subject
            // becomes "[Alert] Disk full".
            Subject = ConvertMethod.StringReplace(inTemplateSubject, f_ReplaceDictionary, true);
        }
        /// <summary>
        /// 本文をテンプレートに当てはめる。
        /// </summary>
        /// <param name="inTemplateBody">本文のテンプレート</param>
        public void ReplaceBodyTemplate(string inTemplateBody)
        {
            // The same early return as for the subject: a template of only "%Body%", in any case,
            // leaves the body unchanged.
            if (String.Compare(inTemplateBody, "%Body%", true) == 0)
            {
                return;
            }
            var f_ReplaceDictionary = new Dictionary<string, string>();
            f_ReplaceDictionary.Add("%Body%", Body);
            // The result replaces Body, so any later call uses this wrapped text as the new %Body%
            // value.
            Body = ConvertMethod.StringReplace(inTemplateBody, f_ReplaceDictionary, true);
        }
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inSubject">件名</param>
        /// <param name="inBody">本文</param>
        public MessageConstantObject(string inMessageCD, string inSubject, string inBody)
        {
            // The property setters are private, so after construction only the two Replace methods
            // change Subject and Body.
            MessageCD = inMessageCD;
            Subject = inSubject;
            Body = inBody;
        }
    }
}
