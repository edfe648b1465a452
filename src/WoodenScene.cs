using UnityEngine;

// The wooden-ox carts panel (木牛流马, AppDelegate.LoadDayPanel 6, named "WoodenScene"). Its three
// carts (1 MuNiu, 2 TongNiu, 3 the other) walk along the road: setting IsBegin{n} starts a walk, the
// Speed state behaviour then picks the cart's pace and reports it here, and the cart moves at that
// pace; past the road's end it starts again from the left.
public class WoodenScene : MonoBehaviour {
    public Animator[] arrCart;
    public float fMoveSpeed = 100f;
    public float fRoadLength = 1280f;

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
}
