/*
 * Picks and follows a target for a unit from trigger contacts. When a collider enters, its
 * ItemInfo is found and an optional condition is checked with this unit and the other unit as
 * variables. An optional selector then chooses between the current target and the newcomer; a
 * changed target resets the repath baseline and sends a path destination. Each frame, Update asks
 * the repath component whether the target has drifted and re-sends the destination. Both paths are
 * gated by the function-active flag, which also toggles this GameObject.
 */
using Mivador.Condition;
using UnityEngine;

namespace Mivador.Unit
{
    public class UnitDetectionDefault : MonoBehaviour,IUnitDetection,IUnitFunctionComponent
    {
        public string UnitDetectionType;
        public int UnitDetectionGrade;

        IUnitTargetSelectInterface _targetSelect;
        ICondition _DetectionCondition;
        ItemInfo _selfInfo;
        ItemInfo _curTargetInfo;

        ITargetRepath _targetRepath;

        UnitFunctionComponentActive IUnitFunctionComponent.FuncActive { get { return _funcActive; } }

        private void Awake()
        {
            _selfInfo = GetComponentInParent<ItemInfo>();
            _targetSelect = GetComponent<IUnitTargetSelectInterface>();
            _targetRepath = GetComponent<ITargetRepath>();

            // Deactivating through the function component disables the whole GameObject, so Update
            // and trigger callbacks stop until it is reactivated.
            _funcActive.OnValueChange += (pre, active)=> {
                gameObject.SetActive(active);
            };

            // Registration only happens when an ItemInfo exists on this object or a parent.
            if (_selfInfo != null)
            {
                _selfInfo.UFCMgr.RegisterFunctionComponent("EnemyDetection", this, true);
            }

            // The condition is searched on this object and its children only if none is set yet;
            // with none found, every other unit passes detection.
            if (_DetectionCondition == null)
            {
                _DetectionCondition = this.GetComponentInChildren<ICondition>();
            }
        }

        /// <summary>
        /// One variable set is reused for every condition check and cleared before each use, so
        /// values from an earlier contact are not seen.
        /// </summary>
        Variables _variables = new Variables();

        UnitFunctionComponentActive _funcActive=new UnitFunctionComponentActive();

        public string DetectionType
        {
            get
            {
                return UnitDetectionType;
            }
        }

        public int DetectionGrade
        {
            get
            {
                return UnitDetectionGrade;
            }
        }

        public GameObject CurTarget
        {
            get
            {
                return _curTargetInfo == null ? null : _curTargetInfo.gameObject;
            }
        }

        private void Update()
        {
            if (_funcActive.Active == false)
                return;

            if (_curTargetInfo != null
            && _curTargetInfo.gameObject != null
            && _targetRepath != null
            && _targetRepath.ShouldRepath(_curTargetInfo))
            {
                // Repathing needs a repath component on this object; the path finder is looked up
                // in the parents each time a repath is needed.
                UnitPathFinding pathFinding = GetComponentInParent<UnitPathFinding>();
                if (pathFinding != null)
                    pathFinding.SetDestination(_curTargetInfo.gameObject.transform.position);
            }
        }

        public void OnTriggerEnter(Collider other)
        {
            if (_funcActive.Active == false)
                return;
            ItemInfo otherInfo = other.GetComponentInParent<ItemInfo>();

            // Colliders whose parents carry no ItemInfo, and this unit's own colliders, are
            // ignored.
            if (otherInfo == null || otherInfo == _selfInfo)
                return;

            if(_DetectionCondition != null)
            {
                _variables.Clear();
                _variables.SetValue("TriggeringUnit",_selfInfo.gameObject);
                _variables.SetValue("TargetUnit", otherInfo.gameObject);
                if (_DetectionCondition.IsTrue(_variables) == false)
                    return;
            }

            GameObject curTarget = _curTargetInfo == null ? null : _curTargetInfo.gameObject;

            // Without a selector the target stays equal to the current one, so the check below
            // returns and no newly detected unit becomes the target.
            GameObject target = curTarget;

            if(_targetSelect != null)
            {
                target = _targetSelect.Select(curTarget, otherInfo.gameObject);
            }

            //select方法返回null或者当前目标，直接返回
            if (target == curTarget || target == null)
                return;

            // The ItemInfo is read from the selected object itself, not from its parents.
            _curTargetInfo = target.GetComponent<ItemInfo>();
            if(_targetRepath != null)
                _targetRepath.Reset(_curTargetInfo);

            // Units without a NavMeshAgent in their parents keep the new target but get no
            // destination.
            if (GetComponentInParent<UnityEngine.AI.NavMeshAgent>() == null)
            {
                return;
            }

            GetComponentInParent<UnitPathFinding>().SetDestination(target.transform.position);

        }

    }
}
