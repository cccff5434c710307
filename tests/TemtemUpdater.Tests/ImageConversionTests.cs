/*
 * Round-trips a 3×2 bitmap through ToByteArray and ToDrawingImage and checks that its size and one
 * set pixel survive.
 */
using System.Drawing;
using DortaVo.UI.Imaging;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class ImageConversionTests
    {
        [Fact]
        public void ImageBytes_RoundTrip()
        {
            using (var bitmap = new Bitmap(3, 2))
            {
                bitmap.SetPixel(2, 1, Color.FromArgb(255, 10, 20, 30));

                var bytes = bitmap.ToByteArray();
                // The bytes start with "BM", the BMP file signature, so the array is an encoded
                // file rather than raw pixels.
                Assert.Equal((byte)'B', bytes[0]);
                Assert.Equal((byte)'M', bytes[1]);
                using (var image = (Bitmap)bytes.ToDrawingImage())
                {
                    Assert.Equal(new Size(3, 2), image.Size);
                    Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), image.GetPixel(2, 1).ToArgb());
                }
            }
        }
    }
}
