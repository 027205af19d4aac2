/*
 * Lets the player pick a ground point for a troop ability. Show stores the troop, agent and
 * walkability mode, pushes the range to every ITargetRange child and activates the object;
 * OnEnable then registers it with the BattleFSMController. Each Update raycasts the pointer onto
 * ground layers, optionally snaps and distance-clamps the hit, grades it in _lastIndex (0 usable,
 * 2 not) and shows that grade on the marker. OnCancel and a successful OnConfirm hide the object
 * and broadcast the indicator-end message, and OnConfirm hands the last sampled point to OnClick.
 */
using Mivador.Unit;
using LORVIRA;
using UnityEngine;
using UnityEngine.AI;
using System;
using UnityEngine.EventSystems;

namespace Mivador.Core
{
    /// <summary>
    /// 一般选择目标指示器
    /// 选择范围是以地面水平格子为标准
    /// </summary>
    public class SelectTargetIndicator : MonoBehaviour, IIndicatorAction
    {
        /// <summary>
        /// Receives (false, zero) when confirming finds the indicator unusable, and (true, last
        /// sampled point) on a normal confirm.
        /// </summary>
        public Action<bool, Vector3> OnClick = null;

        /// <summary>
        /// 是否将鼠标指向的位置对齐到格子
        /// </summary>
        [System.NonSerialized] public bool NormalizedMousePos = true;

        /// <summary>
        /// The three constraint fields below act only together: the clamp runs when
        /// DistanceConstraintBetweenTroopOwnerAndIndicator is set, TroopOwner is non-null and
        /// MaxDistanceConstraint is above 0.
        /// </summary>
        [System.NonSerialized] public TroopUnitCursorData CursorData;
        [System.NonSerialized] public Troop TroopOwner;
        [System.NonSerialized] public bool DistanceConstraintBetweenTroopOwnerAndIndicator = false;
        [System.NonSerialized] public float MaxDistanceConstraint = 0;

        /// <summary>
        /// Marker moved to the sampled point every frame; if it carries a GameObjectActiveSwitch,
        /// that switch shows the current _lastIndex.
        /// </summary>
        public GameObject _PosIndicator;
        protected NavMeshAgent _Agent;
        protected bool _CheckPathWalkable;
        /// <summary>
        /// Point at which walkability was last evaluated. Show sets its y to negative infinity, so
        /// the first sample is infinitely far away and always triggers a check.
        /// </summary>
        protected Vector3 _lastPos = Vector3.zero;
        /// <summary>
        /// Updated on every ray hit, including hits that grade as unusable; this is the position
        /// passed to OnClick and exposed as IndicatorPos.
        /// </summary>
        protected Vector3 m_lastPosEveryFrame = Vector3.zero;

        #region interface
        public Vector3 IndicatorPos => m_lastPosEveryFrame;
        #endregion

        /// <summary>
        /// 指示器被关闭时，将使得该Function无法正常进入
        /// </summary>
        [System.NonSerialized] public Func<Vector3, bool> PosValid;
        Vector2? fingerVector = null;

        [UnityEngine.SerializeField]
        private int yOffset = 200;

        /// <summary>
        /// Four unit offsets that PanCameraNearScreenEdge spreads around a screen point.
        /// </summary>
        private static readonly Vector3[] directions =
        {
            Vector3.left,
            Vector3.right,
            Vector3.up,
            Vector3.down
        };

        private void OnEnable()
        {
            CurrentBaseT<BattleFSMController>.current.SetSkillIndicator(this);
            OnVisible?.Invoke();
        }

        private void OnDisable()
        {
            OnInvisible?.Invoke();
        }

        protected int _lastIndex;

        protected Troop _lastTroop;

