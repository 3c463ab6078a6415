// Stand-in of the engine's built-in components and assets: Camera, Canvas, renderers, Material, Shader, textures, colliders, Sprite, Font (placeholders: nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum TextureDimension { Tex2D }
}

namespace UnityEngine
{
    /// <summary>An orthographic camera looking down its transform's z axis.</summary>
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            return transform.TransformPoint(new Vector3((position.x - 0.5f) * 2f * orthographicSize * aspect, (position.y - 0.5f) * 2f * orthographicSize, position.z));
        }
    }

    public enum RenderingPath
    {
        UsePlayerSettings = -1,
        VertexLit = 0,
        Forward = 1,
        DeferredLighting = 2,
        DeferredShading = 3,
    }

    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();

        public Material() { }

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }

        public void SetFloat(string name, float value) { m_floats[name] = value; }
    }

    /// <summary>Every shader is at hand: nothing is drawn.</summary>
    public sealed class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public enum TextureWrapMode { Clamp }

    public enum FilterMode { Bilinear }

    public enum RenderTextureFormat { ARGB32 }

    /// <summary>Blank placeholder art: a size and no pixels.</summary>
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        public Rendering.TextureDimension dimension { get; set; }
    }

    public class Renderer : Component
    {
        Material m_material;
        public int sortingOrder;

        /// <summary>The renderer's own material, made on first use.</summary>
        public Material material { get { return m_material ?? (m_material = new Material()); } set { m_material = value; } }
    }

    public sealed class MeshRenderer : Renderer { }

    public sealed class ParticleSystem : Component { }

    public sealed class PolygonCollider2D : Behaviour
    {
        public Vector2[] points = new Vector2[0];
    }

    /// <summary>Blank placeholder art.</summary>
    public sealed class Sprite : Object
    {
        public Rect rect { get; internal set; }
    }

    /// <summary>Placeholder metrics: every character advances by the font size.</summary>
    public sealed class Font : Object
    {
        internal static float Advance(int fontSize) { return fontSize; }
    }
}
