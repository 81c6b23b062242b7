using System.Collections;
using UnityEngine;

namespace NLib.Loading
{
    /// <summary>
    /// A loading screen: shows, runs the jobs of its container in turn (each until it reports 1),
    /// hides, then destroys itself.
    /// </summary>
    public class UILoading : MonoBehaviour
    {
        LoadingContainer m_container;

        public virtual void start(LoadingContainer container)
        {
            m_container = container;

            StartCoroutine(coRun());
        }

        IEnumerator coRun()
        {
            yield return coShow();

            int count = m_container.items.Count;

            for (int index = 0; index < count; ++index)
            {
                float progress = 0f;
                int itemIndex = index;

                // The overall progress reaches 1 when the last job is done.
                m_container.items[index].run((float p) =>
                {
                    progress = p;
                    setProgress((itemIndex + Mathf.Clamp01(p)) / count);
                });

                while (progress < 1f)
                {
                    yield return null;
                }
            }

            if (count == 0)
            {
                setProgress(1f);
            }

            yield return coHide();

            Destroy(gameObject);
        }

        protected virtual IEnumerator coShow()
        {
            yield break;
        }

        protected virtual IEnumerator coHide()
        {
            yield break;
        }

        protected virtual void setProgress(float progress)
        {
        }
    }
}
