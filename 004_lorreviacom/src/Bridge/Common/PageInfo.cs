using System;
using System.Collections.Generic;
using System.Web;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// HyperLink用ページ情報クラス
	/// </summary>
	public class PageInfo
	{
		/// <summary>
		/// WebFormBase
		/// </summary>
		private WebFormBase m_WebFormBase;

		/// <summary>
		/// リソースベース
		/// </summary>
		private ResourceBase m_Resource;

		/// <summary>
		/// ファイル名
		/// </summary>
		private string m_PageFileName;

		/// <summary>
		/// リソースコード
		/// </summary>
		private string m_PageResourceCD;

		/// <summary>
		/// リソース名
		/// </summary>
		private string m_PageResourceName;

		/// <summary>
		/// 引数リソースコード配列
		/// </summary>
		private string[] m_ArgumentCDs;

		/// <summary>
		/// 上位ページファイル名
		/// </summary>
		private string[] m_ParentPageFileNames;

		/// <summary>
		/// クラスID
		/// </summary>
		private string m_ClassID;

		/// <summary>
		/// ページファイル名
		/// </summary>
		public string PageFileName
		{
			get
			{

				return this.m_PageFileName;

			}
		}

		/// <summary>
		/// ページリソースコード
		/// </summary>
		public string PageResourceCD
		{
			get
			{

				if (this.m_PageResourceCD == null)
				{

					// Resolved from the page file name on first read and cached; a value assigned
					// through the setter is used instead and never looked up again.
					this.m_PageResourceCD = this.m_WebFormBase.GetPageResourceCD(this.PageFileName);

				}

				return this.m_PageResourceCD;

			}

			set
			{

				this.m_PageResourceCD = value;

			}
		}

		/// <summary>
		/// ページリソース名
		/// </summary>
		public string PageResourceName
		{
			get
			{

				if (this.m_PageResourceName == null)
				{

					// Message text is looked up once from PageResourceCD and cached, so later
					// changes to PageResourceCD do not alter an already read name.
					this.m_PageResourceName = this.m_Resource.GetMessage(this.PageResourceCD);

				}

				return this.m_PageResourceName;

			}
		}

		/// <summary>
		/// 引数リソースコード配列
		/// </summary>
		public string[] ArgumentCDs
		{
			get
			{

				return this.m_ArgumentCDs;

			}
		}

		/// <summary>
		/// 上位ページファイル名配列
		/// </summary>
		public string[] ParentPageFileNames
		{
			get
			{

				return this.m_ParentPageFileNames;

			}
		}

		/// <summary>
		/// クラスID
		/// </summary>
		public string ClassID
		{
			get
			{

				return this.m_ClassID;

			}
		}

		/// <summary>
		/// インスタンスを初期化する
		/// </summary>
		/// <param name="inWebFormBase">WebFormBase</param>
		/// <param name="inPageFileName">ページファイル名</param>
		/// <param name="inArgumentCDs">引数リソースコード配列</param>
		/// <param name="inParentPageFileNames">上位ページファイル名配列</param>
		/// <param name="inClassID">クラスID</param>
		public PageInfo(WebFormBase inWebFormBase, string inPageFileName, string[] inArgumentCDs, string[] inParentPageFileNames, string inClassID)
		{

			this.m_WebFormBase = inWebFormBase;
			this.m_Resource = m_WebFormBase.MyResource;

			this.m_PageFileName = inPageFileName;
			this.m_ArgumentCDs = inArgumentCDs;
			this.m_ParentPageFileNames = inParentPageFileNames;
			this.m_ClassID = inClassID;

		}

		/// <summary>
		/// Hyper Linkのタグを取得する
		/// </summary>
		/// <param name="inPage">ページ</param>
		/// <param name="inDictionary">文言リソース置き換え辞書 文言リソース内{Key}をValueで置き換える</param>
		/// <returns>Hyper Linkのタグ</returns>
		internal string GetHyperLink(WebFormBase inPage, Dictionary<string, string> inDictionary)
		{

			string lPageResourceName = this.PageResourceName;

			foreach (string lKey in inDictionary.Keys)
			{

				// Each key is replaced literally in dictionary order, so a value that contains
				// another key may be replaced again by a later pass.
				lPageResourceName = lPageResourceName.Replace(lKey, inDictionary[lKey]);

			}

			{

				string lClassID = string.Empty;

				// A null class ID throws here; an empty one leaves the attribute slot empty,
				// giving "<a  href=...>".
				if (this.m_ClassID.Length > 0)
				{
					lClassID = "ID=\"" + this.m_ClassID + "\"";
				}

				return string.Format
				(
					"<a {2} href=\"{0}\">{1}</a>",
					this.GetURL(inPage),
					WebFormBase.String2WebString(lPageResourceName),
                    lClassID
				);

			}

		}

		/// <summary>
		/// URLを取得する
		/// </summary>
		/// <param name="inPage">ページ</param>
		/// <returns>URL</returns>
		internal string GetURL(WebFormBase inPage)
		{

			Dictionary<string, string> lDictionary = new Dictionary<string, string>();

			// Every argument code must already be present in the current request's query string,
			// so required values are carried forward to the target page.
			foreach (string lArgumentCD in this.m_ArgumentCDs)
			{

				string lValue = inPage.GetQueryString(lArgumentCD);

				if (lValue == null)
				{
					// Execution continues after this call, so a null value is added when the call
					// returns normally.
					inPage.ErrorQueryString();
				}

				// A repeated argument code throws here, since Dictionary.Add rejects duplicate
				// keys.
				lDictionary.Add(lArgumentCD, lValue);

			}

			return inPage.GetURL(this.m_PageFileName, lDictionary);

		}
	}
}
