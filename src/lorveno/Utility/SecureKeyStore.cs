/*
 * Keeps a case-insensitive string-to-string map in one file as JSON encrypted through
 * EncryptionCore, using the public key for writing and the private key for reading. Every instance
 * operation reads and decrypts the whole file through GetStore, and every change writes the whole
 * map back through SaveStore. Nothing is kept in memory between calls.
 */
namespace lorveno.Utility
{
    using PAClientShared;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class SecureKeyStore
    {
        private static IPALog m_log;
        /// <summary>
        /// The logger is created on first use and reused afterwards.
        /// </summary>
        static IPALog log
        {
            get
            {
                if(m_log == null)
                { m_log = Logging.GetClassLogger(""); }
                return m_log;
            }
        }

        private string _publicKey;
        private string _privateKey;
        private string _storeFile;

        /// <summary>
        /// An empty storeFile falls back to the "keyvalue.device" data file. If either key is
        /// empty, both keys come from PrivAppConfig, so a supplied key is never paired with a
        /// configured one.
        /// </summary>
        public SecureKeyStore(string storeFile = "", string publicKey = "", string privateKey = "")
        {
            if(string.IsNullOrEmpty(storeFile))
            {
                storeFile = PrivAppConfig.DataFile("keyvalue.device");
            }
            _storeFile = storeFile;
            
            if(string.IsNullOrEmpty(publicKey) || string.IsNullOrEmpty(privateKey))
            {
                publicKey = PrivAppConfig.PublicKey;
                privateKey = PrivAppConfig.PrivateKey;
            }
            _publicKey = publicKey;
            _privateKey = privateKey;
        }

        /// <summary>
        /// A missing or empty file yields an empty map. A decryption or JSON failure is logged and
        /// rethrown, not returned as an empty map.
        /// </summary>
        public static Dictionary<string, string> GetStore(string privateKey, string storeFile)
        {
            string jsonData = "";
            if (File.Exists(storeFile))
            {
                jsonData = File.ReadAllText(storeFile);
            }

            Dictionary<string, string> store = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            if (!string.IsNullOrEmpty(jsonData))
            {
                try
                {
                    jsonData = EncryptionCore.DecryptGenAES(privateKey, jsonData);
                    JsonConvert.PopulateObject(jsonData, store);
                }
                catch (Exception ex)
                {
                    EH.StdLogException(log, ex);
                    throw;
                }
            }
            return store;
        }
        public Dictionary<string, string> GetStore()
        {
            return GetStore(_privateKey, _storeFile);
        }
        /// <summary>
        /// Replaces the entire file contents. Failures are logged and rethrown.
        /// </summary>
        public static void SaveStore(Dictionary<string, string> store, string publicKey, string storeFile)
        {
            try
            {
                string jsonData = JsonConvert.SerializeObject(store);
                string encrypted = EncryptionCore.EncryptGenAES(publicKey, jsonData);
                File.WriteAllText(storeFile, encrypted);
            }
            catch (Exception ex)
            {
                EH.StdLogException(log, ex);
                throw;
            }
        }

        /// <summary>
        /// Reads, changes and rewrites the whole file, overwriting any value whose key matches
        /// ignoring case.
        /// </summary>
        public void AddValue(string key, string value)
        {
            var store = GetStore(_privateKey, _storeFile);
            store[key] = value;
            SaveStore(store, _publicKey, _storeFile);
        }
        /// <summary>
        /// Returns "" for a missing key; bFound tells that apart from a stored empty string.
        /// </summary>
        public string GetValue(string key, out bool bFound)
        {
            bFound = false;
            var store = GetStore(_privateKey, _storeFile);
            if(store == null)
            {
                bFound = false;
            }
            if(store.ContainsKey(key))
            {
                bFound = true;
                return store[key];
            }
            return "";
        }

        /// <summary>
        /// Rewrites the file only when the key was present, and returns false without writing
        /// otherwise.
        /// </summary>
        public bool DeleteKey(string key)
        {
            var store = GetStore(_privateKey, _storeFile);
            if (!store.Remove(key))
            {
                return false;
            }
            SaveStore(store, _publicKey, _storeFile);
            return true;
        }

        public List<string> GetKeys()
        {
            var store = GetStore(_privateKey, _storeFile);
            return store.Keys.ToList();
        }
    }
}
