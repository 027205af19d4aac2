/*
 * Drives placement of a building by a troop. OnTrigger switches the battle state machine to
 * construct mode and creates a semi-transparent preview. CheckConstruction is then polled: it
 * moves the preview onto the ground under the mouse, tints it white or red, rotates it with
 * Shift+Q/E, and on mouse release calls StartConstruction. StartConstruction reuses or creates one
 * ready-construct site, gives it the troop, position, rotation and duration, sends the troop there
 * and installs a cancel ability. BoltTriggerAbility runs the same start path from supplied
 * parameters and reports completion through IsAllFinished.
 */
using System;
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using Mivador.Core;
using Mivador.UI;
namespace Mivador.Unit
{
    public class TroopAbilityConstructBase : TroopAbilityBase, ITroopAbilityHasTargetSelector, IBoltTriggerAbility
    {
        [Header("用于检测目标点是否可以建造")]
        public string AgentTypeName;

        [Header("建筑选址时，用于给玩家提示建筑位置的半透明模型")]
        public GameObject PrefabSemiTransparentBuilding;

        [Header("位置确定后，在目标位置创建该对象，初始为半透明模型，部队靠近后，该对象开始播放建造动画")]
        public GameObject PrefabReadyConstruct;

        [Header("取消操作")]
        public GameObject GameObjectCancelConstruct;

        /// <summary>
        /// Set when OnTrigger enters construct mode and cleared by ExitConstructMode.
        /// </summary>
        protected bool _EntertConstructMode;

        protected bool _touchBegin;

        /// <summary>
        /// Troop that triggered the ability most recently; StartConstruction and ExitConstructMode
        /// act on it, so it must be set before either runs.
        /// </summary>
        protected Troop _LastTroop;

        /// <summary>
        /// Single site object, created lazily by StartConstruction and reused afterward; its
        /// BuildConstructing state gates new placements in OnTrigger.
        /// </summary>
        protected GameObject _LastReadyConstruct;

        /// <summary>
        /// Preview instance, created once and then kept, hidden between uses rather than destroyed.
        /// </summary>
        protected GameObject _LasetSemiTransparent;

        /// <summary>
        /// Display offset added to the build position when the preview is placed and subtracted
        /// again in StartConstruction.
        /// </summary>
        [SerializeField]
        private Vector3 previewOffset2;

        /// <summary>
        /// Receives the preview each time OnTrigger runs, before it becomes visible.
        /// </summary>
        protected Action<GameObject> BeforeSemiSemiTransparentIsVisible;

        /// <summary>
        /// Forwarded to the site's AfterCreation callback with the created object.
        /// </summary>
        protected Action<GameObject> AfterCreation;

        /// <summary>
        /// Forwarded to the site's NetworkInstantiateParameters; the forwarded call yields null
        /// while this is unset.
        /// </summary>
        public Func<object[]> NetworkInstantiateParameters;

        /// <summary>
        /// Static, so one orientation tip under the world canvas is shared by every instance of
        /// this ability.
        /// </summary>
        protected static GameObject s_RotationIndicator;

        /// <summary>
        /// Count of Update calls to skip; OnTrigger sets it to 1 so the tip rotation resumes on the
        /// following frame.
        /// </summary>
        protected int _FrameDelay;

        private Camera m_camera;

        /// <summary>
        /// Needs the preview to exist; it is created in OnTrigger or BoltTriggerAbility.
        /// </summary>
        public Vector3 PreviewPos => _LasetSemiTransparent.transform.position;

        /// <summary>
        /// Always reports Constructing; the setter ignores any value it is given.
        /// </summary>
        public override TroopAbilityTypeEnum AbilityType
        {
            get
            {
                return TroopAbilityTypeEnum.Constructing;
            }
            set
            {
            }
        }

        protected override void Awake()
        {
            base.Awake();
            AbilityType = TroopAbilityTypeEnum.Constructing;
        }

