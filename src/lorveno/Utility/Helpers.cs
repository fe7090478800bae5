/*
 * Static file-system, identity and cryptography helpers that share no state, so each method stands
 * alone. The directory methods recurse one level per call, handling a directory's files before its
 * subdirectories. The crypto methods take strings, convert them with UTF-8 (ASCII for the signed
 * message) and return Base64 or lowercase hex. Several of them report failure by returning null
 * instead of throwing.
 */
namespace lorveno.Utility
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Text;

    public class Helpers
    {
        /// <summary>
        /// Moves every file and subdirectory into destinationDir, merging into it if it already
        /// exists, then removes sourceDir. File.Move without an overwrite flag throws if a file of
        /// the same name is already at the destination. A failure partway leaves some entries moved
        /// and the rest still in the source.
        /// </summary>
        public static void MoveDirectory(string sourceDir, string destinationDir)
        {
            if (!Directory.Exists(sourceDir))
            {
                throw new DirectoryNotFoundException("Source directory not found: " + sourceDir);
            }

            // Create the destination directory if it doesn't exist
            if (!Directory.Exists(destinationDir))
            {
                Directory.CreateDirectory(destinationDir);
            }

            // Get the files in the source directory
            string[] files = Directory.GetFiles(sourceDir);
            foreach (string file in files)
            {
                string fileName = Path.GetFileName(file);
                string destFile = Path.Combine(destinationDir, fileName);
                File.Move(file, destFile);
            }

            // Get the subdirectories in the source directory
            string[] subdirectories = Directory.GetDirectories(sourceDir);
            foreach (string subdir in subdirectories)
            {
                string subdirName = Path.GetFileName(subdir);
                string destSubdir = Path.Combine(destinationDir, subdirName);
                // Each recursive call deletes its own subdirectory, so by the final Delete the
                // source is normally empty; recursive: true keeps that Delete from failing if
                // anything remains.
                MoveDirectory(subdir, destSubdir);
            }

            // Delete the source directory after moving the contents
            Directory.Delete(sourceDir, recursive: true);
        }

        /// <summary>
        /// Copies the tree and leaves the source untouched. Same-named destination files are
        /// overwritten and files found only in the destination are kept, so repeated calls merge
        /// rather than mirror.
        /// </summary>
        public static void CopyDirectory(string sourceDir, string destinationDir)
        {
            if (!Directory.Exists(sourceDir))
            {
                throw new DirectoryNotFoundException("Source directory not found: " + sourceDir);
            }

            // Create the destination directory if it doesn't exist
            Directory.CreateDirectory(destinationDir);

            // Get the files in the source directory
            string[] files = Directory.GetFiles(sourceDir);
            foreach (string file in files)
            {
                string fileName = Path.GetFileName(file);
                string destFile = Path.Combine(destinationDir, fileName);
                File.Copy(file, destFile, true);
            }
            // Get the subdirectories in the source directory
            string[] subdirectories = Directory.GetDirectories(sourceDir);
            foreach (string subdir in subdirectories)
            {
                string subdirName = Path.GetFileName(subdir);
                string destSubdir = Path.Combine(destinationDir, subdirName);
                CopyDirectory(subdir, destSubdir);
            }
        }

        /// <summary>
        /// Returns true only when the current Windows identity is the LocalSystem account, and
        /// false when no identity is obtained.
        /// </summary>
        public static bool IsRunningAsLocalSystem()
        {
            using (Process currentProcess = Process.GetCurrentProcess())
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                if (identity != null)
                {
                    // the SID, not the account name, which Windows localises
                    return identity.IsSystem;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns 32 fresh random key bytes, or null after writing the error to the console, so
        /// callers must check for null.
        /// </summary>
        public static byte[] GenerateAes256KeyForCircleAccess()
        {
            try
            {
                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.KeySize = 256;
                    aesAlg.GenerateKey();
                    return aesAlg.Key;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Key generation failed: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns null when either argument is null or empty. The key is built from the first 32
        /// characters of pass and the IV from its first 16, so pass needs at least 32 characters or
        /// Substring throws.
        /// </summary>
        public static string AESEncryptTextForCircleAccess(string text, string pass)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(pass))
            { return null; }

            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.KeySize = 256;
            rijndaelCipher.BlockSize = 128;
            rijndaelCipher.Padding = PaddingMode.PKCS7;
            rijndaelCipher.Mode = CipherMode.CBC;
            // ASCII characters give exactly 32 key bytes. Characters that take several UTF-8 bytes
            // give a longer array, which the 256-bit key size rejects.
            rijndaelCipher.Key = Encoding.UTF8.GetBytes(pass.Substring(0, 32));
            rijndaelCipher.IV = Encoding.UTF8.GetBytes(pass.Substring(0, 16));

            ICryptoTransform encryptor = rijndaelCipher.CreateEncryptor(rijndaelCipher.Key, rijndaelCipher.IV);

            byte[] toEncrypt = Encoding.UTF8.GetBytes(text);

            // PKCS7 always adds 1 to 16 bytes: a 5-byte text becomes one 16-byte block (24 Base64
            // characters), and a 16-byte text becomes two blocks (44 characters).
            string encText = Convert.ToBase64String(encryptor.TransformFinalBlock(toEncrypt, 0, toEncrypt.Length));
            return encText;
        }

        /// <summary>
        /// publicKey is Base64 of a DER SubjectPublicKeyInfo. PKCS#1 v1.5 padding uses 11 bytes, so
        /// a 2048-bit key accepts at most 256 − 11 = 245 data bytes; longer input fails, and the
        /// method returns null.
        /// </summary>
        public static string EncryptRSAForCircleAccess(string publicKey, string dataToEncrypt)
        {
            try
            {
                using (RSA rsa = RSA.Create())
                {
                    rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(publicKey), out _);
                    byte[] dataBytes = Encoding.UTF8.GetBytes(dataToEncrypt);
                    byte[] encryptedData = rsa.Encrypt(dataBytes, RSAEncryptionPadding.Pkcs1);
                    return Convert.ToBase64String(encryptedData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Encryption failed: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns 64 lowercase hex characters, two per hash byte. A null input makes GetBytes
        /// throw, which is caught, so the result is null.
        /// </summary>
        public static string HashText(string rawData)
        {
            try
            {
                using (SHA256 sha256 = SHA256.Create())
                {
                    byte[] bytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(rawData));
                    StringBuilder builder = new StringBuilder();
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        builder.Append(bytes[i].ToString("x2"));
                    }
                    return builder.ToString();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns 44 Base64 characters for the 32-byte hash. Encoding.ASCII turns each non-ASCII
        /// character into '?' before hashing. Nothing is caught here, so a null argument throws to
        /// the caller.
        /// </summary>
        public static string ComputeSignature(string stringToSign, string secret)
        {
            using (HMACSHA256 hmacSha256 = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
            {
                byte[] dataBytes = Encoding.ASCII.GetBytes(stringToSign);
                byte[] hashValue = hmacSha256.ComputeHash(dataBytes);
                return Convert.ToBase64String(hashValue);
            }
        }

        /// <summary>
        /// Returns bare names, not full paths, of the immediate subdirectories whose names parse as
        /// a Guid. The list is empty when none match, and a missing directory throws.
        /// </summary>
        public static List<string> GetGuidNamedSubfolders(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                throw new DirectoryNotFoundException("Directory not found.");
            }

            string[] subdirectories = Directory.GetDirectories(directoryPath);

            List<string> guidNamedSubfolders =
                subdirectories.Where(subdir => IsGuidDirectoryName(subdir))
                    .Select(subdir => Path.GetFileName(subdir))
                    .ToList();

            return guidNamedSubfolders;
        }

        /// <summary>
        /// Guid.TryParse also accepts the 32-digit, braced and parenthesised forms, so those names
        /// count too.
        /// </summary>
        private static bool IsGuidDirectoryName(string directoryPath)
        {
            string subdirectoryName = Path.GetFileName(directoryPath);
            Guid guidValue;
            return Guid.TryParse(subdirectoryName, out guidValue);
        }
    }
}
