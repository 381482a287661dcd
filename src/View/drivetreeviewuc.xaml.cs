/*
 * Builds a folder tree from the user's known folders and every ready drive. Each node keeps its
 * DirectoryInfo or DriveInfo in Tag and holds a "Loading..." placeholder child so it shows an
 * expander before its folders are read. Expanding a node replaces its children with the folder's
 * current subfolders, skipping reparse points. Selecting a node rebuilds its path by walking up
 * through the parent nodes, then publishes that path to TordeRaMain.Instance.SelectedFolderPath.
 */
using TordeRa.Utilitys;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TordeRa.View
{
    /// <summary>
    /// DriveTreeViewUC.xaml の相互作用ロジック
    /// </summary>
    public partial class DriveTreeViewUC : UserControl
    {
        public DriveTreeViewUC()
        {
            InitializeComponent();

            // スペシャルフォルダー1 users
            try
            {
                // All the special folders share one try block. If one lookup throws, the folders
                // after it are not added, but the drive loop below still runs.
                DirectoryInfo dirSkyDrive = new DirectoryInfo(SPFolderUtility.GetKnownFolder(SPFolderUtility.KnownFolder.SkyDrive));
                if (dirSkyDrive.Exists)
                {
                    // Only folders that exist on this machine get a node. The same path text is
                    // used for both the label and the icon lookup in CreateTreeItem.
                    this.DrvTreeView1.Items.Add(CreateTreeItem(dirSkyDrive, dirSkyDrive.ToString()));
                }

                DirectoryInfo dir3D = new DirectoryInfo(SPFolderUtility.GetKnownFolder(SPFolderUtility.KnownFolder.Objects3D));
                if (dir3D.Exists)
                {
                    this.DrvTreeView1.Items.Add(CreateTreeItem(dir3D, dir3D.ToString()));
                }
                DirectoryInfo dirDl = new DirectoryInfo(SPFolderUtility.GetKnownFolder(SPFolderUtility.KnownFolder.Downloads));
                if (dirDl.Exists)
                {
                    this.DrvTreeView1.Items.Add(CreateTreeItem(dirDl, dirDl.ToString()));
                }

                DirectoryInfo dirDT = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop));
                if (dirDT.Exists)
                {
                    this.DrvTreeView1.Items.Add(CreateTreeItem(dirDT, dirDT.ToString()));
                }

                DirectoryInfo dirDC = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
                if (dirDC.Exists)
                {
                    this.DrvTreeView1.Items.Add(CreateTreeItem(dirDC, dirDC.ToString()));
                }

                DirectoryInfo dirPT = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures));
                if (dirPT.Exists)
                {
                    this.DrvTreeView1.Items.Add(CreateTreeItem(dirPT, dirPT.ToString()));
                }

                DirectoryInfo dirVI = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.MyVideos));
                if (dirVI.Exists)
                {
                    this.DrvTreeView1.Items.Add(CreateTreeItem(dirVI, dirVI.ToString()));
                }

                DirectoryInfo dirPM = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic));
                if (dirPM.Exists)
                {
                    this.DrvTreeView1.Items.Add(CreateTreeItem(dirPM, dirPM.ToString()));
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "GetSPFolder", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            // ドライブ
            foreach (DriveInfo info in DriveInfo.GetDrives())
            {
                // Each drive has its own try block, so one failing drive does not stop the rest
                // from being listed. IsReady filters out drives with no usable media.
                try
                {
                    if(info.IsReady)
                    {
                        this.DrvTreeView1.Items.Add(CreateTreeItem(info, info.ToString()));
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "GetDrives", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// TreeViewItem が Expand されたときに発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DTreeView1_Expanded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Clearing the items drops the placeholder and any children from an earlier expansion.
            // Every expansion therefore reads the disk again instead of reusing a cached list.
            TreeViewItem item = e.Source as TreeViewItem;
            item.Items.Clear();
            DirectoryInfo root = null;

            if (item.Tag is DriveInfo)
                root = (item.Tag as DriveInfo).RootDirectory;
            if (item.Tag is DirectoryInfo)
                root = item.Tag as DirectoryInfo;
            // Paths longer than 247 characters get the \\?\ prefix so they are opened in the
            // extended-length form rather than failing on the usual path limit. Folders listed under
            // such a path already carry the prefix, so it is not added twice.
            if (root.FullName.Length > 247 && !root.FullName.StartsWith(@"\\?\"))
                root = new DirectoryInfo(@"\\?\" + root.FullName);

            try
            {
                // フォルダーToTreeView
                foreach (DirectoryInfo subDir in root.GetDirectories())
                {
                    FileAttributes attrib;
                    // Long subfolder paths are given the same \\?\ prefix before their attributes
                    // are read. The same 247-character rule and double-prefix check apply as for
                    // the root above.
                    if (subDir.FullName.Length > 247 && !subDir.FullName.StartsWith(@"\\?\"))
                    {
                        attrib = File.GetAttributes(@"\\?\" + subDir.FullName);
                    }
                    else
                    {
                        attrib = File.GetAttributes(subDir.FullName);
                    }
                    // Reparse points such as junctions and symbolic links are left out. Following
                    // them could lead back into a parent folder and make the tree endless.
                    if ((attrib & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint)
                    {
                        // A child's label uses its full path. Its Tag is the DirectoryInfo, which
                        // the next expansion of this node reads.
                        item.Items.Add(CreateTreeItem(subDir, subDir.FullName));
                    }
                }
            }
            catch (System.Security.SecurityException exc1)
            {
                MessageBox.Show(exc1.Message, "DriveTreeView - SecurityException", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (UnauthorizedAccessException exc2)
            {
                MessageBox.Show(exc2.Message, "DriveTreeView - UnauthorizedAccessException", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception exc3)
            {
                MessageBox.Show(exc3.Message, "DriveTreeView - GetDirectories", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            // TreeViewを展開するとき表示にもっていく
            this.DrvTreeView1.Focus();

            // The visual children are brought into view from last to first. The final
            // BringIntoView call lands on the first child, so the top of the expanded item ends up
            // on screen.
            TreeViewItem treeItem = (TreeViewItem)e.OriginalSource;

            for (int child = VisualTreeHelper.GetChildrenCount(treeItem) - 1; child >= 0; child--)
            {
                ((FrameworkElement)VisualTreeHelper.GetChild(treeItem, child)).BringIntoView();
            }
        }

        /// <summary>
        /// フォルダ変更時の表示先をリスト画面に表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTreeView1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // SelectedItem can be null, for example when no node is selected. GetCurrentPath then
            // returns null, and that null is what gets published.
            var strPath = GetCurrentPath((TreeViewItem)this.DrvTreeView1.SelectedItem);
            Common.TordeRaMain.Instance.SelectedFolderPath = strPath;
        }

        private string GetCurrentPath(TreeViewItem item)
        {
            if (item == null)
            {
                return null;
            }

            string path = item.Tag.ToString();
            // The recursion stops at a top-level node, because its Parent is the TreeView rather
            // than a TreeViewItem. There, the Tag text alone is the path.
            if (item.Parent.GetType().Equals(typeof(TreeViewItem)))
            {
                TreeViewItem parent = (TreeViewItem)item.Parent;
                // The parent path, without its trailing backslash, and Tag text are joined with
                // one backslash, e.g. "C:\" and "a" give "C:\a"; a share's leading "\\" stays.
                path = GetCurrentPath(parent).TrimEnd('\\') + "\\" + path;
            }
            return path;
        }

        /// <summary>
        /// TreeViewItemを作成
        /// </summary>
        /// <param name="Obj"></param>
        /// <param name="FileName"></param>
        private TreeViewItem CreateTreeItem(Object Obj, String FileName)
        {
            // The tooltip shows the Tag object itself, so it displays that object's text.
            TreeViewItem item = new TreeViewItem();
            item.Header = CustomizeTreeViewItem(FileName);
            item.Tag = Obj;
            item.ToolTip = item.Tag;
            // This placeholder string is only there to make the expander arrow visible.
            // DTreeView1_Expanded clears it before adding the real subfolders.
            item.Items.Add("Loading...");
            return item;
        }

        /// <summary>
        /// TreeViewに表示する画像ファイルとファイル名文字列を指定する
        /// </summary>
        /// <param name="FNAME"></param>
        /// <returns></returns>
        private StackPanel CustomizeTreeViewItem(string FNAME)
        {
            // The header pairs a 16x16 icon with a label. The label text is read from
            // IconUtility2.DispName after the icon lookup for FNAME, not taken from FNAME
            // directly.
            StackPanel stackPanel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(2) };

            Image icon = new Image();
            icon.Source = IconUtility2.FileAssociatedImage(FNAME, false, true);
            icon.Width = 16;
            icon.Height = 16;
            icon.Margin = new Thickness(1, 1, 4, 1);

            TextBlock info = new TextBlock();
            info.Text = IconUtility2.DispName;

            stackPanel.Children.Add(icon);
            stackPanel.Children.Add(info);
            stackPanel.Cursor = System.Windows.Input.Cursors.Hand;

            return stackPanel;
        }

    }
}
