// Stand-in for Firebase.DependencyStatus (Firebase Unity SDK).
namespace Firebase
{
	public enum DependencyStatus
	{
		Available, UnavailableDisabled, UnavailableInvalid, UnavilableMissing, UnavailablePermission, UnavailableUpdating,
		UnavailableUpdaterequired, UnavailableOther
	}
}
