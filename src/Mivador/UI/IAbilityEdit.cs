/*
 * Notifies an owner of ability edit updates and of edit completion.
 */
namespace Mivador.UI {
    public interface IAbilityEdit {
        void OnFinishAbilityEdit();
        void OnUpdateAbilityEdit();
    }
}
