/*
 * Reads a log's events newest first, one per ReadEvent call, and returns null when none remain. On
 * Type1 it walks EventLog.Entries backwards from the count taken at construction; on Type2 it runs
 * a reverse-direction query for all events. doRelease, registered with DisposeBase, disposes
 * whichever handle was opened.
 */
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;

namespace lorrevia.com.Bridge.Common
{
	public class EventLogReader : DisposeBase
	{
		string m_LogName;
		EventLog m_EventLog;
		int m_EventLogCurrentIndex;
		System.Diagnostics.Eventing.Reader.EventLogReader m_EventLogReader;

		public string LogName { get { return m_LogName; } }


		public EventLogReader(string inLogName)
		{
			AddRelease(new ReleaseMethod(doRelease));

			m_LogName = inLogName;

			if (EventLogData.APIType == EventLogData.APITypeCode.Type1)
			{
				m_EventLog = new EventLog(m_LogName);
				// The start index is fixed here: with 3 entries, reads return indexes 2, 1 and 0,
				// then null, and entries added later are not read.
				m_EventLogCurrentIndex = m_EventLog.Entries.Count;
			}
			else
			{
				EventLogQuery EventLogQuery = new EventLogQuery(m_LogName, PathType.LogName, "*");
				EventLogQuery.ReverseDirection = true;
				m_EventLogReader = new System.Diagnostics.Eventing.Reader.EventLogReader(EventLogQuery);
			}
		}

		private void doRelease()
		{
			if (m_EventLog != null) { m_EventLog.Dispose(); }
			if (m_EventLogReader != null) { m_EventLogReader.Dispose(); }
		}

		public EventLogData ReadEvent()
		{
			// A null m_EventLog means the constructor took the Type2 query path.
			if (m_EventLog == null)
			{
				EventRecord EventRecord = m_EventLogReader.ReadEvent();
				if (EventRecord == null) { return null; }
				return new EventLogData(EventRecord);
			}
			else
			{
				m_EventLogCurrentIndex--;
				if (m_EventLogCurrentIndex < 0) { return null; }

				return new EventLogData(m_LogName, m_EventLog.Entries[m_EventLogCurrentIndex]);
			}
		}
	}
}
