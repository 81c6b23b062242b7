// Stand-in for UnityEngine.SocialPlatforms.ILocalUser (Unity engine social API).
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }

		void Authenticate(Action<bool, string> callback);
	}
}
