/*
 * Progress window whose bindings all read from the single shared ProgWindowMain instance.
 */
using TordeRa.Hookup;
using System.Windows;

namespace TordeRa.View
{
    public partial class ProgressWindow : Window
    {
        public ProgressWindow()
        {
            InitializeComponent();

            this.DataContext = ProgWindowMain.Instance;
        }
    }
}
