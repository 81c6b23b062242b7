// Stand-in for UnityEngine.SocialPlatforms.IUserProfile (Unity engine social API).
namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}
}
