/*
 * Console helpers: coloured writes that put the previous foreground colour back, prompts that
 * repeat until one of the listed keys is pressed, a pause prompt, and masked password entry. Each
 * coloured method saves Console.ForegroundColor, writes, then restores it, so a caller's own
 * colour setting survives. The GetPassword overloads write their prompt and then share one
 * key-reading loop that keeps the typed text off the screen.
 */
using System;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 端末の共通メソッド
    /// </summary>
    public class ConsoleCommon
    {
        /// <summary>
        /// カラー指定を行う
        /// </summary>
        /// <param name="inMessage"></param>
        public static void WriteLine(string inMessage, ConsoleColor inConsoleColor)
        {
            ConsoleColor localBackUp = Console.ForegroundColor;
            Console.ForegroundColor = inConsoleColor;
            Console.WriteLine(inMessage);
            // Restores the colour that was active before the call rather than a fixed default.
            Console.ForegroundColor = localBackUp;
        }
        /// <summary>
        /// カラー指定を行う
        /// </summary>
        /// <param name="inMessage"></param>
        public static void Write(string inMessage, ConsoleColor inConsoleColor)
        {
            ConsoleColor localBackUp = Console.ForegroundColor;
            Console.ForegroundColor = inConsoleColor;
            Console.Write(inMessage);
            Console.ForegroundColor = localBackUp;
        }
        /// <summary>
        /// カラー指定を行う
        /// </summary>
        /// <param name="inMessage"></param>
        public static void WriteLine_Error(string inMessage, ConsoleColor inConsoleColor)
        {
            ConsoleColor localBackUp = Console.ForegroundColor;
            Console.ForegroundColor = inConsoleColor;
            // Same as WriteLine but to standard error; the colour is still the single shared
            // console colour.
            Console.Error.WriteLine(inMessage);
            Console.ForegroundColor = localBackUp;
        }
        /// <summary>
        /// カラー指定を行う
        /// </summary>
        /// <param name="inMessage"></param>
        public static void Write_Error(string inMessage, ConsoleColor inConsoleColor)
        {
            ConsoleColor localBackUp = Console.ForegroundColor;
            Console.ForegroundColor = inConsoleColor;
            Console.Error.Write(inMessage);
            Console.ForegroundColor = localBackUp;
        }
        /// <summary>
        /// inResultCandidatesで指定した文字を選択するまで入力を促す
        /// </summary>
        /// <param name="inMessage"></param>
        /// <param name="inResultCandidates"></param>
        /// <returns></returns>
        public static char WriteReadKey(string inMessage, char[] inResultCandidates)
        {
            return WriteReadKey(inMessage, inResultCandidates, true);
        }
        /// <summary>
        /// inResultCandidatesで指定した文字を選択するまで入力を促す
        /// </summary>
        /// <param name="inMessage"></param>
        /// <param name="inResultCandidates"></param>
        /// <param name="inIgnoreCase"></param>
        /// <returns></returns>
        public static char WriteReadKey(string inMessage, char[] inResultCandidates, bool inIgnoreCase)
        {
            // Loops until a key matches; with an empty candidate array it never returns.
            while (true)
            {
                Console.WriteLine();
                Console.WriteLine(inMessage);
                // ReadKey echoes the pressed key, and the WriteLine after it moves to a fresh line
                // before the next prompt.
                ConsoleKeyInfo lKeyData = Console.ReadKey();
                Console.WriteLine();
                if (inIgnoreCase == true)
                {
                    // With ignoreCase, the lowercased pressed key is returned rather than the
                    // candidate as written: candidates {'Y', 'n'} and a press of 'Y' return 'y'.
                    char lCheckData = char.ToLower(lKeyData.KeyChar);
                    foreach (char lResultKey in inResultCandidates)
                    {
                        if (lCheckData == char.ToLower(lResultKey))
                        {
                            return lCheckData;
                        }
                    }
                }
                else
                {
                    foreach (char lResultKey in inResultCandidates)
                    {
                        if (lKeyData.KeyChar == lResultKey)
                        {
                            return lKeyData.KeyChar;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// inResultCandidatesで指定した文字を選択するまで入力を促す
        /// </summary>
        /// <param name="inMessage"></param>
        /// <param name="inResultCandidates"></param>
        /// <returns></returns>
        public static int WriteReadKey_Index(string inMessage, char[] inResultCandidates)
        {
            return WriteReadKey_Index(inMessage, inResultCandidates, true);
        }
        /// <summary>
        /// inResultCandidatesで指定した文字を選択するまで入力を促す
        /// </summary>
        /// <param name="inMessage"></param>
        /// <param name="inResultCandidates"></param>
        /// <param name="inIgnoreCase"></param>
        /// <returns></returns>
        public static int WriteReadKey_Index(string inMessage, char[] inResultCandidates, bool inIgnoreCase)
        {
            while (true)
            {
                Console.WriteLine();
                Console.WriteLine(inMessage);
                ConsoleKeyInfo lKeyData = Console.ReadKey();
                Console.WriteLine();
                if (inIgnoreCase == true)
                {
                    char lCheckData = char.ToLower(lKeyData.KeyChar);
                    // Returns the index of the first matching candidate, so duplicates resolve to
                    // the earliest position.
                    for (int i = 0; i < inResultCandidates.Length; i++)
                    {
                        if (lCheckData == char.ToLower(inResultCandidates[i]))
                        {
                            return i;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < inResultCandidates.Length; i++)
                    {
                        if (lKeyData.KeyChar == inResultCandidates[i])
                        {
                            return i;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 「Complete!」を表示する
        /// </summary>
        public static void WriteComplete()
        {
            // Goes through WriteLine so the colour is restored afterwards.
            WriteLine("Complete!", ConsoleColor.Cyan);
        }

        /// <summary>
        /// 「Please Enter Any Key...」を表示
        /// </summary>
        public static void PleaseEnterAnyKey()
        {
            System.Console.WriteLine("Please Enter Any Key...");
            // Waits for a single key, which is echoed and then discarded.
            System.Console.ReadKey();
        }
        /// <summary>
        /// パスワード用コンソール入力
        /// </summary>
        /// <param name="inPrompt"></param>
        /// <returns></returns>
        public static string GetPassword(string inPrompt)
        {
            // A space is added after the prompt before the masked read starts.
            Console.Write(inPrompt + " ");
            return GetPassword();
        }
        /// <summary>
        /// パスワード用コンソール入力
        /// </summary>
        /// <param name="inPrompt"></param>
        /// <param name="inConsoleColor"></param>
        /// <returns></returns>
        public static string GetPassword(string inPrompt, ConsoleColor inConsoleColor)
        {
            Write(inPrompt + " ", inConsoleColor);
            return GetPassword();
        }
        /// <summary>
        /// パスワード用コンソール入力
        /// </summary>
        /// <returns></returns>
        public static string GetPassword()
        {
            StringBuilder result = new StringBuilder();
            while (true)
            {
                // Passing true keeps the typed key off the screen; each accepted character is
                // shown as '*' instead.
                ConsoleKeyInfo conkeyinfo = Console.ReadKey(true);
                if (char.IsControl(conkeyinfo.KeyChar))
                {
                    if (conkeyinfo.Key == ConsoleKey.Enter)
                    {
                        Console.WriteLine();
                        return result.ToString();
                    }
                    else if (conkeyinfo.Key == ConsoleKey.Backspace)
                    {
                        // Backspace on an empty buffer only beeps.
                        if (result.Length == 0)
                        {
                            Console.Beep();
                        }
                        else
                        {
                            // "\b", " ", "\b" steps back, blanks the last asterisk and steps back
                            // again, keeping the screen and the buffer the same length.
                            Console.Write("\b");
                            Console.Write(" ");
                            Console.Write("\b");
                            result.Length--;
                        }
                    }
                    else if (conkeyinfo.Key == ConsoleKey.Escape)
                    {
                        // Escape erases one asterisk per stored character and empties the buffer,
                        // so entry restarts from nothing.
                        for (int i = 0; i < result.Length; i++)
                        {
                            Console.Write("\b");
                            Console.Write(" ");
                            Console.Write("\b");
                        }
                        result.Clear();
                    }
                    else
                    {
                        // Other control keys such as Tab are ignored apart from a beep.
                        Console.Beep();
                    }
                }
                else
                {
                    // With Shift held, the case is set from Caps Lock: Caps Lock on gives lower
                    // case and off gives upper case. Without Shift the reported KeyChar is used as
                    // is, and digits and symbols are unaffected by ToUpper or ToLower.
                    if ((conkeyinfo.Modifiers & ConsoleModifiers.Shift) == 0)
                    {
                        result.Append(conkeyinfo.KeyChar);
                    }
                    else
                    {
                        if (Console.CapsLock == true)
                        {
                            result.Append(char.ToLower(conkeyinfo.KeyChar));
                        }
                        else
                        {
                            result.Append(char.ToUpper(conkeyinfo.KeyChar));
                        }
                    }
                    Console.Write("*");
                }
            }
        }
    }
}
