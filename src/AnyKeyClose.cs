/*
 * Hides this object on the first key or mouse press, turns its parent Toggle off and enables it
 * again; when blnPhone is set, any touch does the same instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnyKeyClose : MonoBehaviour {

	bool blnPhone=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (blnPhone == false) {
			if (Input.anyKeyDown == true) {
				transform.parent.GetComponent <Toggle> ().isOn = false;
				transform.parent.GetComponent <Toggle> ().enabled = true;
				gameObject.SetActive (false);
			} 
		} else {
			if (Input.touchCount>0) {
				transform.parent.GetComponent <Toggle> ().isOn = false;
				transform.parent.GetComponent <Toggle> ().enabled = true;
				gameObject.SetActive (false);
			}
		}
	}
}
