using System.Security.Cryptography;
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

        [Fact]
        public void SecureFile_RoundTripsOnlyWithItsPassword()
        {
            using (var folder = new TempFolder())
            {
                var path = folder.File("settings.xml");
                CustomSerializer.SerializeToSecureFile(new Settings { Name = "secret name", Level = 4 }, path, "pass");

                Assert.DoesNotContain("secret name", System.IO.File.ReadAllText(path));
                var read = CustomSerializer.DeserializeFromSecureFile<Settings>(path, "pass");
                Assert.Equal("secret name", read.Name);
                Assert.Equal(4, read.Level);
                Assert.ThrowsAny<CryptographicException>(() => CustomSerializer.DeserializeFromSecureFile<Settings>(path, "wrong"));
            }
        }
    }
}
