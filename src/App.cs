using System.Windows;
using ChinaUnicomExtensionClient.ViewModels;

namespace ChinaUnicomExtensionClient
{
    public class App : Application
    {
        public App()
        {
            ViewModel = new MainViewModel();
        }

        /// <summary>
        /// The view model that MainPage binds to; each start of the app begins with the default lists.
        /// </summary>
        public static MainViewModel ViewModel { get; private set; }
    }
}
