namespace GooglePlayGames
{
    /// <summary>
    /// Holds the version of the Google Play Games Unity Plugin. The version contains
    /// a human readable String (ex 1.0.0) and an integer version (ex 100).
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// Represents an integer representation of the plugin version.
        /// </summary>
        public const int VersionInt = 2306;

        /// <summary>
        /// Represents a string version of the plugin version.
        /// </summary>
        public const string VersionString = "0.9.02";

        /// <summary>
        /// Represents minimum GMS core version the plugin requires in integer format.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
