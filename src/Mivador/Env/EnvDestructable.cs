using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace Mivador.Env
{
    /// <summary>
    /// 可被破坏的环境部件
    /// </summary>
    public class EnvDestructable : MonoBehaviour
    {
    }
}
