/*
 * Carries a display name for a serialized field, for a Unity property drawer to read.
 */
using UnityEngine;

namespace Mivador
{
    public class MivadorRenameAttribute : PropertyAttribute
    {
        public string Name { get; private set; }

        public MivadorRenameAttribute(string name)
        {
            Name = name;
        }

    }
}
