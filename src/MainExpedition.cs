// The main city's expedition panel (prefab MainCity/MainExpedition); AppDelegate.LoadDayPanel opens
// it on a page: 0 the expedition list, 3 the garrison.
public class MainExpedition : Base
{
    public UnityEngine.GameObject[] arrPage;
    public int iShowPage;

    public void StartShow(int iPage)
    {
        iShowPage = iPage;
        gameObject.SetActive(true);
        if (arrPage == null)
            return;
        for (int i = 0; i < arrPage.Length; i++)
            arrPage[i].SetActive(i == iPage);
    }
}
