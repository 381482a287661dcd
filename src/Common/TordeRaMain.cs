/*
 * Holds one shared state object, reached only through Instance because the constructor is private,
 * for search options, selected words, window geometry, file lists and status or taskbar progress.
 * The notifying setters all follow one pattern: return on an equal value, store it, then raise
 * PropertyChanged with the property's name. Some setters also copy the value elsewhere: into
 * TordeRaCfg (DirText, ExtsnText, SearchWord, ReplaceWord), into HasRepBackup, or into the EW_
 * text properties. Plain fields and auto-properties raise nothing, so a binding to them does not
 * refresh when code changes them.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shell;
using TordeRa.Properties;
using System.ComponentModel;

namespace TordeRa.Common
{
    public sealed class TordeRaMain : INotifyPropertyChanged
    {
        /// <summary>
        /// Read once when Instance is built, so it reflects the resource culture at that moment; a
        /// later ChangeCulture does not alter it until the setter assigns a new text.
        /// </summary>
        private string _gB_HeaderLavel_LVCount = Resources.RLVUC_GB_HeaderLavel1;
        internal string SelectedFolderPath { get; set; }
        public string CurDir;

        private string _selItemDir;
        private string _selItemExtsn;
        private string _selItemSrcWord;

        private bool _hasBackup;

        /// <summary>
        /// These lists, Files and SetSavePath have no initializer and stay null until assigned, so
        /// readers must check for null first.
        /// </summary>
        internal List<string> DirTop;
        internal List<string> DirAll;
        internal List<string> FileTop;
        internal List<string> FileAll;
        internal List<string> Files;
        internal string SetSavePath;

        internal TreeViewItem TRVItem { get; set; }

        #region 置換オプション領域
        private bool _isRepGridEnabled;
        public bool HasRepRegex;
        public bool HasRepIgnoreCase;
        public bool HasRepBackup;
        public string RepItemDir;
        public string RepSearchWord;
        private string _selItemRepWord;
        #endregion

        #region [ ExBoxWindow設定 ]
        /// <summary>
        /// Window geometry fields default to 0 and WindowState.Normal until assigned, and nothing
        /// here checks their ranges.
        /// </summary>
        public bool EBoxWnd_Set;
        public int EBoxWnd_Width;
        public int EBoxWnd_Height;
        public int EBoxWnd_Top;
        public int EBoxWnd_Left;
        public WindowState EBoxWnd_State;
        #endregion

        #region [ Editor設定 ]
        public bool EdtrWnd_Set;
        public int EdtrWnd_Width;
        public int EdtrWnd_Height;
        public int EdtrWnd_Top;
        public int EdtrWnd_Left;
        public WindowState EdtrWnd_State;
        #endregion

        #region [ M_EXExpander 拡張領域 ]
        private string _eW_SelItemSrcWord;
        private string _eW_SrcWord;
        private string _eW_SelItemRepWord;
        private string _eW_RepWord;
        #endregion

        #region [ StartUpWindow ]
        private string _stsBarTBlock3Text;
        private TaskbarItemProgressState _tbarItemInfo_ProgressState;
        private double _tbarItemInfo_Value;
        #endregion


        public List<FileItem> FileItems { get; set; }
        public static TordeRaMain Instance { get; } = new TordeRaMain();

        private TordeRaMain() { }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// When no name is passed, CallerMemberName supplies the caller's name, so the call in the
        /// SelItemSrcWord setter raises "SelItemSrcWord"; the null-conditional call skips raising
        /// when there are no subscribers.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Event の Raise で渡す情報を生成
            var e = new PropertyChangedEventArgs(propertyName);
            // Event をRaise
            PropertyChanged?.Invoke(this, e);
        }

        /// <summary>
        /// [Dir]ComboBox Binding Value
        /// </summary>
        public string SelItemDir
        {
            get => _selItemDir;
            // No change notification is raised here, so a binding reading SelItemDir does not
            // refresh when code sets it; only the stored value and TordeRaCfg.DirText move.
            set
            {
                // Equal values return early, which keeps TordeRaCfg from being rewritten and
                // stops feedback loops with two-way bindings.
                if (value == _selItemDir)
                    return;
                _selItemDir = TordeRaCfg.DirText = value;
            }
        }

        /// <summary>
        /// [Extsn]ComboBox Binding Value
        /// </summary>
        public string SelItemExtsn
        {
            get => _selItemExtsn;
            // Like SelItemDir, this setter mirrors into TordeRaCfg.ExtsnText without notifying
            // the view.
            set
            {
                // String == compares by value, and null == null is true, so clearing an already
                // null selection returns early as well.
                if (value == _selItemExtsn)
                    return;
                _selItemExtsn = TordeRaCfg.ExtsnText = value;
            }
        }

        /// <summary>
        /// [SrcWord]ComboBox Binding Value
        /// </summary>
        public string SelItemSrcWord
        {
            get => _selItemSrcWord;
            set
            {
                if (value == _selItemSrcWord)
                    return;
                // The chained assignment writes TordeRaCfg.SearchWord first, then the field, so
                // both always hold the same value after a change.
                _selItemSrcWord = TordeRaCfg.SearchWord = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// [ IgnoreCase ] Checkbox Binding Value
        /// </summary>
        public bool HasIgnoreCase { get; set; }

        /// <summary>
        /// [ RegEx ] Checkbox Binding Value
        /// </summary>
        public bool HasRegex { get; set; }

        /// <summary>
        /// [ SubDirectory ] Checkbox Binding Value
        /// </summary>
        public bool HasSubDir { get; set; }

        /// <summary>
        /// [ Backup ] Checkbox Binding Value
        /// </summary>
        public bool HasBackup
        {
            get => _hasBackup;
            set
            {
                if (value == _hasBackup)
                    return;
                // The main backup checkbox also sets HasRepBackup for the replace options, but
                // HasRepBackup is a plain field and can be set on its own without changing
                // HasBackup or raising any notification.
                _hasBackup = HasRepBackup = value;
            }
        }

        #region [ TordeRa.Cls.RLVUserControl ]
        /// <summary>
        /// [ RLVUserControl GroupBoxHeader Binding Value ]
        /// </summary>
        public string GB_HeaderLavel_LVCount
        {
            get => _gB_HeaderLavel_LVCount;
            set
            {
                if (value == _gB_HeaderLavel_LVCount)
                    return;
                _gB_HeaderLavel_LVCount = value;
                RaisePropertyChanged(nameof(GB_HeaderLavel_LVCount));
            }
        }
        #endregion

        #region [ TabItemのReplaceOptionポリシー ]
        public bool IsRepGridEnabled
        {
            get => _isRepGridEnabled;
            set
            {
                if (value == _isRepGridEnabled)
                    return;
                _isRepGridEnabled = value;
                RaisePropertyChanged(nameof(IsRepGridEnabled));
            }
        }
        public string SelItemRepWord
        {
            get => _selItemRepWord;
            set
            {
                if (value == _selItemRepWord)
                    return;
                // Mirrors the value into TordeRaCfg.ReplaceWord in the same way SelItemSrcWord
                // does for SearchWord, then notifies.
                _selItemRepWord = TordeRaCfg.ReplaceWord = value;
                RaisePropertyChanged(nameof(SelItemRepWord));
            }
        }
        #endregion

        #region [ M_EXExpander ]
        public string EW_SelItemSrcWord
        {
            get => _eW_SelItemSrcWord;
            set
            {
                if (value == _eW_SelItemSrcWord)
                    return;
                // The chained assignment runs the EW_SrcWord setter first, which raises its own
                // notification if the text differs, and only then notifies EW_SelItemSrcWord;
                // picking an item therefore fills the editable text, while editing EW_SrcWord
                // leaves the selection untouched.
                _eW_SelItemSrcWord = EW_SrcWord = value;
                RaisePropertyChanged(nameof(EW_SelItemSrcWord));
            }
        }
        public string EW_SrcWord
        {
            get => _eW_SrcWord;
            set
            {
                if (value == _eW_SrcWord)
                    return;
                _eW_SrcWord = value;
                RaisePropertyChanged(nameof(EW_SrcWord));
            }
        }
        public string EW_SelItemRepWord
        {
            get => _eW_SelItemRepWord;
            set
            {
                if (value == _eW_SelItemRepWord)
                    return;
                // Same order as the search pair: EW_RepWord is updated and notified before
                // EW_SelItemRepWord.
                _eW_SelItemRepWord = EW_RepWord = value;
                RaisePropertyChanged(nameof(EW_SelItemRepWord));
            }
        }
        public string EW_RepWord
        {
            get => _eW_RepWord;
            set
            {
                if (value == _eW_RepWord)
                    return;
                _eW_RepWord = value;
                RaisePropertyChanged(nameof(EW_RepWord));
            }
        }
        #endregion

        #region [ StartUpWindow ]
        public string StsBarTBlock3Text
        {
            get => _stsBarTBlock3Text;
            set
            {
                if (value == _stsBarTBlock3Text)
                    return;
                _stsBarTBlock3Text = value;
                RaisePropertyChanged(nameof(StsBarTBlock3Text));
            }
        }
        public TaskbarItemProgressState TbarItemInfo_ProgressState
        {
            get => _tbarItemInfo_ProgressState;
            set
            {
                if (value == _tbarItemInfo_ProgressState)
                    return;
                _tbarItemInfo_ProgressState = value;
                RaisePropertyChanged(nameof(TbarItemInfo_ProgressState));
            }
        }
        public double TbarItemInfo_Value
        {
            get => _tbarItemInfo_Value;
            set
            {
                // Doubles are compared with ==, and NaN never equals itself, so assigning NaN
                // twice raises the event both times.
                if (value == _tbarItemInfo_Value)
                    return;
                _tbarItemInfo_Value = value;
                RaisePropertyChanged(nameof(TbarItemInfo_Value));
            }
        }
        #endregion
    }

    /// <summary>
    /// Plain data row with auto-properties and no change notification, so edits made after it is
    /// bound to a list are not pushed to the view.
    /// </summary>
    public class FileItem
    {
        public int FIndex { get; set; }
        public bool FCheck { get; set; }
        public string FName { get; set; }
        public string FPath { get; set; }
        public int FindWordCount { get; set; }
        public string FCRLF { get; set; }
        public int FEnc { get; set; }
        public bool BOM { get; set; }
        public string Attr { get; set; }
    }
}
