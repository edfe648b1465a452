using UnityEngine;

public class Contents : MonoBehaviour {

	public GameObject[] Gob_texiao;
	RectTransform rect;

	// Use this for initialization
	void Start () {
		// Needs at least one element in Gob_texiao; only the first is enabled.
		Gob_texiao [0].SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
