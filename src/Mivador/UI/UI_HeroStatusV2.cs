/*
 * Lists a hero's negative statuses as pooled tooltip bars under Root. UpdateUI reads the statuses
 * and instantiates Prefab copies until there are enough. It then hides every copy, and reveals and
 * fills one copy per status with its title and description.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Mivador.UI
{
    /// <summary>
    /// 英雄状态，动态生成状态条
    /// </summary>
    public class UI_HeroStatusV2 : MonoBehaviour
    {
        public GameObject Prefab;//状态条预制体，提供给Instantiate；
        public Transform Root;//生成到那个节点下级；

        [System.NonSerialized]
        private List<GameObject> _listGo = new List<GameObject>();
        [System.NonSerialized]
        private List<HeroStatusBase> _listStatus = new List<HeroStatusBase>();
        public void UpdateUI(HeroSaveData hero)
        {
            //1. 确定必须要生成的GameObject有多少；
            //2. 生成必须的Go的数量，并且把超出的继续隐藏；
            //3. 把Hero里面的所有的负面状态读出来；
            //4. 按照一个状态条一个状态条的更新；

            _listStatus.Clear();
            // Any exception while reading the status chain, for example a null hero, leaves the
            // list empty, so every bar ends up hidden.
            try
            {
                _listStatus.AddRange(hero.HeroStatusMgr.HeroNegativeStatusMgr.ListObjects);
            }
            catch { }

            //生成到足够数量
            while (_listGo.Count < _listStatus.Count)
            {
                // For example, with 2 bars pooled and 4 statuses, two more are made. The pool
                // never shrinks, and extra bars stay hidden.
                GameObject go = Instantiate(Prefab);
                go.transform.SetParent(Root);
                go.transform.localScale = Vector3.one;
                _listGo.Add(go);
            }
            //关闭所有go
            foreach (var go in _listGo)
            {
                go.SetActive(false);
            }
            //更新
            for (int i = 0; i < _listStatus.Count; i++)
            {
                _listGo[i].SetActive(true);
                // Bars without a TipsCommon child are still shown, but with their text left
                // unchanged.
                var tips = _listGo[i].GetComponentInChildren<TipsCommon>();
                if (null != tips)
                {
                    tips.Title = _listStatus[i].Title;
                    tips.Content = _listStatus[i].Description;
                }
            }
        }
    }
}
