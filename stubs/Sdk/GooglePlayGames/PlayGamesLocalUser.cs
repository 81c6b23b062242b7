// Stand-in for GooglePlayGames.PlayGamesLocalUser (Google Play Games plugin 0.9/0.10): the player of this device.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		readonly PlayGamesPlatform m_platform;

		internal PlayGamesLocalUser(PlayGamesPlatform platform) { m_platform = platform; }

		public bool authenticated => m_platform.IsAuthenticated();
		public string userName => m_platform.GetUserDisplayName();
		public string id => m_platform.GetUserId();

		public void Authenticate(Action<bool, string> callback) => m_platform.Authenticate(callback);
	}
}
