/*
 * Result list bound to its own new RLVUCMain. Double-clicking a row opens that row's FileItem in
 * the editor window through a MenuPart.
 */
using TordeRa.Common;
using TordeRa.Hookup;
using TordeRa.Parts;
using System.Windows.Controls;
using System.Windows.Input;

namespace TordeRa.View
{
    /// <summary>
    /// ResultListViewUC.xaml の相互作用ロジック
    /// </summary>
    public partial class ResultListViewUC : UserControl
    {
        private MenuPart menuPart;

        public ResultListViewUC()
        {
            InitializeComponent();
            this.DataContext = new RLVUCMain();
            // One MenuPart is created per control and reused for every double-click.
            menuPart = new MenuPart();
        }

        /// <summary>
        /// ListView 各行にダブルクリックイベント追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            FileItem item = (sender as ListViewItem).Content as FileItem;
            // Rows whose content is not a FileItem are ignored.
            if (item != null)
            {
                menuPart.OpenEditorWindow(item);
            }
        }
    }
}