        /// <summary>
        /// Shows or hides both the preview and the shared rotation tip, loading the tip from
        /// Resources on first use even when hiding. The tip sits half a grid cell above the
        /// preview; e.g. with a grid height of 2 it is placed 1 unit higher.
        /// </summary>
        protected void ShowSemiTransparentIndicator(bool show)
        {
            if (null != _LasetSemiTransparent)
            {
                _LasetSemiTransparent.SetActive(show);
            }
            if (null == s_RotationIndicator)
            {
                s_RotationIndicator = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/Construction/Construction_Orientation_Tip"), CurrentBaseT<WorldCanvasCurrent>.current.transform);
            }
            if (null != s_RotationIndicator)
            {
                s_RotationIndicator.SetActive(show);
                if (null != _LasetSemiTransparent)
                {
                    s_RotationIndicator.transform.position = _LasetSemiTransparent.transform.position + Vector3.up * GameUtility.GridSize.y / 2f;
                }
            }
        }

        public override void OnTrigger(Troop t)
        {
            // A new placement is refused while an earlier site from this ability exists and is not
            // completed (State 2), or has no BuildConstructing component.
            if (_LastReadyConstruct != null)
            {
                BuildConstructing component = _LastReadyConstruct.GetComponent<BuildConstructing>();
                if (component == null || 2 != component.State)
                {
                    return;
                }
            }
            // The troop is stored before the null check, so a null troop clears the previous one
            // and construct mode is not entered.
            _LastTroop = t;
            if (t == null)
            {
                return;
            }
            _touchBegin = false;
            _EntertConstructMode = true;
            // Switches the battle state machine to the construct state, registers this ability as
            // its constructor, then announces the start of the indicator.
            CurrentBaseT<BattleFSMController>.current.SwitchState(BattleFSMController.BattleStateType.Construct);
            CurrentBaseT<BattleFSMController>.current.SetConstructor(this);
            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.START", this);
            // The preview is created hidden; TryConstruct shows it once the ray hits the ground.
            if (_LasetSemiTransparent == null)
            {
                _LasetSemiTransparent = UnityEngine.Object.Instantiate(PrefabSemiTransparentBuilding);
                ShowSemiTransparentIndicator(show: false);
            }
            BeforeSemiSemiTransparentIsVisible?.Invoke(_LasetSemiTransparent);
            // Makes Update skip one call before turning the rotation tip.
            _FrameDelay = 1;
            // During the tutorial, up to the construct-confirm step, selecting the construct icon
            // is reported as done.
            if (TroopAbilityBase.TutorialEnabled && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_CONSTRUCT_CONFIRM)
            {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.ICON_CONSTRUCT_SELECT);
            }
        }

        /// <summary>
        /// Activation only starts the cooldown, using StartCD's default argument.
        /// </summary>
        public override void OnActive(Troop t, object customData)
        {
            StartCD();
        }

        public override void OnInterruption(Troop t)
        {
        }

        public override void OnFinish(Troop t)
        {
        }

        public virtual void SwitchTransparentObject(bool target_status)
        {
            if (_LasetSemiTransparent != null)
            {
                ShowSemiTransparentIndicator(target_status);
            }
        }

        /// <summary>
        /// Re-enables the last troop's battle logic, hides the preview and tip, and announces the
        /// end of the indicator with that troop.
        /// </summary>
        protected virtual void ExitConstructMode()
        {
            _EntertConstructMode = false;
            _LastTroop.BattleEnable = true;
            if (_LasetSemiTransparent != null)
            {
                ShowSemiTransparentIndicator(show: false);
            }
            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", _LastTroop);
        }

