/*
 * Runs a find-and-replace over the checked files in the main window's list, backing each one up
 * first when that option is set. FileReplaceStart sets up the progress window, runs ReplaceFiles
 * on a worker thread, and closes the window once it returns. CancelTS can be called meanwhile; it
 * sets the static HadCancel flag, which the loop checks before each file. For each file, the text
 * is read with its recorded encoding and, outside regex mode, its line endings are turned into
 * "\n". The replacement is then made and the file is written back in its recorded line-ending
 * style and BOM setting. Files saved without error are removed from the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using TordeRa.Common;
using TordeRa.Hookup;
using TordeRa.View;
using P = TordeRa.Properties;

namespace TordeRa.Parts
{
  internal class ReplacePart
  {
    /// <summary>
    /// Shared by the cancel call and the worker loop, and also set by any backup, regex or string
    /// failure, so one error stops the rest of the batch. Files already written are not restored.
    /// </summary>
    private static bool HadCancel;

    /// <summary>
    /// Being async void, this returns to its caller at the await. The window is closed and the grid
    /// state refreshed only after every file has been handled or skipped.
    /// </summary>
    public async void FileReplaceStart(ProgressWindow Pwnd)
    {
      ProgWindowMain.Instance.PrgWndTitle = TordeRa.Properties.Resources.PrgW_Rep_Title;
      ProgWindowMain.Instance.TBlock1 = TordeRa.Properties.Resources.PrgW_Rep_Txt1;
      ProgWindowMain.Instance.TBlock2 = TordeRa.Properties.Resources.PrgW_Rep_Txt2;
      ProgWindowMain.Instance.ProgressAnim = true;
      TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.Indeterminate;
      HadCancel = false;
      await Task.Run(() => ReplaceFiles(Pwnd));
      Pwnd.Close();
      // Files still listed are the ones skipped, unchecked, unreadable or not saved.
      TordeRaMain.Instance.IsRepGridEnabled = TordeRaMain.Instance.FileItems.Count > 0;
    }

    /// <summary>
    /// Only raises the flag, and the loop reads it at the start of each file, so a file already
    /// being processed is finished first.
    /// </summary>
    public void CancelTS()
    {
      HadCancel = true;
      ProgWindowMain.Instance.ProgressBar1 = 0;
      TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.None;
    }

    private void ReplaceFiles(ProgressWindow PrgWnd)
    {
      HadCancel = false;
      string SearchWord = TordeRaMain.Instance.RepSearchWord;
      string ReplaceWord = TordeRaMain.Instance.SelItemRepWord;
      // Outside regex mode, the search and replacement text are normalized to "\n" like the file
      // contents below, so text typed with "\r\n" matches any line-ending style. "\r\n" is handled
      // first so it becomes one "\n", not two.
      if (SearchWord.Contains("\r\n") && !TordeRaMain.Instance.HasRepRegex)
        SearchWord = SearchWord.Replace("\r\n", "\n");
      if (SearchWord.Contains("\r") && !TordeRaMain.Instance.HasRepRegex)
        SearchWord = SearchWord.Replace("\r", "\n");
      if (ReplaceWord.Contains("\r\n") && !TordeRaMain.Instance.HasRepRegex)
        ReplaceWord = ReplaceWord.Replace("\r\n", "\n");
      if (ReplaceWord.Contains("\r") && !TordeRaMain.Instance.HasRepRegex)
        ReplaceWord = ReplaceWord.Replace("\r", "\n");
      // All backups of one run go under one folder below the program's directory, named by the
      // start time down to the second.
      string BcupDir = Path.Combine(TordeRaMain.Instance.CurDir, string.Format("Backup\\{0:yyyyMMddHHmmss}", DateTime.Now));
      ProgWindowMain.Instance.ProgressAnim = false;
      TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.Normal;
      PrgWnd.Dispatcher.Invoke(() => PrgWnd.button1.Focus());
      // A copy, because finished items are removed from the live list inside the loop.
      List<FileItem> files = new List<FileItem>(TordeRaMain.Instance.FileItems);
      int FsCount = files.Count;
      int FCnt = 0;
      Parallel.ForEach<FileItem>(files, item =>
      {
        // The whole body runs under one lock, so files are handled one at a time and the counter,
        // progress values and list removal never overlap.
        lock (files)
        {
          // Counted before the skip checks, so cancelled and unchecked files still advance the
          // progress.
          FCnt++;
          if (HadCancel)
            return;
          if (!item.FCheck)
            return;
          string path = item.FPath;
          // Strips a leading "\\?\" from the root folder so it can match the plain file paths it
          // is replaced in below.
          if (TordeRaMain.Instance.RepItemDir.StartsWith("\\\\?\\", StringComparison.Ordinal))
            TordeRaMain.Instance.RepItemDir = TordeRaMain.Instance.RepItemDir.TrimStart('\\', '\\', '?', '\\');
          if (TordeRaMain.Instance.HasRepBackup)
          {
            string backupFileDir;
            try
            {
              // The backup path mirrors the file's place under the root folder, with the root part
              // of the path swapped for the backup folder.
              backupFileDir = Path.GetDirectoryName(path.Replace(TordeRaMain.Instance.RepItemDir, BcupDir));
            }
            catch (Exception ex)
            {
              TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.Error;
              MessageBox.Show(ex.Message, "Backup - Get Directory", MessageBoxButton.OK, MessageBoxImage.Exclamation);
              TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.Normal;
              HadCancel = true;
              return;
            }
            if (!Directory.Exists(backupFileDir))
            {
              try
              {
                Directory.CreateDirectory(backupFileDir);
              }
              catch (Exception ex)
              {
                TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.Error;
                MessageBox.Show(ex.Message, "Backup - CreateDirectory", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.Normal;
                HadCancel = true;
                return;
              }
            }
            try
            {
              File.Copy(path, path.Replace(TordeRaMain.Instance.RepItemDir, BcupDir));
            }
            catch (Exception ex)
            {
              TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.Error;
              MessageBox.Show(ex.Message, "Copy for Backup", MessageBoxButton.OK, MessageBoxImage.Exclamation);
              TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.Normal;
              HadCancel = true;
              return;
            }
          }
          string contents = "";
          string newText = "";
          try
          {
            // The code page number stored on the item picks the decoding.
            contents = File.ReadAllText(item.FPath, Encoding.GetEncoding(item.FEnc));
          }
          catch (Exception ex)
          {
            MessageBox.Show(ex.Message, "Replace - Read Text", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            // A file that cannot be read is left as it is and stays in the list.
            return;
          }
          if (contents.Contains("\r\n") && !TordeRaMain.Instance.HasRepRegex)
            contents = contents.Replace("\r\n", "\n");
          if (contents.Contains("\r") && !TordeRaMain.Instance.HasRepRegex)
            contents = contents.Replace("\r", "\n");
          // In regex mode the pattern runs on the original line endings, and only the result is
          // normalized to "\n" for the write step below.
          if (TordeRaMain.Instance.HasRepRegex)
          {
            try
            {
              newText = Regex.Replace(contents, SearchWord ?? "", ReplaceWord ?? "", TordeRaMain.Instance.HasRepIgnoreCase ? RegexOptions.None : RegexOptions.IgnoreCase);
            }
            catch (Exception ex)
            {
              TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.Error;
              MessageBox.Show(ex.Message, "Replace - Regex", MessageBoxButton.OK, MessageBoxImage.Exclamation);
              HadCancel = true;
              return;
            }
            if (newText.Contains("\r\n"))
              newText = newText.Replace("\r\n", "\n");
            if (newText.Contains("\r"))
              newText = newText.Replace("\r", "\n");
          }
          else if (TordeRaMain.Instance.HasRepIgnoreCase)
          {
            newText = contents.Replace(SearchWord, ReplaceWord);
          }
          else
          {
            // Hand-written culture-aware, case-insensitive replace. For search "ab" in "xAByab",
            // matches are found at 1 and 4, which gives "x"+R+"y"+R. Matches never overlap,
            // because each search resumes after the end of the previous match.
            StringBuilder stringBuilder = new StringBuilder();
            StringComparison comparisonType = StringComparison.CurrentCultureIgnoreCase;
            int startIndex = 0;
            int index = contents.IndexOf(SearchWord, comparisonType);
            try
            {
              while (index != -1)
              {
                stringBuilder.Append(contents.Substring(startIndex, index - startIndex));
                stringBuilder.Append(ReplaceWord);
                index += SearchWord.Length;
                startIndex = index;
                index = contents.IndexOf(SearchWord, index, comparisonType);
              }
              stringBuilder.Append(contents.Substring(startIndex));
            }
            catch (Exception ex)
            {
              TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.Error;
              MessageBox.Show(ex.Message, "Replace - String", MessageBoxButton.OK, MessageBoxImage.Exclamation);
              HadCancel = true;
              return;
            }
            newText = stringBuilder.ToString();
          }
          // Code pages 1200, 1201 and 65001 are UTF-16 LE, UTF-16 BE and UTF-8. When the file had
          // no BOM, an encoder without a preamble is used so the saved file does not gain one.
          int fenc = item.FEnc;
          bool fbom = item.BOM;
          Encoding encoding = Encoding.GetEncoding(fenc);
          if (fenc == 1200 && !fbom)
            encoding = new UnicodeEncoding(false, false);
          if (fenc == 1201 && !fbom)
            encoding = new UnicodeEncoding(true, false);
          if (fenc == 65001 && !fbom)
            encoding = new UTF8Encoding(false);
          // The text holds only "\n" here, so this restores the file's recorded style. Any other
          // FCRLF value leaves "\n".
          if (item.FCRLF == "CR")
            newText = newText.Replace("\n", "\r");
          if (item.FCRLF == "CRLF")
            newText = newText.Replace("\n", "\r\n");
          try
          {
            File.WriteAllText(path, newText, encoding);
          }
          catch (Exception ex)
          {
            TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.Error;
            // Answering No stops the batch, and Yes moves on to the next file. Either way this
            // file stays in the list.
            if (MessageBox.Show(ex.Message + "\n" + P.Resources.MSGBox_IsContinueReplace, "Replace - File Save", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
              HadCancel = true;
            return;
          }
          // Integer percent: for file 1 of 3, 100/3 is 33, times 100 is 3300, divided by 100 is
          // 33. The taskbar takes 3300/10000.0 = 0.33, a fraction from 0 to 1.
          ProgWindowMain.Instance.ProgressBar1 = FCnt * 100 / FsCount * 100 / 100;
          TordeRaMain.Instance.TbarItemInfo_Value = FCnt * 100 / FsCount * 100 / 10000.0;
          ProgWindowMain.Instance.TBlock1 = P.Resources.PrgW_Rep_Txt1 + " [ " + FCnt.ToString() + " / " + FsCount.ToString() + " ](" + (FCnt * 100 / files.Count * 100 / 100).ToString() + "%)";
          ProgWindowMain.Instance.TBlock2 = P.Resources.PrgW_Rep_Txt2 + " " + item.FName;
          // Only files written without error reach this line.
          TordeRaMain.Instance.FileItems.RemoveAt(TordeRaMain.Instance.FileItems.FindIndex(x => x.Equals(item)));
        }
      });
      // Resets the progress bar and taskbar once every file has been visited or skipped.
      ProgWindowMain.Instance.ProgressBar1 = 0;
      TordeRaMain.Instance.TbarItemInfo_ProgressState = System.Windows.Shell.TaskbarItemProgressState.None;
      // The header shows how many files are left in the list.
      TordeRaMain.Instance.GB_HeaderLavel_LVCount = string.Format(P.Resources.RLVUC_GB_HeaderLavel2, TordeRaMain.Instance.FileItems.Count);
    }
  }
}
