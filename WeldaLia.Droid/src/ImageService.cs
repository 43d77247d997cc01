/*
 * Android side of IImageService, registered with Xamarin.Forms' DependencyService by the assembly
 * attribute so shared code can resolve it. Each method does its work synchronously through Phone
 * and returns a task that is already complete, so awaiting it never yields.
 */
using System.Threading.Tasks;
using WeldaLia.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Dependency(typeof(ImageService))]
namespace WeldaLia.Droid
{
    public class ImageService : IImageService
    {
        public Task<byte[]> CaptureScreenshotAsync() => Task.FromResult(Phone.Capture());

        public Task SaveImageToGallery(byte[] imageBytes, string fileName)
        {
            Phone.SaveToGallery(imageBytes, fileName);
            return Task.CompletedTask;
        }

        public Task AtualizaGaleria()
        {
            Phone.ScanMedia();
            return Task.CompletedTask;
        }

        public Task ShareImage(string filePath, string mimeType)
        {
            Phone.Share(filePath, mimeType);
            return Task.CompletedTask;
        }
    }
}
