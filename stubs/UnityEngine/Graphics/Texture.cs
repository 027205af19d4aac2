// Stand-in for the Unity engine: Texture, Texture2D (pixels kept; PNG written and read by ImageConversion), RenderTexture and Sprite; nothing is drawn into them.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32 = 5,
        RGBA32 = 4,
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        ARGB4444 = 5,
    }

    public enum RenderTextureReadWrite
    {
        sRGB = 2,
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;
        FilterMode m_FilterMode = FilterMode.Bilinear;

        public virtual int width { get => m_Width; set => m_Width = value; }
        public virtual int height { get => m_Height; set => m_Height = value; }
        public FilterMode filterMode { get => m_FilterMode; set => m_FilterMode = value; }
    }

    public sealed class Texture2D : Texture
    {
        static Texture2D s_White;
        [NonSerialized] internal Color[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        /// <summary>
        /// The format and mip chain arguments are ignored and only the pixel array is made, while
        /// Unity creates a texture of that format.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            Resize(width, height);
        }

        internal void Resize(int w, int h)
        {
            m_Width = Math.Max(0, w);
            m_Height = Math.Max(0, h);
            m_Pixels = new Color[m_Width * m_Height];
        }

        public static Texture2D whiteTexture
        {
            get
            {
                if (s_White == null)
                {
                    s_White = new Texture2D(4, 4) { m_Name = "UnityWhite" };
                    for (int i = 0; i < s_White.m_Pixels.Length; i++) s_White.m_Pixels[i] = Color.white;
                }
                return s_White;
            }
        }

        /// <summary>
        /// Outside the texture the call does nothing here; Unity clamps or repeats the coordinates
        /// by the texture's wrap mode.
        /// </summary>
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height) m_Pixels[y * m_Width + x] = color;
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[Math.Max(0, blockWidth) * Math.Max(0, blockHeight)];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                {
                    int px = x + i, py = y + j;
                    if (px >= 0 && py >= 0 && px < m_Width && py < m_Height) block[j * blockWidth + i] = m_Pixels[py * m_Width + px];
                }
            return block;
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }

        // Reads the active render texture, into which nothing has been drawn: the area becomes clear.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int j = 0; j < (int)source.height; j++)
                for (int i = 0; i < (int)source.width; i++)
                    SetPixel(destX + i, destY + j, new Color(0f, 0f, 0f, 0f));
        }

        /// <summary>
        /// Empty here: the pixels stay only in memory, while Unity uploads them to the graphics
        /// card.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
    }

    // PNG bytes of a texture's pixels and back (8-bit RGBA; other PNGs give their size only).
    public static class ImageConversion
    {
        static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            int w = tex.m_Width, h = tex.m_Height;
            var raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++)
                {
                    Color32 c = tex.m_Pixels[y * w + x];
                    raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a);
                }
            }
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);

            var png = new MemoryStream();
            png.Write(Signature, 0, Signature.Length);
            var header = new byte[13];
            WriteInt(header, 0, w);
            WriteInt(header, 4, h);
            header[8] = 8;
            header[9] = 6;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        /// <summary>
        /// Unity also decodes JPG and other PNG kinds; here a JPG gives false, and other PNGs only
        /// resize the texture and leave it clear.
        /// </summary>
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            if (data == null || data.Length < 33) return false;
            for (int i = 0; i < Signature.Length; i++) if (data[i] != Signature[i]) return false;
            int pos = 8, w = 0, h = 0, depth = 0, type = 0, interlace = 0;
            var idat = new MemoryStream();
            while (pos + 8 <= data.Length)
            {
                int len = ReadInt(data, pos);
                string kind = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
                if (len < 0 || pos + 12 + len > data.Length) return false;
                if (kind == "IHDR")
                {
                    w = ReadInt(data, pos + 8);
                    h = ReadInt(data, pos + 12);
                    depth = data[pos + 16];
                    type = data[pos + 17];
                    interlace = data[pos + 20];
                }
                else if (kind == "IDAT") idat.Write(data, pos + 8, len);
                else if (kind == "IEND") break;
                pos += 12 + len;
            }
            if (w <= 0 || h <= 0) return false;
            tex.Resize(w, h);
            if (depth == 8 && type == 6 && interlace == 0) Unpack(tex, idat.ToArray());
            return true;
        }

        static void Unpack(Texture2D tex, byte[] packed)
        {
            int w = tex.m_Width, h = tex.m_Height, stride = w * 4;
            var raw = new MemoryStream();
            try
            {
                using (var z = new ZLibStream(new MemoryStream(packed), CompressionMode.Decompress)) z.CopyTo(raw);
            }
            catch (InvalidDataException) { return; }
            byte[] bytes = raw.ToArray();
            if (bytes.Length < (stride + 1) * h) return;
            var prev = new byte[stride];
            var line = new byte[stride];
            for (int row = 0; row < h; row++)
            {
                int at = row * (stride + 1);
                byte filter = bytes[at];
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= 4 ? line[i - 4] : 0, b = prev[i], c = i >= 4 ? prev[i - 4] : 0;
                    int x = bytes[at + 1 + i];
                    switch (filter)
                    {
                        case 1: x += a; break;
                        case 2: x += b; break;
                        case 3: x += (a + b) / 2; break;
                        case 4:
                            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                            x += pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
                            break;
                    }
                    line[i] = (byte)x;
                }
                int y = h - 1 - row;
                for (int px = 0; px < w; px++)
                    tex.m_Pixels[y * w + px] = new Color32(line[px * 4], line[px * 4 + 1], line[px * 4 + 2], line[px * 4 + 3]);
                var t = prev; prev = line; line = t;
            }
        }

        static void Chunk(Stream s, string kind, byte[] body)
        {
            var len = new byte[4];
            WriteInt(len, 0, body.Length);
            s.Write(len, 0, 4);
            byte[] k = System.Text.Encoding.ASCII.GetBytes(kind);
            s.Write(k, 0, 4);
            s.Write(body, 0, body.Length);
            uint crc = Crc(Crc(0xFFFFFFFFu, k), body) ^ 0xFFFFFFFFu;
            var c = new byte[4];
            WriteInt(c, 0, (int)crc);
            s.Write(c, 0, 4);
        }

        static uint Crc(uint crc, byte[] bytes)
        {
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            return crc;
        }

        static void WriteInt(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        static int ReadInt(byte[] b, int at) => (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
    }

    public struct RenderTextureDescriptor
    {
        public RenderTextureDescriptor(int width, int height, RenderTextureFormat colorFormat, int depthBufferBits, int mipCount)
        {
            this.width = width;
            this.height = height;
            this.colorFormat = colorFormat;
            this.depthBufferBits = depthBufferBits;
        }

        internal int width;
        internal int height;
        internal RenderTextureFormat colorFormat;
        internal int depthBufferBits;
    }

    public class RenderTexture : Texture
    {
        static RenderTexture s_Active;

        int m_Depth;
        int m_AntiAliasing = 1;
        RenderTextureFormat m_Format;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_Width = width;
            m_Height = height;
            m_Depth = depth;
            m_Format = format;
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) : this(width, height, depth, format) { }

        public RenderTexture(RenderTextureDescriptor desc) : this(desc.width, desc.height, desc.depthBufferBits, desc.colorFormat) { }

        public static RenderTexture active { get => s_Active; set => s_Active = value; }

        public int depth { get => m_Depth; set => m_Depth = value; }
        public int antiAliasing { get => m_AntiAliasing; set => m_AntiAliasing = value; }

        /// <summary>
        /// A new texture on every call; Unity reuses released temporaries from a pool, and
        /// ReleaseTemporary and Release do nothing here.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite) =>
            new RenderTexture(width, height, depthBuffer, format);

        public static void ReleaseTemporary(RenderTexture temp) { }

        public void Release() { }
    }

    public sealed class Sprite : Object
    {
        Texture2D m_Texture;
        Rect m_Rect;
        Vector2 m_Pivot;

        Sprite() { }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { m_Texture = texture, m_Rect = rect, m_Pivot = pivot, m_Name = texture != null ? texture.name : "" };

        public Texture2D texture => m_Texture;
        public Rect rect => m_Rect;
    }

    // The cursor image is kept; nothing is drawn.
    public static partial class Cursor
    {
        static Texture2D s_Texture;

        /// <summary>
        /// The hotspot and cursor mode are ignored here.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => s_Texture = texture;
    }

    public partial class GUIStyleState
    {
        public Texture2D background { get; set; }
    }
}
