namespace Mivador.Core
{
    /// <summary>
    /// One state of a component state machine. The controller collects the components on its
    /// GameObject by StateType and calls enter, update and exit as it switches.
    /// </summary>
    public interface IFSMBehaviour<TState>
    {
        TState StateType { get; }

        void OnStateEnter();
        void OnStateUpdate();
        void OnStateExit();
    }
}
