using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DortaVo.Cryptography
{
    /// <summary>
    /// Password-based authenticated encryption: AES-256-CBC, then HMAC-SHA256 over the whole
    /// message. Both keys are derived from the password (PBKDF2) with their own random salt. The
    /// Base64 text holds: cipher key salt, authentication key salt, IV, cipher text, tag.
    /// </summary>
    public static class AESThenHMAC
    {
        private const int SaltLength = 16, KeyLength = 32, IvLength = 16, TagLength = 32, Iterations = 10000;

        public static string SimpleEncryptWithPassword(string secretMessage, string password)
        {
            if (secretMessage == null)
                throw new ArgumentNullException(nameof(secretMessage));
            var cryptSalt = RandomBytes(SaltLength);
            var authSalt = RandomBytes(SaltLength);
            var iv = RandomBytes(IvLength);
            var plain = Encoding.UTF8.GetBytes(secretMessage);
            byte[] cipher;
            using (var aes = CreateAes(password, cryptSalt, iv))
            using (var encryptor = aes.CreateEncryptor())
                cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
            var body = cryptSalt.Concat(authSalt).Concat(iv).Concat(cipher).ToArray();
            return Convert.ToBase64String(body.Concat(ComputeTag(password, authSalt, body, body.Length)).ToArray());
        }

        /// <summary>
        /// Throws CryptographicException when the tag does not match: a wrong password or an
        /// altered message. Nothing is decrypted before the tag is checked.
        /// </summary>
        public static string SimpleDecryptWithPassword(string encryptedMessage, string password)
        {
            var message = Convert.FromBase64String(encryptedMessage);
            var headerLength = 2 * SaltLength + IvLength;
            var bodyLength = message.Length - TagLength;
            if (bodyLength < headerLength)
                throw new CryptographicException("The message is too short");
            var tag = ComputeTag(password, message.Skip(SaltLength).Take(SaltLength).ToArray(), message, bodyLength);
            // Every byte is compared, so the time taken does not tell where a mismatch is.
            var difference = 0;
            for (var i = 0; i < TagLength; i++)
                difference |= tag[i] ^ message[bodyLength + i];
            if (difference != 0)
                throw new CryptographicException("Wrong password or altered message");
            using (var aes = CreateAes(password, message.Take(SaltLength).ToArray(), message.Skip(2 * SaltLength).Take(IvLength).ToArray()))
            using (var decryptor = aes.CreateDecryptor())
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(message, headerLength, bodyLength - headerLength));
        }

        private static byte[] RandomBytes(int length)
        {
            var bytes = new byte[length];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }

        private static byte[] DeriveKey(string password, byte[] salt)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, Iterations))
                return pbkdf2.GetBytes(KeyLength);
        }

        private static Aes CreateAes(string password, byte[] salt, byte[] iv)
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = DeriveKey(password, salt);
            aes.IV = iv;
            return aes;
        }

        private static byte[] ComputeTag(string password, byte[] authSalt, byte[] message, int length)
        {
            using (var hmac = new HMACSHA256(DeriveKey(password, authSalt)))
                return hmac.ComputeHash(message, 0, length);
        }
    }
}