        /// <summary>
        /// Returns -1 unless, this frame, the mouse button is released over buildable ground, no UI
        /// element is under the pointer, the path target is walkable and the last troop accepts
        /// having its ability interrupted; then it returns StartConstruction's result, 0 on
        /// success.
        /// </summary>
        public virtual int CheckConstruction()
        {
            int result = -1;
            _touchBegin = true;
            if (!_touchBegin)
            {
                return result;
            }
            // Uses the camera controller's camera when one is current, otherwise Camera.main.
            Ray ray = (CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition));
            bool buildable = TryConstruct(ray);
            // Shift+Q turns the preview by -90 degrees and Shift+E by +90, once per key press; Q
            // wins if both go down in the same frame.
            int angle = 0;
            bool shiftHeld = Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift);
            if (Input.GetKeyDown(KeyCode.Q) && shiftHeld)
            {
                angle = -90;
            }
            else if (Input.GetKeyDown(KeyCode.E) && shiftHeld)
            {
                angle = 90;
            }
            if (angle != 0 && null != _LasetSemiTransparent)
            {
                _LasetSemiTransparent.transform.Rotate(Vector3.up, angle);
            }
            if (Input.GetMouseButtonUp(0) && buildable && !EventSystem.current.IsPointerOverGameObject() && (CurrentBaseT<PathIndicator>.current?.Walkable ?? false))
            {
                if (_LastTroop != null && !_LastTroop.InterruptAbility())
                {
                    return result;
                }
                result = StartConstruction();
            }
            return result;
        }

        /// <summary>
        /// Casts the ray against the Ground layer and, on a hit, places and tints the preview.
        /// Returns true only when the path target is walkable, not already held by the construction
        /// manager, not within 0.5 units of an existing building, and, if AgentTypeName names a
        /// known agent type, within 0.5 units of that agent's navmesh. A miss leaves the preview
        /// untouched and returns false.
        /// </summary>
        public bool TryConstruct(Ray ray1)
        {
            Color color = Color.white;
            MeshRenderer componentInChildren = _LasetSemiTransparent.GetComponentInChildren<MeshRenderer>();
            // Keeps the material's current alpha so the recolouring below changes only the hue; 1
            // is used when no MeshRenderer is found.
            float a = ((null == componentInChildren) ? 1f : componentInChildren.material.color.a);
            bool result = false;
            if (Physics.Raycast(ray1, out var hitInfo, float.PositiveInfinity, LayerMask.GetMask("Ground")))
            {
                ShowSemiTransparentIndicator(show: true);
                bool placeable = false;
                if (CurrentBaseT<PathIndicator>.current.Walkable)
                {
                    if (!Share<BuildConstructingMgr>.shared.Contain(CurrentBaseT<PathIndicator>.current.TargetPos))
                    {
                        bool occupied = false;
                        foreach (TroopUnitBuilding building in Singleton<TroopUnitMgr>.shared.Buildings.EmptyIfNull())
                        {
                            // Squared distance: 0.25 means any building within 0.5 units of the
                            // target blocks it.
                            if ((building.transform.position - CurrentBaseT<PathIndicator>.current.TargetPos).sqrMagnitude <= 0.25f)
                            {
                                occupied = true;
                                break;
                            }
                        }
                        if (!occupied)
                        {
                            Vector3 targetPos = CurrentBaseT<PathIndicator>.current.TargetPos;
                            color = Color.white;
                            // The preview is drawn at the target plus previewOffset2;
                            // StartConstruction takes the offset off again.
                            _LasetSemiTransparent.transform.position = targetPos + previewOffset2;
                            result = true;
                            placeable = true;
                        }
                    }
                    if (placeable && !string.IsNullOrEmpty(AgentTypeName))
                    {
                        int agentTypeID = NavMeshExtensions.AgentTypeIDFromName(AgentTypeName);
                        // An unknown agent type name (ID -1) skips the navmesh check instead of
                        // failing it.
                        if (agentTypeID != -1)
                        {
                            NavMeshQueryFilter filter = default(NavMeshQueryFilter);
                            NavMeshHit hit = default(NavMeshHit);
                            filter.agentTypeID = agentTypeID;
                            // An area mask of -1 accepts every navmesh area.
                            filter.areaMask = -1;
                            if (!NavMesh.SamplePosition(CurrentBaseT<PathIndicator>.current.TargetPos, out hit, 0.5f, filter))
                            {
                                result = false;
                                placeable = false;
                            }
                        }
                    }
                }
                // An unplaceable spot turns the preview red and snaps it to the normalized ray hit
                // point instead of the path target.
                if (!placeable)
                {
                    result = false;
                    color = Color.red;
                    _LasetSemiTransparent.transform.position = GameUtility.NormalizePositionV3(hitInfo.point, true);
                }
                color.a = a;
                // Every child MeshRenderer's material gets the same colour and alpha.
                foreach (MeshRenderer meshRenderer in _LasetSemiTransparent.GetComponentsInChildren<MeshRenderer>())
                {
                    meshRenderer.material.color = color;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 0 once the site is started and the cancel ability installed, otherwise -1; it
        /// also clears IsAllFinished.
        /// </summary>
        public int StartConstruction(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p = null)
        {
            m_IsAllFinished = false;
            int result = -1;
            // Removes the display offset to get the real build position; BoltTriggerAbility adds
            // the offset to the requested position, so the subtraction applies there too.
            Vector3 buildPos = _LasetSemiTransparent.transform.position - previewOffset2;
            // First call only: creates the site, plays the start sound and wires the site's
            // callbacks to this ability's delegates. The lambdas read the fields when invoked, so
            // delegates assigned later still take effect.
            if (_LastReadyConstruct == null)
            {
                _LastReadyConstruct = UnityEngine.Object.Instantiate(PrefabReadyConstruct);
                BuildConstructing componentInChildren = _LastReadyConstruct.GetComponentInChildren<BuildConstructing>(includeInactive: true);
                if (null != componentInChildren)
                {
                    componentInChildren.NetworkInstantiateParameters += delegate
                    {
                        return NetworkInstantiateParameters?.Invoke();
                    };
                    // On creation, marks the operation finished and, if parameters were supplied,
                    // writes the created object to Output1 and its Troop, taken directly or from a
                    // TroopUnit's parent troop, to Output2.
                    componentInChildren.AfterCreation += delegate (GameObject go)
                    {
                        AfterCreation?.Invoke(go);
                        m_IsAllFinished = true;
                        // m_LastParams is read when the callback fires, so it is the parameter
                        // object of the latest start that re-armed the site.
                        if (m_LastParams != null && null != go)
                        {
                            m_LastParams.Output1 = go;
                            Troop troop = go.GetComponent<Troop>();
                            if (null == troop)
                            {
                                TroopUnit troopUnit = go.GetComponent<TroopUnit>();
                                if (null != troopUnit)
                                {
                                    troop = troopUnit.ParentTroop;
                                }
                            }
                            m_LastParams.Output2 = troop;
                        }
                    };
                }
                AudioMgr.CriPlay3DSound(_LastReadyConstruct, "UI_FX", "UI_FX_Construction_Start_3D");
            }
            BuildConstructing buildConstructing = _LastReadyConstruct.GetComponent<BuildConstructing>();
            if (null != buildConstructing)
            {
                // The rotation is copied even when the site is not re-armed below.
                buildConstructing.ConstructionRotation = _LasetSemiTransparent.transform.rotation;
            }
            // Only a site that is idle in the completed state (2) is re-armed; otherwise nothing
            // happens and -1 is returned.
            if (buildConstructing != null && 2 == buildConstructing.State)
            {
                // Duration comes from the ability data; m_LastParams becomes p, which is null for
                // mouse-driven placement.
                buildConstructing.Duration = DataDuration;
                m_LastParams = p;
                _LastReadyConstruct.transform.position = buildPos;
                buildConstructing.TroopConstruct = _LastTroop;
                if (_LasetSemiTransparent == null)
                {
                    _LasetSemiTransparent = UnityEngine.Object.Instantiate(PrefabSemiTransparentBuilding);
                }
                try
                {
                    if (p != null)
                    {
                        bool autoBoarding = false;
                        // When Params[1] is a bool it sets automatic boarding of a carrier; any
                        // other value, or an exception while reading it, leaves the site's setting
                        // unchanged.
                        object obj = p.Params[1];
                        if (obj is bool)
                        {
                            autoBoarding = (bool)obj;
                            buildConstructing.AutoBoardingCarrier = autoBoarding;
                        }
                    }
                }
                catch
                {
                }
                // The preview becomes the site's position indicator and stays at the build
                // position.
                buildConstructing.ConstructPosIndicatorGameObject = _LasetSemiTransparent;
                buildConstructing.ConstructPosIndicatorGameObject.transform.position = buildPos;
                buildConstructing.TA = this;
                // The builder enters a special status and heads for the site; troops of the same
                // group whose destination lies within about 0.32 units horizontally (squared 0.1)
                // and 0.5 vertically are sent to a suggested spot instead.
                _LastTroop.EnterSpecialStatus("TroopAbilityConstructBase");
                _LastTroop.SetDestination(buildPos);
                try
                {
                    foreach (Troop allTroop in Singleton<TroopMgr>.shared.AllTroops)
                    {
                        if (allTroop.GroupID != _LastTroop.GroupID || !(allTroop != _LastTroop))
                        {
                            continue;
                        }
                        if (GameUtility.HorizonOffset(allTroop.Destination, buildPos).sqrMagnitude <= 0.1f && Mathf.Abs(allTroop.Destination.y - buildPos.y) < 0.5f)
                        {
                            allTroop.SetDestination(Singleton<TroopMgr>.shared.SuggestDestination(allTroop, buildPos));
                        }
                    }
                }
                catch
                {
                }
                // The builder's component and battle logic stay off while it builds.
                _LastTroop.enabled = false;
                _LastTroop.BattleEnable = false;
                // Only when the cancel object carries TroopAbilityCancelConstruct is the cancel
                // ability bound to this site, stored on the site, added to the troop's abilities,
                // the UI refreshed and the troop deselected; only then is the result 0.
                TroopAbilityCancelConstruct component = GameObjectCancelConstruct.GetComponent<TroopAbilityCancelConstruct>();
                if (component != null)
                {
                    component.Ability = this;
                    component.ConstructPosIndicatorGameObject = buildConstructing.ConstructPosIndicatorGameObject;
                    component.ReadyConstructGameObject = _LastReadyConstruct;
                    List<ITroopAbility> list = (buildConstructing.ListTroopAbility = new List<ITroopAbility>());
                    list.Add(component);
                    _LastTroop.Add2CurrentListAbility(list);
                    Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", _LastTroop);
                    Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(_LastTroop, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Construct);
                    result = 0;
                }
                // Hides the shared rotation tip once placement is confirmed.
                if (null != s_RotationIndicator)
                {
                    s_RotationIndicator.SetActive(value: false);
                }
                if (TroopAbilityBase.TutorialEnabled && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_CONSTRUCT_CONFIRM)
                {
                    Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.MOUSE_CONSTRUCT_CONFIRM);
                }
            }
            return result;
        }

        /// <summary>
        /// Leaves construct mode without touching a site already placed.
        /// </summary>
        public void CancelConstruction()
        {
            ExitConstructMode();
        }

        /// <summary>
        /// After the frame delay, turns the shared tip to the cached main camera's Euler angles
        /// passed through _0y0, plus 180 degrees about the vertical axis.
        /// </summary>
        protected void Update()
        {
            if (_FrameDelay > 0)
            {
                _FrameDelay--;
                return;
            }
            if (null != s_RotationIndicator)
            {
                if (null == m_camera)
                {
                    m_camera = Camera.main;
                }
                if (null != m_camera)
                {
                    s_RotationIndicator.transform.rotation = Quaternion.Euler(m_camera.transform.eulerAngles._0y0() + new Vector3(0f, 180f, 0f));
                }
            }
        }

        /// <summary>
        /// Cleared at each start and set by the site's AfterCreation callback.
        /// </summary>
        protected bool m_IsAllFinished;

        private BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams m_LastParams;

        public bool IsAllFinished => m_IsAllFinished;

        /// <summary>
        /// Starts construction from parameters: Params[0] must be a Vector3 build position and
        /// p.troop the builder. The position is offset into the preview as TryConstruct does, so
        /// StartConstruction recovers it; e.g. Params[0] (4,0,6) with offset (0,0.1,0) puts the
        /// preview at (4,0.1,6) and the site at (4,0,6). Returns true whatever StartConstruction
        /// returns.
        /// </summary>
        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            m_IsAllFinished = false;
            Vector3 buildPos = (Vector3)p.Params[0];
            if (_LasetSemiTransparent == null)
            {
                _LasetSemiTransparent = UnityEngine.Object.Instantiate(PrefabSemiTransparentBuilding);
            }
            _LasetSemiTransparent.transform.position = buildPos + previewOffset2;
            _LastTroop = p.troop;
            StartConstruction(p);
            return true;
        }

        /// <summary>
        /// This overload does nothing and returns false.
        /// </summary>
        public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished)
        {
            return false;
        }
    }
}
