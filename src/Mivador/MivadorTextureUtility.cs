/*
 * Copies render textures into readable Texture2D objects, wraps textures as sprites and assigns
 * them to UI Images, optionally sizing the Image to the texture. Each step passes null along, so a
 * null source ends as an Image with no sprite and, when sizing, a zero size.
 * AutoClipHeroAvatarEmpty separately crops a fixed region out of an avatar texture.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public static class MivadorTextureUtility
    {
        public static Texture2D RenderTexture2Texture2D(this RenderTexture rt)
        {
            Texture2D result = null;
            if (rt != null)
            {
                TextureFormat format = TextureFormat.ARGB32;
                result = new Texture2D(rt.width, rt.height, format, false);
                // ReadPixels copies from RenderTexture.active, so rt is made active for the read
                // and the previous target is restored afterwards.
                RenderTexture currentRT = RenderTexture.active;
                RenderTexture.active = rt;
                result.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
                // Apply uploads the read pixels so the texture shows them when drawn.
                result.Apply();
                RenderTexture.active = currentRT;
            }
            return result;
        }

        public static Sprite SpriteFromTexture2D(this Texture2D t)
        {
            if (t == null)
                return null;

            // Covers the whole texture, with the pivot at its centre.
            return Sprite.Create(t, new Rect(0, 0, t.width, t.height), Vector2.one * 0.5f);
        }

        public static Sprite SpriteFromRenderTexture(RenderTexture rt)
            => SpriteFromTexture2D(RenderTexture2Texture2D(rt));

        public static void UpdateImage(Image img, Sprite sp, bool autoUpdateImageSize = true)
        {
            if (img == null)
                return;

            img.sprite = sp;
            if (autoUpdateImageSize)
            {
                // Sizes from the full texture, not from the sprite rect.
                var rect = img.GetComponent<RectTransform>();
                Vector2 size = Vector2.zero;
                if (sp != null && sp.texture != null)
                {
                    size.x = sp.texture.width;
                    size.y = sp.texture.height;
                }
                rect.sizeDelta = size;
            }
        }

        public static void UpdateImage(this Image img, Texture2D t, bool autoUpdateImageSize = true)
            => UpdateImage(img, SpriteFromTexture2D(t), autoUpdateImageSize);

        public static void UpdateImage(Image img, RenderTexture rt, bool autoUpdateImageSize = true)
            => UpdateImage(img, SpriteFromRenderTexture(rt), autoUpdateImageSize);

        public static Texture2D AutoClipHeroAvatarEmpty(Texture2D avatar)
        {
            // Crops a block 40% of the width and height. Its left edge is at 30% of the width and
            // its bottom at 13% of the height, since y feeds GetPixels' x argument and x feeds its
            // y. For example, a 100x100 avatar gives a 40x40 block starting at (30, 13).
            var w = Mathf.RoundToInt(avatar.width * 0.4f);
            var h = Mathf.RoundToInt(avatar.height * 0.4f);
            var x = Mathf.RoundToInt(avatar.height * 0.13f);
            var y = Mathf.RoundToInt(avatar.width * 0.3f);

            var t = new Texture2D(w, h, TextureFormat.ARGB32, false);
            var pixels = avatar.GetPixels(y, x, w, h);
            t.SetPixels(0, 0, w, h, pixels);
            t.Apply();
            return t;
        }
    }
}
