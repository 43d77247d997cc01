/*
 * Loads and shows an interstitial ad when the page is built, then on each of three button taps
 * shows the ad again and replaces the app's root page with a Jersey page made from 2023 and 1, 2
 * or 3.
 */
using MarcTron.Plugin;
using System;
using Xamarin.Forms;

namespace WeldaLia
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();

            CrossMTAdmob.Current.LoadInterstitial("ca-app-pub-0000000000000000/0000000000");

            CrossMTAdmob.Current.ShowInterstitial();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
            // Assigning MainPage swaps out the whole root page, so this page is not kept
            // underneath to go back to.
            Application.Current.MainPage = new Jersey(2023, 1);
        }

        private void Button_Clicked_1(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();

            Application.Current.MainPage = new Jersey(2023, 2);
        }

        private void Button_Clicked_2(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();

            Application.Current.MainPage = new Jersey(2023, 3);
        }
    }
}
