// Stand-in for the Unity engine: UI graphics (Graphic, Image, Text, VertexHelper); they hold their state, nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Collects a graphic's mesh for drawing; nothing is drawn here, so there is nothing to clear.
    public class VertexHelper
    {
        public void Clear() { }
    }

    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual Material material { get; set; }
        public virtual bool raycastTarget { get; set; } = true;
        protected bool useLegacyMeshGeneration { get; set; }
        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }

        internal bool Contains(Vector2 screenPoint)
        {
            var rt = rectTransform;
            if (rt == null) return false;
            Vector3 p = rt.InverseTransformPoint(screenPoint);
            return rt.rect.Contains(new Vector2(p.x, p.y));
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic, ICanvasRaycastFilter
    {
        Sprite over;
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get { return over != null ? over : sprite; } set { over = value; } }
        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) { return true; }
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        // The engine rebuilds the text mesh here; with no mesh there is nothing to rebuild.
        public void FontTextureChanged() { }
    }
}
