namespace NLib
{
    /// <summary>
    /// A state machine whose cases are functions (StateFunctionCase), by int type.
    /// </summary>
    public class StateFunction : StateMachine
    {
    }
}
