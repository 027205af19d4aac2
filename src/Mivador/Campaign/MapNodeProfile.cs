/*
 * Asset holding one node profile whose runtime copy is made lazily by Item, so reads and edits use
 * a duplicate instead of the serialized field. The profile resolves its two textures either from
 * direct references or, when those are null, by key through MapNodeMgr. SerializeInit stores keys
 * and registers the textures with the manager, then drops the references so later reads go through
 * the key lookup.
 */
using System;
using UnityEngine;

namespace Mivador.Campaign
{
    [CreateAssetMenu(menuName = "Node Map/Node Profile")]
    public class MapNodeProfile : ScriptableObject
    {
        [SerializeField]
        private MapNodeProfileItem _Item;
        /// <summary>
        /// Not serialized, so the duplicate is rebuilt on first access after each load.
        /// </summary>
        [NonSerialized]
        private MapNodeProfileItem _ItemCache;
        public MapNodeProfileItem Item
        {
            get
            {
                if (_ItemCache == null)
                {
                    var item = _Item.Duplicate();
                    _ItemCache = item;
                }
                return _ItemCache;
            }
        }
    }

    [Serializable]
    public class MapNodeProfileItem
    {
        public bool LevelConquered;

        public string NodeTitle;
        [TextArea]
        public string NodeDescription;

        [SerializeField]
        public SerializableTexture _LevelThumbnail;

        [SerializeField]
        public SerializableTexture _NodeIcon;

        [HideInInspector]
        public string KeyLevelThumbnail;

        [HideInInspector]
        public string KeyNodeIcon;

        public SerializableTexture LevelThumbnail
        {
            // A null reference is filled from the manager by key and cached for later reads.
            get
            {
                if (_LevelThumbnail == null)
                {
                    _LevelThumbnail = MapNodeMgr.TextureByKey(KeyLevelThumbnail);
                }
                return _LevelThumbnail;
            }
            // The value must not be null, because its TexKey is read to record the lookup key.
            set
            {
                _LevelThumbnail = value;
                KeyLevelThumbnail = value.TexKey;
            }
        }
        public SerializableTexture NodeIcon
        {
            get
            {
                if (_NodeIcon == null)
                {
                    _NodeIcon = MapNodeMgr.TextureByKey(KeyNodeIcon);
                }
                return _NodeIcon;
            }
            set
            {
                _NodeIcon = value;
                KeyNodeIcon = value.TexKey;
            }
        }
        public Sprite SprTexLevelThumbnail
        {
            get
            {
                return LevelThumbnail?.Spr;
            }
        }

        /// <summary>
        /// The scalar fields are copied, but the two SerializableTexture objects are shared with
        /// the source. The Tex reassignments below re-encode their PNG bytes and clear their cached
        /// sprites.
        /// </summary>
        public MapNodeProfileItem Duplicate()
        {
            var item = new MapNodeProfileItem();
            item.LevelConquered = LevelConquered;
            item.NodeTitle = NodeTitle;
            item.NodeDescription = NodeDescription;
            item.LevelThumbnail = LevelThumbnail;
            item.NodeIcon = NodeIcon;

            item.LevelThumbnail.Tex = LevelThumbnail.Tex;
            item.NodeIcon.Tex = NodeIcon.Tex;

            return item;
        }

        public void Init()
        {
            _LevelThumbnail = null;
            _NodeIcon = null;
        }
        /// <summary>
        /// Self-assignment runs the setters so the keys are filled, then the textures are
        /// registered and the references cleared.
        /// </summary>
        public void SerializeInit()
        {
            LevelThumbnail = LevelThumbnail;
            NodeIcon = NodeIcon;
            MapNodeMgr.TryAddTexture(LevelThumbnail);
            MapNodeMgr.TryAddTexture(NodeIcon);

            _LevelThumbnail = null;
            _NodeIcon = null;
        }
    }
}
