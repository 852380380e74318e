/*
 * Makes one 2048-bit RSA key pair the first time the class is used. The public half encrypts, and
 * the private half decrypts and signs with SHA-256. Ciphertext travels as Base64 text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Rivality.Shared.Crypto
{
    /// <summary>
    /// RSA with the client key, made once per process. Text is UTF-16, as CryptoHandler encodes it.
    /// </summary>
    public static class RsaHelper
    {
        public static readonly RSAHandler ClientRsa = CreateKey();

        private static RSAHandler CreateKey()
        {
            using (var rsa = RSA.Create(2048))
            {
                return new RSAHandler
                {
                    rsaPrivateParameters = rsa.ExportParameters(true),
                    rsaPublicParameters = rsa.ExportParameters(false),
                    privateKey = rsa.ToXmlString(true),
                    publicKey = rsa.ToXmlString(false)
                };
            }
        }

        public static string ClientEncrypt(byte[] data, RSAHandler key)
        {
            using (var rsa = RSA.Create(key.rsaPublicParameters))
            {
                // OAEP with SHA-1 on a 2048-bit key fits at most 214 bytes per call (256 − 2·20 −
                // 2), so longer data fails.
                return Convert.ToBase64String(rsa.Encrypt(data, RSAEncryptionPadding.OaepSHA1));
            }
        }

        public static string ClientDecrypt(string data, RSAHandler key)
        {
            using (var rsa = RSA.Create(key.rsaPrivateParameters))
            {
                return new UnicodeEncoding().GetString(rsa.Decrypt(Convert.FromBase64String(data), RSAEncryptionPadding.OaepSHA1));
            }
        }

        public static byte[] MakeSignData(string message, RSAHandler key)
        {
            using (var rsa = RSA.Create(key.rsaPrivateParameters))
            {
                // This is a PKCS#1 v1.5 signature over the SHA-256 hash of the UTF-16 bytes; a
                // verifier must use the same hash, padding and encoding.
                return rsa.SignData(new UnicodeEncoding().GetBytes(message), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }
    }
}
