/*
 * Platform contract for screen capture as bytes, saving bytes to the gallery, AtualizaGaleria, and
 * sharing a file by path and MIME type.
 */
using System.Threading.Tasks;

namespace WeldaLia
{
    public interface IImageService
    {
        Task<byte[]> CaptureScreenshotAsync();
        Task SaveImageToGallery(byte[] imageBytes, string fileName);
        Task AtualizaGaleria();
        Task ShareImage(string filePath, string mimeType);
    }
}
