/*
 * A plain holder for an RSA key pair, kept both as RSAParameters and as strings, with no behavior
 * of its own.
 */
using System.Security.Cryptography;

namespace Rivality.Shared.Crypto
{
    public class RSAHandler
    {
        public RSAParameters rsaPrivateParameters;
        public RSAParameters rsaPublicParameters;

        public string publicKey = string.Empty;
        public string privateKey = string.Empty;
    }
}
