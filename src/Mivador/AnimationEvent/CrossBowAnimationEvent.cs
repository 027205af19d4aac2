/*
 * Holds IK hand references and a weight, and gives BowFireEnd animation events an empty receiver
 * that does nothing.
 */
using LORVIRA;
using UnityEngine;


namespace Mivador.AnimationEvent
{
    public class CrossBowAnimationEvent : MonoBehaviour
    {
        public UnityEngine.Transform IKLeftHand;
        public UnityEngine.Transform IKRightHand;
        public float IKPercent;

        public void BowFireEnd()
        {
            

        }
    }
}
