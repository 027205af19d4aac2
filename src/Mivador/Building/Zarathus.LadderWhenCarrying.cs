/*
 * Models a ladder carried by a troop unit and places it at a building attach point. The
 * TroopUnitCarrying setter binds or unbinds a unit: its death and navigation events, the troop's
 * ladder ability list and the ShowWallIndicator property. Each navigation event picks an attacher,
 * either preset by AISetAttacher or found from the troop destination, reserves it and sends the
 * unit to its nearer end. Each Update shows preview ladders. Once the unit stands within half a
 * unit of either end, Update calls PlaceLadder, which turns the unit and spawns the real ladder
 * over the network. Death or a drop releases the unit and removes this object.
 */
using Mivador.UI;
using Mivador.Unit;
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
namespace Mivador.Building
{
    public class LadderWhenCarrying : MonoBehaviour, ICarryingItem
    {
        /// <summary>
        /// When true, navigation uses only the attacher given to AISetAttacher instead of searching
        /// from the troop destination.
        /// </summary>
        [System.NonSerialized]
        public bool AIMode;

        public TroopAbilityDiscardLadder Discard;

        public GameObject RealLadder;
        public GameObject RealLadderReverse;
        public GameObject SemiLadder;

        /// <summary>
        /// 放置梯子时间(秒)
        /// </summary>
        [Header("放置梯子时间(秒)")]
        public float PlaceLadderDuration = 0.5f;

        /// <summary>
        /// Attach point this ladder is heading for. It is cleared on every change of carrier and
        /// when another ladder takes the point.
        /// </summary>
        private BuildingAttacher _attacher;

        /// <summary>
        /// Set by AddFakeAttach to the BuildingAttacher it creates.
        /// </summary>
        private BuildingAttacher fake_attacher;

        /// <summary>
        /// Private preview of the troop's desired attach point. Each navigation event hides it, and
        /// Update shows and places it again.
        /// </summary>
        GameObject m_instSemiLadder;

        /// <summary>
        /// Holds only the Discard ability, which is added to and removed from the carrier's troop
        /// as the carrier changes.
        /// </summary>
        private List<ITroopAbility> _listTroopAbility = new List<ITroopAbility>();



        public void PunLadderWhenCarrying_Drop_OthersPlayAnimation()
        {
            // Single player has no other clients to tell, so no RPC is sent.
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return;
            }

