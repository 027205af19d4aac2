/*
 * Drives one row of an equipment inventory list. The row keeps its own EquipmentInventoryData
 * object, copies the incoming fields into it and draws the icon, a localized name and a
 * useable/total count from that copy. When the row's toggle is used, SelectItem broadcasts a
 * select or deselect message through the shared MessageCenter, with the row itself as the payload.
 * InitializeEmpty blanks the row instead of drawing it. Two color setters tint the normal and
 * highlight image sets separately.
 */
using LORVIRA;
using LORVIRA.Equipment;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    /// <summary>
    /// 道具库存背包内的每一条道具的UI物件辅助类
    /// </summary>
    public class UI_EquipmentInventoryItem : MonoBehaviour
    {
        /// <summary>
        /// Only gates DebugText; nothing else reads it.
        /// </summary>
        public bool EnableDebugging;

        [Header("装备显示条目UI组件")]
        // 条目动画器
        public Animator Anim_Item;
        // 条目图标
        public Image ItemSprite;
        // 介绍文字容器
        public RectTransform Rect_TextContainer;
        // 条目名称
        public Text ItemName;
        // 条目数量
        public Text ItemCount;
        // 条目数量背景框 常态
        public Image Image_CountNormal;
        // 条目数量背景框 高光
        public Image Image_CountHighlight;
        // 切换组件
        public RectTransform RectItemToggle;
        public Toggle ItemToggle;
        // 条目选择框 常态
        public Image Image_ToggleNormal;
        // 条目选择框 高光
        public Image Image_ToggleHighlight;
        // 底板 常态
        public Image Image_ShadeNormal;
        // 底板 高光
        public Image Image_ShadeHighlight;

        // 颜色与大小变化的过度时间
        [Header("动画相关参数")]
        public float TransitionTime;
        // 核心mask的震荡时间 以控制物件高光动画的节奏变化
        public float HighlightLoopTime;
        public UI_EquipmentInventoryModel ItemMgr;
        // 条目编号
        public int ItemIndex;
        // 条目库存数据
        public EquipmentInventoryData ItemInventoryData;

        public Vector2 SizeTwitch = new Vector2(0, 26);

        public string EquipmentLocalizeTable
        {
            // UpdateItemInfo looks up the name in this table using the key EquipmentID + "_Name".
            get { return "Data_Equipment"; }
        }

        /// <summary>
        /// 辅助类的初始化
        /// </summary>
        public void Initialize()
        {
            // Resets the data only; no UI element is touched.
            ItemInventoryData = new EquipmentInventoryData();
        }
        /// <summary>
        /// 辅助类的初始化
        /// </summary>
        /// <param name="item_data">输入装备数据</param>
        /// <param name="toggle_group">切换组件编组</param>
        public void Initialize(EquipmentInventoryData item_data, ToggleGroup toggle_group = null)
        {
            // UpdateItemData assigns into the fields of ItemInventoryData, so the row first gets a
            // fresh object of its own to write into.
            ItemInventoryData = new EquipmentInventoryData();
            UpdateItemData(item_data);
            // Draws from the row's copy, not from the argument.
            UpdateItemInfo(ItemInventoryData);
            // The null default leaves the toggle ungrouped, so several rows could be on at once; a
            // shared ToggleGroup lets only one be on.
            ItemToggle.group = toggle_group;
        }

        /// <summary>
        /// 让装备条目进入 空状态 ， 一般用于当装备条目的图片为空，或需要进行装备条目的显示控制时
        /// </summary>
        public void InitializeEmpty()
        {
            ItemInventoryData = new EquipmentInventoryData();
            ItemSprite.enabled = false;
            Rect_TextContainer.gameObject.SetActive(false);
            ItemToggle.interactable = false;
        }

        // 更新物件显示信息
        /// <summary>
        /// 更新物件信息 但不刷新物件显示UI
        /// </summary>
        /// <param name="new_item_data">输入物件数据</param>
        public void UpdateItemData(EquipmentInventoryData new_item_data)
        {
            // Only these three fields are copied, and the view stays unchanged until
            // UpdateItemInfo runs.
            ItemInventoryData.Equipment = new_item_data.Equipment;
            ItemInventoryData.Total = new_item_data.Total;
            ItemInventoryData.Useable = new_item_data.Useable;
        }
        /// <summary>
        /// 刷新条目UI视图
        /// </summary>
        /// <param name="item_data">刷新用的物件数据</param>
        public void UpdateItemInfo(EquipmentInventoryData item_data)
        {
            // item_data.Equipment must be set, because it is read here for the icon and below for
            // the ID and fallback name.
            ItemSprite.sprite = item_data.Equipment.Icon;
            (bool, string) result = LocalizeUtil.GetLocalizedWithStatus(EquipmentLocalizeTable,
                                                                        LocalizeUtil.Suffix,
                                                                        "KeyText",
                                                                        (item_data.Equipment.EquipmentID + "_Name"));
            bool result_bool = result.Item1;
            string localize_name = result.Item2;
            // If the lookup reports failure, the raw EquipmentName is shown instead; for example,
            // EquipmentID 12 looks up "12_Name" first.
            if (result_bool)
            {
                ItemName.text = localize_name;
            }
            else
            {
                ItemName.text = item_data.Equipment.EquipmentName;
            }

            // For example, Useable 3 and Total 5 display as "3/5".
            ItemCount.text = string.Format("{0}/{1}", item_data.Useable, item_data.Total);
        }

        /// <summary>
        /// 物件选取 将所选物件ID输出的组件函数
        /// </summary>
        public void SelectItem()
        {
            // Reads the toggle's state at call time: on sends the select message and off sends the
            // deselect message, each carrying this row.
            if (ItemToggle.isOn)
            {
                // 这个消息用于将选取中的物件写出
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_INVENTORY_ITEM_SELECT", this, null);
            }
            else
            {
                // 这个消息用于取消物件选取状态
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_INVENTORY_ITEM_DESELECT", this, null);
            }
        }

        /// <summary>
        /// 更新条目常态/高光显示
        /// </summary>
        /// <param name="target_color">目标颜色</param>
        public void SetNormalImageColor(Color target_color)
        {
            // The normal and highlight sets are tinted independently, so the caller controls each
            // layer's color.
            Image_CountNormal.color = target_color;
            Image_ToggleNormal.color = target_color;
            Image_ShadeNormal.color = target_color;
        }
        public void SetHighlightImageColor(Color target_color)
        {
            // Tints the three highlight images counterpart to SetNormalImageColor.
            Image_CountHighlight.color = target_color;
            Image_ToggleHighlight.color = target_color;
            Image_ShadeHighlight.color = target_color;
        }

        /// <summary>
        /// 临时使用的文字函数
        /// </summary>
        public void DebugText(string text)
        {

            // Logging is skipped entirely unless EnableDebugging is set.
            if (!EnableDebugging)
            {
                return;
            }
            Debug.Log(text);
        }
    }
}
