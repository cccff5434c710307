/*
 * Tests CustomSerializer's plain and password-protected round trips through files and strings,
 * AESThenHMAC password encryption, and AppDataConfigFile saving and loading. Each file test works
 * in its own TempFolder, removed when its using block ends. PlayerConfig routes the config
 * location to that folder through the static Root field, which the config test sets before its
 * first call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using DortaVo.Cryptography;
using DortaVo.Serialization;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class SerializationTests
    {
        public class Settings
        {
            public string Name { get; set; }
            public int Level { get; set; }
        }

        public class PlayerConfig : AppDataConfigFile
        {
            /// <summary>
            /// Shared by every PlayerConfig instance; ExplicitDirectory returns it and ignores
            /// assignments, so the test's folder decides where configs go.
            /// </summary>
            public static string Root;
            public override string ApplicationDirectory => "TemtemUpdaterTests";
            public override string ExplicitDirectory { get => Root; set { } }
            public int Volume { get; set; }
        }

        [Fact]
        public void SecureFile_RoundTripsOnlyWithItsPassword()
        {
            using (var folder = new TempFolder())
            {
                var path = folder.File("settings.xml");
                CustomSerializer.SerializeToSecureFile(new Settings { Name = "secret name", Level = 4 }, path, "pass");

                // The secure file must not hold the plain text, and a wrong password is expected
                // to fail with a CryptographicException rather than return data.
                Assert.DoesNotContain("secret name", File.ReadAllText(path));
                var read = CustomSerializer.DeserializeFromSecureFile<Settings>(path, "pass");
                Assert.Equal("secret name", read.Name);
                Assert.Equal(4, read.Level);
                Assert.ThrowsAny<CryptographicException>(() => CustomSerializer.DeserializeFromSecureFile<Settings>(path, "wrong"));
            }
        }

        [Fact]
        public void SecureText_DiffersEachTimeAndRefusesShortText()
        {
            // Two encryptions of the same message and password are expected to differ. A 40-byte
            // buffer of zeros is expected to be rejected, and whitespace given to the secure
            // string reader gives null.
            var first = AESThenHMAC.SimpleEncryptWithPassword("message", "pass");
            Assert.NotEqual(first, AESThenHMAC.SimpleEncryptWithPassword("message", "pass"));
            Assert.ThrowsAny<CryptographicException>(() => AESThenHMAC.SimpleDecryptWithPassword(Convert.ToBase64String(new byte[40]), "pass"));
            Assert.Null(CustomSerializer.DeserializeFromSecureString<Settings>(" ", "pass"));
        }

        [Fact]
        public void Files_BackupRefusalAndChecks()
        {
            using (var folder = new TempFolder())
            {
                var path = folder.File("settings.xml");
                File.WriteAllText(path, "old");

                // A failed serialization, and a refusal when deleteIfExists is false and the file
                // exists, both leave the existing content in place.
                Assert.ThrowsAny<Exception>(() => CustomSerializer.SerializeToFile(new Dictionary<string, int>(), path));
                Assert.Equal("old", File.ReadAllText(path));
                Assert.Throws<IOException>(() => CustomSerializer.SerializeToFile(new Settings(), path, deleteIfExists: false));
                Assert.Equal("old", File.ReadAllText(path));
                CustomSerializer.SerializeToFile(new Settings { Level = 2 }, path);
                Assert.Equal(2, CustomSerializer.DeserializeFromFile<Settings>(path).Level);
                var current = Environment.CurrentDirectory;
                // A bare file name resolves against the current directory; the finally block
                // restores it so the code after this sees the directory it had.
                Environment.CurrentDirectory = folder.Path;
                try { CustomSerializer.SerializeToFile(new Settings { Level = 3 }, "bare.xml"); }
                finally { Environment.CurrentDirectory = current; }
                Assert.Equal(3, CustomSerializer.DeserializeFromFile<Settings>(folder.File("bare.xml")).Level);

                // The missing subfolder is not created for the caller, so
                // DirectoryNotFoundException is expected.
                Assert.Throws<DirectoryNotFoundException>(() => CustomSerializer.SerializeToFile(new Settings(), folder.File("missing/a.xml"), false));
                Assert.Throws<FileNotFoundException>(() => CustomSerializer.DeserializeFromFile<Settings>(folder.File("none.xml")));
                Assert.Throws<ArgumentException>(() => CustomSerializer.DeserializeFromFile<Settings>(" "));
                Assert.Throws<ArgumentNullException>(() => CustomSerializer.SerializeToFile<Settings>(null, path));
                // An empty string deserializes to null instead of throwing.
                Assert.Null(CustomSerializer.DeserializeFromString<Settings>(""));
                Assert.Equal("x", CustomSerializer.DeserializeFromString<Settings>(CustomSerializer.SerializeToString(new Settings { Name = "x" })).Name);
            }
        }

        [Fact]
        public void ConfigFile_SavedAndReadBack()
        {
            using (var folder = new TempFolder())
            {
                PlayerConfig.Root = folder.Path;
                Assert.Null(AppDataConfigFile.GetConfig<PlayerConfig>());

                new PlayerConfig { Volume = 7 }.SaveConfig();
                // Configs go under ExplicitDirectory, then ApplicationDirectory, a Config folder
                // and the type name with .cfg; GetConfig gave null before any file existed.
                Assert.True(File.Exists(Path.Combine(folder.Path, "TemtemUpdaterTests", "Config", "PlayerConfig.cfg")));
                Assert.Equal(7, AppDataConfigFile.GetConfig<PlayerConfig>().Volume);

                new PlayerConfig { Volume = 9 }.SaveConfig("pass");
                // A config saved with a password is read back by passing the same password.
                Assert.Equal(9, AppDataConfigFile.GetConfig<PlayerConfig>("pass").Volume);
            }
        }
    }
}
