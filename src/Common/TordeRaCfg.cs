/*
 * Holds search settings as process-wide static state: directory, extension, search word and
 * replace word texts, each paired with a string collection, plus two flags and a style string.
 * Each text setter raises the static StaticPropertyChanged event only when the value really
 * changes, passing null as sender because there is no instance. That event name and signature
 * follow the pattern WPF uses to refresh bindings to static properties. SearchUCMain reads
 * DirText, ExtsnText and SearchWord and passes the collections to MWPart before a search.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace TordeRa.Common
{
    public static class TordeRaCfg
    {
        public static bool FAttR { get; set; }
        public static bool FAttH { get; set; }

        private static string _dirText;
        /// <summary>
        /// Shared by all four text properties; listeners tell them apart only by the PropertyName
        /// in the event args.
        /// </summary>
        public static event PropertyChangedEventHandler StaticPropertyChanged;
        /// <summary>
        /// Built once and reused on every raise, so a change notification allocates nothing.
        /// </summary>
        private static readonly PropertyChangedEventArgs DirTextPropertyEventArgs = new PropertyChangedEventArgs("DirText");
        /// <summary>
        /// Public mutable fields: every caller gets the same collection instance, and replacing the
        /// field would detach existing bindings.
        /// </summary>
        public static ObservableCollection<string> DirsCollection = new ObservableCollection<string>();
        public static string DirText
        {
            get => _dirText;
            set
            {
                // Ordinal string equality, so setting the same text again raises no event; null
                // and empty count as different values.
                if (value == _dirText) return;
                _dirText = value;
                StaticPropertyChanged?.Invoke(null, DirTextPropertyEventArgs);
            }
        }

        private static string _extsnText;
        private static readonly PropertyChangedEventArgs ExtsnTextPropertyEventArgs = new PropertyChangedEventArgs("ExtsnText");
        public static ObservableCollection<string> ExtsnsCollection = new ObservableCollection<string>();
        public static string ExtsnText
        {
            get => _extsnText;
            set
            {
                if (value == _extsnText) return;
                _extsnText = value;
                StaticPropertyChanged?.Invoke(null, ExtsnTextPropertyEventArgs);
            }
        }

        private static string _searchWord;
        private static readonly PropertyChangedEventArgs SearchWordPropertyEventArgs = new PropertyChangedEventArgs("SearchWord");
        public static ObservableCollection<string> SearchWordsCollection = new ObservableCollection<string>();
        public static string SearchWord
        {
            get => _searchWord;
            set
            {
                if (value == _searchWord) return;
                _searchWord = value;
                StaticPropertyChanged?.Invoke(null, SearchWordPropertyEventArgs);
            }
        }

        /// <summary>
        /// Unlike the other three texts, which start as null, this one starts as an empty string.
        /// </summary>
        private static string _replaceWord = "";
        private static readonly PropertyChangedEventArgs ReplaceWordPropertyEventArgs = new PropertyChangedEventArgs("ReplaceWord");
        public static ObservableCollection<string> ReplaceWordsCollection = new ObservableCollection<string>();
        public static string ReplaceWord
        {
            get => _replaceWord;
            set
            {
                if (value == _replaceWord) return;
                _replaceWord = value;
                StaticPropertyChanged?.Invoke(null, ReplaceWordPropertyEventArgs);
            }
        }

        public static string STYLE_COLOR { get; set; } = "None";

    }
}
