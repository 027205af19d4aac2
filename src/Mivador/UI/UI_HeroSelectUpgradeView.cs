/*
 * Holds the inspector references the upgrade-selection controller reads: the item prefab, the
 * panel root it toggles, the parent for spawned items, and the number of choices.
 */
namespace Mivador.UI
{
    using UnityEngine;
    using UnityEngine.UI;

    public class UI_HeroSelectUpgradeView : MonoBehaviour
    {
        [Header("the prefab used for instantiating upgrade UGUI objects")]
        public GameObject Prefab;

        [Header("used for showing / hiding entire panel view")]
        public RectTransform Root;

        [Header("the place used as parent transform of upgrade items")]
        public RectTransform RootUpgradeItems;

        /// <summary>
        /// The controller builds this many items once and asks RandomSelect for this many
        /// abilities.
        /// </summary>
        [Header("the count of upgrade items available for selection")]
        public int ShowCount = 3;

        private void Awake()
        {
            MVCConnector.InstantiateMVC(this);
        }
    }
}
