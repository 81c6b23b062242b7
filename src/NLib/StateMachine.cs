using System.Collections.Generic;

namespace NLib
{
    /// <summary>
    /// Cases by int type; one is current at a time.
    /// </summary>
    public class StateMachine
    {
        Dictionary<int, StateMachineCase> m_cases = new Dictionary<int, StateMachineCase>();
        StateMachineCase m_curCase;
        int m_curType = -1;

        public StateMachineCase curCase
        {
            get { return m_curCase; }
        }

        /// <summary>
        /// -1 until a case is set.
        /// </summary>
        public int curType
        {
            get { return m_curType; }
        }

        /// <summary>
        /// No cases and none current.
        /// </summary>
        public void initialize()
        {
            m_cases.Clear();
            m_curCase = null;
            m_curType = -1;
        }

        public void addCase(int type, StateMachineCase stateCase)
        {
            m_cases[type] = stateCase;
        }

        /// <summary>
        /// Ends the current case, then begins the new one with the arguments.
        /// </summary>
        public void setCase(int type, params object[] args)
        {
            if (m_curCase != null)
            {
                m_curCase.end();
            }

            Console.assert(m_cases.ContainsKey(type), "no case {0}", type);

            m_curType = type;
            m_cases.TryGetValue(type, out m_curCase);

            if (m_curCase != null)
            {
                m_curCase.begin(args);
            }
        }

        public void update()
        {
            if (m_curCase != null)
            {
                m_curCase.update();
            }
        }
    }
}
