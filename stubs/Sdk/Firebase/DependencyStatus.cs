// Stand-in for Firebase.DependencyStatus (Firebase Unity SDK).
namespace Firebase
{
	public enum DependencyStatus
	{
		Available, UnavailableOther
	}
}
