/*
 * Code-behind for a text editor window whose commands and title live in EditorWindowMain, which is
 * also the DataContext. The constructor binds Save, SaveAs, Close and Help to that object's
 * handlers and flags the text as modified on its first change. When a file has been opened, that
 * first change also puts " * " in front of the title. Caret and selection moves refresh three
 * status bar texts with line, column and character position. On closing, unsaved changes trigger a
 * Yes/No prompt; if closing goes ahead, the window's size, position and state are saved into
 * TordeRaMain.Instance.
 */
using TordeRa.Common;
using TordeRa.Hookup;
using TordeRa.Properties;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TordeRa.EditView
{
    /// <summary>
    /// EditorWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EditorWindow : Window
    {
        EditorWindowMain editorWindowMain;
        public EditorWindow()
        {
            InitializeComponent();
            // The field and DataContext hold the same instance, so XAML bindings and the command
            // handlers below share its state.
            DataContext = editorWindowMain = new EditorWindowMain();

            EdtrWndSttUp();
            Closing += EdtrWindow_Closing;
        }
        private void EdtrWndSttUp()
        {
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Save, editorWindowMain.Save, editorWindowMain.CanSave));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.SaveAs, editorWindowMain.SaveAs, editorWindowMain.CanSaveAs));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, editorWindowMain.Close, editorWindowMain.CanClose));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, editorWindowMain.Help));

            EdtrTBox3.TextChanged += (sender, args) =>
            {
                // HadTextModified is static, so the prefix is added only on its false-to-true
                // transition; later edits leave the title alone.
                if (!EditorWindowMain.HadTextModified)
                {
                    EditorWindowMain.HadTextModified = true;
                    if (EditorWindowMain.HadTextOpend)
                    {
                        EditorWindowMain.EditorWindowTitle = " * " + EditorWindowMain.EditorWindowTitle;
                    }
                }
            };
        }

        private void EdtrTBox3_SelectionChanged(object sender, RoutedEventArgs e)
        {
            SBarTBoxInfoDisplay(EdtrTBox3);
        }

        private void SBarTBoxInfoDisplay(TextBox textBox)
        {
            var _caretIndex = textBox.CaretIndex;
            var _lineCount = textBox.LineCount;

            // LineCount is -1 while layout information is not yet available, and the line lookups
            // below would then be meaningless.
            if (_lineCount < 0)
            { return; }

            var _lineIndex = textBox.GetLineIndexFromCharacterIndex(_caretIndex);

            var _lineLength = textBox.GetLineLength(_lineIndex);

            // GetLineText includes the line terminator, so the length is trimmed. For example,
            // "abc\r\n" is 5 long: the first check gives 4, the second 3. "abc\n" gives 3.
            var _line = textBox.GetLineText(_lineIndex);
            var _length = _line.Length;

            if (_length > 0)
            {
                if (_line.Contains("\n") || _line.Contains("\r")) { _length = _line.Length - 1; }
                if (_line.Contains("\r\n")) { _length = _line.Length - 2; }

                // Clamped so the column total never goes negative; for an empty line, the
                // GetLineLength value above is kept.
                _lineLength = _length < 0 ? 0 : _length;
            }

            var _firstCharacterIndex = textBox.GetCharacterIndexFromLineIndex(_lineIndex);

            // Zero-based offset within the line: caret index 12 on a line starting at index 10
            // gives column 2.
            var _column = _caretIndex - _firstCharacterIndex;

            var _textCount = textBox.Text.Length;

            // Only the line number is shown 1-based. Caret at index 12 on the second of 5 lines
            // shows line "2 / 5", column 2 and character 12.
            var _textLine = string.Format("{0} / {1}{2}", (_lineIndex + 1), _lineCount, Properties.Resources.EdtrWnd_SB_Column);
            var _textColumn = string.Format("{0} / {1}{2}", _column, _lineLength, Properties.Resources.EdtrWnd_SB_Row);
            var _textCnt = string.Format("{0} / {1}{2}", _caretIndex, _textCount, Properties.Resources.EdtrWnd_SB_StrCount);

            TBItem1.Text = _textLine;
            TBItem2.Text = _textColumn;
            TBItem3.Text = _textCnt;
        }
        private void EdtrTBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            // Queues SelectAll on the dispatcher so it runs after the current focus event has
            // finished, rather than inside it.
            _ = Dispatcher.InvokeAsync(() =>
            {
                _ = Task.Delay(0);
                ((TextBox)sender).SelectAll();
            });
        }
        private void EdtrTBox2_GotFocus(object sender, RoutedEventArgs e)
        {
            _ = Dispatcher.InvokeAsync(() =>
            {
                _ = Task.Delay(0);
                ((TextBox)sender).SelectAll();
            });
        }

        private void EdtrWindow_Closing(object sender, CancelEventArgs e)
        {
            // The prompt appears only when the text is modified (short-circuit). Answering No
            // cancels the close and returns focus to the editor, while Yes discards the changes.
            if (EditorWindowMain.HadTextModified && MessageBox.Show(global::TordeRa.Properties.Resources.MSGBox_TxtModified, "Text Modified", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.No)
            {
                e.Cancel = true;
                EdtrTBox3.Focus();
                return;
            }

            EditorWindowMain.HadTextOpend = false;

            // The int casts truncate, so a width of 640.7 is stored as 640. EdtrWnd_Set records
            // that stored values now exist.
            TordeRaMain.Instance.EdtrWnd_Width = (int)Width;
            TordeRaMain.Instance.EdtrWnd_Height = (int)Height;
            TordeRaMain.Instance.EdtrWnd_Top = (int)Top;
            TordeRaMain.Instance.EdtrWnd_Left = (int)Left;
            TordeRaMain.Instance.EdtrWnd_State = WindowState;
            TordeRaMain.Instance.EdtrWnd_Set = true;
        }
    }
}
