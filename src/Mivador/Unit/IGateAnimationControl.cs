/*
 * Gate door control; closeDoorDelay defaults to -1 when omitted.
 */
namespace Mivador.Unit {
    public interface IGateAnimationControl {
        void OpenDoor4PlayMaker(float closeDoorDelay = -1f);
        void CloseDoor4PlayMaker();

        bool IsUnitAlive { get; }
    }
}
