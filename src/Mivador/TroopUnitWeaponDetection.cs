/*
 * Finds which troop units a weapon hits at the moment of an attack. Each check runs a physics
 * overlap on the "Reveal" layer, shaped as a sphere or an oriented box around this object. It maps
 * each collider to its parent TroopUnit and keeps the ones that pass every filter: not the
 * wielder, not on its team unless AllowFriendlyFire is set, alive, and allowed by the weapon type.
 * The three public checks differ only in how many hits they keep: the first one, all of them, or
 * up to a limit. The owning unit is cached in Start, so no check may run before it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    namespace Unit
    {
        public class TroopUnitWeaponDetection : MonoBehaviour
        {
            public enum DetectionAreaType
            {
                Sphere,
                Cube
            }

            /// <summary>
            /// When true, the team filter is bypassed so allies can be returned too; the wielder
            /// itself is still skipped by every check.
            /// </summary>
            public bool AllowFriendlyFire;

            /// <summary>
            /// Only MELEE changes behaviour: CheckUnitType then refuses building units, while any
            /// other value lets every unit type through.
            /// </summary>
            public TroopUnit.TroopUnitTypeEnum WeaponType;

            /// <summary>
            /// Selects which overlap query GetCollideTargets runs and which outline the editor
            /// gizmo draws.
            /// </summary>
            [Header("判定区域类型")]
            public DetectionAreaType AreaType;

            /// <summary>
            /// Used only for the Sphere area, as the overlap radius in world units around this
            /// transform.
            /// </summary>
            [Header("球体判定区域参数")]
            public float DetectionRadius;

            /// <summary>
            /// Used only for the Cube area and passed to Physics.OverlapBox as half-extents, so
            /// (1,1,1) tests a 2x2x2 box.
            /// </summary>
            [Header("箱体判定区域参数")]
            public Vector3 DetectionBoundExtent;

            /// <summary>
            /// Each set flag zeroes that Euler axis of this transform's rotation when orienting the
            /// box query; setting all three gives a world-aligned box. The sphere query ignores
            /// them.
            /// </summary>
            public bool LockRotationX;
            public bool LockRotationY;
            public bool LockRotationZ;

            [Header("动画开始到攻击停滞的延迟")]
            public float WeaponPauseDelay;

            [Header("攻击动画开始到攻击判定的延迟")]
            public float WeaponDetectionDelay;

            // 这个武器属于谁
            TroopUnit self_troop_unit;

            // 为了debug开关debug log用的
            public bool EnableDebugging;

            // 获取武器所属的士兵单位
            void Start()
            {
                // Searched from this object upward, so a weapon on the unit itself or on any child
                // of it finds its owner; every check reads GroupID through this reference.
                self_troop_unit = GetComponentInParent<TroopUnit>();
            }

            // 单次攻击判定，用于判定范围内有没有非友军的单位
            public TroopUnit CheckAttackBox()
            {
                // Returns the first collider, in the order the overlap query yields them, that
                // passes every filter, which need not be the nearest one; null means nothing
                // usable was hit.
                DebugText($"{self_troop_unit} begin attack check!");

                Collider[] target_array = GetCollideTargets();
                if (target_array.Length == 0)
                {
                    DebugText("No unit get hit");
                    DebugText($"{self_troop_unit} attack check finished!!");
                    return null;
                }

                // Collects every group ID in the wielder's team. When this lookup yields null, the
                // loop falls back to comparing the target's GroupID with the wielder's alone.
                HashSet<int> groups = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(self_troop_unit.GroupID));

                for (int i = 0; i < target_array.Length; i++)
                {
                    TroopUnit target_unit = target_array[i].GetComponentInParent<TroopUnit>();
                    // Colliders on the Reveal layer with no TroopUnit above them, and the
                    // wielder's own colliders, are ignored.
                    if (target_unit == null || target_unit == self_troop_unit) continue;

                    if (groups == null)
                    {
                        // Example: wielder in group 3, target in group 5 is accepted; a target in
                        // group 3 is rejected unless AllowFriendlyFire is set.
                        if (target_unit.GroupID != self_troop_unit.GroupID || AllowFriendlyFire)
                        {
                            if (CheckUnitType(target_unit))
                            {
                                if (target_unit.IsUnitAlive)
                                {
                                    DebugText($"Detect Unit {target_unit}");
                                    DebugText($"{self_troop_unit} attack check finished!!");
                                    return target_unit;
                                }
                            }
                        }
                    } 
                    else
                    {
                        // Any group sharing the wielder's team counts as friendly, so two
                        // different group IDs on one team still block each other.
                        if (!groups.Contains(target_unit.GroupID) || AllowFriendlyFire)
                        {
                            if (CheckUnitType(target_unit))
                            {
                                if (target_unit.IsUnitAlive)
                                {
                                    DebugText($"Detect Unit {target_unit}");
                                    DebugText($"{self_troop_unit} attack check finished!!");
                                    return target_unit;
                                }
                            }
                        }
                    }
                    
                }

                DebugText("No Legal unit get hit");
                DebugText($"{self_troop_unit} attack check finished!!");
                return null;
            }

            // 针对AoE技能，将所有命中敌军单位放在一个列表中
            public List<TroopUnit> CheckAttackBoxMultiple()
            {
                // Collects every distinct living enemy hit. With no colliders or no legal hits it
                // returns null rather than an empty list, so callers must null-check.
                DebugText($"{self_troop_unit} begin attack check!");

                List<TroopUnit> targets = new List<TroopUnit>();
                Collider[] target_array = GetCollideTargets();
                if (target_array.Length == 0)
                {
                    return null;
                }

                HashSet<int> groups = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(self_troop_unit.GroupID));

                for (int i = 0; i < target_array.Length; i++)
                {
                    TroopUnit target_unit = target_array[i].GetComponentInParent<TroopUnit>();
                    if (target_unit == null || target_unit == self_troop_unit) continue;

                    if (groups == null)
                    {
                        if (target_unit.GroupID != self_troop_unit.GroupID || AllowFriendlyFire)
                        {
                            if (CheckUnitType(target_unit))
                            {
                                if (target_unit.IsUnitAlive)
                                {
                                    // One unit can own several colliders in the overlap; this
                                    // check keeps each unit in the list once.
                                    if (!targets.Contains(target_unit))
                                    {
                                        targets.Add(target_unit);
                                        DebugText($"Detect Unit {target_unit}");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!groups.Contains(target_unit.GroupID) || AllowFriendlyFire)
                        {
                            if (CheckUnitType(target_unit))
                            {
                                if (target_unit.IsUnitAlive)
                                {
                                    if (!targets.Contains(target_unit))
                                    {
                                        targets.Add(target_unit);
                                        DebugText($"Detect Unit {target_unit}");
                                    }
                                }
                            }
                        }
                    }

                }
                if (targets.Count == 0)
                {
                    DebugText("No Legal unit get hit");
                    DebugText($"{self_troop_unit} attack check finished!!");
                    return null;
                }

                DebugText($"{self_troop_unit} attack check finished!!");
                return targets;
            }

            // 针对AoE技能，并且限制只能打到几个单位
            public List<TroopUnit> CheckAttackBoxMultiple(int target_limit)
            {
                // Same filtering as the unlimited version, but scanning stops once target_limit
                // distinct units are kept; a limit of zero or less returns null at once.
                DebugText($"{self_troop_unit} begin attack check!");

                if (target_limit <= 0)
                {
                    DebugText("Inlegal Count Limit");
                    DebugText($"{self_troop_unit} attack check finished!!");
                    return null;
                }

                List<TroopUnit> targets = new List<TroopUnit>();
                int counter = 0;
                Collider[] target_array = GetCollideTargets();
                if (target_array.Length == 0)
                {
                    return null;
                }


                HashSet<int> groups = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(self_troop_unit.GroupID));

                for (int i = 0; i < target_array.Length; i++)
                {
                    TroopUnit target_unit = target_array[i].GetComponentInParent<TroopUnit>();
                    if (target_unit == null || target_unit == self_troop_unit) continue;

                    if (groups == null)
                    {
                        if (target_unit.GroupID != self_troop_unit.GroupID || AllowFriendlyFire)
                        {
                            if (CheckUnitType(target_unit))
                            {
                                if (target_unit.IsUnitAlive)
                                {
                                    if (!targets.Contains(target_unit))
                                    {
                                        DebugText($"Detect Unit {target_unit}");
                                        targets.Add(target_unit);
                                        counter++;
                                        // counter always equals targets.Count here. Example: limit
                                        // 2, colliders from units A, A, B, C: A is added, its
                                        // second collider is skipped, B brings the count to 2 and
                                        // the loop breaks, so C is never examined.
                                        if (counter >= target_limit)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!groups.Contains(target_unit.GroupID) || AllowFriendlyFire)
                        {
                            if (CheckUnitType(target_unit))
                            {
                                if (target_unit.IsUnitAlive)
                                {
                                    if (!targets.Contains(target_unit))
                                    {
                                        DebugText($"Detect Unit {target_unit}");
                                        targets.Add(target_unit);
                                        counter++;
                                        if (counter >= target_limit)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                if (targets.Count == 0)
                {
                    DebugText("No Legal unit get hit");
                    DebugText($"{self_troop_unit} attack check finished!!");
                    return null;
                }

                DebugText($"{self_troop_unit} attack check finished!!");
                return targets;
            }


            // 检查单位类型，如果武器是近战武器，则不能攻击建筑类
            bool CheckUnitType(TroopUnit target_unit)
            {
                // Starts permissive, and only a melee weapon against a FIRM_BUILDING_UNIT or
                // IMMORTAL_BUILDING_UNIT target turns it false; other weapon types may hit
                // anything.
                bool legal = true;
                if (WeaponType == TroopUnit.TroopUnitTypeEnum.MELEE)
                {
                    if (target_unit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT || target_unit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT)
                    {
                        legal = false;
                    }
                }
                return legal;
            }

            // 在指定区域内，寻找所有被标记为Reveal的单位的Collider
            Collider[] GetCollideTargets()
            {
                // Starts as an empty array so an AreaType outside the two cases yields no hits
                // instead of null, which keeps the callers' Length checks valid.
                Collider[] target_array = new Collider[0];
                switch (AreaType)
                {
                    case DetectionAreaType.Sphere:
                        // Only colliders on the Reveal layer are found, so a unit with no collider
                        // on that layer cannot be hit by any check.
                        target_array = Physics.OverlapSphere(transform.position, DetectionRadius, LayerMask.GetMask("Reveal"));
                        break;
                    case DetectionAreaType.Cube:
                        // The box is centred on this transform and takes its rotation with locked
                        // axes zeroed. Example: rotation (10, 45, 5) with LockRotationX and
                        // LockRotationZ set gives a box turned 45 degrees about Y only.
                        target_array = Physics.OverlapBox(transform.position, DetectionBoundExtent, Quaternion.Euler(
                            LockRotationX ? 0 : transform.rotation.eulerAngles.x,
                            LockRotationY ? 0 : transform.rotation.eulerAngles.y,
                            LockRotationZ ? 0 : transform.rotation.eulerAngles.z)
                            , LayerMask.GetMask("Reveal"));
                        break;
                }
                return target_array;
            }

            // 打印debug log（需要的话）
            public void DebugText(string debug_text)
            {
                // Every check routes its logs here, so one flag silences them all without touching
                // the callers.
                if (EnableDebugging)
                {
                    Debug.Log(debug_text);
                }
            }

            // 编辑器里显示判定区域外框
            private void OnDrawGizmosSelected()
            {
                // Outlines the detection area in the editor while this object is selected.
                switch (AreaType)
                {
                    case DetectionAreaType.Sphere:
                        Gizmos.color = Color.yellow;
                        Gizmos.DrawWireSphere(transform.position, DetectionRadius);
                        break;
                    // TransformPoint applies the transform's scale, so the half-extents are first
                    // divided by lossyScale to land on world-size corners. Example: extents
                    // (1,2,1) with lossyScale (2,2,2) give local (0.5,1,0.5), which TransformPoint
                    // scales back to (1,2,1). The outline follows the transform's full rotation;
                    // the Lock flags are not applied to the drawing.
                    case DetectionAreaType.Cube:
                        // 局部空间的偏移量
                        Vector3 scale_factor = new Vector3(DetectionBoundExtent.x / transform.lossyScale.x, DetectionBoundExtent.y / transform.lossyScale.y, DetectionBoundExtent.z / transform.lossyScale.z);

                        // 在局部空间中计算出框八个角的坐标
                        Vector3[] locals = new Vector3[]
                        {  
                            transform.TransformPoint(new Vector3(scale_factor.x,-scale_factor.y,-scale_factor.z)),
                            transform.TransformPoint(new Vector3(scale_factor.x,-scale_factor.y,scale_factor.z)),
                            transform.TransformPoint(new Vector3(-scale_factor.x,-scale_factor.y , scale_factor.z)),
                            transform.TransformPoint(new Vector3(-scale_factor.x , -scale_factor.y , -scale_factor.z)),
                            transform.TransformPoint(new Vector3(scale_factor.x , scale_factor.y , -scale_factor.z)),
                            transform.TransformPoint(new Vector3(scale_factor.x , scale_factor.y , scale_factor.z)),
                            transform.TransformPoint(new Vector3(-scale_factor.x , scale_factor.y , scale_factor.z)),
                            transform.TransformPoint(new Vector3(-scale_factor.x , scale_factor.y , -scale_factor.z))
                        };
                        // Corners 0 to 3 lie on the face at negative local y and 4 to 7 on the
                        // opposite face with the same x/z pattern, so index i pairs with i+4.
                        Gizmos.color = Color.yellow;
                        
                        // 将八个角连成框
                        Gizmos.DrawLine(locals[0], locals[1]);
                        Gizmos.DrawLine(locals[3], locals[2]);
                        Gizmos.DrawLine(locals[4], locals[5]);
                        Gizmos.DrawLine(locals[7], locals[6]);
                        // These four lines join each corner i to corner i+4; the lines before and
                        // after close the two four-corner rings.
                        Gizmos.DrawLine(locals[0], locals[4]);
                        Gizmos.DrawLine(locals[1], locals[5]);
                        Gizmos.DrawLine(locals[2], locals[6]);
                        Gizmos.DrawLine(locals[3], locals[7]);
                        Gizmos.DrawLine(locals[0], locals[3]);
                        Gizmos.DrawLine(locals[1], locals[2]);
                        Gizmos.DrawLine(locals[5], locals[6]);
                        Gizmos.DrawLine(locals[4], locals[7]);
                        break;
                }
            }
        }
    }
}
