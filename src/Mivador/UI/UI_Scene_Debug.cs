/*
 * Debug scene controls. A toggle starts from GameData.Debug_DisableFatigue and writes every later
 * change back to it.
 */
using Mivador.Unit;


using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Mivador.UI
{
    public class UI_Scene_Debug : MonoBehaviour
    {
        #region Unity event functions
        public Toggle TogFatigue;
        protected void Awake()
        {
            TogFatigue.isOn = Singleton<GameData>.shared.Debug_DisableFatigue;
            // isOn is set before the listener is added, so the initial assignment does not fire
            // the callback.
            TogFatigue.onValueChanged.AddListener(on=>
            {
                Singleton<GameData>.shared.Debug_DisableFatigue = on;
            });
        }
        

        protected void Start()
        {
            
        }
        

        protected void Update()
        {
            
        }
        

        #endregion
    }
}
