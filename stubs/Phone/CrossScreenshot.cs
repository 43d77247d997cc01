// Stand-in for Xam.Plugin.Screenshot, which is not served here: it captures the phone's screen into the gallery.
using System;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;

namespace Plugin.Screenshot
{
    public class CrossScreenshot
    {
        public static CrossScreenshot Current { get; } = new CrossScreenshot();

        public Task<string> CaptureAndSaveAsync() =>
            Task.FromResult(Phone.SaveToGallery(Phone.Capture(), $"{DateTime.Now:yyyyMMddHHmmssfff}.jpg"));
    }
}
