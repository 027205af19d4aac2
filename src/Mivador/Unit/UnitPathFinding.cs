/*
 * Moves a unit on a NavMesh and feeds its speed to the animator. The agent plans and simulates the
 * path but does not write the transform; OnAnimatorMove copies the agent's next position onto it,
 * except while a coroutine carries the unit across an off-mesh link. Update has a remote branch,
 * which estimates speed from observed transform motion when this client does not drive the unit,
 * and a local branch that handles link crossing, destination-grid tracking, avoidance priority and
 * the Velocity animator parameter. SetDestination is the entry point for moving the unit and is
 * ignored while the function component is inactive.
 */
using UnityEngine;
using UnityEngine.AI;

using Mivador;
using System.Collections;
using System.Collections.Generic;
using Mivador.Building;
using LORVIRA;

namespace Mivador.Unit
{

	public class UnitPathFinding : MonoBehaviour, IUnitFunctionComponent
	{
		[HideInInspector]
		public float NetworkSpeed;
		/// <summary>
		/// Its change callback, hooked in Awake, writes the animator's Velocity parameter.
		/// </summary>
		MivadorValueChangedNotifyFloat m_velocityNotifier = new MivadorValueChangedNotifyFloat();
        private Mivador.Animation.AnimatorHelper _animator = new Mivador.Animation.AnimatorHelper();
		NavMeshAgent _agent;
		Rigidbody _rb;


		/// <summary>
		/// Remembers that the previous local frame had a path, so the velocity is zeroed once when
		/// movement stops rather than every frame.
		/// </summary>
		bool _move;
		/// <summary>
		/// Tracks whether the unit's grid cell equals its troop's destination cell; a change to
		/// true reports arrival to the parent troop.
		/// </summary>
		MivadorValueChangedNotifyBool _EnterDestinationGrid = new MivadorValueChangedNotifyBool();

        /// <summary>
        /// Offset to the agent's next position in the unit's local axes, smoothed over frames in
        /// Update.
        /// </summary>
        Vector3 smoothDeltaPosition = Vector3.zero;
        Vector3 _velocity = Vector3.zero;
        UnitFunctionComponentActive _funcActive = new UnitFunctionComponentActive();
        TroopUnit _troopUnit;
        float _orgAgentRadius;
        /// <summary>
        /// Both defaults are replaced in Awake with the agent's own speed and avoidance priority.
        /// </summary>
        float _orgSpeed = 2.4f;
        int _orgAgentPriority = 50;

		ItemInfo _unitInfo;

		UnitFunctionComponentActive IUnitFunctionComponent.FuncActive { get { return _funcActive; } }

        public bool UpdateVelocity = true;

        public bool UpdateAgentPriority = true;

        Vector3 _lastPos;

        /// <summary>
        /// Recent movement samples used to estimate speed in the remote branch of Update.
        /// </summary>
        MovementArray m_networkMovement = new MovementArray();

        public Vector3Int PreMapGrid { get; protected set; }
        public Vector3Int CurMapGrid { get; protected set; }

		/// <summary>
		/// One accumulated slice of movement: distance travelled and the time it took.
		/// </summary>
		class Movement
		{
			public float distance;
			public float deltaTime;
		}

		/// <summary>
		/// Ten-slot ring buffer. Add accumulates motion in m_last until at least 0.014 s has
		/// gathered, then copies it into the next slot, overwriting the oldest; Speed divides the
		/// summed distance by the summed time of all slots plus the pending slice.
		/// </summary>
		class MovementArray
		{
			public const int MAXCOUNT = 10;
			int m_index;
			public List<Movement> m_list = new List<Movement>();
			public Movement m_last = new Movement();

			public MovementArray()
			{
				for (int i = 0; i < MAXCOUNT; i++)
				{
					m_list.Add(new Movement());
				}
			}

			public void Add(Vector3 deltaPos, float deltaTime)
			{
				m_last.distance += deltaPos.magnitude;
				m_last.deltaTime += deltaTime;
				// At 100 fps each frame adds 0.01 s, so the second frame reaches 0.02 s and is
				// flushed; each slot then covers about two frames.
				if (m_last.deltaTime >= 0.014f)
				{
					Movement slot = m_list[m_index];
					slot.distance = m_last.distance;
					slot.deltaTime = m_last.deltaTime;
					m_last.deltaTime = 0;
					m_last.distance = 0;
					m_index = (m_index + 1) % MAXCOUNT;
				}
			}

