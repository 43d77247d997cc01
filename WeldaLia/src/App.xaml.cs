/*
 * Application root: loads its XAML, then shows a new MainPage as the first page.
 */
using Xamarin.Forms;

namespace WeldaLia
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            MainPage = new MainPage();
        }
    }
}
