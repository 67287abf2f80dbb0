using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    ///    ⽇次処理のログレコード解析エラー を表すクラスです。
    /// </summary>
    /// <remarks>
    ///    無効なログレコードに関する情報を含む例外を対象とする例外のクラスです。</remarks>
    public class LogDataException : UserException
    {
        /// <summary>
        ///    指定したログレコードの読込位置、ログレコードの位置及び要求行数について問題を説明するメッセージおよびこの例外の原因となった例外への参照を使用して、
        ///    LogDataException クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="inReadSequence">ログファイルの読込位置（1 から始まる連番）</param>
        /// <param name="inRecordSequence">ログファイル上の各ログレコードの位置を表す番号（1 から始まる連番）</param>
        /// <param name="inException">現在の例外の原因となった例外</param>
        public LogDataException(int inReadSequence, int inRecordSequence, Exception inException)
            : base("Bridge Log Data Error" + Environment.NewLine
                + "Sequence#:" + inReadSequence.ToString("#,##0")
                + "(Line#:" + inRecordSequence.ToString("#,##0") + ")" + Environment.NewLine + Environment.NewLine + UserException.GetExceptionSimpleMessage(inException), inException)
        {
        }
    }
}