			public float Speed()
			{
				float totalDistance = 0;
				float totalTime = 0;
				foreach (Movement m in m_list)
				{
					totalDistance += m.distance;
					totalTime += m.deltaTime;
				}
				totalDistance += m_last.distance;
				totalTime += m_last.deltaTime;
				// Before any time has been recorded the speed is 0 instead of a division by zero.
				if (totalTime > 0)
					return totalDistance / totalTime;
				return 0;
			}
		}

		void Awake()
		{
			m_velocityNotifier.OnValueChanged += (prior,speed) => {
				_animator.SetFloat("Velocity", speed);
			};
            // Deactivation clears the agent's path so the unit stops.
            _funcActive.OnValueChange += (a, active) =>
            {
                if(active == false)
                {
                    _agent.ResetPath();
                }
            };

            // Set before the handler is subscribed, so this first assignment reports nothing.
            _EnterDestinationGrid.Value = true;
			_EnterDestinationGrid.OnValueChanged += (a, isEnter) => {
				// A missing or dead unit never reports arrival.
				if(_troopUnit == null || !_troopUnit.IsUnitAlive)
					return;
                if (isEnter)
				{
                    _troopUnit.ParentTroop.OnUnitReachDestination(_troopUnit, this);
                }
			};

			// The agent is found on this object or a parent; the component needs an agent, an
			// ItemInfo on this object and a TroopUnit on the agent's object, since each is used
			// unchecked.
			_agent = GetComponentInParent<NavMeshAgent>();
            _orgSpeed = _agent.speed;
            _animator.Init(gameObject);

            _unitInfo = GetComponent<ItemInfo>();
            _unitInfo.UFCMgr.RegisterFunctionComponent("PathFinding", this, true);


            // With updatePosition off the transform follows the agent only through OnAnimatorMove
            // or the link coroutines.
            _agent.updatePosition = false;
            _orgAgentRadius = _agent.radius;
            _orgAgentPriority = _agent.avoidancePriority;

			_troopUnit = _agent.GetComponent<TroopUnit>();
			// Disabling on death stops Update, so a dead unit no longer moves or drives its
			// animator from here.
			_troopUnit.OnUnitDeath += (_) =>
			{
				this.enabled = false;
			};

            // Links are crossed by MoveAcrossNavMeshLink instead of the agent's own traversal;
            // Update starts it when the agent reports it is on a link.
            _agent.autoTraverseOffMeshLink = false;
		}

		void Start()
		{
		    _lastPos = this.transform.position;
            _rb = GetComponentInParent<Rigidbody>();

			// Previous and current grid cells start out equal.
			PreMapGrid = GameUtility.Position2GridIndexV3(_agent.transform.position,true);
			CurMapGrid = PreMapGrid;
		}

		void CheckIfEnterDestinationGrid()
		{
			// Skipped before the unit is initialised, without an enabled agent, and while on a
			// link, so the cells and the arrival flag keep their last values.
			if (_troopUnit.Init == false)
				return;
            if (_agent == null || _agent.enabled == false)
                return;

			if (_agent.isOnOffMeshLink)
				return;

            Vector3Int curGrid = GameUtility.Position2GridIndexV3(_agent.transform.position,true);

			Vector3Int destGridIndex = GameUtility.Position2GridIndexV3(_troopUnit.ParentTroop.Destination,true);

			// PreMapGrid changes only when the cell actually changes, so it always holds the last
			// different cell.
			if(curGrid != CurMapGrid)
			{
                PreMapGrid = CurMapGrid;
                CurMapGrid = curGrid;
			}

			_EnterDestinationGrid.Value = (curGrid == destGridIndex);
		}

		bool _moveAcrossNavMeshesStarted;

		public bool MoveAcrossNavMeshesStatus
		{
			get
			{
				return _moveAcrossNavMeshesStarted;
			}
		}

