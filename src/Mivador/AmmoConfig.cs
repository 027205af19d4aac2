/*
 * Holds a serializable ammo stack description and a ground-targeted attack indicator. After Show
 * binds a troop unit, Update casts a ray from the camera at the mouse, snaps the hit to the tile
 * grid and pathfinds from the unit toward it. It then walks the path to find where the unit must
 * stop to be within its maximum range. That stop point becomes move_pos and is the firing origin
 * of the drawn trajectory. OnConfirm hands validity, target and stop point to OnClick. ShowMark
 * instead fixes a copy of another indicator at a set target.
 */
namespace Mivador
{
    /// <summary>
    /// One real ammo prefab with an optional fake prefab. Ammo treats Count as rounds left and
    /// ignores stacks with a Count of 0 or no PrefabAmmo.
    /// </summary>
    [System.Serializable]
    public class AmmoConfig
    {
        public int Count = 0;
        public UnityEngine.GameObject PrefabAmmo;
        public UnityEngine.GameObject PrefabFakeAmmo;
    }
    /// <summary>
    /// Runs in one of two modes chosen by MarkOnly. The interactive mode is entered through Show,
    /// which clears the flag. The mark-only mode is entered through ShowMark and is also the
    /// field's default.
    /// </summary>
    public class ForceAttack_RangeIndicator : UnityEngine.MonoBehaviour, IIndicatorAction
    {
        #region 指示器标识参数
        [UnityEngine.Header("指示器标识参数")]
        /// <summary>
        /// 干员的威力范围
        /// </summary>
        public UnityEngine.Transform DistributionIndicator;
        /// <summary>
        /// 威力范围的标识
        /// </summary>
        public UnityEngine.SpriteRenderer DistributionIndicatorMark;
        /// <summary>
        /// 指示器托下地上部分
        /// </summary>
        public UnityEngine.SpriteRenderer FocusCenter;
        /// <summary>
        /// 预估的轨迹绘制线条
        /// </summary>
        public TrajectoryIndicatorLine TrajectoryLine;

        /// <summary>
        /// 标记实际移动位置
        /// </summary>
        [UnityEngine.SerializeField]
        protected UnityEngine.Transform NavigationMark;

        /// <summary>
        /// 用于计算实际单位到达预估位置的寻路
        /// </summary>
        [UnityEngine.SerializeField]
        protected UnityEngine.AI.NavMeshAgent NavigationAgent;

        /// <summary>
        /// 移动路径显示
        /// </summary>
        [UnityEngine.SerializeField]
        protected Mivador.UI.AnimatedDashLine DashLine;
        #endregion

        #region 单位相关参数
        [UnityEngine.Header("单位相关参数")]
        /// <summary>
        /// 最远距离
        /// </summary>
        public float MaxDistance;
        /// <summary>
        /// 最近距离
        /// </summary>
        public float MinDistance;
        #endregion

        /// <summary>
        /// Cached unit, its battle component and its attack range provider. The two components are
        /// fetched again only when the cached battle component is missing or refers to another
        /// unit.
        /// </summary>
        protected Mivador.Unit.TroopUnit _last_troop_unit;
        protected Mivador.Unit.TroopUnitBattleBase _last_troop_unit_battle;
        protected Mivador.Unit.IUnitAttackRange _last_attack_attribute;
        /// <summary>
        /// 取得指示器中央的颜色
        /// </summary>
        public UnityEngine.Color CenterColor
        {
            get
            {
                return FocusCenter.color;
            }
        }

        /// <summary>
        /// 取得指示器坐标
        /// </summary>
        public UnityEngine.Vector3 IndicatorPos
        {
            // Returns the stop point computed in Update, not the targeted point.
            get
            {
                return move_pos;
            }
        }

        #region 功能实现

        /// <summary>
        /// 更新攻击威力区域的指示范围表示
        /// </summary>
        /// <param name="r"></param>
        protected void UpdateRange(float r)
        {
            // The scale is the diameter, so r = 1.5 gives 3 on every axis.
            DistributionIndicator.localScale = UnityEngine.Vector3.one * r * 2.0f;
        }

