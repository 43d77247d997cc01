// Stand-in for the phone and for Xamarin.Forms' Android platform, which can't be had here:
// the screen and the taps are text lines on the console, the gallery is the folder gallery/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static class Phone
    {
        static readonly object alerts = new object();

        public static string Gallery { get; private set; }

        /// <summary>
        /// The OS version comes from the ANDROID_VERSION variable, or 13 when it is unset or not a
        /// number, unlike a device, which reports its own version.
        /// </summary>
        public static int OsVersion =>
            int.TryParse(Environment.GetEnvironmentVariable("ANDROID_VERSION"), out var version) ? version : 13;

        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            MessagingCenter.Unsubscribe<Page, AlertArguments>(alerts, Page.AlertSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(alerts, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"[alert {alert.Title}: {alert.Message} ({alert.Cancel})]");
                // Every alert is printed and resolved at once with false, where a device shows a
                // dialog and waits for the user's tap.
                alert.SetResult(false);
            });
            Gallery = Directory.CreateDirectory("gallery").FullName;
        }

        public static void Run(Application app)
        {
            app.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    app.MainPage.IsPlatformEnabled = true;
            };
            app.MainPage.IsPlatformEnabled = true;
            Console.WriteLine(Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var typed = line.Split(new[] { '=' }, 2);
                if (typed.Length == 2 && app.MainPage.FindByName<Entry>(typed[0]) is Entry entry)
                    entry.Text = typed[1];
                else if (Visible(app.MainPage).OfType<Button>().FirstOrDefault(b => b.Text == line) is IButtonController button)
                    button.SendClicked();
                Console.WriteLine(Screen());
            }
        }

        public static byte[] Capture() => Encoding.UTF8.GetBytes(Screen());

        public static string SaveToGallery(byte[] picture, string fileName)
        {
            var path = Path.Combine(Gallery, fileName);
            File.WriteAllBytes(path, picture);
            return path;
        }

        public static void ScanMedia()
        {
            foreach (var picture in Directory.GetFiles(Gallery).OrderBy(p => p))
                Console.WriteLine($"[gallery {Path.GetFileName(picture)}]");
        }

        public static void Share(string path, string mimeType) =>
            Console.WriteLine($"[share {mimeType}]{Environment.NewLine}{File.ReadAllText(path)}{Environment.NewLine}[/share]");

        public static bool RequestPermission(string permission)
        {
            Console.WriteLine($"[allow access to {permission}? y/n]");
            return Console.ReadLine() == "y";
        }

        static string Screen()
        {
            var page = Application.Current.MainPage;
            return string.Join(Environment.NewLine, new[] { $"== {Hex(page.BackgroundColor)}" }.Concat(Visible(page).Select(view =>
                view is Label label ? $"Label \"{label.Text}\" {Hex(label.TextColor)}" :
                view is Entry entry ? $"Entry \"{entry.Text}\" {Hex(entry.TextColor)}" :
                view is Button button ? $"Button {button.Text}" :
                view is Image image ? $"Image {(image.Source as FileImageSource)?.File}" :
                view.GetType().Name)));
        }

        static IEnumerable<View> Visible(Element element) =>
            ((IElementController)element).LogicalChildren.OfType<View>().Where(view => view.IsVisible)
                .SelectMany(view => view is Layout ? Visible(view) : new[] { view });

        static string Hex(Color color) => color.IsDefault ? "default" : "#" + color.ToHex().Substring(3);
    }
}
