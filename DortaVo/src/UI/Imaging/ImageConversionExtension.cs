/*
 * Converts between System.Drawing images and WPF image types, and between System.Drawing images
 * and byte arrays, by encoding through in-memory streams or by copying raw pixels.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BitmapSource = System.Windows.Media.Imaging.BitmapSource;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace DortaVo.UI.Imaging
{
    public static class ImageConversionExtension
    {
        public static ImageSource ToImageSource(this Image img)
        {
            MemoryStream memorystream = new MemoryStream();

            img.Save(memorystream, ImageFormat.Png); 
            // Save leaves the stream at its end, where BitmapImage would find no data, so it is
            // rewound first.
            memorystream.Position = 0;
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = memorystream;
            bitmapImage.EndInit();
            return bitmapImage;
        }

        public static Bitmap ToDrawingBitmap(this BitmapSource source)
        {
            Bitmap bitmap = new Bitmap(source.PixelWidth, source.PixelHeight, PixelFormat.Format32bppPArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(System.Drawing.Point.Empty, bitmap.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
            // Int32Rect.Empty copies the whole source into a buffer of Height rows of Stride
            // bytes. CopyPixels does no format conversion, so colours come out right only for
            // sources already in premultiplied 32-bit BGRA.
            source.CopyPixels(Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
            bitmap.UnlockBits(data);
            return bitmap;
        }

        public static byte[] ToByteArray(this Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            // Encoded as BMP, so ToDrawingImage can read the bytes back with Image.FromStream.
            imageIn.Save(ms, ImageFormat.Bmp);
            return ms.ToArray();
        }

        public static Image ToDrawingImage(this byte[] byteArrayIn)
        {
            MemoryStream ms = new MemoryStream(byteArrayIn);
            return Image.FromStream(ms);
        }
    }
}
