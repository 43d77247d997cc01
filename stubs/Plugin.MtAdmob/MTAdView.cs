// Stand-in for the MarcTron AdMob plugin's banner: a plain view that the phone shows by its type's name.
using Xamarin.Forms;

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : View
    {
        public string AdsId { get; set; }
    }
}
