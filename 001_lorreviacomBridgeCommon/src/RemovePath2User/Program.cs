/*
 * Console tool that removes folders from the user-level PATH variable after listing them and
 * asking for confirmation. Main builds the folder list from the arguments relative to the current
 * folder, then calls doRemovePath for each one. doRemovePath checks the folder and removes it
 * through EnvironmentPath only if PATH contains it. Errors are printed in red and set the exit
 * code, and the finally block ends with ConsoleCommon.PleaseEnterAnyKey, even after an early
 * return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using lorrevia.com.Bridge.Common;

namespace RemovePath2User
{
    /// <summary>ユーザー環境変数PATHからフォルダを削除する</summary>
    internal class Program
    {
        private static void Main(string[] args)
        {
            try
            {
                ConsoleCommon.WriteLine("*** Remove User Environment Path ***", ConsoleColor.Magenta);

                string currentFolder = EnvironmentPath.GetCurrentFolderPath();
                var folders = new List<string>();
                // With no arguments the current folder is removed, and '/root' also stands for it.
                // Any other argument is combined with the current folder, so an absolute argument
                // replaces it, as Path.Combine does.
                if (args.Length == 0)
                {
                    folders.Add(currentFolder);
                }
                else
                {
                    foreach (string arg in args)
                    {
                        if (arg == "/root")
                        {
                            folders.Add(currentFolder);
                        }
                        else
                        {
                            folders.Add(Path.Combine(currentFolder, arg));
                        }
                    }
                }

                Console.WriteLine();
                Console.WriteLine("Remove the following folders from User Environment PATH");
                foreach (string folder in folders)
                {
                    ConsoleCommon.WriteLine(" " + folder, ConsoleColor.Yellow);
                }

                //確認
                if (ConsoleCommon.WriteReadKey_Index("Go? [Y/N]", new char[] { 'Y', 'N' }, true) != 0)
                {
                    // Any answer other than the first choice, Y, returns before anything is
                    // removed; the finally block still runs.
                    return;
                }

                // A failing folder throws and stops the loop, so folders earlier in the list stay
                // removed and later ones are not processed.
                foreach (string folder in folders)
                {
                    doRemovePath(folder);
                }

                Console.WriteLine();
                ConsoleCommon.WriteLine("Complete!", ConsoleColor.Cyan);
            }
            catch (UserException ue)
            {
                Console.WriteLine();
                ConsoleCommon.WriteLine(ue.Message, ConsoleColor.Red);
                // Exit code 12 marks a UserException, and 16 marks any other exception.
                Environment.ExitCode = 12;
            }
            catch (Exception ex)
            {
                Console.WriteLine();
                ConsoleCommon.WriteLine(UserException.GetExceptionMessage(ex), ConsoleColor.Red);
                Environment.ExitCode = 16;
            }
            finally
            {
                Console.WriteLine();
                ConsoleCommon.PleaseEnterAnyKey();
            }
        }

        /// <summary>フォルダをユーザー環境変数PATHから削除する</summary>
        /// <param name="inFolderPath">フォルダパス</param>
        private static void doRemovePath(string inFolderPath)
        {
            DirectoryInfo folderInfo;
            if (FileControl.CheckFolderPath(inFolderPath, out folderInfo) != CheckPathResultCode.OK)
            {
                throw new UserException("Invalid Folder : " + inFolderPath);
            }
            if (!folderInfo.Exists)
            {
                throw new UserException("Not Found Folder : " + folderInfo.FullName);
            }

            var environmentPath = new EnvironmentPath(EnvironmentPath.PathLevelCode.User);
            // A folder that exists but is not in the user PATH is skipped silently instead of
            // being treated as an error.
            if (!environmentPath.ContainFolderPath(folderInfo.FullName))
            {
                return;
            }
            environmentPath.RemoveFolderPath(folderInfo.FullName);
        }
    }
}
