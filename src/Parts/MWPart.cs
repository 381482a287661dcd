/*
 * Keeps the directory and word history lists behind the main window's combo boxes. CBoxAddDir and
 * CBoxTextIsDir first test whether the folder exists. An existing folder goes through CBoxAddItem,
 * which moves it to the front of the given collection and caps that collection at 12 entries. A
 * missing folder is reported, and the tree selection and TordeRaMain.Instance.SelItemDir are
 * cleared. Both methods then prune TordeRaCfg.DirsCollection of folders that no longer exist,
 * whichever collection was passed, and CBoxAddItem is also called directly for the search and
 * replace word histories.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using TordeRa.Common;
using TordeRa.Properties;

namespace TordeRa.Parts
{
    /// <summary>
    /// MW_Part
    /// </summary>
    internal class MWPart
    {
        
        /// <summary>
        /// Helper used only by CBoxTextIsDir, which calls its ExpandTreeAll with false when the
        /// folder is missing.
        /// </summary>
        DTVUCPart dTVUCPart;

        /// <summary>
        /// Constructor
        /// </summary>
        public MWPart()
        {
            // 共通パーツ関数
            dTVUCPart = new DTVUCPart();
        }

        /// <summary>
        /// CBoxAddDir
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="Str"></param>
        public void CBoxAddDir(ObservableCollection<string> collection, string Str)
        {
            //--指定フォルダ名の存在チェック：なければ履歴からの削除処理
            if (Directory.Exists(Str))
            {
                CBoxAddItem(collection, Str);
            }
            else
            {
                _ = MessageBox.Show("[" + Str + "]\n" + Resources.MSGBox_DirNon,
                "Directory - Exists", MessageBoxButton.OK, MessageBoxImage.Exclamation);

                // A top-level item's parent is the TreeView itself, so the "as" cast gives null
                // and there is no parent item to collapse.
                if (TordeRaMain.Instance.TRVItem != null)
                {
                    var parentContainer = TordeRaMain.Instance.TRVItem.Parent as TreeViewItem;
                    if (parentContainer != null)
                    {
                        parentContainer.IsExpanded = false;
                        parentContainer.IsSelected = false;
                    }
                    TordeRaMain.Instance.TRVItem = null;
                }
                TordeRaMain.Instance.SelItemDir = null;
            }
            // Runs on both branches, so even a valid entry triggers a sweep of the saved folder
            // list; it prunes TordeRaCfg.DirsCollection, not the collection argument.
            RemoveMissingDirs();
        }

        /// <summary>
        /// CBoxTextIsDir
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="Str"></param>
        /// <param name="tview"></param>
        public bool CBoxTextIsDir(ObservableCollection<string> collection, string Str, TreeView tview)
        {
            // True unless the folder is missing; false tells the caller that the selection,
            // SelItemDir and DirText were cleared.
            bool retSet = true;

            //--指定フォルダ名の存在チェック：なければ履歴からの削除処理
            if (Directory.Exists(Str))
            {
                CBoxAddItem(collection, Str);
            }
            else
            {
                _ = MessageBox.Show("[" + Str + "]\n" + Resources.MSGBox_DirNon,
                "Directory - Exists", MessageBoxButton.OK, MessageBoxImage.Exclamation);

                dTVUCPart.ExpandTreeAll(tview, false);

                TreeViewItem curtree = tview.SelectedItem as TreeViewItem;
                if (curtree != null) curtree.IsSelected = false;

                TordeRaMain.Instance.SelItemDir = null;
                // Unlike CBoxAddDir, this path also sets TordeRaCfg.DirText to null, so the folder
                // text is emptied after a missing folder.
                TordeRaCfg.DirText = null;
                retSet = false;
            }
            RemoveMissingDirs();
            return retSet;
        }

        /// <summary>
        /// RemoveMissingDirs
        /// </summary>
        void RemoveMissingDirs()
        {
            // Loops over a copy because removing items from the ObservableCollection while
            // enumerating it directly would throw.
            System.Collections.Generic.List<string> DirList = TordeRaCfg.DirsCollection.ToList<string>();
            try
            {
                foreach (var SItem in DirList)
                {
                    if (!Directory.Exists(SItem))
                    {
                        _ = TordeRaCfg.DirsCollection.Remove(SItem);
                    }
                }
            }
            catch (Exception e1)
            {
                _ = MessageBox.Show(e1.Message, "Collection - Directory.Remove",
                MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// CBoxAddItem
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="Str"></param>
        public void CBoxAddItem(ObservableCollection<string> collection, string Str)
        {
            //リストの履歴挿入位置の決定
            if ((collection.Count > 0 && collection[0] == Str) || string.IsNullOrEmpty(Str))
            {
                //未入力または先頭と同じならコンボボックスには追加しない
                return;
            }

            try
            {
                //検索ワードをコンボボックスに追加する
                _ = collection.Remove(Str); //古い方は削除
                // Example: with 12 entries and a new word, Insert makes 13 and RemoveAt(12) drops
                // the oldest. A word already in the list is removed first, so the count stays the
                // same and the word just moves to the top.
                collection.Insert(0, Str);    //新しいのを保存
                // Only one entry is trimmed per call, which keeps the list at 12 as long as it
                // never starts above that.
                if (collection.Count > 12)
                {
                    collection.RemoveAt(12);
                }
            }
            catch (Exception e1)
            {
                _ = MessageBox.Show(e1.Message, "ComboBox - Add Item",
                MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
    }
}
