/*
 * Shows or hides one of three effect objects, together with a shared fire object, chosen by a type
 * code. It also swaps the material on two skinned meshes by quality. Start hides the three effect
 * objects but leaves the fire object as set in the scene.
 */
using UnityEngine;


public class cktexiao : Base
{
    public Texture2D[] tex1;

    public SkinnedMeshRenderer Skinne1;
    public SkinnedMeshRenderer Skinne2;

    public Material[] Mat;

    public GameObject gob1;
    public GameObject gob2;
    public GameObject gob3;

    public GameObject gob_huo;


    void Start()
    {
        this.gob1.SetActive(false);
        this.gob2.SetActive(false);
        this.gob3.SetActive(false);
    }


    // Update is called once per frame
    void Update()
    {

    }



    /// <summary>
    /// Any type other than 1, 2 or 3 falls back to gob2, and gob_huo is shown in every case.
    /// </summary>
    public void OpenGob(int itype)
    {
        if (itype == 1)
        {
            this.gob1.SetActive(true);
        }
        else if (itype == 2)
        {
            this.gob2.SetActive(true);
        }
        else if (itype == 3)
        {
            this.gob3.SetActive(true);
        }
        else
        {
            this.gob2.SetActive(true);
        }
       
        this.gob_huo.SetActive(true);

    }

    /// <summary>
    /// Picks the same object OpenGob chose for that type, so calling both with one code undoes the
    /// show.
    /// </summary>
    public void CloseGob(int itype)
    {
        if (itype == 1)
        {
            this.gob1.SetActive(false);
        }
        else if (itype == 2)
        {
            this.gob2.SetActive(false);
        }
        else if (itype == 3)
        {
            this.gob3.SetActive(false);
        }
        else
        {
            this.gob2.SetActive(false);
        }
       
        this.gob_huo.SetActive(false);
    }

    /// <summary>
    /// Quality is 1-based: iquality 1 selects Mat[0]. Passing 0, or a value above Mat.Length,
    /// throws IndexOutOfRangeException.
    /// </summary>
    public void Change_tex(int iquality)
    {
        this.Skinne1.material = this.Mat[iquality-1];
        this.Skinne2.material = this.Mat[iquality - 1];
    }
}
