/*
 * Builds one portrait from fixed data at start: a body colour and a part name for each slot key.
 * It then runs portrait generation and shows the four resulting textures (portrait, avatar, hover
 * and highlight) as sprites on the assigned images.
 */
using Mivador.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class Tester_PortraitGenerateTexture : MonoBehaviour
    {
        public GameObject PrefabPortraitGenerator;

        public Image TargetPortrait;
        public Image TargetAvatar;
        public Image TargetAvatarHightlight;
        public Image TargetAvatarHover;
        // Start is called before the first frame update
        void Start()
        {

            PortraitData data = new PortraitData();

            data.ColorBody = new Color(0.1f, 0.3f, 0.9f);

            data.DictParts.Dict["Body"] = "Body_VrossBow";
            data.DictParts.Dict["Hair"] = "Hair_005";
            data.DictParts.Dict["Helmet"] = "Helmet_003";
            data.DictParts.Dict["Scarf"] = "Scarf_004";
            data.DictParts.Dict["Beard"] = "Beard_002";

            data.GeneratePortrait();

            // The textures are read only after GeneratePortrait has run on the same data.
            TargetPortrait.sprite = MivadorTextureUtility.SpriteFromTexture2D(data.TPortrait);

            TargetAvatar.sprite = MivadorTextureUtility.SpriteFromTexture2D(data.TAvatar);

            TargetAvatarHover.sprite = MivadorTextureUtility.SpriteFromTexture2D(data.TAvatarHover);


            TargetAvatarHightlight.sprite = MivadorTextureUtility.SpriteFromTexture2D(data.TAvatarHighlight);



        }

    }
}
