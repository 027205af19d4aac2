/*
 * Lets a connector class name its model, view and controller types explicitly, instead of having
 * MVCConnector find them by name.
 */
using System;

namespace Mivador
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class MVCAttribute : Attribute
    {
        public Type ModelClassType;

        public Type ViewClassType;

        public Type ControllerClassType;
    }
}
