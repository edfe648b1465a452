/*
 * An invisible Image whose clickable area follows the attached PolygonCollider2D: it draws no
 * mesh, and a raycast counts only where the screen point, converted to a world point, lies inside
 * the collider.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(PolygonCollider2D))]
public class UIPolygon : Image
{
    protected UIPolygon()
    {
        useLegacyMeshGeneration = true;
    }

    private PolygonCollider2D _polygon;
    private PolygonCollider2D polygon
    {
        get
        {
            // Fetched once and cached; RequireComponent keeps one on this object.
            if (_polygon == null)
            {
                _polygon = GetComponent<PolygonCollider2D>();
            }

            return _polygon;
        }
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        // No vertices means nothing is drawn, yet the Graphic still receives raycasts.
        vh.Clear();
    }

    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        return polygon.OverlapPoint(eventCamera.ScreenToWorldPoint(screenPoint));
    }
}
