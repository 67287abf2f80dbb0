/*
 * Parses the process command line against a fixed set of keyword IDs, each with a default value.
 * The constructors turn IDs and defaults into EXEArgument entries, and LoadEXEArguments then
 * splits Environment.CommandLine with quote handling. It takes the first token as the executable
 * path and gives every later non-keyword token to the most recently seen keyword, joining several
 * tokens with spaces. Keywords match without regard to case because both sides are lowered. A
 * repeated keyword, a value before any keyword, or a keyword left with neither value nor default
 * raises EXEArgumentsErrorException.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    public class EXEArgumentsErrorException : UserException
    {
        public EXEArgumentsErrorException(string inMessage)
            : base(inMessage)
        {
        }
    }

    /// <summary>
    /// Parsing runs entirely inside the constructor, so a constructed instance already holds the
    /// final values.
    /// </summary>
    public class EXEArguments
	{
		string m_EXEPath;
		EXEArgument[] m_EXEArguments;

		/// <summary>
		/// Keyword that value tokens are currently attached to; IsArgument sets it while the
		/// command line is scanned.
		/// </summary>
		EXEArgument m_CurrentArgument;

		public string EXEPath { get { return m_EXEPath; } }
		public EXEArgument[] Members { get { return m_EXEArguments; } }

		/// <summary>
		/// Positions follow the order in which IDs were passed to the constructor, not their order
		/// on the command line.
		/// </summary>
		public string this[int inIndex]
		{
			get { return m_EXEArguments[inIndex].Parameter; }
		}

		public string this[string inID]
		{
			get
			{
                // Lowered to match the IDs, which EXEArgument lowers when it is created.
                inID = inID.ToLower();
				foreach (EXEArgument EXEArgument in m_EXEArguments)
				{
					if (EXEArgument.ID == inID)
					{
						return EXEArgument.Parameter;
					}
				}
                throw new EXEArgumentsErrorException("Argument Keyword Not Found:" + inID);
            }
		}


        /// <summary>
        /// Reports whether the ID was declared, not whether it appeared on the command line;
        /// IsFound on the member tracks that.
        /// </summary>
        public bool Contains(string inID)
        {
            inID = inID.ToLower();
            foreach (EXEArgument EXEArgument in m_EXEArguments)
            {
                if (EXEArgument.ID == inID)
                {
                    return true;
                }
            }
            return false;
        }



		/// <summary>
		/// Every default is empty, so a keyword absent from the command line reads as an empty
		/// string and the final null check cannot fire.
		/// </summary>
		public EXEArguments(string[] inIDs)
		{
			string[] sDefaults = new string[inIDs.Length];
			for (int i = 0; i < inIDs.Length; i++)
			{
				sDefaults[i] = string.Empty;
			}

			LoadEXEArguments(inIDs, sDefaults);
		}

		public EXEArguments(string[] inIDs, string[] inDefaults)
		{
			LoadEXEArguments(inIDs, inDefaults);
		}

		/// <summary>
		/// Indexer positions follow the dictionary's enumeration order; a null value becomes a
		/// default that makes that keyword mandatory.
		/// </summary>
		public EXEArguments(Dictionary<string, string> inDictionary)
		{
			List<string> IDList = new List<string>();
			List<string> DefaultList = new List<string>();

			foreach(KeyValuePair<string, string> KeyValuePair in inDictionary)
			{
				IDList.Add(KeyValuePair.Key);
				DefaultList.Add(KeyValuePair.Value);
			}

			LoadEXEArguments(IDList.ToArray(), DefaultList.ToArray());
		}

		private void LoadEXEArguments(string[] inIDs , string[] inDefaults)
		{
            if (inIDs.Length != inDefaults.Length)
            {
                throw new EXEArgumentsErrorException("Interface Error : The number of ID and Default");
            }

			
			List<EXEArgument> EXEArgumentList = new List<EXEArgument>();
			for (int i = 0; i < inIDs.Length; i++)
			{
				EXEArgumentList.Add(new EXEArgument(inIDs[i], inDefaults[i]));
			}
			m_EXEArguments = EXEArgumentList.ToArray();

			// For `app.exe /in a b /out "c d"` with IDs /in and /out: the path is app.exe, /in
			// gets "a", then "a b", and /out gets "c d".
			string[] sCommandLineArgs = GetCommandLineArgs();

			m_EXEPath = sCommandLineArgs[0];
			for (int i = 1; i < sCommandLineArgs.Length; i++)
			{
				// IsArgument also switches m_CurrentArgument when the token is a keyword, so every
				// following value lands on that keyword.
				if (IsArgument(sCommandLineArgs[i]) == false)
				{
					if (m_CurrentArgument == null) { throw new EXEArgumentsErrorException("Invalid Argument : " + sCommandLineArgs[i]); }
					//実引数になってるnullは運用者用にはあえて受ける
					if (sCommandLineArgs[i] == "null") { continue ; }

					if (m_CurrentArgument.RealParameter == null)
					{
						m_CurrentArgument.RealParameter = sCommandLineArgs[i];
					}
					else
					{
                        // An empty value, such as a `""` token, is replaced rather than joined,
                        // which avoids a leading space.
                        if (m_CurrentArgument.RealParameter.Length == 0)
                        {
                            m_CurrentArgument.RealParameter = sCommandLineArgs[i];
                        }
                        else
                        {
                            m_CurrentArgument.RealParameter
                                                    = m_CurrentArgument.RealParameter + " " + sCommandLineArgs[i];
                        }
					}
				}
			}
			// Parameter is null only when no value was given and the default itself is null, so
			// this enforces keywords that have a null default.
			foreach (EXEArgument EXEArgument in m_EXEArguments)
			{
				if (EXEArgument.Parameter == null) { throw new EXEArgumentsErrorException("Argument Keyword Not Found : " + EXEArgument.ID); }
			}
		}

        public static string[] GetCommandLineArgs()
        {
           return doSeparateString(Environment.CommandLine , ' ').ToArray();
        }

        /// <summary>
        /// Splits on the separator only outside double quotes, and a run of separators ends just
        /// one token. Quote characters stay in the buffer and toggle the quoted state. For `a  "b
        /// c"` the space after a emits "a", the second space is skipped, and the end emits `"b c"`,
        /// which doEditItem turns into b c.
        /// </summary>
        static List<string> doSeparateString(string inString, char inSeparateChar)
		{
			string sSource = inString.Trim();

			List<string> ResultList = new List<string>();
			// Empty or whitespace-only input yields an empty list.
			if (sSource.Length == 0) { return ResultList; }

			StringBuilder StringBuilder = new StringBuilder(1024);

			//dqが閉じている場合はTrueがセットされている
			bool bDqCloseExpectation = true;

			//区切り文字がしばらく続いているときはTrueがセットされている
			bool bContinue = false;

			for (int i = 0; i < sSource.Length; i++)
			{
				if ((bDqCloseExpectation) && (sSource[i] == inSeparateChar))
				{
					if (bContinue == false)
					{
						ResultList.Add(doEditItem(StringBuilder.ToString()));
                        StringBuilder = new StringBuilder(1024);
					}
					bContinue = true;
				}
				else
				{
					//bufferにCharをつける

					StringBuilder.Append(sSource[i].ToString());

					//Charがdqならば前後反転
					if (sSource[i] == '\"')
					{
						if (bDqCloseExpectation)
						{
							bDqCloseExpectation = false;
						}
						else
						{
							bDqCloseExpectation = true;
						}
					}

					//連続区切り文字は終了されているのでResetを書けておく
					bContinue = false;
				}
			}
			// The last token has no trailing separator, so it is flushed here; trimming at the
			// start means it is never an empty trailing piece.
			ResultList.Add(doEditItem(StringBuilder.ToString()));
            return ResultList;
		}

		/// <summary>
		/// Removes one pair of enclosing quotes and collapses doubled quotes, so `"a""b"` becomes
		/// a"b and `""` becomes empty. A lone `"` or a token that is quoted only at one end is
		/// returned unchanged.
		/// </summary>
		private static string doEditItem(string inString)
		{
			if (inString.Length == 0) { return string.Empty; }
			if (inString.Length == 1) { return inString; }

			if (inString.Length == 2)
			{
				if (inString.StartsWith("\"") && inString.EndsWith("\""))
				{
					return string.Empty;
				}
                return inString;
			}
			else
			{
				if (inString.StartsWith("\"") && inString.EndsWith("\""))
				{
					return inString.Substring(1, inString.Length - 2).Replace("\"\"", "\"");
				}
                return inString;
            }
		}

		/// <summary>
		/// Quotes are already stripped by the time tokens reach here, so a value spelled like a
		/// keyword, even quoted, is taken as that keyword. A second occurrence throws because
		/// IsFound is never reset.
		/// </summary>
		private bool IsArgument(string inArgumentID)
		{
            inArgumentID = inArgumentID.ToLower();
			foreach (EXEArgument EXEArgument in m_EXEArguments)
			{
				if (EXEArgument.ID == inArgumentID)
				{
					if (EXEArgument.IsFound)
					{
						throw new EXEArgumentsErrorException("Argument Keyword duplicated : " + EXEArgument.ID);
					}
					m_CurrentArgument = EXEArgument;
					m_CurrentArgument.IsFound = true;
					return true;
				}
			}
			return false;
		}


	}

	/// <summary>
	/// One declared keyword: its lowered ID, its default, and the value collected from the command
	/// line.
	/// </summary>
	public class EXEArgument
	{
		string m_ID;
		bool m_IsFound;
        string m_Default;
        string m_Parameter;

		public EXEArgument(string inID, string inDefault)
		{
			m_ID = inID.ToLower();
			m_IsFound = false;
			m_Default = inDefault;
			m_Parameter = null;
		}

		public string ID { get { return m_ID; } }
		public bool IsFound { get { return m_IsFound; } internal set { m_IsFound = value; } }

		public string Default { get { return m_Default; } }

        /// <summary>
        /// Null means no value token was seen; LoadEXEArguments writes it directly while parsing.
        /// </summary>
        internal string RealParameter { get { return m_Parameter; } set { m_Parameter = value; } }


        /// <summary>
        /// Falls back to the default only when no value was given; an empty given value is returned
        /// as empty.
        /// </summary>
        public string Parameter
		{
			get
			{
				if (m_Parameter == null)
				{
					return m_Default;
				}
				else
				{
					return m_Parameter;
				}
			}
		}
	}
}
