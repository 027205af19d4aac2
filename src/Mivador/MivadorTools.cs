/*
 * Provides static helpers for weighted random picks, either over an array of weights or over
 * index-weight pairs. Also sets a UI element's local z position.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Mivador{
	public class MivadorRandom {
			
	    // Standard method of getting random weighted index from array of weights
	    public static int GetRandomWeightedIndex(float[] weights)
	    {
	        float totalWeight = 0f;
	        for (int i = 0; i < weights.Length; i++) {
	            totalWeight += weights [i];
	        }
	        
	        // The float Range may return its upper bound, and rounding in the subtractions can
	        // leave value above the last weight; the fallback after the loop covers both. With
	        // weights {1, 3} and a draw of 2.5, the test 2.5 < 1 fails, value becomes 1.5, and
	        // index 1 is picked.
	        var value = UnityEngine.Random.Range (0f, totalWeight);
	        for (int i = 0; i < weights.Length; i++)
	        {
	            if (value < weights [i])
	                return i;
	            value -= weights [i];
	        }
	        
	        // In case due to precision cutoff, return last element
	        return weights.Length-1;
	    }

	    /// <param name="arr">数组，每两个一组[index,weight]</param>
	    public static int RangeWeighted(params int[] arr)
	    {
	        // Pairs are read as arr[2i] for the result and arr[2i+1] for its weight. An odd
	        // trailing element is ignored, and fewer than two elements return 0.
	        var totalCount = arr.Length / 2;
	        if (totalCount <= 0)
	            return 0;
	        var totalWeight = 0;
	        for (int i = 0; i < totalCount; i++)
	        {
	            totalWeight += arr[i * 2 + 1];
	        }
	        // The int Range excludes its upper bound, so randWeight runs from 0 to total-1. Pairs
	        // (7,1),(9,3) give a total of 4: a draw of 0 picks 7, and draws of 1 to 3 pick 9.
	        var randWeight = UnityEngine.Random.Range(0, totalWeight);
	        var compWeight = 0;
	        for (int i = 0; i < totalCount; i++)
	        {
	            compWeight += arr[i * 2 + 1];
	            if (randWeight < compWeight)
	            {
	                return arr[i * 2];
	            }
	        }
	        return arr[(totalCount - 1) * 2];
	    }

	    
	}

	public class MivadorRectTransformUtility
	{
		public static void AdjustUGUIZPosition(RectTransform rt,float z = 0)
		{
			if(rt == null)
				return;
			// localPosition returns a struct copy, so z is set on the copy and then written back.
			var lp = rt.localPosition;
			lp.z = z;
			rt.localPosition = lp;
		}
		public static void AdjustUGUIZPosition(GameObject go,float z = 0)
		{
			if(go == null)
				return;  		
			AdjustUGUIZPosition(go.GetComponent<RectTransform>(),z);
		}
	}

}
