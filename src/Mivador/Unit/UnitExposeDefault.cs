/*
 * Reports this object's inspector-set exposure type and grade, and hands out its own GameObject,
 * through the IUnitExpose interface.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class UnitExposeDefault : MonoBehaviour, IUnitExpose
    {
        public string UnitExposeType;
        public int UnitExposeGrade;

        public string ExposeType { get { return UnitExposeType; } }

        public int ExposeGrade { get { return UnitExposeGrade; } }

        public GameObject ExposeGameObject { get { return this.gameObject; } }
    }
}
