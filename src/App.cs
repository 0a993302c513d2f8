/*
 * Sets the app's main page to a new, empty ContentPage.
 */
using Xamarin.Forms;

namespace MobileSOLSALOR
{
    public class App : Application
    {
        public App()
        {
            MainPage = new ContentPage();
        }
    }
}
