/*
 * Deletes files, and optionally subfolders that end up empty, under a folder when their timestamps
 * fall before a border time. The border time is the current UTC time plus a span that is normally
 * negative. Cleanup fixes that border time, resets the counters and the cancel flag, then hands
 * the folder to GarbageCollect. GarbageCollect first walks the subfolders through
 * GarbageCollect_SubFolder, which calls back into GarbageCollect for each child, and then handles
 * the folder's own files. Before each item, doCancelCheck combines the Cancel flag with an
 * optional caller delegate; a true result makes each level return false, so the whole walk stops.
 * BorderTime and the two counters stay readable after the run.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 古いファイルを定期的にクリーンアップする機能を提供します。
    /// (ゴミ捨て処理)
    /// 備考. Rev.10.1続けて呼び出した場合、毎回残りのキャンセル状態が解除されない不具合を修正。
    /// </summary>
    public class FolderCleaner
    {
        /// <summary>
        /// Optional polling callback; when null, only Cancel() can stop a run. doCancelCheck calls
        /// it once per file or subfolder visited, on the thread running Cleanup, so it should
        /// return quickly.
        /// </summary>
        private FolderCleanerCancelCheckDelegate m_FolderCleanerCancelCheck = null;

        private string m_FileMask = "*.*";
        private string m_RegularExpression = string.Empty;
        private bool m_RegularExpressionIgnoreCase = false;
        private bool m_WatchSubFolder = true;
        private bool m_RemoveSubFolder = true;
        /// <summary>
        /// Minus 240 hours, so by default anything older than ten days before the Cleanup call is a
        /// candidate; a positive span would put the border in the future.
        /// </summary>
        private TimeSpan m_BorderSpan = new TimeSpan(-24 * 10, 0, 0);
        /// <summary>
        /// Written only by Cleanup; before the first run it holds default(DateTime).
        /// </summary>
        private DateTime m_BorderTime;

        private int m_DeleteFolderCount = 0;
        private int m_DeleteFileCount = 0;

        /// <summary>
        /// Set by Cancel and read between items, so a request from another thread takes effect at
        /// the next file or subfolder, not during a Delete already in progress.
        /// </summary>
        private bool m_CancelRequested = false;

        /// <summary>
        /// お掃除中に bool を返すデリゲートをセットします。
        /// bool が true を返すとキャンセルされます。
        /// false を返すと処理が続行されます。
        /// </summary>
        /// <param name="inFolderCleanerCancelCheck">キャンセル判定を行うデリゲート</param>
        public void SetFileControlCancelCheck(FolderCleanerCancelCheckDelegate inFolderCleanerCancelCheck)
        {
            this.m_FolderCleanerCancelCheck = inFolderCleanerCancelCheck;
        }
        /// <summary>
        /// [ Default : "*.*" ]
        /// fileName のワイルドカード条件です。FindFiles メソッドで参照します。
        /// </summary>
        public string FileMask
        {
            get { return this.m_FileMask; }
            set { this.m_FileMask = value; }
        }
        /// <summary>
        /// [ Default : string.Empty ]
        /// ファイル名の正規表現条件です。
        /// 空文字を指定した場合、正規表現での判定しません。
        /// </summary>
        public string RegularExpression
        {
            get { return this.m_RegularExpression; }
            set { this.m_RegularExpression = value; }
        }
        /// <summary>
        /// [ Default : false ]
        /// 指定されている正規表現で <see cref="System.Text.RegularExpressions.RegexOptions.IgnoreCase"/> を使うかどうかを指定します。
        /// </summary>
        public bool RegularExpressionIgnoreCase
        {
            get { return this.m_RegularExpressionIgnoreCase; }
            set { this.m_RegularExpressionIgnoreCase = value; }
        }
        /// <summary>
        /// [ Default : true ]
        /// サブフォルダも走査の対象とし、作成日時をチェックするのかを指定します。
        /// </summary>
        public bool WatchSubFolder
        {
            get { return this.m_WatchSubFolder; }
            set { this.m_WatchSubFolder = value; }
        }
        /// <summary>
        /// [ Default : true ]
        /// ゴミ捨ての対象となったサブフォルダを実際に削除するのか指定します。
        /// ただし、サブフォルダに1個でもファイルが残っている場合や、サブフォルダがある場合は対象外となります。
        /// </summary>
        public bool RemoveSubFolder
        {
            get { return this.m_RemoveSubFolder; }
            set { this.m_RemoveSubFolder = value; }
        }
        /// <summary>
        /// [ Default : new TimeSpan( -24*10, 0, 0 ) ]
        /// 削除の対象とする日時の幅。Cleanup() メソッドをコールした時点の日時に加算して判定基準とします。
        /// </summary>
        public TimeSpan BorderSpan
        {
            get { return this.m_BorderSpan; }
            set { this.m_BorderSpan = value; }
        }
        /// <summary>
        /// Cleanup メソッドを呼び出し処理を始めた日時に BorderSpan プロパティの値を加算した判断基準日時
        /// </summary>
        public DateTime BorderTime
        {
            get { return this.m_BorderTime; }
        }
        /// <summary>
        /// 今回の Cleanup 呼び出しで削除したフォルダの個数
        /// </summary>
        public int DeleteFolderCount
        {
            get { return this.m_DeleteFolderCount; }
        }
        /// <summary>
        /// 今回の Cleanup 呼び出しで削除したファイルの個数
        /// </summary>
        public int DeleteFileCount
        {
            get { return this.m_DeleteFileCount; }
        }
        /// <summary>
        /// Cleanup 実行中に処理のキャンセルが要求されているか否か
        /// </summary>
        /// <remarks>次の Cleanup 呼び出し開始時に初期化されます。</remarks>
        public bool CancelRequested
        {
            get { return this.m_CancelRequested; }
        }

        /// <summary>
        /// オブジェクトを初期化します。
        /// プロパティも初期化されます。
        /// </summary>
        public FolderCleaner()
        {
        }

        /// <summary>
        /// 指定した日時の幅より前に更新されていないファイルを削除します。
        /// </summary>
        /// <param name="inBorderSpan">ここで指定した日時の幅を加算した日時を基準にお掃除</param>
        /// <param name="inFolderPath">お掃除するフォルダ</param>
        /// <remarks>BorderSpan プロパティを inBorderSpan にしてメソッドを呼び出します。</remarks>
        public void Cleanup(TimeSpan inBorderSpan, string inFolderPath)
        {
            // The span is stored in the field and not restored, so later calls to Cleanup(string)
            // keep using it.
            this.m_BorderSpan = inBorderSpan;
            this.Cleanup(inFolderPath);
        }
        /// <summary>
        /// フォルダのゴミ捨て処理を行います。
        /// 該当する条件のファイルを削除します。
        /// </summary>
        /// <param name="inFolderPath">お掃除するフォルダ</param>
        /// <remarks>
        /// Note:
        /// BorderSpan が負の値で、加算した結果が DateTime の範囲外となる時、BorderTime は DateTime.MinValue となります。
        /// </remarks>
        public void Cleanup(string inFolderPath)
        {
            try
            {
                // Example: with the default span the border is ten days before now; a file last
                // written eleven days ago qualifies, and one written nine days ago does not.
                this.m_BorderTime = DateTime.UtcNow.Add(this.m_BorderSpan);
            }
            catch (ArgumentOutOfRangeException)
            {
                // Only a positive span can overflow past DateTime.MaxValue, and that is rethrown.
                // A negative span that reaches below the minimum is clamped to MinValue, and since
                // every timestamp is at or after MinValue, nothing is deleted in that run.
                if (0 < this.m_BorderSpan.TotalMilliseconds)
                {
                    throw;
                }
                this.m_BorderTime = DateTime.MinValue;
            }
            catch
            {
                throw;
            }
            // カウント類、キャンセルフラグを初期化してから処理を始める
            this.m_DeleteFolderCount = 0;
            this.m_DeleteFileCount = 0;
            // Because the flag is reset here, a Cancel() issued before Cleanup starts is
            // discarded; only requests made during the walk count.
            this.m_CancelRequested = false;
            DirectoryInfo _dirInfo = new DirectoryInfo(inFolderPath);
            // A missing folder simply returns with both counts at zero.
            if (!_dirInfo.Exists)
            {
                return;
            }

            // The false returned on cancellation is dropped. Callers read CancelRequested instead,
            // which is true only when Cancel() was used, not when the delegate asked to stop.
            this.GarbageCollect(_dirInfo);
        }
        /// <summary>
        /// 処理の中止を要求します。
        /// </summary>
        public void Cancel()
        {
            this.m_CancelRequested = true;
        }

        /// <summary>
        /// デリゲートをコールしてキャンセルするかを判定します。
        /// </summary>
        /// <returns>キャンセルする場合true。そうでない場合false。</returns>
        private bool doCancelCheck()
        {
            // The flag is tested first, so the delegate is no longer called once Cancel() has been
            // requested.
            if (this.m_CancelRequested)
            {
                return true;
            }
            if (this.m_FolderCleanerCancelCheck == null)
            {
                return false;
            }
            return this.m_FolderCleanerCancelCheck();
        }

        /// <summary>
        /// フォルダに存在するサブフォルダ、ファイルのゴミ捨てを行います。
        /// 該当する条件のファイル、サブフォルダを削除します。
        /// </summary>
        /// <param name="inDirectoryInfo">ゴミ捨てを行うフォルダ</param>
        /// <returns>キャンセルされた場合false。そうでない場合true。</returns>
        private bool GarbageCollect(DirectoryInfo inDirectoryInfo)
        {
            //////////////////////////////
            // サブフォルダのゴミ捨て処理
            if (this.m_WatchSubFolder)
            {
                // Subfolders are processed before this folder's files; a cancellation anywhere
                // below returns false here, so no files at this level are touched.
                if (this.GarbageCollect_SubFolder(inDirectoryInfo) == false)
                {
                    return false;
                }
            }
            //////////////////////////////
            // ファイルのゴミ捨て処理
            FileInfo[] _fileList = FileControl.GetSortingFiles(inDirectoryInfo, this.m_FileMask);
            // FileMask filters the listing. The loop depends on the order GetSortingFiles returns,
            // because it stops at the first file that is not older than the border.
            foreach (FileInfo _childFileInfo in _fileList)
            {
                //////////////////////////////
                // キャンセル動作要求による処理のキャンセルチェック
                if (this.doCancelCheck())
                {
                    return false;
                }

                //////////////////////////////
                // 更新日時が基準日時以降の場合は走査を終了
                if (this.m_BorderTime <= _childFileInfo.LastWriteTimeUtc)
                {
                    // This is a break, not a continue: every file after this one in the returned
                    // order is skipped, even an older one.
                    break;
                }

                //////////////////////////////
                // 作成日時が新しい場合はcontinue(問題なし)
                if (this.m_BorderTime <= _childFileInfo.CreationTimeUtc)
                {
                    // A file can have an old write time but a creation time at or after the
                    // border; such a file is kept and the scan goes on to the next.
                    continue;
                }
                // 正規表現条件が来ている場合は条件をチェック
                if (0 < this.m_RegularExpression.Length)
                {
                    // An empty pattern turns this filter off. The test reads Length, so
                    // RegularExpression must not be null. Only the file name is matched, not the
                    // path.
                    if (CheckMethod.RegularExpression(_childFileInfo.Name, this.m_RegularExpression, this.m_RegularExpressionIgnoreCase) == false)
                    {
                        continue;
                    }
                }
                //////////////////////////////
                // ゴミ捨て実行
                _childFileInfo.Delete();
                // An exception from Delete ends the whole Cleanup, and the counter keeps the
                // number already deleted.
                Interlocked.Add(ref this.m_DeleteFileCount, 1);
            }
            return true;
        }
        /// <summary>
        /// サブフォルダを削除します。以下の条件を全て満たす場合のみ削除されます。
        /// - サブフォルダの作成日時が m_BorderTime より古い
        /// - サブフォルダにサブフォルダが存在しない
        /// - サブフォルダにファイルが存在しない
        /// </summary>
        /// <param name="inDirectoryInfo">サブフォルダを走査するフォルダ</param>
        /// <returns>キャンセルされた場合false。そうでない場合true。</returns>
        private bool GarbageCollect_SubFolder(DirectoryInfo inDirectoryInfo)
        {
            // Only immediate children are listed here; deeper levels are reached through the
            // recursion into GarbageCollect.
            DirectoryInfo[] _dirArray = inDirectoryInfo.GetDirectories();
            foreach (DirectoryInfo _childDirInfo in _dirArray)
            {
                //////////////////////////////
                // キャンセル動作要求による処理のキャンセルチェック
                if (this.doCancelCheck())
                {
                    return false;
                }

                //////////////////////////////
                // サブフォルダのゴミ捨て処理(再帰呼び出し)
                if (this.GarbageCollect(_childDirInfo) == false)
                {
                    return false;
                }

                //////////////////////////////
                // サブフォルダ削除オプションチェック
                if (this.m_RemoveSubFolder == false)
                {
                    // The child's contents were already cleaned by the recursive call, so a folder
                    // emptied in this run can be removed below in the same run. With
                    // RemoveSubFolder off, contents are still cleaned but the folders stay.
                    continue;
                }

                //////////////////////////////
                // サブフォルダの作成日時が新しい場合は削除しない(問題なし)
                if (this.m_BorderTime <= _childDirInfo.CreationTimeUtc)
                {
                    // Only the folder's creation time is compared; its last write time is not
                    // used.
                    continue;
                }
                //////////////////////////////
                // サブフォルダの中が空ではない場合は削除しない(ゴミ捨て残り)
                if (0 < _childDirInfo.GetDirectories().Length)
                {
                    continue;
                }
                // GetFiles is called without a mask, so a file that FileMask or the pattern
                // excluded still keeps the folder in place.
                if (0 < _childDirInfo.GetFiles().Length)
                {
                    continue;
                }
                //////////////////////////////
                // ゴミ捨て実行
                _childDirInfo.Delete();
                // DirectoryInfo.Delete() without arguments is not recursive, so it throws if
                // content appeared after the checks above, and that exception ends the run.
                Interlocked.Add(ref this.m_DeleteFolderCount, 1);
            }
            return true;
        }
    }
}
