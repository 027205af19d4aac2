/*
 * Manager that registers workers, is told when each one starts and finishes, and reports whether
 * all are finished.
 */
namespace Mivador.Unit {
    public interface ITroopAbilityWorkerThreadMgr {
        void AddWorkerThread(ITroopAbilityWorkerThread worker_thread);
        void OnWorkerThreadStart(ITroopAbilityWorkerThread worker_thread);
        void OnWorkerThreadFinished(ITroopAbilityWorkerThread worker_thread);
        bool IsAllFinished { get; }
    }
}
