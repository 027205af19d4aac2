/*
 * Makes a water volume react when colliders carrying an ITerrainDetailInteraction enter or leave
 * its trigger. TerrainWaterProfile is an asset holding a speed decrease, a ripple effect and spray
 * effects. On entry, an ARC interactor spawns a spray at its position. A TRAMP interactor spawns a
 * spray when it is fast enough and has the spray bit set, and then receives the surface height
 * through OnEnterWater, together with the profile if one is assigned or TrampRippleEffect if not.
 * On exit, only TRAMP interactors get OnExitWater.
 */
using System.Collections.Generic;
using UnityEngine;

namespace  Mivador
{
    [CreateAssetMenu(menuName ="Terrain Interaction/WaterProfile")]
    public class TerrainWaterProfile: ScriptableObject{
        [Range(0, 1)]
        public float SpeedDecrease = 0f;
        public GameObject EffectTrampRipple;
        public List<GameObject> EffectSpray;
    }
    public class TerrainWater : MonoBehaviour
    {
        /// <summary>
        /// These are bit flags tested against an interactor's EffectConfigMask, and only DROP_SPRAY
        /// is checked here.
        /// </summary>
        public readonly static int SPEED_SPRAY = 2;
        public readonly static int RIPPLE = 1;
        public readonly static int DROP_SPRAY = 4;
        public GameObject TrampRippleEffect;
        public GameObject SprayEffect;
        public TerrainWaterProfile Profile;
        public List<GameObject> ListSprayEffect;

        public float SprayVelocity;

        /// <summary>
        /// This is added to the object's y to give the surface height passed on. For example, y = 2
        /// and an offset of -0.1 give 1.9.
        /// </summary>
        public float HeightOffset = 0f;

        protected void OnTriggerEnter(Collider other) {
            HandleTerrainData(other, true);
        }
        
        protected void OnTriggerExit(Collider other) {
            HandleTerrainData(other, false);
        }

        protected void HandleTerrainData(Collider other, bool triggerEnter){
            // Colliders without the interface are ignored.
            ITerrainDetailInteraction interaction = other.GetComponent<ITerrainDetailInteraction>();
            if(interaction == null){
                return;
            }
            switch(interaction.CutType){
                case TerrainDetailCutTypeEnum.ARC:
                if(triggerEnter){
                    CreateSpray(other.transform.position, ListSprayEffect);
                }
                break;
                case TerrainDetailCutTypeEnum.CIRCLE:
                if(triggerEnter){
                    Vector3 pos = interaction.Owner.position;
                }
                break;
                case TerrainDetailCutTypeEnum.TRAMP:
                if(triggerEnter){
                    int effectConfigMask = interaction.EffectConfigMask;
                    // A spray needs both speed above SprayVelocity and bit 4 in the mask. For
                    // example, mask 5 qualifies and mask 3 does not.
                    if(interaction.CurrentVelocity > SprayVelocity && (effectConfigMask & DROP_SPRAY) > 0){
                        if(Profile != null) {
                            CreateSpray(other.transform.position, Profile.EffectSpray);
                        }else{
                            CreateSpray(other.transform.position, ListSprayEffect);
                        }
                    }

                    if(Profile != null) {
                        interaction.OnEnterWater(Profile, this.transform.position.y + HeightOffset);
                    }else{
                        interaction.OnEnterWater(TrampRippleEffect, this.transform.position.y + HeightOffset);
                    }
                }else{
                    interaction.OnExitWater();
                }
                break;
                case TerrainDetailCutTypeEnum.BRUSH:
                default:
                break;
            }
        }

        public static void CreateSpray(Vector3 pos,  List<GameObject> listEffect){
            if(listEffect == null){
                return;
            }

            if(listEffect.Count == 0){
                return;
            }
            // Only the first listed effect is spawned, and a null or empty list spawns nothing.
            GameObject goEffect = GameObject.Instantiate(listEffect[0]);
            if(goEffect == null){
                return;
            }
            goEffect.transform.position = pos;
            ParticleSystem ps = goEffect.GetComponent<ParticleSystem>();
            if(ps != null){
                ParticleSystem.MainModule main  = ps.main;
                // The instance destroys itself when its particle system stops. Without a
                // ParticleSystem on its root, it is not removed here.
                main.stopAction = ParticleSystemStopAction.Destroy;
            }
        }
    }
}
