/*
 * Searches depth-first for a descendant by name, trying Find at each level before descending into
 * children in order, and returns the first match or null.
 */
using UnityEngine;

namespace Mivador
{
    public static class MivadorTransformUtility
    {
        public static Transform RecursiveFind(this Transform t, string childName)
        {
            var find = t.Find(childName);
            if (find != null)
                return find;

            foreach (Transform item in t)
            {
                find = RecursiveFind(item, childName);
                if (find != null)
                    return find;
            }

            return null;
        }
    }
}
