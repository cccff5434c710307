/*
 * Makes a WPF BitmapImage XML-serializable by exposing it as a base64 PNG string in a "Data"
 * element, while the image property itself is skipped by XmlSerializer. Reading Serialized encodes
 * the current image and assigning it decodes into a new image, so the conversion runs on every
 * access. Serialize and Load write and read the whole wrapper as an XML file.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace DortaVo.Serialization
{
    [Serializable]
    public class SerializableBitmapImage
    {
        [XmlIgnore]
        public BitmapImage Image { get; set; }
        [XmlElement("Data")]
        public string Serialized
        {
            // A null image is written as an empty string, which the setter turns back into null.
            get => ImageToBase64(Image);
            set => Image = Base64ToImage(value);
        }
        /// <summary>
        /// Default
        /// </summary>
        public SerializableBitmapImage()
        {

        }

        public SerializableBitmapImage(BitmapImage source)
        {
            Image = source;
        }
        private static string ImageToBase64(BitmapSource bitmap)
        {
            if (bitmap is null)
                return string.Empty;
            // Every source is re-encoded as a single-frame PNG, whatever its original format.
            var encoder = new PngBitmapEncoder();
            var bf = BitmapFrame.Create(bitmap);
            encoder.Frames.Add(bf);
            using (var ms = new MemoryStream())
            {
                encoder.Save(ms);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
        private static BitmapImage Base64ToImage(string base64)
        {
            if (string.IsNullOrWhiteSpace(base64))
                return null;
            using (var ms = new MemoryStream(Convert.FromBase64String(base64)))
            {
                var tempBitmapSource = new BitmapImage();
                tempBitmapSource.BeginInit();
                tempBitmapSource.StreamSource = ms;
                // OnLoad reads all pixel data during EndInit, so the image stays usable after the
                // using block disposes the stream.
                tempBitmapSource.CacheOption = BitmapCacheOption.OnLoad;
                tempBitmapSource.EndInit();
                return tempBitmapSource;
            }
        }
        public void Serialize(string path)
        {
            // Any existing file is deleted first, so the file always holds only the new XML.
            if (File.Exists(path))
                File.Delete(path);
            using (var sw = File.CreateText(path))
            {
                var serializer = new XmlSerializer(typeof(SerializableBitmapImage));
                serializer.Serialize(sw, this);
            }
        }
        public static SerializableBitmapImage Load(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("File not found", path);
            using (var fs = File.OpenRead(path))
            {
                var deserializer = new XmlSerializer(typeof(SerializableBitmapImage));
                // A file holding another root type yields null through the as cast, and malformed
                // XML makes the serializer throw.
                return deserializer.Deserialize(fs) as SerializableBitmapImage;
            }
        }
    }
}
