/*
 * Holds an event-log alert condition made of three match patterns, for log name, source and
 * message. Each pattern has its own ignore-case flag, and there is also an entry type and a
 * message ID. The eight values live as fields and also as the base class string
 * ErrorConditionValue. Each constructor lets the base set that string first, then decodes its
 * eight slots into the fields, or uses defaults when it is empty. It then registers
 * GetErrorConditionValue, which writes the same eight slots back in the same order.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Binary;
using System.Speech.Synthesis;
using HJCentral = lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
	/// <summary>이벤트 로그 감시 조건 항목</summary>
	public class TBLErrorCondition_EventLog : TBLErrorCondition
	{
		// Private Data
		private string				m_LogNamePattern;			// 이벤트 로그 이름 패턴
		private bool				m_LogNameIgnoreCase;		// 이벤트 로그 이름 대소문자 무시
		private EventLogTypeCode	m_EntryType;				// 감시 대상 로그 종류
		private string				m_SourcePattern;			// 이벤트 소스 패턴
		private bool				m_SourceIgnoreCase;			// 이벤트 소스 대소문자 무시
		private long				m_MessageID;				// 메시지 ID
		private string				m_MessagePattern;			// 이벤트 메시지 패턴
		private bool				m_MessageIgnoreCase;		// 이벤트 메시지 대소문자 무시

		// Properties
		public string LogNamePattern
		{
			get { return m_LogNamePattern; }
			set { m_LogNamePattern = value; }
		}
		public bool LogNameIgnoreCase
		{
			get { return m_LogNameIgnoreCase; }
			set { m_LogNameIgnoreCase = value; }
		}
		public EventLogTypeCode EntryType
		{
			get { return m_EntryType; }
			set { m_EntryType = value; }
		}
		public string SourcePattern
		{
			get { return m_SourcePattern; }
			set { m_SourcePattern = value; }
		}
		public bool SourceIgnoreCase
		{
			get { return m_SourceIgnoreCase; }
			set { m_SourceIgnoreCase = value; }
		}
		public long MessageID
		{
			get { return m_MessageID; }
			set { m_MessageID = value; }
		}
		public string MessagePattern
		{
			get { return m_MessagePattern; }
			set { m_MessagePattern = value; }
		}
		public bool MessageIgnoreCase
		{
			get { return m_MessageIgnoreCase; }
			set { m_MessageIgnoreCase = value; }
		}

		// Constructor
		public TBLErrorCondition_EventLog() : base(ErrorConditionTypeCode.EventLog)
		{
			// Runs after the base constructor, so ErrorConditionValue is already available to
			// decode.
			this.SetErrorConditionValue();
			// Hands the base a delegate that re-encodes all eight fields into ErrorConditionValue.
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_EventLog(SqlDataReader inSqlReader) : base(inSqlReader)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_EventLog(string inEncodeString) : base(inEncodeString)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}

		// Method (조건식 값 설정)
		private void SetErrorConditionValue()
		{
			// An empty string gives empty patterns with every ignore-case flag true, entry type
			// Error and message ID -1.
			if (this.ErrorConditionValue.Length == 0)
			{
				m_LogNamePattern = String.Empty;
				m_LogNameIgnoreCase = true;
				m_EntryType = EventLogTypeCode.Error;
				m_SourcePattern = String.Empty;
				m_SourceIgnoreCase = true;
				m_MessageID = -1;
				m_MessagePattern = String.Empty;
				m_MessageIgnoreCase = true;
			}
			else
			{
				// Slots alternate between text and parsed values: 0 log name, 1 flag, 2 entry
				// type, 3 source, 4 flag, 5 message ID, 6 message, 7 flag. Text that does not
				// parse as a bool or an integer makes the parse throw.
				lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(this.ErrorConditionValue, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);
				m_LogNamePattern = _BSTRX[0];
				m_LogNameIgnoreCase = Boolean.Parse(_BSTRX[1]);
				// The entry type is stored as its integer value and cast back to the enum. C#
				// accepts any integer in this cast, even one that matches no named member.
				m_EntryType = (EventLogTypeCode)Int32.Parse(_BSTRX[2]);
				m_SourcePattern = _BSTRX[3];
				m_SourceIgnoreCase = Boolean.Parse(_BSTRX[4]);
				m_MessageID = Int64.Parse(_BSTRX[5]);
				m_MessagePattern = _BSTRX[6];
				m_MessageIgnoreCase = Boolean.Parse(_BSTRX[7]);
			}
		}

		// Method (조건식 값 반환)
		private void GetErrorConditionValue()
		{
			// Eight slots, in the same order SetErrorConditionValue reads them.
			lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(8);
			_BSTRX[0] = m_LogNamePattern;
			// bool.ToString gives "True" or "False", and Boolean.Parse reads those back when
			// decoding.
			_BSTRX[1] = m_LogNameIgnoreCase.ToString();
			// Writes the enum as an integer so that Int32.Parse can read it back when decoding.
			_BSTRX[2] = ((int)m_EntryType).ToString();
			_BSTRX[3] = m_SourcePattern;
			_BSTRX[4] = m_SourceIgnoreCase.ToString();
			_BSTRX[5] = m_MessageID.ToString();
			_BSTRX[6] = m_MessagePattern;
			_BSTRX[7] = m_MessageIgnoreCase.ToString();
			this.ErrorConditionValue = _BSTRX.Base64Extension;
		}
	}
}
