namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// BRGログの書込み形式（INIBRGLogSetting には数値で保存する。既定値 200）
    /// </summary>
    public enum BridgeLogFormatCode
    {
        /// <summary>平文</summary>
        Plain = 100,
        /// <summary>Base64Extension</summary>
        Base64Extension = 200,
    }
}
