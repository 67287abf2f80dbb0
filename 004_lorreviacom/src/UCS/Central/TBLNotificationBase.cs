/*
 * Base for notification target classes. It holds the filter settings (node code, message type,
 * message code, subject, body, dates, calendar, weekday, time of day, occurrence reason) as
 * properties whose constructor defaults switch every filter off. GetFromBSTRX and SetToBSTRX map
 * these settings to fixed BSTRX indices 1 to 32, leaving index 0 to the derived class, so derived
 * classes can pack them into their own stored record. The service start and end times,
 * UseServiceEndTime and BodySlimText are outside that mapping, and helpers round and display the
 * two times.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
  /// <summary>
  /// 通知先の登録クラスの基底クラスです
  /// 対象テーブルの管理値は、継承先の実装クラスRを定義してください
  /// </summary>
  public abstract class TBLNotificationBase : TBLBaseOwner_SelectTags
  {
    /// <summary>
    /// コンストラクタです。個別のフィルタの設定項目を以下のようオーバーライドの設定とあわせて初期値を指定してください。
    /// 項目単位で有効であることを示すフラグを利用している場合、例として以下要領で初期値を格納して下さい
    /// UseMessageCD = false;
    /// 以下は文字列型として絞込パターンを格納する場合です
    /// MessageCDPattern = string.Empty;
    /// </summary>
    public TBLNotificationBase()
    {
      //- 利用する日時設定の初期値
      UseServiceEndTime = false;
      // A new filter takes effect immediately and has no end: start is now, end is the MaxDateTime
      // value that EditServiceEndTime shows as "Unlimited".
      ServiceStartTime = UTCDateTime.NowDateTime;
      ServiceEndTime = UTCDateTime.MaxDateTime;
      //- NodeCD絞込を行わない場合の初期値
      UseNodeCD = false;
      NodeCDPattern = string.Empty;
      //- ConsoleMessageType絞込を行わない場合の初期値
      UseConsoleMessageType = false;
      ConsoleMessageTypeInformation = false;
      ConsoleMessageTypeWarning = false;
      ConsoleMessageTypeError = false;
      ErrorRecoveryCondition = false;
      //- MessageCD絞込を行わない場合の初期値
      UseMessageCD = false;
      MessageCDPattern = string.Empty;
      //- Subject絞込を行わない場合の初期値
      UseSubject = false;
      SubjectPattern = string.Empty;
      SubjectIgnoreCase = true;
      //- Body絞込を行わない場合の初期値
      UseBody = false;
      BodyPattern = string.Empty;
      BodyIgnoreCase = true;
      BodySlimText = false;
      //- MMDD絞込を行わない場合の初期値
      UseMMDD = false;
      // An empty array, not null, so SetToBSTRX can wrap it in a BSTRX without a null check.
      MMDDs = new string[0];
      //- Calendar絞込を行わない場合の初期値
      UseCalendar = false;
      CalendarExceptType = CalendarExceptTypeCode.Holiday;
      CalendarID = string.Empty;
      //- DayOfWeek絞込を行わない場合の初期値
      UseDayOfWeek = false;
      DayOfWeekExceptType = DayOfWeekExceptTypeCode.Sunday;
      DayOfWeek_1st = false;
      DayOfWeek_2nd = false;
      DayOfWeek_3rd = false;
      DayOfWeek_4th = false;
      DayOfWeek_5th = false;
      DayOfWeek_6th = false;
      //- Time絞込を行わない場合の初期値
      UseTime = false;
      TimeExceptStart = string.Empty;
      TimeExceptEnd = string.Empty;
      //- OccurrenceReason絞込を行わない場合の初期値
      OccurrenceReasonCondition = OccurrenceReasonConditionCode.Any;
    }
    /// <summary>
    /// Precondition: inBSTRX needs at least 33 items with index 0 unused here. Each bool item must
    /// parse with bool.Parse and each enum item with int.Parse, or a FormatException is thrown
    /// partway, leaving earlier properties already overwritten.
    /// </summary>
    protected void GetFromBSTRX(BSTRX inBSTRX)
    {
      //- Itemsのインデックスを記載します
      // [0] OwnerID
      // [1] NodeCD
      UseNodeCD = bool.Parse(inBSTRX[1]);
      NodeCDPattern = inBSTRX[2];
      // [3] ConsoleMessageType
      UseConsoleMessageType = bool.Parse(inBSTRX[3]);
      ConsoleMessageTypeInformation = bool.Parse(inBSTRX[4]);
      ConsoleMessageTypeWarning = bool.Parse(inBSTRX[5]);
      ConsoleMessageTypeError = bool.Parse(inBSTRX[6]);
      ErrorRecoveryCondition = bool.Parse(inBSTRX[7]);
      // [8] MessageCD
      UseMessageCD = bool.Parse(inBSTRX[8]);
      MessageCDPattern = inBSTRX[9];
      // [10] Subject
      UseSubject = bool.Parse(inBSTRX[10]);
      SubjectPattern = inBSTRX[11];
      SubjectIgnoreCase = bool.Parse(inBSTRX[12]);
      // [13] Body
      UseBody = bool.Parse(inBSTRX[13]);
      BodyPattern = inBSTRX[14];
      BodyIgnoreCase = bool.Parse(inBSTRX[15]);
      // [16] MMDD
      UseMMDD = bool.Parse(inBSTRX[16]);
      // Item 17 is itself a BSTRX in Plain style that holds the MMDD list, written by the matching
      // line in SetToBSTRX.
      MMDDs = new BSTRX(inBSTRX[17], BSTRX.StringStyle.Plain).Items;
      // [18] Calendar
      UseCalendar = bool.Parse(inBSTRX[18]);
      // The int is cast without a range check, so a stored number outside the enum still loads as
      // an undefined enum value.
      CalendarExceptType = (CalendarExceptTypeCode)int.Parse(inBSTRX[19]);
      CalendarID = inBSTRX[20];
      // [21] DayOfWeek
      UseDayOfWeek = bool.Parse(inBSTRX[21]);
      DayOfWeekExceptType = (DayOfWeekExceptTypeCode)int.Parse(inBSTRX[22]);
      DayOfWeek_1st = bool.Parse(inBSTRX[23]);
      DayOfWeek_2nd = bool.Parse(inBSTRX[24]);
      DayOfWeek_3rd = bool.Parse(inBSTRX[25]);
      DayOfWeek_4th = bool.Parse(inBSTRX[26]);
      DayOfWeek_5th = bool.Parse(inBSTRX[27]);
      DayOfWeek_6th = bool.Parse(inBSTRX[28]);
      // [29] Time
      UseTime = bool.Parse(inBSTRX[29]);
      TimeExceptStart = inBSTRX[30];
      TimeExceptEnd = inBSTRX[31];
      // [32] OccurrenceReason
      OccurrenceReasonCondition = (OccurrenceReasonConditionCode)int.Parse(inBSTRX[32]);
    }
    /// <summary>
    /// Writes the same indices that GetFromBSTRX reads; changing an index in one method requires
    /// the same change in the other, and in strings already stored.
    /// </summary>
    protected void SetToBSTRX(BSTRX inBSTRX)
    {
      //- Itemsのインデックスを記載します
      // [0] OwnerID
      // [1] NodeCD
      inBSTRX[1] = UseNodeCD.ToString();
      inBSTRX[2] = NodeCDPattern;
      // [3] ConsoleMessageType
      inBSTRX[3] = UseConsoleMessageType.ToString();
      inBSTRX[4] = ConsoleMessageTypeInformation.ToString();
      inBSTRX[5] = ConsoleMessageTypeWarning.ToString();
      inBSTRX[6] = ConsoleMessageTypeError.ToString();
      inBSTRX[7] = ErrorRecoveryCondition.ToString();
      // [8] MessageCD
      inBSTRX[8] = UseMessageCD.ToString();
      inBSTRX[9] = MessageCDPattern;
      // [10] Subject
      inBSTRX[10] = UseSubject.ToString();
      inBSTRX[11] = SubjectPattern;
      inBSTRX[12] = SubjectIgnoreCase.ToString();
      // [13] Body
      inBSTRX[13] = UseBody.ToString();
      inBSTRX[14] = BodyPattern;
      inBSTRX[15] = BodyIgnoreCase.ToString();
      // [16] MMDD
      inBSTRX[16] = UseMMDD.ToString();
      // Packs the MMDD array into one Plain-style string so that the whole list fits in item 17.
      inBSTRX[17] = new BSTRX(MMDDs).Plain;
      // [18] Calendar
      inBSTRX[18] = UseCalendar.ToString();
      inBSTRX[19] = ((int)CalendarExceptType).ToString();
      inBSTRX[20] = CalendarID;
      // [21] DayOfWeek
      inBSTRX[21] = UseDayOfWeek.ToString();
      inBSTRX[22] = ((int)DayOfWeekExceptType).ToString();
      inBSTRX[23] = DayOfWeek_1st.ToString();
      inBSTRX[24] = DayOfWeek_2nd.ToString();
      inBSTRX[25] = DayOfWeek_3rd.ToString();
      inBSTRX[26] = DayOfWeek_4th.ToString();
      inBSTRX[27] = DayOfWeek_5th.ToString();
      inBSTRX[28] = DayOfWeek_6th.ToString();
      // [29] Time
      inBSTRX[29] = UseTime.ToString();
      inBSTRX[30] = TimeExceptStart;
      inBSTRX[31] = TimeExceptEnd;
      //[32] OccurrenceReason
      inBSTRX[32] = ((int)OccurrenceReasonCondition).ToString();
    }
    public bool UseServiceEndTime { get; set; }
    public UTCDateTime ServiceStartTime { get; set; }
    /// <summary>
    /// Builds the value from year, month, day, hour and minute and replaces the DateTime's own
    /// seconds and below with the fixed suffix "00000". Two inputs within the same minute therefore
    /// give the same start time.
    /// </summary>
    public void SetServiceStartTime(DateTime inLocalDateTime)
    {
      ServiceStartTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000") + inLocalDateTime.Month.ToString("00") + inLocalDateTime.Day.ToString("00") + inLocalDateTime.Hour.ToString("00") + inLocalDateTime.Minute.ToString("00") + "00000", true);
    }
    public string EditServiceStartTime()
    {
      return ServiceStartTime.ToDisplayLocalDateTime();
    }
    public void SetServiceEndTime(DateTime inLocalDateTime)
    {
      // Same construction as SetServiceStartTime, but with the suffix "59999" in place of "00000".
      ServiceEndTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000") + inLocalDateTime.Month.ToString("00") + inLocalDateTime.Day.ToString("00") + inLocalDateTime.Hour.ToString("00") + inLocalDateTime.Minute.ToString("00") + "59999", true);
    }
    public void SetServiceEndTimeMaximum()
    {
      ServiceEndTime = UTCDateTime.MaxDateTime;
    }
    public string EditServiceEndTime()
    {
      // Compares the DateTime values with MaxDateTime, the sentinel set by the constructor and by
      // SetServiceEndTimeMaximum.
      if (ServiceEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
      {
        return "Unlimited";
      }
      return ServiceEndTime.ToDisplayLocalDateTime();
    }
    public UTCDateTime ServiceEndTime { get; set; }
    public bool UseNodeCD { get; set; }
    public string NodeCDPattern { get; set; }
    public bool UseConsoleMessageType { get; set; }
    public bool ConsoleMessageTypeInformation { get; set; }
    public bool ConsoleMessageTypeWarning { get; set; }
    public bool ConsoleMessageTypeError { get; set; }
    public bool ErrorRecoveryCondition { get; set; }
    public bool UseMessageCD { get; set; }
    public string MessageCDPattern { get; set; }
    public bool UseSubject { get; set; }
    public string SubjectPattern { get; set; }
    public bool SubjectIgnoreCase { get; set; }
    public bool UseBody { get; set; }
    public string BodyPattern { get; set; }
    public bool BodyIgnoreCase { get; set; }
    public bool BodySlimText { get; set; }
    public bool UseMMDD { get; set; }
    public string[] MMDDs { get; set; }
    public bool UseCalendar { get; set; }
    /// <summary>
    /// The numeric values are what SetToBSTRX stores at index 19, e.g. Holiday becomes "900".
    /// Renumbering them would change how existing stored strings load.
    /// </summary>
    public enum CalendarExceptTypeCode
    {
      WorkingDay = 100,
      Holiday = 900,
    }
    public CalendarExceptTypeCode CalendarExceptType { get; set; }
    public string CalendarID { get; set; }
    public bool UseDayOfWeek { get; set; }
    public enum DayOfWeekExceptTypeCode
    {
      Monday = 100,
      Tuesday = 200,
      Wednesday = 300,
      Thursday = 400,
      Friday = 500,
      Saturday = 600,
      Sunday = 700,
    }
    public DayOfWeekExceptTypeCode DayOfWeekExceptType { get; set; }
    public bool DayOfWeek_1st { get; set; }
    public bool DayOfWeek_2nd { get; set; }
    public bool DayOfWeek_3rd { get; set; }
    public bool DayOfWeek_4th { get; set; }
    public bool DayOfWeek_5th { get; set; }
    public bool DayOfWeek_6th { get; set; }
    public bool UseTime { get; set; }
    public string TimeExceptStart { get; set; }
    public string TimeExceptEnd { get; set; }
    public OccurrenceReasonConditionCode OccurrenceReasonCondition { get; set; }
  }
}
