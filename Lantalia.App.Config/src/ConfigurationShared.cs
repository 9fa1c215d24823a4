/*
 * Shapes the shared configuration: an app-store flag plus one list of environment entries for each
 * of three backends. Json.NET builds ConfigurationShared through its constructor and the entry
 * classes through their default constructors and setters.
 */
using System.Collections.Generic;

namespace Lantalia.App.Config
{
    public class ConfigurationShared
    {
        public bool IsAppStore { get; set; }
        public List<LantaliaEnvironment> LantaliaEnvironments { get; set; }
        public List<TcEnvironment> TcEnvironments { get; set; }
        public List<StatusApiEnvironment> StatusApiEnvironments { get; set; }

        /// <summary>
        /// A list omitted from the JSON arrives as null here, since MissingMemberHandling only
        /// rejects extra JSON properties, not missing ones.
        /// </summary>
        public ConfigurationShared(bool isAppStore, List<LantaliaEnvironment> lantaliaEnvironments, List<TcEnvironment> tcEnvironments, List<StatusApiEnvironment> statusApiEnvironments)
        {
            IsAppStore = isAppStore;
            LantaliaEnvironments = lantaliaEnvironments;
            TcEnvironments = tcEnvironments;
            StatusApiEnvironments = statusApiEnvironments;
        }
    }

    /// <summary>
    /// Each entry class holds the endpoints, links and credentials for one named environment;
    /// nothing enforces unique names within a list.
    /// </summary>
    public class StatusApiEnvironment
    {
        public string Name { get; set; }
        public string AppId { get; set; }
        public string ApiEndPoint { get; set; }
        public string StatusPageUrl { get; set; }
    }

    public class LantaliaEnvironment
    {
        public string Name { get; set; }
        public string ApplicationId { get; set; }
        public string AuthSecret { get; set; }
        public string AuthHost { get; set; }
        public string WebApiEndPoint { get; set; }
        public string AuthEndPoint { get; set; }
        public string EulaLink { get; set; }
        public string ForgottenPasswordLink { get; set; }
        public string WebPortalLink { get; set; }
        public string MarketingLink { get; set; }
        public string CreateAccountLink { get; set; }
        public string DeleteAccountLink { get; set; }
    }

    /// <summary>
    /// A JSON property not listed here makes deserialization throw, so adding a field to the file
    /// needs a matching property first.
    /// </summary>
    public class TcEnvironment
    {
        public string Name { get; set; }
        public string TcForgottenPasswordLink { get; set; }
        public string SecurityWebPortalLink { get; set; }
        public string TcClientId { get; set; }
        public string TcAppSecret { get; set; }
        public string TcApiHost { get; set; }
        public string TcAuthEndPoint { get; set; }
        public string TcPark { get; set; }
    }
}
