/*
 * Wraps three optional delegates as a StateMachineCase, so a state can be made from lambdas
 * instead of a subclass; each override calls its delegate when one was given and otherwise does
 * nothing.
 */
using System;

namespace NLib
{
    /// <summary>
    /// A case made of three functions; any of them may be null.
    /// </summary>
    public class StateFunctionCase : StateMachineCase
    {
        Action<object[]> m_begin;
        Action m_update;
        Action m_end;

        public StateFunctionCase(Action<object[]> begin, Action update, Action end) : base(null)
        {
            m_begin = begin;
            m_update = update;
            m_end = end;
        }

        public override void begin(object[] args)
        {
            if (m_begin != null)
            {
                // The begin arguments are passed on unchanged, null included.
                m_begin(args);
            }
        }

        public override void update()
        {
            if (m_update != null)
            {
                m_update();
            }
        }

        public override void end()
        {
            if (m_end != null)
            {
                m_end();
            }
        }
    }
}
