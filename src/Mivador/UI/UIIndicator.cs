/*
 * Shows a numeric amount as a row of instantiated prefab copies. Both classes grow a pool of
 * instances on demand when their count changes, never destroy them, and switch each instance
 * active or inactive to match. The MonoBehaviour keeps two pools, one for the Org part and one for
 * the Enhanced part of an EnhancedFloatValue, each with its own prefab and parent. It passes
 * fractional remainders to any UICountIndicatorItem found on an instance. Every setter and
 * UpdateCount overload writes the value and then rebuilds the layout at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
    public class UICountIndicator
    {
        public Transform Root;
        public GameObject Prefab;
        protected List<GameObject> _listGo = new List<GameObject>();

        protected int _count;

        public int Count
        {
            get => _count;
            set
            {
                _count = value;
                // Because every set rebuilds the layout, Root and Prefab must be assigned before
                // the first positive Count.
                UpdateLayout();
            }
        }

        protected virtual void UpdateLayout()
        {
            // The pool only grows. Lowering Count later just deactivates the surplus instances,
            // and a zero or negative count deactivates all of them.
            while (_listGo.Count < _count)
            {
                var go = MonoBehaviour.Instantiate(Prefab);
                go.transform.SetParent(Root);
                go.transform.localScale = Vector3.one;
                _listGo.Add(go);
            }

            int length = _listGo.Count;
            for (int i = 0; i < length; i++)
            {
                _listGo[i].SetActive(i < _count);
            }
        }
    }

    public class UICountIndicatorMonoBahviour : MonoBehaviour
    {
        [Header("Parent of instance of Prefab, if null, this gameobject will be used as Root ")]
        public Transform RootOrg;
        public GameObject PrefabOrg;
        public Transform RootEnhanced;
        public GameObject PrefabEnhanced;
        /// <summary>
        /// NonSerialized, so the pools and the counts start empty on each load instead of holding
        /// inspector data.
        /// </summary>
        [NonSerialized] protected EnhancedFloatValue _Count = new EnhancedFloatValue();
        [NonSerialized] protected List<GameObject> _listOrgGo = new List<GameObject>();
        [NonSerialized] protected List<GameObject> _listEnhancedGo = new List<GameObject>();
        [Header("单指示物的计量值")]
        public float SingleIndicatorAmount=100;
        
        private bool _init;
        void Awake()
        {
            Init();
        }

        void Init()
        {
            if (_init)
                return;
            _init = true;
            // Each field falls back in a chain: the org root defaults to this transform, the
            // enhanced root to the org root, and the enhanced prefab to the org prefab.
            RootOrg = RootOrg == null ? transform : RootOrg;
            RootEnhanced = RootEnhanced == null ? RootOrg : RootEnhanced;
            PrefabEnhanced = PrefabEnhanced == null ? PrefabOrg : PrefabEnhanced;
        }

        public float Org
        {
            get => _Count.Org;
            set
            {
                _Count.Org = value;
                UpdateLayout();
            }
        }

        public float Enhanced
        {
            get => _Count.Enhanced;
            set
            {
                _Count.Enhanced = value;
                UpdateLayout();
            }
        }

        public float Count => _Count.Value;

        public void UpdateCount(EnhancedFloatValue count)
        {
            _Count.CopyData(count);
            UpdateLayout();
        }

        public void UpdateCount(float org, float enhanced)
        {
            _Count.Org = org;
            _Count.Enhanced = enhanced;
            UpdateLayout();
        }
        protected  virtual void UpdateLayout()
        {
            // Init is repeated here because a setter may run before Awake. The _init flag makes
            // any later call a no-op.
            Init();
            //update org
            if (null == PrefabOrg)
                return;
            // Org is a float compared with an int count, so a fractional amount rounds up. With
            // Org 2.5, instances keep being created until 3 exist.
            while (_listOrgGo.Count < _Count.Org)
            {
                var go = Instantiate(PrefabOrg);
                go.transform.SetParent(RootOrg);
                // Each new org instance is moved to the front of its siblings, so the newest list
                // entry is the first child.
                go.transform.SetSiblingIndex(0);
                go.transform.localScale = Vector3.one;
                _listOrgGo.Add(go);
            }

            //update enhanced
            while (_listEnhancedGo.Count < _Count.Enhanced)
            {
                var go = Instantiate(PrefabEnhanced);
                go.transform.SetParent(RootEnhanced);
                go.transform.localScale = Vector3.one;
                _listEnhancedGo.Add(go);
            }


            // The list is walked from its end, so i counts children from the front. With Org 2.5,
            // i = 0, 1 and 2 are active and are passed 2.5, 1.5 and 0.5.
            for (int i = 0; i < _listOrgGo.Count; i++)
            {
                var go = _listOrgGo[(_listOrgGo.Count - 1 - i)];
                go.SetActive(i < _Count.Org);
                var item = go.GetComponentInChildren<UICountIndicatorItem>();
                if (item != null)
                    item.UpdateImgFilling(_Count.Org - i);
            }

            // Enhanced instances were appended as last children, so list order already matches
            // sibling order and needs no reversal. When both roots are the same transform, they
            // follow the org instances.
            for (int i = 0; i < _listEnhancedGo.Count; i++)
            {
                var go = _listEnhancedGo[i];
                go.SetActive(i < _Count.Enhanced);
                var item = go.GetComponentInChildren<UICountIndicatorItem>();
                if (item != null)
                    item.UpdateImgFilling(_Count.Enhanced - i);
            }
        }
    }
}
