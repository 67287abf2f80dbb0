using System;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
  /// <summary>
  /// 識別Code の定義を行っている
  /// </summary>
  /// <remarks>このクラスは、builder_s によって生成されています。変更を加えた場合、builder_s で上書きされます。</remarks>
  public class Code_ApplicationCD
  {
    /// <summary>
    /// 呼び出し元に返す情報
    /// </summary>
    public enum CheckResultCode
    {
      /// <summary>チェックOK</summary>
      OK = 0,

      /// <summary>何も入力されていない；識別Code</summary>
      Empty = 100,   

      /// <summary>文字数をオーバー；識別Code</summary>
      Overflow = 200,   

      /// <summary>入力形式が違う；識別Code</summary>
      FormatError = 300,   
   }

    /// <summary>
    /// A leading uppercase letter followed by up to 31 uppercase letters, digits or underscores, 32
    /// characters at most.
    /// </summary>
    private const string c_Pattern_ApplicationCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";
    /// <summary>
    /// 識別Code の内容をチェックする
    /// </summary>
    /// <remarks>
    /// 問題がなければ、CheckResultCode.OK が返り、<br></br>
    /// それ以外ならば、CheckResultCode.Empty などが返る
    /// </remarks>
    /// <param name="inApplicationCD">識別Code</param>
    /// <param name="outApplicationCD">チェック結果がOKの場合に使われ、CODE値で設定されることを前提</param>
    /// <returns>CheckResultCode </returns>
    /// <remarks>このコードは、builder_s によって生成されています。<br></br>変更を加えた場合、builder_s で上書きされます。</remarks>
    public static CheckResultCode Check(string inApplicationCD, out string outApplicationCD)
    {

      // 入力チェック
      if (inApplicationCD == null)
      {
        outApplicationCD = string.Empty;
        return CheckResultCode.Empty;
      }

      // The value is uppercased, so lowercase input is accepted and returned in uppercase.
      outApplicationCD = inApplicationCD.Trim().ToUpper();
      if (outApplicationCD.Length == 0)
      {
        return CheckResultCode.Empty;
      }
      // This uses AllowedStringLength, not Length, for the 32 limit, which matches the 1 plus 31
      // characters in the pattern.
      if (CheckMethod.AllowedStringLength(outApplicationCD) > 32)
      {
        return CheckResultCode.Overflow;
      }
      if (!CheckMethod.RegularExpression(outApplicationCD, c_Pattern_ApplicationCD, true))
      {
        return CheckResultCode.FormatError;
      }
      return CheckResultCode.OK;
    }

   /// <summary>
    /// We do definition description of識別Code
   /// </summary>
   /// <remarks>
   /// If return value is a resource file previously registered as an attribute of a resource file than CODE name. <br></br>
   /// If we do not do the resource file setup, the default setting is done.
   /// </remarks>
    public static string Description
    {
      get
      {
        return ResourceDescription.GetMessage("Description_ApplicationCD");
      }
    }
  }
}
