/*
 * Sets up one stage marker on the main map from a MapClass and reports clicks on it. Show chooses
 * the look. When Boss is above 1, it adds a flame effect and picks a boss material by the boss
 * unit's name; while BossAttTime is still ahead of the server clock, the BeginTimer coroutine also
 * runs a countdown. A stage with difficulty 1 to 5 instead gets a row of turn markers and a hidden
 * boss model. AgainTimer restarts the countdown from the stored MapClass, so Show must have run
 * first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System;

public class GuanKa : Base,IPointerClickHandler
{
    private MapClass mapClass;
    public event EventHandler GuanKaClicked;

    /// <summary>
    /// Stage materials. Index IDifficulty - 1 is used for difficulties 1 to 5, and index 5 for
    /// expedition stages and ShowInAirMap.
    /// </summary>
    public Material[] arrMaterial = new Material[5];
    /// <summary>
    /// Boss materials, in the same order as the name cases in Show's switch.
    /// </summary>
    public Material[] arrBosmaterial = new Material[7];
    Coroutine corBossTimer;
    TextMesh txtTimer;
    // The turn markers of the last Show, under the sibling "Quad": a new Show replaces them.
    List<GameObject> listCheckpoint = new List<GameObject>();
    private static Dictionary<string, int> gvm = null; 
    public void Show(MapClass mapClass)
    {
        txtTimer = transform.FindChild("Timer").GetComponent<TextMesh>();
        this.mapClass = mapClass;
        // Destroy is passed as the delegate, so each old marker object is destroyed before the
        // list is emptied and refilled.
        listCheckpoint.ForEach(Destroy);
        listCheckpoint.Clear();
        if (mapClass.Boss > 1)
        {

            // The flame is found by the name assigned below, so calling Show again adds it only
            // once.
            if (transform.FindChild("MainMap_Flame")==null)
            {
                GameObject go= UIManager.AddChild(transform, EUIType.MainMap_Flame);
                go.transform.localPosition = new Vector3(0.139f, -2.282f, -0.741f);
                go.transform.localScale = Vector3.one;
                go.name= "MainMap_Flame";
            }
            if (mapClass.BossAttTime > GameUtils.GetNowServerTime())
            {
                transform.FindChild("Timer").gameObject.SetActive(true);
                // The coroutine is started by name so that AgainTimer can stop it with
                // StopCoroutine("BeginTimer").
                StartCoroutine("BeginTimer", mapClass.BossAttTime);
            }

            // Bossids is parsed as a single integer model ID, and that model's Name picks the
            // material. A name not listed in the switch leaves the current material.
            int modelid = int.Parse(mapClass.ModelClass.Bossids);
            string unitname = DataModelController.GetInstance().GetUnitModelClassByModelID(modelid).Name;
            switch (unitname)
            {
                case "曹操":
                    transform.FindChild("Boss").GetComponent<MeshRenderer>().material = arrBosmaterial[0];
                    break;
                case "貂蝉":
                    transform.FindChild("Boss").GetComponent<MeshRenderer>().material = arrBosmaterial[1];
                    break;
                case "吕布":
                    transform.FindChild("Boss").GetComponent<MeshRenderer>().material = arrBosmaterial[2];
                    break;
                case "马超":
                    transform.FindChild("Boss").GetComponent<MeshRenderer>().material = arrBosmaterial[3];
                    break;
                case "孙权":
                    transform.FindChild("Boss").GetComponent<MeshRenderer>().material = arrBosmaterial[4];
                    break;
                case "许褚":
                    transform.FindChild("Boss").GetComponent<MeshRenderer>().material = arrBosmaterial[5];
                    break;
                case "赵云":
                    transform.FindChild("Boss").GetComponent<MeshRenderer>().material = arrBosmaterial[6];
                    break;

            }
        }
        else if (mapClass!=null&&mapClass.IDifficulty > 0 && mapClass.IDifficulty < 6)
        {
            if (mapClass.IsAcross==0)
            {
                // Turns left, counting the current one. TurnMax 5 and TurnNow 2 give 4 markers;
                // zero or less gives none.
                int longtime = mapClass.TurnMax  +1- mapClass.TurnNow;
                if (longtime % 2 == 0)
                {
                    for (int i = 0; i < longtime; ++i)
                    {
                        GameObject go = UIManager.AddChild(this.transform, EUIType.MainMap_Checkpoint);
                        // Each marker is created under this object and then moved under the
                        // sibling "Quad", so the local positions below are in Quad's space.
                        go.transform.SetParent(this.transform.parent.FindChild("Quad"));
                        listCheckpoint.Add(go);
                        if (i % 2 == 0)
                        {
                            // An even count fills pairs around the centre with no middle marker.
                            // For 4 markers, i = 0..3 gives x = 0.1, -0.1, 0.3, -0.3, because i /
                            // 2 and -i / 2 are integer divisions that truncate toward zero.
                            go.transform.localPosition = new Vector3(i / 2 * 0.2f + 0.1f, 0.3f, 0f);
                        }
                        else
                        {
                            go.transform.localPosition = new Vector3(-i / 2 * 0.2f - 0.1f, 0.3f, 0f);
                        }
                        go.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    }
                }
                else
                {
                    for (int i = 0; i < longtime; ++i)
                    {
                        GameObject go = UIManager.AddChild(this.transform, EUIType.MainMap_Checkpoint);
                        go.transform.SetParent(this.transform.parent.FindChild("Quad"));
                        listCheckpoint.Add(go);
                        // An odd count puts the first marker at the centre and then alternates
                        // sides. For 5 markers, x = 0, -0.2, 0.2, -0.4, 0.4.
                        if (i == 0)
                        {
                            go.transform.localPosition = new Vector3(0f, 0.3f, 0f);
                        }
                        else if (i % 2 == 0)
                        {
                            go.transform.localPosition = new Vector3(i / 2 * 0.2f, 0.3f, 0f);
                        }
                        else
                        {
                            go.transform.localPosition = new Vector3(-(i + 1) / 2 * 0.2f, 0.3f, 0f);
                        }
                        go.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    }
                }
            }
            transform.FindChild("Boss").gameObject.SetActive(false);
        }
        gameObject.GetComponent<MeshRenderer>().material = arrMaterial[mapClass.IDifficulty - 1];
        // Expedition overrides the difficulty material set just above.
        if (mapClass.Expedition > 0)
        {
            gameObject.GetComponent<MeshRenderer>().material = arrMaterial[5];
        }
    }

    public void ShowInAirMap()
    {
        gameObject.GetComponent<MeshRenderer>().material = arrMaterial[5];
    }

    IEnumerator BeginTimer(int time)
    {
        // Seconds left are computed once from the server clock and then counted down locally, one
        // per WaitForSeconds(1). AgainTimer restarts from the server clock.
        int iTimer = time - GameUtils.GetNowServerTime();
        while (iTimer >= 0)
        {
            txtTimer.text = GameUtils.GetTimeStr(iTimer);
            yield return new WaitForSeconds(1.0f);
            iTimer--;
        }
        // The timer is hidden only if the target time has passed on the server clock when the
        // local count runs out.
        if (time < GameUtils.GetNowServerTime())
        {
            transform.FindChild("Timer").gameObject.SetActive(false);
        }
    }
    public void AgainTimer()
    {
        if (mapClass.Boss > 1)
        {
            if (transform.FindChild("Timer").gameObject.activeSelf)
            {
                StopCoroutine("BeginTimer");
                StartCoroutine("BeginTimer", mapClass.BossAttTime);
            }
        }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (GuanKaClicked != null)
        {
            GuanKaClicked(this, new EventArgs());
        }
    }
}
