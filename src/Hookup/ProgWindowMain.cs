using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using TordeRa.Common;
using TordeRa.Parts;
using TordeRa.View;

namespace TordeRa.Hookup
{
    /// <summary>
    /// ProgWindowMain
    /// The one shared state of the progress window; the search and the replace write it while
    /// they run.
    /// </summary>
    public sealed class ProgWindowMain : INotifyPropertyChanged
    {
        private string _prgWndTitle;
        private string _tBlock1;
        private string _tBlock2;
        private bool _progressAnim;
        private int _progressBar1;

        public static ProgWindowMain Instance { get; } = new ProgWindowMain();

        private ProgWindowMain() { }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string PrgWndTitle
        {
            get => _prgWndTitle;
            set
            {
                if (value == _prgWndTitle)
                    return;
                _prgWndTitle = value;
                RaisePropertyChanged();
            }
        }

        public string TBlock1
        {
            get => _tBlock1;
            set
            {
                if (value == _tBlock1)
                    return;
                _tBlock1 = value;
                RaisePropertyChanged();
            }
        }

        public string TBlock2
        {
            get => _tBlock2;
            set
            {
                if (value == _tBlock2)
                    return;
                _tBlock2 = value;
                RaisePropertyChanged();
            }
        }

        public bool ProgressAnim
        {
            get => _progressAnim;
            set
            {
                if (value == _progressAnim)
                    return;
                _progressAnim = value;
                RaisePropertyChanged();
            }
        }

        public int ProgressBar1
        {
            get => _progressBar1;
            set
            {
                if (value == _progressBar1)
                    return;
                _progressBar1 = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Only one of the search and the replace runs at a time, and each clears its own flag
        /// when it starts, so telling both to stop cancels the one that runs.
        /// </summary>
        private ICommand _cancel;
        public ICommand Cancel => _cancel
            ?? (_cancel = new RelayCommand<ProgressWindow>(
                param =>
                {
                    new SerchPart().CancelTS();
                    new ReplacePart().CancelTS();
                },
                param => true));
    }
}
