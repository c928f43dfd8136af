// Stands in for the maker's CommLib assembly (shared definitions and the RC4 cipher the maker's
// programs store passwords with): the members UtilFuncs calls.
using System;

namespace CommLib
{
    public static class CommDef
    {
        /// <summary>
        /// The tag file whose presence marks the product as registered.
        /// </summary>
        public static string _RegisterSuccessFile
        {
            get { throw new NotImplementedException("[main-window]"); }
        }
    }

    public class RC4Engine
    {
        public string EncryptionKey;
        public string InClearText;
        public string CryptedText;

        public void Encrypt(bool toHex)
        {
            throw new NotImplementedException("[main-window]");
        }

        public void Decrypt()
        {
            throw new NotImplementedException("[main-window]");
        }
    }
}
