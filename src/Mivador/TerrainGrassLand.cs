/*
 * Trigger volume over a terrain that applies grass cuts when objects carrying
 * ITerrainDetailInteraction touch it. Awake gives the child terrain its own copy of its
 * TerrainData, so runtime cuts edit the copy rather than the shared asset. Circle, wedge and brush
 * cuts run once on trigger entry. Trampling units are registered with the manager on every entry
 * and stay callback.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class TerrainGrassLand : MonoBehaviour
    {
        public GameObject CutEffect;
        public List<GameObject> ListCutEffect;

        protected Terrain _Te;
        protected TerrainData _Data;

        protected void InitData()
        {
            _Te = this.GetComponentInChildren<Terrain>();
            // The instantiated copy is assigned back to the terrain, so all later reads and writes
            // in the cut utilities go to it.
            _Data = GameObject.Instantiate(_Te.terrainData);
            _Te.terrainData = _Data;
        }

        protected void Awake()
        {
            InitData();
        }


        /// <summary>
        /// The enabled check matters because Unity still sends trigger messages to disabled
        /// components.
        /// </summary>
        protected void OnTriggerStay(Collider other)
        {
            if (!this.enabled)
            {
                return;
            }
            HandleTerrainData(other);
        }

        protected void OnTriggerEnter(Collider other)
        {
            if (!this.enabled)
            {
                return;
            }
            HandleTerrainData(other, triggerEnter: true);
        }

        protected void HandleTerrainData(Collider other, bool triggerEnter = false)
        {
            var interaction = other.GetComponent<ITerrainDetailInteraction>();
            // Ignores colliders without the interface, or whose Owner reports null, as for a
            // destroyed component.
            if (interaction == null || null == interaction.Owner)
            {
                return;
            }

            switch (interaction.CutType)
            {
                case TerrainDetailCutTypeEnum.ARC:
                    if (triggerEnter)
                    {
                        // The Owner transform supplies both the wedge center and its facing;
                        // ListCutEffect is indexed per detail layer.
                        TerrainDetailCutUtil.CutArc(_Te, interaction.Owner, interaction.Radius, interaction.HalfArcAngle, ListCutEffect);
                    }
                    break;
                case TerrainDetailCutTypeEnum.CIRCLE:
                    if (triggerEnter)
                    {
                        var mono = interaction.Owner.position;
                        TerrainDetailCutUtil.CutCircle(_Te, mono.x, mono.z, interaction.Radius, ListCutEffect);
                    }
                    break;
                case TerrainDetailCutTypeEnum.TRAMP:
                    // Registered on every enter and stay call; the null-conditional skips this
                    // when no manager exists.
                    CurrentBaseT<TerrainDetailInteractionMgr>.current?.Add(interaction);
                    break;
                case TerrainDetailCutTypeEnum.BRUSH:
                    if (triggerEnter)
                    {
                        var mono = interaction.Owner.position;
                        TerrainDetailBrushingUtil.BrushSqr(_Te, mono.x, mono.z, interaction.Radius, .5f, new int[1]);
                    }
                    break;


                default:
                    return;
            }
        }

        protected void OnDrawGizmos()
        {

        }
        protected void OnDrawGizmosSelected()
        {
            // Marks the volume with a 2.5-unit cube while it is selected in the editor.
            Gizmos.DrawCube(transform.position, Vector3.one * 2.5f);
        }

        protected void OnEnable()
        {

        }

        protected void Start()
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
