/*
 * Fills the ScrollRect on this object with one button per resolution the screen reports, each
 * cloned from a template button; clicking a button switches to that resolution in full screen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.Mobile
{
    public class ResolutionUI : MonoBehaviour
    {
        [SerializeField]
        private Button button;

        private ScrollRect scrollView;

        void Start()
        {
            scrollView = GetComponent<ScrollRect>();
            GetResolusions();
        }

        public void GetResolusions()
        {
            foreach (var r in Screen.resolutions)
            {
                var btn = Instantiate(button, scrollView.content);

                var text = btn.GetComponentInChildren<Text>();
                if (text)
                {
                    text.text = string.Format("{0} x {1} @ {2}", r.width, r.height, r.refreshRate);
                }
                btn.onClick.AddListener(() => { SetResolution(r); });
            }
            // The template is hidden only after cloning, so the copies start active while the
            // template itself stays out of the list.
            button.gameObject.SetActive(false);
        }

        private void SetResolution(Resolution r)
        {
            Screen.SetResolution(r.width, r.height, true, r.refreshRate);
        }
    }
}
