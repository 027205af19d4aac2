/*
 * Keeps one child container for each visualizer category under ContainerRoot and shows or hides a
 * category by activating or deactivating its child. Awake builds the containers. Each
 * ItemContainer holds a Visible flag and a ForceVisible flag, and its child is active when either
 * flag is true. ListDefaultVisualize seeds the Visible flags each time the containers are built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class MapEditVisualizerContainer : CurrentBaseT<MapEditVisualizerContainer>
    {
        // 可視化類別
        public enum EnumVisualizer
        {
            Trigger,
            Troop,
            Waypoint,
            Route,
        }

        /// <summary>
        /// ReCreateContainer fills this with every EnumVisualizer value, so once it has run, the
        /// indexer in SetVisible and SetForceVisible finds each key.
        /// </summary>
        private Dictionary<EnumVisualizer, ItemContainer> _dictContainer;
        public Transform ContainerRoot;

        protected void Awake()
        {
            // The root is chosen before the containers are built, because they are parented to it.
            if (ContainerRoot == null)
                ContainerRoot = transform;

            base.Awake();

            ReCreateContainer();
        }

        public void ReCreateContainer()
        {
            if (_dictContainer == null)
            {
                _dictContainer = new Dictionary<EnumVisualizer, ItemContainer>();
            }
            else
            {
                // 刪除舊的容器
                foreach (ItemContainer item in _dictContainer.Values)
                {
                    // Destroy is deferred to the end of the frame, so old and new containers
                    // briefly exist side by side under the root.
                    if (item != null)
                        Destroy(item.Container.gameObject);
                }
                _dictContainer.Clear();
            }

            foreach (var itemType in Enum.GetValues(typeof(EnumVisualizer)))
            {
                var itemTypeEnum = (EnumVisualizer)itemType;
                // Names follow the enum, for example Container_Troop.
                var newContainerGO = new GameObject("Container_" + Enum.GetName(typeof(EnumVisualizer), itemType));
                newContainerGO.transform.SetParent(ContainerRoot);

                var newContainer = new ItemContainer(newContainerGO.transform);

                _dictContainer[itemTypeEnum] = newContainer;
            }

            // 添加預設可視化
            foreach (var itemDefaultVisualize in ListDefaultVisualize)
            {
                if (_dictContainer.TryGetValue(itemDefaultVisualize.VisualizerType, out var containerTarget))
                {
                    // Only the flag is set here. The child stays active until UpdateVisible runs
                    // through SetVisible or SetForceVisible.
                    containerTarget.Visible = itemDefaultVisualize.Visible;
                }
            }

        }
        /// <summary>
        /// Returns this object's own transform when the dictionary is missing or lacks the key.
        /// </summary>
        public Transform GetContainer(EnumVisualizer visualizerType)
        {
            if (_dictContainer != null)
            {
                if (_dictContainer.TryGetValue(visualizerType, out var item))
                {
                    return item.Container;
                }
            }
            return transform;
        }

        /// <summary>
        /// Sets the active state directly and leaves Visible and ForceVisible unchanged, so a later
        /// UpdateVisible can override it.
        /// </summary>
        public void SetVisualizer(EnumVisualizer visualizerType, bool active)
        {
            if (_dictContainer != null)
            {
                if (_dictContainer.TryGetValue(visualizerType, out var item))
                {
                    item.Container.gameObject.SetActive(active);
                }
            }
        }
        /// <summary>
        /// Reports only the Visible flag, not whether the child is active; ForceVisible is not
        /// counted.
        /// </summary>
        public bool IsVisible(EnumVisualizer visualizerType)
        {
            return _dictContainer != null && _dictContainer.TryGetValue(visualizerType, out var item) && item.Visible;
        }
        public void SetVisible(EnumVisualizer visualizerType, bool visible)
        {
            if (_dictContainer != null)
            {
                _dictContainer[visualizerType].Visible = visible;
                _dictContainer[visualizerType].UpdateVisible();
            }
        }
        public void SetForceVisible(EnumVisualizer visualizerType, bool forceVisible)
        {
            if (_dictContainer != null)
            {
                // ForceVisible keeps a container shown even while its Visible flag is false.
                _dictContainer[visualizerType].ForceVisible = forceVisible;
                _dictContainer[visualizerType].UpdateVisible();
            }
        }

        public class ItemContainer
        {
            public bool ForceVisible = false;
            public bool Visible = true;
            public Transform Container;

            public void UpdateVisible()
            {
                if (Container != null)
                {
                    // For example, Visible false with ForceVisible true still shows the container.
                    Container.gameObject.SetActive(Visible || ForceVisible);
                }
            }

            public ItemContainer(Transform container)
            {
                Container = container;
                Visible = true;
            }
        }

        [Serializable]
        public class ItemDefaultVisualize
        {
            public EnumVisualizer VisualizerType;
            public bool Visible;
        }
        public List<ItemDefaultVisualize> ListDefaultVisualize = new List<ItemDefaultVisualize>();
    }
}