        /// <summary>
        /// Lerps the agent's transform from start to end over 1.5 times the time the agent's speed
        /// would need, turning the facing toward the end unless the unit is possessed. For 3 units
        /// at speed 2.4 the duration is 1.875 s, so t grows about 0.533 per second. When start
        /// equals end, tStep is infinite and the loop ends after one frame.
        /// </summary>
        private IEnumerator CoMove2Position(Vector3 startPos, Vector3 endPos)
        {
			Vector3 dir = GameUtility.HorizonOffset(endPos, startPos).normalized;
			float duration = (endPos - startPos).magnitude / _agent.speed * 1.5f;
			float t = 0.0f;
			float tStep = (1.0f / duration);

			while (t < 1.0f)
			{
				_agent.transform.position = Vector3.Lerp(startPos, endPos, t);
				t += tStep * Time.deltaTime;

				dir = GameUtility.HorizonOffset(endPos, transform.position).normalized;
				if (dir.sqrMagnitude > 0 && _troopUnit.IsPossess == false)
				{
					Quaternion quatDir = Quaternion.LookRotation(dir.normalized, Vector3.up);
					// The factor is 720 * dt / 360 = 2 * dt, about 0.033 at 60 fps.
					transform.rotation = Quaternion.Lerp(transform.rotation, quatDir, 720.0f * Time.deltaTime / 360.0f);
				}

				yield return null;
			}
        }

		/// <summary>
		/// Stops every coroutine on this behaviour, including a nested CoMove2Position, and clears
		/// the flag so Update can start a new crossing.
		/// </summary>
		public void StopMoveAcrossNavMeshLink()
		{
			StopAllCoroutines();
			_moveAcrossNavMeshesStarted = false;
		}

