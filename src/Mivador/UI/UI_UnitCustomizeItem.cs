/*
 * One row in the custom-unit list: Init fills its text, arms icon, avatar and snapshot from a
 * CustomUnitData, and its buttons hand that same unit back to UI_UnitCustomizeController for
 * selection or deletion. The controller is set by RefreshItemList when the row is created, or else
 * found among the row's parents in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_UnitCustomizeItem : MonoBehaviour
    {
        public UI_UnitCustomizeController _Controller;
        public CustomUnitData Data;

        public Text TestItemInfo;
        public Text TxtUnitName;

        public UI_ArmsIcon ArmIcon;
        public Image ImgAvatar;  
        public Image ImgSnapshot;

        public Button ButtonSelectUnit;
        public Button ButtonDeleteUnit;
        void Awake()
        {
            if (_Controller == null)
            {
                _Controller = GetComponentInParent<UI_UnitCustomizeController>();
            }
            ButtonSelectUnit?.onClick.AddListener(OnSelectUnit);
            ButtonDeleteUnit?.onClick.AddListener(OnDeleteUnit);
        }
        public void Init(CustomUnitData d)
        {
            // Null input leaves the row showing its previous unit.
            if (d == null)
                return;
            Data = d;

            if (TestItemInfo != null)
            {
                TestItemInfo.text = Data.CustomUnitName + "\n";
                TestItemInfo.text += "攻击: " + Data.UnitAtk.ToString() + "\n";
                TestItemInfo.text += "生命值: " + Data.UnitHP.ToString() + "\n";
                TestItemInfo.text += "击倒: " + Data.UnitKD.ToString() + "\n";
                TestItemInfo.text += "抗击倒: " + Data.UnitKDR.ToString() + "\n";
            }
            if (ArmIcon != null)
            {
                ArmIcon.SetArmIcon(Data.UnitKey);
            }
            if (ImgAvatar != null)
            {
                // Portrait textures are generated before TAvatar_Clear is read.
                Data.CustomizedPortrait.GeneratePortrait();
                ImgAvatar.sprite = MivadorTextureUtility.SpriteFromTexture2D(Data.CustomizedPortrait.TAvatar_Clear);
            }
            if (ImgSnapshot != null)
            {
                // Goes through the controller's hero-record builder and renderer, without ground,
                // unlike the detail view's snapshot.
                ImgSnapshot.sprite = MivadorTextureUtility.SpriteFromTexture2D(_Controller.GetSnapshot(_Controller.GetTempHeroSaveData(Data), false));
            }
            if (TxtUnitName != null)
            {
                TxtUnitName.text = Data.CustomUnitName;
            }


        }

        public void OnDeleteUnit()
        {
            _Controller.DeleteUnit(Data);
        }
        public void OnSelectUnit()
        {
            _Controller.SelectUnit(Data);
        }



    }



}
