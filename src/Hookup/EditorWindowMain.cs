/*
 * Supplies the editor window's command logic. Routed-command handlers for Save, Save As, Close and
 * Help cast the sender to EditorWindow and act on its controls, with saving handed to MenuPart.
 * Lazily created RelayCommand properties open a modal EditWindow to edit the search or replace
 * word held on TordeRaMain.Instance. The search and replace commands add those words to the
 * history collections through MWPart before EditorPart runs the operation. Static flags track
 * modification state, and a static title property raises StaticPropertyChanged so bindings can
 * follow it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TordeRa.Common;
using TordeRa.EditView;
using TordeRa.Parts;
using TordeRa.Properties;
using TordeRa.View;

namespace TordeRa.Hookup
{
    /// <summary>
	/// EditorWindowMain
	/// Collects the commands and handlers used by the editor window.
	/// </summary>
	internal class EditorWindowMain
    {
        /// <summary>
        /// Each instance creates its own helper parts in the constructor; the commands below call
        /// into them.
        /// </summary>
        private MWPart mWPart;
        private MenuPart menuPart;
        private EditorPart editorPart;

        /// <summary>
        /// These static flags are shared by every instance, and each new instance resets
        /// HadTextModified and HadSaved to false but leaves HadTextOpend as it is.
        /// </summary>
        public static bool HadTextModified;
        public static bool HadSaved;
        public static bool HadTextOpend = false;

        /// <summary>
        /// Each command is built on the first read of its property and cached here, so later reads
        /// return the same instance.
        /// </summary>
        private ICommand _openEditWnd1;
        private ICommand _openEditWnd2;
        private ICommand _searchNext;
        private ICommand _repToNext;
        private ICommand _repAll;

        /// <summary>
        /// Starts as the resource title followed by " | ".
        /// </summary>
        private static string _editorWindowTitle = string.Concat(Resources.EdtrWnd_Title, " | ");
        /// <summary>
        /// One cached args object is reused for every title change notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs EditorWindowTitlePropertyEventArgs = new PropertyChangedEventArgs("EditorWindowTitle");

        public EditorWindowMain()
        {
            mWPart = new MWPart();
            menuPart = new MenuPart();
            editorPart = new EditorPart();
            HadTextModified = false;
            HadSaved = false;
        }

        /// <summary>
        /// Static event raised with a null sender; WPF watches an event of this name to update
        /// bindings to static properties.
        /// </summary>
        public static event PropertyChangedEventHandler StaticPropertyChanged;

        public static string EditorWindowTitle
        {
            get { return _editorWindowTitle; }
            set
            {
                // An unchanged value returns early, so no notification is raised.
                if (_editorWindowTitle == value)
                    return;

                _editorWindowTitle = value;
                StaticPropertyChanged?.Invoke(null, EditorWindowTitlePropertyEventArgs);
            }
        }

        public void Save(object sender, ExecutedRoutedEventArgs e)
        {
            // The sender must be the EditorWindow the binding is registered on; any other sender
            // throws InvalidCastException.
            var window = (EditorWindow)sender;
            TextBox editBox = window.EdtrTBox3;
            menuPart.EditedFileSave(editBox.Text, window);
            // Keyboard focus goes back to the edit box after the save dialog or prompt.
            editBox.Focus();
        }

        public void CanSave(object sender, CanExecuteRoutedEventArgs e)
        {
            var window = (EditorWindow)sender;
            // The file counts as writable only if the status text in TBItem5 contains neither the
            // read-only nor the hidden marker; if a marker resource were null, Contains("") is
            // true and the file would count as not writable.
            bool writable = !window.TBItem5.Text.Contains(Resources.StrText_ReadOnly ?? "")
                && !window.TBItem5.Text.Contains(Resources.StrText_Hidden ?? "");

            // Besides deciding CanExecute, this handler shows or collapses the save button and
            // menu item each time WPF re-queries the command.
            Visibility saveVisibility = writable ? Visibility.Visible : Visibility.Collapsed;
            window.TBBtn_FileSave.Visibility = saveVisibility;
            window.Menu_File_Save.Visibility = saveVisibility;

            // For example, text "abc" with HadTextModified true and no marker enables Save; text
            // that is empty or whitespace only, or an unmodified buffer, disables it.
            e.CanExecute = !string.IsNullOrWhiteSpace(window.EdtrTBox3.Text) && HadTextModified && writable;
        }

        public void SaveAs(object sender, ExecutedRoutedEventArgs e)
        {
            var window = (EditorWindow)sender;
            TextBox editBox = window.EdtrTBox3;
            menuPart.EditedFileSaveAs(editBox.Text, window);
            editBox.Focus();
        }

        public void CanSaveAs(object sender, CanExecuteRoutedEventArgs e)
        {
            // Save As needs only non-whitespace text and ignores the modified flag and the
            // read-only marker, so it stays available for read-only files.
            e.CanExecute = !string.IsNullOrWhiteSpace(((EditorWindow)sender).EdtrTBox3.Text);
        }

        public void Close(object sender, ExecutedRoutedEventArgs e)
        {
            ((EditorWindow)sender).Close();
        }

        public void CanClose(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        public void Help(object sender, ExecutedRoutedEventArgs e)
        {
            // The help page is looked up under the help folder of the application's current
            // directory.
            string helpPath = TordeRaMain.Instance.CurDir + "\\help\\index.html";
            if (File.Exists(helpPath))
            {
                try
                {
                    // Any exception from starting the page is shown in a message box rather than
                    // propagated.
                    Process.Start(helpPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "HELP Files - Open", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                // The message includes the directory that was searched.
                MessageBox.Show(Resources.MSGBox_HelpNotFound + "\n" + TordeRaMain.Instance.CurDir, "HELP", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        public void CanHelp(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        public ICommand OpenEditWnd1
        {
            get
            {
                // The ?? assignment builds the command once; its can-execute delegate always
                // returns true.
                return _openEditWnd1 ?? (_openEditWnd1 = new RelayCommand<EditorWindow>(
                    param =>
                    {
                        var editWindow = new EditWindow();
                        editWindow.Owner = param;
                        // Saved size, position and state are applied only when EBoxWnd_Set is
                        // true; otherwise the window keeps its own defaults.
                        if (TordeRaMain.Instance.EBoxWnd_Set)
                        {
                            editWindow.Width = TordeRaMain.Instance.EBoxWnd_Width;
                            editWindow.Height = TordeRaMain.Instance.EBoxWnd_Height;
                            editWindow.Top = TordeRaMain.Instance.EBoxWnd_Top;
                            editWindow.Left = TordeRaMain.Instance.EBoxWnd_Left;
                            editWindow.WindowState = TordeRaMain.Instance.EBoxWnd_State;
                        }
                        // The dialog starts with the search word from EdtrTBox1.
                        editWindow.EW1TBox.Text = param.EdtrTBox1.Text;
                        editWindow.EW1TBox.Focus();
                        // ShowDialog blocks until the window closes, so the next line reads the
                        // final text whichever way the dialog was closed.
                        editWindow.ShowDialog();
                        TordeRaMain.Instance.EW_SrcWord = editWindow.EW1TBox.Text;
                    },
                    param => true));
            }
        }

        public ICommand OpenEditWnd2
        {
            get
            {
                return _openEditWnd2 ?? (_openEditWnd2 = new RelayCommand<EditorWindow>(
                    param =>
                    {
                        var editWindow = new EditWindow();
                        editWindow.Owner = param;
                        if (TordeRaMain.Instance.EBoxWnd_Set)
                        {
                            editWindow.Width = TordeRaMain.Instance.EBoxWnd_Width;
                            editWindow.Height = TordeRaMain.Instance.EBoxWnd_Height;
                            editWindow.Top = TordeRaMain.Instance.EBoxWnd_Top;
                            editWindow.Left = TordeRaMain.Instance.EBoxWnd_Left;
                            editWindow.WindowState = TordeRaMain.Instance.EBoxWnd_State;
                        }
                        // Unlike OpenEditWnd1, this dialog is seeded from and writes back to
                        // EW_RepWord instead of a text box.
                        editWindow.EW1TBox.Text = TordeRaMain.Instance.EW_RepWord;
                        editWindow.EW1TBox.Focus();
                        editWindow.ShowDialog();
                        TordeRaMain.Instance.EW_RepWord = editWindow.EW1TBox.Text;
                    },
                    param => true));
            }
        }

        public ICommand SearchNext
        {
            get
            {
                // Enabled only when both EdtrTBox1 and EdtrTBox3 hold text.
                return _searchNext ?? (_searchNext = new RelayCommand<EditorWindow>(
                    param =>
                    {
                        // In both branches the current search word is passed to CBoxAddItem and
                        // then stored as the selected item.
                        if (TordeRaMain.Instance.EW_SelItemSrcWord != TordeRaMain.Instance.EW_SrcWord)
                        {
                            mWPart.CBoxAddItem(TordeRaCfg.SearchWordsCollection, TordeRaMain.Instance.EW_SrcWord);
                            TordeRaMain.Instance.EW_SelItemSrcWord = TordeRaMain.Instance.EW_SrcWord;
                        }
                        else
                        {
                            // When the word already matches the selection, it is read into a local
                            // before CBoxAddItem, and that saved value is assigned afterwards.
                            string srcWord = TordeRaMain.Instance.EW_SrcWord;
                            mWPart.CBoxAddItem(TordeRaCfg.SearchWordsCollection, TordeRaMain.Instance.EW_SrcWord);
                            TordeRaMain.Instance.EW_SelItemSrcWord = srcWord;
                        }
                        // The history is updated before the search runs, so the word is recorded
                        // even if nothing is found.
                        editorPart.SerchWord(param);
                    },
                    param => !string.IsNullOrEmpty(param.EdtrTBox1.Text) && !string.IsNullOrEmpty(param.EdtrTBox3.Text)));
            }
        }

        public ICommand RepToNext
        {
            get
            {
                return _repToNext ?? (_repToNext = new RelayCommand<EditorWindow>(
                    param =>
                    {
                        // The local is reused as a temporary for the search word and then for the
                        // replace word.
                        string word = "";
                        if (TordeRaMain.Instance.EW_SelItemSrcWord != TordeRaMain.Instance.EW_SrcWord)
                        {
                            mWPart.CBoxAddItem(TordeRaCfg.SearchWordsCollection, TordeRaMain.Instance.EW_SrcWord);
                            TordeRaMain.Instance.EW_SelItemSrcWord = TordeRaMain.Instance.EW_SrcWord;
                        }
                        else
                        {
                            word = TordeRaMain.Instance.EW_SrcWord;
                            mWPart.CBoxAddItem(TordeRaCfg.SearchWordsCollection, TordeRaMain.Instance.EW_SrcWord);
                            TordeRaMain.Instance.EW_SelItemSrcWord = word;
                        }

                        // The replace word is recorded in ReplaceWordsCollection by the same
                        // two-branch pattern as the search word.
                        if (TordeRaMain.Instance.EW_SelItemRepWord != TordeRaMain.Instance.EW_RepWord)
                        {
                            mWPart.CBoxAddItem(TordeRaCfg.ReplaceWordsCollection, TordeRaMain.Instance.EW_RepWord);
                            TordeRaMain.Instance.EW_SelItemRepWord = TordeRaMain.Instance.EW_RepWord;
                        }
                        else
                        {
                            word = TordeRaMain.Instance.EW_RepWord;
                            mWPart.CBoxAddItem(TordeRaCfg.ReplaceWordsCollection, TordeRaMain.Instance.EW_RepWord);
                            TordeRaMain.Instance.EW_SelItemRepWord = word;
                        }
                        // EditorPart performs one replacement once both histories and selections
                        // are updated.
                        editorPart.ReplaceToNext(param);
                    },
                    param => !string.IsNullOrEmpty(param.EdtrTBox1.Text) && !string.IsNullOrEmpty(param.EdtrTBox3.Text)));
            }
        }

        public ICommand RepAll
        {
            get
            {
                return _repAll ?? (_repAll = new RelayCommand<EditorWindow>(
                    param =>
                    {
                        // Same history handling as RepToNext; only the final call differs.
                        string word = "";
                        if (TordeRaMain.Instance.EW_SelItemSrcWord != TordeRaMain.Instance.EW_SrcWord)
                        {
                            mWPart.CBoxAddItem(TordeRaCfg.SearchWordsCollection, TordeRaMain.Instance.EW_SrcWord);
                            TordeRaMain.Instance.EW_SelItemSrcWord = TordeRaMain.Instance.EW_SrcWord;
                        }
                        else
                        {
                            word = TordeRaMain.Instance.EW_SrcWord;
                            mWPart.CBoxAddItem(TordeRaCfg.SearchWordsCollection, TordeRaMain.Instance.EW_SrcWord);
                            TordeRaMain.Instance.EW_SelItemSrcWord = word;
                        }

                        if (TordeRaMain.Instance.EW_SelItemRepWord != TordeRaMain.Instance.EW_RepWord)
                        {
                            mWPart.CBoxAddItem(TordeRaCfg.ReplaceWordsCollection, TordeRaMain.Instance.EW_RepWord);
                            TordeRaMain.Instance.EW_SelItemRepWord = TordeRaMain.Instance.EW_RepWord;
                        }
                        else
                        {
                            word = TordeRaMain.Instance.EW_RepWord;
                            mWPart.CBoxAddItem(TordeRaCfg.ReplaceWordsCollection, TordeRaMain.Instance.EW_RepWord);
                            TordeRaMain.Instance.EW_SelItemRepWord = word;
                        }
                        // EditorPart replaces every occurrence instead of only the next one.
                        editorPart.ReplaceAll(param);
                    },
                    param => !string.IsNullOrEmpty(param.EdtrTBox1.Text) && !string.IsNullOrEmpty(param.EdtrTBox3.Text)));
            }
        }
	}
}
