using UnityEngine;
namespace LORVIRA.Mobile
{
    [DisallowMultipleComponent]
    public class PlatformSwitch : MonoBehaviour
    {
        [SerializeField]
        private Platform allowedPlatform;
        private enum Platform
        {
            Standalone,
            Mobile,
        }
        /// <summary>
        /// Only Mobile triggers removal, off a mobile platform; Standalone and any other value keep the object.
        /// </summary>
        private void Start()
        {
            switch (allowedPlatform)
            {
                case Platform.Standalone:
                    break;
                case Platform.Mobile:
                    if (!Application.isMobilePlatform)
                        Destroy(gameObject);
                    break;
                default:
                    break;
            }
        }
    }
}
