/*
 * Visual scripting units that act on troops: changing a troop's group, rebuilding its portrait,
 * setting custom properties on a single unit, adding ability uses, spawning extra units and
 * attaching editor AI. Each unit declares its ports in CustomDefinition and reads them in DoAction
 * (or CoDoAction) when the flow reaches it. They share global state through
 * Share<MessageCenter>.shared messages, TroopColorMgr.current, SWSNetworkManager.shared and
 * MapEditAIInitializer.current. Order matters in places: the group change sends its remove message
 * before it rewrites the group, and its create message after it rebuilds the portrait. The
 * unit-spawning coroutine waits three frames before it sends the new units to the troop's
 * destination.
 */
namespace Mivador
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using Unity.VisualScripting;
    using Mivador.Unit;
    using Mivador.UI;
    #region 部队系列

    /// <summary>
    /// Moves a troop into another group. When player control is requested, it also clears the
    /// troop's AI registrations, recolours and rebuilds the portrait, and announces the troop as
    /// created. The Troop output is set only when every check passes.
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Set) 设置部队GroupID")]
    [UnitSubtitle("设置GroupID")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltSetTroopGroupID : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("目标部队(object)")]
        public ValueInput TargetTroopObject;

        [DoNotSerialize]
        [PortLabel("目标GroupID(Int)")]
        public ValueInput GroupID;

        [DoNotSerialize]
        [PortLabel("是否加入玩家队伍(Bool)")]
        public ValueInput NeedControlByPlayer;

        [DoNotSerialize]
        [PortLabel("修改后的部队(Troop)")]
        public ValueOutput Troop;

        protected override void CustomDefinition()
        {
            // Port defaults are a null target, group 0 and player control on.
            TargetTroopObject = ValueInput("TargetTroopObject", null as object);
            GroupID = ValueInput("GroupID", 0);
            NeedControlByPlayer = ValueInput("NeedControlByPlayer", true);
            Troop = ValueOutput<Troop>("Troop", null);
        }

        protected override void DoAction(Flow flow)
        {
            // All three inputs are evaluated before the null check, so an invalid target still
            // pulls the upstream values.
            object targetTroopObject = flow.GetValue(TargetTroopObject);
            int groupID = flow.GetValue<int>(GroupID);
            bool needControlByPlayer = flow.GetValue<bool>(NeedControlByPlayer);
            if (targetTroopObject == null)
            {
                Debug.LogError("Bolt Set Troop Faction Error, Invalid Troop Object");
                return;
            }

            Troop component = null;
            // A Component is cast straight to Troop, so a different component on the troop's
            // object gives null and is not searched further. A GameObject goes through
            // GetComponent. Any other type returns silently, with no log, unlike the null case
            // above.
            switch (targetTroopObject)
            {
                case Component targetTroopComponent:
                    component = targetTroopComponent as Troop;
                    break;
                case GameObject targetTroopGameObject:
                    component = targetTroopGameObject.GetComponent<Troop>();
                    break;
                default:
                    component = null;
                    return;
            }

            if (component == null)
            {
                Debug.LogError("Bolt Set Troop Faction Error, Invalid Troop Component or the all Troop Units are already dead");
                return;
            }

            // The remove message goes out only for a local troop that is leaving the local
            // player's group. The troop still carries its old GroupID when the message is sent.
            if (TroopMgr.shared.IsLocalTroop(component) && groupID != SWSNetworkManager.shared.LocalPlayerGroupID)
            {
                Share<MessageCenter>.shared.SendMessage("WM.TROOP.REMOVE", component);
            }

            // The troop and each of its current units get the new ID. Units added later are not
            // covered here.
            component.GroupID = groupID;
            for (int i = 0; i < component.Units.Count; i++)
                component.Units[i].GroupID = groupID;

            // The AIMgr is created if it is missing and then has UnRegisterAll called on it, so
            // registered AI is dropped whether or not the manager existed before.
            if (needControlByPlayer)
            {
                AIMgr aIMgr = null;
                aIMgr = AIMgr.CreateAIMgrIfNotExist(component.gameObject);
                if (aIMgr != null)
                    aIMgr.UnRegisterAll();

                if (TroopColorMgr.current != null)
                {
                    component.Data.CustomizedPortrait.ColorBody = TroopColorMgr.current.TroopColorUI(groupID);
                    // The horse colour is a fixed constant that does not depend on the group.
                    component.Data.CustomizedPortrait.ColorHorse = new Color(0.3867f, 0.3198f, 0.2937f);
                }

                // An empty parts list gets a default portrait with a single "Body" part keyed by
                // the captain's TroopUnitKey. The list and the dictionary are filled together so
                // that they stay in step. The dictionary is cleared as well because it can hold
                // entries even when the list is empty.
                if(component.Data.CustomizedPortrait.ListParts.Count == 0)
                {
                    component.Data.CustomizedPortrait.ListParts.Clear();
                    component.Data.CustomizedPortrait.DictParts.Dict.Clear();
                    component.Data.CustomizedPortrait.ListParts.Add(new PortraitData.PortraitDataPartItem("Body", component.CaptainUnit.TroopUnitKey));
                    component.Data.CustomizedPortrait.DictParts.Dict.Add("Body", component.CaptainUnit.TroopUnitKey);
                    // The body colour for group -1 is white. Any other group reads
                    // TroopColorMgr.current when it exists and otherwise keeps the current colour.
                    component.Data.CustomizedPortrait.ColorBody = groupID == -1 ? Color.white : TroopColorMgr.current != null ? TroopColorMgr.current.TroopColorUI(groupID) : component.Data.CustomizedPortrait.ColorBody;
                    // The portrait is regenerated only after the parts and colours are final. In
                    // the else branch, group -1 keeps the TroopColorUI(-1) colour set above,
                    // because only this branch forces white.
                    component.Data.CustomizedPortrait.GeneratePortrait();

                    // The name comes from the "Troop_" + TroopUnitKey entry, so a key "Spear"
                    // looks up "Troop_Spear".
                    string localizedUnitName = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Troop_" + component.CaptainUnit.TroopUnitKey);
                    component.Data.CustomizedPortrait.CharacterName = localizedUnitName;
                }
                else
                {
                    // When parts already exist, PortraitRandomMgr regenerates from them, and
                    // CharacterName is left as it was.
                    PortraitRandomMgr.GeneratePortrait(component.Data.CustomizedPortrait);
                }
                // The create message is sent only after the group, colours and portrait are all
                // updated.
                Share<MessageCenter>.shared.SendMessage("WM.TROOP.CREATE", component);
            }

            flow.SetValue(Troop, component);
        }
    }
    /// <summary>
    /// Replaces a troop's portrait parts using parallel key and value lists. It then recolours by
    /// group, regenerates the portrait, broadcasts an avatar update and sets the character name,
    /// either from the input or from localisation.
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Set) 设置部队头像")]
    [UnitSubtitle("设置头像")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltSetTroopPortrait : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("目标部队(object)")]
        public ValueInput TargetTroopObject;

        [DoNotSerialize]
        [PortLabel("指定头像数据Key(List<string>)")]
        public ValueInput PortraitDataParts_Keys;

        [DoNotSerialize]
        [PortLabel("指定头像数据Value(List<string>)")]
        public ValueInput PortraitDataParts_Values;

        [DoNotSerialize]
        [PortLabel("指定部队名称(string)")]
        public ValueInput TroopName;

        [DoNotSerialize]
        [PortLabel("修改后的部队(Troop)")]
        public ValueOutput Troop;

        protected override void CustomDefinition()
        {
            TargetTroopObject = ValueInput("TargetTroopObject", null as object);
            PortraitDataParts_Keys = ValueInput("PortraitDataParts_Keys", null as List<string>);
            PortraitDataParts_Values = ValueInput("PortraitDataParts_Values", null as List<string>);
            TroopName = ValueInput("TroopName", string.Empty);
            Troop = ValueOutput<Troop>("Troop", null);
        }

        protected override void DoAction(Flow flow)
        {
            object targetTroopObject = flow.GetValue(TargetTroopObject);
            // A missing list becomes an empty one. Pairs are built only when both lists are
            // non-empty and equal in length. For example, three keys with two values give no
            // pairs, which falls through to the default "Body" portrait below.
            List<string> portraitDataParts_Keys = BoltUtil.HasNoValue(flow, PortraitDataParts_Keys)  ? new List<string>() : flow.GetValue<List<string>>(PortraitDataParts_Keys);
            List<string> portraitDataParts_Values = BoltUtil.HasNoValue(flow, PortraitDataParts_Values) ? new List<string>() : flow.GetValue<List<string>>(PortraitDataParts_Values);
            List<PortraitData.PortraitDataPartItem> portraitDataParts = new List<PortraitData.PortraitDataPartItem>();
            if (portraitDataParts_Keys.Count != 0 && portraitDataParts_Values.Count != 0 && portraitDataParts_Keys.Count == portraitDataParts_Values.Count)
            {
                for (int i = 0; i < portraitDataParts_Keys.Count; i++)
                {
                    var key = portraitDataParts_Keys[i];
                    var val = portraitDataParts_Values[i];

                    var dataPart = new PortraitData.PortraitDataPartItem(key, val);
                    portraitDataParts.Add(dataPart);
                }
            }
            string troopName = flow.GetValue<string>(TroopName);
            if (targetTroopObject == null)
            {
                Debug.LogError("Bolt Set Troop Faction Error, Invalid Troop Object");
                return;
            }

            Troop component = null;
            // Target resolution works as in BoltSetTroopGroupID: a direct cast for a Component,
            // GetComponent for a GameObject, and a silent return for any other type.
            switch (targetTroopObject)
            {
                case Component targetTroopComponent:
                    component = targetTroopComponent as Troop;
                    break;
                case GameObject targetTroopGameObject:
                    component = targetTroopGameObject.GetComponent<Troop>();
                    break;
                default:
                    component = null;
                    return;
            }

            if (component == null)
            {
                Debug.LogError("Bolt Set Troop Faction Error, Invalid Troop Component");
                return;
            }

            // With no usable pairs, the portrait is reset to the captain's "Body" part alone,
            // discarding any parts it had before.
            if (portraitDataParts.Count == 0)
            {
                component.Data.CustomizedPortrait.ListParts.Clear();
                component.Data.CustomizedPortrait.DictParts.Dict.Clear();
                component.Data.CustomizedPortrait.ListParts.Add(new PortraitData.PortraitDataPartItem("Body", component.CaptainUnit.TroopUnitKey));
                component.Data.CustomizedPortrait.DictParts.Dict.Add("Body", component.CaptainUnit.TroopUnitKey);
                component.Data.CustomizedPortrait.ColorBody = component.GroupID == -1 ? Color.white : TroopColorMgr.current != null ? TroopColorMgr.current.TroopColorUI(component.GroupID) : component.Data.CustomizedPortrait.ColorBody;
                component.Data.CustomizedPortrait.GeneratePortrait();
            }
            else
            {
                component.Data.CustomizedPortrait.ListParts.Clear();
                component.Data.CustomizedPortrait.DictParts.Dict.Clear();

                // When the keys lack "Body", the captain's TroopUnitKey is appended as the last
                // part. Checking the key list is equivalent to checking the pairs, since the pairs
                // were built from it.
                if (!portraitDataParts_Keys.Contains("Body"))
                {
                    portraitDataParts.Add(new PortraitData.PortraitDataPartItem("Body", component.CaptainUnit.TroopUnitKey));
                }

                // The list and the dictionary receive the same parts in the same order.
                component.Data.CustomizedPortrait.ListParts.AddRange(portraitDataParts);
                for (int i = 0; i < portraitDataParts.Count; i++)
                {
                    component.Data.CustomizedPortrait.DictParts.Dict.Add(portraitDataParts[i].Key, portraitDataParts[i].Value);
                }
                // Group -1 gets white. Any other group takes TroopColorMgr's colour when that
                // manager exists, and otherwise keeps the current colour.
                component.Data.CustomizedPortrait.ColorBody = component.GroupID == -1 ? Color.white : TroopColorMgr.current != null ? TroopColorMgr.current.TroopColorUI(component.GroupID) : component.Data.CustomizedPortrait.ColorBody;
                component.Data.CustomizedPortrait.GeneratePortrait();
            }
            // The avatar update goes out before CharacterName is assigned below.
            Share<MessageCenter>.shared.SendMessage("WM_TROOP_AVATAR_UPDATE", component);

            // Only an exact empty string selects the localised name. A null name is not equal to
            // string.Empty, so it is assigned as is.
            if (troopName == string.Empty)
            {
                string localizedUnitName = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Troop_" + component.CaptainUnit.TroopUnitKey);
                component.Data.CustomizedPortrait.CharacterName = localizedUnitName;
            }
            else
            {
                component.Data.CustomizedPortrait.CharacterName = troopName;
            }
            flow.SetValue(Troop, component);
        }
    }
    /// <summary>
    /// Adds or removes a keyed custom property on a single TroopUnit. When the Multiplayer input is
    /// true, the same change is also sent to other clients through the Pun calls. The ResetDefault
    /// header toggle chooses between removing and setting.
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Set) 设置单位自订参数")]
    [UnitSubtitle("Set Troop Unit Custom Property")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltSetTroopUnitCustomProperty : BoltCustomSimpleUnit
    {
        /// <summary>
        /// When true, the unit removes the key instead of writing a value, and the Value input is
        /// ignored.
        /// </summary>
        [SerializeField]
        [UnitHeaderInspectable("清除参数")]
        public bool ResetDefault;

        [DoNotSerialize]
        [PortLabel("部队单位（TroopUnit）")]
        public ValueInput TroopUnit
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("键值")]
        public ValueInput Key
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("数据值")]
        public ValueInput Value
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("(Photon仅支持基本类型)是否支持多人游戏")]
        public ValueInput Multiplayer
        {
            get;
            private set;
        }

        protected override void CustomDefinition()
        {
            TroopUnit = ValueInput("TroopUnit", default(TroopUnit));
            Key = ValueInput("Key", "");
            Value = ValueInput("Value", null as object);
            Multiplayer = ValueInput("Multiplayer", false);
        }

        protected override void DoAction(Flow flow)
        {
            TroopUnit component = null;
            try
            {
                // When the port has no value, BoltUtil.GetComponent resolves the unit. Otherwise a
                // GameObject or Component is searched with GetComponentInChildren, so the unit may
                // sit on a child object. Other types leave component null. Any exception is
                // swallowed and also leaves component null.
                if (BoltUtil.HasNoValue(flow, TroopUnit))
                {
                    component = BoltUtil.GetComponent<TroopUnit>(flow, TroopUnit);
                }
                else
                {
                    object unit = flow.GetValue<object>(TroopUnit);
                    switch (unit)
                    {
                        case GameObject target:
                            component = target.GetComponentInChildren<TroopUnit>();
                            break;
                        case Component target:
                            component = target.GetComponentInChildren<TroopUnit>();
                            break;
                    }
                }
            }
            catch
            {

            }
            string key = flow.GetValue<string>(Key);
            // With no Value connected, the key itself is stored as the value: key "Elite" stores
            // "Elite".
            object value = BoltUtil.HasNoValue(flow, Value) ? key : flow.GetValue<object>(Value);
            bool multiplayer = flow.GetValue<bool>(Multiplayer);
            // Inputs are read even when no unit was found, and then the unit simply returns.
            if (null == component)
                return;

            if (ResetDefault)
            {
                component.RemoveProperty(key);
            }
            else
            {
                component.AddProperty(key, value);
            }

            try
            {
                // The local change above is already applied before the network call. An exception
                // from the Pun calls is swallowed, so the local state stays changed even when
                // mirroring fails. The port label notes that Photon only supports basic types.
                if (multiplayer)
                {
                    if (ResetDefault)
                    {
                        component.PunOthersRemoveTroopUnitProperty(key);
                    }
                    else
                    {
                        component.PunOthersUpdateTroopUnitProperty(key, value);
                    }

                }
            }
            catch
            {

            }
        }
    }

    /// <summary>
    /// Adds uses to an ability the troop already has. The ability is matched through the AbilityID
    /// of the TroopAbilityBase found on the prefab, and the new count is clamped to that ability's
    /// maximum.
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(技能) 部队增加已有技能 可使用 次数")]
    [UnitSubtitle("部队增加已有技能 可使用 次数")]
    public class BoltTroopAddAbilityCount : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop
        {
            get;
            private set;
        }
        [DoNotSerialize]
        [PortLabel("技能预制体 (Prefab)")]
        public ValueInput Prefab
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("技能增加次数(int)")]
        public ValueInput AddCount
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut
        {
            get;
            private set;
        }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
            Prefab = ValueInput<GameObject>("Prefab", null);
            AddCount = ValueInput("AddCount", 1);
            // The output resolves the troop again from the input on each read, so it has a value
            // even when DoAction returned early.
            TroopOutPut = ValueOutput<Troop>("TroopOutPut", (Flow flow) => { return BoltUtil.GetTroop(flow, Troop); });
        }

        protected override void DoAction(Flow flow)
        {
            Troop troop = BoltUtil.GetTroop(flow, Troop);
            GameObject prefab = flow.GetValue<GameObject>(Prefab);
            int addCount = flow.GetValue<int>(AddCount);

            if (null == troop || null == prefab)
                return;

            // The prefab is only inspected, never instantiated. Its ability component may be on a
            // child, and only its AbilityID is used.
            TroopAbilityBase ability = prefab.GetComponentInChildren<TroopAbilityBase>();
            if (null == ability)
                return;
            ITroopAbility troopAbility = troop.GetAbility(ability.AbilityID);
            if (troopAbility == null)
                return;

            // Count 2 with MaxCount 3 and addCount 5 gives 3. Count 2 with addCount -4 gives 0, so
            // a negative input removes uses without going below zero.
            troopAbility.Count = Mathf.Clamp(troopAbility.Count + addCount, 0, troopAbility.MaxCount);

            // The UI refresh message is sent only for a selected troop.
            if (troop.Selected)
            {
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", troop);
            }
        }
    }

    /// <summary>
    /// Spawns extra units into a troop through the network manager and copies the troop's data onto
    /// each one. It can raise the troop's initial unit count and cap the number added. The
    /// coroutine path also sends the new units to the troop's destination.
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Command) 增加部队单位")]
    [UnitSubtitle(" 增加部队单位")]
    [TypeIcon(typeof(Timer))]
    public class BoltTroopAddUnit : BoltCustomUnitWithControlPort
    {

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("单位预制体 (Prefab)")]
        public ValueInput PrefabUnit
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("增加的人数 (int)")]
        public ValueInput DeltaUnitCount
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("是否同时修改单位人数上限")]
        public ValueInput UpdateMaxCount
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("是否可以超过人数上限")]
        public ValueInput ExceedMaxCount
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut
        {
            get;
            private set;
        }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
            PrefabUnit = ValueInput<GameObject>("PrefabUnit", null);
            DeltaUnitCount = ValueInput("DeltaUnitCount", 1);
            UpdateMaxCount = ValueInput("UpdateMaxCount", true);
            ExceedMaxCount = ValueInput("ExceedMaxCount", true);
            TroopOutPut = ValueOutput<Troop>("TroopOutPut", (Flow flow) => { return BoltUtil.GetTroop(flow, Troop); });
        }

        /// <summary>
        /// The coroutine waits three frames (three yield return null) before sending each new unit
        /// to its parent troop's Destination. The plain DoAction path adds the units but skips this
        /// step.
        /// </summary>
        protected override IEnumerator CoDoAction(Flow flow)
        {
            List<TroopUnit> ret = InternalDoAction(flow);
            yield return null;
            yield return null;
            yield return null;
            foreach (var _troopUnit in ret)
            {
                _troopUnit.SetDestination(_troopUnit.ParentTroop.Destination, true, true, false);
            }
        }

        protected override void DoAction(Flow flow)
        {
            InternalDoAction(flow);
        }

        protected List<TroopUnit> InternalDoAction(Flow flow)
        {
            List<TroopUnit> ret = new List<TroopUnit>();
            Troop troop = BoltUtil.GetTroop(flow, Troop);
            GameObject prefabUnit = flow.GetValue<GameObject>(PrefabUnit);
            int deltaCount = flow.GetValue<int>(DeltaUnitCount);
            bool updateMaxCount = flow.GetValue<bool>(UpdateMaxCount);
            bool exceedMaxCount = flow.GetValue<bool>(ExceedMaxCount);
            // A missing troop, or one with _inTent set, gets no units, and the empty list makes
            // the coroutine's loop do nothing.
            if (null == troop)
                return ret;
            if (troop._inTent)
                return ret;

            // Without a prefab input, the troop's own PrefabTroopUnit is used. If that is also
            // null, nothing is added.
            prefabUnit = null == prefabUnit ? troop.Data.PrefabTroopUnit : prefabUnit;
            if (null == prefabUnit)
                return ret;

            // The cap below is computed after UpdateInitUnitCount runs, reading
            // troop.Data.InitUnitCount afresh.
            if (updateMaxCount)
            {
                troop.UpdateInitUnitCount(troop.Data.InitUnitCount + deltaCount);
            }

            if (!exceedMaxCount)
            {
                // With InitUnitCount 10, 8 current units and a delta of 5, this gives min(5, 2) =
                // 2. If the troop already holds more units than InitUnitCount, the result is
                // negative and AddUnit adds none.
                deltaCount = Mathf.Min(deltaCount, troop.Data.InitUnitCount - troop.Units.Count);
            }
            ret.AddRange(AddUnit(troop, prefabUnit, deltaCount));
            return ret;
        }

        /// <summary>
        /// Returns only the newly created units, or an empty list when count is zero or less. Each
        /// unit is instantiated over the network at the troop's position, with the troop's ViewId
        /// and GroupID as instantiation data, and is then added to the troop.
        /// </summary>
        public static List<TroopUnit> AddUnit(Troop troop, GameObject prefab, int count)
        {
            if (count <= 0)
                return new List<TroopUnit>();

            List<TroopUnit> ret = new List<TroopUnit>();
            for (int i = 0; i < count; i++)
            {
                TroopUnit _unit = SWSNetworkManager.shared.InstantiateGameObject(prefab, troop.transform.position, Quaternion.identity, 0, new object[] { troop.ViewId, troop.GroupID }).GetComponent<TroopUnit>();
                // The scale always comes from Data.PrefabTroopUnit, even when a different prefab
                // was passed in. When Data is null this block is skipped, and the equipment step
                // below then throws inside its try, so no equipment effect is applied.
                if (null != troop.Data)
                {
                    _unit.PunUpdateUnitScale(troop.Data.PrefabTroopUnit.transform.localScale, troop.Data.CalculatedUnitScaler);
                    _unit.OverwriteUnitData(troop, troop.Data.TheHeroSaveData);
                    _unit.UnitKillExp = troop.Data.UnitKillExp;
                    _unit.UnitKillCoin = troop.Data.UnitKillCoin;
                    _unit.UnitKillExpIncrease = troop.Data.UnitKillExpIncrease;
                    _unit.UnitKillCoinIncrease = troop.Data.UnitKillCoinIncrease;
                    _unit.GroupID = troop.GroupID;
                }

                troop.AddUnit(_unit);

                ret.Add(_unit);

                _unit.UpdateUnitEquipmentAppearance();
            }

            // Equipment effects are collected once from the hero save data and applied to each new
            // unit. An exception stops the remaining updates without losing the units already
            // added.
            try
            {
                BoltTroopUpdateEquipment.CollectEquipEffect(troop.Data.TheHeroSaveData.UnitAppearanceSlotSaveDatas, out var equipEffect);
                foreach (var _troopUnit in ret)
                {
                    BoltTroopUpdateEquipment.UpdateUnitData(_troopUnit, equipEffect);
                }
            }
            catch
            {

            }
            return ret;
        }
    }

    /// <summary>
    /// Builds a temporary AI GameObject from a prefab or from a MapEditAIScriptable, optionally
    /// assigns parameters to it, registers it with the troop's AIMgr and then destroys the
    /// temporary object.
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Command) 部队配置并初始化Editor AI")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopAssignEditorAI : BoltCustomSimpleUnitWithControlPort
    {
        /// <summary>
        /// ResType is read in CustomDefinition, so only one of AI_Prefab or AI_Scriptable is
        /// defined as a port, and the other stays null.
        /// </summary>
        [UnitHeaderInspectable("Resource Type")]
        [Inspectable]
        public EnumResType ResType
        {
            get;
            set;
        } = EnumResType.Prefab;

        [DoNotSerialize]
        [PortLabel("AI")]
        public ValueInput AI_Scriptable
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("AI")]
        public ValueInput AI_Prefab
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("AI参数")]
        public ValueInput AI_Params
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("部队（Troop）")]
        public ValueInput TroopInput
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("部队（Troop）")]
        public ValueOutput TroopOutput
        {
            get;
            private set;
        }

        protected override void CustomDefinition()
        {
            switch (ResType)
            {
                case EnumResType.Prefab:
                    AI_Prefab = ValueInput<GameObject>("AI_Prefab", null);
                    break;
                case EnumResType.Scriptable:
                    AI_Scriptable = ValueInput<MapEditAIScriptable>("AI_Scriptable", null);
                    break;
            }

            AI_Params = ValueInput<MapEditAIParamScriptable>("AI_Params", null);

            TroopInput = ValueInput<Troop>("TroopInput", null);
            TroopOutput = ValueOutput<Troop>("TroopOutput", (Flow flow) => { return BoltUtil.GetTroop(flow, TroopInput); });
        }

        protected override void DoAction(Flow flow)
        {
            Troop troop = BoltUtil.GetTroop(flow, TroopInput);
            if (troop == null)
            {
                return;
            }

            GameObject aiObject = null;
            switch (ResType)
            {
                case EnumResType.Prefab:
                    {
                        // A missing AI input returns before anything is instantiated or
                        // registered.
                        if (BoltUtil.HasNoValue(flow, AI_Prefab))
                            return;

                        aiObject = UnityEngine.Object.Instantiate(flow.GetValue<GameObject>(AI_Prefab));
                    }
                    break;
                case EnumResType.Scriptable:
                    {
                        if (BoltUtil.HasNoValue(flow, AI_Scriptable))
                            return;

                        // The scriptable path needs MapEditAIInitializer.current to build the
                        // object. Without it the unit returns without doing anything.
                        if (MapEditAIInitializer.current == null)
                            return;

                        MapEditAIScriptable scriptable = flow.GetValue<MapEditAIScriptable>(AI_Scriptable);
                        aiObject = MapEditAIInitializer.current.CreateAIGameObject(scriptable.Data);

                    }
                    break;
            }


            // Parameters are applied only when the port has a value and an initializer exists.
            // Otherwise the AI is registered with whatever the prefab or scriptable supplied.
            if (!BoltUtil.HasNoValue(flow, AI_Params))
            {
                MapEditAIParamScriptable param = flow.GetValue<MapEditAIParamScriptable>(AI_Params);
                if (MapEditAIInitializer.current != null)
                {
                    MapEditAIInitializer.current.AssignAIParam(aiObject, param);
                }
            }

            // Object.Destroy is deferred until after the current frame's update, so the instance
            // still exists while RegisterAIPrefab runs.
            AIMgr.CreateAIMgrIfNotExist(troop.gameObject).RegisterAIPrefab(aiObject);

            UnityEngine.Object.Destroy(aiObject);
        }

        /// <summary>
        /// Selects which AI source port CustomDefinition creates and which branch DoAction uses.
        /// </summary>
        public enum EnumResType
        {
            Prefab,
            Scriptable,
        }
    }
    #endregion
}
