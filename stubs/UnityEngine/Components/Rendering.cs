// Stand-in for the Unity engine: renderers, materials, textures, sprites, fonts and TextMesh (no drawing).
using System;

#pragma warning disable 67

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        Material current;
        [NonSerialized] bool instanced;
        public int sortingOrder { get; set; }
        // Reading material gives this renderer its own copy of the shared one, as the engine does.
        public Material material
        {
            get { if (!instanced && current != null) { current = new Material(current); instanced = true; } return current; }
            set { current = value; instanced = false; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class Font : Object
    {
        public static event Action<Font> textureRebuilt;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }
}
