/*
 * Extension overloads that swap an Image's source either at once or with a fade-out to 0, a swap
 * and a fade-in to a target opacity. Each overload leads to the five-argument ImageSource version.
 * The string overloads first load a BitmapImage from a relative path, and the shorter overloads
 * fill in zero timings, the image's current opacity or no callback. Work on the image goes through
 * Dispatcher.Invoke, which blocks until the UI thread has run it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace DortaVo.UI.ImageExtension
{
    public static class ImageExtension
    {
        /// <summary>
        /// delay is the seconds before the change starts, fadeTime the seconds for each half of the
        /// fade, and opacity the final value. In the immediate case onComplete runs on the calling
        /// thread after Invoke returns; otherwise it runs when the fade-in completes.
        /// </summary>
        public static void ChangeSource(this Image image, ImageSource source, double delay, double fadeTime, double opacity, Action onComplete)
        {
            // Values within 0.00001 of zero count as zero. With both at zero the source and the
            // opacity are set directly at DataBind priority (a held fade is released first so the
            // opacity shows), then onComplete is called.
            if (Math.Abs(delay) < 0.00001 && Math.Abs(fadeTime) < 0.00001) // Little hack not to check delay is 0 & fadeTime is 0
            {
                image.Dispatcher.Invoke(() =>
                {
                    image.Source = source;
                    image.BeginAnimation(UIElement.OpacityProperty, null);
                    image.Opacity = opacity;
                }, DispatcherPriority.DataBind);
                onComplete?.Invoke();
                return;
            }
            // Neither animation sets From, so each starts from the opacity it finds. After a
            // fade-out the fade-in starts at once.
            DoubleAnimation fadeInAnimation = new DoubleAnimation
            {
                To = opacity,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromSeconds(fadeTime)
            };
            fadeInAnimation.Completed += (sender, args) =>
            {
                onComplete?.Invoke();
            };

            image.Dispatcher.Invoke(() =>
            {
                // With an old image it stays for delay seconds, fades to 0 over fadeTime, then
                // swaps and fades in over fadeTime. Example: delay 1 and fadeTime 0.5 give the
                // swap at 1.5 s and full opacity at 2 s.
                if (image.Source != null)
                {
                    DoubleAnimation fadeOutAnimation = new DoubleAnimation
                    {
                        To = 0,
                        BeginTime = TimeSpan.FromSeconds(delay),
                        Duration = TimeSpan.FromSeconds(fadeTime)
                    };
                    fadeOutAnimation.Completed += (o, e) =>
                    {
                        // Swapping while the opacity is 0 hides the change of picture.
                        image.Dispatcher.Invoke(() => image.Source = source);
                        image.BeginAnimation(UIElement.OpacityProperty, fadeInAnimation);
                    };
                    image.BeginAnimation(UIElement.OpacityProperty, fadeOutAnimation);
                }
                else
                {
                    // With no old image nothing fades out: the new source is set hidden and faded
                    // in after delay, so the example above ends at 1.5 s.
                    image.Opacity = 0.0;
                    image.Source = source;
                    fadeInAnimation.BeginTime = TimeSpan.FromSeconds(delay);
                    image.BeginAnimation(UIElement.OpacityProperty, fadeInAnimation);
                }
            });
        }

        public static void ChangeSource(this Image image, string path, double delay, double fadeTime, double opacity, Action onComplete)
        {
            // A null path passes a null ImageSource, fading the current picture out to an empty
            // Image; the cast picks the ImageSource overload.
            if (path != null)
            {
                BitmapImage objBitmapImage = new BitmapImage();
                objBitmapImage.BeginInit();
                // The path must parse as a relative URI; OnLoad keeps the decoded image in memory
                // instead of reading the file on demand.
                objBitmapImage.UriSource = new Uri(path, UriKind.Relative);
                objBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                objBitmapImage.EndInit();
                image.ChangeSource(objBitmapImage, delay, fadeTime, opacity, onComplete);
            }
            else
                image.ChangeSource((ImageSource)null, delay, fadeTime, opacity, onComplete);
        }

        #region Smaller options

        public static void ChangeSource(this Image image, ImageSource imageSource, double delay, double fadeTime, double opacity)
        {
            image.ChangeSource(imageSource, delay, fadeTime, opacity, null);
        }

        public static void ChangeSource(this Image image, string path, double delay, double fadeTime, double opacity)
        {
            image.ChangeSource(path, delay, fadeTime, opacity, null);
        }

        /// <summary>
        /// Overloads without an opacity read the image's opacity at call time and use it as the
        /// fade-in target.
        /// </summary>
        public static void ChangeSource(this Image image, ImageSource imageSource, double delay, double fadeTime, Action onComplete)
        {
            image.ChangeSource(imageSource, delay, fadeTime, image.Opacity, onComplete);
        }

        public static void ChangeSource(this Image image, string path, double delay, double fadeTime, Action onComplete)
        {
            image.ChangeSource(path, delay, fadeTime, image.Opacity, onComplete);
        }

        public static void ChangeSource(this Image image, ImageSource imageSource, double delay, double fadeTime)
        {
            image.ChangeSource(imageSource, delay, fadeTime, image.Opacity, null); 
        }

        public static void ChangeSource(this Image image, string path, double delay, double fadeTime)
        {
            image.ChangeSource(path, delay, fadeTime, image.Opacity, null);
        }

        /// <summary>
        /// Both timings are 0, so the source is swapped at once, then onComplete is invoked.
        /// </summary>
        public static void ChangeSource(this Image image, ImageSource imageSource, Action onComplete)
        {
            image.ChangeSource(imageSource, 0, 0, image.Opacity, onComplete);
        }

        public static void ChangeSource(this Image image, string path, Action onComplete)
        {
            image.ChangeSource(path, 0, 0, image.Opacity, onComplete);
        }
        /// <summary>
        /// Overloads with only an opacity pass zero timings, so the source and opacity are set at
        /// once with no callback.
        /// </summary>
        public static void ChangeSource(this Image image, ImageSource imageSource, double opacity)
        {
            image.ChangeSource(imageSource, 0, 0, opacity, null);
        }

        public static void ChangeSource(this Image image, string path, double opacity)
        {
            image.ChangeSource(path, 0, 0, opacity, null);
        }

        public static void ChangeSource(this Image image, ImageSource imageSource)
        {
            image.ChangeSource(imageSource, 0, 0, image.Opacity, null);
        }

        public static void ChangeSource(this Image image, string path)
        {
            image.ChangeSource(path, 0, 0, image.Opacity, null);
        }

        #endregion
    }
}
