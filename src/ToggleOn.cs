/*
 * Keeps a given object visible only while the toggle is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleOn : MonoBehaviour {
    public Toggle toggle;

    void Start()
    { 
    
        
        
    }

    public void OnValueSetFalse(GameObject obj)
    {
        obj.SetActive(!toggle.isOn);
    }
}
