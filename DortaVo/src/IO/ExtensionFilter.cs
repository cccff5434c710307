/*
 * Builds an extension filter from a text file in which each line is a display name, a colon, then
 * extensions separated by semicolons; FromFile is the only way to create an instance, and it fills
 * the name-to-extensions dictionary.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DortaVo.IO
{
    public class ExtensionFilter : IExtensionfilter
    {
        public Dictionary<string, string[]> NameExtensionsDictionary { get; private set; }

        private ExtensionFilter()
        {
        }

        public static ExtensionFilter FromFile(string path)
        {
            var res = new ExtensionFilter { NameExtensionsDictionary = new Dictionary<string, string[]>() };

            using (var sr = File.OpenText(path))
            {
                while (!sr.EndOfStream)
                {
                    var line = sr.ReadLine();
                    var name = line?.Split(':').FirstOrDefault();
                    if (name != null)
                    {
                        // A line without a colon, including an empty one, throws here, text after
                        // a second colon is dropped, and a repeated name makes Add throw.
                        var filters = line.Split(':')[1].Split(';');

                        res.NameExtensionsDictionary.Add(name, filters);
                    }

                }
            }

            return res;
        }
    }
}
