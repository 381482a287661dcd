/*
 * Code-behind of the search control. It sets a SearchUCMain as DataContext, caps the length and
 * undo depth of the text boxes inside the two editable combo boxes, and selects the whole search
 * word when its text box gets focus.
 */
using System.Threading.Tasks;
using System.Windows.Controls;
using TordeRa.Common;
using TordeRa.Hookup;

namespace TordeRa.View
{
    public partial class SearchUC : UserControl
    {
        public SearchUC()
        {
            InitializeComponent();
            DataContext = new SearchUCMain();
            CBox01.Loaded += (sender, e) =>
            {
                var cb = sender as ComboBox;
                if (cb is object)
                {
                    // The editable combo box's inner TextBox is a template part, so it is looked
                    // up once the control has loaded and its template is applied.
                    var tb = cb.Template.FindName("PART_EditableTextBox", cb) as TextBox;
                    if (tb is object)
                    {
                        tb.MaxLength = 1280;
                        tb.UndoLimit = 30;
                    }
                }
            };
            CBox02.Loaded += (sender, e) =>
            {
                var cb = sender as ComboBox;
                if (cb is object)
                {
                    var tb = cb.Template.FindName("PART_EditableTextBox", cb) as TextBox;
                    if (tb is object)
                    {
                        tb.MaxLength = 256;
                        tb.UndoLimit = 30;
                    }
                }
            };
        }

        // SelectAll in SearchWord
        private void TBox01_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // SelectAll is queued on the dispatcher so it runs after the focus event has been
            // processed.
            Dispatcher.InvokeAsync(() =>
            {
                Task.Delay(0);
                (sender as TextBox).SelectAll();
            });
        }
    }
}
