/*
 * Loads the catalogue of negative hero statuses and draws random copies from it. LoadData must run
 * first; it fills ListReadOnlyHeroNegativeStatus with at most one object per subclass type found.
 * GenerateStatus then clones a random entry, so the catalogue objects themselves are not handed
 * out.
 */
#region

using Mivador.Unit;

using System;
using System.Collections.Generic;

using UnityEngine;

#endregion

namespace Mivador
{
    [Serializable]
    public class HeroStatusDataMgrClass
    {
        public List<HeroStatusBase> ListReadOnlyHeroNegativeStatus = new List<HeroStatusBase>();

        protected void LoadData<T1>(List<T1> list,string subPath,Type type) where T1:class
        {
            var foldPath = $"Game/HeroStatus/{subPath}/";
            foreach (var t in MivadorTypeUtility.AllSubClassof(type))
            {
                // An exception for one type is swallowed, so that type is skipped and loading
                // continues with the next.
                try
                {
                    // The resource name is the class name, e.g.
                    // Game/HeroStatus/NegativeStatus/HeroNegativeStatusSlow; a missing asset falls
                    // back to a default-constructed instance.
                    var textAsset = Resources.Load<TextAsset>(foldPath + t.Name);
                    T1 res = null;
                    if (textAsset == null)
                    {
                        res = Activator.CreateInstance(t) as T1;
                    }
                    else
                    {
                        res = JsonUtility.FromJson(textAsset.text, t) as T1;
                    }

                    if (res != null)
                    {
                        list.Add(res);
                    }
                }
                catch
                {

                }
            }
        }
        public void LoadData()
        {
            LoadData(ListReadOnlyHeroNegativeStatus, "NegativeStatus",typeof(HeroNegativeStatusBase));
        }

        public enum HeroStatusCategoryEnum
        {
            Negative,
            Positive
        }

        public HeroStatusBase GenerateStatus(HeroStatusCategoryEnum statusCategory)
        {
            HeroStatusBase resItem = null;
            List<HeroStatusBase> list = null;
            switch(statusCategory)
            {
                case HeroStatusCategoryEnum.Negative:
                    list = ListReadOnlyHeroNegativeStatus;
                    break;
                // There is no positive list, so Positive leaves list null and the method returns
                // null.
                case HeroStatusCategoryEnum.Positive:
                    break;
            }
            if (list != null)
            {
                // The integer maximum is exclusive: a count of 5 yields an index from 0 to 4.
                int index = UnityEngine.Random.Range(0, list.Count);
                resItem = list[index].CreateInstance();
            }
            return resItem;

        }


    }
}
