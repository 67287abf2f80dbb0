/*
 * Holds the data shared by custom monitoring records: descriptive strings, five keys, a status, a
 * watch code, and a value kept as a time-weighted total with its minimum, maximum and watched
 * milliseconds. Constructors either take values directly, accepting a total, or an average that is
 * multiplied by the span between start and occurred time, or parse them from a BSTRX at fifteen
 * offsets after the base items, which SetItem writes back in the same order. AppendMonitor folds
 * another custom record into this one by summing spans and totals and widening the extremes.
 * Before saving, a record whose first key marks a performance-monitor watch has placeholders in
 * its name, key and value strings replaced with counter names and formatted figures.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// Subclasses pick the record type code and the added item count, which must be at least 15 to
    /// hold the offsets written by SetItem.
    /// </summary>
    public abstract class MNTCustomBase : MNTBase_WithStatus
    {
        //======================================================================
        //	変数置き換え用文字列
        //======================================================================
	    public const String c_PerformanceMonitorWatch_Key1 = "#R_PerformanceMonitor";
	    /// <summary>
	    /// Placeholders filled by doGetReplaceDictionary; category, counter and instance names come
	    /// from CustomKey2, CustomKey3 and CustomKey4.
	    /// </summary>
	    public const String c_Alternate_CategoryName = "%CategoryName%";
	    public const String c_Alternate_CounterName = "%CounterName%";
	    public const String c_Alternate_InstanceName = "%InstanceName%";
	    /// <summary>
	    /// Unit placeholders take doUnitString output and Number placeholders doNumberString
	    /// output, for the average, minimum and maximum.
	    /// </summary>
	    public const String c_Alternate_UnitAverage = "%Unit_Average%";
	    public const String c_Alternate_NumberAverage = "%Number_Average%";
	    public const String c_Alternate_UnitMinimum = "%Unit_Minimum%";
	    public const String c_Alternate_NumberMinimum = "%Number_Minimum%";
	    public const String c_Alternate_UnitMaximum = "%Unit_Maximum%";
	    public const String c_Alternate_NumberMaximum = "%Number_Maximum%";


//======================================================================
//	abstractメソッドの実装（デフォルトifメソッド実装）
//======================================================================
	    public override void AppendMonitor(MNTBase inMNTBase)
        {
            // Throws InvalidCastException for a record not derived from MNTCustomBase; no key
            // fields are compared, so any two custom records can be merged.
            MNTCustomBase _MNTCustomBase = (MNTCustomBase)inMNTBase;
            // Takes the appended record's occurrence time while WatchStartTime is left unchanged.
            this.OccurredTime = _MNTCustomBase.OccurredTime;
            // Summing spans and weighted totals keeps the average exact: 10 over 1000 ms plus 40
            // over 3000 ms gives 130000 / 4000 = 32.5.
            this.WatchMilliSeconds += _MNTCustomBase.WatchMilliSeconds;
		    this.CustomValue_Total += _MNTCustomBase.CustomValue_Total;
		    // Extremes only widen, comparing each side's own minimum and maximum.
		    if ( this.CustomValue_Minimum > _MNTCustomBase.CustomValue_Minimum )
		    {
		        this.CustomValue_Minimum = _MNTCustomBase.CustomValue_Minimum;
            }
		    if ( this.CustomValue_Maximum < _MNTCustomBase.CustomValue_Maximum )
		    {
		        this.CustomValue_Maximum = _MNTCustomBase.CustomValue_Maximum;
            }
	    }


        //======================================================================
        //	コンストラクタ
        //======================================================================
	    public MNTCustomBase(
                MonitorRecTypeCode inMonitorRecType,
                WatcherTypeCode inWatcherType,
    		    String inOwnerID,
			    String inOwnerCD,
			    String inNodeID,
			    int inAddItemCount,
			    UTCDateTime inOccurredTime,
                UTCDateTime inWatchStartTime,
			    String inCustomOrderName,
			    String inCustomKeyString,
			    String inCustomValueString,
			    String inCustomKey1,
			    String inCustomKey2,
			    String inCustomKey3,
			    String inCustomKey4,
			    String inCustomKey5,
			    MNTCustomBase.CustomStatusCode inCustomStatus,
			    String inCustomWatchCD,
			    Double inCustomValue_Total,
			    float inCustomValue_Minimum,
			    float inCustomValue_Maximum)
            : base(
			        inMonitorRecType,
                    inWatcherType,
			        MNTBase.NewestVersionBaseItemCount + inAddItemCount,
			        inOwnerID,
			        inOwnerCD,
			        inNodeID,
			        inOccurredTime)

        {
            // The span is derived from the two times rather than passed in; equal times give zero
            // and a start after the occurrence gives a negative span.
            this.WatchStartTime = inWatchStartTime;
            System.TimeSpan _TimeSpan = inOccurredTime.DateTime - this.WatchStartTime.DateTime;
		    this.WatchMilliSeconds = _TimeSpan.TotalMilliseconds;
		    this.CustomOrderName = inCustomOrderName;
		    this.CustomKeyString = inCustomKeyString;
		    this.CustomValueString = inCustomValueString;
		    this.CustomKey1 = inCustomKey1;
		    this.CustomKey2 = inCustomKey2;
		    this.CustomKey3 = inCustomKey3;
		    this.CustomKey4 = inCustomKey4;
		    this.CustomKey5 = inCustomKey5;
		    this.CustomStatus = inCustomStatus;
		    this.CustomWatchCD = inCustomWatchCD;
		    // The total is stored as given, without reference to the span computed above.
		    this.CustomValue_Total = inCustomValue_Total;
		    this.CustomValue_Minimum = inCustomValue_Minimum;
		    this.CustomValue_Maximum = inCustomValue_Maximum;
	    }


        //======================================================================
        //	コンストラクタ
        //======================================================================
	    public MNTCustomBase(
                MonitorRecTypeCode inMonitorRecType,
                WatcherTypeCode inWatcherType,
                String inOwnerID,
			    String inOwnerCD,
			    String inNodeID,
			    int inAddItemCount,
			    UTCDateTime inOccurredTime,
                UTCDateTime inWatchStartTime,
			    String inCustomOrderName,
			    String inCustomKeyString,
			    String inCustomValueString,
			    String inCustomKey1,
			    String inCustomKey2,
			    String inCustomKey3,
			    String inCustomKey4,
			    String inCustomKey5,
			    MNTCustomBase.CustomStatusCode inCustomStatus,
			    String inCustomWatchCD,
			    float inCustomValue_Average,
			    float inCustomValue_Minimum,
			    float inCustomValue_Maximum)
            : base(
			        inMonitorRecType,
                    inWatcherType,
			        MNTBase.NewestVersionBaseItemCount + inAddItemCount,
			        inOwnerID,
			        inOwnerCD,
			        inNodeID,
			        inOccurredTime)
        {
            // Identical to the total overload except for how the value is stored; C# picks this
            // overload whenever the value argument is a float.
            this.WatchStartTime = inWatchStartTime;
            System.TimeSpan _TimeSpan = inOccurredTime.DateTime - this.WatchStartTime.DateTime;
		    this.WatchMilliSeconds = _TimeSpan.TotalMilliseconds;
		    this.CustomOrderName = inCustomOrderName;
		    this.CustomKeyString = inCustomKeyString;
		    this.CustomValueString = inCustomValueString;
		    this.CustomKey1 = inCustomKey1;
		    this.CustomKey2 = inCustomKey2;
		    this.CustomKey3 = inCustomKey3;
		    this.CustomKey4 = inCustomKey4;
		    this.CustomKey5 = inCustomKey5;
		    this.CustomStatus = inCustomStatus;
		    this.CustomWatchCD = inCustomWatchCD;
		    // Weights the average by the span, e.g. 12.5 over 2000 ms stores 25000; a zero span
		    // stores 0, which CustomValue_Average later turns into NaN.
		    this.CustomValue_Total = inCustomValue_Average * this.WatchMilliSeconds;
		    this.CustomValue_Minimum = inCustomValue_Minimum;
		    this.CustomValue_Maximum = inCustomValue_Maximum;
        }


        //======================================================================
        //	コンストラクタ
        //======================================================================
	    public MNTCustomBase(BSTRX inBSTRX)
            : base(inBSTRX)
        {
		    // Reads the fifteen items at offsets 0 to 14 after the base items; the span is taken
		    // from storage, not recomputed from start and occurred time.
		    this.WatchStartTime = new UTCDateTime(this.BSTRX[base.BaseItemCount]);
		    this.WatchMilliSeconds = Double.Parse(this.BSTRX[base.BaseItemCount + 1]);
		    this.CustomOrderName = this.BSTRX[base.BaseItemCount + 2];
		    this.CustomKeyString = this.BSTRX[base.BaseItemCount + 3];
		    this.CustomValueString = this.BSTRX[base.BaseItemCount + 4];
		    this.CustomKey1 = this.BSTRX[base.BaseItemCount + 5];
		    this.CustomKey2 = this.BSTRX[base.BaseItemCount + 6];
		    this.CustomKey3 = this.BSTRX[base.BaseItemCount + 7];
		    this.CustomKey4 = this.BSTRX[base.BaseItemCount + 8];
		    this.CustomKey5 = this.BSTRX[base.BaseItemCount + 9];
		    // The status integer is cast without a range check.
		    this.CustomStatus = (CustomStatusCode)(Int32.Parse(this.BSTRX[base.BaseItemCount + 10]));
		    this.CustomWatchCD = this.BSTRX[base.BaseItemCount + 11];
		    // The total comes back already weighted, so no multiplication happens here.
		    this.CustomValue_Total = Double.Parse(this.BSTRX[base.BaseItemCount + 12]);
		    this.CustomValue_Minimum = float.Parse(this.BSTRX[base.BaseItemCount + 13]);
		    this.CustomValue_Maximum = float.Parse(this.BSTRX[base.BaseItemCount + 14]);
	    }


//======================================================================
//	Classプロパティ
//======================================================================
        public override UTCDateTime WatchStartTime { get; protected set; }
        /// <summary>
        /// Settable so AppendMonitor can extend it; the divisor of CustomValue_Average.
        /// </summary>
        public double WatchMilliSeconds { get; set; }
        public String CustomOrderName { get; set; }
        public String CustomKeyString { get; set; }
        public String CustomValueString { get; set; }
        public String CustomKey1 { get; set; }
        public String CustomKey2 { get; set; }
        public String CustomKey3 { get; set; }
        public String CustomKey4 { get; set; }
        public String CustomKey5 { get; set; }
        public CustomStatusCode CustomStatus { get; set; }
        public String CustomWatchCD { get; set; }
        /// <summary>
        /// Sum of value times milliseconds across this record and merged ones, not a plain value.
        /// </summary>
        public Double CustomValue_Total { get; set; }
        /// <summary>
        /// Double division with no zero guard: a zero span gives infinity, or NaN when the total is
        /// also zero, rather than throwing.
        /// </summary>
        public float CustomValue_Average { get { return (float)(CustomValue_Total / WatchMilliSeconds); } }
        public float CustomValue_Minimum { get; set; }
        public float CustomValue_Maximum { get; set; }

	    /// <summary>
	    /// Stored as its integer at offset 10, so these numbers are the persisted form.
	    /// </summary>
	    public enum CustomStatusCode : int
	    {
		    Good = 100,
            Warning = 200,
            Error = 900,
            Unknown = 999
        }


        //======================================================================
        //	検索条件等をマシン認識できるかたちにして、渡されたBSTRXにセットする
        //======================================================================
	    public override void SetItem()
        {
		    // Offsets mirror the BSTRX constructor one for one; changing one side without the
		    // other makes stored records read back into the wrong fields.
		    this.BSTRX[base.BaseItemCount] = this.WatchStartTime.SaveDateTimeWithMillisec;
		    this.BSTRX[base.BaseItemCount + 1] = this.WatchMilliSeconds.ToString();
		    this.BSTRX[base.BaseItemCount + 2] = this.CustomOrderName;
		    this.BSTRX[base.BaseItemCount + 3] = this.CustomKeyString;
		    this.BSTRX[base.BaseItemCount + 4] = this.CustomValueString;
		    this.BSTRX[base.BaseItemCount + 5] = this.CustomKey1;
		    this.BSTRX[base.BaseItemCount + 6] = this.CustomKey2;
		    this.BSTRX[base.BaseItemCount + 7] = this.CustomKey3;
		    this.BSTRX[base.BaseItemCount + 8] = this.CustomKey4;
		    this.BSTRX[base.BaseItemCount + 9] = this.CustomKey5;
		    this.BSTRX[base.BaseItemCount + 10] = ((Int32)this.CustomStatus).ToString();
		    this.BSTRX[base.BaseItemCount + 11] = this.CustomWatchCD;
		    // The weighted total is written, not the average.
		    this.BSTRX[base.BaseItemCount + 12] = this.CustomValue_Total.ToString();
		    this.BSTRX[base.BaseItemCount + 13] = this.CustomValue_Minimum.ToString();
		    this.BSTRX[base.BaseItemCount + 14] = this.CustomValue_Maximum.ToString();
	    }


        //======================================================================
        // 変数置き換え文字列のリストを返す
        //======================================================================
        public override AlterString[] GetAlterStrings()
	    {
            // %CustomStatus% uses the enum name, such as Warning; a stored number with no matching
            // name prints as that number.
            return new AlterString[]{ new AlterString("%CustomOrderName%", this.CustomOrderName),
                                      new AlterString("%CustomKeyString%", this.CustomKeyString),
                                      new AlterString("%CustomValueString%", this.CustomValueString),
                                      new AlterString("%CustomStatus%", this.CustomStatus.ToString()) };
	    }


        //======================================================================
	    // 保存に不向きな文字列を清掃する
        //======================================================================
        public override void CleanupData()
        {
            // Base cleanup first, then the eight free-text fields; CustomWatchCD is not cleaned.
            base.CleanupData();
		    this.CustomOrderName = ConvertMethod.CleanupString( this.CustomOrderName );
		    this.CustomKeyString = ConvertMethod.CleanupString( this.CustomKeyString );
		    this.CustomValueString = ConvertMethod.CleanupString( this.CustomValueString );
		    this.CustomKey1 = ConvertMethod.CleanupString( this.CustomKey1 );
		    this.CustomKey2 = ConvertMethod.CleanupString( this.CustomKey2 );
		    this.CustomKey3 = ConvertMethod.CleanupString( this.CustomKey3 );
		    this.CustomKey4 = ConvertMethod.CleanupString( this.CustomKey4 );
		    this.CustomKey5 = ConvertMethod.CleanupString( this.CustomKey5 );
        }


//======================================================================
//	監視データファイルを出力する
//======================================================================
	    public override void SaveUCSMonitorFile()
        {
		    // Runs only when CustomKey1 equals c_PerformanceMonitorWatch_Key1, and before the base
		    // save so the edited strings are in place when it runs.
		    if (this.CustomKey1 == c_PerformanceMonitorWatch_Key1)
		    {
                // The edit changes the fields on this object, so after saving they hold the
                // replaced text rather than the placeholders.
                doEditPerformanceMonitorAlterString();
		    }

            base.SaveUCSMonitorFile();
	    }

        private void doEditPerformanceMonitorAlterString()
	    {
		    // One dictionary serves all three strings, so each placeholder gets the same value in
		    // every field.
		    Dictionary<String,String> _AlterDic = doGetReplaceDictionary();
		    // Each result is cut to 128 characters after replacement, since substituted values can
		    // lengthen the text.
		    this.CustomOrderName = doCutString( ConvertMethod.StringReplace( this.CustomOrderName, _AlterDic, true ), 128 );
		    this.CustomKeyString = doCutString( ConvertMethod.StringReplace( this.CustomKeyString, _AlterDic, true ), 128 );
		    this.CustomValueString = doCutString( ConvertMethod.StringReplace( this.CustomValueString, _AlterDic, true ), 128 );
        }

        private Dictionary<String,String> doGetReplaceDictionary()
	    {
		    Dictionary<String,String> _Dic = new Dictionary<string,string>();
		    // Add throws on a duplicate key; the nine constants are all distinct.
		    _Dic.Add( c_Alternate_CategoryName, this.CustomKey2 );
		    _Dic.Add( c_Alternate_CounterName, this.CustomKey3 );
		    _Dic.Add( c_Alternate_InstanceName, this.CustomKey4 );
		    _Dic.Add( c_Alternate_UnitAverage, doUnitString( this.CustomValue_Average ) );
		    _Dic.Add( c_Alternate_NumberAverage, doNumberString( this.CustomValue_Average ) );
		    _Dic.Add( c_Alternate_UnitMinimum, doUnitString( this.CustomValue_Minimum ) );
		    _Dic.Add( c_Alternate_NumberMinimum, doNumberString( this.CustomValue_Minimum ) );
		    _Dic.Add( c_Alternate_UnitMaximum, doUnitString( this.CustomValue_Maximum ) );
		    _Dic.Add( c_Alternate_NumberMaximum, doNumberString( this.CustomValue_Maximum ) );
		    return _Dic;
        }

        private String doUnitString( float inValue )
	    {
		    // The cast to long drops the fraction, e.g. 1536.9 becomes 1536, before formatting,
		    // and the last character of the formatted text is then removed.
		    String _UnitStr = FileControl.EditFileSize( (long)inValue );
		    return _UnitStr.Substring( 0, _UnitStr.Length - 1 );
        }

        private String doNumberString( float inValue )
	    {
		    // Thousands separator and two decimals, e.g. 1234.5 gives 1,234.50 under a culture
		    // using comma and period.
		    return inValue.ToString("#,##0.00");
        }

        private String doCutString( String inString, int inMaxLength )
	    {
		    // Strings at or under the limit are returned unchanged; a 130-character string keeps
		    // its first 128.
		    if ( inString.Length > inMaxLength )
		    {
			    return inString.Substring(0, inMaxLength);
            }
		    return inString;
        }

//======================================================================
//	アラート判定結果、正常時のメッセージを編集
//======================================================================
	    public override String MessageCD_A
	    {
            // Fixed codes shared by every custom record type; the four properties differ only in
            // their last letter.
            get
            {
                return "0200-010-A";
            }
	    }

//======================================================================
//	アラート判定結果、警告時のメッセージを編集
//======================================================================
        public override String MessageCD_B
	    {
            get
            {
                return "0200-010-B";
            }
	    }

//======================================================================
//	アラート判定結果、エラー時のメッセージを編集
//======================================================================
        public override String MessageCD_C
	    {
            get
            {
                return "0200-010-C";
            }
	    }

//======================================================================
//	アラート判定結果、不明時のメッセージを編集
//======================================================================
        public override String MessageCD_D
	    {
            get
            {
                return "0200-010-D";
            }
	    }
    }
}
