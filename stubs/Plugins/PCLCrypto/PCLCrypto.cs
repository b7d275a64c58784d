// Stand-in for the PCLCrypto package (not served here): the members the security part calls,
// handed on to System.Security.Cryptography (PBKDF2-SHA1, AES-CBC-PKCS7 with a zero IV where none
// is given, MD5, random bytes).
using System.Security.Cryptography;

namespace PCLCrypto
{
    /// <summary>
    /// Only one member, where PCLCrypto's enum names many algorithms.
    /// </summary>
    public enum SymmetricAlgorithm
    {
        AesCbcPkcs7
    }

    public enum HashAlgorithm
    {
        Md5
    }

    public interface ICryptographicKey
    {
        byte[] KeyMaterial { get; }
    }

    public static class NetFxCrypto
    {
        public static readonly DeriveBytesProvider DeriveBytes = new DeriveBytesProvider();
    }

    public class DeriveBytesProvider
    {
        public byte[] GetBytes(string password, byte[] salt, int iterations, int countBytes)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
                return pbkdf2.GetBytes(countBytes);
        }
    }

    public static class WinRTCrypto
    {
        public static readonly SymmetricKeyAlgorithmProviderFactory SymmetricKeyAlgorithmProvider = new SymmetricKeyAlgorithmProviderFactory();
        public static readonly HashAlgorithmProviderFactory HashAlgorithmProvider = new HashAlgorithmProviderFactory();
        public static readonly CryptographicEngineProvider CryptographicEngine = new CryptographicEngineProvider();
        public static readonly CryptographicBufferProvider CryptographicBuffer = new CryptographicBufferProvider();
    }

    public class SymmetricKeyAlgorithmProviderFactory
    {
        /// <summary>
        /// The algorithm argument is ignored and the provider is always AES in CBC mode with PKCS7
        /// padding, whereas PCLCrypto opens whichever algorithm is named.
        /// </summary>
        public SymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm)
        {
            return new SymmetricKeyAlgorithmProvider();
        }
    }

    public class SymmetricKeyAlgorithmProvider
    {
        public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial)
        {
            return new AesKey(keyMaterial);
        }
    }

    internal class AesKey : ICryptographicKey
    {
        public AesKey(byte[] keyMaterial)
        {
            KeyMaterial = keyMaterial;
        }

        public byte[] KeyMaterial { get; }
    }

    public class CryptographicEngineProvider
    {
        public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv = null)
        {
            using (var aes = CreateAes(key, iv))
            using (var encryptor = aes.CreateEncryptor())
                return encryptor.TransformFinalBlock(data, 0, data.Length);
        }

        public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv = null)
        {
            using (var aes = CreateAes(key, iv))
            using (var decryptor = aes.CreateDecryptor())
                return decryptor.TransformFinalBlock(data, 0, data.Length);
        }

        private static Aes CreateAes(ICryptographicKey key, byte[] iv)
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key.KeyMaterial;
            aes.IV = iv ?? new byte[16];
            return aes;
        }
    }

    public class CryptographicBufferProvider
    {
        public byte[] GenerateRandom(int length)
        {
            var data = new byte[length];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(data);
            return data;
        }
    }

    public class HashAlgorithmProviderFactory
    {
        /// <summary>
        /// The algorithm argument is ignored and hashing is always MD5, whereas PCLCrypto hashes
        /// with the algorithm that was opened.
        /// </summary>
        public HashAlgorithmProvider OpenAlgorithm(HashAlgorithm algorithm)
        {
            return new HashAlgorithmProvider();
        }
    }

    public class HashAlgorithmProvider
    {
        public byte[] HashData(byte[] data)
        {
            using (var md5 = MD5.Create())
                return md5.ComputeHash(data);
        }
    }
}
