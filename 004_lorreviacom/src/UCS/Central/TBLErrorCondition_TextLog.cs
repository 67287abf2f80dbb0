/*
 * Holds a text-log alert condition made of four match patterns, for folder path, file name, file
 * description and text. Each pattern has its own ignore-case flag. The eight values are kept as
 * fields and also as the base class string ErrorConditionValue. Each constructor lets the base set
 * that string first, then decodes its eight slots into the fields, or uses defaults when it is
 * empty. It then registers GetErrorConditionValue, which packs pattern and flag pairs back in the
 * same order.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Binary;
using System.Speech.Synthesis;
using HJCentral = lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
	/// <summary>텍스트 로그 감시 조건 항목</summary>
	public class TBLErrorCondition_TextLog : TBLErrorCondition
	{
		// Private Data
		private string		m_FolderPathPattern;		// 폴더경로 패턴
		private bool		m_FolderPathIgnoreCase;		// 폴더경로 대소문자 무시
		private string		m_FileNamePattern;			// 파일명 패턴
		private bool		m_FileNameIgnoreCase;		// 파일명 대소문자 무시
		private string		m_FileDescriptionPattern;	// 파일설명 패턴
		private bool		m_FileDescriptionIgnoreCase;// 파일설명 대소문자 무시
		private string		m_TextPattern;				// 텍스트 패턴
		private bool		m_TextIgnoreCase;			// 텍스트 대소문자 무시

		// Properties
		public string FolderPathPattern
		{
			get { return m_FolderPathPattern; }
			set { m_FolderPathPattern = value; }
		}
		public bool FolderPathIgnoreCase
		{
			get { return m_FolderPathIgnoreCase; }
			set { m_FolderPathIgnoreCase = value; }
		}
		public string FileNamePattern
		{
			get { return m_FileNamePattern; }
			set { m_FileNamePattern = value; }
		}
		public bool FileNameIgnoreCase
		{
			get { return m_FileNameIgnoreCase; }
			set { m_FileNameIgnoreCase = value; }
		}
		public string FileDescriptionPattern
		{
			get { return m_FileDescriptionPattern; }
			set { m_FileDescriptionPattern = value; }
		}
		public bool FileDescriptionIgnoreCase
		{
			get { return m_FileDescriptionIgnoreCase; }
			set { m_FileDescriptionIgnoreCase = value; }
		}
		public string TextPattern
		{
			get { return m_TextPattern; }
			set { m_TextPattern = value; }
		}
		public bool TextIgnoreCase
		{
			get { return m_TextIgnoreCase; }
			set { m_TextIgnoreCase = value; }
		}

		// Constructor
		public TBLErrorCondition_TextLog() : base(ErrorConditionTypeCode.TextLog)
		{
			// Decoding runs after the base constructor, so ErrorConditionValue is already filled.
			this.SetErrorConditionValue();
			// Registers a delegate the base can use to turn the eight fields back into
			// ErrorConditionValue.
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_TextLog(SqlDataReader inSqlReader) : base(inSqlReader)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_TextLog(string inEncodeString) : base(inEncodeString)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}

		// Method (조건식 값 설정)
		private void SetErrorConditionValue()
		{
			// An empty string gives empty path, name and description patterns. Every ignore-case
			// flag is true, and the text pattern is "ERROR".
			if (this.ErrorConditionValue.Length == 0)
			{
				m_FolderPathPattern = String.Empty;
				m_FolderPathIgnoreCase = true;
				m_FileNamePattern = String.Empty;
				m_FileNameIgnoreCase = true;
				m_FileDescriptionPattern = String.Empty;
				m_FileDescriptionIgnoreCase = true;
				m_TextPattern = "ERROR";
				m_TextIgnoreCase = true;
			}
			else
			{
				// Even slots hold the patterns as raw text and odd slots hold their flags. For
				// example, slot 6 is the text pattern and slot 7 is its flag. A flag other than
				// "True" or "False" (in any case) makes Boolean.Parse throw.
				lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(this.ErrorConditionValue, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);
				m_FolderPathPattern = _BSTRX[0];
				m_FolderPathIgnoreCase = Boolean.Parse(_BSTRX[1]);
				m_FileNamePattern = _BSTRX[2];
				m_FileNameIgnoreCase = Boolean.Parse(_BSTRX[3]);
				m_FileDescriptionPattern = _BSTRX[4];
				m_FileDescriptionIgnoreCase = Boolean.Parse(_BSTRX[5]);
				m_TextPattern = _BSTRX[6];
				m_TextIgnoreCase = Boolean.Parse(_BSTRX[7]);
			}
		}

		// Method (조건식 값 반환)
		private void GetErrorConditionValue()
		{
			// Eight slots, each pattern followed by its flag, matching the order
			// SetErrorConditionValue reads them.
			lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(8);
			_BSTRX[0] = m_FolderPathPattern;
			// bool.ToString writes "True" or "False", which Boolean.Parse reads back when
			// decoding.
			_BSTRX[1] = m_FolderPathIgnoreCase.ToString();
			_BSTRX[2] = m_FileNamePattern;
			_BSTRX[3] = m_FileNameIgnoreCase.ToString();
			_BSTRX[4] = m_FileDescriptionPattern;
			_BSTRX[5] = m_FileDescriptionIgnoreCase.ToString();
			_BSTRX[6] = m_TextPattern;
			_BSTRX[7] = m_TextIgnoreCase.ToString();
			this.ErrorConditionValue = _BSTRX.Base64Extension;
		}
	}
}
