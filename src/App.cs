using Xamarin.Forms;

namespace OrangeBoxes
{
    /// <summary>
    /// The application that the phone platform loads; every page is pushed on its navigation page.
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="App"/> class, starting on the main menu.
        /// </summary>
        public App()
        {
            MainPage = new NavigationPage(new MainPage());
        }
    }
}
