// Stands in for the maker's CommLib assembly (shared definitions and the RC4 cipher the maker's
// programs store passwords with): the members UtilFuncs calls.
using System;
using System.Text;

namespace CommLib
{
    public static class CommDef
    {
        /// <summary>
        /// The tag file whose presence marks the product as registered.
        /// </summary>
        public static string _RegisterSuccessFile
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\clear.fi\\AlririoCloud\\RaldaVel\\RegisterSuccess.tag"; }
        }
    }

    public class RC4Engine
    {
        public string EncryptionKey;
        public string InClearText;
        public string CryptedText;

        /// <summary>
        /// CryptedText becomes the RC4 of the text's UTF-8 bytes under the key, in hex.
        /// </summary>
        public void Encrypt(bool toHex)
        {
            CryptedText = BitConverter.ToString(Crypt(Encoding.UTF8.GetBytes(InClearText))).Replace("-", "");
        }

        public void Decrypt()
        {
            byte[] data = new byte[CryptedText.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(CryptedText.Substring(2 * i, 2), 16);
            InClearText = Encoding.UTF8.GetString(Crypt(data));
        }

        private byte[] Crypt(byte[] data)
        {
            byte[] key = Encoding.UTF8.GetBytes(EncryptionKey);
            byte[] s = new byte[256];
            for (int i = 0; i < 256; i++)
                s[i] = (byte)i;
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 255;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }
            byte[] result = new byte[data.Length];
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) & 255;
                j = (j + s[i]) & 255;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
                result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 255]);
            }
            return result;
        }
    }
}
