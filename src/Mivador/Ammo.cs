/*
 * Keeps a front-first queue of ammo stacks on a game object. AddAmmo merges a stack into a
 * matching entry or appends a copy of it. GetAmmo takes one round from the front stack and drops
 * stacks that reach zero. GetFakeAmmo only peeks at the front stack. Both static getters return
 * the supplied default when there is no usable stack.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class Ammo : MonoBehaviour
    {
        [System.NonSerialized]
        public List<AmmoConfig> ListConfigs = new List<AmmoConfig>();

        public bool HasAmmo()
        {
            // Only the front stack is looked at; later stacks are not counted.
            if (ListConfigs.Count > 0)
            {
                if (ListConfigs[0].Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public void AddAmmo(AmmoConfig c)
        {
            if (null == c) return;
            if (c.Count == 0) return;
            if (null == c.PrefabAmmo) return;

            // Stacks match only when both the real and the fake prefab references are equal. A
            // match just adds the count and returns.
            foreach (var e in ListConfigs)
            {
                if (e.PrefabAmmo == c.PrefabAmmo && e.PrefabFakeAmmo == c.PrefabFakeAmmo)
                {
                    e.Count += c.Count;
                    return;
                }
            }

            // A new AmmoConfig is stored, so later changes to the caller's object do not alter the
            // queue.
            AmmoConfig tc = new AmmoConfig();
            tc.PrefabAmmo = c.PrefabAmmo;
            tc.Count = c.Count;
            tc.PrefabFakeAmmo = c.PrefabFakeAmmo;
            ListConfigs.Add(tc);

            // The reload is reached only when a new stack is appended, not when counts are merged.
            var p = GetComponentInChildren<IAmmo>();

            if (p != null)
                p.Reload(true);
        }

        public static GameObject GetFakeAmmo(Ammo a, GameObject @default)
        {
            if (null == a) return @default;

            if (a.ListConfigs.Count == 0) return @default;

            if (a.ListConfigs.Count > 0 && null != a.ListConfigs[0].PrefabFakeAmmo)
            {
                return a.ListConfigs[0].PrefabFakeAmmo;
            }

            return @default;
        }

        public static GameObject GetAmmo(Ammo a, GameObject @default)
        {
            if (null == a) return @default;

            if (a.ListConfigs.Count == 0) return @default;

            // Stacks with no rounds at the front are discarded until one with rounds is found. For
            // counts [0, 2], the first stack is removed, the second drops to 1 and its prefab is
            // returned.
            while (a.ListConfigs.Count > 0)
            {
                if (a.ListConfigs[0].Count > 0)
                {
                    GameObject p = a.ListConfigs[0].PrefabAmmo;

                    a.ListConfigs[0].Count -= 1;
                    if (a.ListConfigs[0].Count == 0)
                    {
                        a.ListConfigs.RemoveAt(0);
                    }

                    return p;
                }
                else
                {
                    a.ListConfigs.RemoveAt(0);
                }
            }

            return @default;
        }
    }
}
