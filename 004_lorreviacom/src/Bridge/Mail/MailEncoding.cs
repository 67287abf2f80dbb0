namespace lorrevia.com.Bridge.Mail
{
    /// <summary>
    /// メール本文のエンコーディング（設定には整数で保存）
    /// </summary>
    public enum MailEncoding
    {
        /// <summary>ISO-2022-JP (JIS)</summary>
        ISO_2022_JP = 0,
        /// <summary>UTF-8</summary>
        UTF_8 = 1,
        /// <summary>ISO-2022-JP (後方互換)</summary>
        ISO_2022_JP_Reverse = 2,
    }
}
