/*
 * Describes one character portrait as serialized data (named parts, body and horse colors, name),
 * plus runtime-only textures built from that data. GeneratePortrait hands the data to
 * PortraitRandomMgr once per _init cycle. It builds again when group coloring is on and the group
 * id has changed since the last build. FreePortrait destroys the textures and clears _init, so the
 * next GeneratePortrait rebuilds them. One copy method shares the source's textures; the other
 * drops them and forces a rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
    [Serializable]
    public sealed class PortraitData
    {
        [Serializable]
        public class PortraitDataPartItem{
            public string Key;
            public string Value;

            public PortraitDataPartItem(){
	        }

            public PortraitDataPartItem(string key, string value){
                Key = key;
                Value = value;                
            }

            public PortraitDataPartItem(PortraitDataPartItem src){
                Key = src.Key;
                Value = src.Value;
            }
        }

        public Color ColorBody = Color.white;
        [HideInInspector]
        public int GeneratedGroupID = -1;
        public bool UseGroupColor;
        public Color ColorHorse = Color.white;
        public string CharacterName;

        [NonSerialized]
        private bool _init;
        [NonSerialized]
        public Func<int> GetGroupID = ()=>-1;
        [NonSerialized]
        public Texture2D TPortrait;
        [NonSerialized]
        public Texture2D TAvatar;
        [NonSerialized]
        public Texture2D TAvatar_Clear;
        [NonSerialized]
        public Texture2D TAvatarHover;
        [NonSerialized]
        public Texture2D TAvatarHighlight;

        public List<PortraitDataPartItem> ListParts = new List<PortraitDataPartItem>();
        /// <summary>
        /// Lookup form of ListParts, rebuilt from it by PortraitRandomMgr before a build, with
        /// later duplicate keys winning.
        /// </summary>
        [HideInInspector]
        public SerializationDictionaryStringString DictParts = new SerializationDictionaryStringString();


        public void CopyDataFrom(PortraitData source){
            ListParts.Clear();
            foreach(var p in source.ListParts){
                ListParts.Add(new PortraitDataPartItem(p));
            }

            DictParts.Dict.Clear();
            foreach(var p in source.DictParts.Dict){
                DictParts.Dict.Add(p.Key, p.Value);
            }

            // Texture references are shared, not duplicated, so both objects point at the same
            // Texture2D instances; _init is copied so the copy does not rebuild them.
            this._init = source._init;
            this.CharacterName = source.CharacterName;
            this.ColorBody = source.ColorBody;
            this.ColorHorse = source.ColorHorse;

            this.TPortrait = source.TPortrait;
            this.TAvatar = source.TAvatar;
            this.TAvatarHover = source.TAvatarHover;
            this.TAvatarHighlight = source.TAvatarHighlight;
            this.TAvatar_Clear = source.TAvatar_Clear;
        }

        public void CopyDataWithOutTextureFrom(PortraitData source){
            ListParts.Clear();
            // The part items themselves are shared with the source here, whereas CopyDataFrom
            // copies each one.
            ListParts.AddRange(source.ListParts);

            DictParts.Dict.Clear();
            foreach(var p in source.DictParts.Dict){
                DictParts.Dict.Add(p.Key, p.Value);
            }

            // Textures are not copied, so _init is cleared and the next GeneratePortrait builds
            // fresh ones.
            this._init = false;
            this.CharacterName = source.CharacterName;
            this.ColorBody = source.ColorBody;
            this.ColorHorse = source.ColorHorse;
        }

        public PortraitData Clone(){
            PortraitData newData = new PortraitData();
            newData.CopyDataFrom(this);
            return newData;
        }

        public void GeneratePortrait(){
            if(this.UseGroupColor){
                // Example: the portrait was built under group 2 and GetGroupID now returns 3, so
                // _init is cleared and the portrait is rebuilt with the new group color.
                var id = GetGroupID?.Invoke() ?? -1;
                if(GeneratedGroupID != id){
                    this._init = false;
                }
            }
            if(_init)
                return;
            // _init is set before building, so a build that produces nothing (no parts, missing
            // prefab) is not retried until FreePortrait or a group change clears it.
            _init = true;
            PortraitRandomMgr.GeneratePortrait(this);
        }

        public void FreePortrait(){
            if(!_init)
                return;
            _init = false;
            // TAvatar_Clear is destroyed and cleared along with the others.
            UnityEngine.Object.Destroy(TAvatar_Clear);
            UnityEngine.Object.Destroy(TPortrait);
            UnityEngine.Object.Destroy(TAvatar);
            UnityEngine.Object.Destroy(TAvatarHover);
            UnityEngine.Object.Destroy(TAvatarHighlight);

            TPortrait = null;
            TAvatar = null;
            TAvatarHover = null;
            TAvatarHighlight = null;
            TAvatar_Clear = null;
        }
    }
}
