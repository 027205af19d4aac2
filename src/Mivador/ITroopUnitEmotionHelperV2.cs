/*
 * Shows an emotion, chosen by index, for a duration.
 */
namespace Mivador {
    public interface ITroopUnitEmotionHelperV2 {
        void ShowEmotion(int index, float duration);
    }
}
