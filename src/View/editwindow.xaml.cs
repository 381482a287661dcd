/*
 * Text editor window that shows the caret's row, column and character position in its status bar,
 * updated on every selection change. Entering the text box selects all of its text. When the
 * window closes, its size, position and state are copied into TordeRaMain.Instance and EBoxWnd_Set
 * is raised.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TordeRa.View
{
    /// <summary>
    /// EditWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EditWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EditWindow()
        {
            InitializeComponent();
        }

        private void EditBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            int caretIndex = EW1TBox.CaretIndex;

            int lineCount = EW1TBox.LineCount;
            if (lineCount < 0)
            {
                return;
            }

            // The line length shown excludes the line break. For example, "abc\r\n" (5 characters)
            // counts as 3, and "abc\n" (4 characters) counts as 3.
            int curLineIndex = EW1TBox.GetLineIndexFromCharacterIndex(caretIndex);
            int curLineLength = EW1TBox.GetLineLength(curLineIndex);
            // 最終行の改行コードは1行捨てカウントしたほうがぴったり合う感じ。。。
            string curLineText = EW1TBox.GetLineText(curLineIndex);
            int strCnt = curLineText.Length;
            if (strCnt > 0)
            {
                if (curLineText.Contains("\n") || curLineText.Contains("\r"))
                {
                    strCnt = curLineText.Length - 1;
                }
                if (curLineText.Contains("\r\n"))
                {
                    strCnt = curLineText.Length - 2;
                }

                curLineLength = (strCnt < 0) ? 0 : strCnt;
            }

            int curLineHead = EW1TBox.GetCharacterIndexFromLineIndex(curLineIndex);
            // The column is zero-based: caret index 7 on a line starting at index 5 shows column
            // 2.
            int curColumn = caretIndex - curLineHead;

            int totalStrCount = EW1TBox.Text.Length;

            // ステータスバー表示文字列作成
            string strSBItem1 = string.Format("{0} / {1}{2}", curLineIndex + 1, lineCount, TordeRa.Properties.Resources.EW_SB_Row);
            string strSBItem2 = string.Format("{0} / {1}{2}", curColumn, curLineLength, TordeRa.Properties.Resources.EW_SB_Column);
            string strSBItem3 = string.Format("{0} / {1}{2}", caretIndex, totalStrCount, TordeRa.Properties.Resources.EW_SB_StrCount);

            //ステータスバー表示文字列割り当て
            TBItem1.Text = strSBItem1;
            TBItem2.Text = strSBItem2;
            TBItem3.Text = strSBItem3;
        }

        private void EW1TBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // SelectAll is queued on the dispatcher rather than run inside the focus event. This
            // lets it take effect after the focus handling, including the click that gave focus,
            // has finished.
            this.Dispatcher.InvokeAsync(new Action(() =>
            {
                TextBox EB = ((TextBox)sender);

                System.Threading.Tasks.Task.Delay(0);
                EB.SelectAll();
            }));
        }

        private void EditWnd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Sizes and positions are truncated to whole numbers before they are stored.
            Common.TordeRaMain.Instance.EBoxWnd_Width = (int)this.Width;
            Common.TordeRaMain.Instance.EBoxWnd_Height = (int)this.Height;
            Common.TordeRaMain.Instance.EBoxWnd_Top = (int)this.Top;
            Common.TordeRaMain.Instance.EBoxWnd_Left = (int)this.Left;
            Common.TordeRaMain.Instance.EBoxWnd_State = this.WindowState;
            Common.TordeRaMain.Instance.EBoxWnd_Set = true;
        }
    }
}
