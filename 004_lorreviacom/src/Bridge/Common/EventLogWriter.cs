/*
 * Writes Information, Warning and Error entries under an event source, registering the source
 * first when it does not exist. Constructors take the source from a string, an assembly's simple
 * name, or a calling object's assembly, and use a new or a supplied EventLog. Registration checks
 * for the source, then takes a WaitMutex named after it and checks again. A failed create is
 * reported only if the source still does not exist afterwards. Messages longer than 30000
 * characters are cut and marked.
 */
using System;
using System.Diagnostics;

namespace lorrevia.com.Bridge.Common
{
	public class EventLogWriter : DisposeBase
	{
		/// <summary>
		/// Passed as the log-name argument of EventLog.CreateEventSource, so sources go to the
		/// Application log by default.
		/// </summary>
		const string c_EventTypeApplication = "Application";

 		string m_EventSource;
		EventLog m_EventLog = null;

 		static void doCreateEventSource(string inEventSource, string inEventType)
 		{
			if (EventLog.SourceExists(inEventSource)) { return; }

			using (WaitMutex Mutex = new WaitMutex("lorrevia.com.Bridge.Common.EventLogWriter." + inEventSource))
			{
				//複スレッド、複オブジェクトで速攻された場合に一回はチェックを通ってしまうのでチェックして通る回数をへらす
				if (EventLog.SourceExists(inEventSource)) { return; }


                try
                {
    			    // A source already registered under another log name makes this call throw;
    			    // the catch then lets that case pass because the source exists.
    			    EventLog.CreateEventSource(inEventSource, inEventType);
                }
                catch (Exception Exception)
                {
                    //別プロセスからEventLog.SourceExistsのエラーチェック前にCreaeteEventSourceを実行して間に合わない状態になることがある
                    if (EventLog.SourceExists(inEventSource) == false)
                    {
                        throw new UserException("CreateEventError:" + inEventSource + "/" + inEventType + Environment.NewLine + Environment.NewLine + UserException.GetExceptionMessage(Exception));
                    }
    			}
			}
 		}

		public static void CreateEventSource(string inEventSource, string inEventType)
		{
			doCreateEventSource(inEventSource, inEventType);
		}

		/// <summary>
		/// Also registers BRGEnvironments.AppBridgeEventSource before the given source.
		/// </summary>
		public static void CreateEventSource(string inEventSource)
		{
			doCreateEventSource(BRGEnvironments.AppBridgeEventSource, c_EventTypeApplication);
			doCreateEventSource(inEventSource, c_EventTypeApplication);
		}

		/// <summary>
		/// Registers the shared bridge source plus every source that ResourceBase.GetEventSources
		/// returns for the type.
		/// </summary>
		public static void CreateEventSource(Type inResourceType)
		{
			doCreateEventSource(BRGEnvironments.AppBridgeEventSource, c_EventTypeApplication);
			doCreateEventSources(ResourceBase.GetEventSources(inResourceType));
		}

		private static void doCreateEventSources(string[] inEventSources)
		{
			foreach (string EventSource in inEventSources)
			{
				doCreateEventSource(EventSource, c_EventTypeApplication);
			}
		}

		public EventLogWriter(object inCallingObject)
		{
			AddRelease(new ReleaseMethod(doRelease));

 			m_EventSource = inCallingObject.GetType().Assembly.GetName().Name;
			m_EventLog = new EventLog();
			m_EventLog.Source = m_EventSource;

			doCreateEventSource(m_EventSource, c_EventTypeApplication);
		}

		/// <summary>
		/// The supplied EventLog has its Source overwritten and is disposed by doRelease, so the
		/// writer takes ownership of it.
		/// </summary>
		public EventLogWriter(object inCallingObject , EventLog inEventLog)
		{
			AddRelease(new ReleaseMethod(doRelease));

 			m_EventSource = inCallingObject.GetType().Assembly.GetName().Name;
			m_EventLog = inEventLog;
			m_EventLog.Source = m_EventSource;

			doCreateEventSource(m_EventSource, c_EventTypeApplication);
		}

		public EventLogWriter(System.Reflection.Assembly inAssembly)
		{
			AddRelease(new ReleaseMethod(doRelease));

 			m_EventSource = inAssembly.GetName().Name;
			m_EventLog = new EventLog();
			m_EventLog.Source = m_EventSource;

			doCreateEventSource(m_EventSource, c_EventTypeApplication);
		}

		public EventLogWriter(System.Reflection.Assembly inAssembly , EventLog inEventLog)
		{
			AddRelease(new ReleaseMethod(doRelease));

 			m_EventSource = inAssembly.GetName().Name;
			m_EventLog = inEventLog;
			m_EventLog.Source = m_EventSource;

			doCreateEventSource(m_EventSource, c_EventTypeApplication);
		}

		public EventLogWriter(string inEventSource)
		{
			AddRelease(new ReleaseMethod(doRelease));

			m_EventSource = inEventSource;
			m_EventLog = new EventLog();
			m_EventLog.Source = m_EventSource;

			doCreateEventSource(m_EventSource, c_EventTypeApplication);
		}

		public EventLogWriter(string inEventSource , string inEventType)
		{
			AddRelease(new ReleaseMethod(doRelease));

			m_EventSource = inEventSource;
			m_EventLog = new EventLog();
			m_EventLog.Source = m_EventSource;

			doCreateEventSource(m_EventSource, inEventType);
		}

		public EventLogWriter(string inEventSource , EventLog inEventLog)
		{
			AddRelease(new ReleaseMethod(doRelease));

			m_EventSource = inEventSource;
			m_EventLog = inEventLog;
			m_EventLog.Source = m_EventSource;

			doCreateEventSource(m_EventSource, c_EventTypeApplication);
		}

		/// <summary>
		/// Clearing the field makes a second release do nothing.
		/// </summary>
		private void doRelease()
		{
			if(m_EventLog != null)
			{
				m_EventLog.Dispose();
				m_EventLog = null;
			}
		}

		public string EventSource { get { return m_EventSource; } }

		public EventLog EventLog { get { return m_EventLog; } }

		/// <summary>
		/// Resolves to the instance WriteEntry on this writer's EventLog property, with the code as
		/// the event ID.
		/// </summary>
		public void WriteInformationMessage(int inMessageCode, string inMessage)
		{
			EventLog.WriteEntry(doGetEventLogMessage(inMessage), EventLogEntryType.Information, inMessageCode);
		}

		/// <summary>
		/// A 40000-character message keeps its first 30000 characters, followed by three line
		/// breaks and a marker line.
		/// </summary>
		private string doGetEventLogMessage(string inMessage)
		{
			if (inMessage.Length <= 30000) { return inMessage; }

			string sMessage = inMessage.Substring(0, 30000);
			return sMessage + Environment.NewLine + Environment.NewLine + Environment.NewLine + "*** EvnetLog Maximum Message Over ***" ;
		}

		public void WriteWarningMessage(int inMessageCode, string inMessage)
		{
			EventLog.WriteEntry(doGetEventLogMessage(inMessage), EventLogEntryType.Warning, inMessageCode);
		}

		public void WriteErrorMessage(int inMessageCode, string inMessage)
		{
			EventLog.WriteEntry(doGetEventLogMessage(inMessage), EventLogEntryType.Error, inMessageCode);
		}
	}
}
