// Stand-in for the small Unity enums and constants: KeyCode, RuntimePlatform, SystemLanguage, SleepTimeout, Space (Unity engine).
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
	}

	public enum RuntimePlatform
	{
		OSXPlayer = 1, IPhonePlayer = 8, Android = 11,
	}

	public enum SystemLanguage
	{
		Arabic, Dutch, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Thai, Turkish,
		Vietnamese, ChineseSimplified, ChineseTraditional,
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum Space { Self = 1 }
}
