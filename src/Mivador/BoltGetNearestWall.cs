/*
 * Holds two flow units used by troop scripts. BoltGetNearestWall scans the buildings held by
 * TroopUnitMgr for one of the chosen kind that has a usable attach point, reachable by the troop's
 * navigation agent when it has one. It returns the closest such building within the detection
 * distance; DoAction stores the result, and ChooseOuput then routes to Exit or ExitIfNull from
 * that stored field. BoltSiegeTowerBridge asks the troop's siege tower to bridge a building, and
 * its coroutine waits on the outcome before ChooseOuput picks Exit or ExitIfFailed from _failed.
 * Both units swap a troop riding a carrier platform for the platform's parent troop before acting.
 */
using System;
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using Mivador.Building;
using UnityEngine;
using UnityEngine.AI;
using Unity.VisualScripting;


namespace Mivador
{
    [UnitCategory("地图")]
    [UnitTitle("(Get) 获取最近的城墙")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetNearestWall : BoltCustomSimpleUnitWithControlPort
    {

        /// <summary>
        /// 建筑物类型
        /// </summary>
        [System.Serializable]
        public enum BuildingEnum
        {
            /// <summary>
            /// 墙
            /// </summary>
            WALL = 0
            /// <summary>
            /// 路障
            /// </summary>
            , ROADBLOCK = 1
            /// <summary>
            /// 地形
            /// </summary>
            , TERRAIN = 2
        }



        // current path info
        protected Troop _last;
        /// <summary>
        /// Results of the latest search. ChooseOuput reads _lastGoWall, so it depends on DoAction
        /// having run first, and a null here means no building qualified.
        /// </summary>
        protected GameObject _lastGoWall;
        protected Transform _lastTransWall;

        [DoNotSerialize]
        [PortLabel("Position(Vector3)")]
        public ValueInput BuildingType
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("Position(Vector3)")]
        public ValueInput Position
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("部队(Troop)")]
        public ValueInput Troop
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("探测距离(float)")]
        public ValueInput DetectionDistance
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("指定时间内(秒)不再重复选择")]
        public ValueInput SafetyTime
        {
            get;
            private set;
        }



        [DoNotSerialize]
        [PortLabel("完全空闲的(bool)")]
        public ValueInput Vacant
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("墙面类型(bool)")]
        public ValueInput WallType
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("城墙(GameObject)")]
        public ValueOutput goWall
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

        [DoNotSerialize]
        [PortLabel("城墙(Transform)")]
        public ValueOutput transWall
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("如果没有找到城墙")]
        public ControlOutput ExitIfNull
        {
            get;
            private set;
        }


        protected override void CustomDefinition()
        {

            _last = null;

            BuildingType = ValueInput<BuildingEnum>("BuildingEnum", BuildingEnum.WALL);

            // position
            Position = ValueInput<Vector3>("Position");

            // troop unit
            Troop = ValueInput<Troop>("Troop", null);

            // p
            DetectionDistance = ValueInput<float>("DetectionDistance", 10.0f);

            SafetyTime = ValueInput<float>("SafetyTime", 60.0f);

            // vacant
            Vacant = ValueInput<bool>("Vacant", false);

            // type
            WallType = ValueInput<TroopUnitBuilding.EnumBuildingSideType>("WallType", TroopUnitBuilding.EnumBuildingSideType.EveryThing);

            goWall = ValueOutput<GameObject>("goWall");

            transWall = ValueOutput<Transform>("transWall");

            // troop
            TroopOutPut = ValueOutput<Troop>("TroopOutPut");


            ExitIfNull = ControlOutput("ExitIfNull");

            // Declares that entering can lead to ExitIfNull as well as to the regular exit.
            Succession(Enter, ExitIfNull);
        }

        /// <summary>
        /// choose path or enter
        /// </summary>
        /// <param name="flow"></param>
        /// <returns></returns>
        protected override ControlOutput ChooseOuput(Flow flow)
        {
            // Null after DoAction means no building passed every filter within the detection
            // distance.
            if (null == _lastGoWall)
            {
                return ExitIfNull;
            }

            return Exit;
        }

        protected override void DoAction(Flow flow)
        {
            var result = GetNearestWall(flow);

            _lastGoWall = result.Item1;
            _lastTransWall = result.Item2;

            // The outputs are pushed into the flow here rather than computed by getters, so they
            // carry this run's result.
            flow.SetValue(goWall, _lastGoWall);
            flow.SetValue(transWall, _lastTransWall);
        }


        /// <summary>
        /// Returns the chosen building's GameObject and its transform, both null when nothing
        /// qualifies. As side effects it sets TroopOutPut and stamps the winner's BoltSelectedTime.
        /// </summary>
        protected (GameObject, Transform) GetNearestWall(Flow flow)
        {
            BuildingEnum building_type = flow.GetValue<BuildingEnum>(this.BuildingType);

            // local position
            Vector3 pos = flow.GetValue<Vector3>(this.Position);


            // p
            float detection_dist = flow.GetValue<float>(this.DetectionDistance);


            // troop unit
            _last = BoltUtil.GetTroop(flow, this.Troop);


            // update agent
            Troop troop = _last;
            // A troop riding a carrier platform is swapped for the platform's parent troop, so the
            // agent used for path checks is the carrier's; _last still keeps the original troop
            // for TroopOutPut.
            if (null != _last && null != _last.CarrierPlatform && null != _last.CarrierPlatform.ParentTroop)
            {
                troop = _last.CarrierPlatform.ParentTroop;
            }

            NavMeshAgent agent = null;
            if (troop != null)
            {
                // With no captain, or no agent under it, agent stays null and the reachability
                // test below is skipped.
                agent = troop.Captain?.GetComponentInChildren<NavMeshAgent>();
            }

            // One path object is reused for every CalculatePath call in the scan.
            NavMeshPath path = new NavMeshPath();

            // query
            // (verify reachability)
            TroopUnitMgr mgr = Singleton<TroopUnitMgr>.shared;
            // Squared distances avoid a square root. For example, a detection distance of 10 gives
            // a limit of 100, and each accepted building lowers that limit to its own squared
            // distance.
            float min_dist_sqr = detection_dist * detection_dist;
            GameObject res = null;

            bool vacant = flow.GetValue<bool>(Vacant);

            TroopUnitBuilding.EnumBuildingSideType side_property = flow.GetValue<TroopUnitBuilding.EnumBuildingSideType>(WallType);

            float safety_time = flow.GetValue<float>(SafetyTime);
            // The current game time, which is stamped onto the chosen building after the scan.
            float timer = CurrentBaseT<GameServiceMgr>.current.Timer;

            TroopUnitBuilding return_one = null;

            // The building property string to require; WALL's value is also the fallback for any
            // unlisted enum value.
            string sear_prop = "FirmBuildingWall";

            switch (building_type)
            {
                case BuildingEnum.WALL:
                    sear_prop = "FirmBuildingWall";
                    break;
                case BuildingEnum.ROADBLOCK:
                    sear_prop = "RoadBlock";
                    break;
                case BuildingEnum.TERRAIN:
                    sear_prop = "Terrain_Top";
                    break;
                default:
                    break;
            }



            // The scan runs between RequestLinkUpdate with -1 and the ReleaseLinkReq below, which
            // is given the same token.
            string owner_request = Singleton<GateLinkMgr>.shared.RequestLinkUpdate(-1);

            foreach (var one in (mgr.Buildings.EmptyIfNull()))
            {
                if (null == one)
                {
                    continue; // skip
                }

                if (!one.IsUnitAlive)
                {
                    continue; // skip
                }

                // Buildings lacking the property chosen from BuildingType are never considered.
                if (!one.ContainProperty(sear_prop))
                {
                    continue;
                }

                // attachers
                var arr_attachers = one.GetComponentsInChildren<BuildingAttacher>();
                if (null != arr_attachers)
                {
                    // find_target means a qualifying free attach point exists, and find_opener,
                    // when true, rejects the building. With Vacant off, find_opener starts true
                    // and is cleared by the first free point; with Vacant on, it starts false and
                    // any occupied point sets it.
                    bool find_opener = !vacant;
                    bool find_target = false;
                    // find 
                    foreach (var one_attacher in arr_attachers)
                    {
                        // not null
                        if (null == one_attacher)
                        {
                            continue;
                        }

                        // trans
                        if (null == one_attacher.transform)
                        {
                            continue; // skip
                        }

                        if (null == one_attacher.BottomAttachTransform)
                        {
                            continue;
                        }

                        if (null == one_attacher.TopAttachTransform)
                        {
                            continue;
                        }

                        // match
                        if ((one.GetSideTypeOfAttacher(one_attacher) & side_property) == 0)
                        {
                            // Side types are tested as bit flags: this attacher is ignored when
                            // its side shares no bit with the WallType input.
                            continue; // not match
                        }

                        // agent
                        if (null != agent)
                        {
                            // check 上端、下端
                            if (!agent.CalculatePath(one_attacher.transform.position, path)
                                && !agent.CalculatePath(one_attacher.BottomAttachTransform.position, path)
                                )
                            {
                                // An attacher counts as reachable if a path can be computed to
                                // either its own position or its bottom attach point; it is
                                // ignored only when both fail.
                                continue; // err path
                            }
                        }

                        // valid

                        if (vacant)
                        {
                            // Example with Vacant on: attacher A is free and B is occupied. A sets
                            // find_target, then B sets find_opener and breaks, so the building is
                            // rejected. Only attachers that passed the filters above take part.
                            if (null == one_attacher.Attachment 
                                && null == one_attacher.ReservedForLadder)
                            {
                                find_target =true;
                            }

                            if(null!= one_attacher.Attachment
                                || null!=one_attacher.ReservedForLadder)
                            {
                                find_opener = true;
                                break;
                            }
                        }
                        else
                        {
                            // free slot
                            if (null == one_attacher.Attachment
                                && null == one_attacher.ReservedForLadder)
                            {
                                // With Vacant off, the first free attacher decides: the building
                                // qualifies as soon as one is found, whatever the other attachers
                                // hold.
                                find_opener = false;
                                find_target = true;
                                break;
                            }
                        }
                    }

                    // try open
                    if (find_target && !find_opener)
                    {
                        // distance
                        float dist_sqr = (one.transform.position-pos).sqrMagnitude;

                        // closer
                        if (dist_sqr <= min_dist_sqr)
                        {
                            // Distance is measured from the building's own transform, not from the
                            // attacher. Using <= means a later building at exactly the same
                            // distance replaces an earlier one.
                            min_dist_sqr = dist_sqr;
                            res = one.gameObject;
                            return_one = one;
                        }
                    }
                }
            }

            // update timer
            Singleton<GateLinkMgr>.shared.ReleaseLinkReq(owner_request);

            if (null != return_one)
            {
                // Only the winning building is stamped with the current game time.
                return_one.BoltSelectedTime = timer;
            }

            // TroopOutPut receives the troop as resolved from the input, not the carrier's parent
            // used for the agent.
            flow.SetValue(this.TroopOutPut, _last);

            return (res
                , null == res ? null : res.transform);
        }

    }


    [UnitCategory("部队")]
    [UnitTitle("(攻城器) 展开井阑")]
    [TypeIcon(typeof(Unity.VisualScripting.Timer))]
    public class BoltSiegeTowerBridge : BoltCustomUnitWithControlPort
    {

        /// <summary>
        /// _wait is set once BridgeBuilding reports success and tells the coroutine to watch the
        /// bridge. _last holds the parent troop only when the input troop rode a carrier platform;
        /// otherwise it stays null.
        /// </summary>
        bool _wait = false;
        Troop _last = null;

        /// <summary>
        /// The result ChooseOuput reads; the coroutine writes its final value only after its waits
        /// end.
        /// </summary>
        bool _failed = false;

        /// <summary>
        /// _attacher and _tu keep the attach point BridgeBuilding returned and the siege tower
        /// component, for the coroutine's check.
        /// </summary>
        BuildingAttacher _attacher = null;

        TroopUnit _tu = null;

        [DoNotSerialize]
        [PortLabel("部队(Troop)")]
        public ValueInput Troop
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("目标建筑(GameObject)")]
        public ValueInput GoBuilding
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

        [DoNotSerialize]
        [PortLabel("如果井栏展开失败")]
        public ControlOutput ExitIfFailed
        {
            get;
            private set;
        }



        protected override void CustomDefinition()
        {
            this.Troop = this.ValueInput<Troop>("Troop");

            this.GoBuilding = ValueInput<GameObject>("GoBuilding");

            // troop
            this.TroopOutPut = this.ValueOutput<Troop>("TroopOutPut", flow => {
                // The troop is resolved afresh on each read, so this gives the input troop, not
                // the carrier's parent.
                return BoltUtil.GetTroop(flow, this.Troop);
            });


            this.ExitIfFailed = this.ControlOutput("ExitIfFailed");

            Succession(Enter, ExitIfFailed);
        }

        /// <summary>
        /// 根据完成情况选择端口
        /// </summary>
        /// <param name="flow"></param>
        /// <returns></returns>
        protected override ControlOutput ChooseOuput(Flow flow)
        {
            // Reads _failed, which CoDoAction sets at its end.
            if (false == _failed)
            {
                return Exit;
            }

            return ExitIfFailed;
        }


        protected override System.Collections.IEnumerator CoDoAction(Flow flow)
        {
            // DoAction resets the state and does every synchronous check. A failure there ends the
            // coroutine at once, with _failed already true.
            this.DoAction(flow);



            if (_failed)
            {
                yield break;
            }

            bool failed = false;

            // This check runs only when the troop came through a carrier platform. Otherwise _last
            // is null, and the coroutine finishes with failed left false.
            if (_wait && null != _last)
            {

                // The carrier platform is taken from the first unit of the parent troop; its
                // passenger list drives the wait below.
                TroopUnitCarrierPlatform carrier_platform = _last.Units[0] as TroopUnitCarrierPlatform;

                if (null == _attacher)
                {
                    failed = true;
                }
                else if (null == _tu)
                {
                    failed = true;
                }
                else
                {
                    if (null != _attacher.Attachment)
                    {
                        // An attach point that already holds something counts as success only if
                        // that something is this siege tower's transform.
                        failed = _attacher.Attachment != _tu.transform;
                    }
                    else
                    {
                        // With nothing attached yet, the coroutine yields one frame at a time
                        // until the platform has no passenger troops left.
                        while (carrier_platform.ListPassengerTroop.Count > 0)
                            yield return null;
                    }
                }
            }

            // One further frame passes before the outcome is published.
            yield return null;

            _failed = failed;
        }


        protected override void DoAction(Flow flow)
        {
            // All per-run state is cleared first, so results from an earlier run cannot leak into
            // this one.
            _failed = false;
            _last = null;
            _wait = false;

            // When no building input is given, no building component is looked up.
            var go_building = flow.GetValue<GameObject>(this.GoBuilding);
            var tmp = null == go_building ? null : go_building.GetComponentInChildren<TroopUnitBuilding>();
            if (null == tmp)
            {
                _failed = true;
                return;
            }

            // get troop
            var troop = BoltUtil.GetTroop(flow, this.Troop);


            if (null != troop
                && null != troop.CarrierPlatform
                && null != troop.CarrierPlatform.ParentTroop)
            {
                // Both _last and the working troop become the carrier's parent troop.
                _last = troop = troop.CarrierPlatform.ParentTroop;
            }


            // A troop with no units cannot provide a siege tower, since the tower is looked up on
            // Units[0].
            if (null == troop || troop.Units.Count == 0)
            {
                _failed = true;
                return;
            }


            var tu = troop.Units[0].GetComponentInChildren<TroopUnitSiegeTowerForAbility>();
            _tu = tu;
            if (null == tu)
            {
                _failed = true;
                return;
            }

            // BridgeBuilding returns a completion flag and the attach point it used; only a true
            // flag leads to the waiting phase.
            var result = tu.BridgeBuilding(tmp);

            var finish = result.Item1;
            var attacher = result.Item2;
            _attacher = attacher;

            if (finish)
            {
                _wait = true;
            }
            else
            {
                _failed = true;
            }

        }
    }


}
