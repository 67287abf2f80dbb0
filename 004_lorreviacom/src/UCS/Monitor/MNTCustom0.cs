/*
 * Defines the Custom0 record, a custom monitoring record that adds nothing of its own to
 * MNTCustomBase. Every constructor passes MonitorRecTypeCode.Custom0 and an added item count of
 * 15, the fifteen items the base reads and writes at offsets 0 to 14, and forwards all other
 * values unchanged. The overloads come in pairs with and without owner ID, owner code and node ID,
 * the shorter ones passing null for all three. Which base constructor runs depends on the type of
 * the value argument: a Double total is stored as given, while a float average is multiplied by
 * the span between start and occurred time. Because a float also converts to Double, C# overload
 * resolution picks the float overload for float arguments, so a total held in a float variable is
 * treated as an average unless passed as a Double. The BSTRX constructor leaves all parsing to the
 * base.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// This class overrides nothing, so merging, serialization, placeholder editing and message
    /// codes all behave exactly as in MNTCustomBase.
    /// </summary>
    public class MNTCustom0 : MNTCustomBase
    {
//======================================================================
//	コンストラクタ
//======================================================================
        public MNTCustom0(
                WatcherTypeCode inWatcherType,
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
			    float inCustomValue_Maximum )
            : base(
                MonitorRecTypeCode.Custom0,
                inWatcherType,
                null,
                null,
                null,
			    15,
                inOccurredTime,
                inWatchStartTime,
                inCustomOrderName,
			    inCustomKeyString,
			    inCustomValueString,
			    inCustomKey1,
			    inCustomKey2,
			    inCustomKey3,
			    inCustomKey4,
			    inCustomKey5,
			    inCustomStatus,
			    inCustomWatchCD,
			    inCustomValue_Total,
			    inCustomValue_Minimum,
			    inCustomValue_Maximum)
        {
        }

//======================================================================
//	コンストラクタ
//======================================================================
        public MNTCustom0(
                WatcherTypeCode inWatcherType,
                String inOwnerID,
			    String inOwnerCD,
			    String inNodeID,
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
			    float inCustomValue_Maximum )
            : base(
                MonitorRecTypeCode.Custom0,
                inWatcherType,
			    inOwnerID,
			    inOwnerCD,
			    inNodeID,
			    15,
			    inOccurredTime,
                inWatchStartTime,
                inCustomOrderName,
			    inCustomKeyString,
			    inCustomValueString,
			    inCustomKey1,
			    inCustomKey2,
			    inCustomKey3,
			    inCustomKey4,
			    inCustomKey5,
			    inCustomStatus,
			    inCustomWatchCD,
			    inCustomValue_Total,
			    inCustomValue_Minimum,
			    inCustomValue_Maximum)
        {
        }

//======================================================================
//	コンストラクタ
//======================================================================
        public MNTCustom0(
                WatcherTypeCode inWatcherType,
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
                MonitorRecTypeCode.Custom0,
                inWatcherType,
                null,
                null,
                null,
			    15,
                inOccurredTime,
                inWatchStartTime,
                inCustomOrderName,
			    inCustomKeyString,
			    inCustomValueString,
			    inCustomKey1,
			    inCustomKey2,
			    inCustomKey3,
			    inCustomKey4,
			    inCustomKey5,
			    inCustomStatus,
			    inCustomWatchCD,
			    inCustomValue_Average,
			    inCustomValue_Minimum,
			    inCustomValue_Maximum)
        {
        }

//======================================================================
//	コンストラクタ
//======================================================================
        public MNTCustom0(
                WatcherTypeCode inWatcherType,
                String inOwnerID,
			    String inOwnerCD,
                String inNodeID,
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
                MonitorRecTypeCode.Custom0,
                inWatcherType,
			    inOwnerID,
			    inOwnerCD,
                inNodeID,
                15,
			    inOccurredTime,
                inWatchStartTime,
                inCustomOrderName,
			    inCustomKeyString,
			    inCustomValueString,
			    inCustomKey1,
			    inCustomKey2,
			    inCustomKey3,
			    inCustomKey4,
			    inCustomKey5,
			    inCustomStatus,
			    inCustomWatchCD,
			    inCustomValue_Average,
			    inCustomValue_Minimum,
			    inCustomValue_Maximum)
        {
        }

//======================================================================
//	コンストラクタ
//======================================================================
        public MNTCustom0(
                BSTRX inBSTRX)
            : base(inBSTRX)
        {
        }
    }
}
