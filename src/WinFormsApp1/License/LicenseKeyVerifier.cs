/*
 * Checks a license key offline against an RSA public key from the LicensePublicKey app setting. A
 * key is Base64 text whose UTF-8 decoding has the form signature,payload. The signature is itself
 * Base64 and signs the payload's UTF-8 bytes with SHA-256 and PKCS#1 v1.5 padding. BouncyCastle
 * parses the public key, which is then converted for the .NET RSA verifier.
 */
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace WinFormsApp1.License
{
    internal class LicenseKeyVerifier
    {
        private static readonly string publicKey = ConfigurationManager.AppSettings["LicensePublicKey"] ?? "";

        public static bool ValidateKey(string key)
        {
            // Return true if payload is valid and signature is valid
            try
            {
                // Bad Base64, a missing comma or an unreadable public key all throw and yield
                // false. Splitting stops at the first comma, so a decoded "c2ln,a,b" gives
                // signature text "c2ln" and payload "a,b".
                string licenseKeyPayload = Encoding.UTF8.GetString(Convert.FromBase64String(key));
                byte[] publicKeyBytes = Convert.FromBase64String(publicKey);

                string[] parts = licenseKeyPayload.Split(new[] { ',' }, 2);
                byte[] signature = Convert.FromBase64String(parts[0]);
                byte[] data = Encoding.UTF8.GetBytes(parts[1]);

                return VerifySignature(data, signature);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the payload without checking the signature; a key with no comma throws.
        /// </summary>
        public static string ExtractPayload(string key)
        {
            string licenseKey = Encoding.UTF8.GetString(Convert.FromBase64String(key));
            string[] parts = licenseKey.Split(new[] { ',' }, 2);

            return parts[1] ?? "";
        }

        private static bool VerifySignature(byte[] data, byte[] signature)
        {
            byte[] publicKeyBytes = Convert.FromBase64String(publicKey);

            using RSA rsa = RSA.Create();
            // PublicKeyFactory reads a DER-encoded SubjectPublicKeyInfo, and the cast throws if
            // the key is not RSA.
            rsa.ImportParameters(DotNetUtilities.ToRSAParameters((RsaKeyParameters)PublicKeyFactory.CreateKey(publicKeyBytes)));

            return rsa.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }
    }
}
