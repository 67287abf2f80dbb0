/*
 * Holds a CPU-load alert condition made of a CPU name, a busy ceiling in percent and a time limit
 * in minutes. These live both as typed fields and as one encoded string, ErrorConditionValue, kept
 * by the base class. Each constructor first lets the base set that string from a type code, a
 * SqlDataReader row or an encoded string. It then decodes the string into the fields, or applies
 * defaults when the string is empty. Last, it registers GetErrorConditionValue as the callback
 * that packs the fields back into the string.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Binary;
using System.Speech.Synthesis;
using HJCentral = lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
	/// <summary>동작시스템의 CPU 점유율 감시 조건 항목</summary>
	public class TBLErrorCondition_CPUBusy : TBLErrorCondition
	{
		// Private Data
		private string		m_CPUName;					// CPU 이름
		private int			m_BusyMaxPercent;			// CPU 점유율 상한값(%)
		private int			m_LimitMinutes;				// 상한값 제한시간(분)

		// Properties
		public string CPUName
		{
			get { return m_CPUName; }
			set { m_CPUName = value; }
		}
		public int BusyMaxPercent
		{
			get { return m_BusyMaxPercent; }
			set { m_BusyMaxPercent = value; }
		}
		public int LimitMinutes
		{
			get { return m_LimitMinutes; }
			set { m_LimitMinutes = value; }
		}

		// Constructor
		public TBLErrorCondition_CPUBusy() : base(ErrorConditionTypeCode.CPUBusy)
		{
			// Runs after the base constructor, so ErrorConditionValue already holds whatever the
			// base assigned; the fields are read from it here.
			this.SetErrorConditionValue();
			// Passes the packing method as a delegate, so the base can turn the current fields
			// back into ErrorConditionValue.
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_CPUBusy(SqlDataReader inSqlReader) : base(inSqlReader)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_CPUBusy(string inEncodeString) : base(inEncodeString)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}

		// Method (조건식 값 설정)
		private void SetErrorConditionValue()
		{
			// An empty string gives the defaults: no CPU name, a 90 percent ceiling and a 15
			// minute limit. Otherwise slot 0 is the name, slot 1 the percent and slot 2 the
			// minutes, all as text; a slot that is not an integer makes Int32.Parse throw.
			if (this.ErrorConditionValue.Length == 0)
			{
				m_CPUName = String.Empty;
				m_BusyMaxPercent = 90;
				m_LimitMinutes = 15;
			}
			else
			{
				lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(this.ErrorConditionValue, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);
				m_CPUName = _BSTRX[0];
				m_BusyMaxPercent = Int32.Parse(_BSTRX[1]);
				m_LimitMinutes = Int32.Parse(_BSTRX[2]);
			}
		}

		// Method (조건식 값 반환)
		private void GetErrorConditionValue()
		{
			// Builds three slots in the order SetErrorConditionValue reads them. For example, name
			// "cpu0" with 90 and 15 becomes "cpu0", "90", "15" before encoding.
			lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(3);
			_BSTRX[0] = m_CPUName;
			_BSTRX[1] = m_BusyMaxPercent.ToString();
			_BSTRX[2] = m_LimitMinutes.ToString();
			this.ErrorConditionValue = _BSTRX.Base64Extension;
		}
	}
}
