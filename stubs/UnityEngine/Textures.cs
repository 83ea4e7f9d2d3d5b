// Stand-in for Unity's textures and sprites: a size and one int a pixel, row by row from the bottom.
// Nothing draws into them; ReadPixels copies from the active render texture.
using System;

namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32
    }

    public class Texture : Object
    {
        public int width { get; }
        public int height { get; }
        public int[] pixels { get; }

        protected Texture(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new int[width * height];
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth) : base(width, height)
        {
        }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height)
        {
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            var from = RenderTexture.active;
            int x = (int)source.x, y = (int)source.y, w = (int)source.width, h = (int)source.height;
            if (from is null || x < 0 || y < 0 || x + w > from.width || y + h > from.height || destX + w > width || destY + h > height)
                throw new ArgumentException("Trying to read pixels out of bounds");
            for (int row = 0; row < h; row++) Array.Copy(from.pixels, (y + row) * from.width + x, pixels, (destY + row) * width + destX, w);
        }

        public void Apply()
        {
        }
    }

    public class Sprite : Object
    {
        internal Sprite()
        {
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        // In pixels from the rect's corner, as in Unity.
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
    }
}
