/*
 * Renders a WPF Visual to an encoded image and writes it to a file, a memory stream or the
 * clipboard. Each export measures the visual's descendant bounds, paints it through a VisualBrush
 * into a DrawingVisual, renders that into a RenderTargetBitmap and encodes one frame in the chosen
 * ExportType. ExportToImage and the clipboard export build on ExportToStreamImage, while the
 * cropped export repeats the same steps with a caller-given bitmap size.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

#endregion

namespace DortaVo.UI
{
    public static class VisualExtension
    {
        /// <summary>
        /// The bitmap is width by height pixels while the visual is drawn at its own bounds size
        /// from the top-left corner, so anything beyond that area is cut off and any leftover area
        /// stays empty.
        /// </summary>
        public static void ExportToCroppedImage(this Visual visual, string filename, int width, int height, ExportType type = ExportType.PNG, double dpi = 96)
        {
            Rect bounds = VisualTreeHelper.GetDescendantBounds(visual);

            RenderTargetBitmap rtb = new RenderTargetBitmap(width, height, dpi, dpi, PixelFormats.Default);
            DrawingVisual dv = new DrawingVisual();
            using (DrawingContext ctx = dv.RenderOpen())
            {
                VisualBrush vb = new VisualBrush(visual);
                // Drawing the brush into a rectangle at the origin moves content whose bounds
                // start elsewhere to the top-left of the image.
                ctx.DrawRectangle(vb, null, new Rect(new System.Windows.Point(), bounds.Size));
            }
            rtb.Render(dv);

            BitmapEncoder encoder;

            // Each of the six formats has its own encoder; any other value throws
            // ArgumentOutOfRangeException before a file is written.
            switch (type)
            {
                case ExportType.PNG:
                    encoder = new PngBitmapEncoder();
                    break;
                case ExportType.BMP:
                    encoder = new BmpBitmapEncoder();
                    break;
                case ExportType.JPEG:
                    encoder = new JpegBitmapEncoder();
                    break;
                case ExportType.WMP:
                    encoder = new WmpBitmapEncoder();
                    break;
                case ExportType.GIF:
                    encoder = new GifBitmapEncoder();
                    break;
                case ExportType.TIFF:
                    encoder = new TiffBitmapEncoder();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }

            encoder.Frames.Add(BitmapFrame.Create(rtb));

            MemoryStream stream = new MemoryStream();

            /* save the data to the stream */
            encoder.Save(stream);

            // The whole encoded image is written in one call, and an existing file is overwritten.
            File.WriteAllBytes(filename, stream.ToArray());
        }

        public static void ExportToImage(this Visual visual, string filename, ExportType type = ExportType.PNG, double dpi = 96)
        {
            File.WriteAllBytes(filename, visual.ExportToStreamImage(type, dpi).ToArray());
        }

        public static MemoryStream ExportToStreamImage(this Visual visual, ExportType type = ExportType.PNG, double dpi = 96)
        {
            Rect bounds = VisualTreeHelper.GetDescendantBounds(visual);

            // Fractional bounds are truncated; for example 120.6 by 40.2 gives a 120 by 40 pixel
            // bitmap.
            RenderTargetBitmap rtb = new RenderTargetBitmap((int)bounds.Width, (int)bounds.Height, dpi, dpi, PixelFormats.Default);
            DrawingVisual dv = new DrawingVisual();
            using (DrawingContext ctx = dv.RenderOpen())
            {
                VisualBrush vb = new VisualBrush(visual);
                ctx.DrawRectangle(vb, null, new Rect(new System.Windows.Point(), bounds.Size));
            }
            rtb.Render(dv);

            BitmapEncoder encoder;

            switch (type)
            {
                case ExportType.PNG:
                    encoder = new PngBitmapEncoder();
                    break;
                case ExportType.BMP:
                    encoder = new BmpBitmapEncoder();
                    break;
                case ExportType.JPEG:
                    encoder = new JpegBitmapEncoder();
                    break;
                case ExportType.WMP:
                    encoder = new WmpBitmapEncoder();
                    break;
                case ExportType.GIF:
                    encoder = new GifBitmapEncoder();
                    break;
                case ExportType.TIFF:
                    encoder = new TiffBitmapEncoder();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }

            encoder.Frames.Add(BitmapFrame.Create(rtb));

            MemoryStream stream = new MemoryStream();

            /* save the data to the stream */
            encoder.Save(stream);

            // Save leaves the position at the end; it is set back to 0 for the reader.
            stream.Position = 0;
            return stream;
        }
        
        public static void ExportToImageInClipboard(this Visual visual, ExportType type = ExportType.PNG, double dpi = 96)
        {
            // The encoded stream is decoded again into a System.Drawing image for the Windows
            // Forms clipboard, so a lossy format such as JPEG also affects the copied image.
            System.Windows.Forms.Clipboard.SetImage(Image.FromStream(visual.ExportToStreamImage(type, dpi)));
        }
    }
}
