/*
 * Holds small WPF helpers for a tree view: a converter that turns a path into its shell icon, a
 * converter that indents a TreeViewItem by its nesting depth found by walking the visual tree, and
 * a singleton that swaps the colour resource dictionary and records the chosen name in TordeRaCfg.
 */
using System;
using System.Windows.Data;

namespace TordeRa.Utilitys
{
    // ConvIcon
    internal class ConvIcon : IValueConverter
    {
        /// <summary>
        /// The value's string form is passed as the path with isLarge false and isExist true, so
        /// the small icon is requested and the shell is asked about the real file rather than only
        /// its name.
        /// </summary>
        public object Convert(object FFullPath, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => IconUtility2.FileAssociatedImage(FFullPath.ToString(), false, true);

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
           => throw new NotSupportedException();
    }

    // LeftMarginMultiplierConverter
    public class LeftMarginMultiplierConverter : IValueConverter
    {
        /// <summary>
        /// Indent width per depth level; at the default of 0, every item gets a zero margin.
        /// </summary>
        public double Length { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var item = value as System.Windows.Controls.TreeViewItem;
            if (item == null) { return new System.Windows.Thickness(0); }
            // With depth 2 and Length 19, the left margin is 38; a value that is not a
            // TreeViewItem gets no margin at all.
            return new System.Windows.Thickness(item.GetDepth() * Length, 0, 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
           => throw new NotSupportedException();
    }

    // TreeViewItemExtensions
    public static class TreeViewItemExtensions
    {
        public static int GetDepth(this System.Windows.Controls.TreeViewItem item)
        {
            System.Windows.Controls.TreeViewItem parent;
            // The loop body returns on its first pass, so this is plain recursion: an item
            // directly under the TreeView has depth 0, its child has depth 1, and so on.
            while ((parent = GetParent(item)) != null) { return GetDepth(parent) + 1; }
            return 0;
        }

        private static System.Windows.Controls.TreeViewItem GetParent(System.Windows.Controls.TreeViewItem item)
        {
            var parent = System.Windows.Media.VisualTreeHelper.GetParent(item);
            // Climbs visual parents past template elements until a TreeViewItem or the TreeView
            // itself is met; reaching the TreeView yields null through the as cast.
            while (!(parent is System.Windows.Controls.TreeViewItem || parent is System.Windows.Controls.TreeView)) { parent = System.Windows.Media.VisualTreeHelper.GetParent(parent); }
            return parent as System.Windows.Controls.TreeViewItem;
        }
    }

    //SelectBrush
    public sealed class SelectBrush
    {
        public static SelectBrush Current { get; } = new SelectBrush();
        private SelectBrush() { }

        public void ChangeStyleColor(string BrushName)
        {
            // The empty dictionary is merged first and filled by setting Source afterwards; each
            // call adds one more merged dictionary, and for equal keys the one added last wins.
            var style = new System.Windows.ResourceDictionary();
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(style);
            string base_dictionary;
            switch (BrushName)
            {
                case "Blue": base_dictionary = "BrushBlue"; break;
                case "Green": base_dictionary = "BrushGreen"; break;
                case "Orange": base_dictionary = "BrushOrange"; break;
                case "Purple": base_dictionary = "BrushPurple"; break;
                case "SkyBlue": base_dictionary = "BrushSkyBlue"; break;
                case "Red": base_dictionary = "BrushRed"; break;
                case "Yellow": base_dictionary = "BrushYellow"; break;
                // Any other name, including null, falls back to BrushNone.
                default: base_dictionary = "BrushNone"; break;
            }
            try { style.Source = new Uri("pack://application:,,,/uiutl;component/Styles/" + base_dictionary + ".xaml", UriKind.RelativeOrAbsolute); }
            catch (Exception ex) { System.Windows.MessageBox.Show(ex.Message, "Component - Style", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation); }
            // The requested name is stored even when loading the dictionary above failed.
            TordeRa.Common.TordeRaCfg.STYLE_COLOR = BrushName;
        }
    }
}
