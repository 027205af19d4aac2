/*
 * Holds the read-only ability list the skill model draws into, and connects itself to that model
 * on Awake.
 */
using UnityEngine;

namespace Mivador.UI
{
	public class UI_SkillMgrView : MonoBehaviour 
	{
        public UI_Panel_AbilityItem_ReadOnlyList SkillReadOnlyItems;

        void Awake()
        {
            MVCConnector.InstantiateMVC(this);
        }
    }
}
