/*
 * Holds one ping summary: success and failure counts, minimum, maximum and average response times
 * in milliseconds, and a message, plus one endpoint string for display and one for use. Values
 * arrive through the field-by-field constructor or are parsed from a BSTRX at fixed offsets
 * BaseItemCount through BaseItemCount+7. SetItem writes them back to the same offsets.
 * GetAlterStrings feeds them into message templates, and CleanupData runs the strings through
 * ConvertMethod after the base cleanup.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;


namespace lorrevia.com.UCS.Monitor
{
  public class MNTPing : MNTBase
  {

    #region メンバー変数
    /// <summary>
    /// Both endpoint strings are stored, written and offered to templates independently of each
    /// other.
    /// </summary>
    private String m_ForDisplayEndpoint; //15.03.03 v3のポートを表示するように変更
    private String m_ForUseEndpoint;  //15.03.03 v3のポートを表示するように変更
    private Int32 m_SuccessCount;
    private Int32 m_FailureCount;
    private Int64 m_MinimumResponseTimeMilliSeconds;
    private Int64 m_MaximumResponseTimeMilliSeconds;
    /// <summary>
    /// This average is multiplied by the success count in TotalAverageResponseTimeMilliSeconds.
    /// </summary>
    private Int64 m_AverageResponseTimeMilliSeconds;
    private String m_Message;
    #endregion

    #region プロパティ
    public String ForDisplayEndpoint
    {
      get { return m_ForDisplayEndpoint; }
    }

    public String ForUseEndpoint
    {
      get { return m_ForUseEndpoint; }
    }

    public Int32 SuccessCount
    {
      get { return m_SuccessCount; }
    }

    public Int32 FailCount
    {
      get { return m_FailureCount; }
    }

    public Int64 MinimumResponseTimeMilliSeconds
    {
      get { return m_MinimumResponseTimeMilliSeconds; }
    }

    public Int64 MaximumResponseTimeMilliSeconds
    {
      get { return m_MaximumResponseTimeMilliSeconds; }
    }

    public Int64 AverageResponseTimeMilliSeconds
    {
      get { return m_AverageResponseTimeMilliSeconds; }
    }

    /// <summary>
    /// SuccessCount分の総和を求める
    /// </summary>
    public Int64 TotalAverageResponseTimeMilliSeconds
    {
      // Rebuilds the sum of successful response times: an average of 20 ms over 3 successes gives
      // 60, and no successes gives 0. The Int32 count is widened to Int64 before multiplying.
      get { return AverageResponseTimeMilliSeconds * SuccessCount; }
    }

    public String Message
    {
      get { return m_Message; }
    }
    #endregion

    #region コンストラクタ
    public MNTPing(WatcherTypeCode inWatcherType, String inOwnerID, String inOwnerCD, String inNodeID, String inForDisplayEndpoint, String inForUseEndpoint, Int32 inSuccessCount, Int32 inFailCount, Int64 inMinimumResponseTimeMilliSeconds, Int64 inMaximumResponseTimeMilliSeconds, Int64 inAverageResponseTimeMilliSeconds, String inMessage)
      : base(MonitorRecTypeCode.Ping, inWatcherType, NewestVersionBaseItemCount + 8, inOwnerID, inOwnerCD, inNodeID, null)
    {
      this.m_ForDisplayEndpoint = inForDisplayEndpoint; //15.03.03 v3のポートを表示するように変更
      this.m_ForUseEndpoint = inForUseEndpoint; //15.03.03 v3のポートを表示するように変更
      this.m_SuccessCount = inSuccessCount;
      this.m_FailureCount = inFailCount;
      this.m_MinimumResponseTimeMilliSeconds = inMinimumResponseTimeMilliSeconds;
      this.m_MaximumResponseTimeMilliSeconds = inMaximumResponseTimeMilliSeconds;
      this.m_AverageResponseTimeMilliSeconds = inAverageResponseTimeMilliSeconds;
      this.m_Message = inMessage;
    }

    public MNTPing(BSTRX inBSTRX)
      : base(inBSTRX)
    {
      this.m_ForDisplayEndpoint = BSTRX[this.BaseItemCount]; //15.03.03 v3のポートを表示するように変更
      this.m_ForUseEndpoint = BSTRX[this.BaseItemCount + 1]; //15.03.03 v3のポートを表示するように変更
      // Int32.Parse and Int64.Parse throw FormatException on non-numeric text, so a malformed
      // record fails construction.
      this.m_SuccessCount = Int32.Parse(BSTRX[this.BaseItemCount + 2]);
      this.m_FailureCount = Int32.Parse(BSTRX[this.BaseItemCount + 3]);
      this.m_MinimumResponseTimeMilliSeconds = Int64.Parse(BSTRX[this.BaseItemCount + 4]);
      this.m_MaximumResponseTimeMilliSeconds = Int64.Parse(BSTRX[this.BaseItemCount + 5]);
      this.m_AverageResponseTimeMilliSeconds = Int64.Parse(BSTRX[this.BaseItemCount + 6]);
      this.m_Message = BSTRX[this.BaseItemCount + 7];
    }

    /// <summary>
    /// Writes by index only, so the BSTRX must already hold all eight slots, as the field-by-field
    /// constructor requests.
    /// </summary>
    public override void SetItem()
    {
      //15.03.03 v3のポートを表示するように変更
      this.BSTRX[this.BaseItemCount] = m_ForDisplayEndpoint;
      this.BSTRX[this.BaseItemCount + 1] = m_ForUseEndpoint;
      this.BSTRX[this.BaseItemCount + 2] = m_SuccessCount.ToString();
      this.BSTRX[this.BaseItemCount + 3] = m_FailureCount.ToString();
      this.BSTRX[this.BaseItemCount + 4] = m_MinimumResponseTimeMilliSeconds.ToString();
      this.BSTRX[this.BaseItemCount + 5] = m_MaximumResponseTimeMilliSeconds.ToString();
      this.BSTRX[this.BaseItemCount + 6] = m_AverageResponseTimeMilliSeconds.ToString();
      this.BSTRX[this.BaseItemCount + 7] = m_Message;
    }
    #endregion

    #region メソッド(AlterString関連)
    /// <summary>
    /// このレポートタイプに対応したメッセージコード(クリエイトメール、日間サマリースイッチON)を取得
    /// </summary>
    public override String MessageCD_A
    {
      get
      {
        // The only code that depends on the data: zero successes selects one code, and any success
        // selects the other.
        if (this.SuccessCount == 0)
        {
          return ("0010-010-A");
        }
        else
        {
          return ("0010-011-A");
        }
      }
    }

    /// <summary>
    /// このレポートタイプに対応したメッセージコード(クリエイトメール、日間サマリースイッチOFF)を取得
    /// </summary>
    public override String MessageCD_B
    {
      get
      {
        return ("0010-010-B");
      }
    }

    /// <summary>
    /// このレポートタイプに対応したメッセージコード(サイドメール、日間サマリースイッチON)を取得
    /// </summary>
    public override String MessageCD_C
    {
      get
      {
        return ("0010-010-C");
      }
    }

    /// <summary>
    /// このレポートタイプに対応したメッセージコード(サイドメール、日間サマリースイッチOFF)を取得
    /// </summary>
    public override String MessageCD_D
    {
      get
      {
        return ("0010-010-D");
      }
    }

    public override AlterString[] GetAlterStrings()
    {
      // Counts and times are formatted with thousands grouping; endpoints and message are inserted
      // as stored.
      return new AlterString[] 
            {
              new AlterString(@"%ForDisplayEndpoint%",this.ForDisplayEndpoint), //15.03.03 v3のポートを表示するように変更
              new AlterString(@"%ForUseEndpoint%",this.ForUseEndpoint), //15.03.03 v3のポートを表示するように変更
              new AlterString(@"%PingMessage%",this.Message),
              new AlterString(@"%SuccessCount%",this.SuccessCount.ToString("#,##0")),
              new AlterString(@"%FailCount%",this.FailCount.ToString("#,##0")),
              new AlterString(@"%MinimumResponseTime%",this.MinimumResponseTimeMilliSeconds.ToString("#,##0")),
              new AlterString(@"%AverageResponseTime%",this.AverageResponseTimeMilliSeconds.ToString("#,##0")),
              new AlterString(@"%MaximumResponseTime%",this.MaximumResponseTimeMilliSeconds.ToString("#,##0"))
            };
    }
    #endregion

    public override void CleanupData()
    {
      base.CleanupData();
      this.m_ForDisplayEndpoint = ConvertMethod.CleanupString(this.m_ForDisplayEndpoint);
      this.m_ForUseEndpoint = ConvertMethod.CleanupString(this.m_ForUseEndpoint);
      // The message goes through the multi-line cleanup, while the two endpoints use the
      // single-line one.
      this.m_Message = ConvertMethod.CleanupString_MultiLine(this.m_Message);
    }

  }
}
