/*
 * Checks that ConfigDeserializer fills ConfigurationShared from JSON and throws
 * JsonSerializationException when the JSON has a member that the type lacks.
 */
using Lantalia.App.Config;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Config
{
    public class ConfigDeserializerTests
    {
        [Fact]
        public void ReadsKnownMembersAndRefusesUnknownOnes()
        {
            var deserializer = new ConfigDeserializer();

            var config = deserializer.DeserializeConfigData<ConfigurationShared>(
                "{\"IsAppStore\":true,\"LantaliaEnvironments\":[{\"Name\":\"QA\",\"WebApiEndPoint\":\"http://127.0.0.1:5000\"}]}");
            Assert.True(config.IsAppStore);
            Assert.Equal("QA", config.LantaliaEnvironments[0].Name);
            // TcEnvironments is absent from the JSON, so it stays null.
            Assert.Null(config.TcEnvironments);

            Assert.Throws<JsonSerializationException>(() =>
                deserializer.DeserializeConfigData<ConfigurationShared>("{\"IsAppStore\":true,\"Unknown\":1}"));
        }
    }
}
