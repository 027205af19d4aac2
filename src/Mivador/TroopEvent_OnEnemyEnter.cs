using UnityEngine;

namespace Mivador
{
    namespace Unit
    {
        /// <summary>
        /// Checks the troop's nearest target each frame and sends OnEnemyEnter, with the enemy
        /// troop, or OnEnemyExit to the troop's current AI object as the target enters or leaves
        /// the radar area. The bool notifier raises events on change, not every frame. The
        /// detection shape and its ranges come from troop properties, with the radar's own values
        /// as defaults.
        /// </summary>
        public class TroopEvent_OnEnemyEnter : TroopEventBase
        {
            private Troop _Troop;
            private TroopRadar _Radar;
            private Troop _Enemy;

            private MivadorValueChangedNotifyBool _EnemyWithinRadar = new MivadorValueChangedNotifyBool();


            protected void Awake()
            {
                _Troop = GetComponentInParent<Troop>();
                // Parent troop and radar are looked up once; when either is missing, Update keeps
                // the flag false.
                _Radar = _Troop?.GetComponentInChildren<TroopRadar>();
                _EnemyWithinRadar.OnValueChanged += (pre, cur) =>
                {
                    if (cur)
                    {
                        TriggerCustomEvent(_Troop.AIMgr.CurAI, "OnEnemyEnter", _Enemy);
                    }
                    else
                    {
                        TriggerCustomEvent(_Troop.AIMgr.CurAI, "OnEnemyExit");
                    }
                };
            }

            protected void Update()
            {
                // No target or no radar counts as out of range, which sends OnEnemyExit if the
                // target was inside.
                if (null == _Troop?.NearestTarget || null == _Radar)
                {
                    _EnemyWithinRadar.Value = false;
                    return;
                }


                var isOcylinder = _Troop.Property<bool>("RadarCustomData", false);
                var detectType = _Troop.Property<TroopUnitMgr.DetectTypeEnum>("RadarDetectTypeEnum", TroopUnitMgr.DetectTypeEnum.Cylinder);
                var detectRange = _Troop.Property<Vector2>("RadarDetectRange", new Vector2(0f, _Radar.DetectDistance));
                var detectHeight = _Troop.Property<Vector2>("RadarDetectHeight", _Radar.TroopDetectHeight);

                // Sphere mode with RadarCustomData set uses plain 3D distance against
                // DetectDistance, compared squared, and also needs the target to have a parent
                // troop.
                if (detectType == TroopUnitMgr.DetectTypeEnum.Sphere && isOcylinder)
                {
                    var distance = _Radar.DetectDistance;
                    _Enemy = _Troop.NearestTarget.ParentTroop;
                    var m = transform.position - _Troop.NearestTarget.transform.position;
                    var dis_ = m.sqrMagnitude < distance * distance;
                    var isEnemy_ = null != _Enemy;
                    _EnemyWithinRadar.Value = dis_ && isEnemy_;
                    return;
                }



                // Otherwise the x and z gaps must each be within detectRange.y, at least one must
                // reach detectRange.x, and the height difference must lie within detectHeight. For
                // example, with range (2, 10), gaps of 1 and 3 pass, while gaps of 1 and 1 fall
                // inside the inner hole.
                var dis = Mathf.Abs(transform.position.x - _Troop.NearestTarget.transform.position.x);
                var height = _Troop.NearestTarget.transform.position.y - transform.position.y;
                var dis2 = Mathf.Abs(transform.position.z - _Troop.NearestTarget.transform.position.z);

                var _1 = dis <= detectRange.y && dis2 <= detectRange.y;
                var _2 = dis >= detectRange.x || dis2 >= detectRange.x;
                var _3 = height >= detectHeight.x && height <= detectHeight.y;

                _Enemy = _Troop?.NearestTarget?.ParentTroop;
                _EnemyWithinRadar.Value = _1 && _2 && _3;
            }
        }
    } // Unit
} // Mivador
