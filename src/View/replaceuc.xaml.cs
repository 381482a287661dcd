/*
 * Replace panel bound to its own new ReplaceUCMain. Its text box selects all text on focus, queued
 * on the dispatcher so the selection runs after focus handling completes.
 */
using TordeRa.Hookup;
using System;
using System.Windows;
using System.Windows.Controls;

namespace TordeRa.View
{
    /// <summary>
    /// ReplaceUC.xaml の相互作用ロジック
    /// </summary>
    public partial class ReplaceUC : UserControl
    {
        public ReplaceUC()
        {
            InitializeComponent();
            this.DataContext = new ReplaceUCMain();
        }

        private void TBox02_GotFocus(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.InvokeAsync(new Action(() =>
            {
                System.Threading.Tasks.Task.Delay(0);
                ((TextBox)sender).SelectAll();
            }));
        }
    }
}
