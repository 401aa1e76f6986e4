// Stand-in for SeriousBit.Licensing, the serial-number library that LicenseHelper.License calls
// (SerialsManager). The library cannot be had here, and the licence check stays in force, so
// this stand-in always refuses: IsValid answers false for every serial, and no key pair or
// serial can be made (CreatePrivatePublicKeys and CreateSerial throw).
using System;

namespace SeriousBit.Licensing
{
    public class SerialsManager
    {
        /// <summary>
        /// name and key identify the product to the library; nothing here depends on them.
        /// </summary>
        public SerialsManager(string name, string key)
        {
        }

        public string PublicKey { get; set; }

        public string PrivateKey { get; set; }

        public void CreatePrivatePublicKeys()
        {
            throw new NotSupportedException("Key pairs cannot be created: the licensing library is not available.");
        }

        public string CreateSerial(int serialId)
        {
            throw new NotSupportedException("Serials cannot be created: the licensing library is not available.");
        }

        /// <summary>
        /// Always false: no serial validates without the licensing library.
        /// </summary>
        public bool IsValid(string serial)
        {
            return false;
        }
    }
}
