/*
 * Writes objects as XML text to strings or files, optionally passed through AESThenHMAC password
 * encryption, and reads them back. Every file write goes through DefaultFileSerializationWrapper,
 * which checks the arguments, prepares the folder, moves any existing file to a temporary backup,
 * runs the write, and restores the backup if the write throws. Each file read first runs
 * DoDefaultCheck and then passes the whole text to the matching string method, so file and string
 * reads share one parsing path.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using DortaVo.Cryptography;
using DortaVo.Extensions;

namespace DortaVo.Serialization
{
    public class CustomSerializer
    {
        /// <summary>
        /// Shared guard around a file write, where the action must create the file at path itself.
        /// With deleteIfExists false, an existing file raises IOException before anything is
        /// changed. With createDirectoryIfNotExist false, a missing folder raises
        /// DirectoryNotFoundException.
        /// </summary>
        private static void DefaultFileSerializationWrapper<T>(T item, string path, Action serializationAction,
            bool createDirectoryIfNotExist = true, bool deleteIfExists = true)
        {
            if (item is null)
                throw new ArgumentNullException(nameof(item), "Item cannot be null");

            if (path.IsNullOrWhiteSpace())
                throw new ArgumentException("You must give the path");
            // The full path gives a bare file name the current directory as its folder.
            var directoryName = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(directoryName))
            {
                if (createDirectoryIfNotExist)
                    Directory.CreateDirectory(directoryName);
                else
                    throw new DirectoryNotFoundException('"' + directoryName + "\" does not exists");
            }
            var tempFileName = Guid.NewGuid().ToString();
            var oldFilePath = string.Empty;
            var needBackup = File.Exists(path);
            if (needBackup)
            {
                if (!deleteIfExists)
                    throw new IOException('"' + path + "\" already exists");
                // The existing file is copied to a GUID-named file in the system temp folder and
                // then deleted, so the action always writes a fresh file while the old content
                // stays recoverable.
                oldFilePath = Path.Combine(Path.GetTempPath(), tempFileName);
                File.Copy(path, oldFilePath);
                File.Delete(path);
            }
            try
            {
                serializationAction.Invoke();
            }
            catch
            {
                // On any exception the partly written file is removed, the backup (if one was
                // taken) is copied back and deleted, and the original exception is rethrown with
                // its stack trace intact.
                if (File.Exists(path))
                    File.Delete(path);
                if (!oldFilePath.IsNullOrWhiteSpace())
                {
                    File.Copy(oldFilePath, path);
                    File.Delete(oldFilePath);
                }
                throw;
            }
            // Reached only after a successful write, when the backup is no longer needed.
            if (!oldFilePath.IsNullOrWhiteSpace())
                File.Delete(oldFilePath);
        }
        public static string SerializeToString<T>(T item)
        {
            using (var sw = new StringWriter())
            {
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(sw, item);
                return sw.ToString();
            }
        }
        public static string SerializeToSecureString<T>(T item, string password)
        {
            using (var sw = new StringWriter())
            {
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(sw, item);
                // The XML text is what gets encrypted, so a reader needs the same password before
                // any XML parsing can happen.
                return AESThenHMAC.SimpleEncryptWithPassword(sw.ToString(), password);
            }
        }
        public static void SerializeToFile<T>(T item, string path, bool createDirectoryIfNotExist = true, bool deleteIfExists = true)
            => DefaultFileSerializationWrapper(item, path, () =>
            {
                // The wrapper has already moved any old file aside, so this always creates a new
                // file.
                using (var sw = File.CreateText(path))
                {
                    sw.Write(SerializeToString(item));
                }
            }, createDirectoryIfNotExist, deleteIfExists);
        public static void SerializeToSecureFile<T>(T item, string path, string password, bool createDirectoryIfNotExist = true, bool deleteIfExists = true)
            => DefaultFileSerializationWrapper(item, path, () =>
            {
                using (var sw = File.CreateText(path))
                {
                    sw.Write(SerializeToSecureString(item, password));
                }
            }, createDirectoryIfNotExist, deleteIfExists);
        public static T DeserializeFromString<T>(string data) where T : class
        {
            // Blank input gives null instead of a parse error, and a document that deserializes to
            // something other than T also becomes null through the as cast.
            if (data.IsNullOrWhiteSpace())
                return default;
            using (var sr = new StringReader(data))
            {
                var deserializer = new XmlSerializer(typeof(T));
                return deserializer.Deserialize(sr) as T;
            }
        }
        public static T DeserializeFromSecureString<T>(string data, string password) where T : class
        {
            if (string.IsNullOrWhiteSpace(data))
                return default;
            // The decrypted text is what gets parsed; the raw stored text is never read as XML.
            using (var sr = new StringReader(AESThenHMAC.SimpleDecryptWithPassword(data, password)))
            {
                var deserializer = new XmlSerializer(typeof(T));
                return deserializer.Deserialize(sr) as T;
            }
        }
        public static T DeserializeFromFile<T>(string path) where T : class
        {
            // Throws for a blank path or a missing file, while an existing empty file returns null
            // through DeserializeFromString.
            DoDefaultCheck(path);
            using (var sr = File.OpenText(path))
            {
                return DeserializeFromString<T>(sr.ReadToEnd());
            }
        }
        public static T DeserializeFromSecureFile<T>(string path, string password) where T : class
        {
            DoDefaultCheck(path);
            using (var sr = File.OpenText(path))
            {
                return DeserializeFromSecureString<T>(sr.ReadToEnd(), password);
            }
        }

        private static void DoDefaultCheck(string path)
        {
            if (path.IsNullOrWhiteSpace())
                throw new ArgumentException("Path is empty", nameof(path));

            if (!File.Exists(path))
                throw new FileNotFoundException('"' + path + "\" does not exists");
        }
    }
}