        /// <summary>
        /// 更新指示器锚点的位置
        /// </summary>
        protected void UpdateIndicatorPos(UnityEngine.Vector3 target_pos)
        {
            // predict_hit_pos keeps the unraised point used for pathing and the trajectory. Only
            // the visuals are lifted 0.05 units.
            predict_hit_pos = target_pos;

            target_pos = target_pos + new UnityEngine.Vector3(0.0f, 0.05f, 0.0f);
            DistributionIndicator.position = target_pos;
            FocusCenter.transform.position = target_pos;
        }

        /// <summary>
        /// 更新距离指示器范围
        /// </summary>
        /// <param name="pos"></param>
        protected void UpdateDistributionSize(UnityEngine.Vector3 pos)
        {
            // Does nothing before a unit is bound. Otherwise it refreshes the cache and sizes the
            // circle to the distribution radius that the unit's attack reports for pos.
            if (null == _last_troop_unit)
            {
                return;
            }
            if (null == _last_troop_unit_battle || _last_troop_unit_battle.TroopUnitReference != _last_troop_unit)
            {
                _last_troop_unit_battle = _last_troop_unit.GetComponentInChildren<Mivador.Unit.TroopUnitBattleBase>();
                _last_attack_attribute = _last_troop_unit.GetComponentInChildren<Mivador.Unit.IUnitAttackRange>();
            }
            // 使用 AttackRangeAttribute 设置 DistributionIndicator 大小
            UpdateRange(_last_attack_attribute.UnitAttack_CalDistribution(pos));
        }

        /// <summary>
        /// 显示威力范围
        /// </summary>
        /// <param name="target_status"></param>
        protected void ShowRangeIndicator(bool target_status)
        {
            DistributionIndicator.gameObject.SetActive(target_status);
        }

        /// <summary>
        /// 设定指示器上的所有颜色
        /// </summary>
        /// <param name="c"></param>
        protected void SetColor(UnityEngine.Color c)
        {
            FocusCenter.color = c;
            DistributionIndicatorMark.color = c;
        }

        /// <summary>
        /// 求取点到直线上的某点的距离
        /// </summary>
        /// <param name="point"></param>
        /// <param name="linePoint1"></param>
        /// <param name="linePoint2"></param>
        /// <returns></returns>
        public float DistancePoint2Line(UnityEngine.Vector3 point, UnityEngine.Vector3 linePoint1, UnityEngine.Vector3 linePoint2)
        {
            // dis0 is the length of the projection of point - linePoint1 onto the line; its sign
            // does not matter because it is squared. For point (3,0,4), linePoint1 at the origin
            // and linePoint2 (10,0,0), dis0 = -3, and the result is sqrt(25 - 9) = 4.
            float dis0 = UnityEngine.Vector3.Dot(point - linePoint1, (linePoint1 - linePoint2).normalized);
            // The Max(0, …) keeps rounding from producing a negative value under the root when the
            // point lies on the line.
            return UnityEngine.Mathf.Sqrt(UnityEngine.Mathf.Max(0, (point - linePoint1).sqrMagnitude - dis0 * dis0));
        }
        #endregion

        #region 功能响应
        public bool OnConfirm()
        {

            // 处于不合法坐标，无法确定绘制
            if (valid_pos == false)
            {
                return false;
            }

            if (null != _last_troop_unit)
            {
                if (_last_troop_unit.ParentTroop != null)
                {
                    if (_last_troop_unit.IsUnitAlive)
                    {
                        // When a live unit's troop refuses to interrupt its current ability,
                        // confirmation fails and the indicator stays shown.
                        if (!_last_troop_unit.ParentTroop.InterruptAbility())
                        {
                            return false;
                        }
                    }
                }
            }

            // Hide runs only when a listener is attached, but the end message is sent either way.
            if (null != OnClick)
            {
                OnClick(valid_pos, predict_hit_pos, move_pos);

                Hide();
            }
            // 技能指示器结束
            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", _last_troop_unit?.ParentTroop, null);
            return true;
        }

