/*
 * Base target selector: Awake caches the ItemInfo from this object or its parents, then calls
 * OnAwake for subclasses, and the default Select keeps its first candidate, the current target.
 */
using UnityEngine;


namespace Mivador.Unit
{
    public abstract class UnitTargetSelectDefault : MonoBehaviour,IUnitTargetSelectInterface
    {
        protected ItemInfo _selfInfo;

        protected void Awake()
        {
            _selfInfo = GetComponentInParent<ItemInfo>();
            OnAwake();
        }

        protected virtual void OnAwake()
        {

        }

        public virtual GameObject Select(GameObject go1, GameObject go2)
        {
            return go1;
        }

        
    }
}
