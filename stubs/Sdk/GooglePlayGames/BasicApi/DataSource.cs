// Stand-in for GooglePlayGames.BasicApi.DataSource (Google Play Games plugin 0.9/0.10).
namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadNetworkOnly = 2 }
}