        /// <summary>
        /// Returns false and stays open when the pointer is over UI or the last graded point is
        /// unusable; returns true once the object has been hidden.
        /// </summary>
        public bool OnConfirm()
        {

            if (GameUtility.IsPointerOverUIObject())
            {
                // 如果点击到UI,直接return
                return false;
            }
            // && binds tighter than ||, so this fails when path checking is on without an agent,
            // or whenever the marker is missing.
            if (_CheckPathWalkable && _Agent == null || _PosIndicator == null)
            {
                OnClick?.Invoke(false, Vector3.zero);
                gameObject.SetActive(false);
                Debug.LogError("Can't perform Select Target Indicator Confirm Action");
                return false;
            }
            // Index 2 means the last ray missed or the point failed its walkability test.
            if (_lastIndex == 2)
            {
                return false;
            }
            if (null != OnClick)
            {
                // When the troop cannot interrupt its current ability, the indicator closes
                // without invoking OnClick; true ends the ability state, whose exit sends the end
                // message.
                if (null != _lastTroop && !_lastTroop.InterruptAbility())
                {
                    this.gameObject.SetActive(false);
                    return true;
                }
                OnClick?.Invoke(true, m_lastPosEveryFrame);
            }

            this.gameObject.SetActive(false);
            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", _lastTroop);
            return true;
        }

        public bool OnCancel()
        {
            this.gameObject.SetActive(false);
            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", _lastTroop);
            return true;
        }

        public Action OnInvisible;

        public Action OnVisible;

        public Action<Troop, Vector3> OnUpdate;

        /// <summary>
        /// Clamps pos horizontally to MaxDistanceConstraint from the owner's first unit, along the
        /// direction from GameUtility.HorizonOffset. A clamped point's height is set to at least
        /// the indicator's own y. Points already within range, and owners with no units or a null
        /// first unit, are returned unchanged.
        /// </summary>
        Vector3 ConstraintPositionIfNecessary(Vector3 pos)
        {
            if (DistanceConstraintBetweenTroopOwnerAndIndicator && null != TroopOwner && MaxDistanceConstraint > 0)
            {
                if (TroopOwner.Units.Count > 0 && TroopOwner.Units[0] != null)
                {
                    Vector3 finalOffsetNormlized = GameUtility.HorizonOffset(pos, TroopOwner.Units[0].transform.position).normalized;
                    var finalOffsetDelta = GameUtility.HorizonOffset(pos, TroopOwner.Units[0].transform.position).magnitude;
                    if (finalOffsetDelta > MaxDistanceConstraint)
                    {
                        finalOffsetDelta = Mathf.Min(finalOffsetDelta, MaxDistanceConstraint);
                        pos = TroopOwner.Units[0].transform.position + finalOffsetNormlized * finalOffsetDelta;
                        var y = Mathf.Max(GameUtility.NormalizePositionV3(pos, true).y, transform.position.y);
                        pos.y = y;
                    }
                }
            }
            return pos;
            
        }

