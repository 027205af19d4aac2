/*
 * Drives the look of one waypoint marker in the map editor. SetState shows only the child objects
 * tagged with the requested state. SetColor tints the mesh and sprite renderers. SetFocus,
 * SetHighlight and SetHidden write shader floats through material property blocks. Focus and
 * highlight are stored as separate flags and merged, so clearing one flag leaves the tint on while
 * the other is still set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

namespace Mivador
{
    public class MapEditWaypointNodeItem : MonoBehaviour
    {
        /// <summary>
        /// One entry per visual state: the GameObject that is shown while the marker is in State.
        /// </summary>
        [Serializable]
        public class ItemNodeState
        {
            public MapEditWaypointNodeItem.EnumNodeState State;
            public GameObject GO;
        }
        
        public enum EnumNodeState
        {
            Normal = 0,
            Highlighted = 1,
            Selected = 2,
            Disabled = 3
        }
        
        /// <summary>
        /// Shader colour property that SetColor writes into the property block of each renderer in
        /// ListRenderer.
        /// </summary>
        public string NameMainColor = "_Color";
        public GameObject Root;
        public int WaypointIdx;
        public string WaypointID;
        public GameObject GONotConnected;
        public List<Renderer> ListRenderer;
        public List<SpriteRenderer> ListSprites;
        public List<Renderer> ListTintRenderer;
        public List<ColorAutoTint> ListAutoTint;
        public List<ItemNodeState> ListNodeState;
        /// <summary>
        /// Set by SetState, so Awake does not replace a state that was assigned before Awake ran.
        /// </summary>
        bool _init = false;
        /// <summary>
        /// Last raw values passed to SetFocus and SetHighlight; each setter reads the other's flag
        /// to combine them.
        /// </summary>
        bool _focus = false;
        bool _highlight = false;
        
        /// <summary>
        /// Activates each listed object whose State equals the argument and deactivates all others.
        /// Several entries with the same state all show, a state with no entry hides every listed
        /// object, and entries whose GO is null are skipped.
        /// </summary>
        public void SetState(EnumNodeState state)
        {
            _init = true;
            if (ListNodeState != null)
            {
                foreach (var node in ListNodeState)
                {
                    if (node.GO != null)
                    {
                        node.GO.SetActive(node.State == state);
                    }
                }
            }
        }

        /// <summary>
        /// GONotConnected is shown only while the node is not connected, i.e. the route path did
        /// not reach it.
        /// </summary>
        public void SetConnected(bool connected)
        {
            if (GONotConnected != null)
            {
                GONotConnected.SetActive(!connected);
            }
        }

        /// <summary>
        /// _UseOutline follows only the stored focus flag, while _TintColor and the auto-tints
        /// follow focus or highlight. Example: after SetHighlight(true), calling SetFocus(false)
        /// gives outline 0 and tint 1.
        /// </summary>
        public void SetFocus(bool focus)
        {
            _focus = focus;
            if (_highlight)
            {
                focus = true;
            }
            if (Root == null)
            {
                Root = gameObject;
            }
            if (ListTintRenderer != null)
            {
                MaterialPropertyBlock block = new MaterialPropertyBlock();
                foreach (Renderer r in ListTintRenderer)
                {
                    // Reading the renderer's current block first keeps the values already in it,
                    // such as _UnFocused from SetHidden, when the block is written back.
                    r.GetPropertyBlock(block);
                    block.SetFloat("_UseOutline", _focus ? 1 : 0);
                    block.SetFloat("_TintColor", focus ? 1 : 0);
                    r.SetPropertyBlock(block);
                }
            }

            if (ListAutoTint != null)
            {
                foreach (ColorAutoTint cat in ListAutoTint)
                {
                    cat.SetEnabled(focus);
                }
            }
        }

        /// <summary>
        /// Changes only _UnFocused; the outline and tint from focus and highlight survive because
        /// the block is read before it is written.
        /// </summary>
        public void SetHidden(bool hidden)
        {
            if (Root == null)
            {
                Root = gameObject;
            }
            if (ListTintRenderer != null)
            {
                MaterialPropertyBlock block = new MaterialPropertyBlock();
                foreach (Renderer r in ListTintRenderer)
                {
                    r.GetPropertyBlock(block);
                    block.SetFloat("_UnFocused", hidden ? 1 : 0);
                    r.SetPropertyBlock(block);
                }
            }
        }

        /// <summary>
        /// Mirrors SetFocus with the roles swapped: the tint is on when either flag is set, and the
        /// outline only when focus is set.
        /// </summary>
        public void SetHighlight(bool highlight)
        {
            _highlight = highlight;
            if (Root == null)
            {
                Root = gameObject;
            }
            if (_focus)
            {
                highlight = true;
            }
            if (ListTintRenderer != null)
            {
                MaterialPropertyBlock block = new MaterialPropertyBlock();
                foreach (Renderer r in ListTintRenderer)
                {
                    r.GetPropertyBlock(block);
                    block.SetFloat("_UseOutline", _focus ? 1 : 0);
                    block.SetFloat("_TintColor", highlight ? 1 : 0);
                    r.SetPropertyBlock(block);
                }
            }
            
            if (ListAutoTint != null)
            {
                foreach (ColorAutoTint cat in ListAutoTint)
                {
                    cat.SetEnabled(highlight);
                }
            }
        }

        /// <summary>
        /// Mesh renderers get the colour through a property block under NameMainColor, so their
        /// shared materials stay unchanged. Sprites take the colour directly.
        /// </summary>
        public void SetColor(Color col)
        {
            if (ListRenderer != null)
            {
                MaterialPropertyBlock block = new MaterialPropertyBlock();
                foreach (Renderer r in ListRenderer)
                {
                    r.GetPropertyBlock(block);
                    block.SetColor(NameMainColor, col);
                    r.SetPropertyBlock(block);
                }
            }
            if (ListSprites != null)
            {
                foreach (SpriteRenderer sr in ListSprites)
                {
                    sr.color = col;
                }
            }
        }
        
        /// <summary>
        /// Applies the Normal state as a default only if no SetState call came first.
        /// </summary>
        private void Awake()
        {
            if (!_init)
            {
                SetState(EnumNodeState.Normal);
            }
        }
    }
}
