/*
 * Console helpers for coloured output, single-key prompts and masked password entry. Each coloured
 * writer saves the current foreground colour, writes to standard output or standard error, then
 * restores the colour, so later output is not tinted. The key prompts repeat until an accepted key
 * is pressed, and GetPassword reads keys without echo while printing one asterisk per character.
 */
using System;
using System.Text;
using System.Security;
using System.Management;

namespace lorrevia.com.Bridge.Common
{
    public class ConsoleCommon
    {
        public static void WriteLine(string inMessage, ConsoleColor inConsoleColor)
        {
            ConsoleColor backup = Console.ForegroundColor;
            Console.ForegroundColor = inConsoleColor;
            Console.WriteLine(inMessage);
            Console.ForegroundColor = backup;
        }

        public static void Write(string inMessage, ConsoleColor inConsoleColor)
        {
            ConsoleColor backup = Console.ForegroundColor;
            Console.ForegroundColor = inConsoleColor;
            Console.Write(inMessage);
            Console.ForegroundColor = backup;
        }

        public static void WriteLine_Error(string inMessage, ConsoleColor inConsoleColor)
        {
            ConsoleColor backup = Console.ForegroundColor;
            Console.ForegroundColor = inConsoleColor;
            Console.Error.WriteLine(inMessage);
            Console.ForegroundColor = backup;
        }

        public static void Write_Error(string inMessage, ConsoleColor inConsoleColor)
        {
            ConsoleColor backup = Console.ForegroundColor;
            Console.ForegroundColor = inConsoleColor;
            Console.Error.Write(inMessage);
            Console.ForegroundColor = backup;
        }

        #region Key input
        public static char WriteReadKey(string inMessage, char[] inResultCandidates)
        {
            return WriteReadKey(inMessage, inResultCandidates, true);
        }

        /// <summary>
        /// Re-prints the prompt until the key matches a candidate, so an empty candidate array
        /// loops forever. With inIgnoreCase the returned char is the lowercased key, not the
        /// candidate: with candidates {'Y','N'}, pressing 'Y' returns 'y'.
        /// </summary>
        public static char WriteReadKey(string inMessage, char[] inResultCandidates, bool inIgnoreCase)
        {
            while (true)
            {
                Console.WriteLine();
                Console.WriteLine(inMessage);
                ConsoleKeyInfo key = Console.ReadKey();
                Console.WriteLine();
                if (inIgnoreCase)
                {
                    char keyUpper = char.ToLower(key.KeyChar);
                    foreach (char tmp in inResultCandidates)
                    {
                        if (keyUpper == char.ToLower(tmp))
                        {
                            return keyUpper;
                        }
                    }
                }
                else
                {
                    foreach (char tmp in inResultCandidates)
                    {
                        if (key.KeyChar == tmp)
                        {
                            return key.KeyChar;
                        }
                    }
                }
            }
        }

        public static int WriteReadKey_Index(string inMessage, char[] inResultCandidates)
        {
            return WriteReadKey_Index(inMessage, inResultCandidates, true);
        }

        /// <summary>
        /// Returns the index of the first matching candidate, so duplicates resolve to the earliest
        /// one: with {'a','b','A'} ignoring case, pressing 'A' returns 0.
        /// </summary>
        public static int WriteReadKey_Index(string inMessage, char[] inResultCandidates, bool inIgnoreCase)
        {
            while (true)
            {
                Console.WriteLine();
                Console.WriteLine(inMessage);
                ConsoleKeyInfo key = Console.ReadKey();
                Console.WriteLine();
                if (inIgnoreCase)
                {
                    char keyUpper = char.ToLower(key.KeyChar);
                    for (int i = 0; i < inResultCandidates.Length; i++)
                    {
                        if (keyUpper == char.ToLower(inResultCandidates[i]))
                        {
                            return i;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < inResultCandidates.Length; i++)
                    {
                        if (key.KeyChar == inResultCandidates[i])
                        {
                            return i;
                        }
                    }
                }
            }
        }
        #endregion

        #region Complete
        public static void WriteComplete()
        {
            WriteLine("Complete!", ConsoleColor.Cyan);
        }

        /// <summary>
        /// Blocks until any single key is pressed, and that key is echoed.
        /// </summary>
        public static void PleaseEnterAnyKey()
        {
            Console.WriteLine("Please Enter Any Key...");
            Console.ReadKey();
        }
        #endregion

        #region Password
        public static string GetPassword(string inPrompt)
        {
            Console.Write(inPrompt + " ");
            return GetPassword();
        }

        public static string GetPassword(string inPrompt, ConsoleColor inConsoleColor)
        {
            Write(inPrompt + " ", inConsoleColor);
            return GetPassword();
        }

        /// <summary>
        /// Enter ends input. Backspace drops the last char and erases its asterisk, or beeps when
        /// nothing is typed. Escape erases everything typed so far. Any other control key only
        /// beeps.
        /// </summary>
        public static string GetPassword()
        {
            StringBuilder WorkString = new StringBuilder();
            while (true)
            {
                ConsoleKeyInfo key = Console.ReadKey(true);
                if (char.IsControl(key.KeyChar))
                {
                    if (key.Key == ConsoleKey.Enter)
                    {
                        Console.WriteLine();
                        break;
                    }
                    else if (key.Key == ConsoleKey.Backspace)
                    {
                        if (WorkString.Length > 0)
                        {
                            // Back, space, back overwrites the last asterisk on screen and leaves
                            // the cursor where it was.
                            Console.Write('\b');
                            Console.Write(' ');
                            Console.Write('\b');

                            WorkString.Length = WorkString.Length - 1;
                        }
                        else
                        {
                            Console.Beep();
                        }
                    }
                    else if (key.Key == ConsoleKey.Escape)
                    {
                        // One erase sequence per stored char, matching the one asterisk printed
                        // for each.
                        for (int i = 0; i < WorkString.Length; i++)
                        {
                            Console.Write('\b');
                            Console.Write(' ');
                            Console.Write('\b');
                        }
                        WorkString.Clear();
                    }
                    else
                    {
                        Console.Beep();
                    }
                }
                else
                {
                    ConsoleModifiers Mod = key.Modifiers;
                    // With Shift held and Caps Lock on, the char is lowercased, otherwise Shift
                    // uppercases it; without Shift, KeyChar is stored unchanged. Example: Shift+a
                    // with Caps Lock on stores 'a'.
                    if ((Mod & ConsoleModifiers.Shift) == 0)
                    {
                        WorkString.Append(key.KeyChar);
                    }
                    else
                    {
                        if (Console.CapsLock)
                        {
                            WorkString.Append(char.ToLower(key.KeyChar));
                        }
                        else
                        {
                            WorkString.Append(char.ToUpper(key.KeyChar));
                        }
                    }
                    // One asterisk per stored char keeps the screen in step with WorkString, which
                    // the Backspace and Escape erasing relies on.
                    Console.Write("*");
                }
            }
            return WorkString.ToString();
        }
        #endregion
    }
}
