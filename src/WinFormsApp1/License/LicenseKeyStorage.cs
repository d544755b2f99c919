/*
 * Keeps the license key on disk under the user's roaming application data folder, AES-encrypted so
 * the file is tied to this machine. The AES key is the SHA-256 hash of the machine ID, so the same
 * key is derived on every run while the ID stays the same, and a copied file will not decrypt to
 * the license on another machine. A saved file holds a random IV followed by the ciphertext, and
 * loading reads that IV back before decrypting.
 */
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;

namespace WinFormsApp1.License
{
    internal class LicenseKeyStorage
    {
        private static readonly string filePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "dalreBex Software", "license.dat");

        public static void SaveLicense(string licenseKey)
        {
            // Creates the folder on first save and does nothing if it exists; WriteAllBytes then
            // replaces any earlier file.
            Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);
            byte[] machineKey = GenerateMachineKey();
            byte[] encryptedLicense = EncryptLicense(licenseKey, machineKey);
            File.WriteAllBytes(filePath, encryptedLicense);
        }

        public static string? LoadLicense()
        {
            if (!File.Exists(filePath))
            {
                Debug.WriteLine("File does not exist: " + filePath);
                return null;
            }

            byte[] encryptedLicense = File.ReadAllBytes(filePath);
            byte[] key = GenerateMachineKey();

            // A wrong key or a corrupt or truncated file throws here; reporting it as null, like a
            // missing file, makes the controller ask the user for a key again.
            try
            {
                return DecryptLicense(encryptedLicense, key);
            }
            catch
            {
                return null;
            }
        }

        private static byte[] EncryptLicense(string licenseKey, byte[] key)
        {
            using Aes aes = Aes.Create();

            // A 32-byte SHA-256 hash selects AES-256.
            aes.Key = key;
            aes.GenerateIV();
            byte[] iv = aes.IV; // Generar un nuevo IV para cada cifrado

            using ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, iv);
            using MemoryStream ms = new();
            // The IV is stored in clear as the first 16 bytes; DecryptLicense depends on this
            // layout.
            ms.Write(iv, 0, iv.Length); // Escribir el IV al principio del stream

            // Disposing the writer disposes the CryptoStream, which flushes the final padded block
            // into ms, so ToArray must come after this block.
            using (CryptoStream cs = new(ms, encryptor, CryptoStreamMode.Write))
            using (StreamWriter w = new(cs))
            {
                w.Write(licenseKey);
            }

            return ms.ToArray();
        }

        private static string DecryptLicense(byte[] encryptedLicense, byte[] key)
        {
            using Aes aes = Aes.Create();

            aes.Key = key;

            using MemoryStream ms = new(encryptedLicense);

            // BlockSize is 128 bits, so this reads the 16-byte IV prefix; a shorter file is
            // rejected before decrypting.
            byte[] iv = new byte[aes.BlockSize / 8];
            if (ms.Read(iv, 0, iv.Length) < iv.Length) throw new EndOfStreamException();
            aes.IV = iv;

            using ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
            using CryptoStream cs = new(ms, decryptor, CryptoStreamMode.Read);
            using StreamReader sr = new(cs);

            return sr.ReadToEnd();
        }

        private static byte[] GenerateMachineKey()
        {
            // Generates a deterministic but machine-unique key for encryption
            // Any program updates that call this function will generate the same key
            string machineId = MachineIdGenerator.GetMachineId();

            // Hashing gives a 32-byte key whatever the length of the machine ID string.
            return SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(machineId));
        }
    }
}
