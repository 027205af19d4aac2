/*
 * Wraps a Texture2D together with its PNG bytes so the image can be serialized, and rebuilds the
 * texture from those bytes on first read. The key is derived from a Hash128 of the PNG encoding
 * when none is set. A sprite is cached and cleared whenever the texture changes.
 */
using System;
using UnityEngine;
namespace Mivador.Campaign
{
    [Serializable]
    public class SerializableTexture
    {
        [SerializeField]
        private string _TexKey;

        [SerializeField]
        [HideInInspector]
        private byte[] TexData;

        [SerializeField]
        private Texture2D _Tex;

        [NonSerialized]
        private Sprite _Spr;

        public string TexKey
        {
            // A key is computed only when none is set and a texture exists; if PNG encoding
            // throws, an empty array is hashed instead.
            get
            {
                if (string.IsNullOrEmpty(_TexKey))
                {
                    var tex = Tex;
                    if (tex != null)
                    {
                        byte[] data = new byte[0];
                        try
                        {
                            data = tex.EncodeToPNG();
                        }
                        catch { }

                        _TexKey = Hash128.Compute(data).ToString();
                    }
                }
                return _TexKey;
            }
            set
            {
                _TexKey = value;
            }
        }
        public Texture2D Tex
        {
            get
            {
                // Without bytes the getter returns null. Bytes that exist but are empty yield a
                // 2x2 texture, and LoadImage replaces it with the decoded image.
                if (_Tex == null)
                {
                    if (TexData != null)
                    {
                        _Tex = new Texture2D(2, 2);
                        if (TexData.Length > 0)
                        {
                            if (!_Tex.LoadImage(TexData))
                            {
                                Debug.LogError("!!!Read Texture From Binary File Failed!!!");
                            }
                        }
                    }
                    else
                        return null;
                }
                return _Tex;
            }
            set
            {
                // Assigning re-encodes the bytes; on failure the error is logged and the bytes are
                // cleared. The sprite cache is reset in every case.
                _Tex = value;
                try
                {
                    if (value != null)
                        TexData = value.EncodeToPNG();
                }
                catch (Exception e)
                {
                    Debug.LogError("Save Tex Data Failed!!!");
                    Debug.LogError(e);
                    TexData = null;
                }
                _Spr = null;
            }
        }
        public Sprite Spr
        {
            get
            {
                // If building the sprite throws, the failure is logged and the cache stays null,
                // so the next read tries again.
                if (_Spr == null)
                {
                    try
                    {
                        _Spr = MivadorTextureUtility.SpriteFromTexture2D(Tex);
                    }
                    catch
                    {
                        Debug.Log($"Read Texture failed!!");
                    }
                }

                return _Spr;
            }
        }

        public void Init()
        {
            // Self-assignment refreshes the PNG bytes from the current texture and clears the
            // cached sprite.
            Tex = Tex;
        }
    }
}
