namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.OurUtils;
    using UnityEngine;

    /// <summary>
    /// Factory responsible for creating and initializing our Android backend.
    /// </summary>
    internal class PlayGamesClientFactory
    {
        /// <summary>
        /// Returns a platform-specific implementation of the IPlayGames Client.
        /// </summary>
        /// <returns>The platform-specific implementation.</returns>
        internal static IPlayGamesClient GetPlatformPlayGamesClient(PlayGamesClientConfiguration config)
        {
            // If we are in the Editor, then use the Dummy methods.
            if (Application.isEditor)
            {
                // In the Editor a DummyClient stands in and the config is not used.
                Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new DummyClient();
            }
            else
            {
                Logger.d("Creating Android IPlayGamesClient Client");
                // Every non-Editor build gets the Android client; no other platform has a branch
                // here.
                return new GooglePlayGames.Native.NativeClient(config, new Android.AndroidClient());
            }
        }
    }
}
