using UnityEngine;

// A panel that stays in its screen and is shown again by its Show calls; a tap on the canvas
// (ParentUIEvent) hides it.
public class BaseLayer : Base
{
    public virtual void HideLayer()
    {
        gameObject.SetActive(false);
    }
}
