/*
 * A dialog that reports cancellation by default: only its button click clears IsCancel before
 * closing, so any other way of closing leaves it true.
 */
using System.Windows;
using System.Windows.Controls;

namespace TordeRa.EditView
{
    /// <summary>
    /// SaveAsSettingsWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SaveAsSettingsWindow : Window
    {
        internal bool IsCancel = true;
        public SaveAsSettingsWindow()
        {
            InitializeComponent();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            IsCancel = false;
            Close();
        }
    }
}
