/*
 * Shows the player's current rank as a face image and name taken from the rank table, and can
 * replace itself with a new main city panel or simply hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class OfficerUp : Base
{
    public Image Img_Face;
    public Text Text_name;

    void Start()
    {
    }

    void Update()
    {

    }
    public void ShowPanel()
    {
        // The image path and the name both come from IOffcierID, so the face sprite Guanzhi_n must
        // exist for every rank n.
        int ilevel = AppDelegate.cityClassMy.IOffcierID;
         string sname = DataModelController.GetInstance().GetOfficerModelDataByLevel(ilevel).Offname;
        this.UIManager.SetImageByPathName(Img_Face, "MainCity/GuanZhi", "Guanzhi_" + ilevel.ToString());
       Text_name.text = sname;
    }
    public void ShowMainCity()
    {
        // Destroy is deferred to the end of the frame, so the lines below still run and place a
        // new MainCityPanel under BaseCanvas.
        Destroy(this.gameObject);
        Transform parent = GameObject.Find("BaseCanvas").transform;
        GameObject MainCityPanel = this.UIManager.SetGameObjectByPathName(parent, "MainCity", "MainCityPanel");
        MainCityPanel.name = "MainCityPanel";
    }
    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}
