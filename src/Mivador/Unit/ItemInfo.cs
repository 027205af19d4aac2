/*
 * Holds a scene object's identity, group, current action and health, together with a string-keyed
 * custom property bag that other unit components read and write. Awake makes sure a health
 * component exists and seeds the bag from the configured property names and UnitID.
 */
using Mivador.Condition;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    /*	
        描述在场景中约定的物体所需属性.比如一个Unit它有一个ID，有生命值，有当前操作。
    */
    public class ItemInfo : MonoBehaviour
    {
        public string UnitID = null;				//在场景中，物体的ID,此值得之于为物体写好的XMLModel.prefab


        public List<string> ListProperties = new List<string>();   //通过配置工具传下来的，便于游戏客户端代码使用的属性名
        public UnitFunctionComponentMgr UFCMgr = new UnitFunctionComponentMgr();


        [HideInInspector]
        public int GroupID = 0;
        [HideInInspector]
        public ulong UnitCurActionID;					//当前所使用的ActionController.UAType

        public IUnitHealth UnitHealth = null;		//单位血量管理器,各物体可能有不同血量管理。

        public Dictionary<string, object> DictCustom = new Dictionary<string, object>();//这个字典,给游戏功能实现过程中未暴露出来的接口用. 



        protected void Awake()
        {

            // Falls back to adding UnitHealthDefault when no IUnitHealth is on this object, so
            // UnitHealth is non-null after Awake.
            UnitHealth = GetComponent<IUnitHealth>();
            if (UnitHealth == null)
            {
                UnitHealth = gameObject.AddComponent<UnitHealthDefault>();
            }


            // Each configured name is stored with itself as value, so ContainProperty can treat it
            // as a flag.
            foreach (var p in ListProperties)
            {
                DictCustom[p] = p;
            }

            if (string.IsNullOrEmpty(UnitID) == false)
            {
                DictCustom[UnitID] = UnitID;
            }
        }

        public void AddProperty(string p, object v)
        {
			DictCustom[p] = v;
		}
		
		public void AddProperty(string p)
		{
			DictCustom[p] = p;
		}

		/// <summary>
		/// A failed cast is swallowed and yields defaultValue: a stored boxed int read as float
		/// throws InvalidCastException, so GetProperty&lt;float&gt;("x", 1f) returns 1.
		/// </summary>
		public T GetProperty<T>(string p, T defaultValue = default)
        {
            var ret = defaultValue;
            try
            {
				object v;
				if(DictCustom.TryGetValue(p, out v ))
				{
					ret = (T)v;
                }
            }
            catch
            {

            }

            return ret;
        }

        public void RemoveProperty(string p)
        {
			DictCustom.Remove(p);
        }

        public virtual bool ContainProperty(string p)
        {
			return DictCustom.ContainsKey(p);
        }
    }
}
