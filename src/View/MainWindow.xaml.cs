/*
 * Code-behind of the main window. The constructor path STT fixes the working directory to the
 * executable's folder, wires command bindings, restores saved settings into TordeRaCfg and the
 * search and replace controls, optionally applies the styling from uiutl.dll, and registers
 * drag-and-drop of a folder. Loaded then accepts a folder from the command line, and Closing
 * writes the state back to Properties.Settings. A folder from either source goes through
 * CBoxAddDir and becomes the selected item of SUC.CBox01.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using TordeRa.Common;
using TordeRa.Hookup;
using TordeRa.Utilitys;

namespace TordeRa.View
{
    public partial class MainWindow : Window
    {
        private MainWindowMain MWMain;
        private string[] CLA;

        public MainWindow()
        {
            InitializeComponent();
            // The same MainWindowMain instance serves as the DataContext and as the source of the
            // command handlers and the folder list helper.
            DataContext = MWMain = new MainWindowMain();
            STT();
        }

        private void STT()
        {
            void AddColl(ObservableCollection<string> OC, ObservableCollection<string> SC)
            {
                foreach (var si in SC) { OC.Add(si); }
            }
            
            CLA = Environment.GetCommandLineArgs();
            // Element 0 of the command-line arguments is the program path; making its folder the
            // current directory lets the relative uiutl.dll check below look next to the
            // executable.
            TordeRaMain.Instance.CurDir = Path.GetDirectoryName(CLA[0]);
            Directory.SetCurrentDirectory(TordeRaMain.Instance.CurDir);

            CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, MWMain.Menu_Main.Close, MWMain.Menu_Main.CanClose));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, MWMain.Menu_Main.Help));

            try
            {
                var userConfigPath = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoaming).FilePath; 
                // When no per-user roaming config file exists yet, Upgrade copies values from a
                // previous version's settings before any of them are read.
                if (!File.Exists(userConfigPath)) { Properties.Settings.Default.Upgrade(); }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Upgrade Configuration", MessageBoxButton.OK, MessageBoxImage.Exclamation); }

            TordeRaCfg.STYLE_COLOR = Properties.Settings.Default?.STYLE_COLOR;

            // Saved collections are appended into the existing TordeRaCfg collections rather than
            // replacing them; a null saved collection leaves its target unchanged.
            if (Properties.Settings.Default.DirsCollection is object) { AddColl(TordeRaCfg.DirsCollection, Properties.Settings.Default.DirsCollection); }
            if (Properties.Settings.Default.ExtsnsCollection is object) { AddColl(TordeRaCfg.ExtsnsCollection, Properties.Settings.Default.ExtsnsCollection); }
            if (Properties.Settings.Default.SearchWordsCollection is object) { AddColl(TordeRaCfg.SearchWordsCollection, Properties.Settings.Default.SearchWordsCollection); }
            if (Properties.Settings.Default.ReplaceWordsCollection is object) { AddColl(TordeRaCfg.ReplaceWordsCollection, Properties.Settings.Default.ReplaceWordsCollection); }
            TordeRaCfg.DirText = Properties.Settings.Default.DirText;
            TordeRaCfg.ExtsnText = Properties.Settings.Default.ExtsnText;
            TordeRaCfg.SearchWord = Properties.Settings.Default.SearchWord;
            TordeRaCfg.ReplaceWord = Properties.Settings.Default.ReplaceWord;

            // The chained assignment gives the config flag and the menu checkbox the same saved
            // value.
            TordeRaCfg.FAttR = M_F_ChkFAttR.IsChecked = Properties.Settings.Default.Chk_AttrR;
            TordeRaCfg.FAttH = M_F_ChkFAttH.IsChecked = Properties.Settings.Default.Chk_AttrH;
            SUC.ChkBox02.IsChecked = Properties.Settings.Default.Chk_IgnoreCase;
            SUC.ChkBox01.IsChecked = Properties.Settings.Default.Chk_Regex;
            SUC.ChkBox03.IsChecked = Properties.Settings.Default.Chk_SubDir;
            RUC.ChkBox04.IsChecked = true;

            // The custom window style, colour and resize grip are applied only when uiutl.dll is
            // present. A load failure is reported and skips the rest of the try block, but the
            // window icon is still set.
            if (File.Exists("uiutl.dll"))
            {
                try
                {
                    var wndStyle = new ResourceDictionary() { Source = new Uri("pack://application:,,,/UIUTL;component/UI/WindowStyle.xaml", UriKind.RelativeOrAbsolute) };
                    Application.Current.Resources.MergedDictionaries.Add(wndStyle);
                    Style = Application.Current.FindResource("WndStyle") as Style;
                    MenuStyle.Visibility = Visibility.Visible;
                    SelectBrush.Current.ChangeStyleColor(TordeRaCfg.STYLE_COLOR);
                    RszGrip.Visibility = Visibility.Visible;
                    RszGrip.Margin = new Thickness() { Right = 2.5, Bottom = -6 };
                }
                catch (Exception ex) { MessageBox.Show(ex.Message, "TordeRa - Start (uiutl.dll)", MessageBoxButton.OK, MessageBoxImage.Exclamation); }
                var imageUri = new Uri("pack://application:,,,/TordeRa.ico", UriKind.RelativeOrAbsolute);
                this.Icon = System.Windows.Media.Imaging.BitmapFrame.Create(imageUri);
            }

            // DropDrv - PreviewDragOver/Drop
            PreviewDragOver += (s, e) =>
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    var InFilePath = (e.Data.GetData(DataFormats.FileDrop) as string[]).ToList();
                    // Only a single dropped folder is accepted: two paths, or one file, set the
                    // effect to None.
                    if (InFilePath.Count > 1 || !Directory.Exists(InFilePath[0])) { e.Effects = DragDropEffects.None; e.Handled = true; }
                    else { e.Effects = DragDropEffects.Copy; e.Handled = true; }
                }
            };
            Drop += (s, e) =>
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    var InFilePath = (string[])e.Data.GetData(DataFormats.FileDrop);
                    // Only the first dropped path is used; it is added to the folder list and then
                    // selected in the search control.
                    MWMain.mWPart.CBoxAddDir(TordeRaCfg.DirsCollection, InFilePath[0]);
                    SUC.CBox01.SelectedItem = InFilePath[0];
                }
            };

            Loaded += MWindow_Loaded;
            Closing += MWindow_Closing;
            SUC.DTVUC.DrvTreeView1.Focus(); // Init Focus
        }
        // MainWindow-Loaded
        private void MWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // CLA still holds the arguments read in STT, so a length above 1 means a path was
            // passed after the program name.
            if (CLA.Length > 1)
            {
                var InFilePath = Environment.GetCommandLineArgs()[1];
                // A path that is not an existing directory is ignored silently.
                if (Directory.Exists(InFilePath))
                {
                    MWMain.mWPart.CBoxAddDir(TordeRaCfg.DirsCollection, InFilePath);
                    SUC.CBox01.SelectedItem = InFilePath;
                }
            }
        }
        // MainWindow-Closing
        private void MWindow_Closing(object sender, CancelEventArgs e)
        {
            // Every setting is written back on each close and restored by STT at the next start,
            // except Chk_Backup: STT turns the backup on at every start.
            Properties.Settings.Default.STYLE_COLOR = TordeRaCfg.STYLE_COLOR;
            // The live collection instances are assigned back, so the saved lists include every
            // folder, extension and word added during the session.
            Properties.Settings.Default.DirsCollection = TordeRaCfg.DirsCollection;
            Properties.Settings.Default.DirText = TordeRaCfg.DirText;
            Properties.Settings.Default.ExtsnsCollection = TordeRaCfg.ExtsnsCollection;
            Properties.Settings.Default.ExtsnText = TordeRaCfg.ExtsnText;
            Properties.Settings.Default.SearchWordsCollection = TordeRaCfg.SearchWordsCollection;
            Properties.Settings.Default.SearchWord = TordeRaCfg.SearchWord;
            Properties.Settings.Default.ReplaceWordsCollection = TordeRaCfg.ReplaceWordsCollection;
            Properties.Settings.Default.ReplaceWord = TordeRaCfg.ReplaceWord;
            Properties.Settings.Default.Chk_AttrR = TordeRaCfg.FAttR;
            Properties.Settings.Default.Chk_AttrH = TordeRaCfg.FAttH;
            // The checkbox states are read back from TordeRaMain rather than from the controls
            // that STT set.
            Properties.Settings.Default.Chk_IgnoreCase = TordeRaMain.Instance.HasIgnoreCase;
            Properties.Settings.Default.Chk_Regex = TordeRaMain.Instance.HasRegex;
            Properties.Settings.Default.Chk_SubDir = TordeRaMain.Instance.HasSubDir;
            Properties.Settings.Default.Chk_Backup = TordeRaMain.Instance.HasBackup;
            Properties.Settings.Default.Save();
        }
    }
}
