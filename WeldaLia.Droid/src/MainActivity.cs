/*
 * Entry point: sets up the Phone platform first, then runs the shared App on it.
 */
using Xamarin.Forms.Platform.Android;

namespace WeldaLia.Droid
{
    public class MainActivity
    {
        public static void Main()
        {
            Phone.Init();
            Phone.Run(new App());
        }
    }
}
