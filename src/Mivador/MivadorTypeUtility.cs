/*
 * Lists every type in the parent type's own assembly that derives from it, directly or indirectly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Mivador
{
    public static class MivadorTypeUtility
    {
        public static List<Type> AllSubClassof(Type typeParent)
        {
            var results = new List<Type>();
            foreach (var type in Assembly.GetAssembly(typeParent).GetTypes())
                if (type.IsSubclassOf(typeParent))
                    results.Add(type);
            return results;
        }
    }
}
