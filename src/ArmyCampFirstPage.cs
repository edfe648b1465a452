using UnityEngine;

// The first page of the army camp (EUIType.ArmyCampFirst), from which its modules open; bound to Lua.
public class ArmyCampFirstPage : Base
{
    // A module frame from the camp prefabs, made once and then brought to the front.
    public void ShowFrame(string strName)
    {
        Transform tfFrame = transform.Find(strName);
        if (tfFrame == null)
        {
            tfFrame = UIManager.AddChild(EUIType.ArmyCamp, strName, transform).transform;
            tfFrame.name = strName;
        }
        tfFrame.gameObject.SetActive(true);
        tfFrame.SetAsLastSibling();
    }
}
