/*
 * Records one network-interface sample: the interface name, its bandwidth in bps, the received and
 * sent rates, and when watching began. The five values occupy the slots after BaseItemCount in the
 * same order in SetItem and the BSTRX constructor. The total properties multiply a rate by the
 * minutes elapsed between WatchStartTime and OccurredTime.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  public class MNTNetwork : MNTBase
  {
    private string m_NICName;
    private long m_BandWidthBps;
    private float m_ReceivedBytesPerSec;
    private float m_SentBytesPerSec;

    public override UTCDateTime WatchStartTime { get; protected set; }
    /// <summary>
    /// Elapsed minutes from the watch start to the sample time. For example, a start 30 minutes
    /// before OccurredTime gives 30.0.
    /// </summary>
    public double WatchMinutes { get { return (OccurredTime.DateTime - WatchStartTime.DateTime).TotalMinutes; } }
    public string NICName { get { return m_NICName; } }
    public long BandWidthBps { get { return m_BandWidthBps; } }
    public float ReceivedBytesPerSec { get { return m_ReceivedBytesPerSec; } }
    /// <summary>
    /// The rate multiplied by elapsed minutes. For example, 2.0 with 30 minutes gives 60.0.
    /// </summary>
    public double TotalReceivedBytesPerSec { get { return ReceivedBytesPerSec * WatchMinutes; } }
    public float SentBytesPerSec { get { return m_SentBytesPerSec; } }
    public double TotalSentBytesPerSec { get { return SentBytesPerSec * WatchMinutes; } }

    /// <param name="inWatcherType">監視部種別</param>
    /// <param name="inWatchStartTime">監視開始日時</param>
    public MNTNetwork(WatcherTypeCode inWatcherType,
                      UTCDateTime inWatchStartTime,
                      string inNICName,
                      long inBandWidthBps,
                      float inReceivedBytesPerSec,
                      float inSentBytesPerSec,
                      UTCDateTime inOccurredTime)
      : base(MonitorRecTypeCode.Network, inWatcherType, NewestVersionBaseItemCount + 5, null, null, null, inOccurredTime)
    {
      this.WatchStartTime = inWatchStartTime;
      this.m_NICName = inNICName;
      this.m_BandWidthBps = inBandWidthBps;
      this.m_ReceivedBytesPerSec = inReceivedBytesPerSec;
      this.m_SentBytesPerSec = inSentBytesPerSec;
    }

    public MNTNetwork(BSTRX inBSTRX)
      : base(inBSTRX)
    {
      // The slot order here must match SetItem. Each Parse call throws a FormatException if a slot
      // does not hold a number.
      this.WatchStartTime = new UTCDateTime(inBSTRX[BaseItemCount]);
      this.m_NICName = inBSTRX[BaseItemCount + 1];
      this.m_BandWidthBps = long.Parse(inBSTRX[BaseItemCount + 2]);
      this.m_ReceivedBytesPerSec = float.Parse(inBSTRX[BaseItemCount + 3]);
      this.m_SentBytesPerSec = float.Parse(inBSTRX[BaseItemCount + 4]);
    }

    public override void SetItem()
    {
      // The start time is stored with milliseconds and read back through the UTCDateTime string
      // constructor.
      BSTRX[BaseItemCount] = WatchStartTime.SaveDateTimeWithMillisec;
      BSTRX[BaseItemCount + 1] = m_NICName;
      BSTRX[BaseItemCount + 2] = m_BandWidthBps.ToString();
      BSTRX[BaseItemCount + 3] = m_ReceivedBytesPerSec.ToString();
      BSTRX[BaseItemCount + 4] = m_SentBytesPerSec.ToString();
    }

    public override string MessageCD_A
    {
      get { throw new NotImplementedException(); }
    }

    public override string MessageCD_B
    {
      get { throw new NotImplementedException(); }
    }

    public override string MessageCD_C
    {
      get { throw new NotImplementedException(); }
    }

    public override string MessageCD_D
    {
      get { throw new NotImplementedException(); }
    }

    public override AlterString[] GetAlterStrings()
    {
      throw new NotImplementedException();
    }

    public override void CleanupData()
    {
      base.CleanupData();
      // Only the interface name goes through the single-line cleanup, after the base cleanup has
      // run.
      m_NICName = ConvertMethod.CleanupString(m_NICName);
    }
  }
}
