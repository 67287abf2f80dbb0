/*
 * Builds sorted lists of event-log names and caches them. EventLogMembers starts from the classic
 * EventLog.GetEventLogs list and, on Type2 systems, adds each enabled .evtx log from
 * EventLogSession that is not already listed, ignoring case. Logs whose configuration cannot be
 * read are skipped. EventLogMembers_OldAPI keeps only the classic list. Both lists are built on
 * first access and kept in static fields, so logs created afterwards do not appear. Compare puts
 * the standard logs first, then orders by display name and then by log name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;

namespace lorrevia.com.Bridge.Common
{
	public class EventLogMember
	{
		private static EventLogMember[] s_EventLogMembers = null;
		private static EventLogMember[] s_EventLogMembers_OldAPI = null;

		public static EventLogMember[] EventLogMembers
		{
			get
			{
				if (s_EventLogMembers == null)
				{
					//ListMemberを構築する
					List<EventLogMember> EventMemberList = doGetEventMemberList_OldAPI();

					if (EventLogData.APIType == EventLogData.APITypeCode.Type2)
					{
						EventLogSession EventLogSession = new EventLogSession();

						EventLogSession.GetLogNames();
						foreach (string EventLogName in EventLogSession.GetLogNames())
						{
							try
							{
							using (EventLogConfiguration EventLogConfiguration = new EventLogConfiguration(EventLogName))
							{
								// Disabled logs and logs not stored in an .evtx file are left out.
								if (EventLogConfiguration.IsEnabled == false) { continue; }
								if (EventLogConfiguration.LogFilePath.EndsWith(".evtx") == false) { continue; }
								// Avoids listing a log twice when the classic API already reported
								// it.
								if (doFindLogName(EventMemberList,EventLogName) == true) { continue; }

								EventMemberList.Add(new EventLogMember(EventLogName));
							}
							}
							catch (EventLogException) { continue; }
							catch (UnauthorizedAccessException) { continue; }
						}
							
					}

					//ListMemberをソートする
					EventMemberList.Sort(Compare);

					//Arrayに変換する
					s_EventLogMembers = EventMemberList.ToArray();
				}

				return s_EventLogMembers;
			}
		}

		private static bool doFindLogName(List<EventLogMember> inEventLogMemberList, string inLogName)
		{
			foreach (EventLogMember EventLogMember in inEventLogMemberList)
			{
				if (string.Compare(inLogName, EventLogMember.LogName, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The first call builds and caches the full EventLogMembers list.
		/// </summary>
		public static bool FindLogNameInEventLogMembers(string inLogName)
		{
			foreach (EventLogMember EventLogMember in EventLogMembers)
			{
				if (string.Compare(inLogName, EventLogMember.LogName, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		public static EventLogMember[] EventLogMembers_OldAPI
		{
			get
			{
				if (s_EventLogMembers_OldAPI == null)
				{
					//ListMemberを構築する
					List<EventLogMember> EventMemberList = doGetEventMemberList_OldAPI();

					//ListMemberをソートする
					EventMemberList.Sort(Compare);

					//Arrayに変換する
					s_EventLogMembers_OldAPI = EventMemberList.ToArray();
				}

				return s_EventLogMembers_OldAPI;
			}
		}

		static List<EventLogMember> doGetEventMemberList_OldAPI()
		{
			List<EventLogMember> EventMemberList = new List<EventLogMember>();
			foreach (EventLog EventLog in EventLog.GetEventLogs())
			{
				EventMemberList.Add(new EventLogMember(EventLog.Log, EventLog.LogDisplayName));
			}
			return EventMemberList;
		}


		/// <summary>
		/// Names are compared case-insensitively; Setup counts as standard only through this
		/// method.
		/// </summary>
		public static bool CheckStandardEventLog(string inLogName)
		{
			if (CheckSystemEventLog(inLogName)) { return true; }
			if (CheckApplicationEventLog(inLogName)) { return true; }
			if (CheckSecurityEventLog(inLogName)) { return true; }
			if (string.Compare(inLogName, "setup", true) == 0) { return true; }

			return false;
		}

		public static bool CheckSystemEventLog(string inLogName)
		{
			if (string.Compare(inLogName, "system", true) == 0) { return true; }

			return false;
		}

		public static bool CheckApplicationEventLog(string inLogName)
		{
			if (string.Compare(inLogName, "application", true) == 0) { return true; }

			return false;
		}

		public static bool CheckSecurityEventLog(string inLogName)
		{
			if (string.Compare(inLogName, "security", true) == 0) { return true; }

			return false;
		}

		/// <summary>
		/// Standard logs sort before all others. Ties are broken by display name and then log name,
		/// using string.Compare, which is culture-sensitive and case-sensitive.
		/// </summary>
		public static int Compare(EventLogMember inX, EventLogMember inY)
		{
			if (inX.IsStandard)
			{
				if (inY.IsStandard == false) { return -1; }
			}
			else
			{
				if (inY.IsStandard == true) { return 1; }
			}
			int iResult = string.Compare(inX.LogDisplayName, inY.LogDisplayName);
			if (iResult != 0) { return iResult; }

			return string.Compare(inX.LogName, inY.LogName);
		}

		/// <summary>
		/// Logs found only through EventLogSession have no separate display name, so the log name
		/// is used for both.
		/// </summary>
		public EventLogMember(string inLogName) : this(inLogName, inLogName) { }

		public EventLogMember(string inLogName, string inLogDisplayName)
		{
			LogName = inLogName;
			LogDisplayName = inLogDisplayName;

			// Computed once, so Compare never re-checks the name.
			IsStandard = CheckStandardEventLog(LogName);
		}

		public string LogName { get; private set; }
		public string LogDisplayName { get; private set; }
		public bool IsStandard { get; private set; }
	}
}
