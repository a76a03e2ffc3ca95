namespace GooglePlayGames
{
    /// <summary>
    /// Constants only. The plugin and its tools read these keys.
    /// </summary>
    public class PluginVersion
    {
        // This value is used in support of managing and supporting the Unity and Mobile
        // plugin offerings and related tools.
        public const string VersionKeyCPP = "00911";

        // This value is used in support of managing and supporting the Unity and Mobile
        // plugin offerings and related tools.
        public const string VersionKeyU5 = "00915";

        // This value is used in support of managing and supporting the Unity and Mobile
        // plugin offerings and related tools.
        public const string VersionKey27Patch = "00927a";

        // This value is used in support of managing and supporting the Unity and Mobile
        // plugin offerings and related tools.
        public const string VersionKeyJarResolver = "00928";

        // This value is used in support of managing and supporting the Unity and Mobile
        // plugin offerings and related tools.
        public const string VersionKeyNativeCRM = "00930";

        // This value is used in support of managing and supporting the Unity and Mobile
        // plugin offerings and related tools.
        public const string VersionKeyJNIStats = "00934";

        // This value is used in support of managing and supporting the Unity and Mobile
        // plugin offerings and related tools.
        public const string VersionKeyJarResolverDLL = "00935";

        /// <summary>
        /// VersionKey is VersionString without the dots, zero-padded to five digits: 0.9.36 becomes
        /// 00936. Keep the three values in step when changing any of them.
        /// </summary>
        public const int VersionInt = 2358;
        public const string VersionString = "0.9.36";
        public const string VersionKey = "00936";

        public const int MinGmsCoreVersionCode = 8487000;
        /// <summary>
        /// In dependency notation "9+" accepts any version whose first component is 9 or higher.
        /// </summary>
        public const string PlayServicesVersionConstraint = "9+";
    }
}
