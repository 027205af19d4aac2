/*
 * Handles right-click interactions between the selected troop and interactive world objects or
 * markers. Each frame, Update raycasts from the mouse to find the object and the marker under the
 * cursor and stores them in the InteractiveMgr singleton. It shows an object's markObj highlight
 * while the selected troop has an Interactive ability of that object's type, and hides the
 * highlight again when the cursor leaves. UserInteractive, called with the selected troop, records
 * what lay under the mouse on right-button down. On right-button up, when the target still
 * matches, it passes that target to the troop's matching interactive ability and deselects the
 * troop. Every lookup goes through InteractiveObjUpdater or InteractiveMarkerBaseUpdater.
 */
using System;
using Mivador.Unit;
using LORVIRA;
using UnityEngine;

namespace Mivador.Core
{
    public class BattleUserInteractive : MonoBehaviour
    {
        /// <summary>
        /// Holds the latest hover results, which Update writes every frame. Its private constructor
        /// leaves creation to the Singleton base.
        /// </summary>
        public class InteractiveMgr : Singleton<InteractiveMgr>
        {
            public InteractiveObjBaseV2 InteractiveUnderMouse;
            public InteractiveObjMarkerBase InteractiveMarkerUnderMouse;

            private InteractiveMgr()
            {
            }
        }
        /// <summary>
        /// Static, so these release-time results are shared by all BattleUserInteractive instances.
        /// UserInteractive overwrites them on each right-button release.
        /// </summary>
        public static InteractiveObjBaseV2 _interactiveObjUnderMouse;
        public static InteractiveObjMarkerBase _InteractiveObjMarkerUnderMouse;
        /// <summary>
        /// One-shot switch: the next UserInteractive call clears it and returns -1 without reading
        /// any input.
        /// </summary>
        public bool IgnoreInteractiveInput = false;
        private BattleUserSelectInterface _input = new BattleUserSelectMouse();
        private InteractiveObjBaseV2 _lastInteractiveObjUnderMouse;
        private InteractiveObjMarkerBase _lastInteractiveObjMarkerUnderMouse;
        private Vector3 _lastMousePos = Vector3.zero;
        private bool _flag = false;
        
