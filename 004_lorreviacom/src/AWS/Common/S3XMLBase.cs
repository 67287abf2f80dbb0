using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace lorrevia.com.AWS.Common
{
	/// <summary>
	/// S3 XMLベースクラス
	/// </summary>
	public abstract class S3XMLBase : AWSXMLBase
	{
		/// <summary>
		/// S3 XML名前空間
		/// </summary>
		public System.Xml.Linq.XNamespace S3XNamespace { get; private set; }

		/// <summary>
		/// S3 XML文章
		/// </summary>
		public System.Xml.Linq.XDocument S3XDocument { get; private set; }

		/// <summary>
		/// 文字列から、コンストラクタ時にXML文章を生成する
		/// </summary>
		/// <param name="inStringContent">S3−HTTP通信戻りXMLより</param>
		public S3XMLBase(string inStringContent)
		{
			// Elements are looked up by this namespace plus the local name, so a reply using
			// another namespace yields no matches and every lookup returns the empty string.
			S3XNamespace = "http://s3.amazonaws.com/doc/2006-03-01/";
			S3XDocument = System.Xml.Linq.XDocument.Parse(inStringContent);
		}

		/// <summary>
		/// 単独項目取得
		/// </summary>
		/// <param name="inName">項目名</param>
		/// <returns>文字列(空文字列=見つからない)</returns>
		public string GetSingleValue(string inName)
		{
			// Only the first matching element anywhere in the document is returned; later
			// duplicates are ignored, and an element with no text gives the same empty string as a
			// missing one.
			foreach( string w_StringValue in from Name in S3XDocument.Descendants( S3XNamespace + inName ) select Name.Value )
			{
				return w_StringValue;
			}
			return string.Empty;
		}
	}
}
