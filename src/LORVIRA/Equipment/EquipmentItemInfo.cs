/*
 * Holds a unit ID and a list of bone transforms. CacheBones, reachable from the inspector menu on
 * BoneRoot, refills Bones with every transform under BoneRoot, including inactive ones and
 * BoneRoot itself, then keeps only those whose name starts with "Bip". ContainProperty just
 * compares a string to UnitID.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Mivador;
using Mivador.Unit;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using System;

namespace LORVIRA.Equipment
{
    public class EquipmentItemInfo : MonoBehaviour
    {
        public string UnitID;

        [ContextMenuItem("Cache Bones from BoneRoot", "CacheBones")]
        public Transform BoneRoot; // Used to cache all bones

        // The root node of the object generated, which can be cached at generation stage
        public Transform RootRuntimeInstantiated { get; set; }

        public List<Transform> Bones = new List<Transform>();

        public void CacheBones()
        {
            if (BoneRoot == null) { Debug.LogError("CacheBones Failed. No BoneRoot!"); return; }
            Bones.Clear();
            Bones.AddRange(BoneRoot.GetComponentsInChildren<Transform>(true));

            // i advances only when an entry is kept, because RemoveAt shifts the next entry into
            // slot i and it must be checked on the next pass.
            for (int i=0; i<Bones.Count;)
            {
                if (Bones[i].name.StartsWith("Bip")) { ++i; continue; }
                Bones.RemoveAt(i);
            }
        }

        public bool ContainProperty(string p)
        {
            return UnitID == p;
        }
    }
}
