using System;
using System.IO;
using WeldaLia.Droid;
using Xunit;

namespace WeldaLia.Tests
{
    // The phone's screen and input are the console, so these run one at a time, each in a folder of its own.
    public class AppTests
    {
        const string MainScreen = "== #C11E2F\nImage frame\n"
            + "Label \"create personalized wallpapers with your name and number on the NormeLin jersey\" #FFFFFF\n"
            + "Button Home\nButton Away\nButton third\nMTAdView\n";

        public AppTests()
        {
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        }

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
            Assert.Equal("[interstitial ca-app-pub-0000000000000000/0000000000]\n" + MainScreen, Start("13"));
        }

        [Fact]
        public void AwayOpensJerseyInItsColours()
        {
            Assert.EndsWith("== #000000\nEntry \"put your name here\" #FFFFFF\nEntry \"10\" #FFFFFF\nImage splash\nMTAdView\nButton Save\nButton Back\n",
                Start("13", "Away"));
        }

        [Fact]
        public void BackOpensMainPageThenThirdOpensItsJersey()
        {
            var screens = Start("13", "Away", "Back", "third");
            Assert.Contains("Button Back\n[interstitial ca-app-pub-0000000000000000/0000000000]\n" + MainScreen, screens);
            Assert.EndsWith("== #FFFFFF\nEntry \"put your name here\" #5A0F23\nEntry \"10\" #5A0F23\nImage splash\nMTAdView\nButton Save\nButton Back\n", screens);
        }
    }
}
