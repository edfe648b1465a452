using System.Collections.Generic;
using UnityEngine;

// The wooden-ox carts panel (木牛流马, AppDelegate.LoadDayPanel 6, named "WoodenScene"). Its three
// carts (1 MuNiu, 2 TongNiu, 3 the other) walk along the road: setting IsBegin{n} starts a walk, the
// Speed state behaviour then picks the cart's pace and reports it here, and the cart moves at that
// pace; past the road's end it starts again from the left. The goods are shown as Wooden_Item cards.
public class WoodenScene : MonoBehaviour {
    public Animator[] arrCart;
    public float fMoveSpeed = 100f;
    public float fRoadLength = 1280f;
    public GameObject goItem;
    public Transform tfItemContent;

    private float[] arrSpeed = { 1f, 1f, 1f };

    void Start() {
        for (int i = 0; i < arrCart.Length; i++)
            arrCart[i].SetBool("IsBegin" + (i + 1), true);
    }

    void Update() {
        for (int i = 0; i < arrCart.Length; i++) {
            Transform tfCart = arrCart[i].transform.parent;
            Vector3 v3Pos = tfCart.localPosition + Vector3.right * fMoveSpeed * arrSpeed[i] * Time.deltaTime;
            if (v3Pos.x > fRoadLength) {
                v3Pos.x = 0;
                arrCart[i].SetBool("IsBegin" + (i + 1), true);
            }
            tfCart.localPosition = v3Pos;
        }
    }

    public void ChangeSpeed(Animator animator, int iIndex) {
        arrSpeed[iIndex - 1] = animator.speed;
    }

    // One card per entry, with the keys Wooden_Item.Init reads; the old cards go.
    public void ShowItems(List<Dictionary<string, object>> listItem) {
        foreach (Transform tfOld in tfItemContent)
            Destroy(tfOld.gameObject);
        foreach (Dictionary<string, object> dicItem in listItem) {
            GameObject goCard = Instantiate(goItem, tfItemContent);
            goCard.SetActive(true);
            goCard.GetComponent<Wooden_Item>().Init(dicItem);
        }
    }
}
