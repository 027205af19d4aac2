/*
 * Sums named time costs through the static AddCost. Once per frame, in LateUpdate, it logs each
 * key's total in milliseconds and empties the table, so totals never carry over into the next log.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class DelMe_TimeCostAnaylser : CurrentBaseT<DelMe_TimeCostAnaylser>
    {
        private Dictionary<string, float> _timeCost = new Dictionary<string, float>();

        private void LateUpdate()
        {
            foreach(var item in _timeCost)
            {
                Debug.Log($"Key \"{item.Key}\" costs : {item.Value} ms.");
            }

            _timeCost.Clear();
        }


        private void _AddCost(string key, float val)
        {
            if (_timeCost.ContainsKey(key))
            {
                _timeCost[key] += val;
            }
            else
            {
                _timeCost[key] = val;
            }
        }

        public static void AddCost(string key, float val)
        {
            // With no live instance the value is dropped, not queued.
            if(null != DelMe_TimeCostAnaylser.current)
            {
                DelMe_TimeCostAnaylser.current._AddCost(key, val);
            }
        }



    }
}
