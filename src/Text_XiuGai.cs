using UnityEngine;

public class Text_XiuGai : MonoBehaviour {
    public GameObject [] Gob_texiao;
    RectTransform rect;
    // Use this for initialization
    void Start()
    {
        // Only the first element is activated, so the array needs at least one entry.
        Gob_texiao[0].SetActive(true);
       
    }

    // Update is called once per frame
    void Update()
    {
      
        
    }
}
