/*
 * Records physical-memory free space for one watch window and merges windows into longer
 * summaries. Free space is held as a time-weighted total (bytes multiplied by minutes), together
 * with the minimum, maximum, capacity and window length. FreeSpaceBytes_Average divides the total
 * back by the minutes, so AppendMonitor can combine windows just by summing totals and minutes.
 * The BSTRX constructor and SetItem pick one of several record layouts from the item count past
 * the base items. For one specific watcher type and version they convert to and from usage-based
 * fields. GetAlterStrings passes capacity and average free space to message templates.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;


namespace lorrevia.com.UCS.Monitor
{
  public class MNTPhysicalMemory : MNTBase_WithStatus
  {
    #region メンバー変数
    /// <summary>
    /// Largest capacity seen; AppendMonitor keeps the bigger of the two values.
    /// </summary>
    private Int64 m_CapacityBytes;
    /// <summary>
    /// Sum of free bytes times minutes. It is a Double so fractional minutes from the first
    /// constructor are kept. Divide by m_WatchMinutes to get the average.
    /// </summary>
    private Double m_FreeSpaceBytes_Total;
    private Int64 m_FreeSpaceBytes_Min;
    private Int64 m_FreeSpaceBytes_Max;
    /// <summary>
    /// Length of the window in minutes; zero makes FreeSpaceBytes_Average return 0.
    /// </summary>
    private Double m_WatchMinutes;

    //for UCS Windows Watcher 01060100
    private Double m_UsageSpaceBytes_Total;
    /// <summary>
    /// These fields and m_UsageSpaceBytes_Total are filled only while reading or writing the +6
    /// layout for UCSWindowsWatcher at version "01060100".
    /// </summary>
    private Int64 m_UsageSpaceBytes_Min;
    private Int64 m_UsageSpaceBytes_Max;
    #endregion

    #region プロパティ
    public Int64 CapacityBytes
    {
      get { return m_CapacityBytes; }
    }

    public Double FreeSpaceBytes_Total
    {
      get { return m_FreeSpaceBytes_Total; }
    }

    public Int64 FreeSpaceBytes_Average
    {
      get
      {
        // Example: a total of 10,000 over 5 minutes gives 2,000; the cast truncates any fraction
        // toward zero.
        if (m_WatchMinutes == 0) { return 0; }
        else { return (Int64)(FreeSpaceBytes_Total / m_WatchMinutes); }
      }
    }

    public Single FreeSpacePercent_Average
    {
      // The average is multiplied by 100 as Int64 before the Double division, so 2,000 free of
      // 8,000 capacity gives 25.
      get { return (Single)((Double)(FreeSpaceBytes_Average * 100) / (Double)CapacityBytes); }
    }

    public Int64 FreeSpaceBytes_Min
    {
      get { return m_FreeSpaceBytes_Min; }
    }

    public Int64 FreeSpaceBytes_Max
    {
      get { return m_FreeSpaceBytes_Max; }
    }

    public Double WatchMinutes
    {
      get { return m_WatchMinutes; }
    }

    /// <summary>
    /// Set by every constructor; AppendMonitor never changes it, so a merged summary keeps the
    /// start of the instance it was built from.
    /// </summary>
    public override UTCDateTime WatchStartTime
    {
      get;
      protected set;
    }
    #endregion


    #region メソッド
    public override void AppendMonitor(MNTBase inMNTBase)
    {
      // The cast throws InvalidCastException unless the argument is an MNTPhysicalMemory.
      MNTPhysicalMemory tMNTPhysicalMemory = (MNTPhysicalMemory)inMNTBase;
      // The occurred time moves to the appended sample, while the start time stays as it was.
      this.OccurredTime = tMNTPhysicalMemory.OccurredTime;
      // Summing minutes and weighted totals keeps the merged average time-weighted. For example, 5
      // minutes at 2,000 (total 10,000) plus 1 minute at 8,000 (total 8,000) gives 18,000 over 6
      // minutes, an average of 3,000.
      this.m_WatchMinutes += tMNTPhysicalMemory.WatchMinutes;
      this.m_FreeSpaceBytes_Total += tMNTPhysicalMemory.FreeSpaceBytes_Total;
      // Min and max only ever widen, so the merged range covers every appended window.
      if (this.m_FreeSpaceBytes_Min > tMNTPhysicalMemory.FreeSpaceBytes_Min)
      {
        this.m_FreeSpaceBytes_Min = tMNTPhysicalMemory.FreeSpaceBytes_Min;
      }
      if (this.m_FreeSpaceBytes_Max < tMNTPhysicalMemory.FreeSpaceBytes_Max)
      {
        this.m_FreeSpaceBytes_Max = tMNTPhysicalMemory.FreeSpaceBytes_Max;
      }
      if (this.m_CapacityBytes < tMNTPhysicalMemory.CapacityBytes)
      {
        this.m_CapacityBytes = tMNTPhysicalMemory.CapacityBytes;
      }
    }
    #endregion

    #region コンストラクタ
    public MNTPhysicalMemory(WatcherTypeCode inWatcherType, UTCDateTime inWatchStartTime, Int64 inCapacityBytes, Int64 inFreeSpaceBytes, UTCDateTime inOccurredTime)
      : base(MonitorRecTypeCode.PhysicalMemory, inWatcherType, NewestVersionBaseItemCount + 7, null, null, null, inOccurredTime)
    {
      // Window length is the gap from inWatchStartTime to inOccurredTime; 10:00 to 10:05 gives 5
      // minutes, and an occurred time before the start gives a negative length.
      TimeSpan tSpan = inOccurredTime.DateTime - inWatchStartTime.DateTime;
      this.m_WatchMinutes = tSpan.TotalMinutes;
      this.WatchStartTime = inWatchStartTime;
      this.m_CapacityBytes = inCapacityBytes;
      // One reading is weighted over the whole window: 2,000 free bytes over 5 minutes stores
      // 10,000.
      this.m_FreeSpaceBytes_Total = inFreeSpaceBytes * this.m_WatchMinutes;
      this.m_FreeSpaceBytes_Min = inFreeSpaceBytes;
      this.m_FreeSpaceBytes_Max = inFreeSpaceBytes;
    }

    public MNTPhysicalMemory(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, Int64 inCapacityBytes, Int64 inFreeSpaceBytes, UTCDateTime inOccurredTime)
      : base(MonitorRecTypeCode.PhysicalMemory, inWatcherType, NewestVersionBaseItemCount + 7, inOwnerID, inOwnerCD, inNodeID, inOccurredTime)
    {
      // Treats the reading as one minute ending at inOccurredTime, so the weighted total equals
      // the reading itself.
      this.m_WatchMinutes = 1;
      this.WatchStartTime = new UTCDateTime(inOccurredTime.DateTime.AddMinutes(-1));
      this.m_CapacityBytes = inCapacityBytes;
      this.m_FreeSpaceBytes_Total = inFreeSpaceBytes;
      this.m_FreeSpaceBytes_Min = inFreeSpaceBytes;
      this.m_FreeSpaceBytes_Max = inFreeSpaceBytes;
    }

    public MNTPhysicalMemory(BSTRX inBSTRX)
      : base(inBSTRX)
    {
      // Capacity is the first item after the base items in every layout.
      this.m_CapacityBytes = Int64.Parse(inBSTRX[this.BaseItemCount]);

      // The layout is chosen by the total item count. +7 carries watcher status, +6 lacks it, +5
      // also lacks the start time, and any other length holds a single free-space value.
      if (inBSTRX.Items.Length == this.BaseItemCount+7)
      {
        //17-11-01-01 2.0.0(Server v3)
        this.m_FreeSpaceBytes_Total = Double.Parse(inBSTRX[this.BaseItemCount + 1]);
        this.m_FreeSpaceBytes_Min = Int64.Parse(inBSTRX[this.BaseItemCount + 2]);
        this.m_FreeSpaceBytes_Max = Int64.Parse(inBSTRX[this.BaseItemCount + 3]);
        this.m_WatchMinutes = Double.Parse(inBSTRX[this.BaseItemCount + 4]);
        this.WatchStartTime = new UTCDateTime(inBSTRX[this.BaseItemCount + 5]);
        // Status is stored as its integer code; only this layout restores it, and the others set
        // Unknown.
        this.WatcherStatus = (WatcherStatusCode)Int32.Parse(inBSTRX[this.BaseItemCount + 6]);
      }
      else if (inBSTRX.Items.Length == this.BaseItemCount + 6)
      {
        // The version compare is exact string equality, so only this watcher type with exactly
        // this version reads usage-based fields.
        if (this.WatcherType == WatcherTypeCode.UCSWindowsWatcher && this.WatcherVersion == "01060100")
        {
          //for UCS Windows Watcher 01060100
          this.m_UsageSpaceBytes_Total = Double.Parse(inBSTRX[this.BaseItemCount + 1]);
          this.m_UsageSpaceBytes_Min = Int64.Parse(inBSTRX[this.BaseItemCount + 2]);
          this.m_UsageSpaceBytes_Max = Int64.Parse(inBSTRX[this.BaseItemCount + 3]);
          this.m_WatchMinutes = Double.Parse(inBSTRX[this.BaseItemCount + 4]);
          this.WatchStartTime = new UTCDateTime(inBSTRX[this.BaseItemCount + 5]);

          // Converts usage back to free space. With capacity 8,000 and a usage total of 30,000
          // over 5 minutes, average usage is 6,000, average free is 2,000 and the free total is
          // 10,000. The cast truncates average usage before the subtraction.
          Int64 tave = (Int64)(this.m_UsageSpaceBytes_Total / this.m_WatchMinutes);
          Double total = this.m_CapacityBytes - tave;
          this.m_FreeSpaceBytes_Total = total * this.m_WatchMinutes;
          // The extremes swap sides: the highest usage is the lowest free space, so usage max
          // 7,000 with capacity 8,000 gives free min 1,000.
          this.m_FreeSpaceBytes_Min = this.m_CapacityBytes - this.m_UsageSpaceBytes_Max;
          this.m_FreeSpaceBytes_Max = this.m_CapacityBytes - this.m_UsageSpaceBytes_Min;
        }
        else
        {
          //17-11-01-01 2.0.0(Server v3)
          this.m_FreeSpaceBytes_Total = Double.Parse(inBSTRX[this.BaseItemCount + 1]);
          this.m_FreeSpaceBytes_Min = Int64.Parse(inBSTRX[this.BaseItemCount + 2]);
          this.m_FreeSpaceBytes_Max = Int64.Parse(inBSTRX[this.BaseItemCount + 3]);
          this.m_WatchMinutes = Double.Parse(inBSTRX[this.BaseItemCount + 4]);
          this.WatchStartTime = new UTCDateTime(inBSTRX[this.BaseItemCount + 5]);
        }
        this.WatcherStatus = WatcherStatusCode.Unknown;
      }
      else if (inBSTRX.Items.Length == this.BaseItemCount + 5)
      {
        //Intermediate version. inBSTRXのBaseItem数が10以下の古いファイルを処理した後に作られたinBSTRXの場合にここを通る
        this.m_FreeSpaceBytes_Total = Double.Parse(inBSTRX[this.BaseItemCount + 1]);
        this.m_FreeSpaceBytes_Min = Int64.Parse(inBSTRX[this.BaseItemCount + 2]);
        this.m_FreeSpaceBytes_Max = Int64.Parse(inBSTRX[this.BaseItemCount + 3]);
        this.m_WatchMinutes = Double.Parse(inBSTRX[this.BaseItemCount + 4]);
        // This layout stores no start time, so it is rebuilt as the occurred time minus the window
        // length.
        this.WatchStartTime = new UTCDateTime(this.OccurredTime.DateTime.AddMinutes(this.m_WatchMinutes * -1));
        this.WatcherStatus = WatcherStatusCode.Unknown;
      }
      else
      {
        //During UCS V1
        this.m_FreeSpaceBytes_Total = Double.Parse(inBSTRX[this.BaseItemCount + 1]);
        // The single stored value serves as total, min and max of a one-minute window ending at
        // the occurred time.
        this.m_FreeSpaceBytes_Min = (Int64)this.m_FreeSpaceBytes_Total;
        this.m_FreeSpaceBytes_Max = (Int64)this.m_FreeSpaceBytes_Total;
        this.m_WatchMinutes = 1;
        this.WatchStartTime = new UTCDateTime(this.OccurredTime.DateTime.AddMinutes(-1));
        this.WatcherStatus = WatcherStatusCode.Unknown;
      }
    }

    /// <summary>
    /// Writes the fields back into the existing BSTRX, following the same layout choice as the
    /// BSTRX constructor; capacity goes first in every layout.
    /// </summary>
    public override void SetItem()
    {
      this.BSTRX[this.BaseItemCount] = this.m_CapacityBytes.ToString();
      // Only the +7 layout writes WatcherStatus; the +6 and +5 layouts have no slot for it.
      if (this.BSTRX.Items.Length == this.BaseItemCount + 7)
      {
        this.BSTRX[this.BaseItemCount + 1] = this.m_FreeSpaceBytes_Total.ToString();
        this.BSTRX[this.BaseItemCount + 2] = this.m_FreeSpaceBytes_Min.ToString();
        this.BSTRX[this.BaseItemCount + 3] = this.m_FreeSpaceBytes_Max.ToString();
        this.BSTRX[this.BaseItemCount + 4] = this.m_WatchMinutes.ToString();
        this.BSTRX[this.BaseItemCount + 5] = this.WatchStartTime.SaveDateTimeWithMillisec;
        this.BSTRX[this.BaseItemCount + 6] = ((Int32)this.WatcherStatus).ToString();
      }
      else if (this.BSTRX.Items.Length == this.BaseItemCount + 6)
      {
        // The +6 layout for this watcher writes usage fields derived from the free-space fields;
        // the free-space fields are not written in this branch.
        if (this.WatcherType == WatcherTypeCode.UCSWindowsWatcher && this.WatcherVersion == "01060100")
        {
          //for UCS Windows Watcher 01060100
          this.m_UsageSpaceBytes_Total = this.m_CapacityBytes * this.m_WatchMinutes - this.m_FreeSpaceBytes_Total;
          // Inverse of the conversion in the BSTRX constructor: capacity 8,000 times 5 minutes
          // minus a free total of 10,000 gives a usage total of 30,000. Free max and free min
          // become usage min and usage max.
          this.m_UsageSpaceBytes_Min = this.m_CapacityBytes - this.m_FreeSpaceBytes_Max;
          this.m_UsageSpaceBytes_Max = this.m_CapacityBytes - this.m_FreeSpaceBytes_Min;
          this.BSTRX[this.BaseItemCount + 1] = this.m_UsageSpaceBytes_Total.ToString();
          this.BSTRX[this.BaseItemCount + 2] = this.m_UsageSpaceBytes_Min.ToString();
          this.BSTRX[this.BaseItemCount + 3] = this.m_UsageSpaceBytes_Max.ToString();
          this.BSTRX[this.BaseItemCount + 4] = this.m_WatchMinutes.ToString();
          this.BSTRX[this.BaseItemCount + 5] = this.WatchStartTime.SaveDateTimeWithMillisec;
        }
        else
        {
          this.BSTRX[this.BaseItemCount + 1] = this.m_FreeSpaceBytes_Total.ToString();
          this.BSTRX[this.BaseItemCount + 2] = this.m_FreeSpaceBytes_Min.ToString();
          this.BSTRX[this.BaseItemCount + 3] = this.m_FreeSpaceBytes_Max.ToString();
          this.BSTRX[this.BaseItemCount + 4] = this.m_WatchMinutes.ToString();
          this.BSTRX[this.BaseItemCount + 5] = this.WatchStartTime.SaveDateTimeWithMillisec;
        }
      }
      else if (this.BSTRX.Items.Length == this.BaseItemCount + 5)
      {
        //intermediate version. inBSTRXのBaseItem数が10以下の古いファイルを処理した後に作られたinBSTRXの場合にここを通る
        this.BSTRX[this.BaseItemCount + 1] = this.m_FreeSpaceBytes_Total.ToString();
        this.BSTRX[this.BaseItemCount + 2] = this.m_FreeSpaceBytes_Min.ToString();
        this.BSTRX[this.BaseItemCount + 3] = this.m_FreeSpaceBytes_Max.ToString();
        this.BSTRX[this.BaseItemCount + 4] = this.m_WatchMinutes.ToString();
        // The start time is appended rather than indexed, so afterwards the record has the +6
        // layout and a later SetItem takes the +6 branch.
        this.BSTRX.ItemList.Add(this.WatchStartTime.SaveDateTimeWithMillisec);
      }
      else
      {
        //During UCS V1
        this.BSTRX[this.BaseItemCount + 1] = this.m_FreeSpaceBytes_Total.ToString();
        // Only the +1 slot is overwritten; min, max, minutes and start time are appended after the
        // existing items, which grows the record.
        this.BSTRX.ItemList.Add(this.m_FreeSpaceBytes_Min.ToString());
        this.BSTRX.ItemList.Add(this.m_FreeSpaceBytes_Max.ToString());
        this.BSTRX.ItemList.Add(this.m_WatchMinutes.ToString());
        this.BSTRX.ItemList.Add(this.WatchStartTime.SaveDateTimeWithMillisec);
      }
    }
    #endregion


    #region メソッド(AlterString関連)
    /// <summary>
    /// このレポートタイプに対応したメッセージコード(クリエイトメール、日間サマリースイッチON)を取得
    /// </summary>
    public override String MessageCD_A
    {
      // The four message codes are fixed and do not depend on any measured value.
      get
      {
        return ("0080-010-A");
      }
    }

    /// <summary>
    /// このレポートタイプに対応したメッセージコード(クリエイトメール、日間サマリースイッチOFF)を取得
    /// </summary>
    public override String MessageCD_B
    {
      get
      {
        return ("0080-010-B");
      }
    }

    /// <summary>
    /// このレポートタイプに対応したメッセージコード(サイドメール、日間サマリースイッチON)を取得
    /// </summary>
    public override String MessageCD_C
    {
      get
      {
        return ("0080-010-C");
      }
    }

    /// <summary>
    /// このレポートタイプに対応したメッセージコード(サイドメール、日間サマリースイッチOFF)を取得
    /// </summary>
    public override String MessageCD_D
    {
      get
      {
        return ("0080-010-D");
      }
    }

    public override AlterString[] GetAlterStrings()
    {
      // Byte counts use the "#,##0" format, which groups thousands (8589934592 prints as
      // 8,589,934,592 with a comma separator). Free memory reports the time-weighted average, not
      // the latest reading.
      return new AlterString[] 
            {
              new AlterString(@"%TotalMemorySize%",this.m_CapacityBytes.ToString("#,##0")),
              new AlterString(@"%TotalMemorySizeEdit%",FileControl.EditFileSize(this.m_CapacityBytes)),
              new AlterString(@"%FreeMemorySize%",this.FreeSpaceBytes_Average.ToString("#,##0")),
              new AlterString(@"%FreeMemorySizeEdit%",FileControl.EditFileSize(this.FreeSpaceBytes_Average))
            };
    }
    #endregion
  }
}
