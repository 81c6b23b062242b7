// Stand-in for DG.Tweening.TweenSettingsExtensions (DOTween): the chained settings.
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.easeType = ease;
			return t;
		}

		/// <summary>isIndependentUpdate: the tween runs on unscaled time (it goes on while Time.timeScale is 0).</summary>
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			t.isIndependentUpdate = isIndependentUpdate;
			return t;
		}

		/// <summary>loops -1 means infinite.</summary>
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onStart = action;
			return t;
		}

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onUpdate = action;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}
