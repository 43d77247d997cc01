/*
 * Lets the user type a name and number onto a styled page, then captures the screen as an image to
 * save to the gallery or to share. The constructor stores season and model and styles the page
 * through MontaTela, which also loads an interstitial ad. Before each capture, PreparaPrint hides
 * the ad and buttons so the image holds none of them; for season 2023 it also swaps the entries
 * for labels carrying their text. After sharing, ResetaTela restores the editing controls and
 * default text. Saving shows Share and keeps capture state, so Share normally follows Save.
 */
using System;
using System.IO;
using MarcTron.Plugin;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Plugin.Screenshot;
using Xamarin.Forms.PlatformConfiguration;

namespace WeldaLia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Jersey : ContentPage
    {
        /// <summary>
        /// Season and model chosen by the caller; only season 2023 changes colours or swaps entries
        /// and labels, and other seasons only hide and show the ad and buttons.
        /// </summary>
        int ano, tipo;
        public Jersey(int temporada, int modelo)
        {
            InitializeComponent();
            ano = temporada;
            tipo = modelo;
            MontaTela();
        }
        private void MontaTela()
        {
            if (ano == 2023)
            {
                // Models 1 and 2 use white text on a coloured or black background, and model 3
                // uses dark text on white; any other model keeps the XAML colours.
                switch (tipo)
                {
                    case 1:
                        BackgroundColor = Color.FromHex("#A3262B");
                        Entry_name.TextColor = Color.FromHex("#fff");
                        Label_name.TextColor = Color.FromHex("#fff");
                        Label_nro.TextColor = Color.FromHex("#fff");
                        Entry_nro.TextColor = Color.FromHex("#fff");
                        break;
                    case 2:
                        BackgroundColor = Color.FromHex("#000");
                        Entry_name.TextColor = Color.FromHex("#fff");
                        Label_name.TextColor = Color.FromHex("#fff");
                        Label_nro.TextColor = Color.FromHex("#fff");
                        Entry_nro.TextColor = Color.FromHex("#fff");
                        break;
                    case 3:
                        BackgroundColor = Color.FromHex("#fff");
                        Entry_name.TextColor = Color.FromHex("#5A0F23");
                        Label_name.TextColor = Color.FromHex("#5A0F23");
                        Label_nro.TextColor = Color.FromHex("#5A0F23");
                        Entry_nro.TextColor = Color.FromHex("#5A0F23");
                        break;
                }
                
            }
            // Loaded here so the ShowInterstitial calls after saving or sharing have an ad loaded
            // to show.
            CrossMTAdmob.Current.LoadInterstitial("ca-app-pub-0000000000000000/1111111111");           
            
        }
        private void PreparaPrint() 
        {                        

            if (ano == 2023)
            {
                Entry_nro.IsVisible = false;
                Entry_name.IsVisible = false;
                Label_name.IsVisible = true;
                Label_nro.IsVisible = true;
                // Copies the typed text into the labels, since the entries are hidden for the
                // capture.
                Label_name.Text = Entry_name.Text;
                Label_nro.Text = Entry_nro.Text;                               
                
            }
            admob.IsVisible = false;
            Btn_Save.IsVisible = false;
            Btn_Share.IsVisible = false;
            Btn_Voltar.IsVisible = false;
        }
        private void ResetaTela()
        {
            if (ano == 2023)
            {
                Entry_nro.IsVisible = true;
                Entry_name.IsVisible = true;
                Label_name.IsVisible = false;
                Label_nro.IsVisible = false;
                // Overwrites whatever the user typed with the default name and the number 10.
                Entry_name.Text = "PUT YOUR NAME HERE";
                Entry_nro.Text = "10";
            }
            admob.IsVisible = true;
            Btn_Save.IsVisible = true;
            // Share stays hidden until a later save shows it again.
            Btn_Share.IsVisible = false;
            Btn_Voltar.IsVisible = true;
            CrossMTAdmob.Current.ShowInterstitial();

        }
        async private void Btn_Save_Clicked(object sender, EventArgs e)
        {
            var imageService = DependencyService.Get<IImageService>();

            IPermissionService _imageAccess = DependencyService.Get<IPermissionService>(); //If using Dependency Services   
            // When permission is refused or no image service is registered, the click does nothing
            // at all.
            var dado = await _imageAccess.RequestStoragePermissions();
            var v = DeviceInfo.Version.Major;
            if (dado == true && imageService != null)
            {
                try
                {
                    // Older versions capture through the injected service and save the bytes under
                    // a name built here; newer ones let the screenshot plugin capture and save in
                    // one call.
                    if (v < 10) // Android <= 9
                    {
                        PreparaPrint();
                        var imageBytes = await imageService.CaptureScreenshotAsync();
                        var title = "NormeLin_wpp";
                        // The name is the title plus the UTC date as yyyyMMdd, so every save on
                        // the same day builds the same name.
                        string fileName = $"{title}{DateTime.UtcNow.Date:yyyyMMdd}.jpg";
                        await imageService.SaveImageToGallery(imageBytes, fileName);
                    }
                    else // Android 10+
                    {
                        PreparaPrint();
                        await CrossScreenshot.Current.CaptureAndSaveAsync();
                    }
                    // Runs after either branch so the new image shows up in the gallery.
                    await imageService.AtualizaGaleria();
                    // Btn_Save stays hidden and the labels stay in place of the entries, leaving
                    // the page in capture state for Share.
                    Btn_Share.IsVisible = true;
                    Btn_Voltar.IsVisible = true;
                    admob.IsVisible = true;
                    await DisplayAlert("NormeLin Wallpaper", "Wallpaper saved to your gallery", "OK");
                    CrossMTAdmob.Current.ShowInterstitial();
                }
                catch
                {
                    // Any failure sends the user back to MainPage instead of restoring this page.
                    await DisplayAlert("Erro", "Oops. something failed, try again later", "OK");
                    Application.Current.MainPage = new MainPage();
                }
            }
        }            
        async private void Btn_Share_Clicked(object sender, EventArgs e)
        {            
            PreparaPrint();            
            var imageService = DependencyService.Get<IImageService>();            
            if (imageService != null)
            {
                try
                {
                    var imageBytes = await imageService.CaptureScreenshotAsync();
                    // A fixed file name in local app data, overwritten by each share and deleted
                    // once ShareImage returns.
                    string tempFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "temp_image.jpg");
                    File.WriteAllBytes(tempFilePath, imageBytes);
                    await imageService.ShareImage(tempFilePath, "image/jpeg");
                    CrossMTAdmob.Current.ShowInterstitial();
                    File.Delete(tempFilePath);
                }
                catch
                {
                    await DisplayAlert("Erro", "Ih Oops. something failed, try again later", "OK");
                    Application.Current.MainPage = new MainPage();
                }                
            }                        
            // Runs whether sharing succeeded or failed, or no service existed, returning the page
            // to editing.
            ResetaTela();
        }
        private void Btn_Voltar_Clicked(object sender, EventArgs e)
        {
            // Replaces the whole main page, so this page and its typed text are discarded.
            Application.Current.MainPage = new MainPage();
        }
    }
}
