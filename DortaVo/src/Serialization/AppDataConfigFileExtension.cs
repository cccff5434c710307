using System.IO;
using System.Runtime.CompilerServices;

namespace DortaVo.Serialization
{
    public static class AppDataConfigFileExtension
    {
        /// <summary>
        /// Save this into the return instance of <see cref="AppDataConfigFile.ApplicationDirectory"/>
        /// </summary>
        public static void SaveConfig<T>(this T item)
            where T : AppDataConfigFile
        {
            // The folder is created before saving, and the existing file is replaced because
            // deleteIfExists is passed as true.
            var name = item.ConfigDirectory;
            if (!Directory.Exists(name))
                Directory.CreateDirectory(name);
            CustomSerializer.SerializeToFile(item, item.ConfigPath, true, true);
        }
        /// <summary>
        /// Save this into the return instance of <see cref="AppDataConfigFile.ApplicationDirectory"/> with password cryptography
        /// </summary>
        public static void SaveConfig<T>(this T item, string password)
            where T : AppDataConfigFile
        {
            var name = item.ConfigDirectory;
            if (!Directory.Exists(name))
                Directory.CreateDirectory(name);
            // The encrypted file can only be read back through GetConfig with the same password.
            CustomSerializer.SerializeToSecureFile(item, item.ConfigPath, password, true, true);
        }
    }
}