		//跨越NavMeshLink的协程
		IEnumerator MoveAcrossNavMeshLink()
		{
			// Crosses the current off-mesh link in one of three ways chosen by the NavMeshLinkData
			// on the link's object: teleport, hand over to a message receiver, or animate. The
			// animated path first moves to the link start, then lerps to the end at agent speed,
			// completing the link on the agent once the configured duration has passed. The flag
			// stays set while this runs so Update does not start a second copy.
			OffMeshLinkData curOffMeshLinkData = _agent.currentOffMeshLinkData;

			if (curOffMeshLinkData.valid == false)
				yield break;

			float timer = 0;
			bool offMeshLinkCompleted = false;

			_moveAcrossNavMeshesStarted = true;

			GameObject linkGo = null;

			// The link object comes from an OffMeshLink component when there is one, otherwise
			// from the NavMesh owner when that owner is a Component.
			if(curOffMeshLinkData.offMeshLink != null)
			{
				linkGo = curOffMeshLinkData.offMeshLink.gameObject;
			}
			else if(_agent.navMeshOwner is Component c)
			{
				linkGo = c.gameObject;
			}

			NavMeshLinkData navMeshLinkData = null;
			if(linkGo != null)
			{
				navMeshLinkData = linkGo.GetComponent<NavMeshLinkData>();
			}

			if(null != navMeshLinkData &&NavMeshLinkData.NavMeshLinkDataMoveMethod.Teleport == navMeshLinkData.MoveMethod )
			{
				_moveAcrossNavMeshesStarted = false;

				// The teleport case warps and completes the link in the same frame, with no
				// movement.
				_agent.Warp(_agent.currentOffMeshLinkData.endPos);
				_agent.CompleteOffMeshLink();

				yield break;
			}
			else if(null != navMeshLinkData && NavMeshLinkData.NavMeshLinkDataMoveMethod.Notify == navMeshLinkData.MoveMethod)
			{
				// If no receiver is found in the parents, the notify case falls through to the
				// animated crossing.
				INavMeshLinkMsgReceiver msgReceiver = linkGo.GetComponentInParent<INavMeshLinkMsgReceiver>();
                if (msgReceiver != null)
				{
					msgReceiver.OnMeshLink(this._troopUnit);
					_moveAcrossNavMeshesStarted = false;
					yield break;
				}
            }


			IBuildingAttachment buildingAttacher = null;
			if(linkGo != null)
			{
				// A building attachment in the link's parents gets an on-link call here and an
				// off-link call when the crossing ends.
				buildingAttacher = linkGo.GetComponentInParent<IBuildingAttachment>();
				if (buildingAttacher != null && null != _troopUnit)
				{
					buildingAttacher.GameObjectOnLink(_troopUnit.gameObject);
				}
			}

			//设定跨连接时间
			float onOffMeshLinkDuration = 0.5f;
			// Without link data the crossing lasts 0.5 s; a duration of zero or less completes the
			// link at once without moving.
			if (navMeshLinkData != null)
				onOffMeshLinkDuration = navMeshLinkData.OnOffMeshLinkDuration;

			//从起点飞到跨连接点
			Vector3 startPos = curOffMeshLinkData.startPos;
			// The end point is raised by the agent's base offset so the transform lands at body
			// height; the start gets the same offset when it is used below.
			Vector3 endPos = curOffMeshLinkData.endPos + Vector3.up * _agent.baseOffset;

			bool navMeshLinkMovable = false;
			if (null != navMeshLinkData 
                && null != linkGo)
			{
                navMeshLinkMovable = navMeshLinkData.Movable;
			}

            Vector3 localStartPos = startPos;
			Vector3 localEndPos = endPos;

			// On movable links the endpoints are kept in link-local space and turned back into
			// world space each frame, so the unit rides along as the link moves.
			if (navMeshLinkMovable)
			{
				localStartPos = linkGo.transform.InverseTransformPoint(startPos);
				localEndPos = linkGo.transform.InverseTransformPoint(endPos);
			}

			if(onOffMeshLinkDuration <= 0.0f)
			{
                offMeshLinkCompleted = true;
                _agent.CompleteOffMeshLink();
                _agent.isStopped = false;
				startPos = _agent.transform.position;

				if (buildingAttacher != null && null != _troopUnit)
				{
					buildingAttacher.GameObjectOffLink(_troopUnit.gameObject);
				}

				_moveAcrossNavMeshesStarted = false;

				yield break;
            }

            // Waits until the unit has been moved to the link's start point.
            yield return StartCoroutine(CoMove2Position(transform.position, startPos + Vector3.up * _agent.baseOffset));

            // While crossing, the animator speed is set from the troop's agent speed, since the
            // motion no longer comes from this agent.
            m_velocityNotifier.Value = _troopUnit.ParentTroop.Agent.speed / this.transform.localScale.x;

			//从跨连接点飞到终点
			Vector3 dir = GameUtility.HorizonOffset(endPos, startPos).normalized;
			// Endpoints 4 units apart at speed 2 give 2 s, so t grows by 0.5 per second.
			float duration = (endPos - startPos).magnitude / _agent.speed;
			float t = 0.0f;
			float tStep = (1.0f / duration);

            while (t < 1.0f)
			{
				if (navMeshLinkMovable)
				{
					// If the link object is destroyed mid-crossing, control jumps to the agent
					// restart, skipping completion and the final move.
					if (null == linkGo)
					{
						_moveAcrossNavMeshesStarted = false;
						goto Need_AgentCheck;
                    }

					startPos = linkGo.transform.TransformPoint(localStartPos);
					endPos = linkGo.transform.TransformPoint(localEndPos);
                }

                _agent.transform.position = Vector3.Lerp(startPos, endPos, t);
				t += tStep * Time.deltaTime;

				timer += Time.deltaTime;

				if (_troopUnit.IsPossess == false)
				{
					_agent.transform.LookAt(this.transform.position + dir, Vector3.up);
				}
				else
				{
					// A possessed unit does not turn its transform; the tracking angle is synced
					// through the possess controller instead.
					CurrentBaseT<PossessController>.current.SyncTrackingAngle(100 * 36, this.transform.position + dir);
				}

                // The link is completed on the agent once the configured time has passed, even
                // mid-lerp, and the agent is stopped so it does not move the unit during the rest
                // of the lerp.
                if (timer > onOffMeshLinkDuration && offMeshLinkCompleted == false)
				{
					offMeshLinkCompleted = true;

                    if(null != _agent && _agent.enabled)
                    {
                        _agent.CompleteOffMeshLink();
                        _agent.isStopped = true;
                    }					
				}

				yield return null;
			}

			// If the lerp ended before the configured time, the link is completed here instead.
			if (offMeshLinkCompleted == false)
			{
                offMeshLinkCompleted = true;

				if (null != _agent && _agent.enabled)
				{
					_agent.CompleteOffMeshLink();
					_agent.isStopped = true;
				}
            }

			// Waits one frame after completion so the agent's path state is current before it is
			// read.
			yield return null;

			if(_agent.path.status == NavMeshPathStatus.PathComplete)
			{
				// With a complete path the unit is moved from the link end to the agent's next
				// position.
				yield return StartCoroutine(CoMove2Position(endPos, _agent.nextPosition));
			}

            Need_AgentCheck:
            if (null != _agent && _agent.enabled)
            {
                _agent.isStopped = false;
                // The agent restarts with a velocity of its full speed along the unit's facing.
                _agent.velocity = _agent.transform.forward * _agent.speed;
                if (_agent.path.status != NavMeshPathStatus.PathComplete)
                {
                    // Without a complete path, the path is dropped and the agent is warped to the
                    // transform's current position.
                    _agent.ResetPath();
                    _agent.Warp(this.transform.position);
                }
            }

			if (buildingAttacher != null && null != _troopUnit)
			{
				buildingAttacher.GameObjectOffLink(_troopUnit.gameObject);
			}
			_moveAcrossNavMeshesStarted = false;
		}