        /// <summary>
        /// Grades the screen point by casting a camera ray against the Assist, Ground and
        /// TransparentX layers, and falls back to Camera.main when no CameraController is current.
        /// </summary>
        void CheckWalkable(Vector3 mousePos)
        {
            var cam = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam : UnityEngine.Camera.main;
            if (Physics.Raycast(cam.ScreenPointToRay(mousePos), out var hitInfo, float.PositiveInfinity,
                LayerMask.GetMask("Assist", "Ground", "TransparentX")))
            {
                Vector3 pos = NormalizedMousePos ? hitInfo.point.NormalizePositionV3(true) : hitInfo.point;
                // The marker is never placed below the indicator's own height.
                pos.y = Mathf.Max(transform.position.y, pos.y);
                _PosIndicator.SetActive(true);
                pos = ConstraintPositionIfNecessary(pos);
                m_lastPosEveryFrame = pos;
                _PosIndicator.transform.position = pos + Vector3.up * 0.02f;
                if (_CheckPathWalkable)
                {
                    // Walkability is re-evaluated only after the point moves more than 1 unit from
                    // _lastPos. A move of 0.8 keeps the previous grade; a move of 1.5 recomputes
                    // it.
                    if ((pos - _lastPos).sqrMagnitude > 1 * 1)
                    {
                        _lastPos = pos;
                        // A PosValid callback replaces the NavMesh path test completely.
                        if (null == PosValid)
                        {
                            UnityEngine.AI.NavMeshPath path = new UnityEngine.AI.NavMeshPath();
                            // A link update is requested for the troop's group, or for the local
                            // player's group when there is no troop, only for the duration of
                            // CalculatePath, and is released right after it.
                            string reqID = Singleton<GateLinkMgr>.shared.RequestLinkUpdate(_lastTroop != null ? _lastTroop.GroupID : Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID);
                            bool cal_result = _Agent.CalculatePath(pos, path);
                            Singleton<GateLinkMgr>.shared.ReleaseLinkReq(reqID);
                            if (cal_result && path.status == NavMeshPathStatus.PathComplete)
                            {
                                _lastIndex = 0;
                            }
                            else
                            {
                                _lastIndex = 2;
                            }
                        }
                        else
                        {
                            _lastIndex = PosValid(pos) ? 0 : 2;
                        }
                    }
                }

                // Without path checking, every ray hit counts as usable and _lastPos simply
                // follows the pointer.
                if (!_CheckPathWalkable)
                {
                    _lastPos = pos;
                    _lastIndex = 0;
                }
                

            }
            else
            {
                _lastIndex = 2;
            }

            // The confirm button's interactivity is updated only when the marker has a
            // GameObjectActiveSwitch.
            var swctr = _PosIndicator.GetComponent<GameObjectActiveSwitch>();
            if (swctr != null)
            {
                swctr.Show(_lastIndex);
                CurrentBaseT<BattleFSMController>.current.ConfirmUI.SetInteractive(_lastIndex != 2);
            }
        }
        /// <summary>
        /// Resamples the pointer each frame. The whole indicator shrinks to zero scale while the
        /// pointer is over UI. OnUpdate then receives the indicator's own transform position, not
        /// the marker position.
        /// </summary>
        private void Update()
        {
            int pan = 0;
            var point_pos = Input.mousePosition;
            var cam = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam : UnityEngine.Camera.main;
            CheckWalkable(point_pos);

            if (pan != 0)
            {
                PanCameraNearScreenEdge(cam.WorldToScreenPoint(_PosIndicator.transform.position));
            }


            if (GameUtility.IsPointerOverUIObject())
            {
                this.gameObject.transform.localScale = Vector3.zero;
            }
            else
            {
                this.gameObject.transform.localScale = Vector3.one;
            }

            OnUpdate?.Invoke(_lastTroop, this.transform.position);
        }


        /// <summary>
        /// For each of the four directions, offsets the point by 200 pixels and asks the platform
        /// controller to pan if that offset point falls within 200 of a screen edge.
        /// </summary>
        public static void PanCameraNearScreenEdge(Vector3 mousePos)
        {
            foreach (var dif in directions)
            {
                Vector3 controlPos = mousePos + dif * 200f;
                CurrentBaseT<PlatformSpecificController>.current.PanCameraNearScreenEdge(controlPos, 200f);
            }
        }

        /// <summary>
        /// 显示选择目标区域
        /// </summary>
        /// <param name="checkPathWalkable">是否检测该位置可达性</param>
        /// <param name="range">攻击范围，默认值为1（即相邻一格的位置）</param>
        public void Show(Troop t, NavMeshAgent agent, bool checkPathWalkable, float range = 1f)
        {
            _lastTroop = t;
            // Starting at 2 makes OnConfirm refuse until the first Update has graded a point.
            _lastIndex = 2;
            _Agent = agent;
            _CheckPathWalkable = checkPathWalkable;
            _lastPos.y = float.NegativeInfinity;

            // Inactive children are included, so hidden range visuals also receive the new range.
            var interfaces = GetComponentsInChildren<ITargetRange>(true);
            if (interfaces != null && interfaces.Length > 0)
            {
                foreach (var interfaceInstance in interfaces)
                {
                    interfaceInstance.Range = range;

                }
            }
            
            this.gameObject.SetActive(true);
        }
    }
}
