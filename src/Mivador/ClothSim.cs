/*
 * Looks up a Cloth component and a TroopUnit in Awake and keeps them in fields for the rest of its
 * lifecycle.
 */
using UnityEngine;
using UnityEngine.AI;
using Mivador.Unit;

namespace Mivador
{
    public class ClothSim : MonoBehaviour
    {
        protected Cloth _Cloth;

        protected TroopUnit _unit;

        [Header("随风飘扬最大效果所需的单位移动速度")]
        public float MaxAgentSpeed = 6f;

        protected void Awake()
        {
            // GetComponentInChildren checks this GameObject before its children and returns null
            // when there is no match.
            _Cloth = this.GetComponentInChildren<Cloth>();
            _unit = this.GetComponentInParent<TroopUnit>();
        }

        protected void OnEnable()
        {

        }

        protected void Start()
        {
        }

        protected void Update()
        {
        }

        protected void OnDisable()
        {

        }

        protected void OnDestroy()
        {


        }
    }

}
