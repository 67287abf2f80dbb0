/*
 * Holds one event-log entry as log name, UTC time, entry type, source, message code, message and
 * machine name. It can be built from a classic EventLogEntry, from an EventRecord, or from an
 * encoded string. The EncodeString getter packs the seven fields into a BSTRX and returns its
 * Base64Extension text, and the private setter used by the string constructor unpacks them in the
 * same order. APIType chooses Type1 when the OS major version is below 6 and Type2 otherwise.
 * Entry kinds from both APIs map onto the single EntryTypeCode enum.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Globalization;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
	public class EventLogData
	{
		/// <summary>
		/// Fixed en-US culture used to retry message formatting when the current culture fails.
		/// </summary>
		static CultureInfo s_USCultureInfo = new CultureInfo("en-us", false);
		public enum APITypeCode : int { Type1 = 1,Type2 = 2 }
		public static APITypeCode APIType
		{
			get
			{
				if (Environment.OSVersion.Version.Major < 6)
				{
					return APITypeCode.Type1;
				}
				return APITypeCode.Type2;
			}
		}
		/// <summary>
		/// The integer values are what EncodeString writes, so renumbering a member changes how
		/// stored encodings decode.
		/// </summary>
		public enum EntryTypeCode
		{
			Unknown = 0,
			Information = 10,
			Warning = 20,
			Error = 30,

			SuccessAudit = 100,
			FailureAudit = 110,

			LogAlways = 200,
			Verbose = 210,
			Critical = 220,
		}

		string m_LogName;
		UTCDateTime m_OccurredTime;
		EntryTypeCode m_EntryType;
		string m_Source;
		long m_MessageCD;
		string m_Message;

		string m_MachineName;

		public string LogName { get { return m_LogName; } }
		public UTCDateTime OccurredTime { get { return m_OccurredTime; } }
		public EntryTypeCode EntryType { get { return m_EntryType; } }
		public string Source { get { return m_Source; } }
		public long MessageCD { get { return m_MessageCD; } }
		public string Message { get { return m_Message; } }
		public string MachineName { get { return m_MachineName; } }

		//Create
		public EventLogData(string inEncodeString)
		{
			this.EncodeString = inEncodeString;
		}

		public string EncodeString
		{
			get
			{
				// Slot order 0 to 6 must stay identical to the reads in the setter.
				BSTRX BSTRX = new BSTRX(7);
				BSTRX[0] = m_LogName;
				BSTRX[1] = m_OccurredTime.SaveDateTimeWithMillisec;
				BSTRX[2] = ((int)m_EntryType).ToString();
				BSTRX[3] = m_Source;
				BSTRX[4] = m_MessageCD.ToString();
				BSTRX[5] = m_Message;
				BSTRX[6] = m_MachineName;
				return BSTRX.Base64Extension;
			}
			private set
			{
				BSTRX BSTRX = new BSTRX(value , BSTRX.StringStyle.Base64Extension);
				m_LogName = BSTRX[0];
				m_OccurredTime = new UTCDateTime(BSTRX[1]);
				// int.Parse and long.Parse throw on a non-numeric slot, so a corrupted encoding
				// fails during construction.
				m_EntryType = (EntryTypeCode)int.Parse(BSTRX[2]);
				m_Source = BSTRX[3];
				m_MessageCD = long.Parse(BSTRX[4]);
				m_Message = BSTRX[5];
				// An encoding with only six slots still loads and gets an empty machine name.
				if (BSTRX.Items.Length < 7)
				{
					m_MachineName = string.Empty;
				}
				else
				{
					m_MachineName = BSTRX[6];
				}
			}
		}




		public EventLogData(string inLogName , EventLogEntry inEventLogEntry)
		{
			m_LogName = inLogName;
			m_OccurredTime = new UTCDateTime(inEventLogEntry.TimeGenerated, true);
			m_EntryType = GetEntryType(inEventLogEntry);
			m_Source = inEventLogEntry.Source;
			// Keeps only the low 16 bits: an InstanceId of 0x40000400 gives 1024.
			m_MessageCD = inEventLogEntry.InstanceId & 0xFFFF;
			m_Message = inEventLogEntry.Message;
			m_MachineName = inEventLogEntry.MachineName;
		}

		/// <summary>
		/// Classic entry kinds other than these five become Unknown.
		/// </summary>
		EntryTypeCode GetEntryType(EventLogEntry inEventLogEntry)
		{
			if (inEventLogEntry.EntryType == EventLogEntryType.Information) { return EntryTypeCode.Information; }
			if (inEventLogEntry.EntryType == EventLogEntryType.Warning) { return EntryTypeCode.Warning; }
			if (inEventLogEntry.EntryType == EventLogEntryType.Error) { return EntryTypeCode.Error; }
			if (inEventLogEntry.EntryType == EventLogEntryType.SuccessAudit) { return EntryTypeCode.SuccessAudit; }
			if (inEventLogEntry.EntryType == EventLogEntryType.FailureAudit) { return EntryTypeCode.FailureAudit; }
			return EntryTypeCode.Unknown;
		}



		public EventLogData(EventRecord inEventRecord)
		{
			m_LogName = inEventRecord.LogName;
			// TimeCreated is nullable; Value throws InvalidOperationException for a record that
			// has no creation time.
			m_OccurredTime = new UTCDateTime(inEventRecord.TimeCreated.Value, true);
			m_EntryType = GetEntryType(inEventRecord);
			m_Source = inEventRecord.ProviderName;
			m_MessageCD = inEventRecord.Id;
			m_Message = GetFormatDescription(inEventRecord);
			m_MachineName = inEventRecord.MachineName;
		}

		/// <summary>
		/// Security records are classified by the standard AuditSuccess and AuditFailure keyword
		/// bits, with success checked first. Other logs map the standard levels 0 to 5; any other
		/// level or a null level gives Unknown.
		/// </summary>
		EntryTypeCode GetEntryType(EventRecord inEventRecord)
		{
			if (inEventRecord.LogName.ToLower() == "security")
			{
				if (inEventRecord.Keywords == null) { return EntryTypeCode.Unknown; }
				if ((inEventRecord.Keywords & 0x0020000000000000) != 0) { return EntryTypeCode.SuccessAudit; }
				if ((inEventRecord.Keywords & 0x0010000000000000) != 0) { return EntryTypeCode.FailureAudit; }

				return EntryTypeCode.Unknown;
			}
			else
			{
				if (inEventRecord.Level == null) { return EntryTypeCode.Unknown; }
				if (inEventRecord.Level == 1) { return EntryTypeCode.Critical; }
				if (inEventRecord.Level == 2) { return EntryTypeCode.Error; }
				if (inEventRecord.Level == 3) { return EntryTypeCode.Warning; }
				if (inEventRecord.Level == 4) { return EntryTypeCode.Information; }
				if (inEventRecord.Level == 5) { return EntryTypeCode.Verbose; }
				if (inEventRecord.Level == 0) { return EntryTypeCode.LogAlways; }

				return EntryTypeCode.Unknown;
			}
		}

		/// <summary>
		/// Tries the current culture first, then switches the thread to en-US and retries,
		/// restoring the culture in finally. It returns an empty string when both attempts give
		/// null, whether FormatDescription returned null or threw EventLogException.
		/// </summary>
		string GetFormatDescription(EventRecord inEventRecord)
		{
		    string sMessage = doGetFormatDescription(inEventRecord);
		    if (sMessage != null) { return sMessage; }

            CultureInfo CultureInfo = Thread.CurrentThread.CurrentCulture;
		    try
		    {
                sMessage = doGetFormatDescription(inEventRecord, s_USCultureInfo);
		        if (sMessage != null) { return sMessage; }
            
                return string.Empty;
		    }
		    finally
		    {
		        Thread.CurrentThread.CurrentCulture = CultureInfo;
		    }
		}

	
        /// <summary>
        /// Only EventLogException is turned into null; any other exception propagates to the
        /// caller.
        /// </summary>
        string doGetFormatDescription(EventRecord inEventRecord)
        {
            try
            {
                return inEventRecord.FormatDescription();
            }
            catch (EventLogException Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Leaves the thread culture changed; GetFormatDescription restores it.
        /// </summary>
        string doGetFormatDescription(EventRecord inEventRecord, CultureInfo inCultureInfo)
		{
		    Thread.CurrentThread.CurrentCulture = inCultureInfo;
            return doGetFormatDescription(inEventRecord);
		}

	}
}
