/*
 * Repaints UI Text after a font atlas rebuild: the Font.textureRebuilt handler only records the
 * font, and LateUpdate calls FontTextureChanged on every Text using it. Only the last font rebuilt
 * before LateUpdate is handled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Text_xg : MonoBehaviour
{
    private bool isDirty = false;
    private Font dirtyFont;
    void Awake()
    {
        Font.textureRebuilt += (font1) =>
        {
            isDirty = true;
            dirtyFont = font1;
        };
    }
    void LateUpdate()
    {
        if (isDirty)
        {
            isDirty = false;
            foreach (Text text in FindObjectsOfType<Text>())
            {
                if (text.font == dirtyFont)
                {
                    text.FontTextureChanged();
                }
            }

            Debug.Log("DevUser textureRebuilt" + dirtyFont.name);
            dirtyFont = null;
        }
    }
}
