using UnityEngine;

/// <summary>
/// <b> 『通过继承InteractiveObjBaseV2』 继承 将 TroopUnit Marker 对象 </b>
/// </summary>
/// <remarks>
/// <para>1. 大兵 <see cref="Mivador.Unit.TroopUnit"/> 对象  </para>
/// <para> 2. <see cref="InteractiveAbilityBaseV2"/> <see cref="InteractiveObjBaseV2"/>   </para>
/// <para>  -----> 3.<b> 将 Troop 对象转变为支持互动的对象 </b></para>
/// </remarks>  
public class InteractiveObjMarkerBase : MonoBehaviour
{
  /// <summary>
  /// Holds only a type and a unit. StartFountcion does nothing here, and subclasses may override
  /// it.
  /// </summary>
  public virtual string _interactiveObjType { get; set; }
  public Mivador.Unit.TroopUnit _tu;
  public virtual void StartFountcion()
  {

  }

  // Start is called before the first frame update
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }
}
