namespace lorrevia.com.Bridge.Mail
{
    /// <summary>
    /// メール本文のエンコード（INISystemValues には数値で保存する。SMTPMessage は UTF_8 以外を JIS で送る）
    /// </summary>
    public enum MailEncoding
    {
        /// <summary>ISO-2022-JP</summary>
        ISO_2022_JP = 100,
        /// <summary>ISO-2022-JP（下位互換オーナー向け）</summary>
        ISO_2022_JP_Reverse = 110,
        /// <summary>UTF-8</summary>
        UTF_8 = 200,
    }
}
