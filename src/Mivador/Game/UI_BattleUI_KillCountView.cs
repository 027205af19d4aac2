/*
 * Shows, for each configured enemy key, how many of that kind a troop killed. Each key with a
 * nonzero count gets a row with up to 20 icons and a counter. Rows and icons are built on the
 * first show and kept in dictionaries by key, then reused or topped up on later shows. The
 * coroutine reveals icons and advances the counter one kill at a time, in ListIcons order, and a
 * new Show stops the running one first.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.Game
{
    public class UI_BattleUI_KillCountView : MonoBehaviour
    {
        [System.Serializable]
        public class UI_BattleUI_KillCountViewIcon
        {
            public string Key;
            public GameObject PrefabIcon;
        }

        public GameObject Prefab;
        public List<UI_BattleUI_KillCountViewIcon> ListIcons = new List<UI_BattleUI_KillCountViewIcon>();

        [Header("Runtime Parameters")]
        public bool IsDataInit = false;
        public Troop RepresentingTroop;
        Dictionary<string, List<GameObject>> dict_spawn_icon_object = new Dictionary<string, List<GameObject>>();
        Dictionary<string, UI_BattleUI_KillCountItem> dict_kill_count_item = new Dictionary<string, UI_BattleUI_KillCountItem>();

        IEnumerator current_co_show = null;

        public void Show(Troop t, bool use_animation = true)
        {
            RepresentingTroop = t;
            Show(use_animation);
        }

        public void Show(bool use_animation = true)
        {
            StopShow();

            current_co_show = CoShow(RepresentingTroop, use_animation);

            StartCoroutine(current_co_show);
        }

        void StopShow()
        {
            if (null != current_co_show)
            {
                StopCoroutine(current_co_show);

                current_co_show = null;
            }
        }

        IEnumerator CoShow(Troop t, bool use_animation = true)
        {
            if (!IsDataInit)
            {
                SetupIconAndText();

                IsDataInit = true;
            }

            foreach (var icondesc in ListIcons)
            {
                // This lookup needs the list that SetupIconAndText creates on the first run for
                // every key, including keys with no kills.
                var list_spawn_icon_object = dict_spawn_icon_object[icondesc.Key];

                /** 获取总数 **/
                var killCount = t.EnemyKillCount(icondesc.Key);

                /** 数量为零，忽略 **/
                if (killCount == 0) continue;

                /** 设置信息条的默认属性 **/
                UI_BattleUI_KillCountItem item;
                // A key that had no kills at setup has no row yet, so its row is made here when
                // first needed.
                if (!dict_kill_count_item.TryGetValue(icondesc.Key, out item))
                {
                    item = Instantiate(Prefab).GetComponent<UI_BattleUI_KillCountItem>();
                    dict_kill_count_item[icondesc.Key] = item;
                    item.transform.SetParent(transform);
                    item.transform.localScale = Vector3.one;
                }
                // Above 16 kills, the negative spacing makes the icons overlap.
                if (killCount > 16)
                    item.Root.GetComponent<HorizontalLayoutGroup>().spacing = -8;
                // Tops the pooled icons up to at most 20; extras left from an earlier, larger
                // count stay in the list.
                while (list_spawn_icon_object.Count < Mathf.Min(killCount, 20))
                {
                    var spawnedIcon = Instantiate(icondesc.PrefabIcon);
                    list_spawn_icon_object.Add(spawnedIcon);
                    spawnedIcon.transform.SetParent(item.Root);
                    spawnedIcon.gameObject.SetActive(false);
                    spawnedIcon.transform.localScale = Vector3.one;
                }
                item.gameObject.SetActive(true);

                /** 每x秒执行下去 **/
                var deltaTime = Mathf.Clamp(killCount / 10f, 0.5f, 3);
                // Total reveal time is kills/10 seconds, clamped to 0.5 to 3, then divided per
                // kill. 5 kills take 0.5 seconds at 0.1 each; 40 kills take 3 seconds at 0.075
                // each.
                deltaTime = deltaTime / killCount;

                item.TxtCount.text = "0";

                for (int i = 0; i < killCount; i++)
                {
                    /** 小于20，开始显示 */
                    if (i < 20)
                        list_spawn_icon_object[i].SetActive(true);

                    // The counter keeps climbing past 20 even though no further icons appear.
                    item.TxtCount.text = (i + 1).ToString();

                    if (use_animation)
                        yield return new WaitForSecondsRealtime(deltaTime);
                }

                // When animated, waits one frame between keys; without animation the whole loop
                // finishes in the coroutine's first step.
                if (use_animation)
                    yield return null;

            }
        }

        /// <summary>
        /// Reads the RepresentingTroop field rather than CoShow's argument; both hold the same
        /// troop when the call comes through Show.
        /// </summary>
        void SetupIconAndText()
        {
            foreach (var icondesc in ListIcons)
            {
                /** 为当前KEY创建队列 **/
                var list_spawn_icon_object = new List<GameObject>();
                dict_spawn_icon_object[icondesc.Key] = list_spawn_icon_object;

                /** 获取总数 **/
                var killCount = RepresentingTroop.EnemyKillCount(icondesc.Key);

                /** 数量为零，忽略 **/
                if (killCount == 0) continue;

                var item = Instantiate(Prefab).GetComponent<UI_BattleUI_KillCountItem>();
                dict_kill_count_item[icondesc.Key] = item;
                item.transform.SetParent(transform);
                item.transform.localScale = Vector3.one;


                var hlg = item.Root.GetComponent<HorizontalLayoutGroup>();
                if (killCount > 16)
                    hlg.spacing = -8;

                /** 预生成对象 */
                for (int i = 0; i < killCount; i++)
                {
                    // Only the first 20 kills get an icon, created hidden for CoShow to reveal.
                    if (i < 20)
                    {
                        var spawnedIcon = Instantiate(icondesc.PrefabIcon);
                        list_spawn_icon_object.Add(spawnedIcon);
                        spawnedIcon.transform.SetParent(item.Root);
                        spawnedIcon.gameObject.SetActive(false);
                        spawnedIcon.transform.localScale = Vector3.one;
                    }
                }
            }
        }
    }
}
