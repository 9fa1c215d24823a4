/*
 * Builds both configuration objects at construction, platform first and shared second, by reading
 * each named file's text and deserializing it. Text that fails to parse as JSON is taken as
 * encrypted, decrypted with the given password, then deserialized again. File reading,
 * deserializing and decryption are injected.
 */
using Newtonsoft.Json;

namespace Lantalia.App.Config
{
    public class AppConfiguration : IAppConfiguration
    {
        private readonly IAppConfigurationFile _appConfigurationFile;
        private readonly IConfigDeserializer _configDeserializer;
        private readonly ICrypto _crypto;

        public ConfigurationShared Shared { get; }
        public ConfigurationPlatform Platform { get; }

        public AppConfiguration(IAppConfigurationFile appConfigurationFile, IConfigDeserializer configDeserializer, ICrypto crypto,
            string password, string configurationSharedFileName, string configurationPlatformFileName)
        {
            _appConfigurationFile = appConfigurationFile;
            _configDeserializer = configDeserializer;
            _crypto = crypto;

            // The fields must be set before these calls, and if reading the platform file throws,
            // the shared file is never read.
            Platform = ReadConfiguration<ConfigurationPlatform>(configurationPlatformFileName, password);
            Shared = ReadConfiguration<ConfigurationShared>(configurationSharedFileName, password);
        }

        private T ReadConfiguration<T>(string fileName, string password)
        {
            var serialisedConfigData = _appConfigurationFile.ReadAllText(fileName);
            return DeserializeConfigData<T>(serialisedConfigData, password);
        }

        private T DeserializeConfigData<T>(string serialisedConfigData, string password)
        {
            try
            {
                return _configDeserializer.DeserializeConfigData<T>(serialisedConfigData);
            }
            catch (JsonReaderException)
            {
                // Only a JSON parse failure leads here; other deserialization errors, and any
                // failure while decrypting, reach the caller.
                serialisedConfigData = _crypto.Decrypt(password, serialisedConfigData);
                return _configDeserializer.DeserializeConfigData<T>(serialisedConfigData);
            }
        }
    }
}
