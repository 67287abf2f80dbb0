using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    ///    ⽇次処理のログヘッダー解析エラー を表すクラスです。
    /// </summary>
    /// <remarks>
    ///    無効なログヘッダーに関する情報を含む例外を対象とする例外のクラスです。</remarks>
    public class LogHeadException : UserException
    {
        /// <summary>
        ///    指定したエラー メッセージおよびこの例外の原因となった例外への参照を使用して、LogHeadException クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="inException">現在の例外の原因となった例外</param>
        public LogHeadException(Exception inException)
            : base("Bridge Log Header Error" + Environment.NewLine + Environment.NewLine + GetExceptionSimpleMessage(inException), inException)
        {
        }
    }
}
