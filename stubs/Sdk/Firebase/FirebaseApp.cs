// Stand-in for Firebase.FirebaseApp (Firebase Unity SDK): the device always has what Firebase needs.
using System.Threading.Tasks;

namespace Firebase
{
	public sealed class FirebaseApp
	{
		FirebaseApp() { }

		public static DependencyStatus CheckDependencies() => DependencyStatus.Available;
		public static Task FixDependenciesAsync() => Task.CompletedTask;
	}
}