        /// <summary>
        /// Returns 0 only when an interactive command was issued and the troop deselected; every
        /// other path returns -1. A null troop, a paused game or a pending IgnoreInteractiveInput
        /// returns -1 at once.
        /// </summary>
        public int UserInteractive(Troop troop_selected)
        {
            int result = -1;
            if (troop_selected == null)
            {
                return result;
            }
            if (GamePauseMgr.GamePaused)
            {
                return result;
            }
            if (IgnoreInteractiveInput)
            {
                IgnoreInteractiveInput = false;
                return result;
            }

            if (_flag)
            {
                // Measures how far the mouse has moved from _lastMousePos. When the screen DPI is
                // known, pixels are converted to centimetres and compared with 1.6, for example
                // 100 px at 160 dpi gives 100 / 160 * 2.54 ≈ 1.59 cm. Without a DPI value the raw
                // pixel distance is compared with 5.
                float dist = (_lastMousePos - Input.mousePosition).magnitude;
                if (Screen.dpi > 0)
                {
                    dist = dist / Screen.dpi * 2.54f;
                    if (dist > 1.6f)
                    {
                        _flag = false;
                    }
                }
	            else
                {
                    if (dist > 5f)
                    {
                        _flag = false;
                    }
                }
            }

            _flag = true;
            
            // The press snapshot is what the release compares against, so the object and marker
            // under the cursor are captured at the moment of right-button down.
            if (Input.GetMouseButtonDown(1))
            {
                _lastInteractiveObjUnderMouse = InteractiveObjUpdater();
                _lastInteractiveObjMarkerUnderMouse = InteractiveMarkerBaseUpdater();
            }
                
            if (Input.GetMouseButtonUp(1))
            {
                // 部队已经施法， 获取交互对象后， 清除施法
                InteractiveAbilityTroopBaseV2 tgtAbilitiTroopBaseV2 = troop_selected.gameObject.GetComponent<InteractiveAbilityTroopBaseV2>();
                if (tgtAbilitiTroopBaseV2 != null)
                {
                    // 取消施法
                    GameObject.Destroy(tgtAbilitiTroopBaseV2);
                }

                
                // Raycasts again at release time. The result can differ from the press snapshot if
                // the cursor or the objects moved.
                _interactiveObjUnderMouse = InteractiveObjUpdater();
                _InteractiveObjMarkerUnderMouse = InteractiveMarkerBaseUpdater();
                if (_flag && troop_selected.TroopEnabled)
                {
                    //交互第二次按键，判断是否可进行战斗指令
                    // 被选中的 部队
                    if (_lastInteractiveObjUnderMouse != null || _lastInteractiveObjMarkerUnderMouse != null)
                    {
                        // A match on either the object or the marker is enough for the release to
                        // count as the same target as the press.
                        if (_interactiveObjUnderMouse == _lastInteractiveObjUnderMouse ||
                            _InteractiveObjMarkerUnderMouse == _lastInteractiveObjMarkerUnderMouse)
                        {
                            //重新拿一次，这次是只在施法者身上
                            tgtAbilitiTroopBaseV2 = troop_selected.gameObject.GetComponent<InteractiveAbilityTroopBaseV2>();
                            if (tgtAbilitiTroopBaseV2 != null)
                            {
                                GameObject.Destroy(tgtAbilitiTroopBaseV2);
                            }

                            bool bool_tgt_ability = false;
                            InteractiveAbilityBaseV2 tgt_interactive_ability = null;
                            // Scans every ability without breaking early, so when several
                            // Interactive abilities match the hovered object's or marker's type,
                            // the last one in ListAbility is used.
                            foreach (TroopAbilityBase abilityTarget in troop_selected.ListAbility)
                            {
                                if (abilityTarget.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Interactive )
                                {
                                    InteractiveAbilityBaseV2 tgtAbilitiTroop = abilityTarget as InteractiveAbilityBaseV2;
                                    if (tgtAbilitiTroop._interactiveObjType == _interactiveObjUnderMouse?._interactiveObjType || tgtAbilitiTroop._interactiveObjType == _InteractiveObjMarkerUnderMouse?._interactiveObjType)
                                    {
                                        bool_tgt_ability = true;
                                        tgt_interactive_ability = abilityTarget as InteractiveAbilityBaseV2;
                                    }
                                }
                            }

                            // InteractiveAbilitySiegeTowerLoad is excluded from this path, so a
                            // match on it leaves result at -1 and keeps the troop selected.
                            if (bool_tgt_ability && tgt_interactive_ability.GetType() != typeof(InteractiveAbilitySiegeTowerLoad))
                            {
                                //这次鼠标松开时的交互目标，应该等于上次鼠标按下时的交互目标
                                if (_lastInteractiveObjUnderMouse != null)
                                {
                                    // Passes the target captured at press time, preferring the
                                    // object over the marker when both were present.
                                    tgt_interactive_ability.AddInteractiveTroop(troop_selected, _lastInteractiveObjUnderMouse);
                                }
                                else if (_lastInteractiveObjMarkerUnderMouse != null)
                                {
                                    tgt_interactive_ability.AddInteractiveTroop(troop_selected, _lastInteractiveObjMarkerUnderMouse);
                                }

                                TroopMgr.shared.DeselectTroopBasedOnInteractionMode(troop_selected, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
                                result = 0;
                            }

                            // Cleared after any release that matched the pressed target, whether
                            // or not a command was issued.
                            _flag = false;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Dereferences TroopSelected and InteractiveUnderMouse without checks. Update's condition
        /// tests both for null before it calls this, relying on &amp;&amp; short-circuiting.
        /// Returns true if any Interactive ability of the selected troop matches the hovered
        /// object's type.
        /// </summary>
        private bool haveTGTAbiltiy()
        {
            //交互第二次按键，判断是否可进行战斗指令
            // 被选中的 部队
            bool bool_tgt_ability = false;
            foreach (TroopAbilityBase abilityTarget in TroopMgr.shared.TroopSelected.ListAbility)
            {
                if (abilityTarget.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Interactive && (abilityTarget as InteractiveAbilityBaseV2)._interactiveObjType == BattleUserInteractive.InteractiveMgr.shared.InteractiveUnderMouse._interactiveObjType)
                {
                    bool_tgt_ability = true;
                }
            }

            return bool_tgt_ability;
        }

        private void Update()
        {
            // The hover lookup is refreshed every frame, even when no troop is selected, so
            // InteractiveMgr always reflects the current cursor.
            BattleUserInteractive.InteractiveMgr.shared.InteractiveUnderMouse = InteractiveObjUpdater();
            BattleUserInteractive.InteractiveMgr.shared.InteractiveMarkerUnderMouse = InteractiveMarkerBaseUpdater();

            // The highlight is shown only for an object that has a markObj, while a troop is
            // selected that has an Interactive ability of the same type.
            if (BattleUserInteractive.InteractiveMgr.shared.InteractiveUnderMouse != null &&
                BattleUserInteractive.InteractiveMgr.shared.InteractiveUnderMouse.markObj != null &&
                TroopMgr.shared.TroopSelected != null && haveTGTAbiltiy())
            {
                BattleUserInteractive.InteractiveMgr.shared.InteractiveUnderMouse.RefreshSelf();
                BattleUserInteractive.InteractiveMgr.shared.InteractiveUnderMouse.markObj.SetActive(true);
                
                BattleUserInteractive.InteractiveMgr.shared.InteractiveUnderMouse.MarkFounction();
            }
            
            if (lastInteractiveObj != null)
            {
                if (lastInteractiveObj != BattleUserInteractive.InteractiveMgr.shared.InteractiveUnderMouse || TroopMgr.shared.TroopSelected == null)
                {
                    try
                    {
                        if (lastInteractiveObj.markObj != null)
                        {
                            lastInteractiveObj.markObj.SetActive(false);
                            lastInteractiveObj.unmarkFounction();
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }

            // Remembered so the next frame can unmark this object once the cursor leaves it.
            lastInteractiveObj = BattleUserInteractive.InteractiveMgr.shared.InteractiveUnderMouse;
        }

        private InteractiveObjBaseV2 lastInteractiveObj;
        private InteractiveObjMarkerBase lastInteractiveMarker;

        /// <summary>
        /// Builds a ray from the CameraController's camera if one is current, otherwise from
        /// Camera.main. It then finds the smallest distance among hits on the "Reveal" layer that
        /// have an InteractiveObjBaseV2 in their parents. The result is rejected unless the first
        /// "Ground" hit is farther than that distance minus 3. For example, with the object at 20,
        /// ground at 18 passes (18 &gt; 17) but ground at 16 returns null. Finally it returns the
        /// first hit lying exactly at the minimum distance.
        /// </summary>
        public InteractiveObjBaseV2 InteractiveObjUpdater()
        {
            var minDist = float.MaxValue;
            RaycastHit[] hits_all = Physics.RaycastAll(CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition), float.MaxValue, LayerMask.GetMask("Reveal"));

            for (int i = 0; i < hits_all.Length; i++)
            {
                if (hits_all[i].transform.GetComponentInParent<InteractiveObjBaseV2>() != null)
                {
                    minDist = Mathf.Min(hits_all[i].distance, minDist);
                }
            }

            if (minDist < float.MaxValue)
            {
                Ray ray = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition);
                var groundDist = float.MaxValue;
                if (Physics.Raycast(ray, out var hit, float.MaxValue, LayerMask.GetMask("Ground")))
                {
                    groundDist = hit.distance;
                }

                // If no ground is hit, groundDist stays float.MaxValue, so the object is accepted.
                if (groundDist > minDist - 3f)
                {
                    for (int i = 0; i < hits_all.Length; i++)
                    {
                        InteractiveObjBaseV2 target = hits_all[i].transform.GetComponentInParent<InteractiveObjBaseV2>();
                        if (hits_all[i].distance == minDist && target != null)
                        {
                            return target;
                        }
                    }
                }
            }

            return null;
        }
        
        /// <summary>
        /// Same algorithm as InteractiveObjUpdater, including the 3-unit ground tolerance, but it
        /// looks for InteractiveObjMarkerBase components.
        /// </summary>
        public InteractiveObjMarkerBase InteractiveMarkerBaseUpdater()
        {
            var minDist = float.MaxValue;
            RaycastHit[] hits_all = Physics.RaycastAll(CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition), float.MaxValue, LayerMask.GetMask("Reveal"));

            for (int i = 0; i < hits_all.Length; i++)
            {
                if (hits_all[i].transform.GetComponentInParent<InteractiveObjMarkerBase>() != null)
                {
                    minDist = Mathf.Min(hits_all[i].distance, minDist);
                }
            }

            if (minDist < float.MaxValue)
            {
                Ray ray = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition);
                var groundDist = float.MaxValue;
                if (Physics.Raycast(ray, out var hit, float.MaxValue, LayerMask.GetMask("Ground")))
                {
                    groundDist = hit.distance;
                }

                if (groundDist > minDist - 3f)
                {
                    for (int i = 0; i < hits_all.Length; i++)
                    {
                        InteractiveObjMarkerBase target = hits_all[i].transform.GetComponentInParent<InteractiveObjMarkerBase>();
                        if (hits_all[i].distance == minDist && target != null)
                        {
                            return target;
                        }
                    }
                }
            }

            return null;
        }
    }
}
