/*
 * Stores a solid brush colour as four nullable byte channels for serialization and rebuilds a
 * SolidColorBrush from them on request.
 */
using System.Windows.Media;

namespace DortaVo.Serialization
{
    public class SerializableBrush
    {
        /// <summary>
        /// Each channel stays null until a brush is read, and a null channel marks the colour as
        /// not captured.
        /// </summary>
        public byte? A { get; set; }
        public byte? R { get; set; }
        public byte? G { get; set; }
        public byte? B { get; set; }

        public SerializableBrush()
        {

        }

        public SerializableBrush(SolidColorBrush brush)
        {
            if (brush is null)
                return;
            // A brush without a Dispatcher, such as a frozen one, is read on the calling thread;
            // otherwise its colour is read synchronously on its own thread.
            if(brush.Dispatcher is null)
            {
                var color = brush.Color;
                A = color.A;
                R = color.R;
                G = color.G;
                B = color.B;
                return;
            }
            brush.Dispatcher.Invoke(() =>
            {
                var color = brush.Color;
                A = color.A;
                R = color.R;
                G = color.G;
                B = color.B;
            });
        }

        public SolidColorBrush GetBrush()
        {
            // Any missing channel, as after the default constructor or a null brush, returns null
            // instead of a colour.
            if (A == null || R == null || G == null || B == null)
                return null;
            return new SolidColorBrush(Color.FromArgb(A.Value, R.Value, G.Value, B.Value));
        }
    }
}
