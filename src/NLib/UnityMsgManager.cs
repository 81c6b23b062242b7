using UnityEngine;

namespace NLib
{
    /// <summary>
    /// Receives messages. A message has already done its work when it is built, so adding one only
    /// counts it.
    /// </summary>
    public class UnityMsgManager<T> : MonoSingleton<T> where T : MonoBehaviour
    {
        int m_oneTimeProcessCount = 1;
        int m_msgCount;

        public void initialize(int oneTimeProcessCount)
        {
            m_oneTimeProcessCount = oneTimeProcessCount;
        }

        public void addMsg(Msg msg)
        {
            Console.assert(msg != null);

            ++m_msgCount;
        }
    }
}
