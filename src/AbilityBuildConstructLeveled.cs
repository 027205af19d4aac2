using Mivador.Unit;
using UnityEngine;

public class AbilityBuildConstructLeveled : MonoBehaviour
{


    #region mono 生命周期
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    #endregion
}
