// Stand-in for Firebase.FirebaseApp (Firebase Unity SDK): the device always has what Firebase needs.
using System.Threading.Tasks;

namespace Firebase
{
	public sealed class FirebaseApp
	{
		FirebaseApp() { }

		public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();

		public static DependencyStatus CheckDependencies() => DependencyStatus.Available;
		public static Task FixDependenciesAsync() => Task.CompletedTask;
		public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
	}
}