        public bool OnCancel()
        {
            // Always hides and succeeds. It sends the same end message as a confirm.
            Hide();

            // 技能指示器结束
            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", _last_troop_unit?.ParentTroop, null);
            return true;
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="tracking_unit"></param>
        public void Show(Mivador.Unit.TroopUnit tracking_unit)
        {
            // Clearing MarkOnly makes Update take the interactive path.
            MarkOnly = false;

            // 设置当前指示器
            CurrentBaseT<Mivador.Core.BattleFSMController>.current.SetSkillIndicator(this);

            _last_troop_unit = tracking_unit;

            // Unlike in UpdateDistributionSize, the unit is not checked for null here, so Show
            // needs a unit.
            if (null == _last_troop_unit_battle || _last_troop_unit_battle.TroopUnitReference != _last_troop_unit)
            {
                _last_troop_unit_battle = _last_troop_unit.GetComponentInChildren<Mivador.Unit.TroopUnitBattleBase>();
                _last_attack_attribute = _last_troop_unit.GetComponentInChildren<Mivador.Unit.IUnitAttackRange>();
            }
            // 使用 AttackRangeAttribute 设置 Min Max
            MinDistance = _last_attack_attribute.UnitAttack_Range.x;
            // The reach is shortened by half a tile width. A range y of 10 with a tile width of 1
            // gives a MaxDistance of 9.5.
            MaxDistance = _last_attack_attribute.UnitAttack_Range.y - GameUtility.GridSize.x * 0.5f;

            // 导航器参数复制
            NavigationAgent.agentTypeID = _last_troop_unit.Agent.agentTypeID;
            NavigationAgent.baseOffset = _last_troop_unit.Agent.baseOffset;
            NavigationAgent.radius = _last_troop_unit.Agent.radius;
            NavigationAgent.height = _last_troop_unit.Agent.height;

            // 作战范围显示
            CurrentBaseT<Mivador.UI.MiniMapCollection>.current.ShowConstructArea(true);
            // The range circle stays hidden until Update finds a valid target.
            DistributionIndicator.transform.gameObject.SetActive(false);

            // 弹道线复位
            TrajectoryLine.ClearLine();

            // 衔接线
            DashLine?.Show(false);

            // 1帧延迟
            frame_delay = 1;

        }

        /// <summary>
        /// 仅显示预定位置的标识
        /// </summary>
        /// <param name="target_pos"></param>
        /// <param name="target_troop_unit"></param>
        /// <param name="original_indicator"></param>
        public void ShowMark(UnityEngine.Vector3 target_pos, Mivador.Unit.TroopUnit target_troop_unit, ForceAttack_RangeIndicator original_indicator)
        {
            // Unlike Show, this fetches the components every time. It copies the circle scale and
            // the trajectory from original_indicator instead of computing them.
            MarkOnly = true;
            _last_troop_unit = target_troop_unit;
            _last_troop_unit_battle = target_troop_unit.GetComponentInChildren<Mivador.Unit.TroopUnitBattleBase>();
            _last_attack_attribute = target_troop_unit.GetComponentInChildren<Mivador.Unit.IUnitAttackRange>();


            // 指示器位置
            UpdateIndicatorPos(target_pos);

            // 攻击范围
            DistributionIndicator.transform.localScale = original_indicator.DistributionIndicator.transform.localScale;

            // 射线线条
            TrajectoryLine.CopyLine(original_indicator.TrajectoryLine);

            // 旋转箭头
            FocusCenter.GetComponent<Mivador.Unit.RotateForever>().enabled = true;

            // 衔接路径显示
            DashLine?.Show(false);
        }

        /// <summary>
        /// Deactivating the game object also stops Update from running.
        /// </summary>
        public void Hide()
        { 
            CurrentBaseT<Mivador.UI.MiniMapCollection>.current.ShowConstructArea(false);
            DistributionIndicator.transform.gameObject.SetActive(false);
            TrajectoryLine.ToggleLine(false);
            DashLine?.Show(false);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// move_pos is the stop point and predict_hit_pos the unraised target. Both are rewritten
        /// on each interactive frame that hits something.
        /// </summary>
        protected UnityEngine.Vector3 move_pos = UnityEngine.Vector3.zero, predict_hit_pos = UnityEngine.Vector3.zero;
        /// <summary>
        /// valid_pos gates OnConfirm.
        /// </summary>
        protected bool valid_pos;
        [UnityEngine.HideInInspector]
        public bool MarkOnly = true;
        /// <summary>
        /// Called with validity, target point and stop point, in that order.
        /// </summary>
        public System.Action<bool, UnityEngine.Vector3, UnityEngine.Vector3> OnClick;
        protected int frame_delay;
        private void Update()
        {
            // 标识器仅仅指示预定的位置为之，不跟随鼠标动作，不接受点击反馈 (当己方准备实施技能的过程中鼠标移动到指示器上时出现了频率较高的闪动现象，为避免该现象极端化，取消动态行为)
            if (MarkOnly)
            {
                // 标识器完全显示的条件： 操作干员被选中&&不在非空路线动作中 / 操作干员已停止&&标识与操作干员足够近
                if (Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected != null && Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected == _last_troop_unit.ParentTroop)
                {
                    // The marker shows only while this unit's troop is the selected troop.
                    DistributionIndicator.gameObject.SetActive(true);
                    TrajectoryLine.ToggleLine(true);
                    // The trajectory is recomputed from the unit's current position only once its
                    // agent has a path and is within half a tile of its destination. Until then,
                    // the last line stays.
                    if (!_last_troop_unit.Agent.pathPending && _last_troop_unit.Agent.remainingDistance < GameUtility.GridSize.x * 0.5f)
                    {
                        UnityEngine.Vector3 origin;
                        UnityEngine.Vector3 initial_velocity = _last_attack_attribute.UnitAttack_ShootInformation(predict_hit_pos, _last_troop_unit.transform.position, out origin);

                        TrajectoryLine.UpdateLine(origin, predict_hit_pos, initial_velocity, UnityEngine.Physics.gravity);
                    }
                }
                else
                {
                    DistributionIndicator.gameObject.SetActive(false);
                    TrajectoryLine.ToggleLine(false);
                }
                return;
            }

            // 延迟1帧生效
            if (frame_delay > 0)
            {
                frame_delay--;
                return;
            }

            // 获取当前鼠标屏幕坐标所对应的射线
            UnityEngine.Ray ray = CurrentBaseT<LORVIRA.CameraController>.current ? CurrentBaseT<LORVIRA.CameraController>.current.Cam.ScreenPointToRay(UnityEngine.Input.mousePosition) : UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
            // valid_pos is reset on each frame. When the ray hits nothing, it stays false and the
            // visuals from the previous frame are left as they were.
            valid_pos = false;

            UnityEngine.RaycastHit rayhit;
            if (UnityEngine.Physics.Raycast(ray, out rayhit, float.PositiveInfinity, UnityEngine.LayerMask.GetMask("Assist", "Ground", "Default")))
            {
                UnityEngine.Vector3 hit_pos = UnityEngine.Vector3.zero;

                // 激活范围观察器的显示
                DistributionIndicator.transform.gameObject.SetActive(true);

                // 标准化碰撞点坐标到地砖平面
                UnityEngine.Vector3 _tile_hit_pos = GameUtility.NormalizePositionV3(rayhit.point);

                // 鼠标点坐标可能会穿过地板抵达模型表面，此处的技能坐标应该保留地板上表面的坐标值，下述过程为了展示规范化前的射线方向
                UnityEngine.Vector3 normalized_pos = _tile_hit_pos;
                // 标准化后的碰撞点为地板之下时(GroundTile)，尝试重新标准化高度修正以矫正 hit_pos
                UnityEngine.Ray ray_from_above = new UnityEngine.Ray(_tile_hit_pos + UnityEngine.Vector3.up * GameUtility.GridSize.y * 0.25f, UnityEngine.Vector3.down);

                gizmo_ground_check_start_pos = _tile_hit_pos + UnityEngine.Vector3.up * GameUtility.GridSize.y * 0.25f;
                UnityEngine.RaycastHit[] _tile_hit_list = UnityEngine.Physics.RaycastAll(ray_from_above, float.PositiveInfinity, UnityEngine.LayerMask.GetMask("Ground"));
                if (_tile_hit_list != null && _tile_hit_list.Length > 0)
                {
                    // Every hit is checked, up to and including the last one.
                    for (int i = 0; i < _tile_hit_list.Length; i++)
                    {
                        // The first hit tagged GroundTile supplies the floor point, and the loop
                        // stops there.
                        if (_tile_hit_list[i].collider.tag == "GroundTile")
                        {
                            normalized_pos = GameUtility.NormalizePositionV3(_tile_hit_list[i].point, false);
                            gizmo_ground_check_hit_pos = normalized_pos;
                            break;
                        }
                    }
                }
                else
                {
                    gizmo_ground_check_hit_pos = UnityEngine.Vector3.zero;
                }

                // 当前摄像机震动过于剧烈时，无法正常判定击中坐标，需保留
                hit_pos = _tile_hit_pos.y - rayhit.point.y < GameUtility.GridSize.y * 0.5f ? _tile_hit_pos : normalized_pos;

                // 动态范围显示场合
                valid_pos = true;

                // 小于最小距离
                if (GameUtility.HorizonOffset(_last_troop_unit.transform.position, hit_pos).sqrMagnitude < MinDistance * MinDistance)
                {
                    valid_pos = false;
                }

                UpdateIndicatorPos(hit_pos);

                bool dash_line_able = false,
                    move_able = false;

                float min_dis = float.MaxValue;
                UnityEngine.Vector3 ori_dash_target_pos = UnityEngine.Vector3.zero;

                // 移动路径点
                System.Collections.Generic.List<UnityEngine.Vector3> way_point_list = new System.Collections.Generic.List<UnityEngine.Vector3>();
                // The unit's position is the first waypoint, so the list is never empty when
                // move_pos reads its last element.
                way_point_list.Add(_last_troop_unit.transform.position);

                // 指定单位的移动路径
                UnityEngine.AI.NavMeshPath navigation_path = new UnityEngine.AI.NavMeshPath();

                // 导航目标标识
                UnityEngine.Vector3 navTargetPos = predict_hit_pos;
                // The target is moved onto the navmesh when a point lies within one tile width of
                // it. Otherwise the raw target is kept.
                if (UnityEngine.AI.NavMesh.SamplePosition(predict_hit_pos, out var mappedPos, GameUtility.GridSize.x, UnityEngine.AI.NavMesh.AllAreas))
                {
                    navTargetPos = mappedPos.position;
                }

                // 由网关连接计算关系
                string req_id = Singleton<GateLinkMgr>.shared.RequestLinkUpdate(_last_troop_unit.GroupID);
                _last_troop_unit.Agent.CalculatePath(navTargetPos, navigation_path);

                // 当预判dis_pos 未能生成路径时，调整导航位置
                if (navigation_path.status == UnityEngine.AI.NavMeshPathStatus.PathInvalid)
                {
                    // When no path exists, the probe agent is placed at the target. The nearest
                    // navmesh edge to it is then tried as the destination.
                    NavigationAgent.Warp(predict_hit_pos);

                    if (NavigationAgent.isOnNavMesh)
                    {
                        if (NavigationAgent.FindClosestEdge(out var navinfo))
                        {
                            navTargetPos = navinfo.position;
                            _last_troop_unit.Agent.CalculatePath(navTargetPos, navigation_path);
                        }

                    }
                }

                // 导航点定位
                Singleton<GateLinkMgr>.shared.ReleaseLinkReq(req_id);
                NavigationMark.position = navTargetPos;

                // 到达指定路线为真可进行移动路径展示
                if (navigation_path.status != UnityEngine.AI.NavMeshPathStatus.PathInvalid)
                {
                    // 警告：必须检查目标是否为单位合法选定范围内，而不是单位的行进路线
                    if ((predict_hit_pos - navigation_path.corners[navigation_path.corners.Length - 1]).magnitude <= MaxDistance)
                    {
                        dash_line_able = true;
                        // When the unit already reaches the target from where it stands, it fires
                        // in place and no move line is drawn.
                        if ((_last_troop_unit.transform.position - predict_hit_pos).magnitude <= MaxDistance)
                        {
                            move_able = false;
                            ori_dash_target_pos = _last_troop_unit.transform.position;
                        }
                        else
                        {
                            move_able = true;
                            // 找路径拐点
                            for (int i = 0; i < navigation_path.corners.Length - 1; i++)
                            {
                                // 直线段起始点，终止点
                                UnityEngine.Vector3 dis_a = navigation_path.corners[i],
                                    dis_b = navigation_path.corners[UnityEngine.Mathf.Min(i + 1, navigation_path.corners.Length - 1)];

                                // 求取 hit_pos 距离线段端点的最小距离
                                min_dis = UnityEngine.Mathf.Min((predict_hit_pos - dis_a).magnitude, (predict_hit_pos - dis_b).magnitude);

                                if (UnityEngine.Vector3.Dot(predict_hit_pos - dis_a, dis_b - dis_a) > 0 && UnityEngine.Vector3.Dot(predict_hit_pos - dis_b, dis_a - dis_b) > 0)
                                {
                                    min_dis = DistancePoint2Line(predict_hit_pos, dis_a, dis_b);
                                }


                                if (min_dis <= MaxDistance)
                                {
                                    float dis3 = DistancePoint2Line(predict_hit_pos, dis_a, dis_b);
                                    // The stop point is the point on the segment exactly
                                    // MaxDistance from the target, before the foot of the
                                    // perpendicular. For a = (0,0,0), b = (10,0,0), target (6,0,3)
                                    // and MaxDistance 5: h = 3, the foot lies 6 along, and sqrt(25
                                    // - 9) = 4 is subtracted, giving (2,0,0), which is 5 from the
                                    // target.
                                    ori_dash_target_pos = dis_a + (dis_b - dis_a).normalized * (UnityEngine.Mathf.Sqrt((predict_hit_pos - dis_a).sqrMagnitude - dis3 * dis3) - UnityEngine.Mathf.Sqrt(MaxDistance * MaxDistance - dis3 * dis3));
                                    way_point_list.Add(ori_dash_target_pos);
                                    break;
                                }
                                else
                                {
                                    // A segment that never comes within reach is walked whole, so
                                    // its end corner becomes a waypoint.
                                    way_point_list.Add(dis_b);
                                }
                            }

                        }

                    }
                    else
                    {
                        dash_line_able = false;
                    }
                }
                else
                {
                    dash_line_able = false;
                }

                // 指定位置同时确认为有效位置和对应合法距离
                valid_pos = valid_pos & dash_line_able;

                // move_pos = 可选区域(规范化后的可移动路线顶点如果超出作战区域坐标超出最大坐标限制则不生成并返回)
                move_pos = GameUtility.NormalizePositionV3(way_point_list[way_point_list.Count - 1]);

                // 设定指示器颜色
                UnityEngine.Color color = UnityEngine.Color.green;
                if (valid_pos)
                {
                    color = UnityEngine.Color.green;
                    // The circle is sized only for valid targets. Invalid ones hide it and turn
                    // the centre black.
                    UpdateDistributionSize(predict_hit_pos);
                    ShowRangeIndicator(true);
                }
                else
                {
                    color = UnityEngine.Color.black;
                    ShowRangeIndicator(false);
                }
                color.a = 0.5f;
                SetColor(color);
                // 抛线器
                if (TrajectoryLine != null)
                {
                    if (null != _last_troop_unit?.TroopUnitBattle && valid_pos)
                    {
                        UnityEngine.Vector3 origin;
                        // The arc starts from ori_dash_target_pos, the point the unit will fire
                        // from, not from where it stands now.
                        UnityEngine.Vector3 initial_velocity = _last_attack_attribute.UnitAttack_ShootInformation(predict_hit_pos, ori_dash_target_pos, out origin);
                        TrajectoryLine.UpdateLine(origin, predict_hit_pos, initial_velocity, UnityEngine.Physics.gravity);
                    }
                    else
                    {
                        TrajectoryLine.ClearLine();
                    }
                }

                // 移动路径显示
                if (valid_pos && move_able && DashLine != null)
                {
                    DashLine.WayPoints = way_point_list;
                    DashLine.Show(true);
                }
                else
                {
                    DashLine?.Show(false);
                }
            }

        }
        #endregion

        #region DebugGizmos
        /// <summary>
        /// Last start and hit points of the downward ground check. They are kept only for the gizmo
        /// drawing below.
        /// </summary>
        private UnityEngine.Vector3 gizmo_ground_check_start_pos;
        private UnityEngine.Vector3 gizmo_ground_check_hit_pos;
        private void OnDrawGizmos()
        {
            UnityEngine.Gizmos.color = UnityEngine.Color.green;
            UnityEngine.Gizmos.DrawCube(gizmo_ground_check_start_pos, UnityEngine.Vector3.one * 0.1f);
            UnityEngine.Gizmos.DrawLine(gizmo_ground_check_start_pos, gizmo_ground_check_start_pos.x0z());

            UnityEngine.Gizmos.color = UnityEngine.Color.yellow;
            UnityEngine.Gizmos.DrawCube(gizmo_ground_check_hit_pos, UnityEngine.Vector3.one * 0.1f);
        }

        #endregion
    }
}
