/*
 * End-to-end tests that drive the whole app through the console-based Phone. Each test feeds lines
 * as standard input, runs MainActivity.Main until the input ends, and checks the printed screens,
 * alerts and shares, together with the files written to the gallery folder.
 */
using System;
using System.IO;
using WeldaLia.Droid;
using Xunit;

namespace WeldaLia.Tests
{
    // The phone's screen and input are the console, so these run one at a time, each in a folder of its own.
    public class AppTests
    {
        /// <summary>
        /// Screens as Phone prints them: the page background after ==, then each visible view in
        /// order. Printed blocks end in \n because Start sets the writer's NewLine to it.
        /// </summary>
        const string MainScreen = "== #C11E2F\nImage frame\n"
            + "Label \"create personalized wallpapers with your name and number on the NormeLin jersey\" #FFFFFF\n"
            + "Button Home\nButton Away\nButton third\nMTAdView\n";
        const string AwayScreen = "== #000000\nEntry \"put your name here\" #FFFFFF\nEntry \"10\" #FFFFFF\nImage splash\nMTAdView\nButton Save\nButton Back\n";
        /// <summary>
        /// The jersey page after a successful save: the entries have become labels holding the
        /// typed name and number.
        /// </summary>
        const string SavedScreen = "== #A3262B\nLabel \"EUSÉBIO\" #FFFFFF\nLabel \"7\" #FFFFFF\nImage splash\nMTAdView\nButton Share\nButton Back\n";
        const string SavedAlert = "[alert NormeLin Wallpaper: Wallpaper saved to your gallery (OK)]";

        readonly string gallery;

        public AppTests()
        {
            // Each test gets a fresh temporary working directory, so Phone.Init creates gallery/
            // there and no file carries over between tests; gallery is resolved to that same path.
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            gallery = Path.GetFullPath("gallery");
        }

        /// <summary>
        /// Sets the OS version that Phone reports, swaps console input for the given lines and
        /// output for a capturing writer, then runs the app. Main returns only once ReadLine gives
        /// null after the last line, so the result holds every screen printed.
        /// </summary>
        static string Start(string androidVersion, params string[] lines)
        {
            Environment.SetEnvironmentVariable("ANDROID_VERSION", androidVersion);
            var screen = new StringWriter { NewLine = "\n" };
            Console.SetIn(new StringReader(string.Join("\n", lines)));
            Console.SetOut(screen);
            MainActivity.Main();
            return screen.ToString();
        }

        [Fact]
        public void StartShowsMainPageAndInterstitial()
        {
            // With no input, the output is exactly the first interstitial followed by the main
            // screen.
            Assert.Equal("[interstitial ca-app-pub-0000000000000000/0000000000]\n" + MainScreen, Start("13"));
        }

        [Fact]
        public void AwayOpensJerseyInItsColours()
        {
            Assert.EndsWith(AwayScreen, Start("13", "Away"));
        }

        [Fact]
        public void BackOpensMainPageThenThirdOpensItsJersey()
        {
            var screens = Start("13", "Away", "Back", "third");
            // Back shows the interstitial again before the main screen, and third then opens its
            // jersey page in other background and text colours.
            Assert.Contains("Button Back\n[interstitial ca-app-pub-0000000000000000/0000000000]\n" + MainScreen, screens);
            Assert.EndsWith("== #FFFFFF\nEntry \"put your name here\" #5A0F23\nEntry \"10\" #5A0F23\nImage splash\nMTAdView\nButton Save\nButton Back\n", screens);
        }

        [Fact]
        public void SaveFromAndroid10CapturesIntoGallery()
        {
            // Entries are filled by name=value lines, and Save asks for storage, which the y line
            // answers. On version 13 the gallery listing comes right after the prompt.
            var screens = Start("13", "Home", "Entry_name=EUSÉBIO", "Entry_nro=7", "Save", "y");
            Assert.Contains("[allow access to storage? y/n]\n[gallery ", screens);
            Assert.EndsWith(SavedAlert + "\n[interstitial ca-app-pub-0000000000000000/1111111111]\n" + SavedScreen, screens);
            // The single saved file is the captured screen text. It holds the filled labels but
            // neither the Save button nor the banner, so those are not visible when the capture is
            // taken.
            var picture = File.ReadAllText(Assert.Single(Directory.GetFiles(gallery)));
            Assert.Contains("Label \"EUSÉBIO\" #FFFFFF\nLabel \"7\" #FFFFFF", picture);
            Assert.DoesNotContain("Save", picture);
            Assert.DoesNotContain("MTAdView", picture);
        }

        [Fact]
        public void SaveBelowAndroid10WritesDatedFile()
        {
            Assert.Contains(SavedAlert, Start("9", "Home", "Save", "y"));
            // Below version 10 the file is named from today's UTC date.
            Assert.True(File.Exists(Path.Combine(gallery, $"NormeLin_wpp{DateTime.UtcNow:yyyyMMdd}.jpg")));
        }

        [Fact]
        public void RefusedPermissionDoesNothing()
        {
            // Answering n shows no alert and writes no file, and the jersey screen is printed
            // again straight after the prompt.
            var screens = Start("13", "Away", "Save", "n");
            Assert.DoesNotContain("[alert", screens);
            Assert.EndsWith("[allow access to storage? y/n]\n" + AwayScreen, screens);
            Assert.Empty(Directory.GetFiles(gallery));
        }

        [Fact]
        public void ShareSendsPictureAndResetsPage()
        {
            var screens = Start("13", "Home", "Entry_name=EUSÉBIO", "Entry_nro=7", "Save", "y", "Share");
            // Share prints the saved picture's text under its MIME type. Afterwards the page shows
            // its entries again, in upper case, and no temp_image.jpg is left in local application
            // data.
            Assert.Contains("[share image/jpeg]\n== #A3262B\nLabel \"EUSÉBIO\" #FFFFFF\nLabel \"7\" #FFFFFF\nImage splash\n[/share]", screens);
            Assert.EndsWith("== #A3262B\nEntry \"PUT YOUR NAME HERE\" #FFFFFF\nEntry \"10\" #FFFFFF\nImage splash\nMTAdView\nButton Save\nButton Back\n", screens);
            Assert.False(File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "temp_image.jpg")));
        }

        [Fact]
        public void FailedSaveAlertsAndOpensMainPage()
        {
            // A directory with the dated file's name makes the write fail, so the app shows an
            // error alert and returns to the main page.
            Directory.CreateDirectory(Path.Combine(gallery, $"NormeLin_wpp{DateTime.UtcNow:yyyyMMdd}.jpg"));
            var screens = Start("9", "Home", "Save", "y");
            Assert.Contains("[alert Erro: Oops. something failed, try again later (OK)]", screens);
            Assert.EndsWith(MainScreen, screens);
        }
    }
}
