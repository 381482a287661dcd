/*
 * Finds and replaces text in an editor window's text box, using the search and replace strings
 * held on the shared TordeRaMain.Instance. Two check boxes on the window steer every operation:
 * EdtrChkBox1 checked means case-sensitive matching, and EdtrChkBox2 checked means the search
 * string is a regular expression instead of plain text. SerchWord selects the next match after the
 * caret. ReplaceToNext relies on that selection: it rewrites the selected match, then calls
 * SerchWord to select the next one. ReplaceAll rewrites the whole box in one assignment. Errors
 * are shown in message boxes and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using TordeRa.Common;
using TordeRa.Parts;
using TordeRa.Properties;

namespace TordeRa.Parts
{
    #region Editor操作コード
    //============================================================
    // Editor操作コード
    //============================================================
    class EditorPart
    {
        #region  コンストラクタ
        //============================================================
        // コンストラクタ
        // TordeRa.EditView.EditorWindow.xaml.cs で宣言付けてもOK
        //============================================================
        public EditorPart() { }
        #endregion

        #region  EditView.EditorWindow.xaml.cs から部品化したメソッド
        //============================================================
        // EditView.EditorWindow.xaml.cs から部品化したメソッド
        // void SerchWord();  // 単語を検索
        // void ReplaceToNext();  // 見つかった単語を置換して次に移る
        // void ReplaceAll();  // 編集エリア内に見つかった単語全てを置換する
        // 移植元 @Name_Space： TordeRa.EditView.EditorWindow.xaml.cs
        //============================================================

        #region  SerchWord()  単語を検索
        //============================================================
        // 単語を検索
        //============================================================
        public void SerchWord(EditView.EditorWindow EdtrWnd)
        {
            #region  単語検索用に改行コード対応
            // The search string is re-read per call, so edits to the shared value take effect on
            // the next search without any extra step.
            string srcWord = TordeRaMain.Instance.EW_SrcWord;
            string srcText;
            int editCaretIdx;
            // In plain-text mode every line ending is normalised to CRLF, which lets the typed
            // text match the box's line endings. The order matters: turning "\r\n" into "\n" first
            // keeps it from becoming "\n\n". For example, "a\r\nb" becomes "a\nb" and then
            // "a\r\nb" again, and "a\rb" also ends as "a\r\nb". IsChecked is a nullable bool, so a
            // null state skips this step and still takes the plain-string branch below.
            if (EdtrWnd.EdtrChkBox2.IsChecked == false)
            {
                srcWord = TordeRaMain.Instance.EW_SrcWord
                    .Replace("\r\n", "\n")
                    .Replace("\r", "\n")
                    .Replace("\n", "\r\n");
            }
            srcText = EdtrWnd.EdtrTBox3.Text;
            editCaretIdx = EdtrWnd.EdtrTBox3.CaretIndex;
            #endregion

            #region  正規表現なら System.Text.RegularExpressions を使って検索する
            // Only an explicit true selects the regex path; false and null both fall through to
            // the plain-string search.
            if (EdtrWnd.EdtrChkBox2.IsChecked == true)  // 正規表現
            {
                string srcPtrn = srcWord ?? "";
                // 大文字・小文字を区別しないなら
                var rgxOpt = (EdtrWnd.EdtrChkBox1.IsChecked == true)
                    ? RegexOptions.None : RegexOptions.IgnoreCase;
                // 選択中の文字列数が 1以上なら
                if (EdtrWnd.EdtrTBox3.SelectionLength > 0)
                {
                    // With a match already selected, the search starts one character past the
                    // caret, so a match beginning at the caret is not found again and repeated
                    // calls step forward.
                    ++editCaretIdx;
                }
                Match rgxMtch;
                try
                {
                    // Building the Regex can throw on an invalid pattern, and Match throws if the
                    // start index is past the text's end. Both cases end the search after a
                    // warning, leaving the selection as it was.
                    var rgx = new Regex(srcPtrn, rgxOpt);
                    rgxMtch = rgx.Match(srcText, editCaretIdx);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Regex - Match", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Focus is restored before the selection is set so that the highlighted match is
                // visible to the user.
                EdtrWnd.EdtrTBox3.Focus();
                // 編集エリア内に検索した単語が見つからない場合
                if (rgxMtch.Success == false)
                {
                    // 検索文字列が 256文字未満
                    if (srcPtrn.Length < 256)
                    {
                        // Patterns shorter than 256 characters are quoted whole. Longer ones are
                        // cut to their first 256 characters and end with " ...", so a
                        // 300-character pattern shows 256 characters plus the marker.
                        MessageBox.Show(Resources.MSGBox_NonSrcWord + "\n" + "\"" + srcPtrn + "\""
                            , "Search Word", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    // 検索文字列 >= 256文字
                    else
                    {
                        MessageBox.Show(Resources.MSGBox_NonSrcWord + "\n" + "\"" + srcPtrn.Substring(0, 256) + " ...\""
                            , "Search Word", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                // 編集エリア内に検索した単語が見つかった場合
                else
                {
                    try
                    {
                        // 見つけた単語の場所を選択して単語の色を反転
                        EdtrWnd.EdtrTBox3.SelectionStart = rgxMtch.Index;
                        // The match's index and length come from the regex, so the selection
                        // covers exactly the matched text, even when that length differs from the
                        // pattern's.
                        EdtrWnd.EdtrTBox3.SelectionLength = rgxMtch.Length;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "TextBox - Selection", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            #endregion

            #region  文字列の検索コード
            else  // 文字列
            {
                // 選択中の文字列数が 1以上なら
                if (EdtrWnd.EdtrTBox3.SelectionLength > 0)
                {
                    // This mirrors the regex branch: skipping one character past a selected match
                    // makes the next call find the following occurrence.
                    ++editCaretIdx;
                }
                int gotIdx = 0;
                string srcStr = srcWord;
                try
                {
                    // 大文字・小文字を区別しないなら
                    var cmpOpt = (EdtrWnd.EdtrChkBox1.IsChecked == true)
                        ? CompareOptions.None : CompareOptions.IgnoreCase;
                    // 編集エリア内に 入力した文字列があるかどうか確認する
                    gotIdx = CultureInfo.CurrentCulture.CompareInfo.IndexOf(srcText, srcStr, editCaretIdx, cmpOpt);
                }
                catch (Exception ex)
                {
                    // A failed lookup is reported and the method then goes on to the selection
                    // step with gotIdx unchanged.
                    MessageBox.Show(ex.Message, "CompareInfo - IndexOf", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                EdtrWnd.EdtrTBox3.Focus();
                try
                {
                    // 編集エリア内に入力した文字列がなかった場合
                    if (gotIdx < 0)
                    {
                        // 検索文字列が 256文字を超える
                        if (srcStr.Length > 256)
                        {
                            // Here the cut applies only above 256 characters, so a string of
                            // exactly 256 characters is quoted whole, unlike in the regex branch.
                            MessageBox.Show(Resources.MSGBox_NonSrcWord + "\n" + "\"" + srcStr.Substring(0, 256) + " ...\""
                                , "Search Word", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        // 検索文字列 <= 256文字
                        else
                        {
                            MessageBox.Show(Resources.MSGBox_NonSrcWord + "\n" + "\"" + srcStr + "\""
                                , "Search Word", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                    // 編集エリア内に入力した文字列がみつかった場合
                    else
                    {
                        // 見つけた文字列を選択して
                        EdtrWnd.EdtrTBox3.SelectionStart = gotIdx;
                        // A culture-aware IndexOf returns the start position, and the selection
                        // length is taken from the search string itself.
                        EdtrWnd.EdtrTBox3.SelectionLength = srcStr.Length;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "TextBox - Selection", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            #endregion
        }
        #endregion

        #region  ReplaceToNext()  見つかった単語を置換して次に移る
        //============================================================
        // 見つかった単語を置換して次に移る
        //============================================================
        public void ReplaceToNext(EditView.EditorWindow EdtrWnd)
        {
            // Both strings come from the shared instance, so the search and replace fields must be
            // set before this is called.
            string srcWord = TordeRaMain.Instance.EW_SrcWord;
            string repWord = TordeRaMain.Instance.EW_RepWord;
            string oldText;
            string newText;
            int idx;

            #region  単語検索用・単語置換用に改行コード対応
            if (EdtrWnd.EdtrChkBox2.IsChecked == false)
            {
                srcWord = TordeRaMain.Instance.EW_SrcWord
                    .Replace("\r\n", "\n")
                    .Replace("\r", "\n")
                    .Replace("\n", "\r\n");
                // The replacement gets the same CRLF normalisation as the search string, so line
                // breaks inserted in plain-text mode match the box's existing ones.
                repWord = TordeRaMain.Instance.EW_RepWord
                    .Replace("\r\n", "\n")
                    .Replace("\r", "\n")
                    .Replace("\n", "\r\n");
            }
            //############################################################
            oldText = EdtrWnd.EdtrTBox3.Text;
            // newText begins as the current text, so if no replacement happens, writing it back
            // leaves the box unchanged.
            newText = EdtrWnd.EdtrTBox3.Text;
            idx = EdtrWnd.EdtrTBox3.CaretIndex;
            #endregion

            #region  正規表現なら System.Text.RegularExpressions を使って置換する
            if (EdtrWnd.EdtrChkBox2.IsChecked == true)  // 正規表現
            {
                // 大文字・小文字を区別しないなら
                var rgxOpt = (EdtrWnd.EdtrChkBox1.IsChecked == true)
                    ? RegexOptions.None : RegexOptions.IgnoreCase;
                // 見つけた単語を反転した状態
                string selTxt = EdtrWnd.EdtrTBox3.SelectedText;
                try
                {
                    // Regex() のインスタンスを作って
                    var rgx = new Regex(srcWord, rgxOpt);
                    // 編集エリア内を置換して
                    string newSelTxt = rgx.Replace(selTxt, repWord);
                    // 編集エリア内の見つけた単語を置換
                    EdtrWnd.EdtrTBox3.SelectedText = newSelTxt;
                    // The pattern is applied only to the currently selected text, which SerchWord
                    // selected earlier, and not to the whole box. The caret then moves past the
                    // inserted text so that the following search starts after it.
                    EdtrWnd.EdtrTBox3.CaretIndex = idx + newSelTxt.Length;
                    // 置換した単語の場所を反転して表示
                    SerchWord(EdtrWnd);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Regex - Replace", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            #endregion

            #region  文字列の置換コード
            else  // 文字列
            {
                // 大文字・小文字を区別するなら
                var strOpt = (EdtrWnd.EdtrChkBox1.IsChecked == true)
                             ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
                // 編集エリア内に検索した単語が見つかった場合は 要素数が 1以上になる
                if (EdtrWnd.EdtrTBox3.SelectedText != "")
                {
                    try
                    {
                        // 編集エリア内で 見つかった単語を反転した所の index（位置）を取得
                        int gotIdx = oldText.IndexOf(srcWord, idx, strOpt);

                        // 編集エリア内で 見つけた単語に "見つかった単語" を 一致させる
                        if (EdtrWnd.EdtrTBox3.SelectedText.Equals(srcWord, strOpt))
                        {
                            // 編集エリア内の単語を置換
                            newText = oldText.Remove(gotIdx, srcWord.Length).Insert(gotIdx, repWord);
                        }
                    }
                    catch (Exception ex)
                    {
                        // If Remove or Insert fails, newText keeps the original text, so the
                        // assignment below rewrites the box unchanged.
                        MessageBox.Show(ex.Message, "String - Replace", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    // 編集エリア内のテキストを置換後のテキストに変更して
                    EdtrWnd.EdtrTBox3.Text = newText;
                    // カレット（キャレット）の位置を置換した単語の次にして
                    EdtrWnd.EdtrTBox3.CaretIndex = idx + repWord.Length;
                    // Assigning Text replaces the whole contents. The caret is set from the old
                    // position plus the replacement length: a caret at 4 with "cat" replaced by
                    // "lion" ends at 8.
                    EdtrWnd.EdtrTBox3.Focus();
                }
                // 置換した単語の次に移るために もう1回 単語を検索
                SerchWord(EdtrWnd);
            }
            #endregion
        }
        #endregion

        #region  ReplaceAll()  編集エリア内に見つかった単語全てを置換する
        //============================================================
        // 編集エリア内に見つかった単語全てを置換する
        //============================================================
        public void ReplaceAll(EditView.EditorWindow EdtrWnd)
        {
            string srcWord = TordeRaMain.Instance.EW_SrcWord;
            string repWord = TordeRaMain.Instance.EW_RepWord;

            #region  単語検索用・単語置換用に改行コード対応
            if (EdtrWnd.EdtrChkBox2.IsChecked == false)
            {
                srcWord = TordeRaMain.Instance.EW_SrcWord
                    .Replace("\r\n", "\n")
                    .Replace("\r", "\n")
                    .Replace("\n", "\r\n");
                repWord = TordeRaMain.Instance.EW_RepWord
                    .Replace("\r\n", "\n")
                    .Replace("\r", "\n")
                    .Replace("\n", "\r\n");
            }
            //############################################################
            string oldText = EdtrWnd.EdtrTBox3.Text;
            // newText is assigned on every branch below before it is written back to the box.
            string newText = "";
            #endregion

            #region  正規表現なら System.Text.RegularExpressions を使って置換する
            if (EdtrWnd.EdtrChkBox2.IsChecked == true)  // 正規表現
            {
                // A null search string becomes an empty pattern, which the Regex constructor
                // accepts.
                srcWord = srcWord ?? "";
                // 大文字・小文字を区別しないなら
                // 正規表現検索用の引数に RegexOption.None か、RegexOptions.IgnoreCaseを入れる
                var rgxOpt = (EdtrWnd.EdtrChkBox1.IsChecked == true)
                    ? RegexOptions.None : RegexOptions.IgnoreCase;
                try
                {
                    // Regex() のインスタンスを作って
                    var rgx = new Regex(srcWord, rgxOpt);
                    // 編集エリアのテキストを置換して
                    newText = rgx.Replace(oldText ?? "", repWord ?? "");
                }
                catch (Exception ex)
                {
                    // If the Regex call fails, the box keeps its text unchanged.
                    MessageBox.Show(ex.Message, "Regex - Replace", MessageBoxButton.OK, MessageBoxImage.Warning);
                    // Restoring the old text means the final assignment writes back what the box
                    // already held.
                    newText = oldText;
                }
            }
            #endregion

            #region  文字列の置換コード
            else
            {
                // 検索文字列が空なら置換しない
                if (string.IsNullOrEmpty(srcWord))
                {
                    // An empty search string is caught here because String.Replace throws on an
                    // empty old value. In the loop below, IndexOf would also keep returning the
                    // same index while idx never advances.
                    newText = oldText;
                }
                // 大文字・小文字を区別するなら String.Replace() を使い、
                // 区別しないなら StringComparison.CurrentCultureIgnoreCase で検索する
                else if (EdtrWnd.EdtrChkBox1.IsChecked == true)
                {
                    // String.Replace(string, string) compares ordinally, so in this case-sensitive
                    // branch culture rules do not change which spans match.
                    newText = oldText.Replace(srcWord, repWord);
                }
                else
                {
                    // The builder collects the untouched segments and the replacements in order,
                    // and the result is written back once at the end.
                    var sb = new StringBuilder();
                    // CurrentCultureIgnoreCase --- 大文字と小文字の区別を行わずに、
                    // 現在のカルチャで検索対象が検索値と一致するかどうかを判断します。
                    var strOpt = StringComparison.CurrentCultureIgnoreCase;
                    int preIdx = 0;
                    // 編集エリアの中から置換したい文字列を検索して（Indexを見つけて）
                    int idx = oldText.IndexOf(srcWord, strOpt);
                    try
                    {
                        // Worked through: for text "aXbx", search "x" and replacement "_", idx is
                        // 1. The loop appends "a" and "_", then moves preIdx to 2 and finds idx 3.
                        // It appends "b" and "_", preIdx becomes 4, and the next search returns
                        // -1. Appending the empty tail then gives "a_b_".
                        while (idx != -1)
                        {
                            // idx は文字を見つけた場所で pre は置換する文字の場所
                            // pre は 置換したい単語を含む文字列
                            sb.Append(oldText.Substring(preIdx, idx - preIdx));
                            // 置換した文字列を追加する
                            sb.Append(repWord);
                            // The next search starts past the whole match, so matches never
                            // overlap: text "aaa" with search "aa" gets only one replacement.
                            idx += srcWord.Length;
                            // 検索を開始する位置
                            preIdx = idx;
                            idx = oldText.IndexOf(srcWord, idx, strOpt);
                        }
                        // 残りの文字列を入れる
                        sb.Append(oldText.Substring(preIdx));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "String - Replace All", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    // 置換後の編集エリアのテキストをnewTextに入れる
                    newText = sb.ToString();
                }
            }
            #endregion

            // Replacing the entire text in one assignment makes the whole replace-all a single
            // change to the box. Focus is then returned to the box.
            EdtrWnd.EdtrTBox3.Text = newText;
            EdtrWnd.EdtrTBox3.Focus();
        }
        #endregion
        #endregion
    }
    #endregion
}
