using Microsoft.Win32;

namespace ZalvoviaConnector.Classes
{
    /// <summary>
    /// Reads and writes string values under the registry hive that the RegMainKey names.
    /// </summary>
    public class RegistryParser
    {
        private RegistryKey _mainKey;

        public RegistryParser(RegMainKey mainKey)
        {
            // In the order of the RegMainKey members.
            RegistryKey[] hives = { Registry.ClassesRoot, Registry.CurrentUser, Registry.LocalMachine, Registry.Users, Registry.CurrentConfig };
            _mainKey = hives[(int)mainKey];
        }

        /// <summary>
        /// Creates the sub key when it does not exist yet.
        /// </summary>
        public void SetKeyValue(string subKey, string name, string value)
        {
            using (RegistryKey key = _mainKey.CreateSubKey(subKey))
            {
                key.SetValue(name, value);
            }
        }

        /// <summary>
        /// Returns null when the key or the value does not exist.
        /// </summary>
        public string GetKeyValue(string subKey, string name)
        {
            using (RegistryKey key = _mainKey.OpenSubKey(subKey))
            {
                if (key == null)
                    return null;
                object value = key.GetValue(name);
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// Does nothing when the key or the value does not exist.
        /// </summary>
        public void RemoveKeyValue(string subKey, string name)
        {
            using (RegistryKey key = _mainKey.OpenSubKey(subKey, true))
            {
                if (key != null)
                    key.DeleteValue(name, false);
            }
        }
    }
}
