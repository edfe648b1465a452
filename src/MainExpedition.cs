// The main city's expedition panel (prefab MainCity/MainExpedition); AppDelegate.LoadDayPanel opens
// it on a page: 0 the expedition list, 3 the garrison.
public class MainExpedition : Base
{
    public UnityEngine.GameObject[] arrPage;

    public void StartShow(int iPage)
    {
        gameObject.SetActive(true);
        for (int i = 0; i < arrPage.Length; i++)
            arrPage[i].SetActive(i == iPage);
    }
}
