/*
 * Shows gob_Texiao at the screen point of a new single touch, or of a left mouse press when
 * blnPhone is false, and hides it again half a second later through the texiao coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeXiao : MonoBehaviour
{
    public GameObject gob_Texiao;
    private Vector3 gobPos;
    private bool blnPhone;
    // Use this for initialization
    void Awake()
    {
        // Set here, so Update takes the touch branch.
        blnPhone = true;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (blnPhone) //手机的话
        {
            // Only a lone finger counts; with two or more touches nothing is shown.
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    gobPos = Input.GetTouch(0).position;
                    gob_Texiao.transform.position = gobPos;
                    gob_Texiao.SetActive(true);
                    // Each tap starts its own coroutine, so a still-pending earlier one can hide
                    // the object less than 0.5 s after a newer tap.
                    StartCoroutine(texiao());
                }
            }

        }
        else //否则是电脑
        {
            if (Input.GetMouseButtonDown(0))
            {
                gobPos = Input.mousePosition;
                gob_Texiao.transform.position = gobPos;
                gob_Texiao.SetActive(true);
                StartCoroutine(texiao());
            }
        }
    }

    public IEnumerator texiao()
    {
        yield return new WaitForSeconds(0.5f);
        gob_Texiao.SetActive(false);
    }
}
