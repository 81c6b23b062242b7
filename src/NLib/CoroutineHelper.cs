using System;
using System.Collections;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// Alpha fades for loading screens. They run on unscaled time, so they go on while the game is
    /// paused (time scale 0).
    /// </summary>
    public static class CoroutineHelper
    {
        /// <summary>
        /// Alpha from 0 to 1 over the duration (a loading screen shows); the last call has
        /// isDone true.
        /// </summary>
        public static IEnumerator coFadeOutAlpha(float duration, Action<float, bool> callback)
        {
            return coFade(0f, 1f, duration, callback);
        }

        /// <summary>
        /// Alpha from 1 to 0 over the duration (a loading screen hides); the last call has isDone
        /// true.
        /// </summary>
        public static IEnumerator coFadeInAlpha(float duration, Action<float, bool> callback)
        {
            return coFade(1f, 0f, duration, callback);
        }

        static IEnumerator coFade(float from, float to, float duration, Action<float, bool> callback)
        {
            float time = 0f;

            while (time < duration)
            {
                if (callback != null)
                {
                    callback(Mathf.Lerp(from, to, time / duration), false);
                }

                yield return null;

                time += Time.unscaledDeltaTime;
            }

            if (callback != null)
            {
                callback(to, true);
            }
        }
    }
}
