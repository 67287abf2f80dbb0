/*
 * Reads format strings from .resources embedded in an assembly and formats them. The full resource
 * name is this type's namespace, a dot, and a resource name. That name comes from a constructor
 * argument or from a GetMessage argument. The assembly and namespace are read lazily from the
 * runtime type of the instance. Every GetMessage overload builds the key and full name and calls
 * GetMessage_Static. That method reports a missing resource, a missing key, a bad format or
 * another exception by returning false and putting a diagnostic text in the output message. In the
 * formatted text, {0} always stands for a newline, and caller values begin at {1}.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// リソース情報取得時に使用する基本クラス
	/// </summary>
	public class ResourceBase
	{
		/// <summary>
		/// The first three fields stay null until SetResourceInfo runs, and m_ResourceName is fixed
		/// by the constructor.
		/// </summary>
		private Assembly m_ResourceAssembly = null;
		private string m_ResourceNameSpace = null;
		private string m_ResourceAssemblyName = null;
		private string m_ResourceName = null;

		/// <summary>
		/// 指定した <see cref="Type"/> のリソースメッセージキーのリストを取得します。
		/// </summary>
		/// <param name="inType">リソースの情報を取得する対象の呼出し元クラスの型。</param>
		/// <returns>引数によって指定されたクラスの型から取得したメッセージキー。</returns>
		public static string[] GetEventSources(Type inType)
		{
			// Keeps manifest resources under the type's namespace that end in .resources, with
			// prefix and suffix removed. For example, namespace N with resources N.Msg.resources
			// and N.Sub.Err.resources gives Msg and Sub.Err, and a resource in another namespace
			// or file type is skipped.
			List<string> aSourceList = new List<string>();

			string aStart = inType.Namespace + ".";
			foreach (string aResourceName in inType.Assembly.GetManifestResourceNames())
			{
				if (aResourceName.StartsWith(aStart) && aResourceName.EndsWith(".resources"))
				{
					string aName = aResourceName.Substring(aStart.Length, aResourceName.Length - aStart.Length - ".resources".Length);
					aSourceList.Add(aName);
				}
			}
			return aSourceList.ToArray();
		}

		/// <summary>
		/// リソースアセンブリを取得
		/// </summary>
		public Assembly ResourceAssembly
		{
			get
			{
				// Each lazy getter calls SetResourceInfo, which fills all three fields at once, so
				// the first access of any of them sets them all.
				if (null == m_ResourceAssembly) SetResourceInfo();
				return m_ResourceAssembly;
			}
		}

		private void SetResourceInfo()
		{
			// GetType returns the runtime type, so a derived class in another assembly looks up
			// resources in its own assembly and namespace, not in ResourceBase's.
			Type aType = GetType();
			m_ResourceAssembly = aType.Assembly;
			m_ResourceNameSpace = aType.Namespace;
			m_ResourceAssemblyName = m_ResourceAssembly.GetName().Name;
		}

		/// <summary>
		/// リソースネームスペースを取得
		/// </summary>
		public string ResourceNameSpace
		{
			get
			{
				if (null == m_ResourceNameSpace) SetResourceInfo();
				return m_ResourceNameSpace;
			}
		}

		/// <summary>
		/// リソースアセンブリ名を取得
		/// </summary>
		public string ResourceAssemblyName
		{
			get
			{
				if (null == m_ResourceAssemblyName) SetResourceInfo();
				return m_ResourceAssemblyName;
			}
		}

		/// <summary>
		/// リソース名
		/// </summary>
		public string ResourceName
		{
			get { return m_ResourceName; }
		}

		/// <summary>
		/// 呼出オブジェクトからリソースアセンブリ名を指定するコンストラクタ
		/// </summary>
		/// <param name="inCallingObject">リソースを保持しているオブジェクト</param>
		public ResourceBase(object inCallingObject)
		{
			// With no object, the placeholder name is kept as ResourceName, so only overloads that
			// take a resource name look up a resource of another name.
			if (null == inCallingObject)
			{
				// この定義はダミー用。リソースは存在しない
				m_ResourceName = "ResourceName_Nothing___Use_SetResourceName";
				return;
			}

			// The simple name of the object's assembly becomes the resource name. So with
			// namespace X.Y and assembly Z, lookups go to X.Y.Z.
			m_ResourceName = inCallingObject.GetType().Assembly.GetName().Name;
		}
		/// <summary>
		/// 呼出アセンブリからリソースアセンブリ名を指定するコンストラクタ
		/// </summary>
		/// <param name="inCallingAssembly">リソースをを保持しているアセンブリ</param>
		public ResourceBase(Assembly inCallingAssembly)
		{
			// inCallingAssembly must not be null, because GetName is called on it.
			m_ResourceName = inCallingAssembly.GetName().Name;
		}

		/// <summary>
		/// リソースアセンブリ名を文字列指定するコンストラクタ
		/// </summary>
		/// <param name="inResourceName">リソースアセンブリ名</param>
		public ResourceBase(string inResourceName)
		{
			m_ResourceName = inResourceName;
		}

		/// <summary>
		/// メッセージキー（msg[メッセージ識別ID]）とメッセージ書式パラメータを使用して、
		/// このインスタンスの値と同等な System.String に、
		/// 指定されたメッセージを変換する
		/// </summary>
		/// <param name="inMessageCD">メッセージ識別ID（msgの後につける数字）</param>
		/// <param name="inMessageValues">書式設定するパラメータの配列</param>
		/// <returns>変換されたメッセージを含む System.String</returns>
		public string GetMessage(int inMessageCD, params string[] inMessageValues)
		{
			string aWork;
			// The success flag is dropped here, so on failure the diagnostic text is returned as
			// if it were the message.
			GetMessage_Static(out aWork, ResourceAssembly, GetResourceFullName(), GetMessageKey(inMessageCD), inMessageValues);
			return aWork;
		}

		private string GetResourceFullName()
		{
			return ResourceNameSpace + "." + ResourceName;
		}

		/// <summary>
		/// メッセージキー（msg[メッセージ識別ID]）とメッセージ書式パラメータを使用して、
		/// このインスタンスの値と同等な System.String に、
		/// 指定されたメッセージを変換する。変換の成否を bool値で返す。
		/// </summary>
		/// <param name="inMessageCD">メッセージ識別ID（msgの後につける数字）</param>
		/// <param name="outMessage">変換されたメッセージを含む System.String</param>
		/// <param name="inMessageValues">書式設定するパラメータの配列</param>
		/// <returns>変換成否を bool値で返す</returns>
		public bool GetMessage(out string outMessage, int inMessageCD, params string[] inMessageValues)
		{
			return GetMessage_Static(out outMessage, ResourceAssembly, GetResourceFullName(), GetMessageKey(inMessageCD), inMessageValues);
		}

		/// <summary>
		/// リソース名＋メッセージキー（msg[メッセージ識別ID]）と
		/// メッセージ書式パラメータを使用して、
		/// このインスタンスの値と同等な System.String に、
		/// 指定されたメッセージを変換する
		/// </summary>
		/// <param name="inResourceName">リソースのファイル名</param>
		/// <param name="inMessageCD">メッセージ識別ID（msgの後につける数字）</param>
		/// <param name="inMessageValues">書式設定するパラメータの配列</param>
		/// <returns>変換されたメッセージを含む System.String</returns>
		public string GetMessage(string inResourceName, int inMessageCD, params string[] inMessageValues)
		{
			string aWork;
			// The given name replaces ResourceName in the full name, while the assembly and
			// namespace still come from this instance.
			GetMessage_Static(out aWork, ResourceAssembly, GetResourceFullName(inResourceName), GetMessageKey(inMessageCD), inMessageValues);
			return aWork;
		}

		private string GetResourceFullName(string inResourceName)
		{
			return ResourceNameSpace + "." + inResourceName;
		}

		/// <summary>
		/// メッセージキー（msg[メッセージ識別ID]）を作成する
		/// </summary>
		/// <param name="inMessageCD">メッセージ識別ID（msgの後につける数字）</param>
		/// <returns>メッセージキー</returns>
		public static string GetMessageKey(int inMessageCD)
		{
			// For example, 12 gives msg12, and -3 gives msg-3.
			return "msg" + inMessageCD.ToString();
		}

		/// <summary>
		/// リソース名＋メッセージキー（msg[メッセージ識別ID]）と
		/// メッセージ書式パラメータを使用して、
		/// 指定されたメッセージを変換する。　変換の成否を bool値で返す。
		/// </summary>
		/// <param name="inResourceName">リソースのファイル名</param>
		/// <param name="inMessageCD">メッセージ識別ID（msgの後につける数字）</param>
		/// <param name="outMessage">変換されたメッセージを含む System.String</param>
		/// <param name="inMessageValues">書式設定するパラメータの配列</param>
		/// <returns>変換成否を bool値で返す</returns>
		public bool GetMessage(out string outMessage, string inResourceName, int inMessageCD, params string[] inMessageValues)
		{
			return GetMessage_Static(out outMessage, ResourceAssembly, GetResourceFullName(inResourceName), GetMessageKey(inMessageCD), inMessageValues);
		}

		/// <summary>
		/// メッセージキーとメッセージ書式パラメータを使用して、
		/// 指定されたメッセージを解決する
		/// </summary>
		/// <param name="inMessageKey">メッセージのキー</param>
		/// <param name="inMessageValues">書式設定するパラメータの配列</param>
		/// <returns>変換されたメッセージを含む System.String</returns>
		public string GetMessage(string inMessageKey, params string[] inMessageValues)
		{
			string aWork;
			GetMessage_Static(out aWork, ResourceAssembly, GetResourceFullName(), inMessageKey, inMessageValues);
			return aWork;
		}

		/// <summary>
		/// メッセージキーとメッセージ書式パラメータを使用して、
		/// 指定されたメッセージを解決する。　変換の成否を bool値で返す。
		/// </summary>
		/// <param name="inMessageKey">メッセージのキー</param>
		/// <param name="outMessage">変換されたメッセージを含む System.String</param>
		/// <param name="inMessageValues">書式設定するパラメータの配列</param>
		/// <returns>変換成否を bool値で返す</returns>
		public bool GetMessage(out string outMessage, string inMessageKey, params string[] inMessageValues)
		{
			return GetMessage_Static(out outMessage, ResourceAssembly, GetResourceFullName(), inMessageKey, inMessageValues);
		}

		/// <summary>
		/// リソース名とメッセージキー、
		/// メッセージ書式パラメータを使用して、
		/// このインスタンスの値と同等な System.String に、
		/// 指定されたメッセージを変換する。
		/// 変換の成否を bool値で返す。
		/// </summary>
		/// <param name="inResourceName">リソースのファイル名</param>
		/// <param name="inMessageKey">メッセージのキー</param>
		/// <param name="outMessage">変換されたメッセージを含む System.String</param>
		/// <param name="inMessageValues">書式設定するパラメータの配列</param>
		/// <returns>変換成否を bool値で返す</returns>
		public bool GetMessage(out string outMessage, string inResourceName, string inMessageKey, params string[] inMessageValues)
		{
			return GetMessage_Static(out outMessage, ResourceAssembly, GetResourceFullName(inResourceName), inMessageKey, inMessageValues);
		}

		/// <summary>
		/// static メッセージリソースの内容を取得
		/// </summary>
		/// <param name="outMessage">リソースの内容．失敗時はエラーメッセージ</param>
		/// <param name="inResourceAssembly">リソースを保持しているアセンブリ</param>
		/// <param name="inResourceFullName">リソースの完全名</param>
		/// <param name="inMessageKey">メッセージキー</param>
		/// <param name="inMessageValues">埋め込みデータ</param>
		/// <returns>成功／失敗</returns>
		public static bool GetMessage_Static(out string outMessage, Assembly inResourceAssembly, string inResourceFullName, string inMessageKey, params string[] inMessageValues)
		{
			string aFormat;
			bool aResult;
			try
			{
				// A new ResourceManager is made on each call, so nothing is cached between
				// lookups.
				ResourceManager aResourceManager = new ResourceManager(inResourceFullName, inResourceAssembly);
				aFormat = aResourceManager.GetString(inMessageKey);
				// GetString gives null when the resource exists but lacks the key. A missing
				// .resources instead raises MissingManifestResourceException, which is caught
				// below.
				if (null == aFormat)
				{
					outMessage = "MessageKey Not Found" + GetThrowMessage(inResourceAssembly, inResourceFullName, inMessageKey, inMessageValues);
					aResult = false;
				}
				else
				{
					// The raw format first passes through INIResource.ReplaceResourceString, and
					// its result is what String.Format sees.
					aFormat = INIResource.ReplaceResourceString(aFormat);
					// The newline is put in front of the caller values. For example, values a and
					// b with the format Error{0}{1}:{2} give Error, a newline, then a:b.
					string[] aParams = new string[inMessageValues.Length + 1];
					aParams[0] = System.Environment.NewLine;
					Array.Copy(inMessageValues, 0, aParams, 1, inMessageValues.Length);
					outMessage = String.Format(aFormat, aParams);
					aResult = true;
				}
			}
			catch (System.Resources.MissingManifestResourceException)
			{
				outMessage = "Assembly Not Found" + GetThrowMessage(inResourceAssembly, inResourceFullName, inMessageKey, inMessageValues);
				aResult = false;
			}
			catch (System.FormatException)
			{
				outMessage = "Message Format Error" + GetThrowMessage(inResourceAssembly, inResourceFullName, inMessageKey, inMessageValues);
				aResult = false;
			}
			catch (Exception aException)
			{
				// Any other exception keeps its own message text, followed by the same diagnostic
				// block.
				outMessage = aException.Message + GetThrowMessage(inResourceAssembly, inResourceFullName, inMessageKey, inMessageValues);
				aResult = false;
			}

			return aResult;
		}

		private static string GetThrowMessage(Assembly inResourceAssembly, string inResourceFullName, string inMessageKey, params string[] inMessageValues)
		{
			StringBuilder aBuilder = new StringBuilder();
			// The block lists the assembly name, the full resource name, the key and each value
			// with its index, each heading on its own line. An assembly that is null would throw
			// here, inside the catch.
			aBuilder.Append(System.Environment.NewLine + "【AssemblyName】" + System.Environment.NewLine + inResourceAssembly.GetName().Name);
			aBuilder.Append(System.Environment.NewLine + "【FullName】" + System.Environment.NewLine + inResourceFullName);
			aBuilder.Append(System.Environment.NewLine + "【MessageKey】" + System.Environment.NewLine + inMessageKey);
			aBuilder.Append(System.Environment.NewLine + "【MessageValues】");
			for (int i = 0; i < inMessageValues.Length; i++)
			{
				aBuilder.Append(System.Environment.NewLine + "MessageValues[" + i.ToString() + "]" + System.Environment.NewLine + inMessageValues[i]);
			}
			return aBuilder.ToString();
		}
	}
}
