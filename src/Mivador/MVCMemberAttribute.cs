/*
 * Marks a field for MVCConnector to fill with the model, view, controller or an automatic match.
 */
using System;

namespace Mivador
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class MVCMemberAttribute : Attribute
    {
        public MVCMemberEnum member;
    }
}
