/*
 * Handles a named event with two untyped parameters.
 */
namespace Mivador.Unit {
    public interface IUnitEventHandler {

        void OnEvent(string eventName, object wParam, object lParam );
    }

}
