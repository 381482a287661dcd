using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using TordeRa.Common;
using TordeRa.Parts;
using TordeRa.Properties;
using TordeRa.Utilitys;
using TordeRa.View;

namespace TordeRa.Hookup
{
    /// <summary>
    /// MenuMain
    /// The main window's menu commands and the handlers of its Close and Help command bindings.
    /// </summary>
    internal class MenuMain
    {
        private readonly MenuPart menuPart;
        private readonly EditorWindowMain editorWindowMain;

        public MenuMain()
        {
            menuPart = new MenuPart();
            editorWindowMain = new EditorWindowMain();
        }

        public void Close(object sender, ExecutedRoutedEventArgs e)
        {
            ((Window)sender).Close();
        }

        public void CanClose(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        public void Help(object sender, ExecutedRoutedEventArgs e)
        {
            // The main window opens the same help page as the editor.
            editorWindowMain.Help(sender, e);
        }

        /// <summary>
        /// A list can be saved only once a search has filled it; the lists are null before that.
        /// The file name is read when the command runs, so it follows the current language.
        /// </summary>
        private ICommand SaveListCommand(Func<string> fileName, Func<List<string>> list)
            => new RelayCommand<MainWindow>(
                param => menuPart.SaveDirFile(fileName(), list()),
                param => list()?.Count > 0);

        private ICommand _saveSrcFile;
        public ICommand SaveSrcFile => _saveSrcFile
            ?? (_saveSrcFile = new RelayCommand<MainWindow>(
                param => menuPart.SaveSrcFile(),
                param => TordeRaMain.Instance.FileItems?.Count > 0));

        private ICommand _saveDirTop;
        public ICommand SaveDirTop => _saveDirTop
            ?? (_saveDirTop = SaveListCommand(() => Resources.StrText_List_TopDir, () => TordeRaMain.Instance.DirTop));

        private ICommand _saveDirAll;
        public ICommand SaveDirAll => _saveDirAll
            ?? (_saveDirAll = SaveListCommand(() => Resources.StrText_List_AllDir, () => TordeRaMain.Instance.DirAll));

        private ICommand _saveFileTop;
        public ICommand SaveFileTop => _saveFileTop
            ?? (_saveFileTop = SaveListCommand(() => Resources.StrText_List_TopFile, () => TordeRaMain.Instance.FileTop));

        private ICommand _saveFileAll;
        public ICommand SaveFileAll => _saveFileAll
            ?? (_saveFileAll = SaveListCommand(() => Resources.StrText_List_AllFile, () => TordeRaMain.Instance.FileAll));

        private ICommand _openFileByExt;
        public ICommand OpenFileByExt => _openFileByExt
            ?? (_openFileByExt = new RelayCommand<MainWindow>(
                param => menuPart.OpenFileByExt(((FileItem)param.RLVUC.FilesLv.SelectedItem).FPath),
                param => param.RLVUC.FilesLv.SelectedItem is FileItem));

        private ICommand _openBacupDir;
        public ICommand OpenBacupDir => _openBacupDir
            ?? (_openBacupDir = new RelayCommand<MainWindow>(
                param => menuPart.OpenBacupDir(),
                param => true));

        private ICommand _verInfo;
        public ICommand VerInfo => _verInfo
            ?? (_verInfo = new RelayCommand<MainWindow>(
                param => MessageBox.Show(param, menuPart.VerInfo(), Resources.MW_Title, MessageBoxButton.OK, MessageBoxImage.Information),
                param => true));

        /// <summary>
        /// The Language menu's items name their culture in CommandParameter.
        /// </summary>
        private ICommand _changeCulture;
        public ICommand ChangeCulture => _changeCulture
            ?? (_changeCulture = new RelayCommand<string>(
                param => ResourceService.Current.ChangeCulture(param),
                param => true));

        /// <summary>
        /// The Style menu's items name their colour in CommandParameter.
        /// </summary>
        private ICommand _changeStyleColor;
        public ICommand ChangeStyleColor => _changeStyleColor
            ?? (_changeStyleColor = new RelayCommand<string>(
                param => SelectBrush.Current.ChangeStyleColor(param),
                param => true));
    }
}
