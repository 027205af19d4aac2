/*
 * Describes a tutorial prefab. Its key is read from the first ITutorial among its children,
 * inactive ones included, or is empty when there is none; TargetGO falls back to this object.
 */
using UnityEngine;

namespace Mivador.UI
{
    public class UI_TutorialItem : MonoBehaviour
    {

        public string TutorialKey
        {
            get
            {
                var itutorial = GetComponentInChildren<ITutorial>(true);
                if (itutorial != null)
                {
                    return itutorial.TutorialKey;
                }

                return "";
            }
        }
        public GameObject _TargetGO;
        public GameObject TargetGO
        {
            get
            {
                if (_TargetGO != null)
                {
                    return _TargetGO;
                }
                return gameObject;
            }
        }
    }
}
