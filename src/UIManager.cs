using UnityEngine;
using UnityEngine.UI;

// The game's UI loader. Panels, cards and effects are engine prefabs under Resources: an EUIType
// "Folder_Name" is "Prefabs/Folder/Name", a named prefab of a type is "Prefabs/Folder/Name/<name>",
// particles are "Particles/<name>" and images are "Images/<folder>/<name>".
public class UIManager
{
    private static UIManager _instance;
    private BaseTitle singleTitle;

    public static UIManager GetInstance()
    {
        if (_instance == null)
            _instance = new UIManager();
        return _instance;
    }

    private static string PrefabPath(EUIType uiType)
    {
        string strType = uiType.ToString();
        int i = strType.IndexOf('_');
        return "Prefabs/" + (i < 0 ? strType : strType.Substring(0, i) + "/" + strType.Substring(i + 1));
    }

    public GameObject GetPrefabObject(EUIType uiType)
    {
        return GetPrefabObject(uiType, string.Empty);
    }

    public GameObject GetPrefabObject(EUIType uiType, string strName)
    {
        return Resources.Load<GameObject>(strName == string.Empty ? PrefabPath(uiType) : PrefabPath(uiType) + "/" + strName);
    }

    // A new copy of the type's prefab, not yet under any parent.
    public GameObject GetChild(EUIType uiType)
    {
        return Object.Instantiate(GetPrefabObject(uiType));
    }

    public GameObject AddChild(Transform tfParent, EUIType uiType)
    {
        return Object.Instantiate(GetPrefabObject(uiType), tfParent);
    }

    public GameObject AddChild(EUIType uiType, string strName, Transform tfParent)
    {
        return Object.Instantiate(GetPrefabObject(uiType, strName), tfParent);
    }

    public GameObject SetGameObjectByPathName(Transform tfParent, string strPath, string strName)
    {
        return Object.Instantiate(Resources.Load<GameObject>("Prefabs/" + strPath + "/" + strName), tfParent);
    }

    public GameObject AddParticle(ParticlePathName particlePathName, Transform tfParent)
    {
        return AddParticleByName(particlePathName.ToString().Substring("Particles_".Length), tfParent);
    }

    public GameObject AddParticleByName(string strName, Transform tfParent)
    {
        return Object.Instantiate(Resources.Load<GameObject>("Particles/" + strName), tfParent);
    }

    public Sprite GetSprite(ImgPathName imgPathName, string strName)
    {
        return Resources.Load<Sprite>("Images/" + imgPathName + "/" + strName);
    }

    public void SetImage(Image image, ImgPathName imgPathName, string strName)
    {
        image.sprite = GetSprite(imgPathName, strName);
    }

    public void SetImageByPathName(Image image, string strPath, string strName)
    {
        image.sprite = Resources.Load<Sprite>("Images/" + strPath + "/" + strName);
    }

    // Type 1 coin, 2 yuanbao, 3 pay; the amount is shown by the caller's own text.
    public void SetCoinImage(Image image, int iType, int iNum)
    {
        SetImage(image, ImgPathName.Common, "coin_" + iType);
    }

    public static void SetImgGray(Image image)
    {
        image.color = Color.gray;
    }

    public static void SetImgLight(Image image)
    {
        image.color = Color.white;
    }

    public void SetSiblingToTop(GameObject go)
    {
        go.transform.SetAsLastSibling();
    }

    // One info title at a time: asking again for the one shown (same id) closes it and gives null,
    // asking for another closes the old one and shows the new one under tfParent.
    public GameObject GetSingleTitle(EUIType uiType, uint iID, Transform tfParent, bool blnTop = false)
    {
        bool blnSame = singleTitle != null && singleTitle.iID == iID;
        HidSingleTitle();
        if (blnSame)
            return null;
        GameObject go = AddChild(tfParent, uiType);
        singleTitle = go.GetComponent<BaseTitle>();
        if (singleTitle != null)
            singleTitle.iID = iID;
        if (blnTop)
            SetSiblingToTop(go);
        return go;
    }

    public void HidSingleTitle()
    {
        if (singleTitle != null)
            singleTitle.Hide();
        singleTitle = null;
    }
}
