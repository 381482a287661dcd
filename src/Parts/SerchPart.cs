/*
 * Searches a chosen folder, and optionally its subfolders, for files that match extension patterns
 * and whose text contains a search word or regex, then fills the main window's file list with the
 * hits. FileSerchStart runs SearchFiles on a worker task, then sorts, numbers and binds the
 * results after the await. CancelTS can be called meanwhile to set the static HadCancel flag,
 * which the per-file loop checks. SearchFiles first counts folders and files for the status bar,
 * then gathers candidate files, filters them by attributes, decodes each one through ReadTextFile
 * and counts matches. ReadTextFile picks an encoding from a byte order mark or, failing that, from
 * a size heuristic, and reports it through its out parameter and the static HasBOM field, which
 * the caller reads right after.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Shell;
using TordeRa.Common;
using TordeRa.Hookup;
using TordeRa.Properties;
using TordeRa.View;

namespace TordeRa.Parts
{
    /////////////////////////////////////////////////////////////////////////////////////////
    //
    //  サーチ
    //
    /////////////////////////////////////////////////////////////////////////////////////////

    class SerchPart
    {
        /// <summary>
        /// Static, so one cancel flag is shared by every SerchPart instance; FileSerchStart clears
        /// it at the start of each search, and CancelTS or a No answer in a per-file error dialog
        /// sets it.
        /// </summary>
        private static bool HadCancel; // キャンセル状態
        /// <summary>
        /// Written through ReadTextFile's out parameter and read back when a hit is recorded; the
        /// write and the read happen inside the same locked loop body, so each hit gets the
        /// encoding of its own file.
        /// </summary>
        private static Encoding ECD; // エンコーディング
        /// <summary>
        /// Set by ReadTextFile: reset to false after a successful read and set to true when one of
        /// the byte-order-mark signatures matches; read alongside ECD for the same file.
        /// </summary>
        private static bool HasBOM; // BOM有無

        public SerchPart() { } // コンストラクタ

        // 検索開始
        public async Task FileSerchStart(ProgressWindow Pwnd) {
            // The window is fetched here and used after the await; binding the list and closing
            // Pwnd afterwards relies on the method having been started on the UI thread, so that
            // the continuation resumes there.
            MainWindow MW = (MainWindow)System.Windows.Application.Current.MainWindow;

            // プログレス情報
            ProgWindowMain.Instance.PrgWndTitle = Resources.PrgW_Src_Title;
            // TBlock1 and TBlock2 hold this text only until SearchFiles overwrites them with
            // per-file progress text.
            ProgWindowMain.Instance.TBlock1 = Resources.PrgW_Src_Txt1;
            ProgWindowMain.Instance.TBlock2 = Resources.PrgW_Src_Txt3;
            // Clears the folder/file count text; SearchFiles writes the new counts once
            // enumeration is done.
            TordeRaMain.Instance.StsBarTBlock3Text = null;
            ProgWindowMain.Instance.ProgressAnim = true;

            // タスクバーの状態
            TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;
            // Must be reset before the task starts, otherwise a cancel left over from the previous
            // search would make every file be skipped at once.
            HadCancel = false;

            // 検索処理
            await Task.Run(() => SearchFiles(Pwnd));

            // パスで昇順ソートしてから、インデックス付けて、バインド
            TordeRaMain.Instance.FileItems?.Sort((x, y) => String.Compare(x.FPath, y.FPath));
            // FileItems was sorted by path just above with a culture-sensitive String.Compare, so
            // the 1-based FIndex follows that order; a null FileItems makes the condition compare
            // against null, which is false, so the loop is skipped.
            for (int i = 0; i < TordeRaMain.Instance.FileItems?.Count; i++) {
                TordeRaMain.Instance.FileItems[i].FIndex = i + 1;
            }
            // FileItems was filled on the worker thread and is handed to the view only after the
            // task has finished.
            MW.RLVUC.FilesLv.ItemsSource = TordeRaMain.Instance.FileItems;
            Pwnd.Close();

            // ファイル検索できない場合、メッセージを出す
            if (TordeRaMain.Instance.FileItems?.Count == 0) {
                MessageBox.Show(Resources.MSGBox_NotFoundSWordFiles, Resources.MSGBox_SearchEnd,
                                MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        // キャンセル通達
        public void CancelTS() {
            // Only sets the flag and resets progress; the running search notices the flag at its
            // next file, so directory enumeration already under way is not interrupted.
            HadCancel = true;
            ProgWindowMain.Instance.ProgressBar1 = 0;
            TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.None;
        }

        // ファイル検索処理
        private void SearchFiles(ProgressWindow PrgWnd) {
            // Directory, extension patterns and search word are read once, so changing the
            // selection during the search does not affect it.
            string Sdir = TordeRaMain.Instance.SelItemDir;
            string Sext = TordeRaMain.Instance.SelItemExtsn;

            string SearchWord = TordeRaMain.Instance.SelItemSrcWord;
            // Outside regex mode, line breaks in the search word are normalized to LF, CRLF first
            // and lone CR second, because the reverse order would turn each CRLF into two LFs; for
            // example "a\r\nb" becomes "a\nb". In regex mode the pattern stays as typed.
            if (SearchWord.Contains("\r\n") && !TordeRaMain.Instance.HasRegex) { SearchWord = SearchWord.Replace("\r\n", "\n"); }
            if (SearchWord.Contains("\r") && !TordeRaMain.Instance.HasRegex) { SearchWord = SearchWord.Replace("\r", "\n"); }

            // SearchFiles runs on a pool thread, so button1 is changed through the window's
            // dispatcher; it stays disabled while folders and files are counted and is re-enabled
            // when that phase ends.
            PrgWnd.Dispatcher.Invoke(() => {
                PrgWnd.button1.IsEnabled = false;
            });

            // ディレクトリ全検索
            void GetAllFoldersFromFolder(string root, bool searchSubfolders) {
                // Breadth-first walk: DirAll receives directories in queue order, so each level's
                // children come before any grandchild. Every directory is enumerated twice, once
                // to record its children and once to queue them.
                Queue<string> tmpQ = new Queue<string>();
                tmpQ.Enqueue(root);

                while (tmpQ.Count != 0) {
                    string DName = tmpQ.Dequeue();
                    // In both try blocks an UnauthorizedAccessException silently skips that
                    // directory, while other exceptions show a Yes/No dialog; No ends the whole
                    // walk through break, and Yes restores the indeterminate taskbar state and
                    // goes on with the next queued directory.
                    try {
                        foreach (string item in Directory.EnumerateDirectories(DName, "*")) {
                            TordeRaMain.Instance.DirAll.Add(item);
                        }
                    } catch (SecurityException se) {
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                        if (MessageBox.Show(
                                            se.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                            "All Flie Count - (SecurityException)",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Exclamation
                        ) == MessageBoxResult.No)
                        break;
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;

                    } catch (UnauthorizedAccessException) {

                    } catch (Exception ex) {
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                        if (MessageBox.Show(
                                            ex.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                            "All Flie Count",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Exclamation
                        ) == MessageBoxResult.No)
                        break;
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;
                    }
                    try {
                        // The only caller passes true, so the children of every readable directory
                        // are queued and the walk covers the whole tree.
                        if (searchSubfolders) {
                            foreach (string item in Directory.EnumerateDirectories(DName, "*")) {
                                tmpQ.Enqueue(item);
                            }
                        }
                    } catch (SecurityException se) {
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                        if (MessageBox.Show(
                                            se.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                            "All Flie Count - (SecurityException)",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Exclamation
                        ) == MessageBoxResult.No)
                        break;
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;

                    } catch (UnauthorizedAccessException) {

                    } catch (Exception ex) {
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                        if (MessageBox.Show(
                                            ex.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                            "All Flie Count",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Exclamation
                        ) == MessageBoxResult.No)
                        break;
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;
                    }
                }
            }

            // A path that already carries the \\?\ long-path prefix is used as is; otherwise the
            // prefix is added, so that enumerating deep trees is not limited by the legacy path
            // length. HasLP is kept because later steps use it to decide whether to strip the
            // prefix again.
            bool HasLP = Sdir.StartsWith(@"\\?\", StringComparison.Ordinal);
            string LPDir = !HasLP ? @"\\?\" + Sdir : Sdir ?? "";
            int cntTopDirs = 0;
            int cntAllDirs = 0;

            // In this and the following top-level enumerations, a No in the error dialog returns
            // from SearchFiles before any file is examined, while an UnauthorizedAccessException
            // is ignored and leaves the list as far as it got.
            try {
                TordeRaMain.Instance.DirTop = new List<string>();
                foreach (string item in Directory.EnumerateDirectories(LPDir, "*", SearchOption.TopDirectoryOnly)) {
                    // TrimStart removes every leading backslash and question mark, so "\\?\C:\a"
                    // is stored as "C:\a".
                    TordeRaMain.Instance.DirTop.Add(item.TrimStart('\\', '?', '\\'));
                }

            } catch (SecurityException se) {
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                if (MessageBox.Show(
                                    se.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                    "Top Folder Count - (SecurityException)",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Exclamation
                ) == MessageBoxResult.No)
                return;
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;

            } catch (UnauthorizedAccessException) {

            } catch (Exception ex) {
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                if (MessageBox.Show(
                                    ex.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                    "Top Folder Count",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Exclamation
                ) == MessageBoxResult.No)
                return;
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;
            }
            // DirTop is assigned before enumeration starts, so it is not null here even when the
            // enumeration threw.
            cntTopDirs = TordeRaMain.Instance.DirTop.Count;

            // DirAll is always recreated, so without HasSubDir it stays empty and the subfolder
            // loops below do nothing; its entries keep the \\?\ prefix because the walk starts
            // from LPDir.
            TordeRaMain.Instance.DirAll = new List<string>();
            if (TordeRaMain.Instance.HasSubDir) {
                GetAllFoldersFromFolder(LPDir, true);
                cntAllDirs = TordeRaMain.Instance.DirAll.Count;
            }

            int cntTFiles = 0;
            int cntAFiles = 0;
            try {
                TordeRaMain.Instance.FileTop = new List<string>();
                foreach (string item in Directory.EnumerateFiles(LPDir, "*")) {
                    TordeRaMain.Instance.FileTop.Add(item);
                }

            } catch (SecurityException se) {
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                if (MessageBox.Show(
                                    se.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                    "Top Flie Count - (SecurityException)",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Exclamation
                ) == MessageBoxResult.No)
                return;
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;

            } catch (UnauthorizedAccessException) {

            } catch (Exception ex) {
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                if (MessageBox.Show(
                                    ex.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                    "Top Flie Count",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Exclamation
                ) == MessageBoxResult.No)
                return;
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;
            }
            // The top-level file count covers every file regardless of the extension filter and is
            // used only for the status bar.
            cntTFiles = TordeRaMain.Instance.FileTop.Count;

            TordeRaMain.Instance.FileAll = new List<string>();
            if (TordeRaMain.Instance.HasSubDir) {
                // FileAll collects every file in the tree only to produce cntAFiles; the actual
                // candidates are gathered again below with the extension filter.
                TordeRaMain.Instance.FileAll.AddRange(TordeRaMain.Instance.FileTop);
                foreach (string item1 in TordeRaMain.Instance.DirAll) {
                    try {
                        // A failing directory ends only this counting loop when the answer is No,
                        // through break; the search itself continues.
                        TordeRaMain.Instance.FileAll.AddRange(Directory.EnumerateFiles(item1));

                    } catch (SecurityException se) {
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                        if (MessageBox.Show(
                                            se.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                            "All Flie Count - (SecurityException)",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Exclamation
                        ) == MessageBoxResult.No)
                        break;
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;

                    } catch (UnauthorizedAccessException) {

                    } catch (Exception ex) {
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                        if (MessageBox.Show(
                                            ex.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                            "All Flie Count",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Exclamation
                        ) == MessageBoxResult.No)
                        break;
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;
                    }
                }
                cntAFiles = TordeRaMain.Instance.FileAll.Count;
            }

            // フォルダ・ファイル数
            ProgWindowMain.Instance.ProgressAnim = false;
            // Counting is over, so the progress window switches from its animation to a
            // determinate bar that the file loop advances.
            TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Normal;
            // With subfolders the counts appear as "top (all)"; for example 5 top-level files and
            // 42 in the tree give "5 (42)". Without subfolders only the top-level numbers are
            // shown.
            if (TordeRaMain.Instance.HasSubDir) {
                TordeRaMain.Instance.StsBarTBlock3Text =
                    string.Format(Resources.SttBar_TBlock3,
                                  string.Format("{0} ({1})", cntTFiles, cntAFiles),
                                  string.Format("{0} ({1})", cntTopDirs, cntAllDirs));
            } else {
                TordeRaMain.Instance.StsBarTBlock3Text =
                    string.Format(Resources.SttBar_TBlock3,
                                  string.Format("{0}", cntTFiles),
                                  string.Format("{0}", cntTopDirs));
            }

            PrgWnd.Dispatcher.Invoke(() => {
                PrgWnd.button1.IsEnabled = true;
                PrgWnd.button1.Focus();
            });


            // DI is built from Sdir without the long-path prefix, so top-level candidates have
            // plain full names.
            DirectoryInfo DI = new DirectoryInfo(Sdir ?? "");
            int FCnt = 0;

            // FileItems is replaced before scanning, so the list bound at the end holds only this
            // search's hits.
            TordeRaMain.Instance.FileItems = new List<FileItem>();
            List<FileInfo> FIFiles = new List<FileInfo>();
            try {
                // Sext holds patterns separated by '|' or ';'; for example "*.txt;*.cs" makes two
                // EnumerateFiles calls, whose results SelectMany concatenates.
                foreach (FileInfo file in Sext.Split('|', ';').SelectMany(filter => DI.EnumerateFiles(filter))) {
                    FIFiles.Add(file);
                }
            } catch (SecurityException se) {
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                if (MessageBox.Show(
                                    se.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                    "file - SelectMany (SecurityException)",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Exclamation
                ) == MessageBoxResult.No)
                return;
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;

            } catch (UnauthorizedAccessException) {

            } catch (Exception ex) {
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                if (MessageBox.Show(
                                    ex.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                    "file - SelectMany",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Exclamation
                ) == MessageBoxResult.No)
                return;
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;
            }

            // DirAll already holds the full tree, so each of its directories is enumerated
            // non-recursively with the same patterns.
            if (TordeRaMain.Instance.HasSubDir) {
                foreach (string str in TordeRaMain.Instance.DirAll) {
                    try {
                        // DirAll entries carry the \\?\ prefix; it is kept when the user's own
                        // path had it and stripped otherwise, which decides whether item.FullName
                        // is prefixed later.
                        DI = HasLP ? new DirectoryInfo(str) : new DirectoryInfo(str.TrimStart('\\', '?', '\\'));
                        foreach (FileInfo file in Sext.Split('|', ';').SelectMany(filter => DI.EnumerateFiles(filter))) {
                            FIFiles.Add(file);
                        }
                    } catch (SecurityException se) {
                        // Unlike the counting loop, a No here returns from SearchFiles, so no
                        // candidate file is examined.
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                        if (MessageBox.Show(
                                            se.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                            "file - SelectMany (SecurityException)",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Exclamation
                        ) == MessageBoxResult.No)
                        return;
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;

                    } catch (UnauthorizedAccessException) {

                    } catch (Exception ex) {
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                        if (MessageBox.Show(
                                            ex.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                            "file - SelectMany (Add)",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Exclamation
                        ) == MessageBoxResult.No)
                        return;
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Indeterminate;
                    }
                }
            }


            // The whole body is inside lock (FIFiles), so iterations run one at a time. This keeps
            // FCnt, FileItems and the shared static ECD and HasBOM consistent, since ReadTextFile
            // writes those statics and the same iteration reads them back. A return ends only the
            // current file's iteration.
            Parallel.ForEach(FIFiles, item => {
                lock (FIFiles) {
                    // ファイル数
                    FCnt++;
                    // FCnt is incremented before the cancel check, so once HadCancel is set every
                    // remaining iteration counts itself and returns without reading its file or
                    // updating progress.
                    if (HadCancel) return;

                    // ファイル属性取得
                    FileInfo fi = null;
                    FileAttributes fa;
                    try {
                        // On any failure here, a Yes/No dialog shows the message together with the
                        // attributes of the file and its folder; No sets HadCancel, which stops
                        // the remaining files, and either answer skips this file.
                        fi = new FileInfo(item.FullName);
                    } catch (SecurityException secEx) {
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                        FileInfo fileInfo = new FileInfo(item.FullName);
                        DirectoryInfo dir = new DirectoryInfo(item.DirectoryName);
                        if (MessageBox.Show(
                                            string.Format("{0}\n{1}\n{2}\n\n{3}", secEx.Message, fileInfo.Attributes,
                                                          dir.Attributes, Resources.MSGBox_IsContinueSearch),
                                            "FileInfo - (SecurityException)",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Exclamation
                        ) == MessageBoxResult.No) HadCancel = true;
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Normal;
                        return;
                    } catch (UnauthorizedAccessException UAEx) {
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                        FileInfo fileInfo = new FileInfo(item.FullName);
                        DirectoryInfo dir = new DirectoryInfo(item.DirectoryName);
                        if (MessageBox.Show(
                                            string.Format("{0}\n{1}\n{2}\n\n{3}", UAEx.Message, fileInfo.Attributes,
                                                          dir.Attributes, Resources.MSGBox_IsContinueSearch),
                                            "FileInfo - (UnauthorizedAccessException)",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Exclamation
                        ) == MessageBoxResult.No) HadCancel = true;
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Normal;
                        return;
                    } catch (Exception ex) {
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                        FileInfo fileInfo = new FileInfo(item.FullName);
                        DirectoryInfo dir = new DirectoryInfo(item.DirectoryName);
                        if (MessageBox.Show(
                                            string.Format("{0}\n{1}\n{2}\n\n{3}", ex.Message, fileInfo.Attributes,
                                                          dir.Attributes, Resources.MSGBox_IsContinueSearch),
                                            "FileInfo - FullName",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Exclamation
                        ) == MessageBoxResult.No) HadCancel = true;
                        TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Normal;
                        return;
                    }
                    fa = fi.Attributes;

                    // 無効属性
                    if ((fa & FileAttributes.Archive) != FileAttributes.Archive) return;
                    // Only files with the Archive attribute are considered at all; hidden files
                    // also need TordeRaCfg.FAttH and read-only files TordeRaCfg.FAttR, so for
                    // example Archive|Hidden passes only when FAttH is true.
                    if (
                        (fa & FileAttributes.Hidden) == FileAttributes.Hidden && !TordeRaCfg.FAttH
                    ) {
                        return;
                    }
                    if (
                        (fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly &&
                        !TordeRaCfg.FAttR
                    ) {
                        return;
                    }

                    // ReadTextFile returns null after a read error; it may have set HadCancel
                    // through its dialog, which then stops the following files.
                    string fText = ReadTextFile(item.FullName, out ECD);
                    if (fText == null) return;

                    // The line-ending label is taken before any normalization: "CR" or "LF" when
                    // only one kind of character occurs, "CRLF" when both occur anywhere, and
                    // empty when neither does.
                    string CR = !fText.Contains("\r") ? "" : "CR";
                    string LF = !fText.Contains("\n") ? "" : "LF";
                    string CRLF = CR + LF;

                    // The file text is normalized like the search word, and only in non-regex mode
                    // when the word itself spans lines, so single-line searches skip the extra
                    // Replace passes.
                    if (SearchWord.Contains("\n")) {
                        if (fText.Contains("\r\n") && !TordeRaMain.Instance.HasRegex) fText = fText.Replace("\r\n", "\n");
                        if (fText.Contains("\r") && !TordeRaMain.Instance.HasRegex) fText = fText.Replace("\r", "\n");
                    }

                    int Cmatch = 0;
                    // A true HasIgnoreCase selects the case-sensitive option (None) and false
                    // selects IgnoreCase, in both the regex branch and the plain branch.
                    if (TordeRaMain.Instance.HasRegex) {
                        try {
                            // Any exception here, such as a pattern that fails to parse, shows a
                            // dialog and sets HadCancel, so the remaining files are skipped
                            // instead of reporting the same error again.
                            Cmatch = Regex.Matches(fText, SearchWord ?? "",
                                                   TordeRaMain.Instance.HasIgnoreCase
                                                       ? RegexOptions.None
                                                       : RegexOptions.IgnoreCase
                            ).Count;
                        } catch (Exception ex) {
                            TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                            MessageBox.Show(ex.Message, "Regex - Matches", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            HadCancel = true;
                            TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Normal;
                            return;
                        }
                    } else {
                        CompareOptions tmpCmOpt = TordeRaMain.Instance.HasIgnoreCase
                                                      ? CompareOptions.None
                                                      : CompareOptions.IgnoreCase;
                        CompareInfo CmInfo = CultureInfo.CurrentCulture.CompareInfo;
                        // The culture-aware search restarts at i+1, so it counts overlapping
                        // occurrences: searching "aa" in "aaa" finds index 0, then 1, then
                        // nothing, giving 2.
                        int i = CmInfo.IndexOf(fText, SearchWord, tmpCmOpt);
                        int c = 0;
                        if (i > -1) {
                            while (i >= 0) {
                                c++;
                                i = CmInfo.IndexOf(fText, SearchWord, i + 1, tmpCmOpt);
                            }
                        }

                        Cmatch = c;
                    }

                    // 指定文字列あり
                    if ( Cmatch > 0 ) {
                        // Only files with at least one match become items, and FIndex is filled
                        // later by FileSerchStart after sorting. FCheck is true only when the
                        // attributes are exactly Archive, and the path keeps the \\?\ prefix only
                        // when the name is longer than 263 characters and the user's path had the
                        // prefix.
                        try {
                            TordeRaMain.Instance.FileItems.Add(new FileItem {
                                FIndex = 0,
                                FCheck = fa == FileAttributes.Archive,
                                FName = item.Name,
                                FPath = item.FullName.Length > 263 & HasLP ? item.FullName : item.FullName.TrimStart('\\', '?', '\\'),
                                FindWordCount = Cmatch,
                                FCRLF = CRLF,
                                FEnc = ECD.CodePage,
                                BOM = HasBOM,
                                Attr = fa.ToString()
                            });

                        } catch (Exception ex) {
                            TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                            MessageBox.Show(ex.Message, "FileItems - Add", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Normal;
                        }
                    }

                    // ファイル数
                    ProgWindowMain.Instance.ProgressBar1 = FCnt * 100 / FIFiles.Count * 100 / 100;
                    // Integer arithmetic, as in the bar value above: with FCnt 3 of 8 files,
                    // 3*100/8 is 37, times 100 is 3700, and /100 gives 37 for the bar, while
                    // /10000.0 gives 0.37 for the taskbar value, which takes a fraction.
                    TordeRaMain.Instance.TbarItemInfo_Value = FCnt * 100 / FIFiles.Count * 100 / 10000.0;
                    // The same percentage appears in the text, for example "[ 3 / 8 ](37%)", and
                    // TBlock2 names the file just processed.
                    ProgWindowMain.Instance.TBlock1 = $"{Resources.PrgW_Src_Txt2} [ {FCnt} / {FIFiles.Count} ]({FCnt * 100 / FIFiles.Count * 100 / 100}%)";
                    ProgWindowMain.Instance.TBlock2 = Resources.PrgW_Src_Txt3 + " " + item.Name;
                }
            });

            // Resets the progress display; the header count uses FileItems, which holds one item
            // per matching file.
            ProgWindowMain.Instance.ProgressBar1 = 0;
            TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.None;
            // 検索書式があっている個数を出す
            TordeRaMain.Instance.GB_HeaderLavel_LVCount = string.Format(Resources.RLVUC_GB_HeaderLavel2, TordeRaMain.Instance.FileItems.Count);
        }

        // テキストファイル読み込み
        private static string ReadTextFile(string path, out Encoding enc) {
            // Invalid byte sequences decode to U+FFFD instead of throwing, which lets the
            // heuristic below compare candidate decodings.
            var replacementFallback = new DecoderReplacementFallback("\ufffd");
            Encoding CodePageToEncoding(int codePage) {
                // Encodings returned by GetEncoding are read-only, so a clone is needed before the
                // decoder fallback can be set.
                Encoding encoding = (Encoding)Encoding.GetEncoding(codePage).Clone();
                encoding.DecoderFallback = replacementFallback;
                return encoding;
            }
            // Tried in this order when no byte order mark is present; on equal scores the earlier
            // entry wins.
            int[] encodingType = {
                65001, // UTF-8
                932,   // Shift_JIS
                1200,  // UTF-16LE
                1201,  // UTF-16BE
                51932, // EUC-JP
            };
            // Starts at int.MaxValue so the first candidate always wins, which guarantees that
            // text and enc are set; an empty file therefore returns an empty string with UTF-8.
            int minByteCount = int.MaxValue;
            string text = null;
            enc = null;
            byte[] buffer;
            // A read failure shows a Yes/No dialog; No sets HadCancel to stop the search, and both
            // answers return null so the caller skips the file. HasBOM is not touched on this
            // path.
            try {
                buffer = File.ReadAllBytes(path);
            } catch (SecurityException secEx) {
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                if (MessageBox.Show(
                                    secEx.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                    "File.ReadAllBytes - (SecurityException)",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Exclamation
                ) == MessageBoxResult.No)
                HadCancel = true;
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Normal;
                return null;

            } catch (UnauthorizedAccessException UAEx) {
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                if (MessageBox.Show(
                                    UAEx.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                    "File.ReadAllBytes - (UnauthorizedAccessException)",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Exclamation
                ) == MessageBoxResult.No)
                HadCancel = true;
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Normal;
                return null;

            } catch (Exception ex) {
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Paused;
                if (MessageBox.Show(
                                    ex.Message + "\n\n" + Resources.MSGBox_IsContinueSearch,
                                    "File.ReadAllBytes",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Exclamation
                ) == MessageBoxResult.No)
                HadCancel = true;
                TordeRaMain.Instance.TbarItemInfo_ProgressState = TaskbarItemProgressState.Normal;
                return null;
            }

            // Byte order marks are checked before any guessing; each match passes the whole
            // buffer, mark bytes included, to GetString.
            HasBOM = false;
            // Each signature check first requires the buffer to be long enough for all its bytes,
            // so short files fall through to the guessing loop.
            if (
                buffer.Length > 2 &&
                buffer[0] == 0x2b &&
                buffer[1] == 0x2f &&
                buffer[2] == 0x76
            ) {
                HasBOM = true;
                Encoding encoding = CodePageToEncoding(65000); // UTF7
                enc = encoding;
                return encoding.GetString(buffer);
            }
            if (
                buffer.Length > 2 &&
                buffer[0] == 0xef &&
                buffer[1] == 0xbb &&
                buffer[2] == 0xbf
            ) {
                HasBOM = true;
                Encoding encoding = CodePageToEncoding(65001); // UTF8
                enc = encoding;
                return encoding.GetString(buffer);
            }
            // The four-byte UTF-32 LE mark must be tested before the two-byte UTF-16 LE mark
            // below, because the latter is its prefix and would otherwise match first.
            if (
                buffer.Length > 3 &&
                buffer[0] == 0xff &&
                buffer[1] == 0xfe &&
                buffer[2] == 0x00 &&
                buffer[3] == 0x00
            ) {
                HasBOM = true;
                Encoding encoding = CodePageToEncoding(12000); // UTF32 LE
                enc = encoding;
                return encoding.GetString(buffer);
            }
            if (
                buffer.Length > 1 &&
                buffer[0] == 0xff &&
                buffer[1] == 0xfe
            ) {
                HasBOM = true;
                Encoding encoding = CodePageToEncoding(1200); // UTF16 LE
                enc = encoding;
                return encoding.GetString(buffer);
            }
            if (
                buffer.Length > 1 &&
                buffer[0] == 0xfe &&
                buffer[1] == 0xff
            ) {
                HasBOM = true;
                Encoding encoding = CodePageToEncoding(1201); // UTF16 BE
                enc = encoding;
                return encoding.GetString(buffer);
            }
            if (
                buffer.Length > 3 &&
                buffer[0] == 0x00 &&
                buffer[1] == 0x00 &&
                buffer[2] == 0xfe &&
                buffer[3] == 0xff
            ) {
                HasBOM = true;
                Encoding encoding = CodePageToEncoding(12001); // UTF32 BE
                enc = encoding;
                return encoding.GetString(buffer);
            }

            // Without a mark, each candidate decodes the buffer and the result is measured again
            // as UTF-8; the smallest size wins, since wrong decodings tend to yield replacement or
            // non-ASCII characters of two to four UTF-8 bytes. For example the bytes of "abcd"
            // measure 4 as UTF-8, but as UTF-16LE they form two characters of three bytes each, 6,
            // so UTF-8 is kept; Shift_JIS ties at 4 and loses to the earlier UTF-8.
            foreach (int codePage in encodingType) {
                Encoding encoding = CodePageToEncoding(codePage);
                string str = encoding.GetString(buffer);
                int byteCount = Encoding.UTF8.GetByteCount(str);
                if (byteCount < minByteCount) {
                    minByteCount = byteCount;
                    text = str;
                    enc = encoding;
                }
            }

            // After the loop text is never null, since the first candidate always replaces
            // int.MaxValue; null comes only from the read-error paths above.
            return text;
        }
    }
}
