using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class TroopFake : Troop
    {
        private void Awake()
        {
            var tu = GetComponent<TroopUnit>();
            if(null != tu)
            {
                AddUnit(tu);
                // The held unit's ParentTroop is left null; Start repeats this for every unit.
                tu.ParentTroop = null;
            }
            // Init runs after AddUnit, so abilities were added in their unsorted list order.
            if(Data != null)
                    Data.Init();
        }


        private void Start()
        {
            _init = true;
            foreach (var u in Units)
            {
                u.ParentTroop = null;
            }
        }

        public void OnEnable()
        {
            AddProperty(CAN_NOT_ENTER_BUILDING);
            AddProperty(CAN_NOT_ENTER_CARRIER);
        }


        public override void OnSelected(bool select)
        {
            if (Units.Count > 0)
            {
                TroopUnitBuilding tub = Units[0] as TroopUnitBuilding;
                if (tub != null)
                {
                    // Color division scales alpha too, so the selected tint is (0.2, 0.2, 0.2,
                    // 0.2). Deselection gives black. This applies only when the first unit is a
                    // TroopUnitBuilding.
                    tub.SetTintColor(select? Color.white/5 : Color.black);
                }
            }
        }

        public override bool IsRealTroop { get { return false; } }

        public override bool BattleEnable
        {
            get
            {
                return false;
            }
            set
            {

            }
        }

        public override bool TroopEnabled
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public override Vector3 SetDestination(Vector3 pos, bool showWaypoints = false, bool updateUnitsDestination = true, Vector3Int gridDirInput = default, bool setGridInput = false, bool instant_calpath = false, bool normalizePosition = true)
        {
            return pos;
        }

        public override NavMeshAgent Agent
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces any held unit, takes over its GroupID and adds every ability from Data with -1.
        /// Calling it again adds the abilities again.
        /// </summary>
        public override void AddUnit(TroopUnit tu)
        {
            if (tu == null)
                return;
            this.Units.Clear();
            Units.Add(tu);
            this.GroupID = tu.GroupID;
            if(null != this.Data)
            {
                foreach(var a in Data.ListAbility.EmptyIfNull())
                {
                    AddAbility(a, -1);
                }
            }
        }

        public override void DestroyTroop(bool forceDestroy = false)
        {
            
        }


        /// <summary>
        /// Clears only when the unit is alive and is the one held; autoDestroyTroop is ignored.
        /// </summary>
        public override void RemoveUnit(TroopUnit tu, bool autoDestroyTroop = true)
        {
            if (null == tu || !tu.IsUnitAlive)
                return;
            
            if (this.Units.Count <= 0 || null == Units[0] || Units[0] != tu)
                return;
            this.Units.Clear();
        }


        private void OnDestroy()
        {
            this.Units.Clear();
        }
    }
}
