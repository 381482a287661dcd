/*
 * Exposes three lazily created RelayCommands for the search screen, sharing one MWPart that
 * updates the string collections and one SerchPart that runs the file search. AddDir puts the tree
 * view's selected folder into the directory list. SearchStart validates the directory and records
 * the extension and search word, then snapshots the current options into TordeRaMain.Instance. It
 * then runs the search behind a modal ProgressWindow and resizes the result columns afterwards.
 * OpenEWnd edits the text of TBox01 in a modal EditWindow, restoring saved window geometry when it
 * exists. Shared state lives in the static TordeRaCfg and in TordeRaMain.Instance.
 */
using TordeRa.Common;
using TordeRa.Parts;
using TordeRa.View;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TordeRa.Hookup
{
    internal class SearchUCMain
    {
        #region 宣言

        readonly MWPart mWPart;

        readonly SerchPart serchPart;

        public SearchUCMain()
        {
            mWPart = new MWPart();
            serchPart = new SerchPart();
        }

        #endregion

        #region CBoxFolderRemoveCmd+他


        private ICommand _addDir;
        /// <summary>
        /// The ?? builds the command on first read and returns that same instance afterwards;
        /// CanExecute is always true.
        /// </summary>
        public ICommand AddDir => _addDir
          ?? (_addDir = new RelayCommand<SearchUC>(
              (param) =>
              {
                  // With no folder selected, only a message is shown; focus still moves to CBox01
                  // at the end in both branches.
                  if (TordeRaMain.Instance.SelectedFolderPath == null)
                  {
                      _ = MessageBox.Show(Properties.Resources.MSGBox_AddDirPath, "Add Dir Path", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                  }
                  else
                  {
                      // The as cast gives null when the selected tree item is not a TreeViewItem.
                      TordeRaMain.Instance.TRVItem = param.DTVUC.DrvTreeView1.SelectedItem as TreeViewItem;
                      mWPart.CBoxAddDir(TordeRaCfg.DirsCollection, TordeRaMain.Instance.SelectedFolderPath);

                      TordeRaMain.Instance.SelItemDir = TordeRaMain.Instance.SelectedFolderPath;
                      if (TordeRaMain.Instance.SelectedFolderPath != null)
                      {
                          try
                          {
                              // The listing is discarded and called only to probe access; the
                              // folder has already been added to the directory list when an error
                              // is reported.
                              _ = Directory.GetDirectories(TordeRaMain.Instance.SelectedFolderPath);
                          }
                          catch (UnauthorizedAccessException ex)
                          {
                              _ = MessageBox.Show(ex.Message, "DriveTreeView - GetDirectories (UnauthorizedAccessException)", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                          }
                          catch (Exception ex)
                          {
                              _ = MessageBox.Show(ex.Message, "DriveTreeView - GetDirectories", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                          }
                      }
                  }
                  param.CBox01.Focus();
              },
              (param) => true
              ));

        #endregion

        #region Button+Click+TBox02+RBtn02+dialog

        private ICommand _searchStart;
        /// <summary>
        /// Enabled only while the directory, extension and search word texts are all non-empty.
        /// </summary>
        public ICommand SearchStart => _searchStart
            ?? (_searchStart = new RelayCommand<MainWindow>(
                (param) =>
                {
                    var TmpText = "";
                    // CBoxTextIsDir decides whether DirText is usable: index 0 is selected on
                    // success, -1 otherwise, and -1 abandons the search at the next check.
                    if (mWPart.CBoxTextIsDir(TordeRaCfg.DirsCollection, TordeRaCfg.DirText, param.SUC.DTVUC.DrvTreeView1))
                    {
                        param.SUC.CBox01.SelectedIndex = 0;
                    }
                    else
                    {
                        param.SUC.CBox01.SelectedIndex = -1;
                    }
                    if (param.SUC.CBox01.SelectedIndex == -1)
                    { return; }

                    // Probes the chosen directory; on any failure the combo text is cleared and
                    // the search stops before any state is changed.
                    try
                    {
                        _ = Directory.GetDirectories(param.SUC.CBox01.Text);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        _ = MessageBox.Show(ex.Message, "Search Start - GetDirectories (UnauthorizedAccessException)", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        param.SUC.CBox01.Text = string.Empty;
                        return;
                    }
                    catch (Exception ex)
                    {
                        _ = MessageBox.Show(ex.Message, "Search Start - GetDirectories", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        param.SUC.CBox01.Text = string.Empty;
                        return;
                    }

                    // Both branches add the text and leave SelItemExtsn set. The else branch
                    // captures the text in TmpText before CBoxAddItem runs, so SelItemExtsn gets
                    // the pre-call value even if ExtsnText changes during that call.
                    if (TordeRaMain.Instance.SelItemExtsn != TordeRaCfg.ExtsnText)
                    {
                        mWPart.CBoxAddItem(TordeRaCfg.ExtsnsCollection, TordeRaCfg.ExtsnText);
                        TordeRaMain.Instance.SelItemExtsn = TordeRaCfg.ExtsnText;
                    }
                    else
                    {
                        TmpText = TordeRaCfg.ExtsnText;
                        mWPart.CBoxAddItem(TordeRaCfg.ExtsnsCollection, TordeRaCfg.ExtsnText);
                        TordeRaMain.Instance.SelItemExtsn = TmpText;

                    }
                    // TmpText is reused here for the search word; same pattern as the extension
                    // above.
                    if (TordeRaMain.Instance.SelItemSrcWord != TordeRaCfg.SearchWord)
                    {
                        mWPart.CBoxAddItem(TordeRaCfg.SearchWordsCollection, TordeRaCfg.SearchWord);
                        TordeRaMain.Instance.SelItemSrcWord = TordeRaCfg.SearchWord;
                    }
                    else
                    {
                        TmpText = TordeRaCfg.SearchWord;
                        mWPart.CBoxAddItem(TordeRaCfg.SearchWordsCollection, TordeRaCfg.SearchWord);

                        TordeRaMain.Instance.SelItemSrcWord = TmpText;
                    }

                    TordeRaMain.Instance.GB_HeaderLavel_LVCount = Properties.Resources.RLVUC_GB_HeaderLavel1;
                    param.RLVUC.LV_HeaderCBox.IsChecked = true;

                    // Drops the previous results so the list is empty while the new search runs.
                    TordeRaMain.Instance.FileItems = null;
                    param.RLVUC.FilesLv.ItemsSource = null;

                    // Snapshot of the options and inputs in effect for this search; later changes
                    // to HasRegex, HasIgnoreCase or the selections do not alter these Rep fields.
                    TordeRaMain.Instance.HasRepRegex = TordeRaMain.Instance.HasRegex;
                    TordeRaMain.Instance.HasRepIgnoreCase = TordeRaMain.Instance.HasIgnoreCase;
                    TordeRaMain.Instance.RepItemDir = TordeRaMain.Instance.SelItemDir;
                    TordeRaMain.Instance.RepSearchWord = TordeRaMain.Instance.SelItemSrcWord;

                    var _dialog = new ProgressWindow
                    {
                        Owner = param
                    };

                    // The returned value is discarded. The search is started before ShowDialog,
                    // which blocks this handler until the progress window closes.
                    _ = serchPart.FileSerchStart(_dialog);
                    param.IsEnabled = false;

                    // Any ShowDialog exception is caught, so the window is always re-enabled
                    // below.
                    try
                    {
                        _ = _dialog.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        _ = MessageBox.Show(ex.Message, "Progress Window - ShowDialog", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }

                    var _columns = param.RLVUC.LV_DG.Columns;
                    // Setting each Width to 0 and then NaN makes the column recompute its
                    // automatic width from the new rows; this assumes LV_DG has at least four
                    // columns.
                    for (var i = 0; i < 4; i++)
                    {
                        _columns[i].Width = 0;
                        _columns[i].Width = double.NaN;
                    }

                    // With FileItems null, the comparison is null > 0, which is false, so the grid
                    // stays disabled when there are no results.
                    TordeRaMain.Instance.IsRepGridEnabled = (TordeRaMain.Instance.FileItems?.Count > 0);
                    param.IsEnabled = true;
                    param.RUC.TBox02.Focus();
                },
                (param) =>
                !string.IsNullOrEmpty(TordeRaCfg.DirText) &&
                !string.IsNullOrEmpty(TordeRaCfg.ExtsnText) &&
                !string.IsNullOrEmpty(TordeRaCfg.SearchWord)
            ));
        #endregion

        #region OpenEdit+EditWindow+EWWndSet

        private ICommand _openEWnd;
        public ICommand OpenEWnd => _openEWnd
          ?? (_openEWnd = new RelayCommand<MainWindow>(
              (param) =>
              {
                  var _dialog = new EditWindow
                  {
                      Owner = param
                  };

                  // Saved geometry is applied only once EBoxWnd_Set is true; otherwise the dialog
                  // uses its default placement.
                  if (TordeRaMain.Instance.EBoxWnd_Set)
                  {
                      _dialog.Width = TordeRaMain.Instance.EBoxWnd_Width;
                      _dialog.Height = TordeRaMain.Instance.EBoxWnd_Height;
                      _dialog.Top = TordeRaMain.Instance.EBoxWnd_Top;
                      _dialog.Left = TordeRaMain.Instance.EBoxWnd_Left;
                      _dialog.WindowState = TordeRaMain.Instance.EBoxWnd_State;
                  }
                  _dialog.EW1TBox.Text = param.SUC.TBox01.Text;
                  _dialog.EW1TBox.Focus();
                  _ = _dialog.ShowDialog();
                  // Copied back after the modal dialog closes, however it was closed.
                  param.SUC.TBox01.Text = _dialog.EW1TBox.Text;
              },
              (param) => true
          ));
        #endregion

    }
}
