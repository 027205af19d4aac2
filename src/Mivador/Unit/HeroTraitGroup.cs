using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 专长组
    /// 
    /// 此特点仅仅作为容器使用。
    /// 
    /// 其父容器使用组名的唯一key属性
    /// </summary>
    public class HeroTraitGroup : HeroTraitBase
    {
        // Each trait sub container should has property "Group"
    }
}
