using System;
using System.Collections.Generic;
using System.IO;

namespace DortaVo.IO
{
    public class EkPath
    {
        /// <summary>
        /// The special folder comes first, then the segments; null segments give the folder alone.
        /// Path.Combine drops earlier parts when a later segment is rooted.
        /// </summary>
        public static string From(Environment.SpecialFolder folder, params string[] paths)
        {
            var l = new List<string>
            {
                Environment.GetFolderPath(folder)
            };
            if (paths != null)
                l.AddRange(paths);
            return Path.Combine(l.ToArray());
        }

        /// <summary>
        /// create a directory if its not already created
        /// </summary>
        /// <param name="path"></param>
        public static void CreateDirectoryIfNotExists(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Completely delete a dictory, dependencies and all files
        /// </summary>
        /// <param name="path"></param>
        public static void DirectoryCompleteDelete(string path)
        {
            // The directory is emptied first because the non-recursive Directory.Delete throws on
            // a non-empty directory.
            CleanDirectory(path);
            Directory.Delete(path);
        }


        /// <summary>
        /// Delete all files and subdirectories without deleting the directory itself.
        /// 
        /// (regarding this, following method is equivalent:
        ///  method1(path, true) === method2(path) + Directory.Create(path)
        /// ) 
        /// </summary>
        /// <param name="path"></param>
        public static void CleanDirectory(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                throw new ArgumentException("Path cannot be null or empty", "path");

            if (!Directory.Exists(path))
                throw new DirectoryNotFoundException("No directory at path = " + path);

            foreach (var file in Directory.GetFiles(path))
                File.Delete(file);

            // Depth-first recursion. A file that cannot be deleted throws and stops the cleanup
            // partway, leaving what remains.
            foreach (var dir in Directory.GetDirectories(path))
                EkPath.DirectoryCompleteDelete(dir);
        }
    }
}
