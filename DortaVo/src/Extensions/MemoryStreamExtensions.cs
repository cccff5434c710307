/*
 * Turns a memory stream holding encoded image data into a WPF ImageSource through a BitmapImage.
 */
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DortaVo.Extensions
{
    public static class MemoryStreamExtensions
    {
        public static ImageSource ToImageSource(this MemoryStream memoryStream)
        {
            var image = new BitmapImage();
            // StreamSource has to be set between BeginInit and EndInit.
            image.BeginInit();
            image.StreamSource = memoryStream;
            image.EndInit();
            return image;
        }
    }
}
