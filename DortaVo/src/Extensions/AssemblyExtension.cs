/*
 * Two reflection helpers on an assembly: one reads an embedded manifest resource as text, and the
 * other builds a file path rooted at the assembly's own folder.
 */
using System.IO;
using System.Reflection;

namespace DortaVo.Extensions
{
    public static class AssemblyExtension
    {
        public static string ReadFileResource(this Assembly assembly, string resourceName)
        {
            var sr = new StreamReader(assembly.GetManifestResourceStream(resourceName));
            var retour = sr.ReadToEnd();
            sr.Close();
            return retour;
        }

        public static string From(this Assembly assembly, params string[] paths)
        {
            var args = new string[paths.Length + 1];
            // Putting the assembly folder first means From("data", "a.txt") yields that folder,
            // then data, then a.txt.
            args[0] = Path.GetDirectoryName(assembly.Location);
            paths.CopyTo(args, 1);
            return Path.Combine(args);
        }
    }
}
