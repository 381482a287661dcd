using System;
using System.Windows;
using System.Windows.Input;
using TordeRa.Common;
using TordeRa.Parts;
using TordeRa.View;

namespace TordeRa.Hookup
{
    internal class ReplaceUCMain
    {
        readonly MWPart mWPart;

        readonly ReplacePart replacePart;

        public ReplaceUCMain()
        {
            mWPart = new MWPart();
            replacePart = new ReplacePart();
        }

        private ICommand _replaceStart;
        public ICommand ReplaceStart => _replaceStart
            ?? (_replaceStart = new RelayCommand<MainWindow>(
                (param) =>
                {
                    // The typed word is kept in a local first: adding it to the history can clear
                    // the selected item, whose setter would overwrite the typed text.
                    var repWord = TordeRaCfg.ReplaceWord;
                    mWPart.CBoxAddItem(TordeRaCfg.ReplaceWordsCollection, repWord);
                    TordeRaMain.Instance.SelItemRepWord = repWord;

                    var _dialog = new ProgressWindow
                    {
                        Owner = param
                    };

                    // As for the search, the replace is started before the dialog is shown
                    // modally, and the owner window stays disabled until ShowDialog returns.
                    replacePart.FileReplaceStart(_dialog);
                    param.IsEnabled = false;

                    try
                    {
                        _ = _dialog.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        _ = MessageBox.Show(ex.Message, "Progress Window - ShowDialog", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }

                    // The replace removed the files it wrote from FileItems.
                    param.RLVUC.FilesLv.Items.Refresh();
                    param.IsEnabled = true;
                },
                (param) => TordeRaMain.Instance.IsRepGridEnabled
            ));
    }
}
