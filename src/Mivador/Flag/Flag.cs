using UnityEngine;

namespace Mivador.Flag
{
    /// <summary>
    /// 处理旗帜程序，确保旗帜不随模型朝向的改变而改变朝向
    /// </summary>
	public class Flag : MonoBehaviour
	{
        //旗帜的朝向
        public Quaternion FlagRotation = Quaternion.identity;
          
        // Use this for initialization
		void Awake () 
		{
            FlagRotation = transform.rotation;
        }
	
		// Update is called once per frame
		void Update () 
		{
            transform.rotation = FlagRotation;
        }
    }
}
