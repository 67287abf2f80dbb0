/*
 * Base class for an external module's arguments. A subclass fills ArgumentDictionary in
 * SetDictionary, and the constructor wraps it in EXEArguments, prints the arguments that differ
 * from their defaults, and then calls CheckArguments so the subclass can validate. The Check
 * helpers read a value by key, pass it through StringReplace, and throw EXEArgumentsErrorException
 * at the first check that fails. Placeholder substitution stays off until SetReplaceStrings_Date
 * fills ReplaceStrings; until then StringReplace returns its input unchanged. ModuleInfo is stored
 * before SetDictionary runs, so the override can read it; with the parameterless constructor it is
 * null.
 */
using lorrevia.com.Bridge.Common;
using System;
using System.Collections.Generic;
using System.IO;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// 外部モジュール起動条件ベースクラス
    /// </summary>
    public abstract class ModuleArgumentsBase : DisposeBase
    {
        /// <summary>
        /// Dictionary取得
        /// </summary>
        protected abstract void SetDictionary();
        /// <summary>
        /// 引数情報
        /// </summary>
        protected Dictionary<String, String> ArgumentDictionary { get; private set; }
        /// <summary>
        /// 引数展開
        /// </summary>
        protected EXEArguments EXEArguments { get; private set; }
        /// <summary>
        /// ModuleInfo
        /// </summary>
        protected ModuleInfoBase ModuleInfo { get; private set; }
        /// <summary>
        /// 文字列置き換え情報
        /// </summary>
        protected Dictionary<String, String> ReplaceStrings { get; private set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ModuleArgumentsBase() : this(null)
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inModuleInfo"></param>
        public ModuleArgumentsBase(ModuleInfoBase inModuleInfo)
        {
            // Registers doRelease with the DisposeBase release list, so it runs when this object
            // is disposed.
            this.AddRelease(doRelease);

            // This must come before SetDictionary, because the override may read ModuleInfo.
            this.ModuleInfo = inModuleInfo;
            this.ArgumentDictionary = new Dictionary<string, string>();
            // This virtual call runs before the derived constructor body, so the override can rely
            // on field initializers but not on anything that body assigns.
            this.SetDictionary();

            // EXEArguments is built only after SetDictionary, so it sees every entry the subclass
            // added.
            this.EXEArguments = new EXEArguments(this.ArgumentDictionary);

            Boolean writeFirstTime = true;
            foreach (EXEArgument sArgument in this.EXEArguments.Members)
            {
                // An argument is printed when it has no default, or when its value differs from
                // the default, ignoring case. For example, a default of "ON" with the value "on"
                // is not printed.
                if (sArgument.Default == null || String.Compare(sArgument.Parameter, sArgument.Default, true) != 0)
                {
                    // The header is printed once, before the first printed argument. If no
                    // argument qualifies, nothing is written.
                    if (writeFirstTime)
                    {
                        Console.WriteLine();
                        Console.WriteLine("[Arguments List]");
                        writeFirstTime = false;
                    }
                    Console.Write(sArgument.ID);
                    Console.Write(" ");
                    Console.WriteLine(sArgument.Parameter);
                }
            }

            // Validation runs last, once EXEArguments exists, so overrides can call CheckFilePath,
            // CheckFolderPath and CheckInt.
            CheckArguments();
        }
        /// <summary>
        /// Dispose内
        /// </summary>
        private void doRelease()
        {
        }
        /// <summary>
        /// 文字列置き換え情報取得
        /// </summary>
        public void SetReplaceStrings_Date()
        {
            // Keys are added with Dictionary.Add, which throws on a duplicate key. Call this at
            // most once per instance.
            if (this.ReplaceStrings == null)
            {
                this.ReplaceStrings = new Dictionary<string, string>();
            }
            // One timestamp is taken and every key is derived from it, so the UTC, local and
            // day-offset values agree with each other.
            UTCDateTime sNowDateTime = UTCDateTime.NowDateTime;
            this.ReplaceStrings.Add("%TIME_U%", sNowDateTime.SaveDateTime);
            this.ReplaceStrings.Add("%TIME_L%", sNowDateTime.SaveLocalDateTime);

            doAddReplace("TODAY_L", sNowDateTime.SaveLocalDate);
            doAddReplace("TODAY_U", sNowDateTime.SaveDate);
            // i runs from 1 to 9, giving TODAY-1 through TODAY-9 in local and UTC forms. In total
            // 2 + 2×4 + 9×2×4 = 82 keys are added.
            for (Int32 i = 1; i < 10; i++)
            {
                UTCDateTime sDateTime = new UTCDateTime(sNowDateTime.DateTime.AddDays(i * -1));
                doAddReplace("TODAY-" + i.ToString() + "_L", sDateTime.SaveLocalDate);
                doAddReplace("TODAY-" + i.ToString() + "_U", sDateTime.SaveDate);
            }
        }
        /// <summary>
        /// 文字列置き換え情報取得
        /// </summary>
        private void doAddReplace(String inKeyword, String inDateString)
        {
            // Each keyword produces four keys. For "TODAY_L" they are %TODAY_L%, %TODAY_L_YYYY%,
            // %TODAY_L_MM% and %TODAY_L_DD%. The last three take characters 0–3, 4–5 and 6–7 of
            // the date string, so a string shorter than 8 characters throws
            // ArgumentOutOfRangeException.
            this.ReplaceStrings.Add("%" + inKeyword + "%", inDateString);
            this.ReplaceStrings.Add("%" + inKeyword + "_YYYY%", inDateString.Substring(0, 4));
            this.ReplaceStrings.Add("%" + inKeyword + "_MM%", inDateString.Substring(4, 2));
            this.ReplaceStrings.Add("%" + inKeyword + "_DD%", inDateString.Substring(6, 2));
        }
        /// <summary>
        /// 文字列置き換え
        /// </summary>
        public String StringReplace(String inString)
        {
            // Before SetReplaceStrings_Date has been called there is nothing to substitute, so the
            // input is returned as is.
            if (this.ReplaceStrings == null)
            {
                return inString;
            }
            return ConvertMethod.StringReplace(inString, this.ReplaceStrings, true);
        }
        /// <summary>
        /// 引数チェック(継承先にて実装)
        /// </summary>
        protected virtual void CheckArguments()
        {
        }
        /// <summary>
        /// ファイルパスチェック
        /// </summary>
        protected FileInfo CheckFilePath(String inKey, Boolean inCheckExist)
        {
            // Placeholders are expanded before any check, so a value such as a folder containing
            // %TODAY_L% is validated after substitution.
            String inParameter = this.StringReplace(this.EXEArguments[inKey]);
            FileInfo result;
            CheckPathResultCode checkPathResult = FileControl.CheckFilePath(inParameter, out result);
            if (checkPathResult != CheckPathResultCode.OK)
            {
                throw new EXEArgumentsErrorException("Invalid File Path " + inKey + "(" + checkPathResult.ToString() + ")");
            }
            // Relative paths are rejected even when their format is valid. Only absolute paths
            // pass.
            if (FileControl.IsRelativePath(inParameter))
            {
                throw new EXEArgumentsErrorException("Relative Path " + inKey + "(" + checkPathResult.ToString() + ")");
            }
            // The existence check is optional, so callers can validate a path that they will
            // create themselves.
            if (inCheckExist && !result.Exists)
            {
                throw new EXEArgumentsErrorException("File Not Found " + inKey);
            }
            return result;
        }
        /// <summary>
        /// フォルダパスチェック
        /// </summary>
        protected DirectoryInfo CheckFolderPath(String inKey, Boolean inCheckExist)
        {
            String inParameter = this.StringReplace(this.EXEArguments[inKey]);
            DirectoryInfo result;
            CheckPathResultCode checkPathResult = FileControl.CheckFolderPath(inParameter, out result);
            if (checkPathResult != CheckPathResultCode.OK)
            {
                throw new EXEArgumentsErrorException("Invalid Folder Path " + inKey + "(" + checkPathResult.ToString() + ")");
            }
            if (FileControl.IsRelativePath(inParameter))
            {
                throw new EXEArgumentsErrorException("Relative Path " + inKey + "(" + checkPathResult.ToString() + ")");
            }
            if (inCheckExist && !result.Exists)
            {
                throw new EXEArgumentsErrorException("Folder Not Found " + inKey);
            }
            return result;
        }
        /// <summary>
        /// フォルダパスチェック
        /// </summary>
        protected DirectoryInfo CreateFolderPath(String inKey)
        {
            // The path is validated without the existence check and then created when missing, so
            // the returned folder exists unless Create throws.
            DirectoryInfo di = CheckFolderPath(inKey, false);
            if (!di.Exists)
            {
                di.Create();
            }
            return di;
        }
        /// <summary>
        /// 数値範囲チェック
        /// </summary>
        protected Int32 CheckInt(String inKey, Int32 inMinumumValue, Int32 inMaximumValue)
        {
            Int32 result;
            // Unlike the path checks, the raw value is parsed without placeholder substitution.
            if (!Int32.TryParse(this.EXEArguments[inKey], out result))
            {
                throw new EXEArgumentsErrorException("Invalid " + inKey);
            }
            // Both bounds are inclusive. With a minimum of 1 and a maximum of 10, "0" fails with
            // MinimumError, "11" fails with MaximumError, "abc" fails as Invalid, and "10" passes.
            if (result < inMinumumValue)
            {
                throw new EXEArgumentsErrorException("Invalid " + inKey + " (MinimumError)");
            }
            if (result > inMaximumValue)
            {
                throw new EXEArgumentsErrorException("Invalid " + inKey + " (MaximumError)");
            }
            return result;
        }
    }
}
