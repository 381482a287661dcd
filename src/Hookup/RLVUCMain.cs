/*
 * Backs the result list's header checkbox: one command sets every file item's check flag to the
 * header's state and redraws the list, and it is enabled only once FileItems holds items.
 */
using System.Windows.Input;
using TordeRa.Common;
using TordeRa.View;

namespace TordeRa.Hookup
{
    internal class RLVUCMain
    {
        /// <summary>
        /// The header box checks or clears every row of the result list.
        /// </summary>
        private ICommand _checkAll;
        public ICommand CheckAll => _checkAll
            ?? (_checkAll = new RelayCommand<ResultListViewUC>(
                (param) =>
                {
                    // IsChecked is a nullable bool here; null, like false, clears every row.
                    var isChecked = param.LV_HeaderCBox.IsChecked == true;
                    foreach (var item in TordeRaMain.Instance.FileItems)
                    {
                        item.FCheck = isChecked;
                    }
                    param.FilesLv.Items.Refresh();
                },
                (param) => TordeRaMain.Instance.FileItems?.Count > 0
            ));
    }
}
