/*
 * Applies a fixed sorting order once at Start. For UI, it gives this object a Canvas, added if
 * missing, with override sorting. Otherwise it sets the order on every active Renderer on this
 * object and its children, which includes particle renderers.
 */
using UnityEngine;

public class ParticalDepth : MonoBehaviour {
    public int order;   //defines the order for this particular object
    public bool isUI = true;
    void Start() {
        if (isUI) {
            var component = GetComponent<Canvas>();
            if (component == null) {
                component = this.gameObject.AddComponent<Canvas>();
            }
            component.overrideSorting = true;
            component.sortingOrder = order;
        } else {
            Renderer[] rens = this.GetComponentsInChildren<Renderer>();
            foreach (Renderer ren in rens) {
                ren.sortingOrder = order;
            }
        }
    }
}
