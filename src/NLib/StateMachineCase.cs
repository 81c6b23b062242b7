namespace NLib
{
    /// <summary>
    /// One case of a StateMachine: begin when it is entered, update each frame, end when left.
    /// </summary>
    public abstract class StateMachineCase
    {
        protected StateMachine m_stateMachine;

        public StateMachineCase(StateMachine stateMachine)
        {
            m_stateMachine = stateMachine;
        }

        public virtual void begin(object[] args)
        {
        }

        public virtual void update()
        {
        }

        public virtual void end()
        {
        }
    }
}
