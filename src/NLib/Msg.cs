namespace NLib
{
    public enum eMsgPriority
    {
        None = 0,
    }

    /// <summary>
    /// A message. Each subclass does its work in its constructor; the manager only takes note.
    /// </summary>
    public class Msg
    {
        protected int m_priority;
        protected float m_delay;

        public Msg()
        {
        }

        public Msg(int priority, float delay)
        {
            m_priority = priority;
            m_delay = delay;
        }
    }
}
