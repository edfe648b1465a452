using UnityEngine;

/// <summary>
/// The lightning effect on a soldier model with top-quality equipment.
/// </summary>
public class TexiaoLeidian : MonoBehaviour
{
    public GameObject gob_texiao;

    public void gobOpen()
    {
        gob_texiao.SetActive(true);
    }

    public void gobClose()
    {
        gob_texiao.SetActive(false);
    }
}
