/*
 * A lazily created singleton that sends client-side encryption, decryption and signing through
 * RsaHelper using the client RSA key. Only EncryptMessage converts the text itself, into UTF-16
 * bytes with UnicodeEncoding; decrypt and sign pass the string straight on.
 */
using System.Text;
using Rivality.Shared.Crypto;

namespace Assets.Script.Crypto
{
    public class CryptoHandler
    {
        private static CryptoHandler _instance;

        public static CryptoHandler Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CryptoHandler();
                }
                
                return _instance;
            }
        }

        public string EncryptMessage(string message)
        {
            var enc = new UnicodeEncoding();
            byte[] cliText = enc.GetBytes(message);
            return RsaHelper.ClientEncrypt(cliText, RsaHelper.ClientRsa);
        }

        public string DecryptMessage(string message)
        {
            return RsaHelper.ClientDecrypt(message, RsaHelper.ClientRsa);
        }

        public byte[] SignMessage(string message)
        {
            return RsaHelper.MakeSignData(message, RsaHelper.ClientRsa);
        }
    }
}
