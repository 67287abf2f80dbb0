/*
 * Records the observed count of processes for a process name, together with a display name. Items
 * sit at BaseItemCount (name), +2 (count) and +3 (display name); +1 is written blank and never
 * read. A record without the fourth item has no display name, so reading falls back to the process
 * name and SetItem appends one. Only the two create-mail message codes are available.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;


namespace lorrevia.com.UCS.Monitor
{
  public class MNTProcess : MNTBase
  {
    #region メンバー変数
    private String m_ProcessName;
    private Int32 m_ProcessCount;
    #endregion

    #region プロパティ
    public String ProcessName
    {
      get { return m_ProcessName; }
    }

    public Int32 ProcessCount
    {
      get { return m_ProcessCount; }
    }

    public String DisplayProcessName
    {
      get;
      private set;
    }
    #endregion

    #region コンストラクタ
    /// <summary>
    /// Short form with null owner ID, owner code, node ID and occurred time.
    /// </summary>
    public MNTProcess(WatcherTypeCode inWatcherType, String inProcessName, Int32 inProcessCount, String inDisplayProcessName)
      : this(inWatcherType, null, null, null, inProcessName, inProcessCount, inDisplayProcessName, null)
    {
    }
    public MNTProcess(WatcherTypeCode inWatcherType, String inOwnerID, String inOwnerCD, String inNodeID, String inProcessName, Int32 inProcessCount, String inDisplayProcessName, UTCDateTime inOccurredTime)
      : base(MonitorRecTypeCode.Process, inWatcherType, NewestVersionBaseItemCount + 4, inOwnerID, inOwnerCD, inNodeID, inOccurredTime)
    {
      m_ProcessName = inProcessName;
      m_ProcessCount = inProcessCount;
      this.DisplayProcessName = inDisplayProcessName;
    }

    public MNTProcess(BSTRX inBSTRX)
      : base(inBSTRX)
    {
      this.m_ProcessName = BSTRX[this.BaseItemCount];
      this.m_ProcessCount = Int32.Parse(BSTRX[this.BaseItemCount + 2]);
      // A record without the fourth slot reuses the process name as the display name.
      if (BSTRX.Items.Length < BaseItemCount + 4)
      { this.DisplayProcessName = this.m_ProcessName; }
      else { this.DisplayProcessName = BSTRX[this.BaseItemCount + 3]; }
    }

    public override void SetItem()
    {
      BSTRX[this.BaseItemCount] = m_ProcessName;
      // Slot +1 is kept as an empty placeholder so the count stays at +2.
      BSTRX[this.BaseItemCount + 1] = String.Empty;
      BSTRX[this.BaseItemCount + 2] = m_ProcessCount.ToString();
      if (this.BSTRX.Items.Length < BaseItemCount + 4)
      {
        // Appending grows a short record to the four-item layout, so later reads find the display
        // name at +3.
        this.BSTRX.ItemList.Add(this.DisplayProcessName);
      }
      else
      {
        this.BSTRX[this.BaseItemCount + 3] = DisplayProcessName;
      }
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
        return ("0040-010-A");
      }
    }

    /// <summary>
    /// このレポートタイプに対応したメッセージコード(クリエイトメール、日間サマリースイッチOFF)を取得
    /// </summary>
    public override String MessageCD_B
    {
      get
      {
        return ("0040-010-B");
      }
    }

    public override String MessageCD_C
    {
      // Throws NotSupportedException, as MessageCD_D does, so callers may only ask this type for
      // codes A and B.
      get { throw new NotSupportedException(); }
    }

    public override String MessageCD_D
    {
      get { throw new NotSupportedException(); }
    }

    public override AlterString[] GetAlterStrings()
    {
      return new AlterString[] 
            {
              new AlterString(@"%ProcessName%",this.ProcessName),
              new AlterString(@"%ProcessCount%",this.ProcessCount.ToString("#,##0")),
              new AlterString(@"%DisplayProcessName%",this.DisplayProcessName),
            };
    }
    #endregion

    public override void CleanupData()
    {
      base.CleanupData();
      this.m_ProcessName = ConvertMethod.CleanupString(this.m_ProcessName);
      this.DisplayProcessName = ConvertMethod.CleanupString(this.DisplayProcessName);
    }
  }
}
