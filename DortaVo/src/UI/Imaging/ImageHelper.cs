/*
 * Builds a BitmapImage from a relative path and returns it either as that type or as an
 * ImageSource.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DortaVo.UI.Imaging
{
    public static class ImageHelper
    {
        public static ImageSource ImageSourceFromPath(string path)
        {
            return BitmapImageFromPath(path);
        }

        public static BitmapImage BitmapImageFromPath(string path)
        {
            BitmapImage retVal = new BitmapImage();

            retVal.BeginInit();
            retVal.UriSource = new Uri(path, UriKind.Relative);
            retVal.CacheOption = BitmapCacheOption.OnLoad;
            // IgnoreImageCache decodes the file again instead of reusing a cached image for the
            // same URI, so changes on disk show.
            retVal.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            retVal.EndInit();

            return retVal;
        }
    }
}
