/*
 * Lets the player put a custom skin on the troop under the mouse. Skins are PNG files read from a
 * CustomSkin folder under StreamingAssets. CustomSkinMgr loads the files once and keeps them in
 * sorted file-name order. EmotionHotKey maps Ctrl+F1 to Ctrl+F9 onto indexes 0 to 8 and Ctrl+F12
 * onto index -1. Each choice is applied locally and also passed to PunOthersShowCustomSkin on the
 * troop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class EmotionHotKey : MonoBehaviour
    {
        void Awake()
        {
            // LoadCustomSkin is guarded by a flag, so later components calling it reuse the list
            // that is already loaded.
            Singleton<CustomSkinMgr>.shared.LoadCustomSkin();
        }

        void Start()
        {
            // Start runs after every Awake, so the skins are already loaded here. With none found,
            // the component is disabled and Update never runs.
            if (Singleton<CustomSkinMgr>.shared.CustomSkinCount <= 0)
            {
                enabled = false;
            }
        }

        protected void Update()
        {
            // Both a hovered troop and a held left Ctrl key are needed; otherwise the frame does
            // nothing.
            var hover = Singleton<TroopMgr>.shared.TroopMouseHover;
            if (hover == null)
            {
                return;
            }
            if (!Input.GetKey(KeyCode.LeftControl))
            {
                return;
            }
            // Array position is the skin index, so F1 selects the first file after sorting and F9
            // the ninth.
            KeyCode[] codes = new KeyCode[] {
                KeyCode.F1,
                KeyCode.F2,
                KeyCode.F3,
                KeyCode.F4,
                KeyCode.F5,
                KeyCode.F6,
                KeyCode.F7,
                KeyCode.F8,
                KeyCode.F9,
            };
            // Index -1 is outside the list, so GetCustomSkin returns null and the troop receives a
            // null skin.
            if (Input.GetKeyDown(KeyCode.F12))
            {
                ShowCustomSkin(hover, -1);
                hover.PunOthersShowCustomSkin(-1);
            }
            else 
            for (int i = 0; i < codes.Length; i++)
            {
                // Only the first matching key in a frame is handled, because the loop returns
                // after it.
                if (Input.GetKeyDown(codes[i]))
                {
                    ShowCustomSkin(hover, i);

                    hover.PunOthersShowCustomSkin(i);
                    return;
                }
            }
        }
        /// <summary>
        /// A null troop is ignored. An index with no loaded file passes null to ChangeCustomSkin.
        /// </summary>
        public static void ShowCustomSkin(Troop t, int index)
        {
            if (null == t)
            {
                return;
            }
            t.ChangeCustomSkin(Singleton<CustomSkinMgr>.shared.GetCustomSkin(index));
        }
    }

    /// <summary>
    /// Holds the loaded skin textures. Their position in the list is the index used by the hotkeys
    /// and by GetCustomSkin.
    /// </summary>
    public class CustomSkinMgr : Singleton<CustomSkinMgr>
    {
        bool m_bLoad = false;
        System.Collections.Generic.List<Texture2D> m_listTex = new System.Collections.Generic.List<Texture2D>();
        CustomSkinMgr()
        {
        }

        public void LoadCustomSkin()
        {
            if (m_bLoad)
            {
                return;
            }
            // The flag is set before loading, so a failed or partial load is not retried.
            m_bLoad = true;

            try
            {
                // A missing folder throws; the outer catch then leaves the list empty and
                // CustomSkinCount at zero.
                string[] files = System.IO.Directory.GetFiles(System.IO.Path.Combine(Application.streamingAssetsPath, "CustomSkin"), "*.png");
                if (null != files)
                {
                    // Sorting by full path fixes the order of the files, and that order decides
                    // which key picks which skin.
                    Array.Sort(files, (a, b) => { return string.Compare(a, b); });
                }
                
                foreach (string file in files)
                {
                    try
                    {
                        byte[] data = System.IO.File.ReadAllBytes(file);
                        // The 2x2 size is only a starting size; LoadImage replaces it with the
                        // image's own size. A file that throws while being read is skipped, so
                        // later indexes shift down by one.
                        Texture2D tex = new Texture2D(2, 2);
                        tex.LoadImage(data);
                        m_listTex.Add(tex);
                    }
                    catch (Exception e)
                    {
                        
                    }
                }
            }
            catch(Exception e)
            {
                
            }
        }
        /// <summary>
        /// Negative or too-large indexes return null instead of throwing.
        /// </summary>
        public Texture2D GetCustomSkin(int index)
        {
            if (index >= 0 && index < m_listTex.Count)
            {
                return m_listTex[index];
            }
            return null;
        }
        public int CustomSkinCount { get { return m_listTex.Count; } }
    }
}
