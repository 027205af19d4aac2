/*
 * Ability worker with interrupt flags, a settable manager, and an effect interrupt method.
 */
namespace Mivador.Unit {
    public interface ITroopAbilityWorkerThread {
        bool Interruptable { get; }
        bool InterruptInstantly { get; }
        ITroopAbilityWorkerThreadMgr WorkerThreadMgr { get; set; }

        void InterruptEffect();
    }
}