            // Other clients run the handler below, which drops and disables their copy; OnDrop
            // then does the same locally.
            GetComponent<PhotonView>().RPC("Internal_PunLadderWhenCarrying_Drop_OthersPlayAnimation", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunLadderWhenCarrying_Drop_OthersPlayAnimation()
        {
            var dropItem = GetComponentInChildren<TroopUnitDropItemsAfterDeath>();
            if (null != dropItem)
            {
                // Each client picks its own random unit-sphere direction, so the drop direction
                // can differ between clients.
                dropItem.DropItem(UnityEngine.Random.onUnitSphere);
            }
            this.enabled = false;
        }

        public void AISetAttacher(BuildingAttacher attacher)
        {
            //AI自动释放梯子
            if (null == attacher)
            {
                return;
            }
            //清空上一次预约绑定的
            if (null != _attacher && _attacher.ReservedForLadder == this.gameObject)
            {
                // The old reservation is released only if it still names this ladder, so a point
                // that another ladder has reserved since is left alone.
                _attacher.ReservedForLadder = null;
            }
            _attacher = attacher;
            attacher.ReservedForLadder = this.gameObject;
        }

        void Awake()
        {
            // One shared semi-transparent ladder is created on the path indicator when the first
            // carried ladder wakes and none exists yet; later ones reuse it.
            if (null != PathIndicator.current && null == PathIndicator.current.SemiTransparentLadder)
            {
                PathIndicator.current.SemiTransparentLadder = Instantiate(SemiLadder);
                PathIndicator.current.SemiTransparentLadder.SetActive(false);
            }
            // Links the discard ability back to this item before the ability is offered to the
            // carrier's troop.
            Discard.CarryingItem = this;
            _listTroopAbility.Add(Discard);
            m_instSemiLadder = Instantiate(SemiLadder);
            m_instSemiLadder.name = "m_instSemiLadder";
            m_instSemiLadder.SetActive(false);
        }

        TroopUnit _troopUnitCarrying = null;
        public TroopUnit TroopUnitCarrying
        {
            get { return _troopUnitCarrying; }
            set
            {
                // Assigning the current carrier again does nothing, so events are never subscribed
                // twice.
                if (_troopUnitCarrying == value)
                {
                    return;
                }

                // A non-null unit whose view this client is not in charge of is rejected, and the
                // old carrier is kept.
                if (null != value && false==Singleton<SWSNetworkManager>.shared.InChargeOfThisView(value?.GetComponent<PhotonView>()))
                {
                    return;
                }
                // Any chosen attach point is forgotten on every carrier change, including the null
                // assignments made after placing or dropping.
                _attacher = null;
                // Until the field is reassigned below, TroopUnitCarrying still returns the old
                // carrier. These lines undo the old binding: events, carried item, battle,
                // obstacle avoidance, ability and indicator property.
                if (null != _troopUnitCarrying && null != _troopUnitCarrying.gameObject)
                {
                    _troopUnitCarrying.OnUnitDeath -= _troopUnitCarrying_OnUnitDeath;
                    _troopUnitCarrying.OnUnitNavigation -= _troopUnitCarrying_OnUnitNavigation;
                    _troopUnitCarrying.CarryingItem = null;
                    _troopUnitCarrying.BattleMgr.ForceStartBattle();
                    TroopUnitCarrying.Agent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
                    TroopUnitCarrying.ParentTroop.RemoveCurrentListAbility(_listTroopAbility, true);

                    if (null != TroopUnitCarrying.ParentTroop)
                    {
                        TroopUnitCarrying.ParentTroop.RemoveProperty("ShowWallIndicator");
                    }
                }
                _troopUnitCarrying = value;
                // A dead unit is still stored, but it gets no events, ability or property.
                if (null != _troopUnitCarrying && _troopUnitCarrying.IsUnitAlive)
                {
                    //停止战斗
                    if (null != _troopUnitCarrying.TroopUnitBattle)
                    {
                        _troopUnitCarrying.TroopUnitBattle.StopBattle();
                    }
                    _troopUnitCarrying.CarryingItem = this;
                    _troopUnitCarrying.OnUnitDeath += _troopUnitCarrying_OnUnitDeath;
                    _troopUnitCarrying.OnUnitNavigation += _troopUnitCarrying_OnUnitNavigation;
                    TroopUnitCarrying.ParentTroop.Add2CurrentListAbility(_listTroopAbility, true);
                    if (null != TroopUnitCarrying.ParentTroop)
                    {
                        TroopUnitCarrying.ParentTroop.AddProperty("ShowWallIndicator");
                    }
                }
            }
        }

        void LateUpdate()
        {
            if (null != _troopUnitCarrying)
            {
                // Runs after Update in every frame while a unit carries the ladder. It keeps the
                // avoidance priority at 5 and the current battle object hidden, so the 11 set
                // during navigation lasts only until this runs.
                _troopUnitCarrying.Agent.avoidancePriority = 5;
                _troopUnitCarrying.BattleMgr.CurrentBattle.BattleGameObject.SetActive(false);
            }
        }

        public void OnDrop()
        {
            // Tells the other clients first, then releases the carrier here.
            this.PunLadderWhenCarrying_Drop_OthersPlayAnimation();
            if (null != TroopUnitCarrying)
            {
                TroopUnitCarrying.CarryingItem = null;
            }
            TroopUnitCarrying = null;
            var dropItem = GetComponentInChildren<TroopUnitDropItemsAfterDeath>();
            if (null != dropItem)
            {
                dropItem.DropItem(UnityEngine.Random.onUnitSphere);
            }
            // Disabling the component stops Update and LateUpdate for this ladder.
            this.enabled = false;
        }

        void _troopUnitCarrying_OnUnitDeath(Vector3 obj)
        {
            // OnDrop already clears the carrier, so the later null assignment changes nothing. The
            // object is then unparented from the unit and destroyed over the network one frame
            // later by CoAfterDeath.
            OnDrop();
            transform.SetParent(null);
            TroopUnitCarrying = null;
            //Lifetime,销毁逻辑
            StartCoroutine(CoAfterDeath());
        }

        void _troopUnitCarrying_OnUnitNavigation()
        {
            // Any exception while choosing the target is caught and ignored.
            try
            {
                //先隐藏临时的半透梯子
                if (m_instSemiLadder != null)
                {
                    // The preview is hidden on every navigation so that Update can place it for
                    // the troop's current desired attacher.
                    m_instSemiLadder.SetActive(false);
                }
                if (null == TroopUnitCarrying) return;
                if (!TroopUnitCarrying.IsUnitAlive) return;
                if (TroopUnitCarrying.ParentTroop == null)
                    return;

                bool canAttach = false;
                if (AIMode)
                {
                    // In AI mode the point set by AISetAttacher is used as it is.
                    canAttach = null != _attacher;
                }
                else
                {
                    // Player mode searches from the troop destination and grid direction and
                    // writes the result straight into _attacher.
                    if (LadderBootLoader.IfCanAttach(TroopUnitCarrying.ParentTroop.Destination, _troopUnitCarrying.ParentTroop.gridDir, out _attacher, false, TroopUnitCarrying.ParentTroop))
                    {
                        _attacher.ReservedForLadder = this.gameObject;
                        //预约这个Attach点，避免后来的去占用这个点
                        canAttach = true;
                    }
                }
                if (canAttach)
                {
                    // The agent's avoidance priority is set to 11 while it heads for the ladder
                    // point.
                    TroopUnitCarrying.Agent.avoidancePriority = 11; 
                    // The unit walks to whichever end is nearer the troop destination. If the
                    // destination is 2 units from the bottom and 5 from the top, it goes to the
                    // bottom, and Update later places the ladder from that end.
                    if ((TroopUnitCarrying.ParentTroop.Destination - _attacher.BottomAttachTransform.position).magnitude < (TroopUnitCarrying.ParentTroop.Destination - _attacher.TopAttachTransform.position).magnitude)
                    {
                        TroopUnitCarrying.Agent.SetDestination(_attacher.BottomAttachTransform.position);
                    }
                    else
                    {
                        TroopUnitCarrying.Agent.SetDestination(_attacher.TopAttachTransform.position);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns null when the sphere hits no collider at all. Otherwise it returns a possibly
        /// empty list of distinct living units whose type has any of the three building flags.
        /// </summary>
        private List<TroopUnit> GetNearbyBuildings(Vector3 pos)
        {
            List<TroopUnit> buildings = new List<TroopUnit>();
            TroopUnit.TroopUnitTypeEnum checks =   TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT 
                                            | TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT
                                            | TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT;
 
            // The search radius is a quarter of the grid cell's x size around the given point.
            float radius = GameUtility.GridSize.x * 0.25f;
            var hitcolliders =Physics.OverlapSphere(pos, radius);
            if (hitcolliders.Length == 0)
                return null;

            for (int i = 0; i < hitcolliders.Length; ++i)
            {
                TroopUnit unit = hitcolliders[i].GetComponentInParent<TroopUnit>();
                if (unit == null || (checks & unit.TroopUnitType) == 0 || !unit.IsUnitAlive)
                    continue;

                if (!buildings.Contains(unit)) buildings.Add(unit);
                
            }

            return buildings;
        }

        /// <summary>
        /// Creates at most one fake attach. It looks first at the top end for a building other than
        /// the attacher's own, and checks the bottom end only if none was found there. The new
        /// FakeAttachObject is registered with that building and given a BuildingAttacher whose
        /// Attachment is the ladder.
        /// </summary>
        private void AddFakeAttach(BuildingAttacher ladder_attacher, Transform t_ladder)
        {
            TroopUnit current_building = ladder_attacher.GetComponentInParent<TroopUnit>();

            List<TroopUnit> nearby_buildings_top = GetNearbyBuildings(ladder_attacher.TopAttachTransform.position);
            List<TroopUnit> nearby_buildings_bottom = GetNearbyBuildings(ladder_attacher.BottomAttachTransform.position);

            // find top attacher
            if( nearby_buildings_top != null && nearby_buildings_top.Count > 0)
            {
                // More than one building at an end is logged as an error, but the first one that
                // differs from the attacher's building is still used.
                if(nearby_buildings_top.Count > 1)
                {
                    Debug.LogError("Ladder Fake Attach Find Multiple Units on Top Pos!");
                }

                for(int i=0; i < nearby_buildings_top.Count; ++i)
                {
                    if (nearby_buildings_top[i] != current_building)
                    {
                        GameObject _fake_obj = new GameObject("FakeAttachObject");
                        nearby_buildings_top[i].AddFakeAttach(_fake_obj);
                        fake_attacher = _fake_obj.AddComponent<BuildingAttacher>();

                        fake_attacher.Attachment = t_ladder;
                        return;
                    }
                }

            }


            // finnd bottom attacher
            if (nearby_buildings_bottom != null && nearby_buildings_bottom.Count > 0)
            {
                if (nearby_buildings_bottom.Count > 1)
                {
                    Debug.LogError("Ladder Fake Attach Find Multiple Units on Bottom Pos!");
                }

                for (int i = 0; i < nearby_buildings_bottom.Count; ++i)
                {
                    if (nearby_buildings_bottom[i] != current_building)
                    {
                        GameObject _fake_obj = new GameObject("FakeAttachObject");
                        nearby_buildings_bottom[i].AddFakeAttach(_fake_obj);
                        fake_attacher = _fake_obj.AddComponent<BuildingAttacher>();

                        fake_attacher.Attachment = t_ladder;
                        return;
                    }
                }

            }

        }
        void Update()
        {
            // The private preview is placed only while hidden, so it is positioned once per
            // navigation rather than every frame.
            if (null != _troopUnitCarrying
                && null != _troopUnitCarrying.ParentTroop
                && !m_instSemiLadder.activeSelf
                && null != _troopUnitCarrying.ParentTroop.DesiredAttacher)
            {
                m_instSemiLadder.transform.position = _troopUnitCarrying.ParentTroop.DesiredAttacher.BottomAttachTransform.position;
                m_instSemiLadder.SetActive(true);
                m_instSemiLadder.transform.localScale = Vector3.one;
                // LookAt points the preview's forward axis at the top end. The extra 90 degrees
                // about local x then turns its up axis onto that line, running from bottom to top.
                m_instSemiLadder.transform.LookAt(_troopUnitCarrying.ParentTroop.DesiredAttacher.TopAttachTransform.position);
                m_instSemiLadder.transform.rotation *= Quaternion.Euler(90, 0, 0);
            }

            /*get mouse position on map, find available ladder */

            if (PathIndicator.current.Walkable)
            {
                // Mouse previews are shown only for the selected troop, and only when that troop
                // is this carrier's troop.
                if (Singleton<TroopMgr>.shared.TroopSelected == _troopUnitCarrying?.ParentTroop && Singleton<TroopMgr>.shared.TroopSelected != null)
                {
                    List<Vector3Int> canAttachDirs = new List<Vector3Int>();

                    var attachDirs = LadderBootLoader.CanAttachVector3Ints(PathIndicator.current.selectingBlockPosition);

                    canAttachDirs.AddRange(attachDirs);

                    // Vector3Int.zero is added to the arrow list only when at least one ladder
                    // direction exists.
                    if (canAttachDirs.Count > 0)
                    {
                        canAttachDirs.Add(Vector3Int.zero);
                    }
                    
                    //actually this is ladder directions
                    PathIndicator.current.RefreshGridArrowActive(canAttachDirs);
                    PathIndicator.current.RefreshGridArrowRemind(attachDirs.Find((Vector3Int v3i) => 
                                                                { return v3i == PathIndicator.current.mousePosDirection;}));

                    // Find returns Vector3Int.zero when no direction matches the mouse direction.
                    // The branch below treats that as no choice and hides the fake object.
                    var desiredDir = attachDirs.Find((Vector3Int v3i)=> { return v3i == PathIndicator.current.mousePosDirection; });
                    if (desiredDir != Vector3Int.zero)
                    {
                        BuildingAttacher desiredAttacher = null;
                        LadderBootLoader.IfCanAttach(PathIndicator.current.selectingBlockPosition, desiredDir, out desiredAttacher, true, TroopUnitCarrying.ParentTroop);
                        if (null != desiredAttacher)
                        {
                            Vector3 position = desiredAttacher.BottomAttachTransform.position;
                            // Tilt of the attacher's bottom-to-top line from vertical. It is
                            // applied as a negative x rotation on top of the attacher's rotation,
                            // so the preview leans the way the placed ladder will.
                            float additionXAngle = Vector3.Angle(Vector3.up, (desiredAttacher.TopAttachTransform.position - desiredAttacher.BottomAttachTransform.position).normalized);
                            Quaternion rotation = desiredAttacher.transform.rotation * Quaternion.Euler(-additionXAngle, 0, 0);

                            // The fake object is created once and afterwards reused by moving it.
                            if (PathIndicator.current.IsFakeObjExist)
                            {
                                PathIndicator.current.ActiveInstateFakeObj();

                                PathIndicator.current.UpdateFakeObjPosition(position, rotation);
                            }
                            else
                            {
                                PathIndicator.current.InstanteFakeObj(SemiLadder, position, rotation);
                            }
                        }
                    }
                    else
                    {
                        PathIndicator.current.DisableInstanteFakeObj();
                    }
                    
                }

            }
            
            // Placement below needs a chosen attach point and a living carrier.
            if (null == _attacher)
            {
                return;
            }
            if (null == TroopUnitCarrying) return;
            if (!TroopUnitCarrying.IsUnitAlive) return;
            //已被别人占用
            if (null != _attacher.Attachment)
            {
                // Another ladder has taken the point. The troop's desired point and building are
                // cleared, the unit is sent back toward the troop destination, and the navigation
                // event is raised again so a new point can be chosen.
                _attacher = null;
                TroopUnitCarrying.ParentTroop.DesiredAttacher = null;
                TroopUnitCarrying.ParentTroop.DesiredBuilding = null;
                TroopUnitCarrying.SetDestination(TroopUnitCarrying.ParentTroop.Destination);
                TroopUnitCarrying.OnUnitNavigation?.Invoke();
            }
            else if (GameUtility.HorizonOffset(TroopUnitCarrying.transform.position, _attacher.BottomAttachTransform.position).sqrMagnitude < 0.25f)
            {
                // Within 0.5 units horizontally of the bottom end (squared distance under 0.25),
                // the ladder is placed from the bottom facing the top. The bottom check runs
                // first, so it wins when both ends are that close.
                Vector3 dir = GameUtility.HorizonOffset(_attacher.TopAttachTransform.position, _attacher.BottomAttachTransform.position);
                PlaceLadder(_attacher.BottomAttachTransform.position, dir, true);
            }
            else if (GameUtility.HorizonOffset(TroopUnitCarrying.transform.position, _attacher.TopAttachTransform.position).sqrMagnitude < 0.25f)
            {
                // Standing at the top end places the reverse ladder, facing down toward the
                // bottom.
                Vector3 dir = GameUtility.HorizonOffset(_attacher.BottomAttachTransform.position, _attacher.TopAttachTransform.position);
                PlaceLadder(_attacher.TopAttachTransform.position, dir, false);
            }
        }

        /// <summary>
        /// Called every frame while the carrier stands at an end. It keeps turning the unit until
        /// it faces dir, then spawns the real ladder and removes this carried one.
        /// </summary>
        private void PlaceLadder(Vector3 position, Vector3 dir, bool bottom)
        {
            //是否已经朝向目标
            var _forward = _troopUnitCarrying.transform.forward;
            var _dir = dir.normalized;
            //变更避障
            _troopUnitCarrying.Agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
            //已经面朝下落点
            if (Vector3.Dot(_forward, _dir) >= 0.95f)
            {
                // A dot product of at least 0.95 means the unit faces within about 18 degrees of
                // dir. The bottom flag chooses between the normal and reverse prefab, which is
                // spawned through the network manager.
                GameObject realLadder = Singleton<SWSNetworkManager>.shared
                    .InstantiateGameObject(bottom? RealLadder:RealLadderReverse, position, Quaternion.LookRotation(dir), 0);
                PhotonView realLadderPhotonView = realLadder.GetComponent<PhotonView>();
                if (null != realLadderPhotonView && Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
                {
                    PhotonView attacherPhotonView = _attacher.GetComponentInParent<PhotonView>();
                    //广播挂载点
                    if (bottom)
                    {
                        // Remote clients get the attacher's view ID and index so they can find the
                        // same attach point and bind their copy of the ladder.
                        realLadderPhotonView.RPC("PunLadderNetwork_Init", RpcTarget.Others, attacherPhotonView.ViewID, _attacher.Index);
                    }
                    else
                    {
                        realLadderPhotonView.RPC("PunLadderNetwork_Init_Reverse", RpcTarget.Others, attacherPhotonView.ViewID, _attacher.Index);
                    }
                }
                _troopUnitCarrying.CarryingItem = null;
                realLadder.transform.position = position;
                realLadder.transform.localScale = Vector3.one;
                realLadder.transform.SetParent(BuildConstructing.GOConstructRoot);
                // This must happen before TroopUnitCarrying is cleared, because the setter sets
                // _attacher to null. Other carried ladders read a non-null Attachment as taken.
                _attacher.Attachment = realLadder.transform;
                realLadder.transform.LookAt(position + dir);
                //临时ladder
                if (bottom)
                {
                    // The spawned ladder's component gets the attacher before its Start runs Init
                    // on the owning client, and the fake attach is delegated to LadderNetwork.
                    LadderSimple simple_ladder = realLadder.GetComponentInChildren<LadderSimple>();
                    simple_ladder.Attacher = _attacher;
                    
                    LadderNetwork.AddFakeAttach(_attacher, simple_ladder);
                }
                else
                {
                    LadderSimpleReverse simple_ladder_reverse = realLadder.GetComponentInChildren<LadderSimpleReverse>();
                    simple_ladder_reverse.Attacher = _attacher;

                    LadderNetwork.AddFakeAttach(_attacher, simple_ladder_reverse);
                }
                
                // The carrier resumes battle and repaths to the troop destination; then it is
                // unbound and this object is destroyed over the network.
                _troopUnitCarrying.BattleMgr.ForceStartBattle();
                //重新走道路径
                _troopUnitCarrying.SetDestination(_troopUnitCarrying.ParentTroop.Destination);
                TroopUnitCarrying = null;
                Singleton<SWSNetworkManager>.shared.Destroy(this.gameObject);
            }
            //否则继续朝向
            else
            {
                //持续朝向
                Quaternion quat = Quaternion.LookRotation(_dir.normalized, Vector3.up);
                _troopUnitCarrying.BattleMgr.StopBattle(false);
                // Battle stays stopped while the unit turns. The Lerp factor is deltaTime /
                // PlaceLadderDuration: at 60 frames per second and 0.5 seconds, each frame closes
                // about 3.3 percent of the remaining turn, repeating until the 0.95 facing test
                // passes.
                _troopUnitCarrying.transform.rotation = Quaternion.Lerp(_troopUnitCarrying.transform.rotation, quat, Time.deltaTime / PlaceLadderDuration);
            }
        }

        /// <summary>
        /// Removes the first PhotonTransformView and the first PhotonView found on go or its
        /// children.
        /// </summary>
        private void DestroyNetwotkComponentInSingleMode(GameObject go)
        {
            PhotonTransformView transformView = go.GetComponentInChildren<PhotonTransformView>();
            if (null != transformView)
            {
                GameObject.Destroy(transformView);
            }

            PhotonView photonView = go.GetComponentInChildren<PhotonView>();
            if (null != photonView)
            {
                GameObject.Destroy(photonView);
            }
        }

        void OnDestroy()
        {
            // The indicator property is removed from the unit here, and then the setter unbinds
            // the carrier from its troop.
            if (null != TroopUnitCarrying)
            {
                TroopUnitCarrying.RemoveProperty("ShowWallIndicator");
            }
            TroopUnitCarrying = null;
            if (null != m_instSemiLadder)
            {
                // The private preview was created by this instance in Awake and is destroyed with
                // it; the shared path-indicator ladder is left in place.
                GameObject.Destroy(m_instSemiLadder);
            }
        }

        IEnumerator CoAfterDeath()
        {
            // Waits one frame before destroying the object over the network.
            yield return null;
            Singleton<SWSNetworkManager>.shared.Destroy(gameObject);
        }
    }
}
