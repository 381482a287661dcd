using TordeRa.Parts;

namespace TordeRa.Hookup
{
    /// <summary>
	/// MainWindowMain
	/// This class is used to collect everything together in one place so that MainWindow.xaml.cs isn't too cluttered with commands, etc.
	/// </summary>
	internal class MainWindowMain
    {
        public MWPart mWPart;

        /// <summary>
        /// Builds the part and the main menu together, so both exist as soon as the window gets
        /// this object.
        /// </summary>
        public MainWindowMain()
        {
            mWPart = new MWPart();
            Menu_Main = new MenuMain();
        }

        public MenuMain Menu_Main { get; set; }
	}
}
