using Mivador.Unit;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// Test case
    /// </summary>
    public class Test_Button : MonoBehaviour
    {
        public GameLevelInformationScriptableObject level;

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// Requires level to be assigned in the inspector; otherwise accessing LevelInfo throws.
        /// </summary>
        public void OnButtonClick()
        {
            Share<MessageCenter>.shared.SendMessage("WM_UI_LOAD_LEVEL", level.LevelInfo, null);
        }
    }
}
