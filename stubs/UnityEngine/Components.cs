// Stand-in of the engine's built-in components and assets: Camera, Canvas, renderers, Material, Shader, textures, colliders, Sprite, Font (placeholders: nothing is drawn).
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

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformPoint(position);
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3((p.x / (2f * orthographicSize * aspect) + 0.5f) * Screen.width, (p.y / (2f * orthographicSize) + 0.5f) * Screen.height, p.z);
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

    public sealed class CanvasGroup : Behaviour { }

    /// <summary>Decides whether a point on the screen hits its object.</summary>
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    /// <summary>No animation clips play here.</summary>
    public class Animator : Behaviour { }

    public sealed class Animation : Behaviour { }

    public class Material : Object
    {
        public Material() { }

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }

        /// <summary>No shader reads it: nothing is drawn.</summary>
        public void SetFloat(string name, float value) { }
    }

    /// <summary>Every shader is at hand: nothing is drawn.</summary>
    public sealed class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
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

        /// <summary>Every character is at hand: nothing is rendered into a texture.</summary>
        public void RequestCharactersInTexture(string characters, int size, FontStyle style = FontStyle.Normal) { }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            info = new CharacterInfo { advance = (int)Advance(size) };
            return true;
        }
    }

    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic,
    }

    public struct CharacterInfo
    {
        public int advance;
    }
}
