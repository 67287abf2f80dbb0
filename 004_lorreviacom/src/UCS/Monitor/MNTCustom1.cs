/*
 * Defines the Custom1 record, a custom monitoring record that adds one stored field, GraphType, to
 * everything MNTCustomBase keeps. Its constructors mirror the base ones, passing
 * MonitorRecTypeCode.Custom1 and an added item count of 16, one more than the base's fifteen, and
 * then set GraphType. The BSTRX constructor reads the graph type from offset 15 after the base has
 * parsed offsets 0 to 14. SetItem lets the base write its fifteen items first and then writes the
 * graph type at offset 15, so reading and writing keep the same layout.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// Merging through the inherited AppendMonitor does not touch GraphType, so a merged record
    /// keeps its own graph type.
    /// </summary>
    public class MNTCustom1 : MNTCustomBase
    {
        /// <summary>
        /// Total overload without owner data: owner ID, owner code and node ID reach the base as
        /// null, and the Double total is stored as given.
        /// </summary>
        public MNTCustom1(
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
			    float inCustomValue_Maximum,
                GraphTypeCode inGraphType )
            : base(
                MonitorRecTypeCode.Custom1,
                inWatcherType,
                null,
                null,
                null,
			    16,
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
		    // Set after the base constructor, which has no parameter for it.
		    this.GraphType = inGraphType;
        }

        /// <summary>
        /// Same as the previous overload but with owner ID, owner code and node ID passed through.
        /// </summary>
        public MNTCustom1(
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
			    float inCustomValue_Maximum,
                GraphTypeCode inGraphType )
            : base(
                MonitorRecTypeCode.Custom1,
                inWatcherType,
                inOwnerID,
                inOwnerCD,
                inNodeID,
                16,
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
		    this.GraphType = inGraphType;
        }

        /// <summary>
        /// Average overload, chosen whenever the value argument is a float; the base multiplies it
        /// by the span, e.g. an average of 2.5 over 4000 ms stores a total of 10000.
        /// </summary>
        public MNTCustom1(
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
			    float inCustomValue_Maximum,
                GraphTypeCode inGraphType )
            : base(
                MonitorRecTypeCode.Custom1,
                inWatcherType,
                null,
                null,
                null,
			    16,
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
		    this.GraphType = inGraphType;
        }

        /// <summary>
        /// Average overload with owner ID, owner code and node ID passed through.
        /// </summary>
        public MNTCustom1(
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
			    float inCustomValue_Maximum,
                GraphTypeCode inGraphType )
            : base(
                MonitorRecTypeCode.Custom1,
                inWatcherType,
                inOwnerID,
                inOwnerCD,
                inNodeID,
                16,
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
		    this.GraphType = inGraphType;
        }


        /// <summary>
        /// Parses a stored record; the base constructor runs first and reads offsets 0 to 14 from
        /// the same BSTRX.
        /// </summary>
        public MNTCustom1(BSTRX inBSTRX)
            : base(inBSTRX)
        {
            // Offset 15 holds GraphType as an integer, cast without a range check, so an unknown
            // number becomes an unnamed GraphTypeCode value.
            this.GraphType = (GraphTypeCode)Int32.Parse(base.BSTRX[base.BaseItemCount + 15]);
        }

        /// <summary>
        /// Values are persisted as their integers at offset 15, so changing them alters how stored
        /// records read back.
        /// </summary>
        public enum GraphTypeCode : int
        {
            Plain = 100, Rate = 200
        }

        /// <summary>
        /// May be changed at any time; the value reaches the item array only when SetItem runs.
        /// </summary>
        public GraphTypeCode GraphType { get; set; }

        public override void SetItem()
        {
            // The base writes first; the graph type follows in the slot one past the base's last.
            base.SetItem();
            base.BSTRX[base.BaseItemCount + 15] = ((Int32)(this.GraphType)).ToString();
        }

    }
}
