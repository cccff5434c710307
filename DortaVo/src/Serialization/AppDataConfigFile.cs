using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using DortaVo.Extensions;

namespace DortaVo.Serialization
{
    /// <summary>
    /// Store a specific config file into the %AppData% directory,
    /// or to explicit directory if added in the class
    /// </summary>
    public abstract class AppDataConfigFile
    {
        /// <summary>
        /// A complete path to the Config folder, where the file will be stored
        /// </summary>
        internal string ConfigDirectory
            => Path.Combine(ExplicitDirectory.Default(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)), 

                (ApplicationDirectory ?? GetType().Namespace?.Split('.').FirstOrDefault() ?? "DefaultAppDataConfigFolder"), "Config");
        /// <summary>
        /// Example: ApplicationDirectory "MyApp" and class AppSettings give
        /// &lt;root&gt;\MyApp\Config\AppSettings.cfg; a null ApplicationDirectory takes the first
        /// namespace segment, e.g. "DortaVo".
        /// </summary>
        internal string ConfigPath
            => Path.Combine(ConfigDirectory, GetType().Name + ".cfg");
        /// <summary>
        /// The application directory. If null, the first part of the namespace is used
        /// </summary>
        public abstract string ApplicationDirectory { get; }
        /// <summary>
        /// If you don't use a <see cref="ApplicationDirectory"/>, explicitely write your root directory.
        /// If nothing, empty string, will use %AppData%
        /// </summary>
        public virtual string ExplicitDirectory { get; set; }
        /// <summary>
        /// Make a request to the file if it exists and instanciate it
        /// </summary>
        /// <typeparam name="T">The appdataconfigfile</typeparam>
        public static T GetConfig<T>() where T : AppDataConfigFile, new()
        {
            // This instance exists only to compute the path, since ConfigDirectory depends on the
            // overridden ApplicationDirectory and ExplicitDirectory.
            var temp = new T();
            var dir = temp.ConfigDirectory;
            // The folder is created even when only reading.
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            var file = temp.ConfigPath;
            // Returns null, not a new instance, when no file exists yet.
            return (File.Exists(file))
                ? CustomSerializer.DeserializeFromFile<T>(file)
                : default(T);
        }
        /// <summary>
        /// Make a request to the file if it exists and instanciate it with a specific password crypto
        /// </summary>
        public static T GetConfig<T>(string password) where T : AppDataConfigFile, new()
        {
            var temp = new T();
            var dir = temp.ConfigDirectory;
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            var file = temp.ConfigPath;
            // The file must have been saved with SaveConfig(password) using the same password.
            return (File.Exists(file))
                ? CustomSerializer.DeserializeFromSecureFile<T>(file, password)
                : default(T);
        }
    }
}
