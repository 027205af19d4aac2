/*
 * Shows the current tutorial loader's tutorial on request; does nothing when no loader is current.
 */
namespace Mivador.UI
{
    using UnityEngine;

    public class UI_OpenCurrentTutorial : MonoBehaviour
    {
        public void OpenTutorial() 
        {
            if(CurrentBaseT<UI_TutorialLoaderCurrent>.current != null)
            {
                CurrentBaseT<UI_TutorialLoaderCurrent>.current.ShowTutorial();
            }
        }
    }
}
