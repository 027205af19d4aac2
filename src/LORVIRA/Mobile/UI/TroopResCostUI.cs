/*
 * Shows a troop's resource cost as text and, every 0.2 seconds, colours it green when the army's
 * current resource covers the cost and red otherwise.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Mivador.Unit;

namespace LORVIRA.Mobile.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Text))]
    public class TroopResCostUI : MonoBehaviour
    {
        /// <summary>
        /// With no Config, the lifted comparison against null gives false, so the card counts as
        /// unaffordable. Cost 30 with resource 29.5 also gives false.
        /// </summary>
        public bool Interactable => Config?.ResCost <= TroopMgr.shared.Army.Resource;
        /// <summary>
        /// Setting the config fetches the Text if Start hasn't run yet and shows the cost at once.
        /// </summary>
        public TroopDataConfig Config
        {
            get => cfg;
            set
            {
                cfg = value;
                if (!ui)
                {
                    ui = GetComponent<Text>();
                }
                ui.text = $"{cfg.ResCost}";
            }
        }

        private Text ui;

        private TroopDataConfig cfg;

        // Start is called before the first frame update
        private IEnumerator Start()
        {
            if (!ui)
            {
                ui = GetComponent<Text>();
            }

            // Loops for the component's lifetime; colour checks happen every 0.2 s, not every
            // frame.
            while (true)
            {
                if (Config == null)
                {
                    yield return null;
                }

                UpdateColor();

                yield return new WaitForSeconds(0.2f);
            }
        }

        private void UpdateColor()
        {
            if (Interactable)
            {
                ui.color = Color.green;
            }
            else
            {
                ui.color = Color.red;
            }
        }
    }
}
