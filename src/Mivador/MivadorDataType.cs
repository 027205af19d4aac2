/*
 * Declares the public class MivadorDataType, which has no members.
 */
using Mivador.Unit;
using UnityEngine;

namespace Mivador
{
    public class MivadorDataType
    {
    }
}
