namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// 追加情報タイプ
    /// </summary>
        public enum AdditionalInfoTypeCode
        {
            /// <summary>
            /// 通常
            /// </summary>
            None = 100,

            /// <summary>
            /// Microsoft Azure
            /// </summary>
            Azure = 200,

            /// <summary>
            /// Amazon EC2
            /// </summary>
            Amazon = 300
        }
    }
