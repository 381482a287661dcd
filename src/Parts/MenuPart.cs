/*
 * Carries out the file-list menu commands: starting a file by its path through Process.Start,
 * editing it in a modal editor window, saving the edited text, exporting lists to CSV, building
 * version details and opening the Backup folder. The four static fields hold the path, line
 * ending, code page and BOM flag of the file the editor has open. OpenEditorWindow fills them from
 * TordeRaMain.Instance.FileItems, and EditedFileSave, EditedFileSaveAs and SaveFile read them, so
 * a save must follow an open; being static, they are shared by every MenuPart instance. Save hands
 * over to Save As when the file is missing, read-only or hidden, and both write through SaveFile
 * on a worker task. SaveSrcFile and SaveDirFile share SaveSheet, which writes UTF-8 without a BOM.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using TordeRa.Common;
using TordeRa.EditView;
using TordeRa.Hookup;
using TordeRa.Properties;
using TordeRa.View;

namespace TordeRa.Parts
{


    /// <summary>
    /// MenuPart
    /// </summary>
    class MenuPart
    {
        // ファイルが開いている場合のパス情報
        static string OpendFilePath = "";
        // Win/Linuxの改行記号情報
        static string StrCRLF = "";
        // エンコードのコードページ情報 (初期値=UTF-8)
        static int ENC_CPage = 65001;
        // BOM情報
        static bool IsBOM = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public MenuPart()
        {

        }

        /// <summary>
        /// OpenFileByExt
        /// </summary>
        /// <param name="FPath"></param>
        public void OpenFileByExt(string FPath)
        {
            // Any exception from Process.Start is shown in a message box and swallowed, so the
            // caller gets no result either way.
            try
            {
                System.Diagnostics.Process.Start(FPath);
            }
            catch (Exception e1)
            {
                _ = System.Windows.MessageBox.Show(e1.Message, "File - Open [Extention]",
                MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// OpenEditorWindow
        /// </summary>
        /// <param name="LVSelditem"></param>
        public void OpenEditorWindow(FileItem LVSelditem)
        {
            string EdtrText = "";
            try
            {
                // ファイルを開いて全文を取り込む！
                EdtrText = File.ReadAllText(LVSelditem.FPath, Encoding.GetEncoding(LVSelditem.FEnc));
            }
            catch (Exception e1)
            {
                _ = MessageBox.Show(e1.Message, "Open Editor - File Read",
                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                // Returning here leaves the static save settings from the previously opened file
                // untouched.
                return;
            }

            // CRLFの痕跡チェック＆置換処理
            EdtrText = EdtrText.Replace("\r\n", "\n");
            // Line endings are normalised in three passes so the editor always holds CRLF: first
            // CRLF becomes LF, then lone CR becomes LF, then every LF becomes CRLF. For example,
            // "a\rb\nc\r\nd" becomes "a\r\nb\r\nc\r\nd". The CRLF pass must run first, or each
            // CRLF would turn into two line breaks.
            EdtrText = EdtrText.Replace("\r", "\n");
            EdtrText = EdtrText.Replace("\n", "\r\n");

            // TextBox.Textの文字数の取得
            int TBxTextCount = EdtrText.Length;

            // 文字数を確認してファイルサイズに置き換える
            // 1文字 = 1バイトで算出（ざっくり！）
            string TBxTextSize = string.Format("{0}bytes", TBxTextCount);
            // The size uses the character count after normalising, with whole-KB integer division:
            // 1024 characters shows "1024bytes" and 2500 shows "2KB".
            if (TBxTextCount > 1024)
            {
                TBxTextSize = string.Format("{0}KB", (TBxTextCount / 1024));
            }

            //-- オープンするファイルのレコード番号
            int xrec = TordeRaMain.Instance.FileItems.FindIndex(x => x.FPath == LVSelditem.FPath);
            // FindIndex compares the full path; a selected item that is no longer in FileItems is
            // reported and nothing opens.
            if (xrec == -1)
            {
                _ = MessageBox.Show(Resources.MSGBox_NotExistFile,
                "Open Editor - FindIndex", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // The save settings come from the FileItems record, not from the passed item, and stay
            // set after the editor closes so later saves reuse them.
            OpendFilePath = TordeRaMain.Instance.FileItems[xrec].FPath;
            StrCRLF = TordeRaMain.Instance.FileItems[xrec].FCRLF;
            ENC_CPage = TordeRaMain.Instance.FileItems[xrec].FEnc;
            IsBOM = TordeRaMain.Instance.FileItems[xrec].BOM;
            string StrBOM = IsBOM ? "/BOM" : "";
            string FAttr = TordeRaMain.Instance.FileItems[xrec].Attr;
            string StrAttr = "";

            // Attr is matched by substring, so a record carrying both flags gets one combined
            // read-only/hidden label.
            if (FAttr.Contains("ReadOnly") && FAttr.Contains("Hidden"))
            {
                StrAttr = " [" + Resources.StrText_ReadOnly + "/" + Resources.StrText_Hidden + "]";
            }
            else if (FAttr.Contains("ReadOnly"))
            {
                StrAttr = " [" + Resources.StrText_ReadOnly + "]";
            }
            else if (FAttr.Contains("Hidden"))
            {
                StrAttr = " [" + Resources.StrText_Hidden + "]";
            }

            //検索と置き換えテキスト内コンボボックス選択処理
            string CurrentSearchWord = TordeRaCfg.SearchWord;
            // The search and replace words are kept here because the editor may change TordeRaCfg
            // while open; they are written back after the dialog closes.
            string CurrentReplaceWord = TordeRaCfg.ReplaceWord;

            //MainWindow.xaml
            MainWindow WinMain = (MainWindow)Application.Current.MainWindow;
            // Created here only to push the kept search and replace words into their history lists
            // after the editor closes.
            MWPart mWPart = new MWPart();

            // Owned by the main window. Its size, position and state copy the main window until
            // EdtrWnd_Set is true, and come from the stored editor values after that.
            EditorWindow EdtrWnd = new EditorWindow
            {
                Owner = WinMain
            };

            //EditorWindow.xamlをpositionプロパティの値に基づき表示させる場所を決定する
            if (!TordeRaMain.Instance.EdtrWnd_Set)
            {
                // オープンドウインドウのサイズと位置を設定
                EdtrWnd.Width = WinMain.Width;
                EdtrWnd.Height = WinMain.Height;
                EdtrWnd.Top = WinMain.Top;
                EdtrWnd.Left = WinMain.Left;
                EdtrWnd.WindowState = WinMain.WindowState;
            }
            else
            {
                // オープンドウインドウのサイズと位置を設定
                EdtrWnd.Width = TordeRaMain.Instance.EdtrWnd_Width;
                EdtrWnd.Height = TordeRaMain.Instance.EdtrWnd_Height;
                EdtrWnd.Top = TordeRaMain.Instance.EdtrWnd_Top;
                EdtrWnd.Left = TordeRaMain.Instance.EdtrWnd_Left;
                EdtrWnd.WindowState = TordeRaMain.Instance.EdtrWnd_State;
            }

            // オープンドウインドウのオプションチェック
            EdtrWnd.EdtrChkBox1.IsChecked = TordeRaMain.Instance.HasIgnoreCase;
            EdtrWnd.EdtrChkBox2.IsChecked = TordeRaMain.Instance.HasRegex;

            // オープンドウインドウにテキスト内文字列検索コンボボックスからの文字をセット
            EdtrWnd.EdtrCBox1.SelectedIndex = -1;
            // Both combos start with no selection; the current words are handed over through
            // EW_SrcWord and EW_RepWord, set next.
            EdtrWnd.EdtrCBox2.SelectedIndex = -1;
            TordeRaMain.Instance.EW_SrcWord = TordeRaCfg.SearchWord;   // 検索By文字列 ✔
            TordeRaMain.Instance.EW_RepWord = TordeRaCfg.ReplaceWord;  // 置換By文字列 ✔

            //--- ｴﾃﾞｨﾀｰｳｲﾝﾄﾞｳにﾌｧｲﾙの中身を表示する
            EditorWindowMain.EditorWindowTitle = Resources.EdtrWnd_Title + " | " + OpendFilePath + " (" + TBxTextSize + ")";
            EdtrWnd.EdtrTBox3.Text = EdtrText;
            // The status text shows the line ending, the encoding name, "/BOM" when set, and the
            // attribute label; for example, a UTF-8 file with a BOM and no flags gives "[LF]
            // [Unicode (UTF-8)/BOM]".
            EdtrWnd.TBItem5.Text = "[" + StrCRLF + "] [" + Encoding.GetEncoding(ENC_CPage).EncodingName + StrBOM + "]" + StrAttr;

            EdtrWnd.EdtrTBox3.Focus();
            EditorWindowMain.HadTextModified = false;
            EditorWindowMain.HadTextOpend = true;

            // The main window is hidden while the editor runs; ShowDialog blocks until the editor
            // closes, and only then does the main window come back and the steps below run.
            WinMain.Hide();
            EdtrWnd.ShowDialog();
            WinMain.Show();

            // CBoxAddItem moves each kept word to the top of its history, or does nothing if the
            // word is empty or already first.
            mWPart.CBoxAddItem(TordeRaCfg.SearchWordsCollection, CurrentSearchWord);
            mWPart.CBoxAddItem(TordeRaCfg.ReplaceWordsCollection, CurrentReplaceWord);

            //検索と置き換えテキスト内コンボボックス選択処理
            TordeRaMain.Instance.SelItemSrcWord = CurrentSearchWord;
            TordeRaMain.Instance.SelItemRepWord = CurrentReplaceWord;
            TordeRaCfg.SearchWord = CurrentSearchWord;      // ✔
            TordeRaCfg.ReplaceWord = CurrentReplaceWord;    // ✔

            // Redraws the list so that changes saves made to FileItems records, such as cleared
            // FCheck values, become visible.
            WinMain.RLVUC.FilesLv.Items.Refresh();
        }

        /// <summary>
        /// EditedFileSaveAs
        /// </summary>
        /// <param name="SaveText"></param>
        /// <param name="EdtrWnd"></param>
        public async Task EditedFileSaveAs(string SaveText, EditorWindow EdtrWnd)
        {
            //エンコード、改行記号設定値取得ウインドウ
            SaveAsSettingsWindow SAWin = new SaveAsSettingsWindow
            {
                Owner = EdtrWnd
            };
            SAWin.ShowDialog();
            // Cancelling the settings dialog returns before any static setting changes, so nothing
            // needs restoring.
            if (SAWin.IsCancel) return;

            // A cancelled or failed Save As puts back the settings that plain Save uses.
            int OldCPage = ENC_CPage;
            bool OldBOM = IsBOM;
            string OldCRLF = StrCRLF;
            string OldPath = OpendFilePath;
            // Shared by every later exit that does not save: a cancelled encoding warning, a bad
            // path, a cancelled file dialog and a failed write. OldPath is taken before the
            // long-path prefix is stripped, so restoring also brings the prefix back.
            void RestoreSettings()
            {
                ENC_CPage = OldCPage;
                IsBOM = OldBOM;
                StrCRLF = OldCRLF;
                OpendFilePath = OldPath;
            }

            //エンコードのコードページを取得する
            IsBOM = false;
            // The list index picks the code page and BOM: 0 and 1 give UTF-8 (65001), 2 and 3 give
            // UTF-16LE (1200), 4 and 5 give UTF-16BE (1201), with the odd indexes 1, 3 and 5
            // adding a BOM. Index 6 gives code page 932, 7 gives 51932, and anything else gives
            // UTF-8 without a BOM.
            switch (SAWin.LBox1.SelectedIndex)
            {
                case 0:
                    ENC_CPage = 65001;
                    break;
                case 1:
                    ENC_CPage = 65001;
                    IsBOM = true;
                    break;
                case 2:
                    ENC_CPage = 1200;
                    break;
                case 3:
                    ENC_CPage = 1200;
                    IsBOM = true;
                    break;
                case 4:
                    ENC_CPage = 1201;
                    break;
                case 5:
                    ENC_CPage = 1201;
                    IsBOM = true;
                    break;
                case 6:
                    ENC_CPage = 932;
                    break;
                case 7:
                    ENC_CPage = 51932;
                    break;
                default:
                    ENC_CPage = 65001;
                    break;
            }

            //----------------------------------------------
            // エンコード時の文字落ちチェック
            //----------------------------------------------　
            byte[] bytes = Encoding.GetEncoding(ENC_CPage).GetBytes(SaveText);
            // Encoding and then decoding shows whether every character survives the chosen code
            // page; any difference means some would be lost. OK saves anyway, while Cancel
            // restores the old settings.
            var newStr = Encoding.GetEncoding(ENC_CPage).GetString(bytes);
            if (SaveText != newStr)
            {
                MessageBoxResult chkenc = MessageBox.Show("\"" + Encoding.GetEncoding(ENC_CPage).EncodingName + "\"\n" + Resources.MSGBox_Enc_LoseLetter, "Encoding - lose letter",
                    MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
                if (chkenc == MessageBoxResult.Cancel)
                {
                    RestoreSettings();
                    return;
                }
            }

            //改行記号を取得する
            switch (SAWin.LBox2.SelectedIndex)
            {
                // Index 0 or any unknown value gives CRLF, 1 gives LF and 2 gives CR; SaveFile
                // converts the editor's CRLF text to this ending.
                case 0:
                    StrCRLF = "CRLF";
                    break;
                case 1:
                    StrCRLF = "LF"; //Unix改行記号
                    break;
                case 2:
                    StrCRLF = "CR"; //Mac改行記号
                    break;
                default:
                    StrCRLF = "CRLF";
                    break;
            }

            //名前を付けて保存の準備
            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();

            //ファイルのオープンダイアログで「Path is not of a legal form」を解決するための処理
            bool HasLP = false;
            // A path with the \\?\ long-path prefix is stripped for FileInfo and the dialog, and
            // HasLP puts the prefix back on the chosen name. TrimStart drops every leading '\' and
            // '?', so "\\?\C:\a.txt" becomes "C:\a.txt".
            if (OpendFilePath.StartsWith(@"\\?\"))
            {
                OpendFilePath = OpendFilePath.TrimStart('\\', '\\', '?', '\\');
                HasLP = true;
            }

            FileInfo fileinfo;
            try
            {
                fileinfo = new FileInfo(OpendFilePath);
            }
            catch (Exception e1)
            {
                // FileInfo throws on a malformed path; the settings are restored and nothing is
                // saved.
                _ = MessageBox.Show(e1.Message, "SaveAs - FileInfo",
                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                RestoreSettings();
                return;
            }

            saveDialog.InitialDirectory = fileinfo.DirectoryName;
            string ExtName = fileinfo.Extension.TrimStart('.');
            // The filter puts the file's own extension first, so "cs" gives "CS file |*.cs|Text
            // file |*.txt|All file |*.*", while a txt file gets only the text and all-files
            // filters.
            if (ExtName == "txt")
            {
                saveDialog.Filter = "Text file |*.txt|All file |*.*";
            }
            else
            {
                saveDialog.Filter = ExtName.ToUpper() + " file |*." + ExtName +
                    "|Text file |*.txt|All file |*.*";
            }
            saveDialog.FileName = fileinfo.Name;

            if (saveDialog.ShowDialog() == true)
            {
                //ファイルのオープンダイアログで「Path is not of a legal form」を解決するための処理
                string SaveFilePath = HasLP ? @"\\?\" + saveDialog.FileName : saveDialog.FileName;

                //--- ファイル保存処理を実行する
                bool saved = await Task.Run(() => SaveFile(SaveFilePath, SaveText));
                // SaveFile runs on a worker task so the write does not block the window. A false
                // result means SaveFile already showed the error, so only the settings are
                // restored here.
                if (!saved)
                {
                    RestoreSettings();
                    return;
                }

                // Rebuilt without the BOM marker and attribute label that OpenEditorWindow shows.
                EdtrWnd.TBItem5.Text = "[" + StrCRLF + "] [" + Encoding.GetEncoding(ENC_CPage).EncodingName + "]";

                //--- 保存したファイルの情報を更新する
                var idx = TordeRaMain.Instance.FileItems.FindIndex(x => x.FPath == SaveFilePath || x.FPath == saveDialog.FileName);
                // The record is matched by either the prefixed or the plain chosen path; if found,
                // it takes the new encoding, BOM and line ending and has FCheck cleared. A name
                // that is not in the list changes no record.
                if (idx > -1)
                {
                    TordeRaMain.Instance.FileItems[idx].FCheck = false;//ファイルチェックを外す
                    TordeRaMain.Instance.FileItems[idx].FEnc = ENC_CPage;
                    TordeRaMain.Instance.FileItems[idx].BOM = IsBOM;
                    TordeRaMain.Instance.FileItems[idx].FCRLF = StrCRLF;
                }

                // The new path becomes the target for later plain saves. HadSaved is set to false
                // here, whereas EditedFileSave sets it to true.
                OpendFilePath = SaveFilePath;
                EditorWindowMain.HadSaved = false;
            }
            else
            {
                RestoreSettings();
            }
        }

        /// <summary>
        /// EditedFileSave
        /// </summary>
        /// <param name="SaveText"></param>
        /// <param name="EdtrWnd"></param>
        public async Task EditedFileSave(string SaveText, EditorWindow EdtrWnd)
        {
            // A plain save writes back to the path and settings left by OpenEditorWindow or by the
            // last successful Save As.
            var SavedFilePath = OpendFilePath;

            //ファイルの状態チェック（ReadOnly／Hidden／存在しない）
            if (!File.Exists(SavedFilePath))
            {
                MessageBox.Show(Resources.MSGBox_Save_FileNameMsg1 + "\n\"" + SavedFilePath + "\"",
                   "File Save", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                // Each failed check falls back to Save As and waits for it to finish.
                await EditedFileSaveAs(SaveText, EdtrWnd);
                return;
            }
            // Past the first check the file exists; its ReadOnly and Hidden attribute bits are
            // each tested, and either one sends the text to Save As instead of overwriting.
            if (File.Exists(SavedFilePath) &&
                (File.GetAttributes(SavedFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show(Resources.MSGBox_Save_FileNameMsg2,
                  "File Save - Text Write", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                await EditedFileSaveAs(SaveText, EdtrWnd);
                return;
            }
            if (File.Exists(SavedFilePath) &&
                (File.GetAttributes(SavedFilePath) & FileAttributes.Hidden) == FileAttributes.Hidden)
            {
                MessageBox.Show(Resources.MSGBox_Save_FileNameMsg3,
                  "File Save - Text Write", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                await EditedFileSaveAs(SaveText, EdtrWnd);
                return;
            }

            //----------------------------------------------
            // エンコード時の文字落ちチェック
            //----------------------------------------------　
            byte[] bytes = Encoding.GetEncoding(ENC_CPage).GetBytes(SaveText);
            var newStr = Encoding.GetEncoding(ENC_CPage).GetString(bytes);
            // The same round-trip check as in Save As, but Cancel needs no restore because no
            // setting has changed.
            if (SaveText != newStr)
            {
                MessageBoxResult chkenc = MessageBox.Show("\"" + Encoding.GetEncoding(ENC_CPage).EncodingName + "\"\n" + Resources.MSGBox_Enc_LoseLetter, "Encoding - lose letter",
                    MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
                if (chkenc == MessageBoxResult.Cancel) return;
            }

            //--- ファイル保存処理を実行する
            bool saved = await Task.Run(() =>
            {
                return SaveFile(SavedFilePath, SaveText);
            });
            // On failure, the record and HadSaved are left as they were.
            if (!saved) return;

            //--- 保存したファイルの情報を更新する
            var idx = TordeRaMain.Instance.FileItems.FindIndex(x => x.FPath == SavedFilePath);
            // Only FCheck changes here, since a plain save keeps the record's encoding and line
            // ending.
            if (idx > -1)
            {
                TordeRaMain.Instance.FileItems[idx].FCheck = false;//ファイルチェックを外す
            }
            EditorWindowMain.HadSaved = true;
        }

        /// <summary>
        /// SaveFile
        /// </summary>
        /// <param name="SFPath"></param>
        /// <param name="SaveText"></param>
        bool SaveFile(string SFPath, string SaveText)
        {
            //----------------------------------------------
            // 改行記号を設定
            //---------------------------------------------- 
            if (StrCRLF == "LF") SaveText = SaveText.Replace("\r\n", "\n");
            // The editor text is CRLF, so LF and CR files turn each CRLF into their own mark,
            // while CRLF files are written unchanged; for example, "a\r\nb" becomes "a\nb" for LF.
            if (StrCRLF == "CR") SaveText = SaveText.Replace("\r\n", "\r");

            //----------------------------------------------
            // ファイルをエンコードのコードページ情報でセーブ
            //----------------------------------------------
            Encoding SaveEnc = Encoding.GetEncoding(ENC_CPage);

            // BOM無しのUTF-16／UTF-8を有効にする
            if (ENC_CPage == 1200 && !IsBOM) SaveEnc = new UnicodeEncoding(bigEndian: false, byteOrderMark: false);
            // WriteAllText writes a byte order mark for the encodings that GetEncoding returns for
            // 1200, 1201 and 65001. Without IsBOM, each is therefore replaced by an encoder with
            // no preamble. Code pages 932 and 51932 write no BOM either way.
            if (ENC_CPage == 1201 && !IsBOM) SaveEnc = new UnicodeEncoding(bigEndian: true, byteOrderMark: false);
            if (ENC_CPage == 65001 && !IsBOM) SaveEnc = new UTF8Encoding(false);//BOMなし
            try
            {
                // Any exception is shown and reported as false, so the callers skip their record
                // and flag updates.
                File.WriteAllText(SFPath, SaveText, SaveEnc);
            }
            catch (Exception e1)
            {
                _ = MessageBox.Show(e1.Message, "WriteAllText",
                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            // TextBox.Textの文字数の取得
            // 文字数を確認してファイルサイズに置き換える
            // 1文字 = 1バイトで算出（ざっくり！）
            int TBxTextCount = SaveText.Length;
            // Counted after the line-ending change, so an LF or CR file shows one character fewer
            // per line than the editor holds; for example, 2048 characters shows "2KB".
            string TBxTextSize = string.Format("{0}bytes", TBxTextCount);
            if (TBxTextCount > 1024)
            {
                TBxTextSize = string.Format("{0}KB", (TBxTextCount / 1024));
            }

            EditorWindowMain.EditorWindowTitle = Resources.EdtrWnd_Title + " | " + SFPath + "(" + TBxTextSize + ")";
            // The modified flag is cleared only after a successful write.
            EditorWindowMain.HadTextModified = false;
            return true;
        }

        /// <summary>
        /// SaveSrcFile
        /// </summary>
        public void SaveSrcFile()
        {
            //-- ファイルリストItemsの内容を編集した体裁でファイル保存する
            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog
            {
                InitialDirectory = TordeRaMain.Instance.SetSavePath ?? TordeRaCfg.DirText.TrimStart('\\', '\\', '?', '\\')
            };
            // The dialog opens in the last export folder, or in TordeRaCfg.DirText with its
            // long-path prefix stripped when nothing has been exported yet.
            saveDialog.Filter = "CSV file |*.csv|Text file |*.txt|All file |*.*";
            saveDialog.FileName = Resources.StrText_List_ResultFile + ".csv";

            if (saveDialog.ShowDialog() == true)
            {
                //----------------------------------------------
                // 結果一覧（別体裁でファイル保存）
                //----------------------------------------------
                var ShowText = new string[TordeRaMain.Instance.FileItems.Count];
                // One CSV row per FileItems entry, in list order, with no header row.
                try
                {
                    var FEncType = "";
                    var StrAttr = "";
                    for (int i = 0; i < TordeRaMain.Instance.FileItems.Count; i++)
                    {
                        //FEncのコードページをチェックして文字にする
                        switch (TordeRaMain.Instance.FileItems[i].FEnc)
                        {
                            // Maps the code page to a label; any code page not listed, including
                            // 65001, is labelled UTF-8, with or without BOM.
                            case 932:
                                FEncType = "日本語 (シフト JIS)";
                                break;
                            case 1200:
                                FEncType = TordeRaMain.Instance.FileItems[i].BOM ? "Unicode (UTF-16LE/BOM)" : "Unicode (UTF-16LE)";
                                break;
                            case 1201:
                                FEncType = TordeRaMain.Instance.FileItems[i].BOM ? "Unicode (UTF-16BE/BOM)" : "Unicode (UTF-16BE)";
                                break;
                            case 12000:
                                FEncType = TordeRaMain.Instance.FileItems[i].BOM ? "Unicode (UTF-32LE/BOM)" : "Unicode (UTF-32LE)";
                                break;
                            case 12001:
                                FEncType = TordeRaMain.Instance.FileItems[i].BOM ? "Unicode (UTF-32BE/BOM)" : "Unicode (UTF-32BE)";
                                break;
                            case 51932:
                                FEncType = "日本語 (EUC)";
                                break;
                            case 65000:
                                FEncType = "Unicode (UTF-7/BOM)";
                                break;
                            default:
                                FEncType = TordeRaMain.Instance.FileItems[i].BOM ? "Unicode (UTF-8/BOM)" : "Unicode (UTF-8)";
                                break;
                        }

                        // The attribute flags become a suffix on the name: [RH] for both, [R] for
                        // read-only and [H] for hidden. For example, a read-only a.txt at C:\d
                        // with UTF-8 and CRLF gives the row "a.txt [R]","C:\d\a.txt",Unicode
                        // (UTF-8),CRLF.
                        if (TordeRaMain.Instance.FileItems[i].Attr.Contains("ReadOnly") && TordeRaMain.Instance.FileItems[i].Attr.Contains("Hidden"))
                        {
                            StrAttr = TordeRaMain.Instance.FileItems[i].FName + " [RH]";
                        }
                        else if (TordeRaMain.Instance.FileItems[i].Attr.Contains("ReadOnly"))
                        {
                            StrAttr = TordeRaMain.Instance.FileItems[i].FName + " [R]";
                        }
                        else if (TordeRaMain.Instance.FileItems[i].Attr.Contains("Hidden"))
                        {
                            StrAttr = TordeRaMain.Instance.FileItems[i].FName + " [H]";
                        }
                        else
                        {
                            StrAttr = TordeRaMain.Instance.FileItems[i].FName;
                        }

                        // The name and path are quoted, so a comma in them stays in its column.
                        ShowText[i] = "\"" + StrAttr + "\",\"" + TordeRaMain.Instance.FileItems[i].FPath + "\"," + FEncType + "," + TordeRaMain.Instance.FileItems[i].FCRLF;
                    }
                }
                catch (Exception e1)
                {
                    // An error stops filling rows; the file is still written below, with the rows
                    // not reached left null.
                    _ = MessageBox.Show(e1.Message, "Data Item List - ListView",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }

                //-- 名前を付けて保存するファイルの最終保存パスを記録しておく ✔
                TordeRaMain.Instance.SetSavePath = Path.GetDirectoryName(saveDialog.FileName);
                // The chosen folder is remembered in SetSavePath first, so the next export dialog
                // opens there even if this write fails.
                SaveSheet(saveDialog.FileName, ShowText);
            }
        }

        /// <summary>
        /// SaveDirFile
        /// </summary>
        /// <param name="FName"></param>
        /// <param name="Data"></param>
        public void SaveDirFile(string FName, List<string> Data)
        {
            // Uses the same start-folder rule as SaveSrcFile; FName gives the suggested file name,
            // with .csv added.
            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog
            {
                InitialDirectory = TordeRaMain.Instance.SetSavePath ?? TordeRaCfg.DirText.TrimStart('\\', '\\', '?', '\\')
            };
            saveDialog.Filter = "CSV file |*.csv|Text file |*.txt|All file |*.*";
            saveDialog.FileName = FName + ".csv";

            if (saveDialog.ShowDialog() == true)
            {
                //----------------------------------------------
                // 登録リスト名（別体裁でファイル保存）
                //----------------------------------------------
                var ShowText = new string[Data.Count];
                try
                {
                    for (int i = 0; i < Data.Count; i++)
                    {
                        // Each entry has its leading '\' and '?' characters removed so the export
                        // shows plain paths, quoted so a comma in them stays in the one column.
                        ShowText[i] = "\"" + Data[i].TrimStart('\\', '\\', '?', '\\') + "\"";
                    }
                }
                catch (Exception e1)
                {
                    _ = MessageBox.Show(e1.Message, "Data Item List",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }

                //-- 名前を付けて保存するファイルの最終保存パスを記録しておく ✔
                TordeRaMain.Instance.SetSavePath = Path.GetDirectoryName(saveDialog.FileName);
                // Writes one quoted path per line through the shared UTF-8 writer.
                SaveSheet(saveDialog.FileName, ShowText);
            }
        }

        /// <summary>
        /// SaveSheet
        /// </summary>
        /// <param name="FName"></param>
        /// <param name="StrText"></param>
        void SaveSheet(string FName, string[] StrText)
        {
            //----------------------------------------------
            // ファイルをUTF8-BOM なしでセーブ
            //----------------------------------------------
            try
            {
                // WriteAllLines ends every entry, including the last, with a line break, and
                // UTF8Encoding(false) leaves out the BOM.
                File.WriteAllLines(FName, StrText, new UTF8Encoding(false));
            }
            catch (Exception e1)
            {
                _ = MessageBox.Show(e1.Message, "File Save",
                MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// VerInfo
        /// </summary>
        public string VerInfo()
        {
            StringBuilder VInfo = new StringBuilder();

            Assembly Asm = Assembly.GetExecutingAssembly();
            // Title and version come first; the extra "\r\n" after NewLine leaves a blank line
            // before the file path.
            VInfo.Append("「" + Resources.MW_Title + "」" + Environment.NewLine +
                         "Version : " + Asm.GetName().Version + Environment.NewLine + "\r\n");
            VInfo.Append(Resources.Menu_VInfo_FilePath + " : " + Asm.Location + Environment.NewLine + Environment.NewLine);

            // OS and process bitness share one line, for example "64bit OS / 32bit " followed by
            // the process label.
            if (Environment.Is64BitOperatingSystem)
            {
                VInfo.Append("64bit OS / ");
            }
            else
            {
                VInfo.Append("32bit OS / ");
            }
            if (Environment.Is64BitProcess)
            {
                VInfo.Append("64bit " + Resources.Menu_VInfo_Process + Environment.NewLine);
            }
            else
            {
                VInfo.Append("32bit " + Resources.Menu_VInfo_Process + Environment.NewLine);
            }

            VInfo.Append(Resources.Menu_VInfo_Culture + " : " + Thread.CurrentThread.CurrentCulture.DisplayName + Environment.NewLine);
            VInfo.Append(Resources.Menu_VInfo_MachineName + " : " + Environment.MachineName + Environment.NewLine);
            VInfo.Append(Resources.Menu_VInfo_UserName + " : " + Environment.UserName + Environment.NewLine);

            return VInfo.ToString();
        }

        /// <summary>
        /// OpenBacupDir
        /// </summary>
        public void OpenBacupDir()
        {
            // The folder is Backup under TordeRaMain.Instance.CurDir. It is created first when
            // missing and is opened with Process.Start in both cases, with each failure shown as a
            // message.
            string BkpPath = Path.Combine(TordeRaMain.Instance.CurDir, "Backup");
            if (Directory.Exists(BkpPath))
            {
                try
                {
                    System.Diagnostics.Process.Start(BkpPath);
                }
                catch (Exception e1)
                {
                    _ = MessageBox.Show(e1.Message, "Folder - Open [Backup]",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                try
                {
                    _ = Directory.CreateDirectory(BkpPath);
                    System.Diagnostics.Process.Start(BkpPath);
                }
                catch (Exception e1)
                {
                    _ = MessageBox.Show(e1.Message, "CreateDirectory - [Backup]",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

    }
}
