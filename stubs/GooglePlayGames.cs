// Stand-in for the Play Games sign-in plug-in: no sign-in service is reached. The clients are
// empty; the factory in src/ picks which one is made.
namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
	}

	public class PlayGamesClientConfiguration
	{
	}

	public class DummyClient : IPlayGamesClient
	{
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Logger
	{
		public static void d (string msg)
		{
			UnityEngine.Debug.Log (msg);
		}
	}
}

namespace GooglePlayGames.Android
{
	public class AndroidClient
	{
	}
}

namespace GooglePlayGames.Native
{
	public class NativeClient : BasicApi.IPlayGamesClient
	{
		public NativeClient (BasicApi.PlayGamesClientConfiguration configuration, Android.AndroidClient client)
		{
		}
	}
}