		public bool HasPath
		{
			get
			{
				return _agent.hasPath;
			}
		}

		public void ResetPath()
		{
			_agent.ResetPath();
		}

		void OnDisable()
		{
			// Clears the crossing flag so a crossing can start again after the component is
			// re-enabled.
			_moveAcrossNavMeshesStarted = false;
		}

		void Update()
		{
			// Remote branch: when this client is not in charge of the unit's view, or the unit is
			// an operator whose agent is off, the speed comes from observed transform motion
			// instead of the agent.
			if (_troopUnit.InChargeOfThisView == false || (_troopUnit.IsOperator && _troopUnit.Agent.enabled==false))
			{
				Vector3 dis = _lastPos - this.transform.position;
				m_networkMovement.Add(dis, Time.deltaTime);
				// Remote updates happen only for unparented transforms; operator updates happen
				// whatever the parent.
				bool blnRemoteUpdate = Time.deltaTime > 0 && null == this.transform.parent;
				bool blnOperatorUpdate = Time.deltaTime > 0 && _troopUnit.IsOperator;
				if (_troopUnit.IsUnitOnCarrier)
				{
					m_velocityNotifier.Value = 0;
				}
				else if (blnRemoteUpdate || blnOperatorUpdate)
				{
					float spd = m_networkMovement.Speed() / this.transform.localScale.x;
					NetworkSpeed = spd;

					if (_troopUnit == null
						|| _troopUnit.ParentTroop == null
						|| _troopUnit.ParentTroop.Operator == null
						|| _troopUnit.ParentTroop.Units.Count == 0
						|| _troopUnit.ParentTroop.Units[0] == null
						|| _troopUnit.ParentTroop.Units[0].Agent == null)
					{
						// Speeds below 0.25 count as standing still, so 0.2 gives 0 while 0.3
						// stays 0.3.
						m_velocityNotifier.Value = spd < 0.25f ? 0 : spd;
					}
					else
					{
						// While the troop's first unit has a path, the animated speed is at least
						// 2.0.
						m_velocityNotifier.Value = _troopUnit.ParentTroop.Units[0].Agent.hasPath
							? Mathf.Max(2.0f, spd)
							: spd;
					}
				}
				_lastPos = this.transform.position;
				return;
			}

			if (_agent == null || _agent.enabled == false)
				return;

			// On a link the crossing is started once and the rest of the frame is skipped.
			if (_agent.isOnOffMeshLink)
			{
				if (false == _moveAcrossNavMeshesStarted)
				{
					StartCoroutine(MoveAcrossNavMeshLink());
				}
				return;
			}

			if(!_troopUnit.IsUnitAlive || _troopUnit.ParentTroop == null)
			{
                return;
			}

			CheckIfEnterDestinationGrid();

            // A moving unit gets its original avoidance priority back, while an idle unit that is
            // not attacking gets one more; in Unity a higher number ranks lower, so idle units
            // give way.
            if (_agent.hasPath)
            {
                _agent.updateRotation = (_troopUnit.Init && _troopUnit.UpdateRotation);
				if (UpdateAgentPriority)
				{
					if (_agent.avoidancePriority != _orgAgentPriority)
					{
						_agent.avoidancePriority = _orgAgentPriority;
					}
				}
            }
            else
			{
                if (_troopUnit.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
				{
					_agent.updateRotation = false;
					if (UpdateAgentPriority)
					{
						if (_agent.avoidancePriority != _orgAgentPriority+1)
						{
							_agent.avoidancePriority = _orgAgentPriority + 1;
						}
                    }
				}
            }

            // Grid tracking, rotation and priority above run even while inactive; only the
            // movement and velocity handling below is gated.
            if (_funcActive.Active == false)
				return;

			// Escorting units keep going without a path. Bit 1 of the action ID is set by
			// SetDestination and cleared here once the path is gone.
			if(false == _agent.hasPath && _troopUnit.IsEscort == false)
			{
				_unitInfo.UnitCurActionID &= ~(1ul << 1);
				if (_move && UpdateVelocity == true)
				{
                    _move = false;
					m_velocityNotifier.Value = 0;
				}
				return;
			}
			else
				_move = true;

			Vector3 worldDeltaPosition = _agent.nextPosition - transform.position;

			// The world offset is projected onto the unit's right, up and forward axes to get a
			// local offset.
			float dx = Vector3.Dot(transform.right, worldDeltaPosition);
			float dy = Vector3.Dot(transform.up, worldDeltaPosition);
			float dz = Vector3.Dot(transform.forward, worldDeltaPosition);
			Vector3 deltaPosition = new Vector3(dx, dy, dz);

			var actualMag = _agent.velocity.magnitude;

			// The smoothing follows how long the agent needs for the offset: 0.1 units at speed 2
			// is 0.05 s, so at dt 0.016 the factor is 0.32. Without velocity a fixed 0.15 s time
			// constant gives about 0.107.
			if(actualMag > 0.00001f)
			{
                var distance = worldDeltaPosition.magnitude;

                var travelTime = distance / _agent.velocity.magnitude;

                smoothDeltaPosition = Vector3.Lerp(smoothDeltaPosition, deltaPosition, Time.deltaTime / travelTime);
            }
			else
			{
                float lerpValue = Mathf.Min(1.0f, Time.deltaTime / 0.15f);

                smoothDeltaPosition = Vector3.Lerp(smoothDeltaPosition, deltaPosition, lerpValue);
            }

			// _velocity is updated only for a positive frame time, so a paused frame causes no
			// division by zero.
			if (Time.deltaTime > 0.00001f)
				_velocity = smoothDeltaPosition / Time.deltaTime;

			if (UpdateVelocity)
			{
				//因为地面与地下通道之间存在NavMeshLink，所以不能匹配动画速度不得不改用采用预先设定速度的方式，以保证速度平滑过渡没有抖动
				if (_moveAcrossNavMeshesStarted)
				{
					m_velocityNotifier.Value = _troopUnit.ParentTroop.Agent.speed / this.transform.localScale.x;
				}
				else
				{
					// Speed is divided by the local x scale, so 2.4 at scale 1.2 becomes 2.0.
					float val = _agent.velocity.magnitude / this.transform.localScale.x;

					// Without an escort target whose first unit has an agent, the agent's scaled
					// speed is used as it is.
					if (_troopUnit == null 
						|| _troopUnit.ParentTroop == null
						|| _troopUnit.ParentTroop.EscortTarget == null 
						|| _troopUnit.ParentTroop.EscortTarget.Units[0] == null 
						|| _troopUnit.ParentTroop.EscortTarget.Units[0].Agent == null)
					{
						m_velocityNotifier.Value = val;
					}
					else
					{
						val = _troopUnit.ParentTroop.EscortTarget.Units[0].Agent.hasPath
							? Mathf.Max(4.5f, val)		//需求需要，vip护卫者速度提高至4.5
							: val;
						m_velocityNotifier.Value = val;
					}
				}
			}
		}

        /// <summary>
        /// Setting the velocity also pushes its scale-adjusted magnitude straight to the animator.
        /// </summary>
        public Vector3 CurVelocity
        {
			get
			{
				return _agent.velocity;
            }
			set
			{
                _agent.velocity = value;
				m_velocityNotifier.Value = value.magnitude / this.transform.localScale.x;
            }
        }

		/// <summary>
		/// Places the agent's transform on the agent's simulated position, except during a link
		/// crossing, when the coroutines place it.
		/// </summary>
		void OnAnimatorMove()
		{
            if (_moveAcrossNavMeshesStarted == false)
            {
                _agent.transform.position = _agent.nextPosition;
            }
		}

        /// <summary>
        /// Ignored while inactive; otherwise sets bit 1 of the action ID, which Update clears once
        /// the agent has no path.
        /// </summary>
        public void SetDestination(Vector3 pos)
        {
			if (_funcActive.Active == false)
				return;
            _agent.destination = pos;

            _unitInfo.UnitCurActionID |= (1ul<<1);
        }
	}
}
